/*
 * Turns signed lock data into typed licence fields for product adaptors and lock checks. Both
 * constructors go through Initialize, which asks TryVerify to split the text at SIGNEDVALUE, parse
 * the entries and check the RSA signature. Only on success is dictionary set, and
 * SetBaseProperties then copies entries into the properties through Get, GetBool, GetInt and
 * GetEnum. Reserved-item flags are decoded from ReservedItemsByte, and SetValidClockList fills a
 * ValidClockSerialList from a clock-list string. LockData rebuilds the verified text from the
 * signed part and signature that TryVerify kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Briraria.LockAdaptor.Common;

namespace Briraria.LockAdaptor
{
    /// <summary>
    /// Base of every product adaptor. It takes lock data as "KEY=value&lt;&gt;KEY=value" text (or
    /// one "KEY=value" per list item) and trusts it only when it carries a SIGNEDVALUE entry that
    /// verifies with the product's RSA key (Crypto.RSAVerifyData for the data's SOFTWAREVERSION).
    /// The signed text is the values of the entries before SIGNEDVALUE, joined with every "KEY=",
    /// "&lt;&gt;" and no-break space removed, as the lock-file readers sign it. Empty, unsigned or
    /// damaged data leaves dictionary null and every field at its default (LockType.Unknown,
    /// VersionType.Unknown), so no lock check is built on it. The constructors never throw.
    /// </summary>
    [Serializable]
    public abstract class LockAdaptor
    {
        /// <summary>
        /// TryVerify splits the data at the first occurrence of this name followed by '='.
        /// </summary>
        public const string SignatureKey = "SIGNEDVALUE";

        public enum AdapterType
        {
            ETSModule_Employee,
            ETSModule_TimeAttendance,
            ETSModule_FaceManagement,
            ETSModule_PersonelPanel,
            ETSModule_Dashboard,
            ETSModule_Messenger,
            ETSModule_AI
        }

        /// <summary>
        /// The verified entries, or null when the data is empty, unsigned or damaged.
        /// </summary>
        protected Dictionary<string, string> dictionary;

        /// <summary>
        /// These hold the exact text that verified, so CreateLockData can hand it on unchanged;
        /// they stay empty until TryVerify succeeds.
        /// </summary>
        private string _signedPart = string.Empty;
        private string _signature = string.Empty;

        protected LockAdaptor(string lockData)
        {
            Initialize(lockData);
        }

        /// <summary>
        /// List items are joined with "&lt;&gt;" so they parse like one text. Null items are
        /// dropped and a null list acts as empty data; for example, ["A=1", null, "B=2"] becomes
        /// "A=1&lt;&gt;B=2".
        /// </summary>
        protected LockAdaptor(IList<string> listLockData)
        {
            Initialize(listLockData == null ? null : string.Join("<>", listLockData.Where(n => n != null)));
        }

        #region Properties

        /// <summary>
        /// SetBaseProperties does not set the instance counts, reserved items or clock list, so
        /// these keep their initial values unless a derived adaptor sets them.
        /// </summary>
        public ApplicationType ApplicationType { get; protected set; }
        public LockType LockType { get; protected set; }
        public VersionType VersionType { get; protected set; }
        public string CustomerName { get; protected set; } = string.Empty;
        public string ComputerId { get; protected set; } = string.Empty;
        public string FileSerial { get; protected set; } = string.Empty;
        public string ProductId { get; protected set; } = string.Empty;
        public string SerialNumber { get; protected set; } = string.Empty;
        public string SpecialId { get; protected set; } = string.Empty;
        public string Userkey { get; protected set; } = string.Empty;
        public string HDDSerialNo { get; protected set; } = string.Empty;
        public string CpuSerialNo { get; protected set; } = string.Empty;
        public string SoftwareVersion { get; protected set; } = string.Empty;
        public bool IsMultiUser { get; protected set; }
        public bool IsBasedOnHardwareInfoCheck { get; protected set; }
        public bool IsAmani { get; protected set; }
        public bool DoNotCheckComputerId { get; protected set; }
        public int ValidTrialTime { get; protected set; }
        public string ValidActiveTime { get; protected set; } = string.Empty;
        public int MaxApplicationInstanceCount { get; protected set; }
        public int MaxETSServiceInstanceCount_Employee { get; protected set; }
        public int MaxETSServiceInstanceCount_TimeAttendance { get; protected set; }
        public string PackageName { get; protected set; } = string.Empty;
        public bool YearlyUsagePermission { get; protected set; }
        public int PackageDaysRemain { get; protected set; }
        public byte[] ReservedItemsByte { get; protected set; } = new byte[0];
        public int ReservedItemsLen { get; protected set; }
        public ValidClockSerialList ClockSerialList { get; protected set; } = new ValidClockSerialList();

        /// <summary>
        /// True only when the data carried a signature that verified with the product's key.
        /// </summary>
        public bool IsSigned { get { return dictionary != null; } }

        /// <summary>
        /// The data as handed on to a client: the verified entries and their signature.
        /// </summary>
        public string LockData { get { return CreateLockData(); } }

        #endregion

        /// <summary>
        /// The result is the signed part as received plus one SIGNEDVALUE entry, so TryVerify
        /// accepts it again. Entries that followed the signature in the input are left out.
        /// </summary>
        protected virtual string CreateLockData()
        {
            if (dictionary == null) return string.Empty;
            return _signedPart + "<>" + SignatureKey + "=" + _signature;
        }

        #region Time attendance items (read from the reserved field by the adaptors that have them)

        /// <summary>
        /// Reserved items are numbered from 0; items 2, 4, 5, 6 and 8 are flags and item 7 is a
        /// count. Anything but a case-insensitive "true" gives false.
        /// </summary>
        public virtual bool TimeAttendanceHasMobileVersion() { return GetReservedFlag(2); }
        public virtual bool TimeAttendanceHasManagersDashboardDecSystem() { return GetReservedFlag(4); }
        public virtual bool TimeAttendanceHasThirdPartyWebservice() { return GetReservedFlag(5); }
        public virtual bool TimeAttendanceHasLogging() { return GetReservedFlag(6); }

        public virtual int TAMobileUsers()
        {
            int value;
            // A missing or non-numeric item gives 0.
            return int.TryParse(GetReservedItem(7), out value) ? value : 0;
        }

        public virtual bool UseTABasicWorkday() { return GetReservedFlag(8); }

        private string GetReservedItem(int index)
        {
            if (ReservedItemsByte == null || ReservedItemsByte.Length == 0) return string.Empty;
            // The bytes are read as UTF-16 big-endian text. Empty items keep their place, so
            // "a^^True" gives index 2 as "True", and index 3 as empty.
            var items = Encoding.BigEndianUnicode.GetString(ReservedItemsByte).Split('^');
            return index < items.Length ? items[index] : string.Empty;
        }

        private bool GetReservedFlag(int index)
        {
            bool value;
            return bool.TryParse(GetReservedItem(index), out value) && value;
        }

        #endregion

        #region Valid clock list

        /// <summary>
        /// A fresh list, so each SetValidClockList call starts over instead of adding to earlier
        /// serials.
        /// </summary>
        protected ValidClockSerialList InitalizingClockSerialList()
        {
            return new ValidClockSerialList();
        }

        /// <summary>
        /// Reads the licensed clock types and serials, written as
        /// "ClockType:serial,serial;ClockType:serial" (a type with no serials is licensed for any
        /// serial). Unknown type names are skipped.
        /// </summary>
        protected void SetValidClockList(string clockList, ApplicationType applicationType)
        {
            // The list is replaced before the blank check, so a blank clock list clears any
            // previously licensed clocks.
            ClockSerialList = InitalizingClockSerialList();
            if (string.IsNullOrWhiteSpace(clockList)) return;

            foreach (var group in clockList.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Only the first ':' splits, and type names match case-insensitively. For
                // "StVision:12, 34,", the type is StVision and the serials are ["12","34"].
                // Numeric names and values the enum does not declare are skipped.
                var parts = group.Split(new[] { ':' }, 2);
                BrirariaClocks.Internal.ClockType clockType;
                if (!Enum.TryParse(parts[0].Trim(), true, out clockType) || !Enum.IsDefined(typeof(BrirariaClocks.Internal.ClockType), clockType))
                    continue;

                var serials = parts.Length > 1
                    ? parts[1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).Where(s => s.Length > 0).ToList()
                    : new List<string>();

                // Types are OR-ed into the flags, so a repeated type adds its serials to the same
                // list. A declared type with no list in GetList is flagged but keeps no serials.
                ClockSerialList.myValidClockType |= clockType;
                ClockSerialList.GetList(clockType)?.AddRange(serials);
            }
        }

        #endregion

        #region Parsing and signature

        /// <summary>
        /// Any exception leaves dictionary null, so IsSigned is false. Properties set before a
        /// failure keep their values.
        /// </summary>
        private void Initialize(string lockData)
        {
            try
            {
                Dictionary<string, string> verified;
                if (!TryVerify(lockData, out verified)) return;

                dictionary = verified;
                SetBaseProperties();
            }
            catch (Exception)
            {
                // Damaged data: nothing is trusted.
                dictionary = null;
            }
        }

        private bool TryVerify(string lockData, out Dictionary<string, string> verified)
        {
            verified = null;
            if (string.IsNullOrWhiteSpace(lockData)) return false;

            // The search is ordinal and case-sensitive, so "signedvalue=" is not found and the
            // data counts as unsigned.
            int signIndex = lockData.IndexOf(SignatureKey + "=", StringComparison.Ordinal);
            if (signIndex < 0) return false;

            string signedPart = lockData.Substring(0, signIndex);
            // The separator before SIGNEDVALUE is not signed, and the signature ends at the next
            // "<>". For example, "A=1<>B=2<>SIGNEDVALUE=xyz<>C=3" gives the signed part "A=1<>B=2"
            // and the signature "xyz".
            if (signedPart.EndsWith("<>")) signedPart = signedPart.Substring(0, signedPart.Length - 2);
            string signature = lockData.Substring(signIndex + SignatureKey.Length + 1);
            int end = signature.IndexOf("<>", StringComparison.Ordinal);
            if (end >= 0) signature = signature.Substring(0, end);

            var entries = ParseEntries(signedPart);
            // Data with no KEY=value entry before the signature is refused whatever the signature.
            if (entries.Count == 0) return false;

            string version;
            // When SOFTWAREVERSION is missing, an empty version is passed to the check.
            entries.TryGetValue("SOFTWAREVERSION", out version);

            var signedText = new StringBuilder();
            // Each entry adds everything after its first '=', or the whole entry if it has none,
            // untrimmed and with no separator. Unlike ParseEntries, entries without a key still
            // count here; "A=1<>B= 2" gives "1 2".
            foreach (var entry in signedPart.Split(new[] { "<>" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = entry.IndexOf('=');
                signedText.Append(eq >= 0 ? entry.Substring(eq + 1) : entry);
            }

            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(signedText.ToString().Replace("\u00A0", string.Empty));
            bool ok;
            try
            {
                // An exception from decoding or verifying counts as a failed check.
                ok = Crypto.RSAVerifyData(forCheck, Crypto.DecodeFrom64(signature.Trim()), version ?? string.Empty);
            }
            catch (Exception)
            {
                ok = false;
            }
            if (!ok) return false;

            // These fields are set only after success, so CreateLockData never returns an
            // unverified part.
            _signedPart = signedPart;
            _signature = signature.Trim();
            verified = entries;
            return true;
        }

        private static Dictionary<string, string> ParseEntries(string data)
        {
            var result = new Dictionary<string, string>();
            foreach (var entry in data.Split(new[] { "<>" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = entry.IndexOf('=');
                // Entries without '=', or with '=' first, are skipped. Keys are trimmed and
                // upper-cased, so "lockType=Rocky" is read by Get("LOCKTYPE"). A repeated key
                // keeps its last value.
                if (eq <= 0) continue;
                result[entry.Substring(0, eq).Trim().ToUpper()] = entry.Substring(eq + 1);
            }
            return result;
        }

        private string Get(string key)
        {
            string value;
            // No-break spaces and surrounding whitespace are removed. A missing or null value
            // reads as empty, which the typed readers turn into false, 0 or the enum default.
            return dictionary.TryGetValue(key, out value) && value != null ? value.Replace("\u00A0", string.Empty).Trim() : string.Empty;
        }

        private bool GetBool(string key)
        {
            bool value;
            // Only "true" in any case gives true; "1" or "yes" read as false.
            return bool.TryParse(Get(key), out value) && value;
        }

        private int GetInt(string key)
        {
            int value;
            return int.TryParse(Get(key), out value) ? value : 0;
        }

        private static TEnum GetEnum<TEnum>(string text) where TEnum : struct
        {
            TEnum value;
            // Numeric text parses but is kept only if it is a declared value, so "99" gives
            // default(TEnum) when 99 is not declared.
            if (Enum.TryParse(text, true, out value) && Enum.IsDefined(typeof(TEnum), value))
                return value;
            return default(TEnum);
        }

        private void SetBaseProperties()
        {
            ApplicationType = GetEnum<ApplicationType>(Get("APPLICATIONTYPE"));
            LockType = GetEnum<LockType>(Get("LOCKTYPE"));
            VersionType = GetEnum<VersionType>(Get("VERSIONTYPE"));
            CustomerName = Get("CUSTOMERNAME");
            ComputerId = Get("COMPUTERID");
            FileSerial = Get("FILESERIAL");
            ProductId = Get("PRODUCTID");
            SerialNumber = Get("SERIALNUMBER");
            SpecialId = Get("SPECIALID");
            Userkey = Get("USERKEY");
            HDDSerialNo = Get("HDDSERIALNO");
            CpuSerialNo = Get("CPUSERIALNO");
            SoftwareVersion = Get("SOFTWAREVERSION");
            IsMultiUser = GetBool("ISMULTIUSER");
            IsBasedOnHardwareInfoCheck = GetBool("ISBASEDONHARDWAREINFOCHECK");
            IsAmani = GetBool("ISAMANI");
            DoNotCheckComputerId = GetBool("DONOTCHECKCOMPUTERID");
            ValidTrialTime = GetInt("VALIDTRIALTIME");
            ValidActiveTime = Get("VALIDACTIVETIME");
            PackageName = Get("PACKAGENAME");
            YearlyUsagePermission = GetBool("YEARLYUSAGEPERMISSION");
            PackageDaysRemain = GetInt("PACKAGEDAYSREMAIN");
        }

        #endregion
    }

    /// <summary>
    /// Licensed clock types (flags) and the serials licensed for each; an empty list means any
    /// serial of that type.
    /// </summary>
    [Serializable]
    public class ValidClockSerialList
    {
        /// <summary>
        /// Flags of the licensed clock types, set by SetValidClockList.
        /// </summary>
        public BrirariaClocks.Internal.ClockType myValidClockType;
        public List<string> myValidSerialList_STShine = new List<string>();
        public List<string> myValidSerialList_STVision = new List<string>();
        public List<string> myValidSerialList_STFace_710_110 = new List<string>();
        public List<string> myValidSerialList_STFace_120_160 = new List<string>();

        /// <summary>
        /// Only single declared types have a list; any other value, including combined flags, gives
        /// null.
        /// </summary>
        internal List<string> GetList(BrirariaClocks.Internal.ClockType clockType)
        {
            switch (clockType)
            {
                case BrirariaClocks.Internal.ClockType.StShine_StElite: return myValidSerialList_STShine;
                case BrirariaClocks.Internal.ClockType.StVision: return myValidSerialList_STVision;
                case BrirariaClocks.Internal.ClockType.StFace_710_110: return myValidSerialList_STFace_710_110;
                case BrirariaClocks.Internal.ClockType.StFace_120_160: return myValidSerialList_STFace_120_160;
            }
            return null;
        }
    }
}
