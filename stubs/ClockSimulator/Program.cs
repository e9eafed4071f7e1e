// Stand-in for a time-attendance clock (the device itself, which these machines lack). It plays one
// clock on a TCP port for the device classes of stubs/BrirariaClocks, speaking their line protocol
// (see stubs/BrirariaClocks/Devices.cs). It holds the records it is given, answers serial, model,
// firmware and date-time, takes a new date-time and valid-card lists (and prints them), keeps other
// settings it is sent, and hands each record out once.
//
//   mono ClockSimulator.exe --port 1001 [--serial S] [--model M] [--firmware F] [--password P]
//                           [--records FILE] [record ...]
// A record is "ID,yyyy-MM-dd HH:mm:ss[,IN|OUT]" (one a line in FILE).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ClockSimulator
{
    internal class SimRecord
    {
        public long Id;
        public DateTime DateTime;
        public int Io; // 0 none, 1 in, 2 out
    }

    internal static class Program
    {
        private static readonly object Sync = new object();
        private static readonly Queue<SimRecord> Records = new Queue<SimRecord>();
        private static readonly Dictionary<string, string> Settings = new Dictionary<string, string>();
        private static TimeSpan _clockOffset = TimeSpan.Zero;
        private static string _serial = "10000001";
        private static string _model = "ST-PRO SIM";
        private static string _firmware = "1.0.0";
        private static string _password;

        private static int Main(string[] args)
        {
            int port = 1001;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--port": port = int.Parse(args[++i]); break;
                        case "--serial": _serial = args[++i]; break;
                        case "--model": _model = args[++i]; break;
                        case "--firmware": _firmware = args[++i]; break;
                        case "--password": _password = args[++i]; break;
                        case "--records":
                            foreach (var line in File.ReadAllLines(args[++i]))
                                if (line.Trim().Length > 0) Records.Enqueue(ParseRecord(line));
                            break;
                        default: Records.Enqueue(ParseRecord(args[i])); break;
                    }
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is IOException)
            {
                Console.Error.WriteLine("Usage: ClockSimulator --port N [--serial S] [--model M] [--firmware F] [--password P] [--records FILE] [\"ID,yyyy-MM-dd HH:mm:ss[,IN|OUT]\" ...]");
                Console.Error.WriteLine(ex.Message);
                return 2;
            }

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"Clock {_serial} ({_model}) listening on 127.0.0.1:{port} with {Records.Count} record(s)");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static SimRecord ParseRecord(string text)
        {
            var parts = text.Split(',');
            if (parts.Length < 2) throw new FormatException("Bad record: " + text);
            var rec = new SimRecord
            {
                Id = long.Parse(parts[0].Trim(), CultureInfo.InvariantCulture),
                DateTime = DateTime.ParseExact(parts[1].Trim(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
            };
            if (parts.Length > 2)
            {
                var io = parts[2].Trim().ToUpperInvariant();
                rec.Io = io == "IN" ? 1 : io == "OUT" ? 2 : 0;
            }
            return rec;
        }

        private static void Serve(TcpClient client)
        {
            var remote = client.Client.RemoteEndPoint;
            Console.WriteLine($"{remote} connected");
            bool loggedIn = string.IsNullOrEmpty(_password);
            try
            {
                using (client)
                using (var stream = client.GetStream())
                using (var reader = new StreamReader(stream, Encoding.UTF8))
                using (var writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" })
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string reply;
                        lock (Sync) reply = Handle(line, ref loggedIn);
                        writer.WriteLine(reply);
                    }
                }
            }
            catch (IOException)
            {
            }
            Console.WriteLine($"{remote} disconnected");
        }

        private static string Handle(string line, ref bool loggedIn)
        {
            var space = line.IndexOf(' ');
            var command = (space < 0 ? line : line.Substring(0, space)).ToUpperInvariant();
            var arg = space < 0 ? string.Empty : line.Substring(space + 1);

            if (command == "LOGIN")
            {
                loggedIn = string.IsNullOrEmpty(_password) || arg == _password;
                Console.WriteLine(loggedIn ? "login accepted" : "login refused");
                return loggedIn ? "OK" : "ERR password";
            }
            if (command == "LOGOUT")
            {
                loggedIn = string.IsNullOrEmpty(_password);
                return "OK";
            }
            if (!loggedIn) return "ERR login required";

            switch (command)
            {
                case "SERIAL": return _serial;
                case "MODEL": return _model;
                case "FIRMWARE": return _firmware;
                case "GETTIME": return (DateTime.Now + _clockOffset).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                case "SETTIME":
                    if (!DateTime.TryParseExact(arg, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt))
                        return "ERR date";
                    _clockOffset = dt - DateTime.Now;
                    Console.WriteLine($"date-time set to {dt:yyyy-MM-dd HH:mm:ss}");
                    return "OK";
                case "VALIDCARDS":
                    var cards = arg.Length == 0 ? new string[0] : arg.Split(',');
                    Settings["validcards"] = arg;
                    Console.WriteLine($"valid-card list received: {cards.Length} card(s): {arg}");
                    return "OK";
                case "COUNT": return Records.Count.ToString(CultureInfo.InvariantCulture);
                case "PEEKRECORD": return Records.Count == 0 ? "EMPTY" : Format(Records.Peek());
                case "NEXTRECORD":
                    if (Records.Count == 0) return "EMPTY";
                    var rec = Records.Dequeue();
                    Console.WriteLine($"record {rec.Id} {rec.DateTime:yyyy-MM-dd HH:mm:ss} handed out, {Records.Count} left");
                    return Format(rec);
                case "DROPRECORD":
                    if (Records.Count == 0) return "ERR empty";
                    var dropped = Records.Dequeue();
                    Console.WriteLine($"record {dropped.Id} handed out, {Records.Count} left");
                    return "OK";
                case "GET":
                    return Settings.TryGetValue(arg.Trim(), out string value) ? value : "0";
                case "SET":
                    var sp = arg.IndexOf(' ');
                    if (sp <= 0) return "ERR setting";
                    Settings[arg.Substring(0, sp)] = arg.Substring(sp + 1);
                    Console.WriteLine($"{arg.Substring(0, sp)} set to {arg.Substring(sp + 1)}");
                    return "OK";
                default:
                    return "ERR unknown command";
            }
        }

        /// <summary>"REC yyyyMMddHHmmss hex", the hex being the clock's raw record (see ClockRecord in the stand-in).</summary>
        private static string Format(SimRecord rec)
        {
            byte t2 = (byte)(rec.Io == 0 ? 0 : 0x02 | (rec.Io == 1 ? 1 : 0));
            var raw = "\u0001\u0001\u0001" + rec.Id.ToString("D").PadLeft(10, '0') +
                      rec.DateTime.ToString("MMddHHmm", CultureInfo.InvariantCulture) + "00" + t2.ToString("D").PadLeft(2, '0') + "A";
            byte sum = 0;
            for (int i = 3; i < raw.Length; i++) sum ^= (byte)raw[i];
            raw += (char)sum + "B";
            var hex = new StringBuilder();
            foreach (var b in Encoding.GetEncoding(1252).GetBytes(raw)) hex.Append(b.ToString("X2"));
            return "REC " + rec.DateTime.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + " " + hex;
        }
    }
}
