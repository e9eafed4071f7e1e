using System;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Hardware.WinService;
using BRIRARIA.Hardware.WinService.Facilities.Log;
using BRIRARIA.Utils;
using Microsoft.Win32;
using Xunit;

namespace Service.Tests
{
    /// <summary>
    /// Job 2: a push-mode face terminal (Face122, through 009's LogServer) sends a punch to the
    /// service started behind the licence check with the Face122 listener on in its
    /// MultiServiceSetting (ClockPushDatas). The unverified lock grants no clock, so no worker is
    /// made for the terminal: the service takes the punch and keeps it for the terminal.
    /// </summary>
    public sealed class PushModeService : IDisposable, ILogProvider
    {
        private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        private const string RegistryPath = @"SOFTWARE\BRIRARIA\BRIRARIAHardwareWinService";
        public readonly BlockingCollection<string> Lines = new BlockingCollection<string>();
        private readonly Process _server;
        private string _oldRegistryValue;
        public readonly int PushPort = FreePort();
        public HardwareService Service { get; private set; }

        public void Log(LogEntry logEntry, LogLevel logLevel) => Lines.Add(logEntry?.ToString());
        public void Log(LogEntry logEntry) => Lines.Add(logEntry?.ToString());
        public void Log(string message, LogLevel logLevel) => Lines.Add(message);
        public void Log(string message) => Lines.Add(message);

        internal static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        internal static TcpClient Connect(int port)
        {
            for (var i = 0; ; i++)
            {
                try
                {
                    return new TcpClient("127.0.0.1", port);
                }
                catch (SocketException)
                {
                    if (i > 100) throw;
                    System.Threading.Thread.Sleep(200);
                }
            }
        }

        public PushModeService()
        {
            var port = FreePort();
            var connectionString = $"Data Source=127.0.0.1,{port};Initial Catalog=EOSDB;User ID=sa;Password=standin";
            _server = Process.Start(new ProcessStartInfo("dotnet", $"stubs/SqlServer/bin/serve/SqlServer.dll --port {port}:svcpush_") { WorkingDirectory = Root, UseShellExecute = false });
            Connect(port).Dispose();
            using (var master = new SqlConnection($"Data Source=127.0.0.1,{port};Initial Catalog=master;User ID=sa;Password=standin"))
            {
                master.Open();
                new SqlCommand("IF DB_ID('EOSDB') IS NOT NULL DROP DATABASE EOSDB", master).ExecuteNonQuery();
                new SqlCommand("CREATE DATABASE EOSDB", master).ExecuteNonQuery();
            }
            string script;
            using (var reader = new StreamReader(typeof(EOSDB).Assembly.GetManifestResourceStream("EOSDB.BaseTables.sql")))
                script = reader.ReadToEnd();
            using (var db = new SqlConnection(connectionString))
            {
                db.Open();
                foreach (var batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline).Where(b => b.Trim().Length > 0))
                    new SqlCommand(batch, db).ExecuteNonQuery();
            }
            EOSDB.DatabaseStructureChecked = false;
            new EOSDB(connectionString).Dispose();
            using (var db = new SqlConnection(connectionString))
            {
                db.Open();
                new SqlCommand("INSERT INTO Settings (DateType, UserDataConnString, ParkingDBConnString, LastDumpedVirtualId, PcCheckActivationDays) VALUES (0, '', '', 0, 0)", db).ExecuteNonQuery();
                var command = new SqlCommand("UPDATE MultiServiceSetting SET IpAddress = '127.0.0.1', Port = @port, IsActive = 1, ClockPushDatas = @push WHERE Id = 1", db);
                command.Parameters.AddWithValue("@port", FreePort());
                command.Parameters.AddWithValue("@push", $"Face122:true:{PushPort}");
                command.ExecuteNonQuery();
            }
            using (var key = Registry.LocalMachine.CreateSubKey(RegistryPath))
            {
                _oldRegistryValue = key.GetValue("DBConnectionString") as string;
                key.SetValue("DBConnectionString", Crypto.RijndaelEncrypt(connectionString, "BRIRARIAHardwareWinService"));
            }
            CommonService.ServiceId = 1;
            Common.ServiceId = 1;
            Service = new HardwareService(new ApplicationLock(this), this, null);
            Service.StartService();
        }

        public void Dispose()
        {
            try
            {
                Service?.StopService();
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
                EOSDB.DatabaseStructureChecked = false;
                if (!_server.HasExited)
                    _server.Kill();
            }
        }
    }

    public class PushModeTests : IClassFixture<PushModeService>
    {
        private readonly PushModeService _service;

        public PushModeTests(PushModeService service)
        {
            _service = service;
        }

        [Fact]
        public void AFace122PunchIsTakenWhileTheLicenceGrantsNoClock()
        {
            var buffer = Path.Combine(Path.GetDirectoryName(new Uri(typeof(HardwareService).Assembly.CodeBase).LocalPath), "Face122Dump3.BIN");
            File.Delete(buffer);
            using (var terminal = PushModeService.Connect(_service.PushPort))
            {
                var stream = terminal.GetStream();
                var line = Encoding.ASCII.GetBytes("TIMELOG,FACE122,3,FK1220033,1,20261213080500,4711,1,DutyOn,Card,0,0,3650\n");
                stream.Write(line, 0, line.Length);
                Assert.Equal("OK", new StreamReader(stream).ReadLine());
            }
            Assert.Contains(_service.Lines.ToArray(), l => l != null && l.Contains("hardwareThread != null : False-hardwareSerial : 1220033-terminalID:3"));
            Assert.Empty(_service.Service.HardwareThreads);
            // The punch is kept in the terminal's buffer file in the service's folder.
            Assert.True(File.Exists(buffer));
        }
    }
}
