using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using BRIRARIA.Hardware.WinService;
using Xunit;

namespace Service.Tests
{
    /// <summary>
    /// Job 1's export targets: a record the worker reads from a clock is passed on to its outputs.
    /// Behind the licence check the lock is not verified, so the outputs it grants (DB export with
    /// its file and web-service kinds, WinKart, ETS, Chargon/Dalnotro, the school export) are off;
    /// the worker's records file takes every record.
    /// </summary>
    public partial class ClockRecordJobTests
    {
        [Fact]
        public void ARecordReachesTheRecordsFileAndNoUnlicensedOutput()
        {
            var port = FreePort();
            var clock = StartClock(port, "ST-300 SIM", "61061,2026-12-13 08:01:00,IN");
            HardwareThread worker = null;
            try
            {
                int hardwareId;
                worker = CreateWorker(port, out hardwareId);
                var reported = new BlockingCollection<RecordData>();
                worker.OnHardwareStateChanged += (s, e) =>
                {
                    if (e.HardwareStateType == HardwareStateType.GetRecord)
                        reported.Add((RecordData)e.Data);
                };
                worker.Start();
                RecordData record;
                Assert.True(reported.TryTake(out record, 60000), "no record was read");
                Assert.Equal("1", record.Result);
                worker.Stop();

                var logDir = Path.Combine(Path.GetDirectoryName(new Uri(typeof(HardwareThread).Assembly.CodeBase).LocalPath), "BRIRARIAWinServiceLog");
                string ReadShared(string name)
                {
                    using (var stream = new FileStream(Path.Combine(logDir, name), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (var reader = new StreamReader(stream))
                        return reader.ReadToEnd();
                }
                Assert.Contains("ID=61061 DateTime=2026/12/13 08:01:00 ", ReadShared($"RecordsLog{hardwareId}.txt"));
                var log = ReadShared($"HardwareThreadLog{hardwareId}.txt");
                Assert.Contains("service doesnt have third party export", log);
                Assert.Contains("service doesnt have EtsTimeAttendance output", log);
            }
            finally
            {
                worker?.Stop();
                if (!clock.HasExited)
                    clock.Kill();
            }
        }
    }
}
