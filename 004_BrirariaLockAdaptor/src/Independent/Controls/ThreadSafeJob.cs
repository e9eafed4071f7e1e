/*
 * Declares a job contract that carries a thread priority, and the three kinds of service job.
 */
namespace Briraria.LockAdaptor.Independent.Controls
{
    using System.Threading;

    internal interface IThreadSafeJob
    {
        ThreadPriority Priority { get; set; }
    }

    internal enum ServiceJobKind
    {
        ClientConnected,
        ClientDisconnected,
        ReceivedCommand
    }
}
