// Stand-in for SuperSocket.SocketBase (SuperSocket 1.6 is not served by a registry): the server,
// session and bootstrap types the hardware service and the e-clock WebSocket loader use.
using System;
using System.Collections.Generic;
using System.Net;
using SuperSocket.SocketBase.Config;

namespace SuperSocket.SocketBase
{
    public enum ServerState
    {
        NotInitialized,
        Initializing,
        NotStarted,
        Starting,
        Running,
        Stopping
    }

    /// <summary>
    /// One configured server, as the bootstrap runs it.
    /// </summary>
    public interface IWorkItem
    {
        string Name { get; }
        ServerState State { get; }
        bool Setup(IServerConfig config);
        bool Start();
        void Stop();
    }

    public interface IBootstrap
    {
        IEnumerable<IWorkItem> AppServers { get; }
        bool Initialize();
        StartResult Start();
        void Stop();
    }

    public enum StartResult
    {
        None,
        Success,
        PartialSuccess,
        Failed
    }

    /// <summary>
    /// A client connection of a server: its id, remote end point and activity time.
    /// </summary>
    public abstract class AppSession<TAppSession, TRequestInfo>
        where TAppSession : AppSession<TAppSession, TRequestInfo>
    {
        public string SessionID { get; protected set; } = Guid.NewGuid().ToString();

        public IPEndPoint RemoteEndPoint { get; protected set; }

        public bool Connected { get; protected set; }

        public DateTime StartTime { get; protected set; } = DateTime.Now;

        public DateTime LastActiveTime { get; set; } = DateTime.Now;

        public abstract void Send(string message);

        public abstract void Close();
    }
}

namespace SuperSocket.SocketBase.Config
{
    public interface IServerConfig
    {
        string Name { get; }
        string ServerTypeName { get; }
        string Ip { get; }
        int Port { get; }
        int MaxConnectionNumber { get; }
    }

    public interface IServerTypeConfig
    {
        string Name { get; }
        string Type { get; }
    }

    public interface IConfigurationSource
    {
        IEnumerable<IServerConfig> Servers { get; }
        IEnumerable<IServerTypeConfig> ServerTypes { get; }
    }
}

namespace SuperSocket.SocketBase
{
    public delegate void SessionHandler<TAppSession>(TAppSession session);

    public delegate void SessionHandler<TAppSession, TParam>(TAppSession session, TParam value);

    public enum CloseReason
    {
        Unknown,
        ServerShutdown,
        ClientClosing,
        ServerClosing,
        ApplicationError,
        SocketError,
        TimeOut
    }
}
