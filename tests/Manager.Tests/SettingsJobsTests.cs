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
            _db.Run(_db.ConnectionString, "IF NOT EXISTS (SELECT * FROM HardwareGroup WHERE HardwareGroupName = 'Gate') INSERT INTO HardwareGroup (HardwareGroupName, IsForHardware) VALUES ('Gate', 1)");
            DALUtils.ApplicationUserType = UserType.Permitted;
            using (var form = new FrmSettings(false))
            using (var dialogs = new Dialogs(d =>
            {
                switch (d)
                {
                    case FrmSmsConfig sms:
                        Get<ComboBox>(sms, "cmbChooseTitle").SelectedIndex = 0;
                        Get<CheckBox>(sms, "chkSendInputSms").Checked = true;
                        sms.BeginInvoke(new Action(() => Call(sms, "btnOk_Click")));
                        break;
                    case FrmPushDataSettings push:
                        push.BeginInvoke(new Action(() =>
                        {
                            Get<ComboBox>(push, "cmbServiceList").SelectedIndex = 0;
                            Get<CheckBox>(push, "chkStFace122").Checked = true;
                            Get<TextBox>(push, "txtStFace122Port").Text = "9922";
                            Call(push, "btnOk_Click");
                            push.Close();
                        }));
                        break;
                    case frmClienteleSettings clientele:
                        clientele.BeginInvoke(new Action(() =>
                        {
                            var groups = Get<ComboBox>(clientele, "hardwareGroups");
                            groups.SelectedIndex = groups.FindStringExact("Gate");
                            Get<TextBox>(clientele, "txtProviderAddress").Text = "http://127.0.0.1:18081/ClienteleService.asmx";
                            Call(clientele, "btnTestConnection_Click");
                            Call(clientele, "btnOk_Click");
                        }));
                        break;
                    default:
                        d.DialogResult = DialogResult.OK;
                        break;
                }
            }))
            {
                Assert.True(Get<Button>(form, "btnPushDataSetting").Enabled);
                Assert.False(Get<Button>(form, "btnClienteleSettings").Enabled);
                Call(form, "btnSendSmsConfig_Click");
                Call(form, "btnPushDataSetting_Click");
                Call(form, "btnClienteleSettings_Click");
                Assert.Contains(AppResources.OperationCompletedSuccessfullyStr, dialogs.Seen.Last());
            }

            Assert.Contains("[Name]", (string)_db.Scalar("SELECT TitleInput FROM SmsConfig"));
            Assert.True(Convert.ToBoolean(_db.Scalar("SELECT IsActiveInput FROM SmsConfig")));
            Assert.Contains("Face122:True:9922", (string)_db.Scalar("SELECT ClockPushDatas FROM MultiServiceSetting WHERE Id = 1"));
            Assert.Equal("http://127.0.0.1:18081/ClienteleService.asmx", _db.Scalar("SELECT c.ProviderAddress FROM ClienteleSetting c JOIN HardwareGroup g ON g.HardwareGroupId = c.HardwareGroupId WHERE g.HardwareGroupName = 'Gate'"));
        }
    }
}
