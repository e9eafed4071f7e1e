/*
 * Reads and writes the clock-tools licence fields, a clerk count and a device count. After the
 * base parse the setter reads the inherited dictionary, defaulting the clerk count to 1 and the
 * device count to "1", and takes the device count from the reserved text. It finally copies the
 * clerk count into MaxApplicationInstanceCount.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Briraria.LockAdaptor
{
    [Serializable]
    public class ClockToolsLockAdaptor : LockAdaptor
    {
        public int NumberOfClerk { get; private set; }
        public string NumberOfDevice { get; private set; } = "1";

        protected override string CreateLockData()
        {
            return base.CreateLockData() + string.Format("<>NUMBEROFCLERK={0}", NumberOfClerk.ToString());
        }

        public ClockToolsLockAdaptor(IList<string> listLockData)
            : base(listLockData)
        {
            SetClockToolsLockAdaptorProperties(dictionary);
        }

        public ClockToolsLockAdaptor(string lockData)
            : base(lockData)
        {
            SetClockToolsLockAdaptorProperties(dictionary);
        }

        private void SetClockToolsLockAdaptorProperties(Dictionary<string, string> dictionary)
        {
            string val = string.Empty;

            if (dictionary == null) return;
            // Default used when NUMBEROFCLERK is missing or empty; with a null dictionary the
            // setter returns earlier and the count stays 0.
            NumberOfClerk = 1;
            dictionary.TryGetValue("NUMBEROFCLERK", out val);
            if (val != null && !string.IsNullOrEmpty(val))
                NumberOfClerk = Convert.ToInt32(val);


            //BigEndian کاراکترهای غير لاتين هم قابل قبول خواهند بود ReservedItemsByte در اين
            dictionary.TryGetValue("RESERVEDITEMSBYTE", out val);
            // Unlike the other adaptors, "0" is accepted here as reserved data.
            if (val != null && !string.IsNullOrEmpty(val))
            {
                ReservedItemsLen = val.Length;
                ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(val);
                if (val.Length > 0)
                {
                    // The device count is the trimmed text before the first '^', or the whole
                    // string when there is none; "3 ^x" gives "3".
                    string[] st = val.Split('^');
                    if (st.Length != 0)
                        NumberOfDevice = st[0].Trim();

                }
            }
            else
            {
                // Without reserved data the bytes encode "1", matching the default device count.
                ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes("1");
            }
            MaxApplicationInstanceCount = NumberOfClerk;
        }
    }
}
