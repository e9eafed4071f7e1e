/*
 * Turns the key-value lock data the base constructor parsed into the typed limits and feature
 * flags of the clock-dump service. Both constructors run after the base constructor and pass its
 * dictionary to one setter. The setter reads the plain keys first, then splits the reserved field
 * on '^' and reads it by position. Values that are missing or fail to parse become 0 or false
 * instead of throwing, so a short or damaged lock string yields fewer features rather than an
 * error.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Briraria.LockAdaptor
{
    /// <summary>
    /// Lock data of the clock-dump service. The plain keys hold the clock and clerk limits and
    /// the outputs; the '^'-separated reserved field holds the added items in the order of
    /// WinserviceItems (AddedParamOrderN at position N-1): device serials, Virdi dumping, web
    /// service calling, database-table dumping with its clock and person limits, reading Excel
    /// files, SMS permission, SMS package size, SMS for schools, then the Chargon output and the
    /// clientele feature.
    /// </summary>
    [Serializable]
    public class WinServiceLockAdaptor : LockAdaptor
    {
        public HardwareType HardwareType { get; private set; }
        public int NumberOfClock { get; private set; }
        public int NumberOfClerk { get; private set; }
        public bool HasDBOutput { get; private set; }
        public bool HasWinKartOutput { get; private set; }
        public bool HasMonitoring { get; private set; }
        public bool HasThirdPartyOutPut { get; private set; }
        public bool HasVirdiDeviceDumping { get; private set; }
        public bool HasWebServiceCalling { get; private set; }
        public bool HasDatabaseTableDumpingPermission { get; private set; }
        public int DatabaseTableDumpingClockCount { get; private set; }
        public int DatabaseTableDumpingPersonCount { get; private set; }
        public bool HasReadPersonItemsFromExcelFile { get; private set; }
        public bool HasSendSmsPermission { get; private set; }
        public int SendSmsPeopleAllowCount { get; private set; }
        public bool SendSmsIsForSchool { get; private set; }
        public bool HasChargonOutput { get; private set; }
        public bool HasClienteleFeature { get; private set; }

        public WinServiceLockAdaptor(IList<string> listLockData)
            : base(listLockData)
        {
            SetWinServiceLockAdaptorProperties(dictionary);
        }

        public WinServiceLockAdaptor(string lockData)
            : base(lockData)
        {
            SetWinServiceLockAdaptorProperties(dictionary);
        }

        private void SetWinServiceLockAdaptorProperties(Dictionary<string, string> dictionary)
        {
            string val = String.Empty;

            if (dictionary == null) return;

            dictionary.TryGetValue("HARDWARETYPE", out val);
            // A missing or non-numeric HARDWARETYPE gives 0. The cast accepts any int, so
            // HardwareType may hold a value that no named enum member has.
            HardwareType = (HardwareType)ToInt(val);
            dictionary.TryGetValue("NUMBEROFCLOCK", out val);
            NumberOfClock = ToInt(val);
            dictionary.TryGetValue("NUMBEROFCLERK", out val);
            NumberOfClerk = ToInt(val);
            dictionary.TryGetValue("HASDBOUTPUT", out val);
            HasDBOutput = ToBool(val);
            dictionary.TryGetValue("HASWINKARTOUTPUT", out val);
            HasWinKartOutput = ToBool(val);
            dictionary.TryGetValue("HASMONITORING", out val);
            HasMonitoring = ToBool(val);
            dictionary.TryGetValue("HASTHIRDPARTYOUTPUT", out val);
            HasThirdPartyOutPut = ToBool(val);

            dictionary.TryGetValue("RESERVEDITEMSBYTE", out val);
            // A null, empty or "0" reserved field counts as having no added items. Every added
            // flag then stays false and every added count 0, and the clock serial list comes from
            // InitalizingClockSerialList.
            if (val != null && val != "0" && !string.IsNullOrEmpty(val))
            {
                // ReservedItemsLen counts characters, while ReservedItemsByte holds UTF-16
                // big-endian bytes, two per character: "ab^true" gives length 7 and 14 bytes.
                ReservedItemsLen = val.Length;
                ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(val);

                // Positions 2 and 4 are not read here. Example: "A^true^x^false" gives arr[0] "A"
                // for the clock list, true for Virdi dumping from arr[1] and false for web service
                // calling from arr[3]. Positions past the end read as empty, so every later flag
                // is false and every later count 0.
                string[] arr = val.Split('^');
                SetValidClockList(Item(arr, 0), ApplicationType.WinService);
                HasVirdiDeviceDumping = ToBool(Item(arr, 1));
                HasWebServiceCalling = ToBool(Item(arr, 3));
                HasDatabaseTableDumpingPermission = ToBool(Item(arr, 5));
                DatabaseTableDumpingClockCount = ToInt(Item(arr, 6));
                DatabaseTableDumpingPersonCount = ToInt(Item(arr, 7));
                HasReadPersonItemsFromExcelFile = ToBool(Item(arr, 8));
                HasSendSmsPermission = ToBool(Item(arr, 9));
                SendSmsPeopleAllowCount = ToInt(Item(arr, 10));
                SendSmsIsForSchool = ToBool(Item(arr, 11));
                HasChargonOutput = ToBool(Item(arr, 12));
                HasClienteleFeature = ToBool(Item(arr, 13));
            }
            else
            {
                ClockSerialList = InitalizingClockSerialList();
                ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(string.Empty);
            }
        }

        /// <summary>
        /// Positions past the array's end read as empty text instead of throwing, so a shorter
        /// reserved field still parses.
        /// </summary>
        private static string Item(string[] arr, int index)
        {
            return index < arr.Length ? arr[index] : string.Empty;
        }

        private static bool ToBool(string val)
        {
            bool result;
            // bool.TryParse accepts only "true" or "false" in any letter case, so "1" or "yes"
            // give false. A null value passes ?. as null and also gives false.
            return bool.TryParse(val?.Trim(), out result) && result;
        }

        private static int ToInt(string val)
        {
            int result;
            // Null, non-numeric and out-of-range text all give 0; " 12 " gives 12 after trimming.
            return int.TryParse(val?.Trim(), out result) ? result : 0;
        }
    }
}
