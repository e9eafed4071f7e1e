using System;
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    /// <summary>
    /// Lock data of the restaurant system. Its callers read only the base fields.
    /// </summary>
    [Serializable]
    public class RestaurantLockAdaptor : LockAdaptor
    {
        public RestaurantLockAdaptor(IList<string> listLockData)
            : base(listLockData)
        {
        }

        public RestaurantLockAdaptor(string lockData)
            : base(lockData)
        {
        }
    }
}
