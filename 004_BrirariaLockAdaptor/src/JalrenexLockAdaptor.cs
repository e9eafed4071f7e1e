using System;
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    /// <summary>
    /// Lock data of the Jalrenex system. Its callers read only the base fields.
    /// </summary>
    [Serializable]
    public class JalrenexLockAdaptor : LockAdaptor
    {
        public JalrenexLockAdaptor(IList<string> listLockData)
            : base(listLockData)
        {
        }

        public JalrenexLockAdaptor(string lockData)
            : base(lockData)
        {
        }
    }
}
