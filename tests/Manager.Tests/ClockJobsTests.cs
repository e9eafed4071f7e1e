/*
 * Drives the manager's WinForms forms in process against the shared jobs database and checks what
 * they store. The first test makes a group and adds a clock to it through the details form. It
 * then edits the clock, changes the clock's type behind the form and deletes the group, reading
 * the rows back with EOSDB contexts or plain SQL after each step. The second test imports three
 * clocks through the main form's ribbon command from a WinKart database it builds itself. The
 * callback given to Dialogs answers each dialog by its type, and Click posts handlers that close a
 * modal dialog.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.Components;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.HardwareManager;
using Xunit;
using static Manager.Tests.ExportJobsTests;

namespace Manager.Tests
{
    /// <summary>
    /// Clocks (the Hardware tab): a hardware group made in FrmHardwareGroups; a clock added to it in
    /// FrmHardwareDetails with its type and its TCP/IP connection (address taken from the network modules'
    /// address book, port and timeouts from the advanced settings, a read schedule); the clock
    /// edited (its gate endpoint from the IP address dialog) and disabled (the Active box); and
    /// deleted, as the code deletes clocks: with their group.
    /// </summary>
    [Collection("Manager jobs database")]
    public class ClockJobsTests
    {
        /// <summary>
        /// The shared jobs database, handed in through the collection. The tests use only its
        /// ConnectionString, Scalar, Run, CreateDatabase and DropDatabase.
        /// </summary>
        private readonly JobsDatabase _db;

        public ClockJobsTests(JobsDatabase db)
        {
            _db = db;
        }

        /// <summary>
        /// BeginInvoke posts the handler to the form's message queue instead of running it now. It
        /// then runs after the dialog is showing modally, so its OK button can close the dialog.
        /// </summary>
        private static void Click(Form form, string handler) => form.BeginInvoke(new Action(() => Call(form, handler)));

        [Fact]
        public void ClockIsAddedEditedDisabledAndDeletedWithItsGroup()
        {
            // Set before any form opens; the New mode of the IP address dialog used below is for
            // administrators.
            DALUtils.ApplicationUserType = UserType.Administrator;
            using (var groups = new FrmHardwareGroups())
            using (new Dialogs(d => { d.Controls.OfType<TextBox>().First().Text = "Hall"; d.DialogResult = DialogResult.OK; }))
            {
                // btnNew_Click raises the dialog answered above with the name Hall, and
                // btnOk_Click then saves the group list.
                Call(groups, "btnNew_Click");
                Call(groups, "btnOk_Click");
            }

            // Network modules in address-book mode (broadcast mode would leave this machine).
            var settings = (ApplicationSettingsBase)typeof(AppUtils).Assembly.GetType("BRIRARIA.HardwareManager.Properties.Settings").GetProperty("Default").GetValue(null);
            // Written to the manager's settings object, which is found by name in the manager's
            // assembly, before the details form opens.
            settings["NMAccessMode"] = 1;
            int id;
            using (var form = new FrmHardwareDetails())
            using (var dialogs = new Dialogs(d =>
            {
                switch (d)
                {
                    // A posted action drives the modules dialog: it picks access mode index 1,
                    // adds an entry with btnAdd_Click, selects the last row of the list, where
                    // that entry is expected, and confirms.
                    case FrmActiveNetworkModules modules:
                        modules.BeginInvoke(new Action(() =>
                        {
                            Get<ComboBox>(modules, "accessMode").SelectedIndex = 1;
                            Call(modules, "btnAdd_Click");
                            var list = Get<ListView>(modules, "activeModules");
                            list.Items[list.Items.Count - 1].Selected = true;
                            Call(modules, "btnOk_Click");
                        }));
                        break;
                    case FrmIPAddress relay when relay.Text == AppResources.ClockDeviceConfigInfo:
                        relay.G4Device_IpAddress = "127.0.0.1";
                        relay.G4Device_Port = 41022;
                        relay.rbStShine.Checked = true;
                        Click(relay, "btnOk_Click");
                        break;
                    case FrmIPAddress ip:
                        // The dialog's Edit mode parses a service number that the address book has
                        // none of, and refuses; its New mode (administrators) takes the address.
                        Get<RadioButton>(ip, "rbNew").Checked = true;
                        // This is the address the ipAddress box must show once the modules dialog
                        // has closed.
                        ip.IPAddressWinService = "127.0.0.1";
                        Get<TextBox>(ip, "txtWinServiceAlias").Text = "Module 1";
                        Click(ip, "btnOk_Click");
                        break;
                    // Port 41020 here and the read timeout 4000 below come back on the saved
                    // TCPIPConnection.
                    case FrmCIpAdvancedSettings advanced:
                        advanced.PortNumber = 41020;
                        advanced.DialogResult = DialogResult.OK;
                        break;
                    case FrmConnectionAdvancedSettings timing:
                        timing.ReadTimeout = 4000;
                        timing.DialogResult = DialogResult.OK;
                        break;
                    case FrmSchedule schedule:
                        Get<TextBox>(schedule, "scheduleName").Text = "Night read";
                        Get<MaskedTextBox>(schedule, "startTime").Text = "02:00";
                        Click(schedule, "BtnOkClick");
                        break;
                    // Any other dialog, such as a confirmation question, is answered Yes.
                    default:
                        d.DialogResult = DialogResult.Yes;
                        break;
                }
            }))
            {
                // Show followed by DoEvents lets Load and the queued messages run, so the combo
                // boxes are filled before the test reads them.
                form.Show();
                Application.DoEvents();
                var group = Get<ComboBox>(form, "hardwareGroups");
                group.SelectedIndex = group.Items.IndexOf("Hall");
                Get<TextBox>(form, "hardwareName").Text = "Door 1";
                // Each type is listed once, none of the vendor types (Hysoon110 to EClock_E512) that this licence lacks.
                var types = Get<ComboBox>(form, "hardwareType").Items.Cast<string>().Select(t => (HardwareTypes)Enum.Parse(typeof(HardwareTypes), t)).ToList();
                // Comparing the list with its Distinct form fails on any entry that appears twice.
                Assert.Equal(types.Distinct(), types);
                Assert.DoesNotContain(types, t => t >= HardwareTypes.Hysoon110 && t <= HardwareTypes.EClock_E512);
                // A type from 12 on, listed after the hidden ones.
                Get<ComboBox>(form, "hardwareType").SelectedItem = "St300";
                Call(form, "BtnShowActiveNetworkModulesClick");
                // The assertion message lists what Dialogs has seen, so a failure shows whether
                // the modules dialog appeared at all.
                Assert.True("127.0.0.1" == Get<IPTextBox>(form, "ipAddress").IP, string.Join("|", dialogs.Seen));
                Call(form, "BtnAdvancedIpSettingsClick");
                Call(form, "BtnAdvancedSettingsClick");
                Get<CheckBox>(form, "scheduled").Checked = true;
                Call(form, "BtnNewScheduleClick");
                // Reached by its DNS name, with a relay clock (its endpoint from the IP address dialog).
                Get<CheckBox>(form, "chkDns").Checked = true;
                Get<TextBox>(form, "txtDnsAddress").Text = "localhost";
                Get<ComboBox>(form, "cmbRelayType").SelectedIndex = 2;
                Call(form, "btnChooseG4Device_Click");
                Get<CheckBox>(form, "active").Checked = true;
                // Save must report Saved. The clock is then found again in the database by its
                // name, and its id is taken from that row.
                Assert.Equal(RibbonTabFormSaveState.Saved, form.Save());
                id = form.HardwareId;
            }

            using (var eosdb = new EOSDB(_db.ConnectionString, false))
            {
                var clock = eosdb.Hardwares.Single(h => h.HardwareName == "Door 1");
                id = clock.HardwareId;
                Assert.True(clock.IsActive);
                Assert.Equal(HardwareTypes.St300, clock.HardwareType);
                Assert.Equal("Hall", clock.HardwareGroup.HardwareGroupName);
                var connection = (TCPIPConnection)clock.Connections.Single();
                Assert.Equal(("127.0.0.1", 41020, 4000), (connection.IPAddress, connection.PortNumber, connection.ReadTimeout));
                Assert.Equal(("localhost", "127.0.0.1:0", 41022), (connection.DnsAddress, connection.G4Device_IpAdress, connection.G4Device_Port));
                Assert.Equal("Night read", clock.ReadSchedules.Single().ScheduleName);
            }

            using (var form = new FrmHardwareDetails())
            using (new Dialogs(d =>
            {
                if (d is FrmIPAddress ip)
                {
                    ip.G4Device_IpAddress = "127.0.0.1";
                    ip.G4Device_Port = 41021;
                    ip.rbStPro.Checked = true;
                    Click(ip, "btnOk_Click");
                }
                else
                    d.DialogResult = DialogResult.Yes; // the address is also another test clock's: go on
            }))
            {
                // SetHardware loads the saved clock into the form before Show, so the form opens
                // on that clock.
                form.SetHardware(id);
                form.Show();
                Application.DoEvents();
                Assert.Equal("127.0.0.1", Get<IPTextBox>(form, "ipAddress").IP);
                Assert.Equal("St300", Get<ComboBox>(form, "hardwareType").Text);
                Get<TextBox>(form, "hardwareName").Text = "Door 1 east";
                Get<ComboBox>(form, "cmbRelayType").SelectedIndex = 2;
                Get<CheckBox>(form, "chkHasG4Device").Checked = true;
                Call(form, "btnChooseG4Device_Click");
                // Clearing Active stores IsActive as false, and the type stays St300.
                Get<CheckBox>(form, "active").Checked = false;
                Assert.Equal(RibbonTabFormSaveState.Saved, form.Save());
            }

            using (var eosdb = new EOSDB(_db.ConnectionString, false))
            {
                var clock = eosdb.GetHardware(id);
                Assert.Equal(("Door 1 east", false, 2, HardwareTypes.St300), (clock.HardwareName, clock.IsActive, clock.RelayType, clock.HardwareType));
                var connection = (TCPIPConnection)clock.Connections.Single();
                Assert.Equal(("127.0.0.1", 41020, "127.0.0.1:1", 41021), (connection.IPAddress, connection.PortNumber, connection.G4Device_IpAdress, connection.G4Device_Port));
            }

            // A type the licence hides (EClock_E500, as a licensed site stores it) opens with none selected and is kept when saved.
            _db.Scalar("UPDATE Hardware SET HardwareType = @p0 WHERE HardwareId = @p1", (int)HardwareTypes.EClock_E500, id);
            using (var form = new FrmHardwareDetails())
            using (new Dialogs(d => d.DialogResult = DialogResult.Yes))
            {
                form.SetHardware(id);
                form.Show();
                Application.DoEvents();
                // The stored type is missing from the list, so nothing is selected. Save still
                // succeeds and leaves HardwareType as it was, as the next query shows.
                Assert.Equal(-1, Get<ComboBox>(form, "hardwareType").SelectedIndex);
                Assert.Equal(RibbonTabFormSaveState.Saved, form.Save());
            }
            Assert.Equal((int)HardwareTypes.EClock_E500, Convert.ToInt32(_db.Scalar("SELECT HardwareType FROM Hardware WHERE HardwareId = @p0", id)));

            using (var groups = new FrmHardwareGroups())
            using (new Dialogs(d => d.DialogResult = DialogResult.Yes))
            {
                // The counts below check that the clock, its connection and its read schedule rows
                // are removed along with the group.
                Get<ListBox>(groups, "hardwareGroups").SelectedItem = "Hall";
                Call(groups, "btnDelete_Click");
                Call(groups, "btnOk_Click");
            }
            Assert.Equal(0, Convert.ToInt32(_db.Scalar("SELECT COUNT(*) FROM Hardware WHERE HardwareId = @p0", id)));
            Assert.Equal(0, Convert.ToInt32(_db.Scalar("SELECT COUNT(*) FROM Connection WHERE HardwareId = @p0", id)));
            Assert.Equal(0, Convert.ToInt32(_db.Scalar("SELECT COUNT(*) FROM HardwareReadSchedule WHERE HardwareId = @p0", id)));
            Assert.Equal(0, Convert.ToInt32(_db.Scalar("SELECT COUNT(*) FROM HardwareGroup WHERE HardwareGroupName = 'Hall'")));
        }

        [Fact]
        public void ClocksAreImportedFromAWinKartDatabaseIntoThePickedGroup()
        {
            // A database of its own for the import, dropped in the finally block even when an
            // assertion fails.
            var winKart = _db.CreateDatabase("WinKartImport");
            try
            {
                // WinKart's clock lines (Coms) and clocks (Clocks): one with no port number, one network clock (WinKart type 2: Face120), one on COM3 (type 0: Clock).
                _db.Run(winKart,
                    "CREATE TABLE Coms (CODE numeric(5,0), NAME nvarchar(50), COMNO nvarchar(50), BAUDRATE nvarchar(10), ISRS_232 int, PHONE nvarchar(20), ISACTIVE numeric(1,0), ClockType nvarchar(5), Port nvarchar(10))",
                    "CREATE TABLE Clocks (CODE numeric(5,0), MACHINENO int)",
                    "INSERT INTO Coms VALUES (70, 'Annex', NULL, NULL, 0, '', 1, '0', '')",
                    "INSERT INTO Coms VALUES (71, 'Store', '127.0.0.1', NULL, 2, '', 1, '2', '41030')",
                    "INSERT INTO Coms VALUES (72, 'Yard', '3', '19200', 0, '', 0, '0', '')",
                    "INSERT INTO Clocks VALUES (71, 5)");
                // The target group exists before the import starts, so the picker dialog can find
                // Imported in its list.
                using (var eosdb = new EOSDB(_db.ConnectionString, false))
                {
                    eosdb.HardwareGroups.InsertOnSubmit(new HardwareGroup { HardwareGroupName = "Imported", IsForHardware = true });
                    eosdb.SubmitChanges();
                }

                // A WinForms timer ticks on the UI thread. It is created once the import form
                // appears and is held here so it can be disposed after the command returns.
                Timer import = null;
                using (var main = new FrmMain())
                using (var dialogs = new Dialogs(d =>
                {
                    switch (d)
                    {
                        case FrmConnectDB connect:
                            // The connection dialog is pointed at the server from the WinKart
                            // database's connection string and given an SQL login and that
                            // database's name.
                            Get<ComboBox>(connect, "server").Text = new System.Data.SqlClient.SqlConnectionStringBuilder(winKart).DataSource;
                            Get<RadioButton>(connect, "useSQLServerAuthentication").Checked = true;
                            Get<TextBox>(connect, "login").Text = "sa";
                            Get<TextBox>(connect, "password").Text = "standin";
                            Get<ComboBox>(connect, "databases").Text = "WinKartImport";
                            connect.DialogResult = DialogResult.OK;
                            break;
                        case FrmImportClocksFromWinkart form:
                            // The form reads WinKart's clocks in its Load, behind the connection dialog.
                            var grid = Get<DataGridView>(form, "ClocksDataGridView");
                            import = new Timer { Interval = 200 };
                            import.Tick += (s, e) =>
                            {
                                // The timer waits until the grid has rows and the connection
                                // dialog has closed, then stops so the import runs only once.
                                if (grid.Rows.Count == 0 || Application.OpenForms.OfType<FrmConnectDB>().Any()) return;
                                import.Stop();
                                // Adding all rows and then importing raises the group picker,
                                // which the default case answers.
                                Call(form, "AddAllButtonClick");
                                Call(form, "ImportButtonClick");
                            };
                            import.Start();
                            break;
                        default:
                            // The hardware group picked from the list.
                            var groups = d.Controls.OfType<ComboBox>().Single();
                            groups.SelectedIndex = groups.Items.IndexOf("Imported");
                            d.DialogResult = DialogResult.OK;
                            break;
                    }
                }))
                {
                    Call(main, "RibbonBtnImportFromWinKartClick");
                    import?.Dispose();
                    // Exactly three dialogs are expected: the connection dialog, the import form
                    // and the group picker.
                    Assert.True(dialogs.Seen.Count == 3, string.Join("|", dialogs.Seen));
                }

                using (var eosdb = new EOSDB(_db.ConnectionString, false))
                {
                    // Ordering by HardwareCode is expected to follow the WinKart codes 70, 71 and
                    // 72. For Store, MACHINENO 5 becomes Address, COMNO and Port become IP address
                    // and port 41030, and WinKart type 2 becomes Face120. For Yard, COMNO 3 and
                    // BAUDRATE 19200 become a serial port and baud rate, and ISACTIVE 0 leaves it
                    // inactive.
                    var clocks = eosdb.Hardwares.Where(h => h.HardwareGroup.HardwareGroupName == "Imported").OrderBy(h => h.HardwareCode).ToList();
                    Assert.Equal(new[] { "Annex", "Store", "Yard" }, clocks.Select(h => h.HardwareName));
                    var store = (TCPIPConnection)clocks[1].Connections.Single();
                    Assert.Equal(("127.0.0.1", 41030, 5, true, HardwareTypes.Face120), (store.IPAddress, store.PortNumber, clocks[1].Address, clocks[1].IsActive, clocks[1].HardwareType));
                    var yard = (SerialConnection)clocks[2].Connections.Single();
                    Assert.Equal((3, 19200, false, HardwareTypes.Clock), (yard.PortNumber, yard.BaudRate, clocks[2].IsActive, clocks[2].HardwareType));
                }
                using (var eosdb = new EOSDB(_db.ConnectionString, false))
                {
                    // The other jobs' monitor lists every clock of the service: the imported ones go with their group.
                    eosdb.DeleteHardwareGroup(eosdb.HardwareGroups.Single(g => g.HardwareGroupName == "Imported").HardwareGroupId);
                }
            }
            finally
            {
                _db.DropDatabase("WinKartImport");
            }
        }
    }
}
