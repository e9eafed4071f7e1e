/*
 * Reads and writes four dashboard licence flags plus a separate reserved item text. CreateLockData
 * appends the flags as True or False after the base string, renaming the reserved key to
 * RESERVEDITEMSBYTE_DA for ETS and ETSWeb. The reader always looks up RESERVEDITEMSBYTE_DA,
 * whatever the application type. It stores the result in the _DA properties rather than the
 * inherited reserved fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security;
namespace Briraria.LockAdaptor
{
    [Serializable]
    public class ETSDashboardLockAdaptor : LockAdaptor
    {
        public bool HasEmployeeDashboard { get; set; }
        public bool HasTimeAttendanceDashboard { get; set; }
        public bool HasResturantDashboard { get; set; }
        public bool HasClineteleDashboard { get; set; }

        // for Etes & Ets Web
        public int ReservedItemsLen_DA { get; protected set; }
        public byte[] ReservedItemsByte_DA { get; protected set; }

        protected override string CreateLockData()
        {
            // To replace Key "RESERVEDITEMSBYTE" With  "RESERVEDITEMSBYTE_DA" (because of big Length of ReservedItemsByte in Ets & Ets Web Application)
            string strKey = string.Empty;

            // Replace acts on every occurrence of the text in the base output; for other
            // application types the base string passes through unchanged.
            if (this.ApplicationType == Briraria.LockAdaptor.ApplicationType.ETS || this.ApplicationType == Briraria.LockAdaptor.ApplicationType.ETSWeb)
                strKey = base.CreateLockData().Replace("RESERVEDITEMSBYTE", "RESERVEDITEMSBYTE_DA");
            else
                strKey = base.CreateLockData();

            // Each flag is written as its bool string, for example "<>HASEMPLOYEEDASHBOARD=True",
            // which Convert.ToBoolean reads back case-insensitively.
            return strKey +
                   string.Format("<>HASEMPLOYEEDASHBOARD={0}", HasEmployeeDashboard) +
                   string.Format("<>HASTIMEATTENDANCEDASHBOARD={0}", HasTimeAttendanceDashboard) +
                   string.Format("<>HASRESTURANTDASHBOARD={0}", HasResturantDashboard) +
                   string.Format("<>HASCLINETELEDASHBOARD={0}", HasClineteleDashboard);
        }

        public ETSDashboardLockAdaptor(IList<string> listLockData)
            : base(listLockData)
        {
            SetDashboardLockAdaptorProperties(dictionary);
        }

        public ETSDashboardLockAdaptor(string lockData)
            : base(lockData)
        {
            SetDashboardLockAdaptorProperties(dictionary);
        }

        private void SetDashboardLockAdaptorProperties(Dictionary<string, string> dictionary)
        {
            var val = string.Empty;

            // With a null dictionary all four flags stay false and the _DA properties keep their
            // defaults.
            if (dictionary == null) return;

            dictionary.TryGetValue("HASEMPLOYEEDASHBOARD", out val);
            // A missing or empty value gives false without calling Convert.ToBoolean, so only
            // non-empty text such as "true" or "False" reaches the conversion.
            HasEmployeeDashboard = !string.IsNullOrEmpty(val) && Convert.ToBoolean(val);

            dictionary.TryGetValue("HASTIMEATTENDANCEDASHBOARD", out val);
            HasTimeAttendanceDashboard = !string.IsNullOrEmpty(val) && Convert.ToBoolean(val);

            dictionary.TryGetValue("HASRESTURANTDASHBOARD", out val);
            HasResturantDashboard = !string.IsNullOrEmpty(val) && Convert.ToBoolean(val);

            dictionary.TryGetValue("HASCLINETELEDASHBOARD", out val);
            HasClineteleDashboard = !string.IsNullOrEmpty(val) && Convert.ToBoolean(val);

            try
            {
                // This key is read for every application type, so for types other than ETS and
                // ETSWeb it is found only if the lock data holds a RESERVEDITEMSBYTE_DA entry.
                dictionary.TryGetValue("RESERVEDITEMSBYTE_DA", out val);

                // Null, empty and "0" leave ReservedItemsByte_DA empty and ReservedItemsLen_DA
                // unchanged; otherwise the length is the character count and the bytes are
                // big-endian UTF-16, twice that count.
                if (val != null && val != "0" && !string.IsNullOrEmpty(val))
                {
                    ReservedItemsLen_DA = val.Length;
                    ReservedItemsByte_DA = Encoding.BigEndianUnicode.GetBytes(val);
                }
                else
                    ReservedItemsByte_DA = Encoding.BigEndianUnicode.GetBytes(string.Empty);
            }
            catch (Exception)
            {
            }
        }
    }
}
