/*
 * Extends LockAdaptor with four values for one system: a ParkometerModuleType, a key-set-generator
 * flag, a customer code and a city code. Each constructor lets the base class handle the raw lock
 * data first, then reads these values back out of the inherited dictionary by upper-case key.
 * CreateLockData writes them out again under the same keys, so the two sides must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Briraria.LockAdaptor
{
    [Serializable]
    public class ParkometerLockAdaptor : LockAdaptor
    {        
        public ParkometerModuleType ParkometerModuleType { get; private set; }
        public bool HasKeySetGenerator { get; private set; }        
        public int CustomerCode { get; private set; }
        public int CityCode { get; private set; }

        
        /// <summary>
        /// Appends four '&lt;&gt;KEY=value' segments to the base text. For module type 2, true, 15
        /// and 7 it adds
        /// &lt;&gt;PARKOMETERMODULETYPE=2&lt;&gt;HASKEYSETGENERATOR=True&lt;&gt;CUSTOMERCODE=15&lt;&gt;CITYCODE=7.
        /// </summary>
        protected override string CreateLockData()
        {
            return base.CreateLockData() +
                    String.Format("<>PARKOMETERMODULETYPE={0}" +
                                  "<>HASKEYSETGENERATOR={1}" +                                  
                                  "<>CUSTOMERCODE={2}" +
                                  "<>CITYCODE={3}",
                                  Convert.ToString((int)ParkometerModuleType),
                                  HasKeySetGenerator,                                  
                                  CustomerCode.ToString(),
                                  CityCode.ToString());
        }

        public ParkometerLockAdaptor(System.Collections.Generic.IList<string> listLockData)
            : base(listLockData)
        {
            SeParkometerLockAdaptorProperties(dictionary);
        }

        public ParkometerLockAdaptor(string lockData)
            : base(lockData)
        {
            SeParkometerLockAdaptorProperties(dictionary);
        }
                
        /// <summary>
        /// A missing numeric key leaves parameter null, which Convert.ToInt32 turns into 0. Text
        /// that is not a number throws FormatException out of the constructor, since only the
        /// reserved-bytes step is inside a try. The flag is false when its key is absent or empty.
        /// </summary>
        private void SeParkometerLockAdaptorProperties(System.Collections.Generic.Dictionary<string, string> dictionary)
        {
            string parameter = string.Empty;

            if (dictionary == null)
                return;

            dictionary.TryGetValue("PARKOMETERMODULETYPE", out parameter);
            ParkometerModuleType = (ParkometerModuleType)Convert.ToInt32(parameter);

            dictionary.TryGetValue("HASKEYSETGENERATOR", out parameter);
            HasKeySetGenerator = (!string.IsNullOrEmpty(parameter) && Convert.ToBoolean(parameter));
            
            dictionary.TryGetValue("CUSTOMERCODE", out parameter);
            CustomerCode = Convert.ToInt32(parameter);

            dictionary.TryGetValue("CITYCODE", out parameter);
            CityCode = Convert.ToInt32(parameter);

            try
            {
                dictionary.TryGetValue("RESERVEDITEMSBYTE", out parameter);
                // A reserved value of "0", or an empty or missing one, gives an empty byte array
                // and leaves ReservedItemsLen unchanged. Otherwise ReservedItemsLen counts
                // characters, while the big-endian UTF-16 bytes are twice that; for example "AB"
                // gives length 2 and 4 bytes.
                if (parameter != null && parameter != "0" && !string.IsNullOrEmpty(parameter))
                {
                    this.ReservedItemsLen = parameter.Length;
                    this.ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(parameter);
                }
                else
                    this.ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(string.Empty);
            }
            catch (Exception)
            {
            }
        }

    }
}
