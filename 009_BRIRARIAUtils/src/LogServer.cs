/*
 * Runs a TCP listener on the given port across all local addresses and starts accepting clients
 * asynchronously as soon as it is constructed. Each accepted connection is handed to a new
 * Terminal built from the five stored callbacks. The terminal is recorded in a static list, and
 * its TcpClient joins a static socket list unless a socket with the same ToIp address is already
 * there. OnAccept re-arms the accept after every attempt, so accepting continues until a re-arm
 * call fails, as it does once the listener is stopped. Dispose stops the listener and disposes the
 * tracked terminals, while Dispose(ip) disposes only the terminals at one address.
 */
using BRIRARIA.InterfaceSchema;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace BRIRARIA.Utils
{
    public class LogServer : IDisposable
    {
        #region Members
        /// <summary>
        /// Static, so every LogServer instance shares it, and constructing another instance
        /// replaces it. Disposed terminals stay in it until the next accept prunes them.
        /// </summary>
        static List<Terminal> _terminalList = null;
        /// <summary>
        /// The lock covers only reading or replacing the SocketList reference; calls made on the
        /// returned list run outside it.
        /// </summary>
        object _socketListLock = new object();
        static List<TcpClient> _socketList = null;

        public bool _disposed;
        public int _portNo;
        public TcpListener _listner;

        public TimeLogCallback _timeLogCallBack;
        public AdminLogCallback _adminLogCallBack;
        public AlarmLogCallback _alarmLogCallBack;
        public PingCallback _pingCallBack;
        public VerifyRequestCallback _verifyReqCallback;
        #endregion

        #region Constructor
        public LogServer(int portNo, TimeLogCallback timeLogCallback, AdminLogCallback adminLogCallback,
        AlarmLogCallback alarmLogCallback, PingCallback pingCallback, VerifyRequestCallback verifyCallback)
        {
            _socketList = new List<TcpClient>();
            _terminalList = new List<Terminal>();
            _disposed = false;

            _portNo = portNo;
            _timeLogCallBack = timeLogCallback;
            _adminLogCallBack = adminLogCallback;
            _alarmLogCallBack = alarmLogCallback;
            _pingCallBack = pingCallback;
            _verifyReqCallback = verifyCallback;

            _listner = new TcpListener(IPAddress.Any, _portNo);
            // Set before Start so that it applies when the socket binds to the port.
            _listner.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _listner.Start();

            // Accepting begins before the constructor returns, so OnAccept can run on a pool
            // thread as soon as a client connects.
            BeginAccept();
        }
        #endregion

        #region Methods
        public void BeginAccept()
        {
            // Passes this instance as the async state, and OnAccept reads the server back from it.
            _listner.BeginAcceptTcpClient(new AsyncCallback(OnAccept), this);
        }

        void OnAccept(IAsyncResult iar)
        {
            var server = (LogServer)iar.AsyncState;
            // Created before the accept completes so that the catch block has a terminal to
            // dispose when EndAcceptTcpClient or EstablishConnect throws.
            Terminal _terminal = new Terminal(server._timeLogCallBack, server._adminLogCallBack,
            server._alarmLogCallBack, server._pingCallBack, server._verifyReqCallback);
            TcpClient _client = null;

            try
            {
                if (_terminalList?.Count > 0)
                {
                    // Prunes terminals whose m_Disposed flag is set, for example after
                    // Dispose(ip), before the new one is compared against the list.
                    _terminalList.RemoveAll(n => n != null && n.m_Disposed);
                }

                _client = server._listner.EndAcceptTcpClient(iar);
                _terminal.EstablishConnect(_client);
                // Keeps the text before the first colon of the remote end point, so "host:port"
                // becomes "host".
                var ip = _terminal.m_Client.Client.RemoteEndPoint.ToString().Split(':')[0];
                // Every terminal is tracked; its socket is added when the address is missing from
                // either list, so a host known to only one list is added again.
                if (!_terminalList.Any(n => n.m_Client.Client.RemoteEndPoint.ToString().Split(':')[0] == ip)
                    ||
                    !SocketList.Any(n => n.Client.RemoteEndPoint.ToString().Split(':')[0] == ip))
                {
                    _terminalList.Add(_terminal);
                    // Drops disconnected sockets first, so a device that reconnects is not blocked
                    // by its old, dead entry.
                    SocketList.RemoveAll(n => !n.Connected);
                    if (!SocketList.Any(n => n.Client.RemoteEndPoint.ToString().ToIp() == _client.Client.RemoteEndPoint.ToString().ToIp()))
                    {
                        SocketList.Add(_client);
                    }
                }
                else
                {
                    // The address is already in both lists, so the terminal is still tracked but
                    // its socket is not added again.
                    _terminalList.Add(_terminal);
                }

            }
            catch (Exception ex)
            {
                string message = ex.Message;
                // The exception is swallowed; disposing the half-built terminal releases it, and
                // the accept is re-armed below.
                _terminal.Dispose();
            }
            try
            {
                // Runs whether or not the accept succeeded. Once the listener is stopped, this
                // call throws and the empty catch ends the accept loop.
                server._listner.BeginAcceptTcpClient(new AsyncCallback(OnAccept), server);
            }
            catch
            {

            }
        }

        ~LogServer()
        {
            // Passes false, so the finalizer only sets the disposed flag and releases nothing.
            CleanUp(false);
        }

        /// <summary>
        /// With an ip only terminals at that address are disposed and the listener keeps running,
        /// and the disposed flag is left unset.
        /// </summary>
        private void CleanUp(bool dispose, string ip = "")
        {
            if (_disposed)// true when dispose called twice or Destructor called
                return;

            // Only a full cleanup marks the server disposed, so Dispose(ip) can be called
            // repeatedly and a later Dispose() still runs.
            if (string.IsNullOrEmpty(ip)) _disposed = true;

            if (dispose)
            {
                try
                {
                    if (string.IsNullOrEmpty(ip)) _listner.Stop();
                    // A full cleanup walks the live list. The per-address filter is copied with
                    // ToList before any terminal is disposed.
                    foreach (var item in string.IsNullOrEmpty(ip) ? _terminalList : _terminalList.Where(n => n.m_Client.Client.RemoteEndPoint.ToString().ToIp().Equals(ip)).ToList())
                    {
                        if (item == null) continue;
                        item.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // Errors are swallowed, and any terminals after the one that threw are left
                    // undisposed.
                    string errmsg = ex.Message;
                }
            }
        }

        public void Dispose()
        {
            CleanUp(true);
        }

        public void Dispose(string ip)
        {
            // An empty address is ignored here, because passing it on to CleanUp would trigger a
            // full shutdown.
            if (string.IsNullOrEmpty(ip)) return;
            CleanUp(true, ip);
        }
        #endregion
        #region Properties
        public List<TcpClient> SocketList
        {
            get
            {
                lock (_socketListLock)
                {
                    return _socketList;
                }
            }
            set
            {
                lock (_socketListLock)
                {
                    _socketList = value;
                }
            }
        }
        #endregion
    }
}
