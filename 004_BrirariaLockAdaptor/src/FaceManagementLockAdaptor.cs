/*
 * Extends the base lock data with a clock count and, for the ETS and ETSWeb application types,
 * keeps the reserved-items entry under a separate key. CreateLockData renames that key and appends
 * NUMBEROFCLOCK. Both constructors let the base constructor run first and then read the inherited
 * dictionary into NumberOfClock and ReservedItemsByte, looking up the reserved entry under the
 * same key CreateLockData writes for the current application type.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Briraria.LockAdaptor
{
    /// <summary>
    /// 얼굴 인식 용 잠금장치 정보를 가진다
    /// </summary>
    [Serializable]
    public class FaceManagementLockAdaptor : LockAdaptor
    {
        /// <summary>
        /// 설치될 수 있는 시계의 최대 갯수를 가져오거나 설정합니다
        /// </summary>
        public int NumberOfClock
        {
            get;
            set;
        }

        /// <summary>
        /// 잠금장치 정보를 문자열로 구성하여 가져옵니다
        /// </summary>
        /// <returns>잠금장치 정보를 문자열로 가진다</returns>
        protected override string CreateLockData()
        {
            string strReservedItems = string.Empty;
            if (ApplicationType == Briraria.LockAdaptor.ApplicationType.ETS ||
                ApplicationType == Briraria.LockAdaptor.ApplicationType.ETSWeb)
            {
                // Replace renames every occurrence of the text in the base output, so the reserved
                // entry goes out as RESERVEDITEMSBYTE_FM, the key the constructors read back for
                // these types.
                strReservedItems = base.CreateLockData().Replace("RESERVEDITEMSBYTE", "RESERVEDITEMSBYTE_FM");
            }
            else
            {
                strReservedItems = base.CreateLockData();
            }
            
            return strReservedItems + string.Format("<>NUMBEROFCLOCK={0}", this.NumberOfClock);
        }

        public FaceManagementLockAdaptor(IList<string> listLockData) : base(listLockData)
        {
            SetFaceManagementLockAdaptorProperties(this.dictionary);
        }

        public FaceManagementLockAdaptor(string lockData) : base(lockData)
        {
            SetFaceManagementLockAdaptorProperties(this.dictionary);
        }

        private void SetFaceManagementLockAdaptorProperties(Dictionary<string, string> dictionary)
        {
            string data = string.Empty;
            if (dictionary == null) return;

            dictionary.TryGetValue("NUMBEROFCLOCK", out data);
            // A missing key leaves data null, which Convert.ToInt32 turns into 0; a non-numeric
            // value throws here, outside the try block, so the constructor fails.
            this.NumberOfClock = Convert.ToInt32(data);

            try
            {
                if (ApplicationType == Briraria.LockAdaptor.ApplicationType.ETS ||
                    ApplicationType == Briraria.LockAdaptor.ApplicationType.ETSWeb)
                {
                    dictionary.TryGetValue("RESERVEDITEMSBYTE_FM", out data);
                }
                else
                {
                    dictionary.TryGetValue("RESERVEDITEMSBYTE", out data);
                }
                
                // Only a non-empty value other than "0" is kept. ReservedItemsLen counts
                // characters while the array holds two big-endian UTF-16 bytes per character, so
                // "ab" gives length 2 and 4 bytes; otherwise the array is empty and
                // ReservedItemsLen keeps its earlier value.
                if (data != null && data != "0" && !string.IsNullOrEmpty(data))
                {
                    this.ReservedItemsLen = data.Length;
                    this.ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(data);
                }
                else
                {
                    this.ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(string.Empty);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
