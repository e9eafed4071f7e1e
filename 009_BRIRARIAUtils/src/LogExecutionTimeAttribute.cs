/*
 * Times one operation at a time through a single static Stopwatch that all callers share, and does
 * nothing while ActivateLog is false. OnMethodExecuting starts a fresh stopwatch, replacing any
 * running one, and OnMethodExecuted stops it. ElapsedSerconds then reads the result once and
 * clears it.
 */
using System.Diagnostics;
namespace BRIRARIA.Utils
{
    public class LogExecutionTimeAttribute
    {
        static Stopwatch stopwatch;
        public static bool ActivateLog { get; set; }

        public static void OnMethodExecuting()
        {
            if (!ActivateLog) return;
            stopwatch = new Stopwatch();
            stopwatch.Start();
        }

        public static void OnMethodExecuted()
        {
            if (!ActivateLog) return;
            stopwatch?.Stop();
        }

        public static long ElapsedSerconds
        {
            get
            {
                try
                {
                    if (!ActivateLog) return 0;
                    // Integer division drops the fraction, so 2500 ms reads as 2. With no
                    // stopwatch started, the result is 0.
                    return (stopwatch?.ElapsedMilliseconds/1000) ?? 0;
                }
                finally
                {
                    // Runs after the value is computed, so a second read returns 0 until
                    // OnMethodExecuting starts a new measurement.
                    stopwatch = null;
                }

            }
        }
    }
}
