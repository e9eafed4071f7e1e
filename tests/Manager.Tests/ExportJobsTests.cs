/*
 * Drives the manager's export and integration forms as a user would, through reflection, while a
 * Dialogs helper answers every modal form they open and records what each one showed. Get and Call
 * reach private fields and handlers by name, and ConnectTo fills FrmWinKart's connection controls
 * from a connection string; HistoryJobsTests and MonoDifferencesJobsTests bring these helpers in
 * with using static. Each test sets controls in a user's order and invokes a handler. It then
 * checks either the joined dialog texts or the rows written through the shared JobsDatabase. Tests
 * that make a second database create it first and drop it in a finally block, so a failed
 * assertion does not leave it behind.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BRIRARIA.HardwareManager;
using Xunit;

namespace Manager.Tests
{
    /// <summary>
    /// A group's export to a database (FrmExportDatabase): the user picks SQL Server, a
    /// connection, a new table and a field (the field-name dialog), and saves; the export is kept
    /// in EOSDB and the form shows it again when opened. WinKart: the sections a manager user may
    /// watch (filtering) are kept in the WinKart database; a person checked in the I/O approve list
    /// (read from WinKart through the BRIRARIAEntities model) is kept in EOSDB's IOApprovedlist.
    /// </summary>
    [Collection("Manager jobs database")]
    public class ExportJobsTests
    {
        /// <summary>
        /// Supplied by xUnit through the collection attribute. Tests in one collection run one at a
        /// time and see each other's rows, which is why later assertions count only their own cards
        /// or clocks.
        /// </summary>
        private readonly JobsDatabase _db;

        public ExportJobsTests(JobsDatabase db)
        {
            _db = db;
        }

        /// <summary>
        /// Finds an instance field of any access by name and casts it. A misspelled name makes
        /// GetField return null, so the call throws a NullReferenceException instead of failing an
        /// assertion. A wrong type throws an InvalidCastException.
        /// </summary>
        internal static T Get<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

        /// <summary>FrmWinKart's connection fields as a user fills them for a WinKart database.</summary>
        internal static void ConnectTo(FrmWinKart form, string connectionString, string database)
        {
            // The builder splits the fixture's connection string so that each part goes into the
            // control a user would type it into.
            var builder = new System.Data.SqlClient.SqlConnectionStringBuilder(connectionString);
            Get<ComboBox>(form, "server").Text = builder.DataSource;
            // SQL Server authentication is chosen so that the login and password boxes below are
            // the credentials used.
            Get<RadioButton>(form, "useSQLServerAuthentication").Checked = true;
            Get<TextBox>(form, "login").Text = builder.UserID;
            Get<TextBox>(form, "password").Text = builder.Password;
            // The database is typed into the combo's text rather than selected, so the combo's
            // list never has to be filled.
            Get<ComboBox>(form, "databases").Text = database;
        }

        /// <summary>
        /// Invokes a handler by name with the form itself as sender and EventArgs.Empty. A handler
        /// that must see a particular control as sender is invoked directly instead, as the
        /// script-connection step below does with its button.
        /// </summary>
        internal static void Call(object form, string name) =>
            form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, new object[] { form, EventArgs.Empty });

        [Fact]
        public void GroupExportToSqlServerIsSavedAndShownAgain()
        {
            _db.AddClock("Export clock", 41010, true);
            // The export target is another catalog on the same server, made by swapping the
            // catalog name in the fixture's connection string.
            var target = _db.ConnectionString.Replace("EOSDB", "Punches");
            // Every dialog the form raises, including the field-name dialog that btnNewField_Click
            // opens, is accepted with OK.
            using (var form = new FrmExportDatabase())
            using (new Dialogs(d => d.DialogResult = DialogResult.OK))
            {
                var groups = Get<ComboBox>(form, "hardwareGroups");
                // IndexOf gives -1 when no Gate group is listed, and a SelectedIndex of -1 clears
                // the selection rather than throwing.
                groups.SelectedIndex = groups.Items.IndexOf("Gate");
                Get<RadioButton>(form, "msSQLServer").Checked = true;
                var connection = Get<TextBox>(form, "connectionString");
                // The connection string goes in the Tag and a readable server / catalog label in
                // the Text, so both are set.
                connection.Tag = target;
                connection.Text = "127.0.0.1 / Punches";
                Get<CheckBox>(form, "isEnable").Checked = true;
                Get<RadioButton>(form, "newTable").Checked = true;
                Get<TextBox>(form, "newTableName").Text = "ClockPunches";
                // The field-name dialog opened here is accepted, which leaves exactly one field in
                // the list.
                Call(form, "btnNewField_Click");
                Assert.Equal(1, Get<ListBox>(form, "fields").Items.Count);
                // The field as a clock number, its length typed in Persian digits (the numeric box takes them).
                Get<ComboBox>(form, "fieldTypes").SelectedIndex = (int)BRIRARIA.Utils.DBExportFieldsType.ClockNumber;
                Get<TextBox>(form, "clockNumberLength").Text = "۸";

                // Save reports its outcome as a RibbonTabFormSaveState. Any value but Saved fails
                // here, before the database is checked.
                Assert.Equal(RibbonTabFormSaveState.Saved, form.Save());
            }

            // Scalar returns the first row's value only, so this check relies on DBExport holding
            // this one export.
            Assert.Equal("ClockPunches", _db.Scalar("SELECT TableName FROM DBExport"));
            Assert.Equal(1, Convert.ToInt32(_db.Scalar("SELECT COUNT(*) FROM DBExportField")));
            // A new instance loads from the database, so these checks show that the saved export
            // comes back, not that the first form kept its state.
            using (var form = new FrmExportDatabase())
            {
                Assert.True(Get<CheckBox>(form, "isEnable").Checked);
                Assert.True(Get<RadioButton>(form, "msSQLServer").Checked);
                Assert.Equal(1, Get<ListBox>(form, "fields").Items.Count);
            }
        }

        [Fact]
        public void ExportConnectionChecksReportTheConnectionTheyTried()
        {
            // A web service address where nothing answers, typed in web service mode.
            using (var form = new FrmExportDatabase())
            using (var dialogs = new Dialogs(d => d.DialogResult = DialogResult.OK))
            {
                Get<CheckBox>(form, "isEnable").Checked = true;
                // No handler is called here: choosing web service mode and then setting the text
                // is what starts the connection check whose message is asserted.
                Get<RadioButton>(form, "rbWebservice").Checked = true;
                Get<TextBox>(form, "connectionString").Text = "http://127.0.0.1:1/Export.asmx";
                // Seen is joined with | so that Contains matches a message anywhere among the
                // dialogs, including text gathered from a message box's child controls.
                Assert.Contains(AppResources.WebServiceConnectionFaild, string.Join("|", dialogs.Seen));
                Assert.DoesNotContain(AppResources.TestConnectionOKStr, string.Join("|", dialogs.Seen));
            }
            // The script panel's connection, where no server answers, beside a working export connection.
            using (var form = new FrmExportDatabase())
            using (var dialogs = new Dialogs(d => d.DialogResult = d is FrmConnectDB ? DialogResult.Cancel : DialogResult.OK))
            {
                Get<CheckBox>(form, "isEnable").Checked = true;
                Get<RadioButton>(form, "msSQLServer").Checked = true;
                var connection = Get<TextBox>(form, "connectionString");
                // The export connection points at the fixture's own database. The script
                // connection below is therefore the only one that fails.
                connection.Tag = _db.ConnectionString;
                connection.Text = "127.0.0.1 / EOSDB";
                Call(form, "btnNewField_Click");
                Get<ComboBox>(form, "fieldTypes").SelectedIndex = (int)BRIRARIA.Utils.DBExportFieldsType.DatabaseScript;
                Get<RadioButton>(form, "rbDbScriptSQLServer").Checked = true;
                // Port 1 on the loopback address, with a three-second connect timeout, so the
                // failed attempt ends quickly.
                Get<TextBox>(form, "txtDbScriptConnectionstring").Tag = "Data Source=127.0.0.1,1;Initial Catalog=Scripts;User ID=sa;Password=standin;Connect Timeout=3";
                // Invoked directly rather than through Call, so that btnDbScriptCnn, not the form,
                // is the sender the handler receives.
                form.GetType().GetMethod("BtnCreateConnectionStringClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { Get<Button>(form, "btnDbScriptCnn"), EventArgs.Empty });
                Assert.DoesNotContain(AppResources.TestConnectionOKStr, string.Join("|", dialogs.Seen));
                // After the failed script connection the button for creating the dumping table
                // stays disabled.
                Assert.False(Get<Button>(form, "BtnCreateTableDumpingFields").Enabled);
            }
        }

        [Fact]
        public void EtsConnectionTestIsAnsweredByTheServiceAndAWrongPasswordRefused()
        {
            // The ETS time-attendance service stand-in (services.sh) on 127.0.0.1:18084, its user ets-export.
            _db.AddClock("ETS clock", 41011, true);
            // Each call builds a fresh form and a fresh Dialogs, so the second run's Seen holds
            // only that run's messages.
            string Test(string password)
            {
                using (var form = new FrmEtsTimeAttendance())
                using (var dialogs = new Dialogs(d => d.DialogResult = DialogResult.OK))
                {
                    Get<BRIRARIA.Components.IPTextBox>(form, "ipTextBox").IP = "127.0.0.1";
                    Get<TextBox>(form, "txtPortNumber").Text = "18084";
                    Get<TextBox>(form, "txtUserName").Text = "ets-export";
                    Get<TextBox>(form, "txtPassword").Text = password;
                    // The test's outcome reaches the caller only as a dialog message, so the
                    // joined dialog texts are returned for the assertions.
                    Call(form, "btnTestConnection_Click");
                    return string.Join("|", dialogs.Seen);
                }
            }

            // The right password must produce the OK message. A wrong one must produce the service
            // failure message instead.
            Assert.Contains(AppResources.TestConnectionOKStr, Test("Ets-Export-2024"));
            Assert.Contains(AppResources.ServiceConnectionFailed, Test("wrong"));
        }

        [Fact]
        public void WinKartFilteringKeepsTheSectionsAUserMayWatch()
        {
            // CreateDatabase returns the new database's connection string, which Run, ConnectTo
            // and SqlConnection all take.
            var winKart = _db.CreateDatabase("WinKartFilter");
            try
            {
                // CODE is char(30), so a stored '02' comes back padded with spaces; the section
                // read at the end is trimmed for that reason.
                _db.Run(winKart, "CREATE TABLE Section (CODE char(30), NAME nvarchar(50))", "INSERT INTO Section VALUES ('01', 'Office')", "INSERT INTO Section VALUES ('02', 'Workshop')");
                // Uses the password that FirstRunJobsTests changes and then sets back at its end.
                Assert.True(FirstRunJobsTests.Login("admin", "123"));
                using (var form = new FrmWinKart())
                using (var dialogs = new Dialogs(d =>
                {
                    if (d is FrmWinkartFilteringMonitoringSet filter)
                        filter.BeginInvoke(new Action(() =>
                        {
                            var users = Get<ListBox>(filter, "users");
                            // FindStringExact gives -1 when admin is not listed, which clears the
                            // selection.
                            users.SelectedIndex = users.FindStringExact("admin");
                            var sections = Get<CheckedListBox>(filter, "sections");
                            // FindString matches the start of an item's text, so the section is
                            // found by its code.
                            sections.SetItemChecked(sections.FindString("02"), true);
                            Call(filter, "BtnSaveClick");
                            // Close on a modal form ends ShowDialog with Cancel, so FrmWinKart's
                            // handler returns as it would after the user closed the dialog.
                            filter.Close();
                        }));
                    else
                        d.DialogResult = DialogResult.OK;
                }))
                {
                    ConnectTo(form, winKart, "WinKartFilter");
                    Get<CheckBox>(form, "chkActiveFilter").Checked = true;
                    Call(form, "btnFilterSetting_Click");
                    // The success message comes from the save inside the filter dialog. The outer
                    // Dialogs records it from the message box that save opens.
                    Assert.Contains(AppResources.OperationCompletedSuccessfullyStr, string.Join("|", dialogs.Seen));
                }
                // The admin's id from EOSDB is the key under which the filter row is stored in the
                // second database.
                var admin = _db.Scalar("SELECT UserId FROM [User] WHERE UserName = 'admin'");
                using (var db = new System.Data.SqlClient.SqlConnection(winKart))
                {
                    db.Open();
                    // What Sp_GetWinService_FilterMonitoring reads for the service's monitor of this user.
                    Assert.Equal("02", ((string)new System.Data.SqlClient.SqlCommand("SELECT SectionCode FROM WinService_UserList WHERE WinServiceUserId = @p0", db) { Parameters = { new System.Data.SqlClient.SqlParameter("@p0", admin) } }.ExecuteScalar()).Trim());
                }
            }
            finally
            {
                _db.DropDatabase("WinKartFilter");
            }
        }

        [Fact]
        public void IoApproveListKeepsTheCheckedWinKartPerson()
        {
            var winKart = _db.CreateDatabase("WinKartApprove");
            try
            {
                // WinKart's personnel and the procedure its I/O approve list reads them with.
                _db.Run(winKart,
                    "CREATE TABLE Personnel (PerNo nvarchar(10), FullName nvarchar(50), KartNo nvarchar(10), Section nvarchar(30), WorkGroup nvarchar(30), Gender nvarchar(5), SectionId nvarchar(10), WorkGroupId nvarchar(10))",
                    "INSERT INTO Personnel VALUES ('11', 'Sara Amini', '5001', 'Office', 'Day', 'F', '01', '1')",
                    "INSERT INTO Personnel VALUES ('12', 'Reza Karimi', '5002', 'Workshop', 'Night', 'M', '02', '2')",
                    "CREATE PROCEDURE SP_GetPersonInfo AS BEGIN SELECT PerNo, FullName, KartNo, Section, WorkGroup, Gender, SectionId, WorkGroupId FROM Personnel END");
                // A single active service on the loopback address, the list FrmService is built
                // from.
                var services = new System.Collections.Generic.List<BRIRARIA.Utils.Common.ServiceItems> { new BRIRARIA.Utils.Common.ServiceItems { Id = 1, Port = 15960, ServiceName = "WinService", IpAddress = "127.0.0.1", IsActive = true } };
                // Both are declared outside the answer: ready so it can be disposed after the
                // dialog ends, and names to carry the listed personnel out to the assertion.
                Timer ready = null;
                var names = string.Empty;
                using (var monitor = new FrmService(services))
                using (var form = new FrmWinKart())
                using (var dialogs = new Dialogs(d =>
                {
                    if (d is FrmIoApproveListSet approve)
                    {
                        // The list reads WinKart's personnel in its Load (which lets this timer tick first).
                        var people = Get<System.ComponentModel.BindingList<BRIRARIA.DataAccessLayer.Hardware.UiIoApprovedList>>(approve, "_filteredPersonnel");
                        ready = new Timer { Interval = 200 };
                        ready.Tick += (s, e) =>
                        {
                            // Polls every 200 ms until both personnel rows are in. With fewer rows
                            // it returns and waits for the next tick.
                            if (people.Count < 2) return;
                            // Stopped first, so a tick during the save or close cannot run these
                            // steps a second time.
                            ready.Stop();
                            names = string.Join(", ", people.Select(p => p.FullName));
                            // Single throws if card 5001 is missing or listed twice.
                            people.Single(p => p.KartNo == "5001").Checked = true;
                            Call(approve, "btnFilterSetting_Click");
                            approve.Close();
                        };
                        ready.Start();
                    }
                    else
                        d.DialogResult = DialogResult.OK;
                }))
                {
                    // FrmMain's service monitor, which the list refreshes when it closes.
                    BRIRARIA.Utils.Common.FrmService = monitor;
                    ConnectTo(form, winKart, "WinKartApprove");
                    Get<CheckBox>(form, "chkActiveIOApprove").Checked = true;
                    Call(form, "btnIoApproveSetting_Click");
                    // Cleared as soon as the dialog has ended, since the using block disposes this
                    // monitor.
                    BRIRARIA.Utils.Common.FrmService = null;
                    ready?.Dispose();
                    // The approve dialog is the only modal form recorded, so the save inside it
                    // opened no message box.
                    Assert.Single(dialogs.Seen);
                    // The exact string checks the list's order as well, which is not the order the
                    // rows were inserted in.
                    Assert.Equal("Reza Karimi, Sara Amini", names);
                }
                // Card 5001 must be stored with personnel number 11. Trim covers a fixed-width
                // column padding the value.
                Assert.Equal("11", ((string)_db.Scalar("SELECT PerNo FROM IOApprovedlist WHERE CardNumber = '5001'")).Trim());
            }
            finally
            {
                _db.DropDatabase("WinKartApprove");
            }
        }
    }
}
