/*
 * Exercises manager windows end to end: ribbon tab switching, closing the history dialogs, manual
 * transfers in three modes, and the firmware update history search. Each test seeds EOSDB through
 * the shared JobsDatabase and drives the forms by name with Call and Get, while Dialogs answers
 * their modal forms. The transfer tests then check the receiving side: a second database for the
 * Winkart mode, and the services on loopback ports for the other two. Because the class is
 * IDisposable, xUnit calls Dispose after each test, which removes the log rows written since that
 * test's instance was made.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.HardwareManager;
using Xunit;
using static Manager.Tests.ExportJobsTests;

namespace Manager.Tests
{
    /// <summary>
    /// Jobs that stopped where Mono differs from .NET: the ribbon tabs bring their page to the front;
    /// the history windows end their ShowDialog and the main window is usable again; the WinKart
    /// manual transfer writes EOSDB's records into the WinKart database, marks each sent and lists the repeated one;
    /// the ETS manual transfer sends each record of a clock (its grid bound anew when sorted);
    /// the firmware update history search filters the history.
    /// </summary>
    [Collection("Manager jobs database")]
    public class MonoDifferencesJobsTests : IDisposable
    {
        private readonly JobsDatabase _db;
        /// <summary>
        /// Taken when xUnit builds the instance, which it does for each test, so Dispose deletes
        /// only rows from that test onward.
        /// </summary>
        private readonly DateTime _started = DateTime.Now;

        public MonoDifferencesJobsTests(JobsDatabase db)
        {
            _db = db;
        }

        /// <summary>The events these jobs register (the login, the WinKart setting) go again, so that the events viewer's test finds its own only.</summary>
        public void Dispose() => _db.Scalar("DELETE FROM LogHistory WHERE LogDateTime >= @p0", _started);

        [Fact]
        public void TabsBringTheirPageToTheFront()
        {
            using (var main = new FrmMain())
            using (new Dialogs(d => d.DialogResult = DialogResult.OK))
            {
                // Its Load shows the System tab.
                main.Show();
                var ribbon = Get<Ribbon>(main, "ribbonMain");
                // Setting ActiveTab must change ActiveMdiChild. The type checks show that each tab
                // brought up its own page.
                ribbon.ActiveTab = Get<RibbonTab>(main, "ribbonTabHardware");
                Assert.IsType<FrmHardware>(main.ActiveMdiChild);
                ribbon.ActiveTab = Get<RibbonTab>(main, "ribbonTabSystem");
                Assert.IsType<FrmSystem>(main.ActiveMdiChild);
            }
        }

        [Fact]
        public void ClosingTheHistoryWindowsLeavesTheMainWindowEnabled()
        {
            using (var main = new FrmMain())
            using (new Dialogs(d =>
            {
                // The events window by its Close button, the firmware history as by its title bar's close box.
                if (d is FrmShowEvent) Call(d, "BtnCloseClick");
                else if (d is FrmShowFirmwareUpdateHistory) d.Close();
                else d.DialogResult = DialogResult.OK;
            }))
            {
                main.Show();
                // The window opens modally. The call returns only after the answer has closed it,
                // and main.Enabled then shows the main window is usable again.
                Call(main, "RibbonBtnShowEventsClick");
                Assert.True(main.Enabled);
                Call(main, "ribbonBtnShowHardwareUpdateStatus_Click");
                Assert.True(main.Enabled);
            }
        }

        [Fact]
        public void WinKartManualTransferWritesTheRecordsAndListsTheRepeatedOne()
        {
            // AddClock returns the hardware id, which is used here to find the group the clock was
            // placed in.
            var clock = _db.AddClock("Transfer clock", 41018, true);
            var group = Convert.ToInt32(_db.Scalar("SELECT HardwareGroupId FROM Hardware WHERE HardwareId = @p0", clock));
            var winKart = _db.CreateDatabase("WinKartTransfer");
            try
            {
                // WinKart already has card 5001 at 17:02, which the transfer then finds repeated.
                _db.Run(winKart, "CREATE TABLE WinKartRecords (CardNo nvarchar(20), RecordDateTime datetime, IoType int, HardwareId int, HardwareAddress int, HardwareCode int, HardwareName nvarchar(50))");
                using (var db = new SqlConnection(winKart))
                {
                    db.Open();
                    // DateTime.Today.AddHours(17.05) is the same time given to the third record
                    // below, so that record is found repeated.
                    new SqlCommand("INSERT INTO WinKartRecords VALUES ('5001', @p0, 0, 0, 0, 0, '')", db) { Parameters = { new SqlParameter("@p0", DateTime.Today.AddHours(17.05)) } }.ExecuteNonQuery();
                }
                // Kept in another order than their times, so the transfer sends their ids as 2, 1, 3.
                foreach (var record in new[] { Tuple.Create(5002L, 8.1), Tuple.Create(5001L, 7.9), Tuple.Create(5001L, 17.05) })
                    _db.AddRecord(group, clock, record.Item1, DateTime.Today.AddHours(record.Item2), BrirariaClocks.ClockRecord.BuildRawData(record.Item1, DateTime.Today.AddHours(record.Item2), "00", "00"));
                using (var form = new FrmWinKart())
                using (new Dialogs(d => d.DialogResult = DialogResult.OK))
                {
                    ConnectTo(form, winKart, "WinKartTransfer");
                    Get<CheckBox>(form, "active").Checked = true;
                    Assert.Equal(RibbonTabFormSaveState.Saved, form.Save());
                }

                using (var form = new FrmWinKartManualTransfer(AppUtils.ManualTransferMode.Winkart) { HardwareGroupId = group })
                using (var dialogs = new Dialogs(d => d.DialogResult = DialogResult.OK))
                {
                    // Handlers run in a user's order: load, refresh the list, transfer, then open
                    // the repeated records list, which Dialogs records.
                    Call(form, "FrmWinKartManualTransferLoad");
                    Call(form, "BtnRefreshClick");
                    Call(form, "BtnTransferClick");
                    Call(form, "RepeatedRecords_Click");
                    Assert.Contains("WinkartRepeatedRecords", string.Join("|", dialogs.Seen));
                }
                using (var db = new SqlConnection(winKart))
                {
                    db.Open();
                    // Its own cards: other tests' records of the group are transferred too.
                    Assert.Equal(3, Convert.ToInt32(new SqlCommand("SELECT COUNT(*) FROM WinKartRecords WHERE CardNo IN ('5001', '5002')", db).ExecuteScalar()));
                    Assert.Equal(1, Convert.ToInt32(new SqlCommand("SELECT COUNT(*) FROM WinKartRecords WHERE CardNo = '5002'", db).ExecuteScalar()));
                }
                // Each record sent is marked sent, the last one too.
                Assert.Equal(0, Convert.ToInt32(_db.Scalar("SELECT COUNT(*) FROM ClockRecord WHERE HardwareId = @p0 AND WinKartIISP1 = 0", clock)));

                // A transfer cancelled on its first record marks that record at most, not the records it left.
                foreach (var card in new[] { 5003L, 5004L, 5005L })
                    _db.AddRecord(group, clock, card, DateTime.Today.AddHours(card % 10), BrirariaClocks.ClockRecord.BuildRawData(card, DateTime.Today.AddHours(card % 10), "00", "00"));
                // Counts the whole group's unsent rows, including other tests' records, so only
                // the change across the cancelled run is compared.
                int Unsent() => Convert.ToInt32(_db.Scalar("SELECT COUNT(*) FROM ClockRecord WHERE HardwareGroupId = @p0 AND WinKartIISP1 = 0", group));
                // card % 10 gives 3, 4 and 5, so the three new records fall at 03:00, 04:00 and
                // 05:00 today.
                var unsent = Unsent();
                using (var form = new FrmWinKartManualTransfer(AppUtils.ManualTransferMode.Winkart) { HardwareGroupId = group })
                using (new Dialogs(d => d.DialogResult = DialogResult.OK))
                {
                    Call(form, "FrmWinKartManualTransferLoad");
                    Call(form, "BtnRefreshClick");
                    foreach (var label in new[] { "transferCountTSLabel", "RepeatedCountTSLabel" })
                        Get<ToolStripItem>(form, label).TextChanged += (s, e) => Call(form, "BtnCancelClick");
                    Call(form, "BtnTransferClick");
                }
                // At most one record leaves the unsent count, so the new count is unsent - 1 or
                // unsent.
                Assert.InRange(Unsent(), unsent - 1, unsent);
            }
            finally
            {
                _db.DropDatabase("WinKartTransfer");
            }
        }

        [Fact]
        public void EtsManualTransferSendsEachRecordOfItsClock()
        {
            var clock = _db.AddClock("ETS transfer clock", 41023, true);
            var group = Convert.ToInt32(_db.Scalar("SELECT HardwareGroupId FROM Hardware WHERE HardwareId = @p0", clock));
            // Ticks modulo 100000000, times ten, plus 1 or 2, so each run sends cards not kept
            // before. The last digit, 1 or 2, puts the records at 08:00 and 09:00.
            var cards = new[] { 1, 2 }.Select(i => DateTime.Now.Ticks % 100000000 * 10 + i).ToArray();
            foreach (var card in cards)
                _db.AddRecord(group, clock, card, DateTime.Today.AddHours(7 + card % 10), BrirariaClocks.ClockRecord.BuildRawData(card, DateTime.Today.AddHours(7 + card % 10), "00", "00"));
            // Called before the transfer form is built, so its load finds the output settings
            // already saved.
            StoredSecretsTests.SaveGateEtsOutput(false);
            using (var form = new FrmWinKartManualTransfer(AppUtils.ManualTransferMode.EtsTimeAttendance) { HardwareGroupId = group })
            using (new Dialogs(d => d.DialogResult = DialogResult.OK))
            {
                Call(form, "FrmWinKartManualTransferLoad");
                Call(form, "BtnRefreshClick");
                Call(form, "BtnTransferClick");
            }
            using (var client = new System.Net.WebClient { Credentials = new System.Net.NetworkCredential("ets-export", "Ets-Export-2024") })
            {
                // The service's kept records are read with the same user the connection test used.
                // Each card must appear with its time and hardware code.
                var kept = client.DownloadString("http://127.0.0.1:18084/api/Records");
                foreach (var card in cards)
                    Assert.Contains($"\"CardNo\":\"{card}\",\"DateTime\":\"{DateTime.Today.AddHours(7 + card % 10):yyyy-MM-dd HH:mm:ss}\",\"IoType\":0,\"HardwareCode\":23", kept);
            }
        }

        [Fact]
        public void ChargonTransferSendsEachRecordAndReportsARefusedOne()
        {
            // A PW1500 clock (its record rebuilt from the clock's fields) in a group of its own, whose web API is the stand-in on 18082.
            var clock = _db.AddClock("Chargon clock", 41024, true);
            _db.Run(_db.ConnectionString, "INSERT INTO HardwareGroup (HardwareGroupName, IsForHardware) VALUES ('Chargon', 1)");
            var group = Convert.ToInt32(_db.Scalar("SELECT HardwareGroupId FROM HardwareGroup WHERE HardwareGroupName = 'Chargon'"));
            // The clock moves into its own group and becomes a PulsePw1500, so the transfer for
            // this group sends only this record.
            _db.Scalar("UPDATE Hardware SET HardwareGroupId = @p0, HardwareType = @p1 WHERE HardwareId = @p2", group, (int)BRIRARIA.DataAccessLayer.Hardware.HardwareTypes.PulsePw1500, clock);
            _db.Scalar("INSERT INTO WebApiConfig (HardwareGroupId, TokenUrl, PostDataApiUrl, UserName, Password, Scope, IsActive) VALUES (@p0, 'http://127.0.0.1:18082/connect/token', 'http://127.0.0.1:18082/api/records', 'hardware-manager', @p1, 'records', 1)",
                group, BRIRARIA.Utils.Crypto.RijndaelEncrypt("Clock-Export-2024", "BRIRARIA.HardwareManager" + "hardware-manager"));
            // 500000000 plus fewer than eight digits of ticks gives nine digits at most.
            // ToString("D10") below therefore pads the card with one leading zero.
            var card = 500000000 + DateTime.Now.Ticks % 100000000;
            var time = DateTime.Today.AddHours(14.5);
            _db.AddRecord(group, clock, card, time, $"{card},0,0,0,9");
            string Transfer()
            {
                using (var form = new FrmWinKartManualTransfer(AppUtils.ManualTransferMode.Chargon) { HardwareGroupId = group })
                using (var dialogs = new Dialogs(d => d.DialogResult = DialogResult.OK))
                {
                    Call(form, "FrmWinKartManualTransferLoad");
                    Call(form, "BtnRefreshClick");
                    Call(form, "BtnTransferClick");
                    return string.Join("|", dialogs.Seen);
                }
            }
            // The current culture is saved here and restored in finally, so later tests run under
            // the original one.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // On a machine that writes its dates otherwise (Finnish: 2026.12.17 14.30.00).
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fi-FI");
                Assert.Contains(AppResources.TransferFinishedSuccessfully, Transfer());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            // A token is obtained with the group's own configuration, since reading the kept
            // records needs a bearer token.
            var api = new WebApiHelper.Dalnotro.WebApiHelper_Dalnotro { HardwareGroupsId = group };
            api.Load(_db.ConnectionString);
            api.GetToken();
            using (var client = new System.Net.WebClient())
            {
                client.Headers[System.Net.HttpRequestHeader.Authorization] = "Bearer " + api.ApiTokenResponse.access_token;
                var kept = client.DownloadString("http://127.0.0.1:18082/api/records");
                // The time must be written with slashes and colons under any culture, which the
                // fi-FI run checks.
                Assert.Contains($"\"CardNo\":\"{card}\",\"Time\":\"{time:yyyy'/'MM'/'dd HH':'mm':'ss}\"", kept);
                // The rebuilt raw data keeps the afternoon hour.
                Assert.Contains(card.ToString("D10") + time.ToString("MMddHHmm"), kept);
            }

            // A record that the web API refuses (no such address) ends the transfer with an error.
            _db.Scalar("UPDATE WebApiConfig SET PostDataApiUrl = 'http://127.0.0.1:18082/api/none' WHERE HardwareGroupId = @p0", group);
            // Same record, but the address now refused, so the transfer must report an error
            // rather than success.
            Assert.Contains(AppResources.TransferFinishedWithError, Transfer());
            // Deleting the group means the lookup by name above finds a single Chargon group on
            // the next run.
            using (var eosdb = new BRIRARIA.DataAccessLayer.Hardware.EOSDB(_db.ConnectionString, false))
                eosdb.DeleteHardwareGroup(group);
        }

        [Fact]
        public void FirmwareUpdateHistorySearchFindsTodaysUpdate()
        {
            var clock = _db.AddClock("Firmware clock", 41019, true);
            _db.Run(_db.ConnectionString, "INSERT INTO HardwareUpdateSetting (HardwareTypesName, UpdateStartTime, UpdateEndTime, HardwareSelectedCount, UpdateFileName, LastFirmwareVersion, Status, MultiServiceSettingId) VALUES ('St300', '01:00', '05:00', 1, 'st300.bin', 12, 1, 1)");
            // Two history rows: today's with status true and one from ten days ago with status
            // false.
            foreach (var days in new[] { 0, -10 })
                _db.Scalar("INSERT INTO HardwareUpdateSetting_Detail_History (UsedFirmwareVersion, LastUpdateDateTime, Status, HardwareUpdateSetting_Id, HardwareId) SELECT 12, @p0, @p1, MAX(Id), @p2 FROM HardwareUpdateSetting",
                    DateTime.Now.AddDays(days), days == 0, clock);
            // today's update has no firmware version recorded (the column is nullable)
            _db.Scalar("UPDATE HardwareUpdateSetting_Detail_History SET UsedFirmwareVersion = NULL WHERE Status = 1 AND HardwareId = @p0", clock);
            using (var form = new FrmShowFirmwareUpdateHistory())
            using (var dialogs = new Dialogs(d => d.DialogResult = DialogResult.OK))
            {
                Call(form, "FrmShowFirmwareUpdateHistoryLoad");
                Call(form, "SearchButton_Click");
                // No dialog opened, so the null firmware version raised no error message during
                // load or search.
                Assert.Empty(dialogs.Seen);
                // One row: the search finds today's update and not the one from ten days ago.
                Assert.Equal("1", Get<Label>(form, "lblRecordCount").Text);
                // The true status of today's update is shown as the text OK.
                Assert.Equal("OK", Get<DataGridView>(form, "dgShowFirmwareUpdateHistories").Rows[0].Cells["Status"].Value);
            }
        }
    }
}
