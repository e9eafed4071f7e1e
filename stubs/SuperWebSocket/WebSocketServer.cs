// Stand-in for SuperWebSocket (not served by a registry): a WebSocket server for the SuperSocket
// stand-in's bootstrap. The WebSocket protocol itself is handled by WebSocketSharp-netstandard.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using SuperSocket.SocketBase;
using SuperSocket.SocketBase.Config;
using SuperWebSocket.Protocol;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace SuperWebSocket.Protocol
{
    public interface IWebSocketFragment
    {
        string Key { get; }
    }
}

namespace SuperWebSocket
{
    public class WebSocketSession : AppSession<WebSocketSession, IWebSocketFragment>
    {
        internal SessionBehavior Behavior { get; set; }

        public WebSocketServer AppServer { get; internal set; }

        internal void Open(SessionBehavior behavior)
        {
            Behavior = behavior;
            SessionID = behavior.ID;
            RemoteEndPoint = behavior.Context.UserEndPoint;
            Connected = true;
            LastActiveTime = DateTime.Now;
        }

        internal void Closed()
        {
            Connected = false;
        }

        public override void Send(string message)
        {
            if (Connected)
                Behavior.SendText(message);
        }

        public override void Close()
        {
            if (Connected)
                Behavior.CloseSession();
        }
    }

    /// <summary>
    /// Bridges a websocket-sharp connection to its WebSocketSession.
    /// </summary>
    internal class SessionBehavior : WebSocketBehavior
    {
        internal WebSocketServer Server { get; set; }

        private WebSocketSession _session;

        protected override void OnOpen()
        {
            _session = new WebSocketSession { AppServer = Server };
            _session.Open(this);
            Server.SessionOpened(_session);
        }

        protected override void OnMessage(MessageEventArgs e)
        {
            _session.LastActiveTime = DateTime.Now;
            if (e.IsText)
                Server.MessageReceived(_session, e.Data);
        }

        protected override void OnClose(CloseEventArgs e)
        {
            _session?.Closed();
            // The reason is always ClientClosing, even when Close on the server side ended the
            // session, where SuperSocket reports ServerClosing.
            Server.SessionEnded(_session, CloseReason.ClientClosing);
        }

        protected override void OnError(ErrorEventArgs e)
        {
            _session?.Closed();
        }

        internal void SendText(string message) => Send(message);

        internal void CloseSession() => Sessions.CloseSession(ID);
    }

    public class WebSocketServer : IWorkItem
    {
        private readonly ConcurrentDictionary<string, WebSocketSession> _sessions = new ConcurrentDictionary<string, WebSocketSession>();
        private WebSocketSharp.Server.WebSocketServer _server;

        public string Name { get; private set; }

        public ServerState State { get; private set; } = ServerState.NotInitialized;

        public IServerConfig Config { get; private set; }

        public event SessionHandler<WebSocketSession> NewSessionConnected;

        public event SessionHandler<WebSocketSession, string> NewMessageReceived;

        public event SessionHandler<WebSocketSession, CloseReason> SessionClosed;

        public bool Setup(IServerConfig config)
        {
            Config = config;
            Name = config.Name;
            var address = string.IsNullOrEmpty(config.Ip) || config.Ip.Equals("Any", StringComparison.OrdinalIgnoreCase)
                ? IPAddress.Any
                : IPAddress.Parse(config.Ip);
            // MaxConnectionNumber from the configuration is not applied here, so the number of
            // connections has no cap, unlike a SuperSocket server, which turns away connections
            // beyond that number.
            _server = new WebSocketSharp.Server.WebSocketServer(address, config.Port, false);
            _server.AddWebSocketService<SessionBehavior>("/", b => b.Server = this);
            State = ServerState.NotStarted;
            return true;
        }

        public bool Start()
        {
            State = ServerState.Starting;
            try
            {
                _server.Start();
                State = ServerState.Running;
                return true;
            }
            catch (Exception)
            {
                State = ServerState.NotStarted;
                return false;
            }
        }

        public void Stop()
        {
            State = ServerState.Stopping;
            _server?.Stop();
            _sessions.Clear();
            State = ServerState.NotStarted;
        }

        public WebSocketSession GetSessionByID(string sessionID)
        {
            WebSocketSession session;
            return sessionID != null && _sessions.TryGetValue(sessionID, out session) ? session : null;
        }

        public IEnumerable<WebSocketSession> GetAllSessions() => _sessions.Values;

        internal void SessionOpened(WebSocketSession session)
        {
            _sessions[session.SessionID] = session;
            NewSessionConnected?.Invoke(session);
        }

        internal void MessageReceived(WebSocketSession session, string message) => NewMessageReceived?.Invoke(session, message);

        internal void SessionEnded(WebSocketSession session, CloseReason reason)
        {
            if (session == null)
                return;
            WebSocketSession removed;
            _sessions.TryRemove(session.SessionID, out removed);
            SessionClosed?.Invoke(session, reason);
        }
    }
}
