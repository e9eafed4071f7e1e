using System;
using System.Reflection;
using System.Windows.Forms;
using BRIRARIA.HardwareManager;
using Xunit;
using static Manager.Tests.ExportJobsTests;

namespace Manager.Tests
{
    /// <summary>
    /// A manual update package from the ribbon (FrmManalUpdateSetting): the service package
    /// Service_1402_2_0_0.zip, chosen with the service confirmed up to date, is kept in EOSDB's
    /// settings with its version and permission for the service to take.
    /// </summary>
    [Collection("Manager jobs database")]
    public class UpdateJobsTests
    {
        private readonly JobsDatabase _db;

        public UpdateJobsTests(JobsDatabase db)
        {
            _db = db;
        }

        [Fact]
        public void ManualServicePackageIsKeptForTheService()
        {
            var package = new byte[] { 0x50, 0x4B, 0x05, 0x06, 1, 2, 3 };
            using (var main = new FrmMain())
            using (new Dialogs(d =>
            {
                if (d is FrmManalUpdateSetting manual)
                {
                    // What btnChooseServiceFile_Click takes from the chosen file "Service_1402_2_0_0.zip".
                    manual.ServiceUpdateBytes = package;
                    manual.UpdateVersion = "Service_1402_2_0_0.zip".Substring(8, 10).Replace("_", ".");
                    Get<CheckBox>(manual, "chkManagerUpdate").Checked = false;
                    Get<CheckBox>(manual, "chkServiceUpdate").Checked = true;
                    var ok = Get<Button>(manual, "btnOk");
                    Assert.True(ok.Enabled);
                    manual.BeginInvoke((Action)ok.PerformClick);
                }
                else
                    d.DialogResult = DialogResult.Yes; // the service is up to date
            }))
            {
                typeof(FrmMain).GetMethod("ribbonBtnManualUpdateSetting_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { main, EventArgs.Empty });
            }

            Assert.Equal("1402.2.0.0", _db.Scalar("SELECT ServiceVersion FROM Settings"));
            Assert.Equal(package, (byte[])_db.Scalar("SELECT UpdateServiceData FROM Settings"));
            Assert.True(Convert.ToBoolean(_db.Scalar("SELECT UpdateHasPermission FROM Settings")));
        }
    }
}
