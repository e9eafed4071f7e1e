/*
 * Starts the lock service on port 17590 unless something already listens there. It then runs the
 * built service under mono-service, with Mono's event log sent to a fresh temporary folder, and
 * waits up to a minute for the service to end by itself. Its log files must hold the start and
 * lock-error entries and no listener entry. The finally block kills only a lock service this test
 * started, and it removes the log folder and mono-service's lock file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Xunit;

namespace Service.Tests
{
    /// <summary>
    /// The service as the README starts it (mono-service), against the lock service stand-in,
    /// which refuses every licence: the service logs its start, asks the lock and ends.
    /// </summary>
    public class ServiceStartTests
    {
        /// <summary>
        /// The folder four levels above the test's output folder; the lock service and service
        /// build folders are both resolved from it.
        /// </summary>
        private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));

        /// <summary>
        /// A successful connect means a listener exists, and a refused connection throws
        /// SocketException and reads as false; the client is closed either way.
        /// </summary>
        private static bool Listens(int port)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect("127.0.0.1", port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        [Fact]
        public void ServiceRefusedByTheLockServiceStops()
        {
            Process lockService = null;
            // If a lock service is already listening, lockService stays null, so the finally block
            // leaves that process running.
            if (!Listens(17590))
            {
                lockService = Process.Start(new ProcessStartInfo("mono", "LockService.exe 17590")
                {
                    WorkingDirectory = Path.Combine(Root, "stubs/LockService/bin/Debug"),
                    UseShellExecute = false
                });
                // Polls up to 50 times at 200 ms, about 10 seconds, and goes on even if the port
                // never opens.
                for (var i = 0; i < 50 && !Listens(17590); i++)
                    System.Threading.Thread.Sleep(200);
            }

            // A unique folder per run, so log files left by earlier runs cannot satisfy the
            // assertions.
            var logDir = Path.Combine(Path.GetTempPath(), "service-start-" + Guid.NewGuid().ToString("N"));
            var binDir = Path.Combine(Root, "007_BRIRARIAHardwareWinService/bin/Debug");
            try
            {
                // -d makes the service's build output its working directory, and -l puts
                // mono-service's lock file beside the log folder, where finally deletes it.
                var info = new ProcessStartInfo("mono-service",
                    $"--debug -d:{binDir} -l:{logDir}.lock BRIRARIAHardwareWinService.exe")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                info.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + logDir;
                info.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (var service = Process.Start(info))
                {
                    // Drains both redirected streams without waiting, so a full pipe cannot hold
                    // up the service before it exits.
                    service.StandardOutput.ReadToEndAsync();
                    service.StandardError.ReadToEndAsync();
                    // A service still running after 60 seconds is killed before the assertion
                    // fails, so no process is left behind.
                    var exited = service.WaitForExit(60000);
                    if (!exited)
                        service.Kill();
                    Assert.True(exited, "the service kept running without a licence");
                }

                var entries = Directory.GetFiles(logDir, "*.log", SearchOption.AllDirectories)
                    .Select(File.ReadAllText).ToList();
                Assert.Contains(entries, e => e.Contains("BRIRARIAHardwareWinService starting"));
                Assert.Contains(entries, e => e.Contains("VerifyAndGetLockData Error"));
                Assert.DoesNotContain(entries, e => e.Contains("ListenerSocket created"));
            }
            finally
            {
                if (lockService != null && !lockService.HasExited)
                    lockService.Kill();
                if (Directory.Exists(logDir))
                    Directory.Delete(logDir, true);
                File.Delete(logDir + ".lock");
            }
        }
    }
}
