using System;
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    /// <summary>
    /// Lock data of the payroll system. Its callers read only the base fields.
    /// </summary>
    [Serializable]
    public class WinPayLockAdaptor : LockAdaptor
    {
        public WinPayLockAdaptor(IList<string> listLockData)
            : base(listLockData)
        {
        }

        public WinPayLockAdaptor(string lockData)
            : base(lockData)
        {
        }
    }
}
