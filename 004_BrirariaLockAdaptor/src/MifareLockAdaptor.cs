using System;
using System.Collections.Generic;
using System.Text;

namespace Briraria.LockAdaptor
{
    [Serializable]
    public class MifareLockAdaptor : LockAdaptor
    {
        /// <summary>
        /// 설치된 RF카드 타입을 가져옵니다
        /// </summary>
        public string CardType { get; private set; }

        /// <summary>
        /// KeyB를 가져옵니다
        /// </summary>
        public string KeyB { get; private set; }

        /// <summary>
        /// KeyA를 가져옵니다
        /// </summary>
        public string KeyA { get; private set; }

        /// <summary>
        /// 사용자가 Key A를 설정했는지를 가져옵니다
        /// </summary>
        public bool IsUserDefinedkeyA { get; private set; }

        /// <summary>
        /// 사용자가 Key B를 설정했는지를 가져옵니다
        /// </summary>
        public bool IsUserDefinedkeyB { get; private set; }

        /// <summary>
        /// 잠금장치 정보를 문자열로 구성하여 가져 옵니다
        /// </summary>
        /// <returns>잠금장치 정보를 문자열로 가진다</returns>
        protected override string CreateLockData()
        {
            // Keys and order must match those read in SetMifareLockAdaptorProperties; the booleans
            // are written as "True" or "False", which Convert.ToBoolean reads back.
            return base.CreateLockData() + string.Format("<>CARDTYPE={0}<>KEYB={1}<>KEYA={2}<>ISUSERDEFINEDKEYA={3}<>ISUSERDEFINEDKEYB={4}", this.CardType, this.KeyB, this.KeyA, this.IsUserDefinedkeyA, this.IsUserDefinedkeyB);
        }

        /// <summary>
        /// 리스트에 있는 록을 이용하여 생성자 입니다
        /// </summary>
        /// <param name="listLockData">list of lockdata</param>
        public MifareLockAdaptor(IList<string> listLockData) : base(listLockData)
        {
            SetMifareLockAdaptorProperties(this.dictionary);
        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="lockData">잠금장치 정보가 담겨있는 문자열</param>
        public MifareLockAdaptor(string lockData) : base(lockData)
        {
            SetMifareLockAdaptorProperties(this.dictionary);
        }

        private void SetMifareLockAdaptorProperties(Dictionary<string, string> Dictionary)
        {
            string data;
            if (Dictionary == null)
            {
                return;
            }
            
            // Missing keys give null, so the card type and keys may be null after parsing.
            Dictionary.TryGetValue("CARDTYPE", out data);
            this.CardType = data;
            Dictionary.TryGetValue("KEYA", out data);
            this.KeyA = data;
            Dictionary.TryGetValue("KEYB", out data);
            this.KeyB = data;
            Dictionary.TryGetValue("ISUSERDEFINEDKEYA", out data);
            // Convert.ToBoolean(null) gives false, but text other than a boolean throws outside
            // the try block and fails the constructor.
            this.IsUserDefinedkeyA = Convert.ToBoolean(data);
            Dictionary.TryGetValue("ISUSERDEFINEDKEYB", out data);
            this.IsUserDefinedkeyB = Convert.ToBoolean(data);
            try
            {
                Dictionary.TryGetValue("RESERVEDITEMSBYTE", out data);
                if (data != null && data != "0" && !string.IsNullOrEmpty(data))
                {
                    this.ReservedItemsLen = data.Length;
                    this.ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(data);
                }
                else
                {
                    // Unlike the other variants, absent reserved items are stored as the encoded
                    // text "false" rather than an empty array.
                    this.ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes("false");
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
