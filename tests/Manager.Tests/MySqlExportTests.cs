using System;
using System.Data.Odbc;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.HardwareManager;
using Xunit;

namespace Manager.Tests
{
    /// <summary>
    /// Export to MySQL: MariaDB (services.sh: 127.0.0.1:3306, login standin/standin) is the server, reached through
    /// ODBC under the driver name the code uses. The MySQL dialog's test connection; a group's export to a MySQL
    /// table set up in FrmExportDatabase, with a time field and a Database Script field whose script, made in the
    /// script creator, reads EOSDB, and its records sent there by the manual transfer (the service's own DB
    /// export is off behind its licence check).
    /// </summary>
    [Collection("Manager jobs database")]
    public class MySqlExportTests
    {
        private const string MariaDb = "Driver={MySQL ODBC 5.1 Driver};Server=127.0.0.1;User=standin;Password=standin;Database=";
        private readonly JobsDatabase _db;

        public MySqlExportTests(JobsDatabase db)
        {
            _db = db;
        }

        /// <summary>The MySQL dialog as FrmExportDatabase opens it, filled in for a MariaDB database.</summary>
        internal static FrmConnectDB Dialog(string database, string password)
        {
            var form = new FrmConnectDB("MySql");
            form.ShowConnectToDatabase(true, true, false);
            FirstRunJobsTests.Field<ComboBox>(form, "server").Text = "127.0.0.1";
            FirstRunJobsTests.Field<TextBox>(form, "login").Text = "standin";
            FirstRunJobsTests.Field<TextBox>(form, "password").Text = password;
            FirstRunJobsTests.Field<ComboBox>(form, "databases").Text = database;
            return form;
        }

        private static object MySql(string database, string sql)
        {
            using (var connection = new OdbcConnection(MariaDb + database))
            {
                connection.Open();
                return new OdbcCommand(sql, connection).ExecuteScalar();
            }
        }

        [Fact]
        public void TestConnectionAnswersOkForTheLoginAndRefusesAWrongPassword()
        {
            string Test(string password)
            {
                using (var form = Dialog("mysql", password))
                using (var dialogs = new Dialogs(d => d.DialogResult = DialogResult.OK))
                {
                    ExportJobsTests.Call(form, "btnTestConnection_Click");
                    return string.Join("|", dialogs.Seen);
                }
            }

            Assert.Contains(AppResources.TestConnectionOKStr, Test("standin"));
            Assert.Contains("Access denied for user 'standin'", Test("wrong"));
        }

        [Fact]
        public void ManualTransferWritesTheGroupsRecordsIntoAMySqlTable()
        {
            var hardwareId = _db.AddClock("MySQL clock", 41019, true);
            _db.Scalar("UPDATE Hardware SET HardwareSerialNumber = '84000019' WHERE HardwareId = @p0", hardwareId);
            int groupId;
            using (var db = new EOSDB(_db.ConnectionString, false))
            {
                var group = new HardwareGroup { HardwareGroupName = "MySQL export", IsForHardware = true };
                db.HardwareGroups.InsertOnSubmit(group);
                db.SubmitChanges();
                groupId = group.HardwareGroupId;
            }
            // Two records of the clock as the service keeps them.
            foreach (var time in new[] { DateTime.Today.AddHours(7.5), DateTime.Today.AddHours(17) })
            {
                var record = new BrirariaClocks.ClockRecord { ID = 42, DateTime = time, FingerPrint = true };
                record.UpdateRecTypesAndRawData(true);
                _db.AddRecord(groupId, hardwareId, 42, time, record.RawData);
            }
            MySql("mysql", "DROP DATABASE IF EXISTS mgrexport");
            MySql("mysql", "CREATE DATABASE mgrexport");
            try
            {
                using (var form = new FrmExportDatabase())
                using (new Dialogs(d =>
                {
                    // The script finds the record by the parameters the creator offers and returns its solar date and time (21 characters).
                    if (d is FrmSqlScriptCreator)
                    {
                        FirstRunJobsTests.Field<TextBox>(d, "txtSqlScript").Text = "SELECT @DateTimeSolar FROM ClockRecord r JOIN Hardware h ON h.HardwareId = r.HardwareId " +
                            "WHERE r.RecordId = @CardNo AND h.HardwareSerialNumber = @DeviceSerial AND r.HardwareCode = @DeviceCode " +
                            "AND r.RecordDateTime = @DateTimeGregorian AND @DateTimeSolar = CONCAT(@DateSolar, ' - ', @Time, ':00')";
                        ExportJobsTests.Call(d, "BtnOkClick");
                    }
                    else
                        d.DialogResult = DialogResult.OK;
                }))
                {
                    var groups = ExportJobsTests.Get<ComboBox>(form, "hardwareGroups");
                    groups.SelectedIndex = groups.Items.IndexOf("MySQL export");
                    // My SQL first, then "Is enable" (which picks Ms SQL server only when no connection type is chosen).
                    ExportJobsTests.Get<RadioButton>(form, "rbMySql").Checked = true;
                    ExportJobsTests.Get<CheckBox>(form, "isEnable").Checked = true;
                    var connection = ExportJobsTests.Get<TextBox>(form, "connectionString");
                    using (var dialog = Dialog("mgrexport", "standin"))
                        connection.Tag = dialog.GetMySQLSeletedDBConnectionString();
                    connection.Text = "127.0.0.1 - mgrexport";
                    ExportJobsTests.Get<RadioButton>(form, "newTable").Checked = true;
                    ExportJobsTests.Get<TextBox>(form, "newTableName").Text = "ClockPunches";
                    ExportJobsTests.Call(form, "btnNewField_Click");
                    ExportJobsTests.Call(form, "btnNewField_Click");
                    ExportJobsTests.Get<ComboBox>(form, "fieldTypes").SelectedIndex = (int)BRIRARIA.Utils.DBExportFieldsType.DatabaseScript;
                    var script = ExportJobsTests.Get<TextBox>(form, "txtDbScriptConnectionstring");
                    script.Tag = _db.ConnectionString;
                    script.Text = "EOSDB";
                    ExportJobsTests.Get<CheckBox>(form, "chkDbScriptIsactive").Checked = true;
                    ExportJobsTests.Call(form, "btnDbScriptCreateScript_Click");
                    Assert.Equal(RibbonTabFormSaveState.Saved, form.Save());
                }
                using (var form = new FrmWinKartManualTransfer(AppUtils.ManualTransferMode.DbExport, false) { HardwareGroupId = groupId })
                using (var dialogs = new Dialogs(d => d.DialogResult = DialogResult.OK))
                {
                    // What is stored holds no clear connection string; the transfer reloads the field and runs it.
                    Assert.DoesNotContain("Password=", (string)_db.Scalar("SELECT Data FROM DBExportField WHERE FieldType = @p0", (int)BRIRARIA.Utils.DBExportFieldsType.DatabaseScript));
                    ExportJobsTests.Call(form, "BtnRefreshClick");
                    ExportJobsTests.Call(form, "BtnTransferClick");
                    Assert.Contains(AppResources.TransferFinishedSuccessfully, string.Join("|", dialogs.Seen));
                }

                // The first field is an in/out time (HHmm), the second what the script returns for the record.
                Assert.Equal("0730,1700", MySql("mgrexport", "SELECT GROUP_CONCAT(Field0 ORDER BY Field0) FROM ClockPunches"));
                Assert.Equal(BRIRARIA.Utils.Common.GetShamsiDate(DateTime.Today.AddHours(7.5)) + "," + BRIRARIA.Utils.Common.GetShamsiDate(DateTime.Today.AddHours(17)),
                    MySql("mgrexport", "SELECT GROUP_CONCAT(Field1 ORDER BY Field1) FROM ClockPunches"));
            }
            finally
            {
                MySql("mysql", "DROP DATABASE mgrexport");
                _db.Scalar("DELETE FROM DBExportField WHERE DBExportId IN (SELECT DBExportId FROM DBExport WHERE HardwareGroupId = @p0)", groupId);
                _db.Scalar("DELETE FROM DBExport WHERE HardwareGroupId = @p0", groupId);
            }
        }
    }
}
