using System;
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    /// <summary>
    /// Lock data of the web report system. Its callers read only the base fields.
    /// </summary>
    [Serializable]
    public class WebKartLockAdaptor : LockAdaptor
    {
        public WebKartLockAdaptor(IList<string> listLockData)
            : base(listLockData)
        {
        }

        public WebKartLockAdaptor(string lockData)
            : base(lockData)
        {
        }
    }
}
