namespace Briraria.LockAdaptor.Controls
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    public enum AsynchronousSocketMode
    {
        Server,
        Client
    }

    public class ReceiveTextEventArgs : EventArgs
    {
        public ReceiveTextEventArgs(string remoteEndPoint, string data)
        {
            RemoteEndPoint = remoteEndPoint;
            Data = data;
        }

        public string RemoteEndPoint { get; private set; }

        public string Data { get; private set; }
    }

    /// <summary>
    /// Line-based TCP text channel between the lock service and its clients: every message is
    /// one UTF-8 line. In Server mode it listens on Port (all addresses when IpAddress is empty)
    /// and names each client by its "ip:port"; in Client mode it connects to IpAddress:Port.
    /// Connections, texts and errors are reported through the events, from worker threads.
    /// </summary>
    public class AsynchronousSocket
    {
        private TcpListener _listener;
        private readonly Dictionary<string, TcpClient> _clients = new Dictionary<string, TcpClient>();
        private readonly object _clientsLock = new object();
        private volatile bool _running;

        public string IpAddress { get; set; }

        public int Port { get; set; }

        public AsynchronousSocketMode SocketMode { get; set; }

        /// <summary>
        /// Milliseconds a client waits to connect.
        /// </summary>
        public int ConnectTimeout { get; set; } = 10000;

        public event Action<object> OnConnected;
        public event Action<object> OnDisconnected;
        public event Action<object> OnError;
        public event Action<ReceiveTextEventArgs> OnReceiveText;

        public void Start()
        {
            _running = true;
            if (SocketMode == AsynchronousSocketMode.Server)
            {
                var address = string.IsNullOrEmpty(IpAddress) ? IPAddress.Any : IPAddress.Parse(IpAddress);
                _listener = new TcpListener(address, Port);
                _listener.Start();
                new Thread(AcceptLoop) { IsBackground = true }.Start();
            }
            else
            {
                var client = new TcpClient();
                var connect = client.BeginConnect(IpAddress, Port, null, null);
                if (!connect.AsyncWaitHandle.WaitOne(ConnectTimeout))
                {
                    client.Close();
                    throw new TimeoutException(string.Format("Connecting to {0}:{1} timed out", IpAddress, Port));
                }
                client.EndConnect(connect);
                AddClient(client);
            }
        }

        public void Stop()
        {
            _running = false;
            try { _listener?.Stop(); } catch { }
            _listener = null;
            List<TcpClient> clients;
            lock (_clientsLock)
            {
                clients = new List<TcpClient>(_clients.Values);
                _clients.Clear();
            }
            foreach (var client in clients)
                try { client.Close(); } catch { }
        }

        /// <summary>
        /// Sends one message. In Client mode the end point may be empty: the text goes to the
        /// server.
        /// </summary>
        public void Send(string remoteEndPoint, string text)
        {
            TcpClient client;
            lock (_clientsLock)
            {
                if (string.IsNullOrEmpty(remoteEndPoint) && SocketMode == AsynchronousSocketMode.Client)
                    client = _clients.Count > 0 ? new List<TcpClient>(_clients.Values)[0] : null;
                else
                    _clients.TryGetValue(remoteEndPoint, out client);
            }
            if (client == null)
                throw new InvalidOperationException(string.Format("No connection to {0}", remoteEndPoint));

            var bytes = Encoding.UTF8.GetBytes(text.Replace("\n", string.Empty) + "\n");
            lock (client)
                client.GetStream().Write(bytes, 0, bytes.Length);
        }

        public bool IsListenerSocketAlive(out string errMessage)
        {
            errMessage = string.Empty;
            if (SocketMode == AsynchronousSocketMode.Server && (_listener == null || !_running))
            {
                errMessage = "Listener socket is not running";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sockets need no re-initialisation on this platform; kept for the callers that ask for
        /// it after a network change.
        /// </summary>
        public static void ReInitializeSockets()
        {
        }

        private void AcceptLoop()
        {
            while (_running)
            {
                try
                {
                    AddClient(_listener.AcceptTcpClient());
                }
                catch (Exception ex)
                {
                    if (_running) OnError?.Invoke(ex.Message);
                    return;
                }
            }
        }

        private void AddClient(TcpClient client)
        {
            string endPoint = client.Client.RemoteEndPoint.ToString();
            lock (_clientsLock)
                _clients[endPoint] = client;
            OnConnected?.Invoke(endPoint);
            new Thread(() => ReadLoop(client, endPoint)) { IsBackground = true }.Start();
        }

        private void ReadLoop(TcpClient client, string endPoint)
        {
            try
            {
                var reader = new StreamReader(client.GetStream(), Encoding.UTF8);
                string line;
                while (_running && (line = reader.ReadLine()) != null)
                {
                    if (line.Length > 0)
                        OnReceiveText?.Invoke(new ReceiveTextEventArgs(endPoint, line.TrimEnd('\r')));
                }
            }
            catch (Exception)
            {
                // A reset connection is reported as a disconnect below.
            }
            lock (_clientsLock)
                _clients.Remove(endPoint);
            try { client.Close(); } catch { }
            OnDisconnected?.Invoke(endPoint);
        }
    }
}
