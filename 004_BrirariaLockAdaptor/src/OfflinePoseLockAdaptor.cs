/*
 * Carries the base lock data plus its reserved-items bytes and is built only from a single
 * lock-data string. The constructor runs the base constructor first and then reads
 * RESERVEDITEMSBYTE from the inherited dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Briraria.LockAdaptor
{
    /// <summary>
    /// 잠금장치 정보를 가집니다.
    /// </summary>
    [Serializable]
    public class OfflinePoseLockAdaptor : LockAdaptor
    {
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="lockData">잠금장치 정보가 담겨있는 문자열</param>
        public OfflinePoseLockAdaptor(string lockData) : base(lockData)
        {
            SetOfflinePoseLockAdaptorProperties(this.dictionary);
        }

        private void SetOfflinePoseLockAdaptorProperties(Dictionary<string, string> dictionary)
        {
            string strReservedItemBytes = string.Empty;
            if (dictionary == null) return;

            try
            {
                dictionary.TryGetValue("RESERVEDITEMSBYTE", out strReservedItemBytes);

                // A value that is missing, empty or "0" yields an empty array and leaves
                // ReservedItemsLen as it was. Otherwise the length counts characters and the bytes
                // are big-endian UTF-16, two per character.
                if (strReservedItemBytes != null && strReservedItemBytes != "0" && !string.IsNullOrEmpty(strReservedItemBytes))
                {
                    this.ReservedItemsLen = strReservedItemBytes.Length;
                    this.ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(strReservedItemBytes);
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
