/*
 * Carries zero-ended code page 1252 texts over TCP, as a server or as a client chosen by
 * SocketMode at Start. A server runs a background accept thread and gives each accepted connection
 * its own thread. That connection is kept in _clients under its remote endpoint text until its
 * reading ends. A client thread connects, reads until the connection ends, then waits
 * ReconnectInterval and connects again. Both modes share ReadLoop, which splits incoming bytes at
 * zero, and Write, which appends the zero. Stop clears _running and closes every socket so that
 * blocked accepts and reads end. All events are raised on these worker threads.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BRIRARIA.Utils
{
    public enum AsynchronousSocketMode
    {
        Server,
        Client
    }

    /// <summary>
    /// Text channel between the manager (Client) and the service (Server). Each text travels as
    /// code page 1252 bytes ended by a zero byte. Events: OnConnected and OnDisconnected carry the
    /// remote endpoint as text, OnError the error message, OnReceiveText one received text. A
    /// client keeps trying to connect, every ReconnectInterval milliseconds, until Stop.
    /// </summary>
    public class AsynchronousSocket
    {
        /// <summary>
        /// Since code page 1252 turns the character '\0' into this byte, a sent text that contains
        /// '\0' arrives as two texts.
        /// </summary>
        private const byte Terminator = 0;
        private static readonly Encoding WireEncoding = Encoding.GetEncoding(1252);
        private static int _lastSocketId;

        private readonly object _clientsLock = new object();
        private readonly Dictionary<string, TcpClient> _clients = new Dictionary<string, TcpClient>();
        /// <summary>
        /// Each instance takes the next number from the shared counter, so ReceiveTextEventArgs can
        /// tell sockets apart even when several are created at once.
        /// </summary>
        private readonly int _socketId = Interlocked.Increment(ref _lastSocketId);
        private TcpListener _listener;
        private TcpClient _client;
        private Thread _workingThread;
        /// <summary>
        /// This is volatile because worker threads read it in their loops while Stop clears it on
        /// another thread.
        /// </summary>
        private volatile bool _running;

        public event Action<object> OnConnected;
        public event Action<object> OnDisconnected;
        public event Action<object> OnError;
        public event Action<ReceiveTextEventArgs> OnReceiveText;

        /// <summary>Client: the service's address. Server: the address to listen on (empty for all).</summary>
        public string IPAddress { get; set; }

        public string IpAddress
        {
            get { return IPAddress; }
            set { IPAddress = value; }
        }

        public int Port { get; set; }

        public bool IsActive { get; set; } = true;

        public AsynchronousSocketMode SocketMode { get; set; }

        public int ReconnectInterval { get; set; } = 3000;

        /// <summary>True from Start until Stop.</summary>
        public bool WorkingThreadStarted { get; private set; }

        /// <summary>True while a client is connected to its server.</summary>
        public bool IsConnected
        {
            get { return _client != null && _client.Connected; }
        }

        public void Start()
        {
            // A second Start while running does nothing; after Stop the flag is false, so Start
            // builds a new thread.
            if (WorkingThreadStarted)
                return;
            _running = true;
            if (SocketMode == AsynchronousSocketMode.Server)
            {
                // An empty address listens on every IPv4 interface; bad text makes Parse throw
                // here, before any thread exists.
                var address = string.IsNullOrEmpty(IPAddress) ? System.Net.IPAddress.Any : System.Net.IPAddress.Parse(IPAddress);
                _listener = new TcpListener(address, Port);
                _listener.Start();
                _workingThread = new Thread(AcceptLoop) { IsBackground = true };
            }
            else
            {
                _workingThread = new Thread(ClientLoop) { IsBackground = true };
            }
            WorkingThreadStarted = true;
            _workingThread.Start();
        }

        public void Stop()
        {
            _running = false;
            WorkingThreadStarted = false;
            // _running is already false, so the exceptions that closing causes in AcceptTcpClient
            // and Read are not reported through OnError.
            try { _listener?.Stop(); } catch { }
            try { _client?.Close(); } catch { }
            lock (_clientsLock)
            {
                foreach (var client in _clients.Values)
                {
                    try { client.Close(); } catch { }
                }
                _clients.Clear();
            }
        }

        /// <summary>Client: sends the text to the server. Returns false when not connected.</summary>
        public bool Send(string text)
        {
            // This copies the field because ClientLoop may set _client to null between the check
            // and the write.
            var client = _client;
            return client != null && Write(client, text);
        }

        /// <summary>Server: sends the text to the client at remoteEndPoint.</summary>
        public bool Send(string remoteEndPoint, string text)
        {
            TcpClient client;
            lock (_clientsLock)
            {
                // A null endpoint becomes the empty key, since a Dictionary throws on a null key.
                _clients.TryGetValue(remoteEndPoint ?? string.Empty, out client);
            }
            return client != null && Write(client, text);
        }

        private bool Write(TcpClient client, string text)
        {
            try
            {
                var bytes = WireEncoding.GetBytes(text);
                // For example "AB" becomes the three bytes 41 42 00.
                var frame = new byte[bytes.Length + 1];
                Buffer.BlockCopy(bytes, 0, frame, 0, bytes.Length);
                frame[bytes.Length] = Terminator;
                // Locking on the connection keeps two threads sending to the same peer from
                // interleaving their frames.
                lock (client)
                {
                    client.GetStream().Write(frame, 0, frame.Length);
                }
                return true;
            }
            catch (Exception ex)
            {
                // A failed write only reports; removing the connection is left to its read loop,
                // which ends when the socket fails.
                OnError?.Invoke(ex.Message);
                return false;
            }
        }

        private void AcceptLoop()
        {
            while (_running)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception ex)
                {
                    if (_running) OnError?.Invoke(ex.Message);
                    // After Stop closes the listener, the loop re-checks _running and ends.
                    continue;
                }
                var remoteEndPoint = client.Client.RemoteEndPoint.ToString();
                lock (_clientsLock)
                {
                    _clients[remoteEndPoint] = client;
                }
                // ReadLoop blocks, so each connection needs its own thread.
                new Thread(() => ServeClient(client, remoteEndPoint)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// The entry is removed before OnDisconnected, so a Send to this endpoint from that handler
        /// returns false.
        /// </summary>
        private void ServeClient(TcpClient client, string remoteEndPoint)
        {
            OnConnected?.Invoke(remoteEndPoint);
            ReadLoop(client, remoteEndPoint);
            lock (_clientsLock)
            {
                _clients.Remove(remoteEndPoint);
            }
            try { client.Close(); } catch { }
            OnDisconnected?.Invoke(remoteEndPoint);
        }

        private void ClientLoop()
        {
            while (_running)
            {
                var client = new TcpClient();
                try
                {
                    client.Connect(IPAddress, Port);
                }
                catch (Exception ex)
                {
                    // The unconnected TcpClient is closed, and a fresh one is created on the next
                    // pass.
                    client.Close();
                    OnError?.Invoke(ex.Message);
                    Thread.Sleep(ReconnectInterval);
                    continue;
                }
                var remoteEndPoint = client.Client.RemoteEndPoint.ToString();
                // The client is published only after Connect succeeds, so IsConnected and Send
                // never see a connecting socket.
                _client = client;
                OnConnected?.Invoke(remoteEndPoint);
                ReadLoop(client, remoteEndPoint);
                _client = null;
                try { client.Close(); } catch { }
                OnDisconnected?.Invoke(remoteEndPoint);
                // The wait before reconnecting is skipped once Stop has been called.
                if (_running) Thread.Sleep(ReconnectInterval);
            }
        }

        /// <summary>
        /// Reads zero-ended texts until the peer closes the connection or Stop is called.
        /// </summary>
        private void ReadLoop(TcpClient client, string remoteEndPoint)
        {
            var buffer = new byte[8192];
            // pending joins a text split across reads: "AB" then "C\0" gives one text "ABC".
            var pending = new List<byte>();
            try
            {
                var stream = client.GetStream();
                int count;
                // Read returns 0 when the peer closes, and _running is checked only between reads.
                while (_running && (count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (var i = 0; i < count; i++)
                    {
                        if (buffer[i] != Terminator)
                        {
                            pending.Add(buffer[i]);
                            continue;
                        }
                        // Two zero bytes in a row give an empty text.
                        var text = WireEncoding.GetString(pending.ToArray());
                        pending.Clear();
                        OnReceiveText?.Invoke(new ReceiveTextEventArgs(_socketId, remoteEndPoint, text));
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions after Stop come from closing the socket and are not reported.
                if (_running) OnError?.Invoke(ex.Message);
            }
        }
    }
}
