/*
 * Runs the service's device worker, HardwareThread, against a clock simulator process and a
 * database server process, and checks that punches are stored once, that the clock's time is set
 * on request and that valid-card lists reach the clock. ServiceDatabase is the class fixture: it
 * starts the server once for the test class, builds EOSDB from the embedded base-table script, and
 * at the end drops the databases and kills the server. Each test starts its own simulator on a
 * free port and builds a worker with CreateWorker, which first inserts a group, a device row and a
 * TCP/IP connection row. It starts the worker, waits on worker events, database rows or the
 * simulator's output, and in finally stops the worker and kills the simulator. StartDatabaseServer
 * sets the static Server and ConnectionString that every other helper reads, so it has to run
 * before them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Hardware.WinService;
using BRIRARIA.Utils.Hardware;
using Xunit;
using HardwareGroup = BRIRARIA.DataAccessLayer.Hardware.HardwareGroup;
using SpecialCard = BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.SpecialCard;

namespace Service.Tests
{
    /// <summary>
    /// The service's device worker (HardwareThread, as HardwareService.CreateHardwareThread makes
    /// it) reading a clock (the simulator) into the database (the SQL Server stand-in's test
    /// instance), behind the licence check: the lock is not verified, so the worker has only what
    /// an unlicensed lock grants.
    /// </summary>
    public sealed class ServiceDatabase : IDisposable
    {
        /// <summary>
        /// The database server process started by the constructor; Dispose kills it if it is still
        /// running.
        /// </summary>
        private readonly Process _server;

        public ServiceDatabase()
        {
            // Starting the server has to come first, because it sets the static Server and
            // ConnectionString that CreateDatabase connects with.
            _server = ClockRecordJobTests.StartDatabaseServer();
            ClockRecordJobTests.CreateDatabase();
        }

        public void Dispose()
        {
            // The finally kills the server even when dropping the databases throws, so a failed
            // teardown does not leave the process running.
            try
            {
                ClockRecordJobTests.DropDatabases();
            }
            finally
            {
                if (!_server.HasExited)
                    _server.Kill();
            }
        }
    }

    public partial class ClockRecordJobTests : IClassFixture<ServiceDatabase>
    {
        /// <summary>
        /// The directory four levels above the test assembly's base directory; the server and
        /// simulator paths below are resolved relative to it.
        /// </summary>
        private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        private static string Server;
        /// <summary>
        /// Points at EOSDB on that server; every helper and test that reads or writes the service
        /// database uses it.
        /// </summary>
        private static string ConnectionString;

        /// <summary>
        /// An instance of the SQL Server stand-in of its own (its PostgreSQL databases are named
        /// svctest&lt;pid&gt;_*, apart from another run's), because the service's database must be named EOSDB.
        /// </summary>
        internal static Process StartDatabaseServer()
        {
            var port = FreePort();
            Server = "127.0.0.1," + port;
            ConnectionString = $"Data Source={Server};Initial Catalog=EOSDB;User ID=sa;Password=standin";
            // The --port argument carries the port and, after a colon, a database name prefix
            // built from this process's id. For example, port 50123 and pid 4321 give
            // "50123:svctest4321_".
            var server = Process.Start(new ProcessStartInfo("dotnet", $"stubs/SqlServer/bin/serve/SqlServer.dll --port {port}:svctest{Process.GetCurrentProcess().Id}_")
            {
                WorkingDirectory = Root,
                UseShellExecute = false
            });
            // Process.Start returns once the process is launched, so the method blocks here until
            // the server accepts connections, before CreateDatabase tries to connect.
            WaitForPort(port);
            return server;
        }

        private static void WaitForPort(int port)
        {
            // Tries up to 100 times with a 200 ms sleep between tries, about 20 seconds in all. If
            // the port never opens, the method returns without error and the failure shows up
            // later as a connection error.
            for (var i = 0; i < 100; i++)
            {
                try
                {
                    // A successful connect shows that the port is listening, and the client is
                    // closed right away.
                    using (new TcpClient("127.0.0.1", port))
                        return;
                }
                catch (SocketException)
                {
                    System.Threading.Thread.Sleep(200);
                }
            }
        }

        internal static void DropDatabases()
        {
            // Pooled connections are cleared first, since SQL Server will not drop a database that
            // still has connections open.
            SqlConnection.ClearAllPools();
            using (var master = new SqlConnection($"Data Source={Server};Initial Catalog=master;User ID=sa;Password=standin"))
            {
                master.Open();
                // The IF DB_ID guards make each drop do nothing when its database is absent, so
                // the same call works both before creation and at teardown.
                foreach (var sql in new[] { "IF DB_ID('EOSDB') IS NOT NULL DROP DATABASE EOSDB", "IF DB_ID('BRIRARIAPics') IS NOT NULL DROP DATABASE BRIRARIAPics" })
                    new SqlCommand(sql, master).ExecuteNonQuery();
            }
        }

        internal static void CreateDatabase()
        {
            // Dropping first means CREATE DATABASE does not fail when EOSDB already exists on this
            // server.
            DropDatabases();
            using (var master = new SqlConnection($"Data Source={Server};Initial Catalog=master;User ID=sa;Password=standin"))
            {
                master.Open();
                new SqlCommand("CREATE DATABASE EOSDB", master).ExecuteNonQuery();
            }

            string script;
            // The schema comes from the EOSDB.BaseTables.sql resource embedded in the assembly
            // that defines EOSDB.
            using (var reader = new StreamReader(typeof(EOSDB).Assembly.GetManifestResourceStream("EOSDB.BaseTables.sql")))
                script = reader.ReadToEnd();
            using (var db = new SqlConnection(ConnectionString))
            {
                db.Open();
                // GO separates batches for client tools and is not SQL, so the script is split on
                // lines that hold only GO. Each non-blank batch then runs as its own command.
                foreach (var batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline).Where(b => b.Trim().Length > 0))
                    new SqlCommand(batch, db).ExecuteNonQuery();
            }
            new EOSDB(ConnectionString).Dispose();
        }

        private static int FreePort()
        {
            // Binding to port 0 lets the operating system choose a free port, which is read back
            // and then released for the caller to use.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static Process StartClock(int port, string model, params string[] records)
        {
            // This overload does not redirect the simulator's standard output.
            return StartClock(port, model, null, records);
        }

        private static Process StartClock(int port, string model, BlockingCollection<string> output, params string[] records)
        {
            // Every clock gets serial 30000017, which the punch test expects to read back as
            // worker.HardwareSerial. Each record is wrapped in quotes so that it passes as one
            // argument despite its spaces.
            var args = $"ClockSimulator.exe --port {port} --serial 30000017 --model \"{model}\" " + string.Join(" ", records.Select(r => "\"" + r + "\""));
            var clock = Process.Start(new ProcessStartInfo("mono", args)
            {
                WorkingDirectory = Path.Combine(Root, "stubs/ClockSimulator/bin/Debug"),
                UseShellExecute = false,
                RedirectStandardOutput = output != null
            });
            // Output is captured only when a collection is passed. BeginOutputReadLine starts the
            // asynchronous reads that raise OutputDataReceived, and a null Data, which marks the
            // end of the stream, is not added.
            if (output != null)
            {
                clock.OutputDataReceived += (s, e) => { if (e.Data != null) output.Add(e.Data); };
                clock.BeginOutputReadLine();
            }
            // Waits until the simulator is listening, so the worker's first connection does not
            // race the simulator's start-up.
            WaitForPort(port);
            return clock;
        }

        private static HardwareThread CreateWorker(int port, out int hardwareId, HardwareTypes hardwareType = HardwareTypes.St300)
        {
            using (var db = new EOSDB(ConnectionString, false))
            {
                // SubmitChanges runs after each insert so that the group, and then the hardware,
                // get their generated ids before the next row refers to them.
                var group = new HardwareGroup { HardwareGroupName = "Gate", IsForHardware = true };
                db.HardwareGroups.InsertOnSubmit(group);
                db.SubmitChanges();
                var hd = new BRIRARIA.DataAccessLayer.Hardware.Hardware
                {
                    HardwareGroupId = group.HardwareGroupId,
                    HardwareName = "Gate clock",
                    HardwareType = hardwareType,
                    HardwareCode = 7,
                    IsActive = true,
                    MultiServiceSettingId = 1,
                    DateTime = DateTime.Now,
                    PersistUpdate = DateTime.Now,
                    PersistDateTimeUpdate = DateTime.Now,
                    HardwareSerialNumber = string.Empty,
                    FirmwareVersion = string.Empty,
                    Model = string.Empty,
                    LastDumpDateTime = string.Empty,
                    Status = string.Empty,
                    LastError = string.Empty,
                    RangeDumpingValueAction = string.Empty,
                    PcCheckFailMessage = string.Empty,
                    Face120_160DeleteRecTime = string.Empty,
                    SetAutoRecorveryAction = string.Empty,
                    ChangeHardwarePasswordAction = string.Empty,
                    DaylighSavingStatusAction = string.Empty
                };
                db.Hardwares.InsertOnSubmit(hd);
                db.SubmitChanges();
                // Points the device at the simulator's port on loopback, with 3000 ms read and
                // write timeouts.
                db.Connections.InsertOnSubmit(new BRIRARIA.DataAccessLayer.Hardware.TCPIPConnection
                {
                    Hardware = hd,
                    IPAddress = "127.0.0.1",
                    PortNumber = port,
                    ReadTimeout = 3000,
                    WriteTimeout = 3000,
                    WaitForReadHardware = 1000
                });
                db.SubmitChanges();
                // The generated id is handed back so that tests can filter the ClockRecord,
                // Hardware and UserHardwareDumpRecords rows to this device.
                hardwareId = hd.HardwareId;

                // The device object follows the row's HardwareType: St300 by default, StElite for
                // the card-list tests.
                var device = HardwareFactory.CreateHardware(hd);
                var worker = new HardwareThread(group, hd, device, ConnectionString, false, true, DateTime.Now, null,
                    new List<SpecialCard>(), new ApplicationLock(null), BrirariaClocks.DateType.Gregorian);
                // The service always listens to its workers (CreateHardwareThread).
                worker.OnHardwareStateChanged += (s, e) => { };
                // The worker is returned without being started, so callers can attach their
                // handlers before Start.
                return worker;
            }
        }

        [Fact]
        public void PunchesOfAClockReachTheDatabaseOnce()
        {
            var port = FreePort();
            // Two records, ids 42 and 43; the first is an IN punch at 07:58:00 on 13 December
            // 2026.
            var clock = StartClock(port, "ST-300 SIM", "42,2026-12-13 07:58:00,IN", "43,2026-12-13 17:02:30,OUT");
            HardwareThread worker = null;
            try
            {
                int hardwareId;
                worker = CreateWorker(port, out hardwareId);
                using (var db = new SqlConnection(ConnectionString))
                {
                    db.Open();
                    // Inserts one active and one inactive user, both linked to no device, so the
                    // queue check at the end can tell them apart.
                    new SqlCommand("INSERT INTO [User] (UserName, UserPass, UserType, UserServicePerms, LastLoginDateTime, IsActive) VALUES " +
                        "('active', '', 0, 0, GETDATE(), 1), ('inactive', '', 0, 0, GETDATE(), 0)", db).ExecuteNonQuery();
                }
                var reported = new BlockingCollection<RecordData>();
                // This handler is attached next to CreateWorker's empty one. It keeps only
                // GetRecord events and casts their Data to RecordData.
                worker.OnHardwareStateChanged += (s, e) =>
                {
                    if (e.HardwareStateType == HardwareStateType.GetRecord)
                        reported.Add((RecordData)e.Data);
                };
                worker.Start();

                RecordData first, second;
                // The first record gets up to 60 seconds, since that wait also covers connecting;
                // the second gets 30.
                Assert.True(reported.TryTake(out first, 60000), "no record was read");
                Assert.True(reported.TryTake(out second, 30000), "the second record was not read");
                Assert.Equal(new long[] { 42, 43 }, new[] { first.Record.ID, second.Record.ID });

                using (var db = new SqlConnection(ConnectionString))
                {
                    db.Open();
                    // Ordering by RecordId puts record 42 in rows[0]. A count of two shows that
                    // each punch was stored once.
                    var command = new SqlCommand("SELECT RecordId, RecordDateTime, HardwareCode FROM ClockRecord WHERE HardwareId = @id ORDER BY RecordId", db);
                    command.Parameters.AddWithValue("@id", hardwareId);
                    var rows = new List<Tuple<long, DateTime, string>>();
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                            rows.Add(Tuple.Create(Convert.ToInt64(reader[0]), reader.GetDateTime(1), Convert.ToString(reader[2])));
                    Assert.Equal(2, rows.Count);
                    // The stored time equals the simulator's record exactly, and HardwareCode is
                    // read as text: the configured code 7 becomes "7".
                    Assert.Equal(Tuple.Create(42L, new DateTime(2026, 12, 13, 7, 58, 0), "7"), rows[0]);
                    Assert.Equal(43L, rows[1].Item1);
                }
                // The serial is the one given on the simulator's command line, so it was read from
                // the clock.
                Assert.Equal("30000017", worker.HardwareSerial);

                // Each punch is queued (as it is reported) for the active users tied to no
                // device, not for the inactive ones.
                using (var db = new SqlConnection(ConnectionString))
                {
                    db.Open();
                    var command = new SqlCommand("SELECT u.UserName FROM UserHardwareDumpRecords d JOIN [User] u ON u.UserId = d.UserId WHERE d.HardwareId = @id", db);
                    command.Parameters.AddWithValue("@id", hardwareId);
                    var users = new List<string>();
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                            users.Add(reader.GetString(0));
                    // Two rows, both for "active", give one queue entry per punch for that user;
                    // "inactive" gets none.
                    Assert.Equal(new[] { "active", "active" }, users);
                }
            }
            finally
            {
                // The null-conditional is needed because CreateWorker may throw before worker is
                // assigned; the simulator is killed in either case.
                worker?.Stop();
                if (!clock.HasExited)
                    clock.Kill();
            }
        }

        [Fact]
        public void ClockTimeIsSetOnRequest()
        {
            var port = FreePort();
            var clock = StartClock(port, "ST-300 SIM");
            HardwareThread worker = null;
            try
            {
                int hardwareId;
                worker = CreateWorker(port, out hardwareId);
                worker.Start();
                var wanted = new DateTime(2027, 1, 2, 3, 4, 5);
                // Queues a highest-priority SetDateTime job that carries the wanted time.
                worker.AddJob(new HardwareJob(System.Threading.ThreadPriority.Highest, HardwareJobKind.SetDateTime, wanted, DateTime.Now, 1));

                // MinValue starts far from wanted, so the polling loop runs at least once.
                DateTime stored = DateTime.MinValue;
                // Polls up to 60 times at 500 ms, about 30 seconds, and stops once the Hardware
                // row's DateTime is within one minute of wanted.
                for (var i = 0; i < 60 && Math.Abs((stored - wanted).TotalMinutes) > 1; i++)
                {
                    System.Threading.Thread.Sleep(500);
                    using (var db = new SqlConnection(ConnectionString))
                    {
                        db.Open();
                        var command = new SqlCommand("SELECT DateTime FROM Hardware WHERE HardwareId = @id", db);
                        command.Parameters.AddWithValue("@id", hardwareId);
                        stored = (DateTime)command.ExecuteScalar();
                    }
                }
                Assert.True(Math.Abs((stored - wanted).TotalMinutes) <= 1, $"the clock's time in the database is {stored}");
                // A separate client connects straight to the simulator, so the test checks the
                // clock itself and not only the database row.
                using (var device = new BrirariaClocks.StClockH(new BrirariaClocks.TCPIPConnection("127.0.0.1", port, 3000, 3000), 1))
                {
                    device.Connect();
                    Assert.True(Math.Abs((device.GetDateTime() - wanted).TotalMinutes) <= 1);
                }
            }
            finally
            {
                worker?.Stop();
                if (!clock.HasExited)
                    clock.Kill();
            }
        }

        [Fact]
        public void ValidCardListReachesTheClock()
        {
            // The card list holds a padded " 5678 ", a "0" and a card with hexadecimal letters,
            // next to a plain "1234".
            var line = ValidCardListReceived("ST-ELITE SIM", new List<string> { "1234", " 5678 ", "0", "ABCD1234" });
            // The two cards, padded and sorted, then the list's end mark; "0" and the
            // hexadecimal card are left out.
            Assert.StartsWith("valid-card list received: 3 card(s)", line);
            Assert.Matches("00001234.*00005678.*EEEEEEEE", line);
            Assert.DoesNotContain("ABCD", line);

            // A Sharp clock takes cards padded to ten digits, and a ten-character end mark.
            Assert.Equal("valid-card list received: 3 card(s): 0000001234,5678901234,EEEEEEEEEE",
                ValidCardListReceived("SHARP SIM", new List<string> { "1234", "5678901234" }));
        }

        /// <summary>The line the clock of this model prints for the card list a worker sends it.</summary>
        private static string ValidCardListReceived(string model, List<string> cards)
        {
            var port = FreePort();
            var output = new BlockingCollection<string>();
            var clock = StartClock(port, model, output);
            HardwareThread worker = null;
            try
            {
                int hardwareId;
                // Both models run under HardwareTypes.StElite, including the Sharp simulator.
                worker = CreateWorker(port, out hardwareId, HardwareTypes.StElite);
                worker.Start();
                worker.AddJob(new HardwareJob(System.Threading.ThreadPriority.Highest, HardwareJobKind.SendValidCardsList,
                    cards, DateTime.Now, (int)ActionState.AddCardList));

                string line = null;
                // Allows 40 seconds. A TryTake that times out sets line to null, and lines that do
                // not start with "valid-card list" are skipped, so the loop keeps waiting until a
                // matching line arrives or the deadline passes.
                var deadline = DateTime.Now.AddSeconds(40);
                while (DateTime.Now < deadline && (line == null || !line.StartsWith("valid-card list")))
                    output.TryTake(out line, 1000);
                Assert.NotNull(line);
                return line;
            }
            finally
            {
                // Cleanup matches the other tests: the worker is stopped if it was built, and the
                // simulator is killed if it is still running.
                worker?.Stop();
                if (!clock.HasExited)
                    clock.Kill();
            }
        }
    }
}
