/*
 * Links e-clock WebSocket sessions to the SQL table EClockDumpingTemp. Setup hooks a server's
 * message and close events. Each incoming JSON message is dispatched on its cmd or ret field, and
 * pushed or dumped records are inserted row by row. Registration fills RegisteredDevices, a shared
 * list of serial/session pairs. Every lookup, save and outbound command goes through that list
 * under WebSocketServer_NewMessageReceivedLock. Outbound commands only send; their answers come
 * back later through the message handler, which raises GetEClockDateTime or SendWebSocketMessage.
 * Setup must run first, and a clock must register before any of its records are saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using BrirariaClocks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SuperSocket.SocketBase;
using SuperWebSocket;

namespace EClockWebSocketHelper
{
    /// <summary>
    /// The e-clock WebSocket protocol of the hardware service. Each clock opens a WebSocket and
    /// talks JSON, one object per message:
    ///   clock  {"cmd":"reg","sn":S,"devinfo":{"modelname":M,"firmware":F}}
    ///   server {"ret":"reg","result":true|false,"nosendlog":B,"cloudtime":"yyyy-MM-dd HH:mm:ss"}
    ///   clock  {"cmd":"sendlog","sn":S,"count":N,"logindex":I,"record":[{"enrollid":ID,"time":T,"mode":V,"inout":IO,"event":E,"image":BASE64}]}
    ///   server {"ret":"sendlog","result":true|false,"count":N,"logindex":I,"cloudtime":T}
    ///   server {"cmd":"gettime"}                 clock {"ret":"gettime","result":true,"time":T}
    ///   server {"cmd":"settime","cloudtime":T}   clock {"ret":"settime","result":true|false}
    ///   server {"cmd":"getalllog","stn":true,"from":"yyyy-MM-dd","to":"yyyy-MM-dd"}
    ///                                            clock {"ret":"getalllog","result":true,"sn":S,"count":N,"record":[...]}
    /// Only clocks whose serial is in EClockValidSerial may register; their records are written
    /// to table EClockDumpingTemp (range dumps with DumpingRangeFlag set), which the service's
    /// device workers read.
    /// </summary>
    public static class WebSocketLoader
    {
        /// <summary>
        /// One allowed clock: Register compares DeviceSerial after NormalizeSerial and copies
        /// ServiceId into the DeviceItems it stores.
        /// </summary>
        public class EClockDevice
        {
            public string DeviceSerial { get; set; }
            public int ServiceId { get; set; }
        }

        /// <summary>
        /// What a registered clock reported about itself; SerialNumber is already normalized, and
        /// Model and FirmwareVersion are empty strings when devinfo lacks them.
        /// </summary>
        public class DeviceItems
        {
            public string SerialNumber { get; set; }
            public int ServiceId { get; set; }
            public string Model { get; set; }
            public string FirmwareVersion { get; set; }
        }

        public class DeviceRecords
        {
            public long ID { get; set; }
            public DateTime DateTime { get; set; }
            public bool Deliverd { get; set; }
            public string HardwareSerial { get; set; }
            public int Event { get; set; }
            public IOType IoType { get; set; }
            public int VerifyMode { get; set; }
            public byte[] RecordImage { get; set; }
            public bool DumpingRangeFlag { get; set; }
            public WebSocketSession WebSocketSession { get; set; }
        }

        /// <summary>
        /// Used with the invariant culture both for parsing clock times and for sending cloudtime,
        /// so every time must match it exactly, seconds included.
        /// </summary>
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// Set by every Setup call and opened anew for each SaveRecords batch.
        /// </summary>
        private static string _connectionString = string.Empty;
        /// <summary>
        /// Servers whose events are already attached; it keeps a repeated Setup from adding the
        /// handlers twice.
        /// </summary>
        private static readonly List<WebSocketServer> Servers = new List<WebSocketServer>();

        /// <summary>
        /// Guards RegisteredDevices; lookups, saves and the register and close handlers all take it
        /// before touching the list.
        /// </summary>
        public static readonly object WebSocketServer_NewMessageReceivedLock = new object();

        /// <summary>
        /// Raised with the normalized serial and the parsed clock time when a gettime answer
        /// arrives; an unparsable time raises nothing.
        /// </summary>
        public static event Action<string, DateTime> GetEClockDateTime;

        /// <summary>
        /// Raised after each getalllog answer with the serial and a short text giving the number of
        /// records received.
        /// </summary>
        public static event Action<string, string> SendWebSocketMessage;

        /// <summary>
        /// Log writes through Trace only when this is true, so otherwise every refusal and handler
        /// exception goes unrecorded.
        /// </summary>
        public static bool RegisterExtraLog { get; set; }

        /// <summary>
        /// Serials are kept and compared by their digits only.
        /// </summary>
        public static bool HasNumericSerial { get; set; }

        /// <summary>
        /// Registered clocks are told not to push their records (nosendlog).
        /// </summary>
        public static bool HasNoSendData { get; set; }

        /// <summary>
        /// When true, GetAllLog sends nothing and returns false with err set to "canceled".
        /// </summary>
        public static bool GetAllLogCanceled { get; set; }

        /// <summary>
        /// True only while the register or close handler is changing RegisteredDevices inside the
        /// lock.
        /// </summary>
        public static bool RegisterDeviceChanging { get; set; }

        /// <summary>
        /// A null list lets no clock register.
        /// </summary>
        public static List<EClockDevice> EClockValidSerial { get; set; }

        /// <summary>
        /// Register keeps at most one entry per serial and per session. The entry is removed when
        /// its session closes.
        /// </summary>
        public static List<KeyValuePair<DeviceItems, WebSocketSession>> RegisteredDevices { get; } =
            new List<KeyValuePair<DeviceItems, WebSocketSession>>();

        /// <summary>
        /// Takes over one WebSocket server of the bootstrap; with attachEvents its sessions and
        /// messages are handled here.
        /// </summary>
        public static void Setup(IWorkItem appServer, string connectionString, bool attachEvents)
        {
            // Replaced on every call, even when the server is not attached below.
            _connectionString = connectionString;
            var server = appServer as WebSocketServer;
            // Anything that is not a WebSocketServer is ignored, and so is a server already in
            // Servers, which would otherwise get its handlers twice.
            if (server == null || !attachEvents || Servers.Contains(server))
                return;
            Servers.Add(server);
            server.NewMessageReceived += WebSocketServer_NewMessageReceived;
            server.SessionClosed += WebSocketServer_SessionClosed;
        }

        /// <summary>
        /// The session of the registered clock with this serial, or null.
        /// </summary>
        public static WebSocketSession GetSessionByID(string serial)
        {
            // Normalized the same way as the stored serials, so with HasNumericSerial on,
            // "SN-0012" finds the clock stored as "0012".
            var key = NormalizeSerial(serial);
            lock (WebSocketServer_NewMessageReceivedLock)
            {
                // Only a connected session counts. When nothing matches, LastOrDefault gives a
                // default pair whose Value is null, so the method returns null.
                return RegisteredDevices.LastOrDefault(n => n.Key.SerialNumber == key && n.Value != null && n.Value.Connected).Value;
            }
        }

        /// <summary>
        /// Asks the clock for its time; the answer comes through GetEClockDateTime.
        /// </summary>
        public static bool GetDateTime(string serial)
        {
            // True only means the command was handed to the session; the answer arrives through
            // the message handler.
            return Send(serial, new JObject { ["cmd"] = "gettime" });
        }

        public static bool SetDateTime(string serial, DateTime dateTime)
        {
            // The clock's settime answer is only logged, so this result does not tell whether the
            // clock accepted the time.
            return Send(serial, new JObject { ["cmd"] = "settime", ["cloudtime"] = dateTime.ToString(TimeFormat, CultureInfo.InvariantCulture) });
        }

        /// <summary>
        /// Asks the clock to send again its records of the days from..to (a range dump). False,
        /// with err set, when the clock is not connected.
        /// </summary>
        public static bool GetAllLog(string serial, DateTime from, DateTime to, WebSocketSession session, ref string err)
        {
            // Checked before anything is sent, so a cancellation stops every later range request
            // until the flag is cleared.
            if (GetAllLogCanceled)
            {
                err = "canceled";
                return false;
            }
            var message = new JObject
            {
                ["cmd"] = "getalllog",
                ["stn"] = true,
                ["from"] = from.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                ["to"] = to.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
            };
            // A session given by the caller is used as it is, without the Connected check that
            // GetSessionByID applies.
            var target = session ?? GetSessionByID(serial);
            if (target == null)
            {
                err = $"device {serial} is not connected";
                return false;
            }
            // The dumped records arrive later as a getalllog answer and are saved with
            // DumpingRangeFlag set.
            target.Send(message.ToString(Formatting.None));
            return true;
        }

        private static bool Send(string serial, JObject message)
        {
            // Null when the serial has no connected registered session, which is the only case
            // that returns false.
            var session = GetSessionByID(serial);
            if (session == null)
                return false;
            session.Send(message.ToString(Formatting.None));
            return true;
        }

        private static string NormalizeSerial(string serial)
        {
            // Null becomes empty, and surrounding spaces are dropped before any comparison.
            serial = (serial ?? string.Empty).Trim();
            // With HasNumericSerial, " AB-0012 " becomes "0012"; without it, it becomes "AB-0012".
            return HasNumericSerial ? new string(serial.Where(char.IsDigit).ToArray()) : serial;
        }

        private static void Log(string text)
        {
            if (RegisterExtraLog)
                Trace.WriteLine("WebSocketLoader : " + text);
        }

        private static void WebSocketServer_SessionClosed(WebSocketSession session, CloseReason reason)
        {
            lock (WebSocketServer_NewMessageReceivedLock)
            {
                // The flag and the removal happen inside the lock, so readers holding the lock
                // never see it set.
                RegisterDeviceChanging = true;
                // Removes every entry of the closed session, which frees its serial for the next
                // registration.
                RegisteredDevices.RemoveAll(n => n.Value == session);
                RegisterDeviceChanging = false;
            }
        }

        private static void WebSocketServer_NewMessageReceived(WebSocketSession session, string message)
        {
            JObject json;
            try
            {
                // Non-JSON text is logged and dropped, with no reply to the clock.
                json = JObject.Parse(message);
            }
            catch (JsonException)
            {
                Log("not a json message : " + message);
                return;
            }

            // Clock-initiated messages carry cmd and answers to server commands carry ret; cmd is
            // tested first in the chain below.
            var cmd = (string)json["cmd"];
            var ret = (string)json["ret"];
            // An sn in the message wins over the serial under which the session registered. A
            // message without sn falls back to that registered serial, and an unregistered session
            // then gets an empty serial.
            var serial = NormalizeSerial((string)json["sn"] ?? SerialOf(session));
            try
            {
                // A sendlog reply carries SaveRecords' result, so an unregistered clock gets
                // result false; when SaveRecords throws, the catch below logs it and no reply is
                // sent.
                if (cmd == "reg")
                    Register(session, json, serial);
                else if (cmd == "sendlog")
                    Reply(session, "sendlog", SaveRecords(session, serial, json["record"] as JArray, false), json);
                else if (ret == "getalllog")
                {
                    // Range-dump answers are stored with the dumping flag and get no reply.
                    SaveRecords(session, serial, json["record"] as JArray, true);
                    // The count is the number of record elements received, whatever SaveRecords
                    // did with them.
                    SendWebSocketMessage?.Invoke(serial, $"getalllog : {((json["record"] as JArray)?.Count ?? 0)} records");
                }
                else if (ret == "gettime")
                {
                    DateTime time;
                    // A time not exactly in TimeFormat, for example one without seconds, is
                    // dropped silently.
                    if (DateTime.TryParseExact((string)json["time"], TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                        GetEClockDateTime?.Invoke(serial, time);
                }
                else if (ret == "settime")
                    Log($"settime {serial} : {json["result"]}");
                else
                    Log("unknown message : " + message);
            }
            catch (Exception ex)
            {
                // Database, base64 and JSON conversion errors from any branch end here and are
                // logged only when RegisterExtraLog is on.
                Log($"{cmd ?? ret} error : {ex.Message}");
            }
        }

        private static string SerialOf(WebSocketSession session)
        {
            lock (WebSocketServer_NewMessageReceivedLock)
            {
                // The default pair has a null Key, so an unregistered session yields null, which
                // NormalizeSerial turns into empty.
                return RegisteredDevices.LastOrDefault(n => n.Value == session).Key?.SerialNumber;
            }
        }

        private static void Register(WebSocketSession session, JObject json, string serial)
        {
            // Each allowed serial is normalized at comparison time, so the list may hold serials
            // in any form.
            var valid = EClockValidSerial?.FirstOrDefault(n => NormalizeSerial(n.DeviceSerial) == serial);
            // An empty serial is refused even if an allowed entry normalizes to empty.
            if (valid != null && !string.IsNullOrEmpty(serial))
            {
                var device = new DeviceItems
                {
                    SerialNumber = serial,
                    ServiceId = valid.ServiceId,
                    Model = (string)json["devinfo"]?["modelname"] ?? string.Empty,
                    FirmwareVersion = (string)json["devinfo"]?["firmware"] ?? string.Empty
                };
                lock (WebSocketServer_NewMessageReceivedLock)
                {
                    RegisterDeviceChanging = true;
                    // Drops any older entry with the same serial, such as an earlier socket of the
                    // same clock, and any entry of this session under another serial, before
                    // adding the new pair.
                    RegisteredDevices.RemoveAll(n => n.Key.SerialNumber == serial || n.Value == session);
                    RegisteredDevices.Add(new KeyValuePair<DeviceItems, WebSocketSession>(device, session));
                    RegisterDeviceChanging = false;
                }
                Log($"registered {serial} {device.Model}");
            }
            else
                Log($"registration refused for {serial}");

            // The reply is sent whether or not registration succeeded. It carries HasNoSendData
            // and the server's local time, not a UTC time.
            var reply = new JObject
            {
                ["ret"] = "reg",
                ["result"] = valid != null,
                ["nosendlog"] = HasNoSendData,
                ["cloudtime"] = DateTime.Now.ToString(TimeFormat, CultureInfo.InvariantCulture)
            };
            // Sent outside the lock so a slow send does not block other sessions' lookups.
            session.Send(reply.ToString(Formatting.None));
        }

        private static void Reply(WebSocketSession session, string ret, bool result, JObject request)
        {
            // Echoes the request's count and logindex unchanged next to the save result.
            var reply = new JObject
            {
                ["ret"] = ret,
                ["result"] = result,
                ["count"] = request["count"],
                ["logindex"] = request["logindex"],
                ["cloudtime"] = DateTime.Now.ToString(TimeFormat, CultureInfo.InvariantCulture)
            };
            session.Send(reply.ToString(Formatting.None));
        }

        /// <summary>
        /// Writes the records of a registered clock into EClockDumpingTemp; false when the clock
        /// is not registered or the write fails.
        /// </summary>
        private static bool SaveRecords(WebSocketSession session, string serial, JArray records, bool dumpingRange)
        {
            lock (WebSocketServer_NewMessageReceivedLock)
            {
                // The session must be registered under exactly this serial. A session that sends
                // another clock's sn is refused and nothing is written.
                if (!RegisteredDevices.Any(n => n.Value == session && n.Key.SerialNumber == serial))
                    return false;
            }
            // A null or empty record array counts as success without opening a connection, so the
            // clock still gets result true.
            if (records == null || records.Count == 0)
                return true;

            // The database work runs outside the lock. An exception from Open or an insert leaves
            // this method, and the rows already inserted stay, since each insert runs on its own.
            using (var connection = new SqlConnection(_connectionString))
            {
                connection.Open();
                // Elements that are not JSON objects are skipped.
                foreach (JObject record in records.OfType<JObject>())
                {
                    DateTime time;
                    // A record whose time does not parse is skipped and the rest are still
                    // written.
                    if (!DateTime.TryParseExact((string)record["time"], TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                        continue;
                    var image = (string)record["image"];
                    using (var command = new SqlCommand(
                        "INSERT INTO EClockDumpingTemp (RecordId, HardwareSerial, DateTime, Event, IoType, VerifyMode, RecordImage, Deliverd, DumpingRangeFlag) " +
                        "VALUES (@RecordId, @HardwareSerial, @DateTime, @Event, @IoType, @VerifyMode, @RecordImage, 0, @DumpingRangeFlag)", connection))
                    {
                        // Missing numeric fields become 0; Deliverd is always inserted as 0 by the
                        // statement itself.
                        command.Parameters.AddWithValue("@RecordId", (long?)record["enrollid"] ?? 0);
                        command.Parameters.AddWithValue("@HardwareSerial", serial);
                        command.Parameters.AddWithValue("@DateTime", time);
                        command.Parameters.AddWithValue("@Event", (int?)record["event"] ?? 0);
                        command.Parameters.AddWithValue("@IoType", (int?)record["inout"] ?? 0);
                        command.Parameters.AddWithValue("@VerifyMode", (int?)record["mode"] ?? 0);
                        // Size -1 makes a varbinary(max) parameter. An empty or missing image is
                        // stored as NULL, and text that is not base64 throws FormatException.
                        command.Parameters.Add("@RecordImage", SqlDbType.VarBinary, -1).Value =
                            string.IsNullOrEmpty(image) ? (object)DBNull.Value : Convert.FromBase64String(image);
                        // True for getalllog answers and false for records the clock pushed
                        // itself.
                        command.Parameters.AddWithValue("@DumpingRangeFlag", dumpingRange);
                        command.ExecuteNonQuery();
                    }
                }
            }
            // The count logged is of all elements received, including those skipped above.
            Log($"{records.Count} records of {serial} saved");
            return true;
        }
    }
}
