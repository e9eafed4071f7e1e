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
using BRIRARIA.Hardware.WinService.Facilities.Log;
using BRIRARIA.Utils;
using BRIRARIA.Utils.Service;
using Microsoft.Win32;
using Xunit;

// The service's state is static (service id and port, the registry's connection string, EOSDB's
// structure check done once per process): the test classes of this project run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Service.Tests
{
    /// <summary>
    /// Tests that start HardwareService itself share its static state (service id and port, the
    /// registry's connection string, the structure check done once per process): they run one
    /// after another, on one started service.
    /// </summary>
    [CollectionDefinition("HardwareService")]
    public class HardwareServiceCollection : ICollectionFixture<StartedService>
    {
    }

    /// <summary>
    /// The service as HardwareWinService.OnStart builds it behind the licence check: a new
    /// HardwareService with the lock that the check left unverified (ApplicationLock without a
    /// verified dongle grants nothing), its connection string in the registry where
    /// SaveAppConnectionString keeps it, and StartService. Its database is EOSDB on an instance of
    /// the SQL Server stand-in of its own, with the settings row, the service's MultiServiceSetting
    /// row (127.0.0.1 and a free port, push-mode listeners on free ports) and one clock (a simulator).
    /// </summary>
    public sealed class StartedService : IDisposable, ILogProvider
    {
        private const string RegistryPath = @"SOFTWARE\BRIRARIA\BRIRARIAHardwareWinService";
        private readonly Process _server;
        private string _oldRegistryValue;
        public readonly BlockingCollection<string> Lines = new BlockingCollection<string>();
        /// <summary>Every line the service logged, from its start on (Lines is taken by WaitForLog).</summary>
        public readonly ConcurrentQueue<string> AllLines = new ConcurrentQueue<string>();
        public readonly string ConnectionString;
        public int ServicePort { get; private set; }
        public int ClockPort { get; private set; }
        public int StShinePort { get; private set; }
        public int FaceZPort { get; private set; }
        public int Face122Port { get; private set; }
        public int VirdiPort { get; private set; }
        public Process Clock { get; private set; }
        public HardwareService Service { get; private set; }

        public StartedService()
        {
            var port = FreePort();
            ConnectionString = $"Data Source=127.0.0.1,{port};Initial Catalog=EOSDB;User ID=sa;Password=standin";
            _server = Process.Start(new ProcessStartInfo("dotnet", $"stubs/SqlServer/bin/serve/SqlServer.dll --port {port}:svcsock{Process.GetCurrentProcess().Id}_")
            {
                WorkingDirectory = Root,
                UseShellExecute = false
            });
            WaitForPort(port);
            try
            {
                Start(port);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        private void Start(int port)
        {
            CreateDatabase(port);

            ServicePort = FreePort();
            ClockPort = FreePort();
            Clock = Process.Start(new ProcessStartInfo("mono", $"ClockSimulator.exe --port {ClockPort} --serial 30000021 \"51,2026-12-13 08:01:00,IN\"")
            {
                WorkingDirectory = Path.Combine(Root, "stubs/ClockSimulator/bin/Debug"),
                UseShellExecute = false
            });
            WaitForPort(ClockPort);
            Execute("INSERT INTO Settings (DateType, UserDataConnString, ParkingDBConnString, LastDumpedVirtualId, PcCheckActivationDays) VALUES (0, '', '', 0, 0)");
            // The push-mode listeners as the manager's FrmPushDataSettings writes them (Name:bool:port).
            StShinePort = FreePort();
            FaceZPort = FreePort();
            Face122Port = FreePort();
            VirdiPort = FreePort();
            Execute("UPDATE MultiServiceSetting SET IpAddress = '127.0.0.1', Port = @p0, IsActive = 1, ClockPushDatas = @p1 WHERE Id = 1", ServicePort,
                $"Supreama:True:{FreePort()},StShine:True:{StShinePort},Virdi:True:{VirdiPort},ClockTools:False:12000,FaceZ:True:{FaceZPort},Face122:True:{Face122Port},EClock:False:7788");
            AddClock("Gate clock", 21, ClockPort);

            using (var key = Registry.LocalMachine.CreateSubKey(RegistryPath))
            {
                _oldRegistryValue = key.GetValue("DBConnectionString") as string;
                key.SetValue("DBConnectionString", Crypto.RijndaelEncrypt(ConnectionString, "BRIRARIAHardwareWinService"));
            }
            // What Program.Main sets before the service starts.
            CommonService.ServiceId = 1;
            Common.ServiceId = 1;

            Service = new HardwareService(new ApplicationLock(this), this, null);
            Service.StartService();
        }

        private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));

        internal static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static void WaitForPort(int port)
        {
            for (var i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        return;
                }
                catch (SocketException)
                {
                    System.Threading.Thread.Sleep(200);
                }
            }
        }

        private void CreateDatabase(int port)
        {
            using (var master = new SqlConnection($"Data Source=127.0.0.1,{port};Initial Catalog=master;User ID=sa;Password=standin"))
            {
                master.Open();
                new SqlCommand("IF DB_ID('EOSDB') IS NOT NULL DROP DATABASE EOSDB", master).ExecuteNonQuery();
                new SqlCommand("CREATE DATABASE EOSDB", master).ExecuteNonQuery();
            }
            string script;
            using (var reader = new StreamReader(typeof(EOSDB).Assembly.GetManifestResourceStream("EOSDB.BaseTables.sql")))
                script = reader.ReadToEnd();
            foreach (var batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline).Where(b => b.Trim().Length > 0))
                Execute(batch);
            EOSDB.DatabaseStructureChecked = false;
            new EOSDB(ConnectionString).Dispose();
        }

        public void Execute(string sql, params object[] values)
        {
            using (var db = new SqlConnection(ConnectionString))
            {
                db.Open();
                var command = new SqlCommand(sql, db);
                for (var i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }

        public object Scalar(string sql, params object[] values)
        {
            using (var db = new SqlConnection(ConnectionString))
            {
                db.Open();
                var command = new SqlCommand(sql, db);
                for (var i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                return command.ExecuteScalar();
            }
        }

        public int AddClock(string name, int code, int port)
        {
            using (var db = new EOSDB(ConnectionString, false))
            {
                var group = db.HardwareGroups.FirstOrDefault() ?? new BRIRARIA.DataAccessLayer.Hardware.HardwareGroup { HardwareGroupName = "Gate", IsForHardware = true };
                if (group.HardwareGroupId == 0)
                {
                    db.HardwareGroups.InsertOnSubmit(group);
                    db.SubmitChanges();
                }
                var hd = new BRIRARIA.DataAccessLayer.Hardware.Hardware
                {
                    HardwareGroupId = group.HardwareGroupId, HardwareName = name, HardwareType = HardwareTypes.St300,
                    HardwareCode = code, IsActive = true, MultiServiceSettingId = 1, DateTime = DateTime.Now, PersistUpdate = DateTime.Now,
                    PersistDateTimeUpdate = DateTime.Now, HardwareSerialNumber = string.Empty, FirmwareVersion = string.Empty, Model = string.Empty,
                    LastDumpDateTime = string.Empty, Status = string.Empty, LastError = string.Empty, RangeDumpingValueAction = string.Empty,
                    PcCheckFailMessage = string.Empty, Face120_160DeleteRecTime = string.Empty, SetAutoRecorveryAction = string.Empty,
                    ChangeHardwarePasswordAction = string.Empty, DaylighSavingStatusAction = string.Empty
                };
                db.Hardwares.InsertOnSubmit(hd);
                db.SubmitChanges();
                db.Connections.InsertOnSubmit(new BRIRARIA.DataAccessLayer.Hardware.TCPIPConnection
                {
                    Hardware = hd, IPAddress = "127.0.0.1", PortNumber = port, ReadTimeout = 3000, WriteTimeout = 3000, WaitForReadHardware = 1000
                });
                db.SubmitChanges();
                return hd.HardwareId;
            }
        }

        public void Dispose()
        {
            try
            {
                Service?.StopService();
                if (Clock != null && !Clock.HasExited)
                    Clock.Kill();
                using (var key = Registry.LocalMachine.CreateSubKey(RegistryPath))
                {
                    if (_oldRegistryValue == null)
                        key.DeleteValue("DBConnectionString", false);
                    else
                        key.SetValue("DBConnectionString", _oldRegistryValue);
                }
            }
            finally
            {
                // The next database made in this process gets its structure check.
                EOSDB.DatabaseStructureChecked = false;
                if (!_server.HasExited)
                    _server.Kill();
            }
        }

        public void Log(LogEntry logEntry, LogLevel logLevel) => Log(logEntry?.ToString());
        public void Log(LogEntry logEntry) => Log(logEntry?.ToString());
        public void Log(string message, LogLevel logLevel) => Log(message);
        public void Log(string message)
        {
            Lines.Add(message);
            AllLines.Enqueue(message);
        }

        /// <summary>Waits for a line logged since the start that holds the text, leaving Lines as they are.</summary>
        public bool WaitForLogged(string text, int seconds)
        {
            var deadline = DateTime.Now.AddSeconds(seconds);
            while (!AllLines.Any(l => l != null && l.Contains(text)))
            {
                if (DateTime.Now >= deadline)
                    return false;
                System.Threading.Thread.Sleep(500);
            }
            return true;
        }

        /// <summary>Waits for a log line that holds the text.</summary>
        public string WaitForLog(string text, int seconds)
        {
            var deadline = DateTime.Now.AddSeconds(seconds);
            string line;
            while (DateTime.Now < deadline)
                if (Lines.TryTake(out line, 1000) && line != null && line.Contains(text))
                    return line;
            return null;
        }
    }

    /// <summary>
    /// Job 3: the manager's channel to the service (CommonService.ServicePort), with the client
    /// socket the manager's service monitor uses.
    /// </summary>
    [Collection("HardwareService")]
    public class ManagerSocketJobTests
    {
        private readonly StartedService _service;

        public ManagerSocketJobTests(StartedService service)
        {
            _service = service;
        }

        [Fact]
        public void ManagerIsAnsweredAndItsLoginMeetsTheLicence()
        {
            var replies = new BlockingCollection<SocketRecord>();
            var connected = new System.Threading.ManualResetEvent(false);
            var client = new AsynchronousSocket { IPAddress = "127.0.0.1", Port = _service.ServicePort, SocketMode = AsynchronousSocketMode.Client };
            client.OnConnected += s => connected.Set();
            client.OnReceiveText += e =>
            {
                SocketRecord record;
                if (SocketRecord.TryPars(e.Data, out record))
                    replies.Add(record);
            };
            client.Start();
            try
            {
                Assert.True(connected.WaitOne(20000), "the service does not listen on its port");
                Func<SocketRecordType, string, SocketRecord> ask = (type, data) =>
                {
                    client.Send(new SocketRecord { SocketRecordType = type, Data = data, CipherData = string.Empty }.ToString());
                    SocketRecord reply;
                    Assert.True(replies.TryTake(out reply, 20000), "no reply to " + type);
                    return reply;
                };

                // The monitor's login: a user of EOSDB, refused because the lock grants no clerk.
                var login = ask(SocketRecordType.Login, new UserLoginRecord { UserName = "admin", UserPass = "123" }.ToString());
                Assert.Equal(SocketRecordType.Login, login.SocketRecordType);
                Assert.Equal("ERROR", login.Data);

                // What the monitor asks right after its login is answered without one.
                var logPath = ask(SocketRecordType.GetServiceLogPath, string.Empty);
                Assert.Equal(SocketRecordType.GetServiceLogPath, logPath.SocketRecordType);
                Assert.True(Directory.Exists(logPath.Data), logPath.Data);
                Assert.Equal(SocketRecordType.GetCustomerItems, ask(SocketRecordType.GetCustomerItems, string.Empty).SocketRecordType);

                // Without a login, requests that need one are not answered.
                client.Send(new SocketRecord { SocketRecordType = SocketRecordType.RequestHardwareList, CipherData = string.Empty }.ToString());
                SocketRecord unexpected;
                Assert.False(replies.TryTake(out unexpected, 3000), "answered without a login: " + unexpected?.SocketRecordType);
            }
            finally
            {
                client.Stop();
            }
        }
    }
}

namespace Service.Tests
{
    /// <summary>
    /// Job 5: actions the manager queues in EOSDB for the service (CheckForHardwareAction) and the
    /// automatic time adjustment they switch on, in the started service.
    /// </summary>
    [Collection("HardwareService")]
    public class QueuedActionJobTests
    {
        private readonly StartedService _service;

        public QueuedActionJobTests(StartedService service)
        {
            _service = service;
        }

        [Fact]
        public void QueuedActionsAreTakenOnceAndTimeAdjustmentRuns()
        {
            var hardwareId = Convert.ToInt32(_service.Scalar("SELECT MIN(HardwareId) FROM Hardware"));
            _service.Execute("UPDATE Hardware SET SetDateTimeAction = @p0, PersistUpdate = GETDATE() WHERE HardwareId = @p1", new DateTime(2027, 1, 2, 3, 4, 5), hardwareId);
            _service.Execute("INSERT INTO HardwareCommand (SendValidCardsJobsTitle, SetAutoAdjustDateTime, MultiServiceSettingId, PersistUpdate) VALUES ('', @p0, 1, GETDATE())", "1*" + hardwareId);

            object setDateTime = null, autoAdjust = null;
            for (var i = 0; i < 60; i++)
            {
                System.Threading.Thread.Sleep(1000);
                setDateTime = _service.Scalar("SELECT SetDateTimeAction FROM Hardware WHERE HardwareId = @p0", hardwareId);
                autoAdjust = _service.Scalar("SELECT SetAutoAdjustDateTime FROM HardwareCommand");
                if (setDateTime == DBNull.Value && Equals(autoAdjust, "-1"))
                    break;
            }
            // Each action is marked done in the database as it is taken.
            Assert.Equal(DBNull.Value, setDateTime);
            Assert.Equal("-1", autoAdjust);
            // The adjustment switched on by the queued command runs after the clocks' refresh;
            // the clock itself is not among the service's workers (the unverified lock grants none).
            Assert.NotNull(_service.WaitForLog("CheckDateTime()-> ServiceId : 1", 40));
            Assert.Empty(_service.Service.HardwareThreads);
        }
    }
}

namespace Service.Tests
{
    /// <summary>
    /// Job 1, server-mode clocks: the started service's refresh (RefreshHardwares) leaves a clock
    /// row to the licence, and a device worker made as CreateHardwareThread makes it reports a
    /// clock that is off as disconnected and connects on its next try.
    /// </summary>
    [Collection("HardwareService")]
    public class ServerModeClockJobTests
    {
        private readonly StartedService _service;

        public ServerModeClockJobTests(StartedService service)
        {
            _service = service;
        }

        [Fact]
        public void OffClockIsReportedDisconnectedAndRetried()
        {
            var port = StartedService.FreePort();
            var hardwareId = _service.AddClock("Yard clock", 22, port);
            HardwareThread worker = null;
            Process clock = null;
            try
            {
                var states = new BlockingCollection<HardwareStateType>();
                using (var db = new EOSDB(_service.ConnectionString, false))
                {
                    var hd = db.Hardwares.Single(h => h.HardwareId == hardwareId);
                    worker = new HardwareThread(hd.HardwareGroup, hd, BRIRARIA.Utils.Hardware.HardwareFactory.CreateHardware(hd), _service.ConnectionString, false, true, DateTime.Now, null,
                        new List<BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.SpecialCard>(), new ApplicationLock(null), BrirariaClocks.DateType.Gregorian);
                }
                worker.OnHardwareStateChanged += (s, e) => states.Add(e.HardwareStateType);
                worker.Start();

                HardwareStateType state;
                Assert.True(states.TryTake(out state, 30000) && state == HardwareStateType.Disconnected, "no disconnection reported");
                Assert.Equal(false, _service.Scalar("SELECT IsConnected FROM Hardware WHERE HardwareId = @p0", hardwareId));

                clock = Process.Start(new ProcessStartInfo("mono", $"ClockSimulator.exe --port {port} --serial 30000022 \"61,2026-12-13 09:00:00,IN\"")
                {
                    WorkingDirectory = _service.Clock.StartInfo.WorkingDirectory,
                    UseShellExecute = false
                });
                object records = 0;
                for (var i = 0; i < 90 && Convert.ToInt32(records) == 0; i++)
                {
                    System.Threading.Thread.Sleep(1000);
                    records = _service.Scalar("SELECT COUNT(*) FROM ClockRecord WHERE HardwareId = @p0 AND RecordId = 61", hardwareId);
                }
                Assert.Equal(1, Convert.ToInt32(records));
                Assert.Equal(true, _service.Scalar("SELECT IsConnected FROM Hardware WHERE HardwareId = @p0", hardwareId));
                // The started service reads its clock rows on its refresh, but starts no worker for
                // them: the unverified lock grants no clock.
                Assert.Empty(_service.Service.HardwareThreads);
            }
            finally
            {
                worker?.Stop();
                if (clock != null && !clock.HasExited)
                    clock.Kill();
            }
        }

        [Fact]
        public void WinKartReplayMarksOnlyItsGroupsRecords()
        {
            // One pending record in each of two groups; the service's WinKart replay (the thread
            // RunWinKartIntelligentIoStateProcessing starts) runs for the first group.
            foreach (var groupId in new[] { 9001, 9002 })
                _service.Execute("INSERT INTO ClockRecord (HardwareGroupId, HardwareId, HardwareAddress, HardwareCode, RecordId, RecordDateTime, RecordRawData, WinKartIISP1, WinKartIISP2) " +
                    "VALUES (@p0, 1, 0, 21, 71, '2026-12-13 08:00:00', '', 0, 0)", groupId);
            var server = new System.Data.SqlClient.SqlConnectionStringBuilder(_service.ConnectionString);
            var winKart = new WinKartData
            {
                HardwareGroupId = 9001, HardwareGroupName = "Gate", IISP = IntelligentIOStateProcessing.Level1,
                WinKart = new BRIRARIA.WinKart.WinKart(server.DataSource, SQLServerLoginType.SQLServerAuthentication, server.UserID, server.Password, "EOSDB", true, false, null)
            };
            typeof(HardwareService).GetMethod("WinKartThreadMethod", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(_service.Service, new object[] { winKart });

            Assert.Equal(1, _service.Scalar("SELECT WinKartIISP1 FROM ClockRecord WHERE HardwareGroupId = 9001"));
            Assert.Equal(0, _service.Scalar("SELECT WinKartIISP1 FROM ClockRecord WHERE HardwareGroupId = 9002"));
        }
    }
}
