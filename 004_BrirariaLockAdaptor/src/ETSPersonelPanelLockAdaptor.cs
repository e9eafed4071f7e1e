/*
 * Adds personnel-panel permissions to the base lock adaptor: five panel flags, a mobile-version
 * day count and its own reserved-items block under RESERVEDITEMSBYTE_PP. Parsing runs after the
 * base constructor and reads the inherited dictionary. CreateLockData writes the same keys back
 * after the base string. For ETS and ETSWeb it also renames the reserved-items key to the _PP
 * form, so a later parse finds it.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Briraria.LockAdaptor
{
    [Serializable]
    public class ETSPersonelPanelLockAdaptor : LockAdaptor
    {
        public bool HasEmployeePanel { get; set; }
        public bool HasTimeAttendancePanel { get; set; }
        public bool HasResturantPanel { get; set; }
        public bool HasClinetelePanel { get; set; }
        public bool HasMobileVersion { get; set; }
        public int MobileVersionActivityRemainDays { get; set; }

        public int ReservedItemsLen_PP { get; protected set; }
        public byte[] ReservedItemsByte_PP { get; protected set; }
        protected override string CreateLockData()
        {
            string lockDataBase = string.Empty;
            // For ETS and ETSWeb the base string's reserved-items key becomes
            // RESERVEDITEMSBYTE_PP, the key the parser reads. Other types keep the base text
            // unchanged.
            if (ApplicationType == ApplicationType.ETS || ApplicationType == ApplicationType.ETSWeb)
                lockDataBase = base.CreateLockData().Replace("RESERVEDITEMSBYTE", "RESERVEDITEMSBYTE_PP");
            else
                lockDataBase = base.CreateLockData();

            // Booleans format as True or False and the day count as a decimal integer, which are
            // the forms the parser's Convert calls accept.
            return lockDataBase + string.Format("<>HASEMPLOYEEPANEL={0}", HasEmployeePanel)
                                 + string.Format("<>HASTIMEATTENDANCEPANEL={0}", HasTimeAttendancePanel)
                                 + string.Format("<>HASRESTURANTPANEL={0}", HasResturantPanel)
                                 + string.Format("<>HASCLINETELEPANEL={0}", HasClinetelePanel)
                                 + string.Format("<>HASMOBILEVERSION={0}", HasMobileVersion)
                                 + string.Format("<>MOBILEVERSIONACTIVITYREMAINDAYS={0}", MobileVersionActivityRemainDays);
        }

        #region Constructor

        public ETSPersonelPanelLockAdaptor(IList<string> listLockData)
            : base(listLockData)
        {
            SetPersonelPanelLockAdaptorProperties(dictionary);
        }

        public ETSPersonelPanelLockAdaptor(string lockData) : base(lockData)
        {
            SetPersonelPanelLockAdaptorProperties(dictionary);
        }

        #endregion

        #region Other Functions

        private void SetPersonelPanelLockAdaptorProperties(Dictionary<string, string> dictionary)
        {
            string value = String.Empty;

            // With no dictionary every property keeps its default: flags false, day count 0,
            // reserved array null.
            if (dictionary == null)
                return;

            dictionary.TryGetValue("HASEMPLOYEEPANEL", out value);
            // Each flag is false when its key is missing or empty. Other text must be True or
            // False in any casing, or a FormatException leaves the constructor.
            HasEmployeePanel = !String.IsNullOrEmpty(value) && Convert.ToBoolean(value);

            dictionary.TryGetValue("HASTIMEATTENDANCEPANEL", out value);
            HasTimeAttendancePanel = !String.IsNullOrEmpty(value) && Convert.ToBoolean(value);

            dictionary.TryGetValue("HASRESTURANTPANEL", out value);
            HasResturantPanel = !String.IsNullOrEmpty(value) && Convert.ToBoolean(value);

            dictionary.TryGetValue("HASCLINETELEPANEL", out value);
            HasClinetelePanel = !String.IsNullOrEmpty(value) && Convert.ToBoolean(value);

            dictionary.TryGetValue("HASMOBILEVERSION", out value);
            HasMobileVersion = !String.IsNullOrEmpty(value) && Convert.ToBoolean(value);

            dictionary.TryGetValue("MOBILEVERSIONACTIVITYREMAINDAYS", out value);
            // A non-numeric or out-of-range day count throws from Convert.ToInt32, and nothing
            // here catches it.
            MobileVersionActivityRemainDays = String.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value);

            try
            {
                // Only the _PP key is read. A missing, empty or "0" value gives an empty array.
                // For "ab", ReservedItemsLen_PP is 2 and the array holds 4 bytes.
                dictionary.TryGetValue("RESERVEDITEMSBYTE_PP", out value);
                if (value != null && value != "0" && !string.IsNullOrEmpty(value))
                {
                    ReservedItemsLen_PP = value.Length;
                    ReservedItemsByte_PP = Encoding.BigEndianUnicode.GetBytes(value);
                }
                else
                    ReservedItemsByte_PP = Encoding.BigEndianUnicode.GetBytes(String.Empty);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
