/*
 * Two tests on FrmSettings. The first calls three button handlers under one Dialogs handler that
 * switches on the dialog's type, fills in that dialog's fields and saves it. It then checks the
 * SmsConfig, MultiServiceSetting and ClienteleSetting rows. The second runs the connection wizards
 * once with an answer and once cancelled, and checks that the cancel keeps the connection strings
 * chosen the first time. Get and Call come from ExportJobsTests.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.HardwareManager;
using Xunit;
using static Manager.Tests.ExportJobsTests;

namespace Manager.Tests
{
    /// <summary>
    /// The dialogs of the application settings (FrmSettings) that save something: the SMS texts,
    /// the push-data ports of a service (a Permitted user's button), and the clientele settings
    /// of a group (its button follows the licence's clientele feature, off here; the dialog is
    /// run from its handler, its provider test answered by the clientele provider stand-in).
    /// </summary>
    [Collection("Manager jobs database")]
    public class SettingsJobsTests
    {
        private readonly JobsDatabase _db;

        public SettingsJobsTests(JobsDatabase db)
        {
            _db = db;
        }

        [Fact]
        public void SmsTextsPushPortsAndClienteleSettingsAreSaved()
        {
            // IF NOT EXISTS keeps a single Gate group, because the shared database may already
            // hold one from another test.
            _db.Run(_db.ConnectionString, "IF NOT EXISTS (SELECT * FROM HardwareGroup WHERE HardwareGroupName = 'Gate') INSERT INTO HardwareGroup (HardwareGroupName, IsForHardware) VALUES ('Gate', 1)");
            // A second service whose push data is not stored yet.
            _db.Run(_db.ConnectionString, "INSERT INTO MultiServiceSetting (Id, ServiceName, Port, IpAddress, IsActive, AliasName, PersistUpdate) VALUES (2, 'WinService2', 15961, '127.0.0.1', 0, 'Second', GETDATE())");
            DALUtils.ApplicationUserType = UserType.Permitted;
            // Every service listed, as an administrator's login leaves it.
            DALUtils.ValidServiceId = -1;
            using (var form = new FrmSettings(false))
            using (var dialogs = new Dialogs(d =>
            {
                // One handler serves every dialog that opens, and the pattern matching picks the
                // branch by the dialog's concrete type.
                switch (d)
                {
                    case FrmSmsConfig sms:
                        Get<ComboBox>(sms, "cmbChooseTitle").SelectedIndex = 0;
                        Get<CheckBox>(sms, "chkSendInputSms").Checked = true;
                        // The click is queued with BeginInvoke, so it runs from the dialog's own
                        // message loop rather than inside the handler.
                        sms.BeginInvoke(new Action(() => Call(sms, "btnOk_Click")));
                        break;
                    case FrmPushDataSettings push:
                        push.BeginInvoke(new Action(() =>
                        {
                            var services = Get<ComboBox>(push, "cmbServiceList");
                            // FindIndex gives -1 when no listed service has that Id, and the
                            // selection is then cleared.
                            Action<int> pick = id => services.SelectedIndex = services.Items.Cast<MultiServiceSetting>().ToList().FindIndex(s => s.Id == id);
                            pick(1);
                            Get<CheckBox>(push, "chkStFace122").Checked = true;
                            Get<TextBox>(push, "txtStFace122Port").Text = "9922";
                            Call(push, "btnOk_Click");
                            // Service 1 shown again, then the second service saved as it is shown.
                            pick(1);
                            // Saving service 2 as displayed is expected to give
                            // "Face122:False:5006", while service 1 keeps "Face122:True:9922".
                            pick(2);
                            Call(push, "btnOk_Click");
                            // No DialogResult is set in this branch, so the dialog is closed
                            // explicitly.
                            push.Close();
                        }));
                        break;
                    case frmClienteleSettings clientele:
                        clientele.BeginInvoke(new Action(() =>
                        {
                            var groups = Get<ComboBox>(clientele, "hardwareGroups");
                            // FindStringExact returns -1 if Gate is missing, which leaves no group
                            // selected.
                            groups.SelectedIndex = groups.FindStringExact("Gate");
                            Get<TextBox>(clientele, "txtProviderAddress").Text = "http://127.0.0.1:18081/ClienteleService.asmx";
                            Call(clientele, "btnTestConnection_Click");
                            Call(clientele, "btnOk_Click");
                        }));
                        break;
                    default:
                        // Every other dialog, such as a message box, is accepted with OK.
                        d.DialogResult = DialogResult.OK;
                        break;
                }
            }))
            {
                Assert.True(Get<Button>(form, "btnPushDataSetting").Enabled);
                // The button is disabled, but its handler is still called directly below, so the
                // dialog runs anyway.
                Assert.False(Get<Button>(form, "btnClienteleSettings").Enabled);
                Call(form, "btnSendSmsConfig_Click");
                Call(form, "btnPushDataSetting_Click");
                Call(form, "btnClienteleSettings_Click");
                // The final text recorded by Dialogs must hold the success message.
                Assert.Contains(AppResources.OperationCompletedSuccessfullyStr, dialogs.Seen.Last());
            }

            Assert.Contains("[Name]", (string)_db.Scalar("SELECT TitleInput FROM SmsConfig"));
            Assert.True(Convert.ToBoolean(_db.Scalar("SELECT IsActiveInput FROM SmsConfig")));
            Assert.Contains("Face122:True:9922", (string)_db.Scalar("SELECT ClockPushDatas FROM MultiServiceSetting WHERE Id = 1"));
            var second = (string)_db.Scalar("SELECT ClockPushDatas FROM MultiServiceSetting WHERE Id = 2");
            // Service 2 is deleted before its assertion, so a failing assertion does not leave the
            // extra row behind.
            _db.Run(_db.ConnectionString, "DELETE FROM MultiServiceSetting WHERE Id = 2");
            Assert.Contains("Face122:False:5006", second);
            Assert.Equal("http://127.0.0.1:18081/ClienteleService.asmx", _db.Scalar("SELECT c.ProviderAddress FROM ClienteleSetting c JOIN HardwareGroup g ON g.HardwareGroupId = c.HardwareGroupId WHERE g.HardwareGroupName = 'Gate'"));
        }

        [Fact]
        public void CancelledConnectionWizardKeepsTheChosenConnection()
        {
            // The flag switches the handler between answering the wizard and cancelling it.
            var choose = true;
            using (var form = new FrmSettings(false))
            using (new Dialogs(d =>
            {
                // The wizard (FrmConnectDB) answered with a server and database, or cancelled.
                if (choose)
                {
                    Get<ComboBox>(d, "server").Text = "users-host";
                    Get<ComboBox>(d, "databases").Text = "Users";
                }
                d.DialogResult = choose ? DialogResult.OK : DialogResult.Cancel;
            }))
            {
                Call(form, "BtnConnectionWizardClick");
                Call(form, "btnConnectionWizardParking_Click");
                choose = false;
                // The second round cancels both wizards, and the assertions require the users-host
                // values from the first round to remain.
                Call(form, "BtnConnectionWizardClick");
                Call(form, "btnConnectionWizardParking_Click");
                Assert.Contains("users-host", Get<string>(form, "_userDataConnectionString"));
                Assert.Contains("users-host", Get<string>(form, "_parkingConnectionString"));
            }
        }
    }
}
