// Stand-in for the maker's push-mode terminal SDK (BRIRARIA.InterfaceSchema): a face terminal in
// client mode connects to the service and reports its records and pings. The real wire protocol is
// not available; this stand-in reads one text line per message, fields separated by commas:
//   TIMELOG,<terminalType>,<terminalId>,<serial>,<transactionId>,<yyyyMMddHHmmss>,<userId>,<doorId>,
//           <attendanceStatus>,<verifyMode>,<jobCode>,<antipass>,<bodyTemperature100>
//   PING,<terminalType>,<terminalId>,<serial>,<transactionId>
// and answers each TIMELOG with "OK" or "ERROR" (the time-log callback's result).
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BRIRARIA.InterfaceSchema
{
    public delegate bool TimeLogCallback(string terminalType, int terminalID, string serialNumber, int transactionID,
        DateTime logTime, long userID, int doorID, string attendanceStatus, string verifyMode, int jobCode,
        string antipass, byte[] photo, int body_temperature_100, string clientIp, int clientPort);

    public delegate bool AdminLogCallback(string terminalType, int terminalID, string serialNumber, int transactionID,
        DateTime logTime, long adminID, long userID, string action, int result, string clientIp, int clientPort);

    public delegate bool AlarmLogCallback(string terminalType, int terminalID, string serialNumber, int transactionID,
        DateTime logTime, long userID, int doorID, string alarmType, string clientIp, int clientPort);

    public delegate void PingCallback(string terminalType, int terminalID, string serialNumber, int transactionID,
        string clientIp, int clientPort);

    public delegate bool VerifyRequestCallback(string terminalType, int terminalID, string serialNumber, int transactionID,
        long userID, string clientIp, int clientPort);

    public class Terminal : IDisposable
    {
        private readonly TimeLogCallback _timeLog;
        private readonly AdminLogCallback _adminLog;
        private readonly AlarmLogCallback _alarmLog;
        private readonly PingCallback _ping;
        private readonly VerifyRequestCallback _verifyRequest;

        public TcpClient m_Client;
        public bool m_Disposed;

        public Terminal(TimeLogCallback timeLogCallback, AdminLogCallback adminLogCallback, AlarmLogCallback alarmLogCallback,
            PingCallback pingCallback, VerifyRequestCallback verifyRequestCallback)
        {
            _timeLog = timeLogCallback;
            _adminLog = adminLogCallback;
            _alarmLog = alarmLogCallback;
            _ping = pingCallback;
            _verifyRequest = verifyRequestCallback;
        }

        /// <summary>Takes the accepted connection and starts reading its messages.</summary>
        public void EstablishConnect(TcpClient client)
        {
            m_Client = client;
            new Thread(ReadMessages) { IsBackground = true }.Start();
        }

        private void ReadMessages()
        {
            try
            {
                var endPoint = (IPEndPoint)m_Client.Client.RemoteEndPoint;
                var stream = m_Client.GetStream();
                var reader = new StreamReader(stream, Encoding.ASCII);
                var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\n" };
                string line;
                while (!m_Disposed && (line = reader.ReadLine()) != null)
                {
                    var f = line.Trim().Split(',');
                    if (f[0] == "PING" && f.Length >= 5)
                    {
                        _ping?.Invoke(f[1], int.Parse(f[2]), f[3], int.Parse(f[4]), endPoint.Address.ToString(), endPoint.Port);
                    }
                    else if (f[0] == "TIMELOG" && f.Length >= 13)
                    {
                        var ok = _timeLog != null && _timeLog(f[1], int.Parse(f[2]), f[3], int.Parse(f[4]),
                            DateTime.ParseExact(f[5], "yyyyMMddHHmmss", CultureInfo.InvariantCulture), long.Parse(f[6]),
                            int.Parse(f[7]), f[8], f[9], int.Parse(f[10]), f[11], null, int.Parse(f[12]),
                            endPoint.Address.ToString(), endPoint.Port);
                        writer.WriteLine(ok ? "OK" : "ERROR");
                    }
                    else
                    {
                        writer.WriteLine("ERROR");
                    }
                }
            }
            catch (Exception)
            {
                // A broken connection ends the terminal.
            }
            Dispose();
        }

        public void Dispose()
        {
            if (m_Disposed)
                return;
            m_Disposed = true;
            try { m_Client?.Close(); } catch { }
        }
    }
}
