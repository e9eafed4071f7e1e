using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.HardwareManager;
using BRIRARIA.Utils;
using Xunit;
using static Manager.Tests.FirstRunJobsTests;

namespace Manager.Tests
{
    /// <summary>
    /// Jobs tried again as a returning user: an installed update is not offered again; a config with
    /// automatic update off offers the manual update setting; a Database Script export field opens;
    /// the My SQL connection of an export shows again in its dialog.
    /// </summary>
    [Collection("Manager jobs database")]
    public class ReturningUserUpdateAndExportTests
    {
        private readonly JobsDatabase _db;

        public ReturningUserUpdateAndExportTests(JobsDatabase db)
        {
            _db = db;
        }

        /// <summary>
        /// After a full update EOSDB's version is the installed manager's: nothing is extracted or offered.
        /// The manager's program is put beside the running one (here the test host) while the test runs.
        /// </summary>
        [Fact]
        public void InstalledUpdateIsNotOfferedAgain()
        {
            var program = Path.Combine(AppUtils.GetExePath(false), "BRIRARIAHardwareManager.exe");
            var copied = !File.Exists(program);
            if (copied)
                File.Copy(typeof(FrmMain).Assembly.Location, program);
            var update = Path.Combine(AppUtils.GetExePath(false), "Update");
            _db.Scalar("UPDATE Settings SET UpdateVersion = @p0, UpdateHasPermission = 0", FileVersionInfo.GetVersionInfo(program).ProductVersion);
            DALUtils.ApplicationUserType = UserType.Permitted;
            try
            {
                using (var main = new FrmMain())
                    Assert.False((bool)Call(main, "UpdateDownloadedWinService"));
            }
            finally
            {
                if (copied)
                    File.Delete(program);
                if (Directory.Exists(update))
                    Directory.Delete(update, true);
            }
        }

        [Fact]
        public void ManualUpdateSettingIsOfferedWhenTheConfigTurnsAutomaticUpdateOff()
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove("AutoUpdateActivate");
            config.AppSettings.Settings.Add("AutoUpdateActivate", "False");
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
            DALUtils.ApplicationUserType = UserType.Admin;
            try
            {
                using (var main = new FrmMain())
                {
                    Call(main, "FrmMainLoad", main, EventArgs.Empty);
                    Assert.True(Field<RibbonButton>(main, "ribbonBtnManualUpdateSetting").Enabled);
                }
            }
            finally
            {
                AppUtils.CreateItemInConfig("AutoUpdateActivate", "True", false);
            }
        }

        /// <summary>A new field made a Database Script opens with the form's 30 seconds, and the seconds chosen are kept.</summary>
        [Fact]
        public void DatabaseScriptFieldOpensWithTheFormsTimeout()
        {
            _db.AddClock("Script clock", 41021, true);
            using (var form = new FrmExportDatabase())
            using (new Dialogs(d => d.DialogResult = DialogResult.OK))
            {
                var groups = ExportJobsTests.Get<ComboBox>(form, "hardwareGroups");
                groups.SelectedIndex = groups.Items.IndexOf("Gate");
                ExportJobsTests.Get<CheckBox>(form, "isEnable").Checked = true;
                ExportJobsTests.Get<RadioButton>(form, "newTable").Checked = true;
                ExportJobsTests.Call(form, "btnNewField_Click");
                Field<ComboBox>(form, "fieldTypes").SelectedIndex = (int)DBExportFieldsType.DatabaseScript;
                var timeout = Field<NumericUpDown>(form, "numDbScriptCnnTimeout");
                Assert.Equal(30, timeout.Value);
                timeout.Value = 45;
                Assert.Equal(45, Field<DBExportFieldDbScript>(form, "_currentField").DbScriptItems.ConnectionTimeout);
            }
        }

        [Fact]
        public void MySqlConnectionShowsAgainInItsDialog()
        {
            string connection;
            using (var dialog = MySqlExportTests.Dialog("punches", "standin"))
                connection = dialog.GetMySQLSeletedDBConnectionString();
            var shown = string.Empty;
            using (var form = new FrmExportDatabase())
            using (new Dialogs(d =>
            {
                shown = Field<ComboBox>(d, "server").Text + " " + Field<TextBox>(d, "login").Text + " " + Field<ComboBox>(d, "databases").Text;
                d.DialogResult = DialogResult.Cancel;
            }))
            {
                ExportJobsTests.Get<RadioButton>(form, "rbMySql").Checked = true;
                ExportJobsTests.Get<TextBox>(form, "connectionString").Tag = connection;
                Call(form, "SetConnectionString", false);
            }
            Assert.Equal("127.0.0.1 standin punches", shown);
        }
    }
}
