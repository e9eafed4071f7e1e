using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.HardwareManager;
using Xunit;
using static BRIRARIA.Utils.Common;

namespace Manager.Tests
{
    /// <summary>
    /// The live monitor (FrmService) as FrmMain.ShowFrmService builds it, on the clocks the service
    /// keeps in EOSDB: it lists them with their states, and its commands reach the service through
    /// the database (the service's CheckForHardwareAction reads them).
    /// </summary>
    [Collection("Manager jobs database")]
    public class ServiceJobsTests
    {
        private readonly JobsDatabase _db;

        public ServiceJobsTests(JobsDatabase db)
        {
            _db = db;
        }

        [Fact]
        public void MonitorListsTheClocksAndAsksTheServiceForTheirTime()
        {
            var online = _db.AddClock("Front door", 41001, true);
            var offline = _db.AddClock("Back door", 41002, false);
            DALUtils.ApplicationUser = new User { UserType = UserType.Unknown };
            var services = new List<ServiceItems> { new ServiceItems { Id = 1, Port = 15960, ServiceName = "WinService", IpAddress = "127.0.0.1", IsActive = true } };
            using (var form = new FrmService(services))
            {
                Assert.True(form.ProcessHardwareListDB());
                // Other tests' clocks may be listed too (one EOSDB for the collection).
                Assert.Superset(new HashSet<int> { online, offline }, new HashSet<int>(form.GetHardwareIds));

                form.GetDateTime(true);
            }
            Assert.True((bool)_db.Scalar("SELECT GetDateTimeAction FROM Hardware WHERE HardwareId = @p0", online));
            Assert.True((bool)_db.Scalar("SELECT GetDateTimeAction FROM Hardware WHERE HardwareId = @p0", offline));
        }

        [Fact]
        public void ConnectServerReadsTheVersionTheServiceWrote()
        {
            // The service writes its version at start (HardwareService, Settings.ServiceVersion);
            // before that it is the structure check's '', which reads as missing (1401.1.0.0).
            foreach (var (stored, read) in new[] { ("", new Version(1401, 1, 0, 0)), ("1401.5.0.0", new Version(1401, 5, 0, 0)) })
            {
                _db.Scalar("UPDATE Settings SET ServiceVersion = @p0", stored);
                ServiceVersion = null;
                using (var main = new FrmMain())
                {
                    var handle = main.Handle;
                    typeof(FrmMain).GetMethod("RibbonBtnConnectServerClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { main, EventArgs.Empty });
                }
                Assert.Equal(read, ServiceVersion);
            }
        }
    }
}
