/*
 * Extends the base lock adaptor with club feature flags. Both constructors let the base build its
 * key/value dictionary, then copy flags, a code and the reserved items out of it. CreateLockData
 * goes the other way and appends the same keys as "<>KEY=value" pairs after the base string.
 * Booleans are written as True or False, so Convert.ToBoolean can read them back.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Briraria.LockAdaptor
{
    /// <summary>
	/// ClubLockAdaptor instance adapts LockAdaptor class for the club application.
	/// </summary>
    [Serializable]
    public class ClubLockAdaptor : LockAdaptor
    {
        #region Propperties

        public bool WorkWithGaurd { get; private set; }
        public bool CustomReports { get; private set; }
        public bool ExportFish { get; private set; }
        public bool HasSite { get; private set; }
        public bool HasKiosk { get; private set; }
        public bool HasSMS { get; private set; }
        public bool HasBuffet { get; private set; }

        public string SonaCode { get; private set; }

        #endregion

        #region Overrides

        /// <summary>
        /// SonaCode is null after parsing when its key is absent, and string.Format writes a null
        /// argument as an empty string.
        /// </summary>
        protected override string CreateLockData()
        {
            return base.CreateLockData() + string.Format("<>WORKWITHGAURD={0}<>EXPORTFISH={1}<>HASSITE={2}<>HASKIOSK={3}<>HASSMS={4}<>HASBUFFET={5}<>SONACODE={6}<>CUSTOMREPORTS={7}",
                WorkWithGaurd, ExportFish, HasSite, HasKiosk, HasSMS, HasBuffet, SonaCode, CustomReports);
        }

        #endregion


        #region Constructor

        public ClubLockAdaptor(IList<string> listLockData)
            : base(listLockData)
        {
            SetClubLockAdaptorProperties(dictionary);
        }

        public ClubLockAdaptor(string lockData)
            : base(lockData)
        {
            SetClubLockAdaptorProperties(dictionary);
        }

        #endregion

        #region Other Functions

        private void SetClubLockAdaptorProperties(Dictionary<string, string> dictionary)
        {
            string value = string.Empty;
            if (dictionary == null)
                return;

            // A missing key leaves value null, and Convert.ToBoolean(null) gives false. Text that
            // is not a true or false spelling throws FormatException, which nothing here catches,
            // so it leaves the constructor.
            dictionary.TryGetValue("WORKWITHGAURD", out value);
            WorkWithGaurd = Convert.ToBoolean(value);
            dictionary.TryGetValue("EXPORTFISH", out value);
            ExportFish = Convert.ToBoolean(value);
            dictionary.TryGetValue("HASSITE", out value);
            HasSite = Convert.ToBoolean(value);
            dictionary.TryGetValue("HASKIOSK", out value);
            HasKiosk = Convert.ToBoolean(value);
            dictionary.TryGetValue("HASSMS", out value);
            HasSMS = Convert.ToBoolean(value);
            dictionary.TryGetValue("HASBUFFET", out value);
            HasBuffet = Convert.ToBoolean(value);
            dictionary.TryGetValue("SONACODE", out value);
            SonaCode = value;

            dictionary.TryGetValue("RESERVEDITEMSBYTE", out value);

            if (value != null && !string.IsNullOrEmpty(value))
            {
                ReservedItemsLen = value.Length;
                ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(value);
                // CustomReports comes from the second '^' segment of the reserved items, not from
                // the CUSTOMREPORTS key that CreateLockData writes. For "x^True" the split gives
                // two parts and CustomReports becomes true, while a single segment leaves it
                // false.
                string temp = Encoding.BigEndianUnicode.GetString(ReservedItemsByte);
                string[] arr = temp.Split('^');
                if (arr.Length > 1)
                {
                    try
                    {
                        CustomReports = Convert.ToBoolean(arr[1]);
                    }
                    catch
                    {
                        CustomReports = false;
                    }
                }
            }
            else
            {
                // With no reserved items, the bytes are the UTF-16BE encoding of "7", which is two
                // bytes, and ReservedItemsLen keeps its prior value.
                ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes("7");
            }
        }
        #endregion
    }
}
