using Briraria.LockAdaptor;
using Briraria.Logging;

namespace Briraria.Lock
{
    /// <summary>
    /// Holds the adaptor and logger only. It adds no members of its own to ILock.
    /// </summary>
    public class SuperProLock : ILock
    {

        #region "Property"
        /// <summary>
        /// لایه اصلی لت فایل
        /// </summary>
        ILogProvider _LogProvider { get; set; }
        // تطبیق دهنده
        private Briraria.LockAdaptor.LockAdaptor _adaptor { get; set; }
        #endregion

        public SuperProLock( Briraria.LockAdaptor.LockAdaptor adaptor , ILogProvider LogProvider ) {
            _adaptor = adaptor;
            _LogProvider = LogProvider;
        }

        /// <summary>
        /// No SuperPro driver is used by this library, so the lock is never found.
        /// </summary>
        public LockStatus VerifyLock(string releaseDate = null)
        {
            return LockStatus.NotFound;
        }

       
    }
}
