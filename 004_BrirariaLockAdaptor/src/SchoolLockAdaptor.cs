using System;
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    /// <summary>
    /// Lock data of the school system. Its callers read only the base fields.
    /// </summary>
    [Serializable]
    public class SchoolLockAdaptor : LockAdaptor
    {
        public SchoolLockAdaptor(IList<string> listLockData)
            : base(listLockData)
        {
        }

        public SchoolLockAdaptor(string lockData)
            : base(lockData)
        {
        }
    }
}
