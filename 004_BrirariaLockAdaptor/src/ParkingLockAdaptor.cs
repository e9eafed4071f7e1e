using System;
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    /// <summary>
    /// Lock data of the parking system. Its callers read only the base fields.
    /// </summary>
    [Serializable]
    public class ParkingLockAdaptor : LockAdaptor
    {
        public ParkingLockAdaptor(IList<string> listLockData)
            : base(listLockData)
        {
        }

        public ParkingLockAdaptor(string lockData)
            : base(lockData)
        {
        }
    }
}
