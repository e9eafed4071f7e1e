using System.Globalization;
using Briraria.LockAdaptor.Common;

namespace Briraria.Lock
{
    public static class LicenseData
    {
        /// <summary>
        /// The day (yyyyMMdd) a licence was activated on this machine; 0 when none was.
        /// </summary>
        public static int GetSetupTime()
        {
            int setupTime;
            return int.TryParse(ConfigHelper.GetValue(Briraria.LockAdaptor.Independent.LicenseDataIndependent.SetupTimeKey), NumberStyles.None, CultureInfo.InvariantCulture, out setupTime)
                ? setupTime
                : 0;
        }
    }
}
