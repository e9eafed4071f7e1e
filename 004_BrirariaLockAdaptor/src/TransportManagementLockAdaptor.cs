/*
 * Extends LockAdaptor with a clerk count, which is written as <>NUMBEROFCLERK and also becomes the
 * inherited MaxApplicationInstanceCount when the lock data is read.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Briraria.LockAdaptor
{
    [Serializable]
    public class TransportManagementLockAdaptor : LockAdaptor
    {
        public int NumberOfClerk { get; private set; }

        protected override string CreateLockData()
        {
            return base.CreateLockData() + string.Format("<>NUMBEROFCLERK={0}", NumberOfClerk.ToString());
        }

        public TransportManagementLockAdaptor(System.Collections.Generic.IList<string> listLockData)
            : base(listLockData)
        {
            SetTransportManagementLockAdaptorProperties(dictionary);
        }

        public TransportManagementLockAdaptor(string lockData)
            : base(lockData)
        {
            SetTransportManagementLockAdaptorProperties(dictionary);
        }

        /// <summary>
        /// When the inherited dictionary is null nothing is set, which leaves NumberOfClerk at 0
        /// and MaxApplicationInstanceCount as the base left it.
        /// </summary>
        private void SetTransportManagementLockAdaptorProperties(System.Collections.Generic.Dictionary<string, string> dictionary)
        {
            string parameter = string.Empty;

            if (dictionary == null)
                return;

            // The count defaults to 1 when the key is absent or empty. A present non-numeric value
            // throws, because nothing in this method is wrapped in a try.
            NumberOfClerk = 1;
            dictionary.TryGetValue("NUMBEROFCLERK", out parameter);
            if (parameter != null && !string.IsNullOrEmpty(parameter))
                NumberOfClerk = Convert.ToInt32(parameter);
            
            dictionary.TryGetValue("RESERVEDITEMSBYTE", out parameter);
            // Unlike the other adaptors, this one keeps a reserved value of "0": it gives
            // ReservedItemsLen 1 and two UTF-16 bytes.
            if (parameter != null && !string.IsNullOrEmpty(parameter))
            {
                this.ReservedItemsLen = parameter.Length;
                this.ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(parameter);
            }
            else
            {
                this.ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(string.Empty);
            }

            MaxApplicationInstanceCount = NumberOfClerk;
        }
    }
}
