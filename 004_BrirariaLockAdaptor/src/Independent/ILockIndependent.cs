/*
 * Puts 003's lock checks behind an interface that reports LockStatusIndependent. Each of the three
 * concrete classes builds the matching Briraria.Lock check from a LockAdaptor and a log provider
 * and passes it to the wrapper base. The base's VerifyLock runs that inner check and converts its
 * status by name.
 */
namespace Briraria.LockAdaptor.Independent
{
    using Briraria.Logging;

    public interface ILockIndependent
    {
        LockStatusIndependent VerifyLock(string releaseDate);
    }

    /// <summary>
    /// Runs one of 003's lock checks and gives its status under the same name in
    /// LockStatusIndependent. A status with no such name is an UnknownError.
    /// </summary>
    public abstract class LockIndependentWrapper : ILockIndependent
    {
        private readonly ILock _lock;

        protected LockIndependentWrapper(ILock innerLock)
        {
            _lock = innerLock;
        }

        public LockStatusIndependent VerifyLock(string releaseDate)
        {
            return ToIndependent(_lock.VerifyLock(releaseDate));
        }

        internal static LockStatusIndependent ToIndependent(LockStatus status)
        {
            LockStatusIndependent result;
            // The name must parse case-sensitively and be a declared member. IsDefined also
            // rejects numeric text such as "7", which TryParse would accept for any number.
            if (System.Enum.TryParse(status.ToString(), false, out result) && System.Enum.IsDefined(typeof(LockStatusIndependent), result))
                return result;
            return LockStatusIndependent.UnknownError;
        }
    }

    public class SuperProLock : LockIndependentWrapper
    {
        public SuperProLock(LockAdaptor adaptor, ILogProvider logProvider)
            : base(new Briraria.Lock.SuperProLock(adaptor, logProvider))
        {
        }
    }

    public class RockyLock : LockIndependentWrapper
    {
        public RockyLock(LockAdaptor adaptor, ILogProvider logProvider)
            : base(new Briraria.Lock.RockyLock(adaptor, logProvider))
        {
        }
    }

    public class SafeLock : LockIndependentWrapper
    {
        public SafeLock(LockAdaptor adaptor, ILogProvider logProvider)
            : base(new Briraria.Lock.SafeLock(adaptor, logProvider))
        {
        }
    }
}
