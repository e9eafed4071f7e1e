using System;
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    /// <summary>
    /// Lock data of the SMS service. Its callers read only the base fields.
    /// </summary>
    [Serializable]
    public class SmsServiceLockAdaptor : LockAdaptor
    {
        public SmsServiceLockAdaptor(IList<string> listLockData)
            : base(listLockData)
        {
        }

        public SmsServiceLockAdaptor(string lockData)
            : base(lockData)
        {
        }
    }
}
