using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BRIRARIA.HardwareManager;
using Xunit;

namespace Manager.Tests
{
    /// <summary>
    /// Start from the ribbon: FrmMain names the service of EOSDB's MultiServiceSetting
    /// ("BRIRARIAHardwareWinService") and asks the Windows service manager to start it. These
    /// machines have none (Mono's ServiceController throws): the call fails, the failure is
    /// logged, and the buttons come back as for a stopped service.
    /// </summary>
    [Collection("Manager jobs database")]
    public class ServiceControlJobsTests
    {
        public ServiceControlJobsTests(JobsDatabase db)
        {
        }

        [Fact]
        public void StartServiceRunsToTheServiceManagerCall()
        {
            AppUtils.InitializeLogs();
            var log = Path.Combine(AppUtils.GetExePath(false), "Logs", "Manager_" + DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + ".log");
            DALUtils.ValidServiceId = 0;
            using (var form = new FrmMain())
            {
                var handle = form.Handle;
                typeof(FrmMain).GetMethod("InitializeServiceController", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                typeof(FrmMain).GetMethod("RibbonBtnStartServiceClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
                var start = (RibbonButton)typeof(FrmMain).GetField("ribbonBtnStartService", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Assert.False(start.Enabled);

                var failed = "ChangeServiceState(BRIRARIAHardwareWinService, Start) -> ";
                for (var i = 0; i < 100 && !(File.ReadAllText(log).Contains(failed) && start.Enabled); i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                Assert.Contains(failed, File.ReadAllText(log));
                Assert.True(start.Enabled);
            }
        }
    }
}
