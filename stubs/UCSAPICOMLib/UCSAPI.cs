// Stand-in for UCSAPICOMLib (the COM library of the Virdi UCS clock SDK). ServerStart listens on the
// given port as the SDK's server does; no terminal ever connects to it on these machines, so every
// call that needs a terminal sets ErrorCode to UCSAPIERR_NOT_CONNECTED and reads nothing.
using System.Net;
using System.Net.Sockets;

namespace UCSAPICOMLib
{
    public class UCSAPI
    {
        public const int UCSAPIERR_NONE = 0;
        public const int UCSAPIERR_SERVER_START = 0x0101;
        public const int UCSAPIERR_NOT_CONNECTED = 0x0302;

        private TcpListener _listener;

        public int ErrorCode { get; private set; }

        public void ServerStart(int maxTerminal, int port)
        {
            ServerStop();
            try
            {
                _listener = new TcpListener(IPAddress.Any, port);
                _listener.Start();
                ErrorCode = UCSAPIERR_NONE;
            }
            catch (SocketException)
            {
                _listener = null;
                ErrorCode = UCSAPIERR_SERVER_START;
            }
        }

        public void ServerStop()
        {
            _listener?.Stop();
            _listener = null;
            ErrorCode = UCSAPIERR_NONE;
        }

        public void SetTerminalTime(short year, byte month, byte day, byte hour, byte minute, byte second)
        {
            ErrorCode = UCSAPIERR_NOT_CONNECTED;
        }

        public void GetFirmwareVersionFromTerminal(int clientID, int terminalID)
        {
            ErrorCode = UCSAPIERR_NOT_CONNECTED;
        }
    }

    public interface IAccessLogData
    {
        long UserID { get; }
        string DateTime { get; }
        int AuthMode { get; }
        int AuthType { get; }
        int IsAuthorized { get; }
        int AuthResult { get; }
        string RFID { get; }
    }

    public interface ITerminalOption
    {
        string TerminalIP { get; }
        void GetOptionFromTerminal(int clientID, int terminalID);
    }

    public interface ITerminalUserData { }

    public interface IServerAuthentication { }
}
