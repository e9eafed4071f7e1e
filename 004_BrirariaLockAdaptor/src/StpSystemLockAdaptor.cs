/*
 * Extends LockAdaptor without adding any lock fields of its own. CreateLockData returns the base
 * text unchanged, and the constructors only pick up the reserved-items value after the base class
 * has processed the lock data.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Briraria.LockAdaptor
{
    [Serializable]
    public class StpSystemLockAdaptor : LockAdaptor
    {        
        protected override string CreateLockData()
        {
            return base.CreateLockData() + string.Empty;                                          
        }

        public StpSystemLockAdaptor(System.Collections.Generic.IList<string> listLockData)
            : base(listLockData)
        {
            SetStpSystemLockAdaptorProperties(dictionary);
        }

        public StpSystemLockAdaptor(string lockData)
            : base(lockData)
        {
            SetStpSystemLockAdaptorProperties(dictionary);
        }

        /// <summary>
        /// Does nothing when the inherited dictionary is null. Otherwise "0", empty or missing
        /// reserved text leaves an empty byte array. Any other text sets ReservedItemsLen to its
        /// character count and ReservedItemsByte to its big-endian UTF-16 bytes, and errors are
        /// swallowed.
        /// </summary>
        private void SetStpSystemLockAdaptorProperties(System.Collections.Generic.Dictionary<string, string> dictionary)
        {
            string parameter = string.Empty;

            if (dictionary == null)
                return;

            try
            {
                dictionary.TryGetValue("RESERVEDITEMSBYTE", out parameter);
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
