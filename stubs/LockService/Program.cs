// Stand-in for the lock service (see RefusingLockService): listens on 127.0.0.1, port 17590 or
// the port given as the first argument, until the process is stopped.
using System;
using System.Threading;

namespace LockService
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 17590;
            if (args.Length > 0 && !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: LockService.exe [port]");
                return 2;
            }

            using (var service = new RefusingLockService("127.0.0.1", port))
            {
                service.OnLog += text => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + text);
                service.Start();
                Console.WriteLine("Lock service stand-in (always refuses) listening on 127.0.0.1:" + port);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
