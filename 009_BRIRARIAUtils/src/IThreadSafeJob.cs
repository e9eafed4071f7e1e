using System.Threading;

namespace BRIRARIA.Utils
{
    /// <summary>
    /// A job queued in a ThreadSafeJobManager; higher priorities are taken first.
    /// </summary>
    public interface IThreadSafeJob
    {
        ThreadPriority Priority { get; }
    }
}
