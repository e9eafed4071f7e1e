using System;
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    /// <summary>
    /// Lock data of the special systems. Its callers read only the base fields.
    /// </summary>
    [Serializable]
    public class PublicSystemsLockAdaptor : LockAdaptor
    {
        public PublicSystemsLockAdaptor(IList<string> listLockData)
            : base(listLockData)
        {
        }

        public PublicSystemsLockAdaptor(string lockData)
            : base(lockData)
        {
        }
    }
}
