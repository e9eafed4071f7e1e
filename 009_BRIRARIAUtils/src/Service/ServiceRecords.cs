/*
 * Defines the plain data records passed between the hardware service and its managers, together
 * with the text form they travel in. RecordText joins field values with the unit separator \x1F
 * and splits them back, rejecting any text without the exact field count. Dates are written in a
 * fixed invariant format and other values through invariant conversion. Each of the four records
 * that has ToString and TryPars mirrors the same field order in both, so that order is the wire
 * layout. TryPars turns any malformed text into false with a null record instead of throwing, and
 * the enums and the small classes at the end only carry state.
 */
using System;
using System.Globalization;
using BRIRARIA.DataAccessLayer.Hardware;

namespace BRIRARIA.Utils.Service
{
    /// <summary>
    /// State of one device as the service reports it to the manager.
    /// </summary>
    public enum HardwareState
    {
        /// <summary>
        /// Values are sent as their number (Offline 0 up to StopMe 12) inside a HardwareDataRecord,
        /// so inserting or reordering members changes what the other side reads.
        /// </summary>
        Offline,
        Online,
        Connected,
        Disconnected,
        GetDateTime,
        SetDateTime,
        GetModel,
        GetFirmwareVersion,
        GetRecord,
        Error,
        CustomMessage,
        DumpCallCustomer,
        StopMe
    }

    /// <summary>
    /// Helpers shared by the text records below: fields are joined with the unit separator \x1F,
    /// dates travel as "yyyy/MM/dd HH:mm:ss" in the invariant culture.
    /// </summary>
    internal static class RecordText
    {
        internal const char FieldSplitter = '\x1F';
        /// <summary>
        /// Seconds precision only: milliseconds are dropped on the way out, so a round-tripped time
        /// can differ from the original by less than a second.
        /// </summary>
        private const string DateFormat = "yyyy/MM/dd HH:mm:ss";

        internal static string Join(params object[] fields)
        {
            var texts = new string[fields.Length];
            for (var i = 0; i < fields.Length; i++)
            {
                var field = fields[i];
                // Nulls become empty strings, so a null text field comes back as empty rather than
                // null after TryPars; bools become True or False, which bool.Parse reads back.
                texts[i] = field is DateTime dateTime
                    ? dateTime.ToString(DateFormat, CultureInfo.InvariantCulture)
                    : Convert.ToString(field, CultureInfo.InvariantCulture) ?? string.Empty;
            }
            // A text field that itself contains \x1F produces extra fields, which makes Split
            // reject the whole record.
            return string.Join(FieldSplitter.ToString(), texts);
        }

        /// <summary>
        /// Throws a FormatException unless the text holds exactly count fields.
        /// </summary>
        internal static string[] Split(string data, int count)
        {
            // Example: "op\x1Fpw" splits into two fields, so UserLoginRecord accepts it, while
            // "op" alone gives one field and throws.
            var fields = data.Split(FieldSplitter);
            if (fields.Length != count)
                throw new FormatException("Invalid record");
            return fields;
        }

        internal static DateTime ToDateTime(string text)
        {
            // ParseExact demands exactly the layout Join writes; a time in any other format
            // throws, and TryPars turns that into false.
            return DateTime.ParseExact(text, DateFormat, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// One device's data, sent by the service in hardware lists and state changes and by the
    /// manager in device commands.
    /// </summary>
    public class HardwareDataRecord
    {
        /// <summary>
        /// Must equal the 21 values ToString joins and the indices 0 to 20 that TryPars reads, so
        /// adding a property means changing all three together.
        /// </summary>
        private const int FieldCount = 21;

        public int HardwareId { get; set; }
        public HardwareState HardwareState { get; set; }
        public int HardwareGroupId { get; set; }
        public string HardwareGroupName { get; set; }
        public string HardwareName { get; set; }
        public HardwareTypes HardwareType { get; set; }
        public int HardwareCode { get; set; }
        public string Model { get; set; }
        public string FirmwareVersion { get; set; }
        public DateTime DateTime { get; set; }
        public string LastError { get; set; }
        public string Status { get; set; }
        public string HardwareIP { get; set; }
        public string LastDumpedRecord { get; set; }
        public bool IsVirtual { get; set; }
        public bool NotUseRangeDumping { get; set; }
        public string HardwareSerialNumber { get; set; }
        public bool IsActive { get; set; }
        public DateTime PersistUpdate { get; set; }
        public string HardwareSetupPassword { get; set; }
        public bool IsLimited { get; set; }

        public override string ToString()
        {
            // Enums go out as int so the text holds numbers, and the order here is the field order
            // TryPars expects.
            return RecordText.Join(HardwareId, (int)HardwareState, HardwareGroupId, HardwareGroupName, HardwareName,
                (int)HardwareType, HardwareCode, Model, FirmwareVersion, DateTime, LastError, Status, HardwareIP,
                LastDumpedRecord, IsVirtual, NotUseRangeDumping, HardwareSerialNumber, IsActive, PersistUpdate,
                HardwareSetupPassword, IsLimited);
        }

        public static bool TryPars(string data, out HardwareDataRecord record)
        {
            try
            {
                // Split throws on a wrong field count and each Parse throws on a bad value; the
                // catch below handles all of them.
                var f = RecordText.Split(data, FieldCount);
                // The enum casts do not check the number against the enum, so an unknown number is
                // accepted as an undefined value.
                record = new HardwareDataRecord
                {
                    HardwareId = int.Parse(f[0]),
                    HardwareState = (HardwareState)int.Parse(f[1]),
                    HardwareGroupId = int.Parse(f[2]),
                    HardwareGroupName = f[3],
                    HardwareName = f[4],
                    HardwareType = (HardwareTypes)int.Parse(f[5]),
                    HardwareCode = int.Parse(f[6]),
                    Model = f[7],
                    FirmwareVersion = f[8],
                    DateTime = RecordText.ToDateTime(f[9]),
                    LastError = f[10],
                    Status = f[11],
                    HardwareIP = f[12],
                    LastDumpedRecord = f[13],
                    IsVirtual = bool.Parse(f[14]),
                    NotUseRangeDumping = bool.Parse(f[15]),
                    HardwareSerialNumber = f[16],
                    IsActive = bool.Parse(f[17]),
                    PersistUpdate = RecordText.ToDateTime(f[18]),
                    HardwareSetupPassword = f[19],
                    IsLimited = bool.Parse(f[20])
                };
                return true;
            }
            catch
            {
                // Any failure leaves the out value null, so callers must check the return value
                // before using it.
                record = null;
                return false;
            }
        }
    }

    /// <summary>
    /// User name and password of a manager or export application logging in to the service.
    /// </summary>
    public class UserLoginRecord
    {
        public string UserName { get; set; }
        public string UserPass { get; set; }

        public override string ToString()
        {
            return RecordText.Join(UserName, UserPass);
        }

        public static bool TryPars(string data, out UserLoginRecord record)
        {
            try
            {
                // Exactly two fields: user name first, then password.
                var f = RecordText.Split(data, 2);
                record = new UserLoginRecord { UserName = f[0], UserPass = f[1] };
                return true;
            }
            catch
            {
                record = null;
                return false;
            }
        }
    }

    /// <summary>
    /// The service settings every connected manager is told about.
    /// </summary>
    public class ServiceSettingsRecord
    {
        public AutomaticAdjustDateTime AutomaticAdjustDateTime { get; set; }
        public bool EnableLog { get; set; }
        public bool HasMonitoring { get; set; }

        public override string ToString()
        {
            // Example: enum value n with EnableLog true and HasMonitoring false gives
            // "n\x1FTrue\x1FFalse".
            return RecordText.Join((int)AutomaticAdjustDateTime, EnableLog, HasMonitoring);
        }

        public static bool TryPars(string data, out ServiceSettingsRecord record)
        {
            try
            {
                // The enum is cast from its number without a check, as in HardwareDataRecord.
                var f = RecordText.Split(data, 3);
                record = new ServiceSettingsRecord
                {
                    AutomaticAdjustDateTime = (AutomaticAdjustDateTime)int.Parse(f[0]),
                    EnableLog = bool.Parse(f[1]),
                    HasMonitoring = bool.Parse(f[2])
                };
                return true;
            }
            catch
            {
                record = null;
                return false;
            }
        }
    }

    /// <summary>
    /// Progress (percent in IISPState) of the WinKart record replay of one hardware group.
    /// </summary>
    public class WinKartIISPRecord
    {
        public int HardwareGroupId { get; set; }
        public string HardwareGroupName { get; set; }
        public int IISPState { get; set; }

        public override string ToString()
        {
            return RecordText.Join(HardwareGroupId, HardwareGroupName, IISPState);
        }

        public static bool TryPars(string data, out WinKartIISPRecord record)
        {
            try
            {
                // IISPState is read as a plain integer; the parse enforces no range on it.
                var f = RecordText.Split(data, 3);
                record = new WinKartIISPRecord
                {
                    HardwareGroupId = int.Parse(f[0]),
                    HardwareGroupName = f[1],
                    IISPState = int.Parse(f[2])
                };
                return true;
            }
            catch
            {
                record = null;
                return false;
            }
        }
    }

    /// <summary>
    /// A clock record the monitor has already raised, kept so it is raised only once.
    /// </summary>
    public class RecordItems
    {
        public long Id { get; set; }
        public DateTime DateTime { get; set; }
        public int ServiceId { get; set; }
    }

    /// <summary>
    /// One device row as the monitor reads it from the Hardware table.
    /// </summary>
    public class HardwareInfo
    {
        public bool IsActive { get; set; }
        public DateTime DateTime { get; set; }
        public DateTime ServerDateTime { get; set; }
        public bool IsConnected { get; set; }
        public string Status { get; set; }
        public bool NeedFirmwareUpdate { get; set; }
    }

    /// <summary>
    /// Outcome of sending a message.
    /// </summary>
    public enum SendMessageResult
    {
        Sent,
        Failed
    }
}
