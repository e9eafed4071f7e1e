using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using BRIRARIA.DataAccessLayer.Hardware;
using EntityContextModel = BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.EntityContextModel;
using Xunit;

namespace DataAccess.Tests
{
    // A new EOSDB on the stand-in's test instance for 005 (services.sh): 005's base-table script, then the structure check of the first
    // EOSDB context, which swallows the errors of its batches; they are collected here from the connection.
    public sealed class NewDatabase : IDisposable
    {
        /// <summary>
        /// Both stay open for the life of the fixture. Dispose releases the context before its
        /// connection, and only after every test of the class has run.
        /// </summary>
        readonly SqlConnection structureConnection;
        readonly EOSDB structureContext;

        public void Dispose()
        {
            structureContext.Dispose();
            structureConnection.Dispose();
        }

        /// <summary>
        /// SqlClient reads the number after the comma as the TCP port, here 14332.
        /// </summary>
        public const string Server = "127.0.0.1,14332";
        public static readonly string ConnectionString = $"Data Source={Server};Initial Catalog=EOSDB;User ID=sa;Password=standin";
        /// <summary>
        /// The InfoMessage handler fills this list, possibly off the test thread, so every read and
        /// write of it locks the list itself.
        /// </summary>
        public readonly List<SqlError> StructureErrors = new List<SqlError>();

        public NewDatabase()
        {
            using (var master = new SqlConnection($"Data Source={Server};Initial Catalog=master;User ID=sa;Password=standin"))
            {
                master.Open();
                // BRIRARIAPics is dropped too, so nothing from an earlier run survives. Only EOSDB
                // is created again, and it starts empty.
                foreach (var sql in new[] { "IF DB_ID('EOSDB') IS NOT NULL DROP DATABASE EOSDB", "IF DB_ID('BRIRARIAPics') IS NOT NULL DROP DATABASE BRIRARIAPics", "CREATE DATABASE EOSDB" })
                    new SqlCommand(sql, master).ExecuteNonQuery();
            }
            string script;
            // The script is a manifest resource of the assembly that holds EOSDB, so the test
            // builds the same base tables that assembly carries.
            using (var reader = new StreamReader(typeof(EOSDB).Assembly.GetManifestResourceStream("EOSDB.BaseTables.sql")))
                script = reader.ReadToEnd();
            using (var db = new SqlConnection(ConnectionString))
            {
                db.Open();
                // GO is a batch separator for SQL tools, not T-SQL, so the script is split on
                // lines that hold only GO and each piece runs as its own command. Blank pieces,
                // such as the text after the last GO, are skipped because a command with no text
                // cannot run.
                foreach (var batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline).Where(b => b.Trim().Length > 0))
                    new SqlCommand(batch, db).ExecuteNonQuery();
            }
            // Errors arrive as messages instead of exceptions that the structure check would swallow. The context and
            // its connection stay open: the check's last step still runs on them in the background.
            structureConnection = new SqlConnection(ConnectionString) { FireInfoMessageEventOnUserErrors = true };
            // Severities of 10 and below are informational messages such as PRINT output. Only
            // higher severities are real errors, and their numbers are what the structure test
            // compares.
            structureConnection.InfoMessage += (s, e) => { lock (StructureErrors) StructureErrors.AddRange(e.Errors.Cast<SqlError>().Where(x => x.Class > 10)); };
            // This is the first EOSDB context of the run, so building it starts the structure
            // check. The static DatabaseStructureChecked flag that the first test asserts reflects
            // that check.
            structureContext = new EOSDB(structureConnection);
        }
    }

    /// <summary>
    /// xUnit builds one NewDatabase before the first test of this class and passes the same
    /// instance to each test's constructor, so all the tests share one database.
    /// </summary>
    public class DatabaseTests : IClassFixture<NewDatabase>
    {
        readonly NewDatabase database;
        public DatabaseTests(NewDatabase database) { this.database = database; }

        [Fact]
        public void StructureCheckBuildsTheWholeSchemaOnANewDatabase()
        {
            Assert.True(EOSDB.DatabaseStructureChecked);
            // Only the refusals SQL Server itself gives here: dropping a default constraint by a name it never had
            // (26), a column a default still binds (27), columns the base tables already have (103), and a second
            // default on PersistOnDateTime (156, 157).
            lock (database.StructureErrors)
                Assert.Equal(new[] { 1781, 1781, 2705, 3728, 5074 }, database.StructureErrors.Select(e => e.Number).OrderBy(n => n));
            using (var db = new EOSDB(NewDatabase.ConnectionString))
            {
                // every mapped table and view reads with every mapped column, also a service's null update time
                db.ExecuteCommand("UPDATE MultiServiceSetting SET PersistUpdate = NULL");
                // Reading one row from each Table<> field of the context sends a SELECT that names
                // every mapped column, so a column missing from the schema throws here. Tables
                // with no rows still run the query.
                foreach (var field in typeof(EOSDB).GetFields().Where(f => f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(Table<>)))
                    db.GetTable(field.FieldType.GetGenericArguments()[0]).Cast<object>().Take(1).ToList();
                // The base script and the structure check together leave exactly 18 hardware
                // update types.
                Assert.Equal(18, db.HardwareUpdateTypes.Count());
                // names compare as under Arabic_CI_AS
                Assert.Equal(15960, db.MultiServiceSettings.Single(m => m.ServiceName == "winservice").Port);
            }
        }

        [Fact]
        public void HardwareGroupIsInsertedReadUpdatedAndDeleted()
        {
            int id;
            using (var db = new EOSDB(NewDatabase.ConnectionString))
            {
                var group = new HardwareGroup { HardwareGroupName = "Gate", IsForHardware = true };
                db.HardwareGroups.InsertOnSubmit(group);
                db.SubmitChanges();
                id = group.HardwareGroupId;
                Assert.True(id > 0);
            }
            // Each step uses a new context, so reads come from the database and not from entities
            // an earlier context already holds. With false the lookup yields null for this group;
            // with true it yields a group whose renamed value SubmitChanges then saves.
            using (var db = new EOSDB(NewDatabase.ConnectionString))
            {
                Assert.Null(db.GetHardwareGroup(id, false));
                var group = db.GetHardwareGroup(id, true);
                group.HardwareGroupName = "Gate 2";
                db.SubmitChanges();
            }
            using (var db = new EOSDB(NewDatabase.ConnectionString))
            {
                Assert.Equal("Gate 2", db.GetHardwareGroup(id).HardwareGroupName);
                // DeleteHardwareGroup reports true on success, and the lookup afterwards finds
                // nothing.
                Assert.True(db.DeleteHardwareGroup(id));
                Assert.Null(db.GetHardwareGroup(id));
            }
        }

        [Fact]
        public void PlainNewHardwareIsInserted()
        {
            int id;
            using (var db = new EOSDB(NewDatabase.ConnectionString))
            {
                // The hardware row must point to a group, so the group is saved first to get its
                // generated id.
                var group = new HardwareGroup { HardwareGroupName = "Doors", IsForHardware = true };
                db.HardwareGroups.InsertOnSubmit(group);
                db.SubmitChanges();
                // the fail message, delete time, last error and last dump time are left as Initialize sets them
                var hardware = new Hardware { HardwareGroupId = group.HardwareGroupId, HardwareName = "Door 1", MultiServiceSettingId = 1, PersistDateTimeUpdate = DateTime.Now };
                db.Hardwares.InsertOnSubmit(hardware);
                db.SubmitChanges();
                id = hardware.HardwareId;
            }
            using (var db = new EOSDB(NewDatabase.ConnectionString))
                Assert.Equal("Door 1", db.Hardwares.Single(h => h.HardwareId == id).HardwareName);
        }

        [Fact]
        public void SettingsWithNullStringsAreSaved()
        {
            using (var db = new EOSDB(NewDatabase.ConnectionString))
            {
                // The row is seeded only when the table is empty, so the test works on whatever
                // Settings row the scripts or other tests left.
                db.ExecuteCommand("IF NOT EXISTS (SELECT * FROM Settings) INSERT INTO Settings(DateType, UserDataConnString, ParkingDBConnString, UserDataServiceUserName, LastDumpedVirtualId, PcCheckActivationDays) VALUES(0, '', 'p', N'u', 0, 0)");
                var settings = db.GetApplicationSettings();
                settings.ParkingDBConnString = null;
                settings.UserDataServiceUserName = null;
                Assert.True(db.SaveSetting(db.GetSetting(settings, settings.SetId)));
                settings = db.GetApplicationSettings();
                Assert.Equal("", settings.ParkingDBConnString);
                Assert.Null(settings.UserDataServiceUserName);
            }
        }

        [Fact]
        public void ServiceStatusIsWrittenAndReadBack()
        {
            // The static calls below take no connection string, so an EOSDB is first built on the
            // test database and disposed at once.
            new EOSDB(NewDatabase.ConnectionString).Dispose();
            Assert.True(EOSDB.SetServiceStatus(1, ServiceControllerStatus.Running));
            Assert.Equal(ServiceControllerStatus.Running, EOSDB.GetServiceStatus(1));
            // The server runs on this machine, so its clock must be within one minute of the local
            // clock in either direction.
            Assert.InRange(EOSDB.GetServerDateTimeDB(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void EntityContextQueriesTheDatabase()
        {
            using (var ef = EntityContextModel.CreateBrirariaServiceModel(NewDatabase.ConnectionString))
            {
                // The filter runs in SQL under the database's case-insensitive collation, so the
                // lower-case prefix matches names spelled StElite. The sort runs in memory after
                // ToList.
                var names = ef.HardwareUpdateTypes.Where(t => t.HardwareTypesName.StartsWith("stelite_l")).Select(t => t.HardwareTypesName).ToList();
                Assert.Equal(new[] { "StElite_LF1", "StElite_LF2", "StElite_LS1", "StElite_LS2" }, names.OrderBy(n => n));
            }
        }

        [Fact]
        public void WebSocketLogRecordsAreBulkInserted()
        {
            var at = new DateTime(2026, 3, 1, 8, 30, 15);
            // Three records: RecordId 1 to 3, times at plus 1 to 3 minutes, IoType 1, 0, 1, images
            // {1, 2, i}, and the range flag set only on the third.
            var records = Enumerable.Range(1, 3).Select(i => new EClockDumpingTemp
            {
                RecordId = i, DateTime = at.AddMinutes(i), VerifyMode = 1, Event = 0, IoType = i % 2, HardwareSerial = "BULK-1",
                Deliverd = false, RecordImage = new byte[] { 1, 2, (byte)i }, DumpingRangeFlag = i == 3
            }).ToList();
            using (var db = new EOSDB(NewDatabase.ConnectionString))
            {
                // The error out value becomes the assertion message if the insert reports false.
                Assert.True(db.RegisterEClockWebSocketLogRecords(records, out var error), error);
                // The lower-case serial finds rows stored as BULK-1 because the comparison runs in
                // SQL. stored[1] is RecordId 2, so its time is 08:32:15; stored[2] is RecordId 3,
                // so its image is {1, 2, 3}.
                var stored = db.EClockDumpingTemp.Where(r => r.HardwareSerial == "bulk-1").OrderBy(r => r.RecordId).ToList();
                Assert.Equal(new long[] { 1, 2, 3 }, stored.Select(r => r.RecordId));
                Assert.Equal(at.AddMinutes(2), stored[1].DateTime);
                Assert.Equal(new byte[] { 1, 2, 3 }, stored[2].RecordImage);
                Assert.Equal(new[] { false, false, true }, stored.Select(r => r.DumpingRangeFlag));
            }
        }
    }
}
