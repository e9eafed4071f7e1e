/*
 * Reads and writes the access-control licence fields on top of the shared lock data. Each
 * constructor lets the base constructor run first and then reads the inherited dictionary. It
 * takes the clock count and splits the reserved text into a clock-list part and a device-type
 * part. CreateLockData appends the clock count to the base string in the same "<>KEY=value" form
 * the reader expects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security;
namespace Briraria.LockAdaptor
{
    [Serializable]
    public class AccessControlLockAdaptor : LockAdaptor
    {
        public int NumberOfClock { get; private set; }
        public DeviceType DeviceType { get; private set; }

        /// <summary>
        /// Appends after the base output, so NUMBEROFCLOCK comes last; with NumberOfClock 5 the
        /// tail is "&lt;&gt;NUMBEROFCLOCK=5".
        /// </summary>
        protected override string CreateLockData()
        {
            return base.CreateLockData() + string.Format("<>NUMBEROFCLOCK={0}", NumberOfClock);
        }

        public AccessControlLockAdaptor(IList<string> listLockData)
            : base(listLockData)
        {
            // Runs after the base constructor has filled the inherited dictionary; if that
            // dictionary is null the setter returns and every property keeps its default.
            SetAccessControlLockAdaptorProperties(dictionary);
        }

        public AccessControlLockAdaptor(string lockData)
            : base(lockData)
        {
            SetAccessControlLockAdaptorProperties(dictionary);
        }

        private void SetAccessControlLockAdaptorProperties(Dictionary<string, string> dictionary)
        {
            string val = System.String.Empty;

            if (dictionary == null) return;

            // A missing key leaves val null, and Convert.ToInt32(null) gives 0, so no
            // NUMBEROFCLOCK entry means zero clocks.
            dictionary.TryGetValue("NUMBEROFCLOCK", out val);
            NumberOfClock = Convert.ToInt32(val);

            // Any exception in the reserved-item parsing is discarded, keeping whatever was
            // assigned before it.
            try
            {
                //BigEndian کاراکترهای غير لاتين هم قابل قبول خواهند بود ReservedItemsByte در اين
                dictionary.TryGetValue("RESERVEDITEMSBYTE", out val);
                // Null, empty and the literal "0" all count as no reserved data and take the else
                // branch.
                if (val != null && val != "0" && !string.IsNullOrEmpty(val))
                {
                    ReservedItemsLen = val.Length;
                    ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(val);

                    string detinationVal = Encoding.BigEndianUnicode.GetString(ReservedItemsByte);
                    // The text before the first '^' goes to the clock list and the text after it
                    // to the device type; without a '^' neither is set, so for "A^{Access}" the
                    // clock list gets "A" and DeviceType becomes Access.
                    string[] stValue = detinationVal.Split('^');
                    if (stValue.Length > 1)
                    {
                        SetValidClockList(stValue[0], ApplicationType.AccessControl);
                        DeviceType = SetDeviceType(stValue[1]);
                    }
                }
                else
                {
                    // With no reserved data the clock list is rebuilt from
                    // InitalizingClockSerialList and the reserved bytes become an empty array.
                    ClockSerialList = InitalizingClockSerialList();
                    ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(string.Empty);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds a combined DeviceType from a brace-wrapped, comma-separated list by stripping the
        /// braces, trimming each item and comparing it case-insensitively with seven member names;
        /// matches are ORed onto Unknown and unmatched items are ignored, so "{access, EClock}"
        /// gives Unknown | Access | EClock.
        /// </summary>
        private DeviceType SetDeviceType(string myHt)
        {
            DeviceType tmpDevice = DeviceType.Unknown;
            string[] items = myHt.Replace("{", string.Empty).Replace("}", string.Empty).Split(',');
            foreach (string item in items)
                if (item.ToUpper().Trim().Equals(DeviceType.Access.ToString().ToUpper()))
                    tmpDevice |= DeviceType.Access;
                else if (item.ToUpper().Trim().Equals(DeviceType.StShine.ToString().ToUpper()))
                    tmpDevice |= DeviceType.StShine;
                else if (item.ToUpper().Trim().Equals(DeviceType.StFace160.ToString().ToUpper()))
                    tmpDevice |= DeviceType.StFace160;
                else if (item.ToUpper().Trim().Equals(DeviceType.StFace120.ToString().ToUpper()))
                    tmpDevice |= DeviceType.StFace120;
                else if (item.ToUpper().Trim().Equals(DeviceType.StFaceEco.ToString().ToUpper()))
                    tmpDevice |= DeviceType.StFaceEco;
                else if (item.ToUpper().Trim().Equals(DeviceType.StFace122.ToString().ToUpper()))
                    tmpDevice |= DeviceType.StFace122;
                else if (item.ToUpper().Trim().Equals(DeviceType.EClock.ToString().ToUpper()))
                    tmpDevice |= DeviceType.EClock;

            return tmpDevice;
        }
    }
}
