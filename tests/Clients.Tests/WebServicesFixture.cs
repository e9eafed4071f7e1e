using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Clients.Tests
{
    /// <summary>
    /// Starts the web-service stand-ins (stubs/WebServices) unless they already run, and stops
    /// them again if it started them.
    /// </summary>
    public sealed class WebServicesFixture : IDisposable
    {
        private readonly Process _process;

        public WebServicesFixture()
        {
            if (Listening()) return;
            var dir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/WebServices/bin/Debug"));
            _process = Process.Start(new ProcessStartInfo("mono", "WebServices.exe")
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Polls up to 100 times at 100 ms, so about ten seconds. If the port never opens, the
            // constructor still returns and the tests fail on their own calls.
            for (int i = 0; i < 100 && !Listening(); i++) Thread.Sleep(100);
        }

        private static bool Listening()
        {
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect("127.0.0.1", 18081);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            if (_process == null) return;
            _process.Kill();
            _process.WaitForExit(5000);
            _process.Dispose();
        }
    }

    [CollectionDefinition("WebServices")]
    public class WebServicesCollection : ICollectionFixture<WebServicesFixture>
    {
    }
}
