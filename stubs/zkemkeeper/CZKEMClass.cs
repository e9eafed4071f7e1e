// Stand-in for zkemkeeper (the COM library of the ZKTeco clock SDK). It opens a TCP connection to
// the given address like the SDK does; with no clock listening there, Connect_Net fails. A clock
// that accepts is asked through the clock simulator's line protocol (GETTIME / SETTIME).
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;

namespace zkemkeeper
{
    public interface CZKEM
    {
        bool Connect_Net(string IPAdd, int Portl);
        void Disconnect();
        bool GetDeviceTime(int dwMachineNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond);
        bool SetDeviceTime2(int dwMachineNumber, int dwYear, int dwMonth, int dwDay, int dwHour, int dwMinute, int dwSecond);
    }

    public class CZKEMClass : CZKEM
    {
        private TcpClient _client;
        private StreamReader _reader;
        private StreamWriter _writer;

        public bool Connect_Net(string IPAdd, int Portl)
        {
            Disconnect();
            try
            {
                var client = new TcpClient();
                if (!client.ConnectAsync(IPAdd, Portl).Wait(5000)) { client.Close(); return false; }
                client.ReceiveTimeout = 5000;
                _client = client;
                _reader = new StreamReader(client.GetStream());
                _writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" };
                return true;
            }
            catch (Exception)
            {
                Disconnect();
                return false;
            }
        }

        public void Disconnect()
        {
            _client?.Close();
            _client = null;
            _reader = null;
            _writer = null;
        }

        public bool GetDeviceTime(int dwMachineNumber, ref int dwYear, ref int dwMonth, ref int dwDay, ref int dwHour, ref int dwMinute, ref int dwSecond)
        {
            var reply = Ask("GETTIME");
            if (reply == null || !DateTime.TryParseExact(reply, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt))
                return false;
            dwYear = dt.Year; dwMonth = dt.Month; dwDay = dt.Day;
            dwHour = dt.Hour; dwMinute = dt.Minute; dwSecond = dt.Second;
            return true;
        }

        public bool SetDeviceTime2(int dwMachineNumber, int dwYear, int dwMonth, int dwDay, int dwHour, int dwMinute, int dwSecond)
        {
            try
            {
                var dt = new DateTime(dwYear, dwMonth, dwDay, dwHour, dwMinute, dwSecond);
                return Ask("SETTIME " + dt.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)) == "OK";
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
        }

        private string Ask(string command)
        {
            if (_client == null) return null;
            try
            {
                _writer.WriteLine(command);
                var reply = _reader.ReadLine();
                return reply == null || reply.StartsWith("ERR") ? null : reply;
            }
            catch (Exception)
            {
                Disconnect();
                return null;
            }
        }
    }
}
