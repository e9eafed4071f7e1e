// Stand-in for SQL Server: a TDS 7.4 server (no TLS) on 127.0.0.1 that hands the work to PostgreSQL.
//   dotnet SqlServer.dll [--port 1433[:prefix]]... [--pg "Host=...;Username=...;Password=..."]
//   Each --port is an instance of its own; the PostgreSQL names of its databases begin with the prefix.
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
            var ports = new System.Collections.Generic.List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port") ports.Add(args[++i]);
                else if (args[i] == "--pg") Session.PgBase = args[++i];
                else if (args[i] == "--script") return Session.RunScript(args[i + 1], File.ReadAllText(args[i + 2])) ? 0 : 1;
            }
            if (ports.Count == 0) ports.Add("1433");
            var listeners = new System.Collections.Generic.List<Thread>();
            foreach (var spec in ports)
            {
                var parts = spec.Split(':');
                int port = int.Parse(parts[0]);
                string prefix = parts.Length > 1 ? parts[1].ToLowerInvariant() : "";
                var listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
                Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}" + (prefix != "" ? $" (databases {prefix}*)" : ""));
                var t = new Thread(() => Accept(listener, prefix));
                t.Start();
                listeners.Add(t);
            }
            foreach (var t in listeners) t.Join();
            return 0;
        }

        static void Accept(TcpListener listener, string prefix)
        {
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                new Thread(() => { using (client) new Session(client.GetStream(), prefix).Run(); }) { IsBackground = true }.Start();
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
