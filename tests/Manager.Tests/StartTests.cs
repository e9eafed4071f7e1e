/*
 * Holds the named single-instance mutex on another thread and expects
 * SingleApplicationRun.Run(false) to refuse a second start.
 */
using System;
using System.Threading;
using BRIRARIA.HardwareManager;
using Xunit;

namespace Manager.Tests
{
    public class StartTests
    {
        [Fact]
        public void SecondInstanceIsRefusedUnlessMultipleAreAllowed()
        {
            using (var held = new ManualResetEvent(false))
            using (var release = new ManualResetEvent(false))
            {
                var owner = new Thread(() =>
                {
                    using (var mutex = new Mutex(true, "BRIRARIA.HardwareManager.SingleApplicationRun"))
                    {
                        held.Set();
                        release.WaitOne();
                        // ReleaseMutex must run on the owning thread, so that thread waits for
                        // release.
                        mutex.ReleaseMutex();
                    }
                });
                owner.Start();
                held.WaitOne();
                try
                {
                    Assert.False(SingleApplicationRun.Run(false));
                }
                finally
                {
                    // Set in finally, so the owner thread always ends and Join returns.
                    release.Set();
                    owner.Join();
                }
            }
        }
    }
}
