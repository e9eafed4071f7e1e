// Stand-in for the connection types of the maker's clock-device library BrirariaClocks (not in the
// tree, served by no registry). A TCPIPConnection names the IP and port where the clock (here:
// stubs/ClockSimulator) listens, or carries a socket the clock opened to us (client mode).
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;

namespace BrirariaClocks
{
    public abstract class Connection
    {
        public int ReadTimeout { get; set; } = 3000;
        public int WriteTimeout { get; set; } = 3000;
        public int ReadInCompleteTimeOut { get; set; } = 3000;
        public int WaitBeforeRead { get; set; }

        /// <summary>Whether a device holds an open link over this connection.</summary>
        public bool Connected { get; internal set; }
    }

    public class TCPIPConnection : Connection
    {
        public string IP { get; set; }
        public int Port { get; set; } = 1001;
        public Socket Socket { get; private set; }
        public NetworkModuleType NetworkModuleType { get; set; }
        public bool IsProtected { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }

        public TCPIPConnection(string ip, int port = 1001, int readTimeout = 3000, int writeTimeout = 3000)
        {
            IP = ip;
            Port = port;
            ReadTimeout = readTimeout;
            WriteTimeout = writeTimeout;
        }

        /// <summary>A connection the clock opened to this side.</summary>
        public TCPIPConnection(Socket socket)
        {
            Socket = socket;
            if (socket?.RemoteEndPoint is IPEndPoint ep)
            {
                IP = ep.Address.ToString();
                Port = ep.Port;
            }
        }

        public override string ToString()
        {
            return IP + ":" + Port;
        }
    }

    public class SerialConnection : Connection
    {
        public int PortNumber { get; set; }
        public int BaudRate { get; set; } = 9600;
        public Parity Parity { get; set; } = Parity.None;

        public SerialConnection(int portNumber)
        {
            PortNumber = portNumber;
        }

        public SerialConnection(int portNumber, int baudRate, Parity parity, int readTimeout, int writeTimeout)
        {
            PortNumber = portNumber;
            BaudRate = baudRate;
            Parity = parity;
            ReadTimeout = readTimeout;
            WriteTimeout = writeTimeout;
        }

        public override string ToString()
        {
            return "COM" + PortNumber;
        }
    }

    public class ModemConnection : SerialConnection
    {
        public string TelephoneNumber { get; set; }
        public bool IsPulseDialing { get; set; }

        public ModemConnection(int portNumber, int baudRate, Parity parity, int readTimeout, int writeTimeout)
            : base(portNumber, baudRate, parity, readTimeout, writeTimeout)
        {
        }
    }
}
