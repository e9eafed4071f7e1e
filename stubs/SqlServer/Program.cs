// Stand-in for SQL Server: a TDS 7.4 server (no TLS) on 127.0.0.1 that hands the work to PostgreSQL.
//   dotnet SqlServer.dll [--port 1433] [--pg "Host=...;Username=...;Password=..."]
//   dotnet SqlServer.dll --script <database> <file.sql>   runs a T-SQL script (batches split by GO) and exits
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 1433;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--pg") Session.PgBase = args[++i];
                else if (args[i] == "--script") return Session.RunScript(args[i + 1], File.ReadAllText(args[i + 2])) ? 0 : 1;
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                new Thread(() => { using (client) new Session(client.GetStream()).Run(); }) { IsBackground = true }.Start();
            }
        }
    }

    sealed partial class Session
    {
        // Runs a script as sqlcmd would: batch by batch, printing errors.
        public static bool RunScript(string database, string sql)
        {
            var s = new Session(null);
            s.db = s.loginDb = database;
            bool ok = true;
            foreach (var batch in Regex.Split(sql, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (batch.Trim().Length == 0) continue;
                s.w = new TdsWriter();
                ok &= s.Guard(() => s.RunBatch(batch));
            }
            foreach (var c in s.conns.Values) c.Dispose();
            return ok;
        }
    }
}
