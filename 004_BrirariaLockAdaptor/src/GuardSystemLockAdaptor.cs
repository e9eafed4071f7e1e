/*
 * Reads three feature flags out of the base lock data's reserved-items string, which holds
 * '^'-separated boolean texts. Both constructors run the base constructor first and then parse the
 * inherited dictionary. CreateLockData appends nothing to the base output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Briraria.LockAdaptor
{
    /// <summary>
    /// 잠금장치 정보를 가집니다.
    /// </summary>
    [Serializable]
    public class GuardSystemLockAdaptor : LockAdaptor
    {
        /// <summary>
        /// All three flags start false and stay false unless the matching reserved field parses as
        /// a boolean.
        /// </summary>
        public bool HasAutoDumpingService { get; private set; } = false;
        public bool HasDumpByWinservice { get; private set; } = false;
        public bool HasManagementPanel { get; private set; } = false;
        /// <summary>
        /// 잠금장치 정보를 문자열로 구성하여 가져옵니다
        /// </summary>
        /// <returns>잠금장치 정보를 문자열로 가진다</returns>
        protected override string CreateLockData()
        {
            return base.CreateLockData() + string.Empty;
        }

        /// <summary>
        /// 리스트에 있는 록을 이용하여 생성자 입니다
        /// </summary>
        /// <param name="listLockData">list of lockdata</param>
        public GuardSystemLockAdaptor(IList<string> listLockData) : base(listLockData)
        {
            SetGuardSystemLockAdaptorProperties(this.dictionary);
        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="lockData">잠금장치 정보가 담겨있는 문자열</param>
        public GuardSystemLockAdaptor(string lockData) : base(lockData)
        {
            SetGuardSystemLockAdaptorProperties(this.dictionary);
        }

        private void SetGuardSystemLockAdaptorProperties(Dictionary<string, string> dictionary)
        {
            string strReservedItemBytes = string.Empty;
            if (dictionary == null)
            {
                return;
            }
            
            try
            {
                // A missing key sets strReservedItemBytes to null, which takes the empty-array
                // branch below.
                dictionary.TryGetValue("RESERVEDITEMSBYTE", out strReservedItemBytes);

                if (strReservedItemBytes != null && strReservedItemBytes != "0" && !string.IsNullOrEmpty(strReservedItemBytes))
                {
                    this.ReservedItemsLen = strReservedItemBytes.Length;
                    this.ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(strReservedItemBytes);

                    // Encoding the string to big-endian UTF-16 and decoding it back yields the
                    // same text, so the split works on the stored value.
                    string srtResult = Encoding.BigEndianUnicode.GetString(this.ReservedItemsByte);
                    // Fields map by position: 0 to HasDumpByWinservice, 1 to HasAutoDumpingService
                    // and 2 to HasManagementPanel; fields past the third are ignored.
                    string[] arrResult = srtResult.Split('^');
                    if (arrResult.Any())
                    {
                        // Each flag has its own try, so one bad field cannot reset the others: a
                        // missing index or text other than true or false in any letter case falls
                        // back to false. For "true^abc", HasDumpByWinservice is true and the other
                        // two are false.
                        try
                        {
                            HasDumpByWinservice = Convert.ToBoolean(arrResult[0]);
                        }
                        catch
                        {
                            HasDumpByWinservice = false;
                        }
                        try
                        {
                            HasAutoDumpingService = Convert.ToBoolean(arrResult[1]);
                        }
                        catch
                        {
                            HasAutoDumpingService = false;
                        }
                        try
                        {
                            HasManagementPanel = Convert.ToBoolean(arrResult[2]);
                        }
                        catch
                        {
                            HasManagementPanel = false;
                        }
                    }
                    else
                    {
                        HasDumpByWinservice = false;
                        HasAutoDumpingService = false;
                        HasManagementPanel = false;
                    }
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
