/*
 * Attendance logs from clock terminals are turned into records and handed to per-device hardware
 * threads. OnTimeLog registers an unseen terminal and converts the log into a FaceIdRecord with
 * encoded type fields and a raw string. It then either saves the record through the matching
 * thread, first draining any records buffered for that terminal, or appends it to a per-terminal
 * binary dump file to wait for a thread. Two blocking loops run beside this: one polls the
 * database for hardware in ClockTools or card-sending work and flags the related threads, and one
 * accepts "ID&time" packets on a TCP port. Lookup helpers search HardwareThreads under locks, and
 * model-specific helpers map E500/E512/E662 verify-mode and event codes before a record is saved.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using System.Timers;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Hardware.WinService.Facilities.Log;
using BRIRARIA.Utils;
using BrirariaClocks;
using EventHandler = System.EventHandler;
using Timer = System.Timers.Timer;
using ClockRecord = BrirariaClocks.ClockRecord;
using ProtocolType = System.Net.Sockets.ProtocolType;
using TCPIPConnection = BrirariaClocks.TCPIPConnection;

namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareService
    {
        /// <summary>
        /// Calls are serialized on _onTimeLog, so terminal registration, the dump-file read/write
        /// cycle and the replacement of CrecClientModeFace cannot interleave. Returns false only
        /// when an exception escapes the record handling. Otherwise it returns true, whether the
        /// record went to a thread or to the dump file.
        /// </summary>
        private bool OnTimeLog(string terminalType, int terminalID, string serialNumber, int transactionID, DateTime logTime, long userID, int doorID, string attendanceStatus, string verifyMode, int jobCode, string antipass, byte[] photo, int body_temperature_100, string ClientIp, int clientPort)
        {
            lock (_onTimeLog)
            {
                // The serial is normalised through Common.GetNumericChars and trimmed, and
                // TerminalItems stores this same form, so any lookup against TerminalItems must
                // normalise the same way.
                var mySerialNumber = Common.GetNumericChars(serialNumber).ToString().Trim();
                _logProvider?.Log("OnTimeLog -> mySerialNumber : " + mySerialNumber, LogLevel.Information);
                // A terminal is registered once per (terminal id, serial) pair. Its port is
                // resolved only at that moment, and later calls with a different client IP or port
                // do not update the entry.
                if (!TerminalItems.Any(n => n.TerminalId == terminalID && n.SerialNumber == mySerialNumber))
                {
                    var port = GetTerminalPort(mySerialNumber, terminalID);
                    TerminalItems.Add(new TerminalItems
                    {
                        IpAddress = ClientIp.Trim(),
                        SerialNumber = mySerialNumber,
                        TerminalId = terminalID,
                        Port = port,
                        ClientPort = clientPort
                    });
                    // After the Add the list holds at least one item, so this always switches the
                    // timer on.
                    _timer.Enabled = TerminalItems.Count > 0;
                    _logProvider?.Log(string.Format("OnTimeLog : \r\n Timer Activated : {0}", _timer.Enabled), LogLevel.Information);
                }
                if (_crecFaceClientMode == null)
                    _crecFaceClientMode = new List<ClockRecordStruct>();
                try
                {
                    FaceIdRecord rec = null;
                    // Unlike mySerialNumber this value is not trimmed, and it is what thread
                    // matching compares with HardwareSerial and what the record carries.
                    var hardwareSerial = Common.GetNumericChars(serialNumber).ToString();
                    // Order matters: UpdateRecTypesAndRawData builds RawData from
                    // RecType1/RecType2, so the flags set by ConvertToFaceIdRecord must already be
                    // in place.
                    rec = ConvertToFaceIdRecord(userID, verifyMode, logTime);
                    UpdateRecTypesAndRawData(ref rec);
                    rec.HardwareSerial = hardwareSerial;
                    // A thread matches only when both DeviceId and HardwareSerial agree. Null
                    // slots in HardwareThreads are skipped, and the first match wins.
                    var tcpIpAsClientModeThread = HardwareThreads.Where(ht => ht != null && ht.DeviceId == terminalID && ht.HardwareSerial.Equals(hardwareSerial)).FirstOrDefault();
                    _logProvider?.Log(string.Format("OnTimeLog -> hardwareThread != null : {0}-hardwareSerial : {1}-terminalID:{2}", tcpIpAsClientModeThread != null, hardwareSerial, terminalID), LogLevel.Information);
                    if (tcpIpAsClientModeThread != null)
                    {
                        // Blocks for up to about nine seconds while the thread starts. The save
                        // below runs even if it never does.
                        WaitToStartThread(tcpIpAsClientModeThread);
                        // The new record is saved first. Buffered records are drained only when
                        // this save reports success, so a failing thread leaves the dump file
                        // untouched.
                        var res = tcpIpAsClientModeThread.SaveRecordToFileClientMode(rec, false);
                        if (res)
                        {
                            // DeserilizeClockRecord returns null when the file cannot be read, and
                            // the coalesce turns that into an empty list.
                            CrecClientModeFace = DeserilizeClockRecord(terminalID) ?? new List<ClockRecordStruct>();
                            // Each buffered record for this terminal is saved, queued on the
                            // thread, and its slot replaced by Default(). The null ClockRecord
                            // marks it for the RemoveAll below. The save result is not checked
                            // here, so every matching entry is moved.
                            for (int i = 0; i < CrecClientModeFace.Count; i++)
                            {
                                var item = CrecClientModeFace[i];
                                if (item.ClockRecord != null && item.TerminalId == terminalID)
                                {
                                    tcpIpAsClientModeThread.SaveRecordToFileClientMode(item.ClockRecord, false);
                                    tcpIpAsClientModeThread.CrecClientModeFace.Add(item.ClockRecord);
                                    CrecClientModeFace[i] = Default();
                                }
                            }
                            CrecClientModeFace.RemoveAll(n => n.ClockRecord == null);
                            // The file is removed once drained, so the same buffered records are
                            // not replayed on the next call.
                            DeleteClockRecordFile(terminalID);
                            // The new record is queued unless the thread already holds one with
                            // the same ID and DateTime, for example one just drained from the
                            // file.
                            if (!tcpIpAsClientModeThread.CrecClientModeFace.Any(n => n != null && n.ID == rec.ID && n.DateTime == rec.DateTime))
                                tcpIpAsClientModeThread.CrecClientModeFace.Add(rec);
                        }
                    }
                    else
                    {
                        // With no matching thread the record is buffered on disk. Duplicates by ID
                        // and DateTime are skipped, and the whole list is rewritten on each
                        // append.
                        CrecClientModeFace = DeserilizeClockRecord(terminalID) ?? new List<ClockRecordStruct>();
                        if (!CrecClientModeFace.Any(n => n.ClockRecord != null && n.ClockRecord.ID == rec.ID && n.ClockRecord.DateTime == rec.DateTime))
                        {
                            ClockRecordStruct crs = new ClockRecordStruct
                            {
                                ClockRecord = rec,
                                TerminalId = terminalID
                            };
                            CrecClientModeFace.Add(crs);
                            SerializeClockRecord(CrecClientModeFace, terminalID);
                        }
                    }
                    // The timer is re-enabled on every successful pass, including the buffered
                    // path.
                    _timer.Enabled = true;
                    return true;
                }
                catch (Exception ex)
                {
                    _logProvider?.Log("OnTimeLog -> error : " + ex.Message, LogLevel.Error);
                    return false;
                }
            }
        }

        /// <summary>
        /// Writes the whole list to &lt;service path&gt;\Face122Dump&lt;terminal id&gt;.BIN.
        /// FileMode.Create truncates any previous content first, and a serialization error is
        /// swallowed, so the caller is not told.
        /// </summary>
        private void SerializeClockRecord(List<ClockRecordStruct> clockRecordStruct, int terminalID)
        {
            string path = string.Format("{0}\\Face122Dump{1}.BIN", _windowsServicePath, terminalID);
            using (Stream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                try
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(stream, clockRecordStruct);
                }
                catch { }
            }
        }

        /// <summary>
        /// Uses the same path scheme as SerializeClockRecord and DeserilizeClockRecord, so all
        /// three must change together.
        /// </summary>
        private void DeleteClockRecordFile(int terminalID)
        {
            string path = string.Format("{0}\\Face122Dump{1}.BIN", _windowsServicePath, terminalID);
            if (File.Exists(path))
                File.Delete(path);
        }

        /// <summary>
        /// Three outcomes: an empty list when no file exists, the stored list on success, and null
        /// when deserialization or the cast fails. Callers coalesce the null.
        /// </summary>
        private List<ClockRecordStruct> DeserilizeClockRecord(int terminalID)
        {
            string path = string.Format("{0}\\Face122Dump{1}.BIN", _windowsServicePath, terminalID);
            if (!File.Exists(path))
                return new List<ClockRecordStruct>();
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    return (List<ClockRecordStruct>)bf.Deserialize(stream);
                }
                catch { }
            }
            return null;
        }

        /// <summary>
        /// A placeholder with a null ClockRecord. OnTimeLog writes it over drained slots and later
        /// removes all entries whose ClockRecord is null.
        /// </summary>
        private static ClockRecordStruct Default()
        {
            return new ClockRecordStruct
            {
                ClockRecord = null,
                TerminalId = 0
            };
        }

        /// <summary>
        /// Polls Started once a second. Because count is pre-incremented, the loop sleeps when
        /// count is 1 through 9, so it waits at most nine seconds and then returns silently.
        /// </summary>
        private void WaitToStartThread(HardwareThread hardwareThread)
        {
            var count = 0;
            while (!hardwareThread.Started && ++count < 10)
            {
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Any exception is swallowed, leaving rec with whatever type fields or raw data had been
        /// set before the failure.
        /// </summary>
        private void UpdateRecTypesAndRawData(ref FaceIdRecord rec)
        {
            try
            {
                string recType1;
                string recType2;
                CreateRecType1And2(rec, out recType1, out recType2);
                rec.RecType1 = recType1;
                rec.RecType2 = recType2;
                UpdateRawData(ref rec);
            }
            catch { }
        }

        /// <summary>
        /// Layout: three 0x01 characters, the ID zero-padded to 10 digits, MMddHHmm with a 24-hour
        /// hour, RecType1, RecType2, 'A', a one-character checksum, then 'B'. For example, ID 42
        /// becomes "0000000042".
        /// </summary>
        private void UpdateRawData(ref FaceIdRecord rec)
        {
            // The raw string always carries the literal 'A' before the checksum, matching this
            // Sequence value.
            rec.Sequence = 'A';
            rec.RawData = string.Format($"{(char)0x01}{(char)0x01}{(char)0x01}" +
                            $"{rec.ID.ToString("D").PadLeft(10, '0')}" + $"{rec.DateTime.ToString("MMddHHmm")}" +
                            $"{rec.RecType1}{rec.RecType2}A");
            // The checksum covers everything built so far except the three-character prefix, and
            // it is appended before the closing 'B'.
            rec.RawData += CreateChecksum(rec.RawData).ToString();
            rec.RawData += 'B';
        }

        /// <summary>
        /// XORs every character after the first three, each truncated to a byte. For example, "12"
        /// gives 0x31 ^ 0x32 = 0x03. The result is a single char in the range 0–255.
        /// </summary>
        private char CreateChecksum(string data)
        {
            var checkSum = (byte)0;
            var str = data.Substring(3);
            for (int i = 0; i < str.Length; i++)
                checkSum ^= (byte)str[i];
            return (char)checkSum;
        }

        private void CreateRecType1And2(ClockRecord record, out string recType1, out string recType2)
        {
            var val = (byte)0;
            //Bit0 = LOA Enable (請假)
            //Bit1 = Mission Enable (公出)
            //Bit2 = Finger Print Enable (只有生理特徵)
            //Bit3 = reversed
            //Bit4~7 = LOA/Mission Code
            val |= (byte)(record.IsLeaveOfAbsence ? 1 : 0);
            // Bit values 1, 2 and 4 follow the bit list above. A record can carry several flags at
            // once.
            val |= (byte)(record.IsMission ? 2 : 0);
            val |= (byte)(record.FingerPrint ? 4 : 0);
            // The absence code fills the high nibble only for leave or mission records, and the
            // byte cast keeps just the low 8 bits. A mission with AbsenceType 1 gives 2 | 16 = 18,
            // which is written as "18".
            if (record.IsLeaveOfAbsence || record.IsMission)
                val |= (byte)(record.AbsenceType << 4);

            var ioVal = (byte)0;
            //Bit0 = 進入
            //Bit2~7 = reversed預設值
            if (record.IOType != IOType.None)
            {
                // For any IOType other than None, bit 1 is always set and bit 0 only for IN. IN
                // gives "03", while OUT, LeaveOfAbsence and CostCenter all give "02", and None
                // gives "00".
                ioVal |= (byte)(record.IOType == IOType.IN ? 1 : 0);
                ioVal |= 0x02;
            }

            // PadLeft(2) only pads values below 10. A value of 100 or more takes three characters
            // and lengthens the raw string.
            recType1 = val.ToString("D").PadLeft(2, '0');
            recType2 = ioVal.ToString("D").PadLeft(2, '0');
        }

        private FaceIdRecord ConvertToFaceIdRecord(long userId, string verifyMode, DateTime ioDateTime)
        {
            // The mode is lowercased once, and each flag is a substring test, so a mode such as
            // "fp+card" sets both FingerPrint and Card. AbsenceType is fixed at 1 for every record
            // built here.
            verifyMode = verifyMode.Trim().ToLower();
            var rec = new FaceIdRecord
            {
                DateTime = ioDateTime,
                ID = userId,
                FingerPrint = verifyMode.Contains("fp"),
                Card = verifyMode.Contains("card"),
                Camera = verifyMode.Contains("face"),
                IsMission = verifyMode.ToLower().Contains("dutyon"),
                IsLeaveOfAbsence = verifyMode.ToLower().Contains("overon"),
                IOType = GetIoType(verifyMode),
                AbsenceType = 1
            };
            return rec;
        }

        /// <summary>
        /// "goout" is tested before "goin", so a string containing both yields OUT.
        /// </summary>
        private IOType GetIoType(string ioType)
        {
            if (ioType.ToLower().Contains("goout")) return IOType.OUT;
            if (ioType.ToLower().Contains("goin")) return IOType.IN;
            return IOType.None;
        }

        /// <summary>
        /// Runs until _continue is cleared, reusing one connection and one database object and
        /// polling every two seconds. Any exception ends the loop after logging, and nothing here
        /// restarts it.
        /// </summary>
        public void StartForClockToolsCommunicationServer()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(_appConnectionString))
                using (EOSDB brirariaDb = new EOSDB(_appConnectionString, false))
                {
                    while (_continue)
                    {
                        var hardwareInProgress = brirariaDb.GetHardwaresForClockToolsInProgress(CommonService.ServiceId, connection);
                        if (hardwareInProgress?.Count > 0)
                        {
                            foreach (var hardware in hardwareInProgress)
                            {
                                if (!_continue)
                                {
                                    break;
                                }
                                var hardwareThread = FindRelatedThreadByHardwareId(hardware.HardwareId);
                                // Only started threads are updated. NeedClockToolsToConnect
                                // becomes true for either of the two in-progress statuses,
                                // compared case-insensitively, and false otherwise. The exit
                                // timeout is reset to 5 on every poll.
                                if (hardwareThread != null && hardwareThread.Started)
                                {
                                    hardwareThread.NeedClockToolsToConnect = hardware.Status?.ToLower().Equals("clocktoolsinprogress") == true ||
                                                                             hardware.Status?.ToLower().Equals("sendcardsinprogress") == true;
                                    hardwareThread.ClockToolsExitWaitingTimeout = 5;
                                }
                            }
                        }
                        Thread.Sleep(2000);
                    }
                    brirariaDb?.Dispose();
                    connection?.Close();
                    connection?.Dispose();
                }
            }
            catch (Exception ex)
            {
                _logProvider?.Log(string.Format("StartForClockToolsCommunicationServer() -> Error : \r\n {0}", ex.Message), LogLevel.Error);
            }
        }

        /// <summary>
        /// Listens for packets from ClockTools and hands each parsed record to the thread whose
        /// connection IP equals the fixed loopback address, so only such a thread receives these
        /// records.
        /// </summary>
        public void StartForFaceDetectionServer()
        {
            var myClockIp = "127.0.0.1";
            if (string.IsNullOrEmpty(myClockIp))
            {
                _logProvider?.Log("StartServer for ClockTools communication Error : \r\n", LogLevel.Error);
                return;
            }
            var cl = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { Blocking = true, NoDelay = true };
            Socket acceptSocket = null;
            try
            {
                try
                {
                    // Binding to every address is tried first. On failure, each host address is
                    // tried in turn and the first that binds is kept. IPv6 entries cannot bind to
                    // this InterNetwork socket and are passed over.
                    var ie = new IPEndPoint(IPAddress.Any, ClockToolsConnectionPort);
                    cl.Bind(ie);
                }
                catch (Exception)
                {
                    cl = null;
                }
                if (cl == null)
                {
                    var host = Dns.GetHostEntry(Dns.GetHostName());
                    var hostAddresses = host.AddressList;
                    foreach (var ipEndPoint in hostAddresses.Select(hostAddress => new IPEndPoint(hostAddress, ClockToolsConnectionPort)))
                    {
                        cl = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { Blocking = true, NoDelay = true };
                        try
                        {
                            cl.Bind(ipEndPoint);
                            break;
                        }
                        catch (Exception)
                        {
                            cl = null;
                        }
                    }
                }
                if (cl == null)
                {
                    // With no bound socket, the outer catch logs the error and the server stops.
                    throw new SocketException();
                }
                // The listen backlog reuses MaxRecordsOfEachPacket.
                cl.Listen(MaxRecordsOfEachPacket);
                while (_continue)
                {
                    // Clients are served one at a time. Accept blocks, so _continue is only
                    // rechecked after a connection has been handled.
                    acceptSocket = cl.Accept();
                    string packageOfRecords = null;
                    byte[] bytes = null;
                    HardwareThread hardwareThread = null;
                    // Data is read in 1 KB chunks, decoded as ASCII, until a NUL character has
                    // arrived.
                    while (true)
                    {
                        bytes = new byte[1024];
                        var i = acceptSocket.Receive(bytes);
                        packageOfRecords += Encoding.ASCII.GetString(bytes, 0, i);
                        if (packageOfRecords.IndexOf("\0") > -1)
                        {
                            // The OK reply is sent only when the related thread exists and has
                            // started. Otherwise the client gets no reply.
                            hardwareThread = FindRelatedThread(myClockIp);
                            if (hardwareThread != null && hardwareThread.Started)
                            {
                                var okstr = Encoding.ASCII.GetBytes(OkStr);
                                acceptSocket.Send(okstr);
                            }
                            break;
                        }
                    }
                    Thread.Sleep(500);
                    if (!string.IsNullOrEmpty(packageOfRecords) && packageOfRecords.Length > 0)
                    {
                        // A packet is used only when it splits on '&' into exactly two parts: the
                        // user ID, parsed as a long, and the time, parsed by Convert.ToDateTime.
                        var records = packageOfRecords.Split('&');
                        if (records.Length == 2)
                        {
                            if (hardwareThread != null && hardwareThread.Started)
                            {
                                try
                                {
                                    PrepareRecordForThreadFaceDetection(long.Parse(records[0]), Convert.ToDateTime(records[1]), hardwareThread);
                                }
                                catch (Exception ex)
                                {
                                    // Parse or hand-off errors are logged with the thread's IP,
                                    // and the server continues with the next client.
                                    _logProvider?.Log(string.Format("StartServer Error : \r\n {0} \t {1}", ((TCPIPConnection)hardwareThread.Hardware.Connection).IP.Trim(), ex.Message), LogLevel.Error);
                                }
                            }
                            else
                                _logProvider?.Log(string.Format("StartServer Error in Thread with IP : \r\n {0} ", myClockIp), LogLevel.Error);
                        }
                    }
                    acceptSocket.Shutdown(SocketShutdown.Both);

                }
            }
            catch (Exception ex)
            {
                _logProvider?.Log(string.Format("StartServer Error : \r\n {0}", ex.Message), LogLevel.Error);
            }
            finally
            {
                cl?.Close();
                acceptSocket?.Close();
            }
        }

        /// <summary>
        /// All three Find…By helpers share _findThreadLock and return the first match in list
        /// order. This one compares the trimmed IP of each thread's TCPIPConnection.
        /// </summary>
        private HardwareThread FindRelatedThread(string myClockIp)
        {
            lock (_findThreadLock)
            {
                if (HardwareThreads?.Count == 0)
                    return null;
                HardwareThread hardwareThread = HardwareThreads.Where(ht => ht != null && ((TCPIPConnection)ht.Hardware.Connection).IP.Trim().Equals(myClockIp)).FirstOrDefault();

                return hardwareThread;
            }
        }

        private HardwareThread FindRelatedThreadByHardwareId(int hardwareId)
        {
            lock (_findThreadLock)
            {
                if (HardwareThreads?.Count == 0)
                    return null;
                HardwareThread hardwareThread = HardwareThreads.Where(ht => ht != null &&
                                                                            ht.HardwareId == hardwareId).FirstOrDefault();
                return hardwareThread;
            }
        }

        /// <summary>
        /// A thread matches when the id equals its serial as a decimal string, its HardwareCode, or
        /// its DeviceId, so 42 matches serial "42", code 42 or device 42. The uint-to-int casts
        /// make ids above int.MaxValue negative.
        /// </summary>
        private HardwareThread FindRelatedThreadByDeviceId(uint myDeviceId)
        {
            lock (_findThreadLock)
            {
                if (HardwareThreads?.Count == 0)
                    return null;
                HardwareThread hardwareThread = HardwareThreads.Where(ht => ht != null &&
                                                                            ((ht.HardwareSerial == myDeviceId.ToString() ||
                                                                            ht.HardwareCode == (int)myDeviceId) ||
                                                                            ht.DeviceId == (int)myDeviceId)).FirstOrDefault();
                return hardwareThread;
            }
        }

        private void ucsAPI_EventGetFirmwareVersion(int ClientID, int TerminalID, string Version)
        {
            
                // Only the first Virdi device with this TerminalID receives the reported firmware
                // version.
                if(_virdiDevices.Count > 0 && _virdiDevices.Any(q=> q.DeviceId == TerminalID))
                   _virdiDevices.FirstOrDefault(q=> q.DeviceId == TerminalID).FirmwareVersion = Version;
        }
        
        private void ucsAPI_EventMessage(int ClientID, int TerminalID)
        {
        }

        private void ucsAPI_EventVerifyFinger1toN(int TerminalID, int AuthMode, int InputIDLength, int SecurityLevel, int AntipassbackLevel, object FingerData)
        {
        }

        /// <summary>
        /// Tries the device IP as given, then the form returned by GetIPFromReverseFormat. Returns
        /// null while stopping, when no threads exist, or when the IP is empty.
        /// </summary>
        private HardwareThread FindVirdiThread(string deviceIP)
        {
            if (!_continue)
                return null;
            lock (_findVirdiThreadLock)
            {
                if (HardwareThreads.Count == 0 || string.IsNullOrEmpty(deviceIP))
                {
                    _logProvider?.Log("FindVirdiThread _hardwareThreads.Count == 0 \n", LogLevel.Error);
                    return null;
                }
                string reversedIp = GetIPFromReverseFormat(deviceIP.Trim());
                HardwareThread hardwareThread = this.HardwareThreads.Where(ht => ht != null && ((TCPIPConnection)ht.Hardware.Connection).IP.Trim().Equals(deviceIP.Trim())).FirstOrDefault();
                if (hardwareThread == null)
                    hardwareThread = this.HardwareThreads.Where(ht => ((TCPIPConnection)ht.Hardware.Connection).IP.Trim().Equals(reversedIp)).FirstOrDefault();
                if (hardwareThread != null)
                {
                    return hardwareThread;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Uses its own lock, separate from _findThreadLock. Serials are compared trimmed, and
        /// threads without a serial are skipped. An exception is logged at Information level and
        /// the method returns null.
        /// </summary>
        private HardwareThread FindEClockThread(string hardwareSerial)
        {
            if (!_continue)
                return null;
            lock (_findEClockThreadLock)
            {
                try
                {
                    if ((this.HardwareThreads == null) || (this.HardwareThreads?.Count == 0) || string.IsNullOrEmpty(hardwareSerial))
                    {
                        _logProvider?.Log("* FindEClockThread HardwareThreads.Count == 0 \n", LogLevel.Information);
                        return null;
                    }

                    var hardwareThread = HardwareThreads.Where(ht => ht.HardwareSerial != null && ht.HardwareSerial.Trim().Equals(hardwareSerial.Trim()));
                    if (hardwareThread != null)
                    {
                        return hardwareThread.FirstOrDefault();
                    }
                }
                catch (Exception ex)
                {
                    _logProvider?.Log("* FindEClockThread for device : " + hardwareSerial + ", error : " + ex.Message + " - InnerException : " + (ex.InnerException?.Message ?? "-") + " \n", LogLevel.Information);
                }
                return null;
            }
        }

        private void ucsAPI_EventGetTerminalOption(int ClientID, int TerminalID)
        {
            if (!string.IsNullOrEmpty(_terminalOption.TerminalIP) && !_terminalOption.TerminalIP.Equals("0.0.0.0"))
            {
                var device = this._virdiDevices.FirstOrDefault(q => q.DeviceId == TerminalID);
                if (device != null)
                {
                    device.DeviceIP = this._terminalOption.TerminalIP;
                }
                _logProvider?.Log("EventGetTerminalOption: " + string.Format("Found device = {0} \r\n ", device != null)
                                                             + string.Format("TerminalID Is {0}  \r\n ", TerminalID)
                                                             + "TerminalIP Is " + _terminalOption.TerminalIP + " \r\n "
                                                             + "FirmwareVersion Is " + device?.FirmwareVersion + " \r\n "
                                                             + string.Format("Total VirdiDevices Count = {0} \r\n ", _virdiDevices.Count), LogLevel.Information);
            }
        }

        /// <summary>
        /// Reads the shared _accessLogData and _ucsAPI fields, so the lock keeps one event's values
        /// together while the record is built.
        /// </summary>
        private void PrepareRecordForThreadVirdi(int TerminalID, HardwareThread hardwareThread)
        {
            if (!_continue)
                return;
            lock (_prepareRecordForThreadVirdi)
            {
                try
                {
                    var res = false;
                    // Nine comma-separated fields in a fixed order, from terminal id through RFID,
                    // which GetVirdiClockRecord parses. Changing the order here means changing
                    // that parser too.
                    var recordStr = string.Format("{0},{1},{2},", TerminalID, _ucsAPI.ErrorCode, _accessLogData.UserID) +
                        string.Format("{0},{1},{2},", _accessLogData.DateTime, _accessLogData.AuthMode, _accessLogData.AuthType) +
                        string.Format("{0},{1},{2}", _accessLogData.IsAuthorized, _accessLogData.AuthResult, _accessLogData.RFID);

                    var clockRecord = GetVirdiClockRecord(recordStr);
                    // A record already in the database is saved with the duplicate check and not
                    // queued. A new one is queued on CrecClientModeFace only after a successful
                    // save.
                    if (ExistRecordInDB(hardwareThread.HardwareId, Convert.ToDateTime(_accessLogData.DateTime), _accessLogData.UserID))
                    {
                        res = hardwareThread.SaveRecordToFileClientMode(clockRecord, checkForDuplicate: true);
                        return;
                    }
                    res = hardwareThread.SaveRecordToFileClientMode(clockRecord, false);
                    if (res)
                    {
                        hardwareThread.CrecClientModeFace.Add(clockRecord);
                    }
                }
                catch (Exception ex)
                {
                    _logProvider?.Log("PrepareRecordForThreadVirdi error : " + ex.Message + "\n", LogLevel.Error);
                }
            }
        }

        /// <summary>
        /// E500/E512 codes: 1 and 7 mean fingerprint, 3 and 5 card, 4 and 6 card or fingerprint, 8
        /// face. Flags are only set, never cleared, and any other code leaves the record unchanged.
        /// </summary>
        private void SetVerifyMode_E500(int verifyMode, ref FaceIdRecord record)
        {
            switch (verifyMode)
            {
                case 1:
                case 7:
                    record.FingerPrint = true;
                    record.FaceIdCheckmethodType = FaceIdCheckmethodType.Fingerprint;
                    break;
                case 3:
                case 5:
                    record.Card = true;
                    record.FaceIdCheckmethodType = FaceIdCheckmethodType.Card;
                    break;
                case 4:
                case 6:
                    record.Card = true;
                    record.FingerPrint = true;
                    record.FaceIdCheckmethodType = FaceIdCheckmethodType.CardOrFingerprint;
                    break;
                case 8:
                    record.FaceIdCheckmethodType = FaceIdCheckmethodType.FaceOrFingerprintOrCardOrPassWord;
                    record.Camera = true;
                    break;
            }
        }

        /// <summary>
        /// Unlike the E500 mapping, each handled code clears the other flags. Codes 5 and 6 both
        /// mean camera but give different check-method types, and other codes leave the record
        /// unchanged.
        /// </summary>
        private void SetVerifyMode_E662(int verifyMode, ref FaceIdRecord record)
        {
            switch (verifyMode)
            {
                case 1:
                    record.FingerPrint = true;
                    record.Camera = false;
                    record.Card = false;
                    record.FaceIdCheckmethodType = FaceIdCheckmethodType.Fingerprint;
                    break;
                case 3:
                    record.FingerPrint = false;
                    record.Camera = false;
                    record.Card = true;
                    record.FaceIdCheckmethodType = FaceIdCheckmethodType.Card;
                    break;
                case 6:
                    record.Camera = true;
                    record.FingerPrint = false;
                    record.Card = false;
                    record.FaceIdCheckmethodType = FaceIdCheckmethodType.Faceid;
                    break;
                case 5:
                    record.FingerPrint = false;
                    record.Card = false;
                    record.Camera = true;
                    record.FaceIdCheckmethodType = FaceIdCheckmethodType.FaceOrFingerprintOrCardOrPassWord;
                    break;
            }
        }
        /// <summary>
        /// Leave and mission flags are reset first, so a record left from an earlier mapping cannot
        /// keep them. Events 2 to 5 map to IN, OUT, leave and mission (CostCenter), and any other
        /// value gives None.
        /// </summary>
        private void SetIoType_E500(int ioType, ref FaceIdRecord record)
        {
            record.AbsenceType = 1;
            record.IsLeaveOfAbsence = false;
            record.IsMission = false;

            switch (ioType.ToString())
            {
                case "2":
                    record.IOType = IOType.IN;
                    break;
                case "3":
                    record.IOType = IOType.OUT;
                    break;
                case "4":
                    record.IOType = IOType.LeaveOfAbsence;
                    record.IsLeaveOfAbsence = true;
                    record.IsMission = false;
                    break;
                case "5":
                    record.IsLeaveOfAbsence = false;
                    record.IsMission = true;
                    record.IOType = IOType.CostCenter;
                    break;
                default:
                    record.IOType = IOType.None;
                    break;
            }
            // The record's own update runs after the type fields change, passing resetRawData as
            // false.
            record.UpdateRecTypesAndRawData(resetRawData: false);
        }
        /// <summary>
        /// The same mapping as E500 shifted by three: events 5 to 8 mean IN, OUT, leave and
        /// mission, and anything else gives None.
        /// </summary>
        private void SetIoType_E512(int ioType, ref FaceIdRecord record)
        {
            record.AbsenceType = 1;
            record.IsLeaveOfAbsence = false;
            record.IsMission = false;

            switch (ioType.ToString())
            {
                case "5":
                    record.IOType = IOType.IN;
                    break;
                case "6":
                    record.IOType = IOType.OUT;
                    break;
                case "7":
                    record.IOType = IOType.LeaveOfAbsence;
                    record.IsLeaveOfAbsence = true;
                    record.IsMission = false;
                    break;
                case "8":
                    record.IsLeaveOfAbsence = false;
                    record.IsMission = true;
                    record.IOType = IOType.CostCenter;
                    break;
                default:
                    record.IOType = IOType.None;
                    break;
            }
            record.UpdateRecTypesAndRawData(resetRawData: false);
        }

        /// <summary>
        /// Returns the record only when the thread saves it. Null means the service is stopping,
        /// the save failed, or an exception was logged. The lock object lives on Common.
        /// </summary>
        private ClockRecord PrepareRecordForThreadEClockWebSocket(HardwareThread hardwareThread, EClockWebSocketHelper.WebSocketLoader.DeviceRecords deviceRecord)
        {
            if (!_continue)
                return null;
            lock (Common.PrepareRecordForThreadEClockWebSocket)
            {
                try
                {
                    FaceIdRecord record = new FaceIdRecord
                    {
                        ID = deviceRecord.ID,
                        DateTime = deviceRecord.DateTime,
                        IOType = deviceRecord.IoType,
                        HardwareSerial = hardwareThread.HardwareSerial,
                        ClockRecordObj = deviceRecord.WebSocketSession,
                        ImageData = GetImageMemoryStream(deviceRecord.RecordImage)
                    };
                    // E512 shares the E500 verify-mode mapping but has its own event mapping.
                    // Other models keep the device's IoType and get no verify flags.
                    if (hardwareThread.HardwareModel.Contains("_E500") || hardwareThread.HardwareModel.Contains("_E512"))
                        SetVerifyMode_E500(deviceRecord.VerifyMode, ref record);

                    if (hardwareThread.HardwareModel.Contains("_E500"))
                        SetIoType_E500(deviceRecord.Event, ref record);
                    else if (hardwareThread.HardwareModel.Contains("_E512"))
                        SetIoType_E512(deviceRecord.Event, ref record);

                    var res = hardwareThread.SaveRecordToFileClientMode(record, false);
                    if (res)
                    {
                        _logProvider?.Log("PrepareRecordForThreadEClockWebSocket-CrecClientModeFace : " + string.Format("DeviceSerial : {0} - ID: {1}-DateTime: {2}\n", record.HardwareSerial, record.ID, record.DateTime.ToString("yyyy/MM/dd HH:mm:ss")), LogLevel.Information);
                        return record;
                    }
                }
                catch (Exception ex)
                {
                    _logProvider?.Log("PrepareRecordForThreadEClockWebSocket error : " + ex.Message + "\n", LogLevel.Error);
                }
                return null;
            }
        }

    }
}
