using System;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using BRIRARIA.Hardware.WinService;
using BRIRARIA.HardwareManager;
using BRIRARIA.HardwareManager.CommonDialogs;
using BRIRARIA.Utils;
using EtsTimeAttendanceExport;
using WebApiHelper.Dalnotro;
using Xunit;
using static Manager.Tests.FirstRunJobsTests;

namespace Manager.Tests
{
    /// <summary>
    /// A secret the manager stores encrypted is read back, under the same key, by the code that
    /// uses it: the service's database connection (by the service, and from the database copy that
    /// Define server settings keeps), the WinKart, web API and ETS passwords, a clock's login
    /// password and the exported database settings file.
    /// </summary>
    [Collection("Manager jobs database")]
    public class StoredSecretsTests
    {
        private const string RegistryPath = @"SOFTWARE\BRIRARIA\BRIRARIAHardwareWinService";
        private readonly JobsDatabase _db;

        public StoredSecretsTests(JobsDatabase db)
        {
            _db = db;
        }

        /// <summary>Mono's file dialog (a form there) answered with the path, as a user types it and presses Open or Save.</summary>
        private static void AnswerFileDialog(Form dialog, string path)
        {
            const BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
            var fileDialog = dialog.GetType().GetField("owner", own).GetValue(dialog);
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", own).GetValue(fileDialog)).Text = path;
            ((Button)typeof(FileDialog).GetField("openSaveButton", own).GetValue(fileDialog)).PerformClick();
        }

        private static void PickGate(Form form)
        {
            var groups = Field<ComboBox>(form, "hardwareGroups");
            groups.SelectedIndex = groups.Items.IndexOf("Gate");
        }

        /// <summary>Group Gate's ETS output saved in FrmEtsTimeAttendance: the stand-in on 18084, its user ets-export, kept in the row or (local) in the manager's settings.</summary>
        internal static void SaveGateEtsOutput(bool local)
        {
            using (var form = new FrmEtsTimeAttendance())
            using (new Dialogs(d => d.DialogResult = DialogResult.OK))
            {
                PickGate(form);
                Field<BRIRARIA.Components.IPTextBox>(form, "ipTextBox").IP = "127.0.0.1";
                Field<TextBox>(form, "txtPortNumber").Text = "18084";
                Field<TextBox>(form, "txtUserName").Text = "ets-export";
                Field<TextBox>(form, "txtPassword").Text = "Ets-Export-2024";
                Field<CheckBox>(form, "chkSaveInDatabase").Checked = local;
                Field<CheckBox>(form, "active").Checked = true;
                Assert.Equal(RibbonTabFormSaveState.Saved, form.Save());
            }
        }

        [Fact]
        public void ServiceConnectionSavedInTheManagerIsReadByTheService()
        {
            var login = new SqlConnectionStringBuilder(_db.ConnectionString);
            string saved;
            using (var form = new FrmServiceConnectionString("BRIRARIAHardwareWinService"))
            {
                Field<TextBox>(form, "ServerNameTextBox").Text = login.DataSource;
                Field<TextBox>(form, "UserNameTextBox").Text = login.UserID;
                Field<TextBox>(form, "PasswordTextBox").Text = login.Password;
                Call(form, "AcceptButtonClick", form, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.Result);
                saved = form.ConnectionString;
            }
            Assert.StartsWith(saved + ";", (string)typeof(HardwareService).GetMethod("LoadAppConnectionString", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new HardwareService(null, null), null));

            // Define server settings keeps the service's connection in its database row, which is read without the registry.
            using (var main = new FrmMain())
            using (new Dialogs(f => f.DialogResult = DialogResult.Cancel))
            {
                Call(main, "SetServiceList");
                Call(main, "SetServiceListCombo");
                using (var form = new FrmIPAddress(AppUtils.FrmIpAddressModeType.WinServiceSettingMode, Field<string>(main, "_selectedServiceAlias"),
                           Field<bool>(main, "_selectedServiceIsActive"), Field<string>(main, "_selectedServiceName"), true) { IPAddressWinService = "127.0.0.1" })
                {
                    Call(form, "btnOk_Click", form, EventArgs.Empty);
                    Call(main, "SaveServiceItems", form.ServiceItems);
                }
            }
            using (var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(RegistryPath))
                key.DeleteValue("DBConnectionString");
            Assert.Equal(saved, new FrmServiceConnectionString("BRIRARIAHardwareWinService").LoadAppConnectionString());
        }

        [Fact]
        public void EachStoredSecretReachesItsReader()
        {
            var clock = _db.AddClock("Secrets clock", 41022, true);
            var group = Convert.ToInt32(_db.Scalar("SELECT HardwareGroupId FROM Hardware WHERE HardwareId = @p0", clock));
            // WinKart: the manual transfer logs in with the password FrmWinKart saved.
            using (var form = new FrmWinKart())
            using (new Dialogs(d => d.DialogResult = DialogResult.OK))
            {
                PickGate(form);
                ExportJobsTests.ConnectTo(form, _db.ConnectionString, "EOSDB");
                Field<CheckBox>(form, "active").Checked = true;
                Assert.Equal(RibbonTabFormSaveState.Saved, form.Save());
            }
            using (var form = new FrmWinKartManualTransfer(AppUtils.ManualTransferMode.Winkart) { HardwareGroupId = group })
            {
                var winKart = (BRIRARIA.WinKart.WinKart)form.GetType().GetMethod("GetWinKart", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { BRIRARIA.DataAccessLayer.Hardware.IntelligentIOStateProcessing.Off });
                Assert.Equal("standin", winKart.DBPassword);
            }

            // Chargon web API: 014 takes a token with the password FrmChargonWebApi saved (the stand-in on 18082).
            using (var form = new FrmChargonWebApi())
            using (new Dialogs(d => d.DialogResult = DialogResult.OK))
            {
                PickGate(form);
                Field<TextBox>(form, "txtTokenUrl").Text = "http://127.0.0.1:18082/connect/token";
                Field<TextBox>(form, "txtPostDataApiUrl").Text = "http://127.0.0.1:18082/api/records";
                Field<TextBox>(form, "txtUserName").Text = "hardware-manager";
                Field<TextBox>(form, "txtPassword").Text = "Clock-Export-2024";
                Field<TextBox>(form, "txtScope").Text = "records";
                Field<TextBox>(form, "txtGrantType").Text = "client_credentials";
                Assert.Equal(RibbonTabFormSaveState.Saved, form.Save());
            }
            var webApi = new WebApiHelper_Dalnotro { HardwareGroupsId = group };
            webApi.Load(_db.ConnectionString);
            Assert.Equal(HttpStatusCode.OK, webApi.GetToken());

            // ETS: the group's output (as the service's worker loads it) and the locally kept user (the Service tab's card lookup).
            SaveGateEtsOutput(false);
            var ets = new TimeAttendanceServiceManager { HardwareGroupsId = group };
            ets.Load(_db.ConnectionString);
            Assert.True(ets.Initialize());
            // Another group's output kept without a password, none kept locally: opened after Gate's and saved, it stays without one.
            Common.EtsLocalUserName = Common.EtsLocalPassword = string.Empty;
            Common.SaveEtsLocalUserPassword = false;
            _db.Run(_db.ConnectionString, "INSERT INTO HardwareGroup (HardwareGroupName, IsForHardware) VALUES ('Annex', 1)",
                "INSERT INTO EtsTimeAttendance (HardwareGroupId, IsActive, EndPointIP, Port, UserName, Password) SELECT HardwareGroupId, 0, '127.0.0.1', 18084, 'ets-export', '' FROM HardwareGroup WHERE HardwareGroupName = 'Annex'");
            using (var form = new FrmEtsTimeAttendance())
            using (new Dialogs(d => d.DialogResult = DialogResult.OK))
            {
                PickGate(form);
                var groups = Field<ComboBox>(form, "hardwareGroups");
                groups.SelectedIndex = groups.Items.IndexOf("Annex");
                Assert.Equal(RibbonTabFormSaveState.Saved, form.Save());
            }
            var annexPassword = _db.Scalar("SELECT e.Password FROM EtsTimeAttendance e JOIN HardwareGroup g ON g.HardwareGroupId = e.HardwareGroupId WHERE g.HardwareGroupName = 'Annex'");
            _db.Run(_db.ConnectionString, "DELETE FROM EtsTimeAttendance WHERE HardwareGroupId IN (SELECT HardwareGroupId FROM HardwareGroup WHERE HardwareGroupName = 'Annex')",
                "DELETE FROM HardwareGroup WHERE HardwareGroupName = 'Annex'");
            Assert.Equal("", annexPassword);
            SaveGateEtsOutput(true);
            // A person of region 1, the manager's default region, on the ETS stand-in.
            using (var client = new WebClient { Credentials = new NetworkCredential("ets-export", "Ets-Export-2024") })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                client.UploadString("http://127.0.0.1:18084/api/Persons", $"{{\"RegionId\":1,\"PerNo\":\"77\",\"FullName\":\"Nima Rad\",\"KartNo\":\"7707\",\"Section\":\"Office\",\"IsValid\":true}}");
            }
            AppUtils.UserDataServiceEndPointIp = "127.0.0.1";
            AppUtils.UserDataServicePort = 18084;
            using (var service = new FrmService(new System.Collections.Generic.List<Common.ServiceItems>()))
            {
                var args = new object[] { 7707L, DateTime.Now, false, null, null };
                var person = (UserData)service.GetType().GetMethod("LoadCardUserDataFromService", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, args);
                Assert.Equal("Nima Rad", person?.UserName);
            }

            // A clock's login password, kept as FrmHardwareDetails keeps it, reaches the clientele card history's connection.
            _db.Scalar("UPDATE Connection SET IsProtected = 1, Login = 'clock', Password = @p0 WHERE HardwareId = @p1", Crypto.RijndaelEncrypt("4321", "ModuleType"), clock);
            using (var form = new FrmShowClienteleSendCardHistory())
            {
                Call(form, "FrmShowFirmwareUpdateHistoryLoad", form, EventArgs.Empty);
                var device = ((FrmShowClienteleSendCardHistory.HardwareConnection)Call(form, "CreateHardware", clock)).Device;
                Assert.Equal("4321", ((BrirariaClocks.TCPIPConnection)device.Connection).Password);
            }

            // The database settings file FrmSettings exports is imported in the service's database dialog.
            // In a folder of its own: Mono's dialog closes while it still makes thumbnails of a folder's pictures only with a deadlock.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            var file = Path.Combine(folder, "EOSDBSetting.txt");
            try
            {
                // Another dialog (the import's "connection OK") is cancelled by the failed answer.
                using (new Dialogs(d => AnswerFileDialog(d, file)))
                {
                    using (var form = new FrmSettings(false))
                    {
                        Field<SaveFileDialog>(form, "saveFileDialog1").InitialDirectory = folder;
                        Call(form, "btnExportConnectionString_Click", form, EventArgs.Empty);
                    }
                    using (var form = new FrmServiceConnectionString("BRIRARIAHardwareWinService"))
                    {
                        Call(form, "btnImportSetting_Click", form, EventArgs.Empty);
                        Assert.Equal(new SqlConnectionStringBuilder(_db.ConnectionString).DataSource, Field<TextBox>(form, "ServerNameTextBox").Text);
                    }
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
