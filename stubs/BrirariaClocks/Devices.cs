// Stand-in for the device classes of the maker's clock-device library BrirariaClocks (not in the
// tree, served by no registry). No clock hardware is on these machines: every device class talks,
// through the one base class Hardware, to stubs/ClockSimulator over TCP at the IP and port of its
// TCPIPConnection (a serial or modem connection opens COMn and fails where there is none). The
// line protocol: one command a line, one reply line; "ERR ..." is a refusal.
//   SERIAL | MODEL | FIRMWARE | GETTIME -> value        SETTIME yyyyMMddHHmmss -> OK
//   VALIDCARDS c1,c2,...  -> OK                        LOGIN password | LOGOUT -> OK / ERR
//   NEXTRECORD -> "REC yyyyMMddHHmmss <raw as hex>" and the record is handed out (once), or EMPTY
//   PEEKRECORD -> the same without handing it out      DROPRECORD -> OK    COUNT -> n
//   GET key -> value | SET key value -> OK (other settings, kept by the simulator)
// A clock that nothing listens for is offline: Connect returns false, reads throw IOException.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using BrirariaClocks.Enum;

namespace BrirariaClocks
{
    public abstract class Hardware : IDisposable
    {
        private readonly object _lock = new object();
        private Stream _stream;
        private StreamReader _reader;
        private StreamWriter _writer;
        private IDisposable _channel;

        protected Hardware(Connection connection)
        {
            Connection = connection;
        }

        public Connection Connection { get; protected set; }
        public ProtocolType Protocol { get; set; }
        public int TRTAdress { get; set; }
        public int RetryCount { get; set; } = 3;
        // A socket that a clock opened to this side is connected before the first command.
        public bool Connected { get { lock (_lock) return _stream != null || (Connection as TCPIPConnection)?.Socket?.Connected == true; } }

        public virtual bool Connect()
        {
            lock (_lock)
            {
                if (_stream != null) return true;
                try
                {
                    if (Connection is TCPIPConnection tcp)
                    {
                        if (tcp.Socket != null)
                        {
                            if (!tcp.Socket.Connected) return false;
                            _stream = new NetworkStream(tcp.Socket, false);
                            _channel = null;
                        }
                        else
                        {
                            var client = new TcpClient();
                            var timeout = Math.Max(1000, tcp.ReadTimeout);
                            if (!client.ConnectAsync(tcp.IP, tcp.Port).Wait(timeout))
                            {
                                client.Close();
                                return false;
                            }
                            _stream = client.GetStream();
                            _channel = client;
                        }
                    }
                    else if (Connection is SerialConnection serial)
                    {
                        var port = new SerialPort("COM" + serial.PortNumber, serial.BaudRate, serial.Parity);
                        port.Open();
                        _stream = port.BaseStream;
                        _channel = port;
                    }
                    else
                    {
                        return false;
                    }
                    _stream.ReadTimeout = Connection.ReadTimeout > 0 ? Connection.ReadTimeout : 3000;
                    _stream.WriteTimeout = Connection.WriteTimeout > 0 ? Connection.WriteTimeout : 3000;
                    _reader = new StreamReader(_stream, Encoding.UTF8);
                    Connection.Connected = true;
                    _writer = new StreamWriter(_stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
                    return true;
                }
                catch (Exception)
                {
                    CloseLink();
                    return false;
                }
            }
        }

        public virtual void Disconnect()
        {
            lock (_lock) CloseLink();
        }

        /// <summary>Breaks a read that is waiting for the clock.</summary>
        public void AbortRead()
        {
            Disconnect();
        }

        public virtual string GetSerial(bool useCache = true)
        {
            return Ask("SERIAL");
        }

        public void Dispose()
        {
            Disconnect();
        }

        private void CloseLink()
        {
            try { _channel?.Dispose(); } catch { }
            try { if (_channel == null) _stream?.Dispose(); } catch { }
            _channel = null;
            _stream = null;
            if (Connection != null) Connection.Connected = false;
            _reader = null;
            _writer = null;
        }

        /// <summary>Sends one command and returns the reply; throws IOException when the clock cannot be reached or refuses.</summary>
        protected string Ask(string command)
        {
            if (!Connect())
                throw new IOException("Clock is not reachable at " + Connection);
            string reply;
            lock (_lock)
            {
                try
                {
                    _writer.WriteLine(command);
                    reply = _reader.ReadLine();
                }
                catch (Exception ex)
                {
                    CloseLink();
                    throw ex as IOException ?? new IOException(ex.Message, ex);
                }
                if (reply == null)
                {
                    CloseLink();
                    throw new IOException("Clock closed the connection");
                }
            }
            if (reply.StartsWith("ERR", StringComparison.Ordinal))
                throw new IOException("Clock refused " + command.Split(' ')[0] + ": " + reply);
            return reply;
        }

        /// <summary>Sends a command and reports whether the clock took it.</summary>
        protected bool Try(string command)
        {
            try
            {
                return Ask(command) == "OK";
            }
            catch (IOException)
            {
                return false;
            }
        }

        protected bool GetFlag(string key)
        {
            return Ask("GET " + key) == "1";
        }

        protected bool SetFlag(string key, bool value)
        {
            return Try("SET " + key + " " + (value ? "1" : "0"));
        }

        internal static string Stamp(DateTime dateTime)
        {
            return dateTime.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }

        internal static DateTime ParseStamp(string text)
        {
            return DateTime.ParseExact(text, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }

        /// <summary>Parses a "REC yyyyMMddHHmmss hex" reply; null for EMPTY.</summary>
        internal static ClockRecord ParseRecordReply(string reply)
        {
            if (reply == "EMPTY") return null;
            var parts = reply.Split(' ');
            if (parts.Length != 3 || parts[0] != "REC")
            {
                var ex = new InvalidDataInRecordException("Unexpected record reply");
                ex.Data["RecordRawData"] = reply;
                throw ex;
            }
            var hex = parts[2];
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++) bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            var raw = Encoding.GetEncoding(1252).GetString(bytes);
            return ClockRecord.Parse(raw, ParseStamp(parts[1]), DateType.Gregorian, true);
        }
    }

    public abstract class Device : Hardware
    {
        protected Device(Connection connection) : base(connection) { }

        public virtual string GetModel() { return Ask("MODEL"); }
        public virtual string GetFirmwareVersion() { return Ask("FIRMWARE"); }
        public virtual DateTime GetDateTime() { return ParseStamp(Ask("GETTIME")); }
        public virtual bool SetDateTime(DateTime dateTime) { return Try("SETTIME " + Stamp(dateTime)); }

        /// <summary>The clock's next record, handed out once; null when it holds none.</summary>
        public virtual Record GetRecord()
        {
            return ParseRecordReply(Ask("NEXTRECORD"));
        }

        public virtual bool TestConnection(bool reconnect = false)
        {
            try
            {
                if (reconnect) Disconnect();
                return !string.IsNullOrEmpty(Ask("SERIAL"));
            }
            catch (IOException)
            {
                return false;
            }
        }
    }

    public class Clock : Device
    {
        public Clock(Connection connection, ProtocolType protocol, int pollingTime, ProtocolType reportProtocolType) : base(connection)
        {
            Protocol = protocol;
            TRTAdress = pollingTime;
            ReportProtocol = reportProtocolType;
        }

        public ProtocolType ReportProtocol { get; }
        public bool InPcCheckMode { get; set; }

        public bool StzLogin(string password) { return Try("LOGIN " + password); }
        public bool StzLogOut() { return Try("LOGOUT"); }
        public bool TurnOnOff() { return Try("SET power toggle"); }
        public bool OpenGate() { return Try("SET gate open"); }
        public bool SetSetupPassword(string password) { return Try("SET setuppassword " + password); }
        public bool SetShineSetupPassword(string password, uint dailyPassword) { return Try("SET setuppassword " + password); }
        public DateType GetCalendarType() { return Ask("GET calendar") == "solar" ? DateType.Shamsi : DateType.Gregorian; }
        public bool GetDayLightSaving(bool isForStVision = false) { return GetFlag("dst"); }
        public bool SetDayLightSaving(bool status, bool isForStVision = false) { return SetFlag("dst", status); }
        public bool SetValidityCheck(bool enable) { return SetFlag("validitycheck", enable); }
        public bool SetShineValidListStatus(ShineValidListStatusType status) { return Try("SET validlist " + (int)status); }
        public int GetShineResetTime() { return int.Parse(Ask("GET resettime"), NumberStyles.HexNumber, CultureInfo.InvariantCulture); }

        public bool SetShineResetTime(byte mode, byte hour, byte minute)
        {
            return Try("SET resettime " + ((mode << 16) | (hour << 8) | minute).ToString("X", CultureInfo.InvariantCulture));
        }

        public bool SendValidCards(List<string> cards) { return Try("VALIDCARDS " + string.Join(",", cards ?? new List<string>())); }

        public bool SendShineValidCards(List<string> cards, bool checkSuccess = true)
        {
            var ok = SendValidCards(cards);
            return ok || !checkSuccess;
        }

        public bool SetPCCheckState(bool enable) { return SetFlag("pccheck", enable); }
        public bool SetPCCheckType(PCCheckType type) { return Try("SET pchecktype " + (int)type); }

        /// <summary>The record waiting for the PC's answer (left on the clock until NextRecord).</summary>
        public PCCheckRecord[] GetPCCheck()
        {
            var rec = ParseRecordReply(Ask("PEEKRECORD"));
            if (rec == null) return new PCCheckRecord[0];
            return new[]
            {
                new PCCheckRecord
                {
                    ID = rec.ID, DateTime = rec.DateTime, RawData = rec.RawData, IOType = rec.IOType,
                    RecType1 = rec.RecType1, RecType2 = rec.RecType2, Sequence = rec.Sequence,
                    IsLeaveOfAbsence = rec.IsLeaveOfAbsence, IsMission = rec.IsMission,
                    FingerPrint = rec.FingerPrint, AbsenceType = rec.AbsenceType
                }
            };
        }

        public bool SetPCCheck(bool accepted, string result, string message)
        {
            return Try("SET pcanswer " + (accepted ? "1" : "0") + " " + result + " " + message);
        }

        public bool NextRecord() { return Try("DROPRECORD"); }
        public bool IsEmpty() { return Ask("COUNT") == "0"; }
    }

    public class StFace : Device
    {
        public StFace(TCPIPConnection connection) : base(connection) { }

        public bool UseWindowsCurrentYear { get; set; }
        public string IpAddress => (Connection as TCPIPConnection)?.IP;
        public bool GetDayLightSaving() { return GetFlag("dst"); }
        public bool SetDayLightSaving(bool status) { return SetFlag("dst", status); }
    }

    public class StFaceZ : Device
    {
        public StFaceZ(TCPIPConnection connection, int deviceId) : base(connection)
        {
            DeviceId = deviceId;
            NetPort = connection?.Port ?? 0;
        }

        public int DeviceId { get; set; }
        public int NetPort { get; set; }
        public string IpAddress => (Connection as TCPIPConnection)?.IP;
        public bool GetDayLightSaving() { return GetFlag("dst"); }
        public bool SetDayLightSaving(bool status) { return SetFlag("dst", status); }
        public bool StopCapture() { return Try("SET capture 0"); }

        /// <summary>Enables or disables the clock's keypad and readers.</summary>
        public bool SetDeviceEnable
        {
            set { SetFlag("enabled", value); }
        }
    }

    public class StESeye : Device
    {
        public StESeye(TCPIPConnection connection, int deviceId) : base(connection)
        {
            DeviceId = deviceId;
            NetPort = connection?.Port ?? 0;
        }

        public int DeviceId { get; set; }
        public int NetPort { get; set; }
        public bool IsClientMode { get; set; }
        public string IpAddress => (Connection as TCPIPConnection)?.IP;
    }

    public class StClockH : Device
    {
        public StClockH(TCPIPConnection connection, int deviceId) : base(connection)
        {
            DeviceId = deviceId;
        }

        public int DeviceId { get; set; }
    }

    public class PwClock : Device
    {
        public PwClock(TCPIPConnection connection, ushort deviceId) : base(connection)
        {
            DeviceId = deviceId;
        }

        public ushort DeviceId { get; set; }
    }

    public class StElkaH300 : Device
    {
        public StElkaH300(TCPIPConnection connection) : base(connection) { }
    }

    public class EClockRT2000Pro : Device
    {
        public EClockRT2000Pro(TCPIPConnection connection) : base(connection) { }

        public bool StopCapture() { return Try("SET capture 0"); }
    }

    public class BioDevice : Device
    {
        public BioDevice(TCPIPConnection connection) : base(connection) { }

        public int Handle { get; set; }
        public uint DeviceId { get; set; }
        public bool AutomaticDeleteRecords { get; set; } = true;
        public bool IsClientMode { get; set; }
        public bool IsReadyToWorkClientMode { get; set; }
        public bool ConnectedClientMode { get; set; }
        public bool IsDisConnected { get; set; }
    }

    /// <summary>A Virdi terminal as the UCS server sees it; it is reached through the UCS SDK, not a connection.</summary>
    public class VirdiDevice : Device
    {
        public VirdiDevice() : base(null) { }

        public int DeviceId { get; set; }
        public int StatusId { get; set; }
        public string FirmwareVersion { get; set; }
        public DateTime CurrentDateTime { get; set; }
        public string DeviceIP { get; set; }

        /// <summary>Opens the door of a terminal; there is no UCS server with terminals on these machines.</summary>
        public bool OpenDoor(object terminal, uint openTime)
        {
            return false;
        }
    }

    /// <summary>Face and finger clocks that hold user records.</summary>
    public abstract class FaceFingerDevice : Device
    {
        protected FaceFingerDevice(Connection connection) : base(connection) { }

        public bool SetUserInfo(StFaceFingerUserInfo user)
        {
            if (user == null) return false;
            return Try("SET user." + user.Id + " " + (user.CardNumber ?? string.Empty));
        }

        public bool DeleteUser(long userId) { return Try("SET user." + userId + " -"); }
    }

    public abstract class EClock : FaceFingerDevice
    {
        protected EClock(TCPIPConnection connection, int readSpeedPulseCount, int deviceId) : base(connection)
        {
            ReadSpeedPulseCount = readSpeedPulseCount;
            DeviceId = deviceId;
        }

        public int ReadSpeedPulseCount { get; }
        public int DeviceId { get; set; }
        public bool StopCapture() { return Try("SET capture 0"); }
    }

    public abstract class EClocks_E500 : EClock
    {
        protected EClocks_E500(TCPIPConnection connection, int readSpeedPulseCount, int deviceId) : base(connection, readSpeedPulseCount, deviceId) { }

        /// <summary>The check of the clock's serial against the maker's list of its own clocks. That list is not
        /// on these machines, so, like every serial-check stand-in here, it refuses.</summary>
        public bool IsValidBrirariaZkSerialNumber(string serialNumber) { return false; }
    }

    public abstract class EClocks_E512 : EClock
    {
        protected EClocks_E512(TCPIPConnection connection, int readSpeedPulseCount, int deviceId) : base(connection, readSpeedPulseCount, deviceId) { }

        /// <summary>See EClocks_E500.IsValidBrirariaZkSerialNumber: it refuses.</summary>
        public bool IsValidBrirariaZkSerialNumber(string serialNumber) { return false; }
    }

    public class EClock_E500 : EClocks_E500
    {
        public EClock_E500(TCPIPConnection connection, int readSpeedPulseCount, int deviceId) : base(connection, readSpeedPulseCount, deviceId) { }
    }

    public class EClock_E512 : EClocks_E512
    {
        public EClock_E512(TCPIPConnection connection, int readSpeedPulseCount, int deviceId) : base(connection, readSpeedPulseCount, deviceId) { }
    }

    /// <summary>The G4 relay board that opens gates, on the same line protocol.</summary>
    public class GateControler : Hardware
    {
        public enum CommandType { Tt2 }

        public GateControler(string ip, int port, int timeout) : base(new TCPIPConnection(ip, port, timeout, timeout)) { }

        public string ErrorMessage { get; private set; } = string.Empty;

        public bool PrepareBoard()
        {
            var ok = Connect();
            ErrorMessage = ok ? string.Empty : "Board is not reachable at " + Connection;
            return ok;
        }

        /// <summary>The board's model, or null when it does not answer.</summary>
        public string GetBoardStatus()
        {
            try
            {
                return Ask("MODEL");
            }
            catch (IOException ex)
            {
                ErrorMessage = ex.Message;
                return null;
            }
        }

        public byte[] RunCommandAndGetResult(CommandType command, int channel, int timeout)
        {
            try
            {
                return Encoding.ASCII.GetBytes(Ask("SET relay." + channel + " " + command + "," + timeout));
            }
            catch (IOException ex)
            {
                ErrorMessage = ex.Message;
                return null;
            }
        }

        public bool ParsResult(byte[] result)
        {
            return result != null && Encoding.ASCII.GetString(result) == "OK";
        }

        public bool TriggerBuzzerTone(int count) { return Try("SET buzzer " + count); }
    }

    /// <summary>Reads records from a file exported by a clock: one record a line, "ID,yyyy-MM-dd HH:mm:ss[,IN|OUT]"
    /// or the raw record form.</summary>
    public class StFile
    {
        public void GetRecordsFromFile(string path, FileRecordType type, out List<ClockRecord> records, DateType dateType)
        {
            records = new List<ClockRecord>();
            foreach (var line in File.ReadAllLines(path, Encoding.GetEncoding(1252)))
            {
                var rec = TryParseFileRecordStPro(line, dateType, false);
                if (rec != null) records.Add(rec);
            }
        }

        public static ClockRecord TryParseFileRecordStPro(string line, DateType dateType, bool isForR2)
        {
            if (string.IsNullOrWhiteSpace(line)) return null;
            var list = ClockRecord.GetRecordFromStFaceDump(line);
            if (list.Count > 0) return (ClockRecord)list[0];
            return ClockRecord.TryParseHdlc(Encoding.GetEncoding(1252).GetBytes(line.Trim('\r', '\n')), out ClockRecord rec) ? rec : null;
        }
    }

    /// <summary>Native BioStar SDK (BS_SDK.dll) calls. The SDK is not on these machines: initialising it fails.</summary>
    public static class BSSDK
    {
        public const int BS_ERR_NOT_INITIALIZED = -102;

        public delegate int BS_ConnectionProc(int handle, uint deviceID, int deviceType, int connectionType, int functionType, string ipAddress);
        public delegate int BS_DisconnectedProc(int handle, uint deviceID, int deviceType, int connectionType, int functionType, string ipAddress);
        public delegate int BS_RequestStartProc(int handle, uint deviceID, int deviceType, int connectionType, int functionType, string ipAddress);

        /// <summary>
        /// Each BSSDK member here returns BS_ERR_NOT_INITIALIZED and does nothing else: no callback
        /// is registered, synchronous mode is not set, and no server is started or stopped. The
        /// native BioStar SDK would return BS_SUCCESS (0) when these calls succeed, so any caller
        /// that waits for a BioStar connection through them never gets one.
        /// </summary>
        public static int BS_InitSDK() { return BS_ERR_NOT_INITIALIZED; }
        public static int BS_SetConnectedCallback(BS_ConnectionProc proc, bool addCrc, bool useTcpKeepAlive) { return BS_ERR_NOT_INITIALIZED; }
        public static int BS_SetDisconnectedCallback(BS_DisconnectedProc proc, bool addCrc) { return BS_ERR_NOT_INITIALIZED; }
        public static int BS_SetRequestStartedCallback(BS_RequestStartProc proc, bool addCrc, bool useTcpKeepAlive) { return BS_ERR_NOT_INITIALIZED; }
        public static int BS_SetSynchronousOperation(bool synchronous) { return BS_ERR_NOT_INITIALIZED; }
        public static int BS_StartServerApp(int port, int useSsl, string openSslPath, string sslPassword, int maxConnection) { return BS_ERR_NOT_INITIALIZED; }
        public static int BS_StartRequest(int handle, int deviceType, int port) { return BS_ERR_NOT_INITIALIZED; }
        public static int BS_StopServerApp() { return BS_ERR_NOT_INITIALIZED; }
    }

    public static class TibboDSManager
    {
        /// <summary>Tibbo DS modules answering a UDP broadcast on the given address.</summary>
        public static List<TibboDS> ActiveDevices(System.Net.IPAddress address)
        {
            var list = new List<TibboDS>();
            var reply = TibboDS.Query(address, "X", 1000, true);
            foreach (var r in reply) list.Add(TibboDS.FromStatus(r.Item1, r.Item2));
            return list;
        }

        /// <summary>The module's state, or null when it does not answer.</summary>
        public static TibboDS GetTibboDSState(System.Net.IPAddress address)
        {
            var reply = TibboDS.Query(address, "X", 1000, false).FirstOrDefault();
            return reply == null ? null : TibboDS.FromStatus(reply.Item1, reply.Item2);
        }
    }

    /// <summary>A Tibbo DS serial-to-Ethernet module, programmed with UDP commands on port 65535.</summary>
    public class TibboDS
    {
        private const int ProgrammingPort = 65535;
        private System.Net.IPAddress _address;

        public TibboDS(string password)
        {
            Password = password;
        }

        public string Password { get; private set; }
        public string MACAddress { get; private set; } = string.Empty;
        public string IPAddress { get; private set; } = string.Empty;
        public string OwnerName { get; private set; } = string.Empty;
        public string DeviceName { get; private set; } = string.Empty;
        public DSErrorStatus ErrorStatus { get; private set; }
        public DSProgrammingMode ProgrammingMode { get; private set; }
        public DSIPAddressStatus IPAddressStatus { get; private set; }
        public DSDataConnectionStatus DataConnectionStatus { get; private set; }
        public DSOverflowState EthernetToSerialBufferOverflowState { get; private set; }
        public DSOverflowState SerialToEthernetBufferOverflowState { get; private set; }

        internal static List<Tuple<System.Net.IPAddress, string>> Query(System.Net.IPAddress address, string command, int timeout, bool many)
        {
            var result = new List<Tuple<System.Net.IPAddress, string>>();
            using (var udp = new UdpClient())
            {
                udp.EnableBroadcast = true;
                udp.Client.ReceiveTimeout = timeout;
                try
                {
                    var data = Encoding.ASCII.GetBytes(command);
                    udp.Send(data, data.Length, new System.Net.IPEndPoint(address, ProgrammingPort));
                    do
                    {
                        var from = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);
                        var reply = udp.Receive(ref from);
                        result.Add(Tuple.Create(from.Address, Encoding.ASCII.GetString(reply)));
                    } while (many);
                }
                catch (SocketException)
                {
                }
            }
            return result;
        }

        /// <summary>Reply "A&lt;mac&gt;/&lt;owner&gt;/&lt;device&gt;/&lt;status&gt;" where status holds one digit each for
        /// error, programming mode, IP status, data connection, and the two overflow states.</summary>
        internal static TibboDS FromStatus(System.Net.IPAddress address, string reply)
        {
            var ds = new TibboDS(string.Empty) { _address = address, IPAddress = address.ToString() };
            var parts = (reply.StartsWith("A") ? reply.Substring(1) : reply).Split('/');
            if (parts.Length > 0) ds.MACAddress = parts[0];
            if (parts.Length > 1) ds.OwnerName = parts[1];
            if (parts.Length > 2) ds.DeviceName = parts[2];
            if (parts.Length > 3 && parts[3].Length >= 6 && parts[3].All(char.IsDigit))
            {
                var s = parts[3];
                ds.ErrorStatus = (DSErrorStatus)(s[0] - '0');
                ds.ProgrammingMode = (DSProgrammingMode)(s[1] - '0');
                ds.IPAddressStatus = (DSIPAddressStatus)(s[2] - '0');
                ds.DataConnectionStatus = (DSDataConnectionStatus)(s[3] - '0');
                ds.EthernetToSerialBufferOverflowState = (DSOverflowState)(s[4] - '0');
                ds.SerialToEthernetBufferOverflowState = (DSOverflowState)(s[5] - '0');
            }
            return ds;
        }

        private bool Command(string command)
        {
            if (_address == null) return false;
            var reply = Query(_address, command, 2000, false).FirstOrDefault();
            return reply != null && reply.Item2.StartsWith("A");
        }

        public bool Connect(string ipAddress)
        {
            if (!System.Net.IPAddress.TryParse(ipAddress, out var address)) return false;
            _address = address;
            if (Command("X")) return true;
            _address = null;
            return false;
        }

        public void Disconnect() { _address = null; }
        public bool Login(string password) { return Command("L" + password); }
        public bool Reset() { return Command("E"); }
        public bool SetPassword(string password) { Password = password; return Command("SPW" + password); }
        public bool SetDataLogin(bool enable) { return Command("SDL" + (enable ? 1 : 0)); }
        public bool SetConnectionTimeout(int minutes) { return Command("SCT" + minutes); }
        public bool SetTransportProtocol(TransportProtocolMode mode) { return Command("STP" + (int)mode); }
        public bool SetRoutingMode(RoutingMode mode) { return Command("SRM" + (int)mode); }
        public bool SetSourceIPFiltering(bool enable) { return Command("SSF" + (enable ? 1 : 0)); }
        public bool SetSerialInterface(SerialInterfaceMode mode) { return Command("SSI" + (int)mode); }
        public bool SetFlowControl(bool enable) { return Command("SFC" + (enable ? 1 : 0)); }
        public bool SetDTRMode(DTRMode mode) { return Command("SDT" + (int)mode); }
        public bool SetBaudrate(BaudrateMode mode) { return Command("SBR" + (int)mode); }
        public bool SetParity(ParityMode mode) { return Command("SPR" + (int)mode); }
        public bool SetBitsPerByte(BitsPerByteMode mode) { return Command("SBB" + (int)mode); }
        public bool SetMaximumPacketLength(int length) { return Command("SML" + length); }
        public bool SetMaximumIntercharacterDelay(int delay) { return Command("SMD" + delay); }
    }
}
