/*
 * Three tests share the collection's JobsDatabase and drive the manager's forms through the Call
 * and Field reflection helpers, then check the outcome in EOSDB, in the file system or on a local
 * socket. The first test places an Elite firmware file under the Update folder and expects
 * FrmMain's check to load it into HardwareUpdatePlatform and empty the folder. The second renames
 * a hardware group through the edit dialog, which a Dialogs handler answers. The third runs a
 * socket server in the test and expects FrmService's refresh to send it a RefreshHardwares record.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.HardwareManager;
using BRIRARIA.Utils;
using BRIRARIA.Utils.Service;
using Xunit;
using static BRIRARIA.Utils.Common;
using static Manager.Tests.FirstRunJobsTests;

namespace Manager.Tests
{
    /// <summary>
    /// Jobs a returning user found broken: renaming a hardware group, the Service
    /// tab's Refresh, and the Elite firmware file that its first visit loads from the firmware folders.
    /// </summary>
    [Collection("Manager jobs database")]
    public class ReturningUserGroupsAndServiceTests
    {
        /// <summary>
        /// xUnit passes in the collection's single JobsDatabase, so rows written here are seen by
        /// the other tests in the "Manager jobs database" collection.
        /// </summary>
        private readonly JobsDatabase _db;

        public ReturningUserGroupsAndServiceTests(JobsDatabase db)
        {
            _db = db;
        }

        /// <summary>The folders are the test host's (the program's folder here), made as the build makes them.</summary>
        [Fact]
        public void EliteFirmwareFileIsLoadedIntoTheDatabaseAndLeavesItsFolder()
        {
            var update = Path.Combine(AppUtils.GetExePath(false), "Update");
            var folder = Path.Combine(update, "Firmwares", "StEliteFirmwares", "S1");
            Directory.CreateDirectory(folder);
            // The test expects the number after USER in this name, 125, to end up as the S1
            // platform's UpdateSign.
            File.WriteAllText(Path.Combine(folder, "ST-ELITE S1 USER 125.bin"), "firmware");
            try
            {
                using (var main = new FrmMain())
                    Assert.True((bool)Call(main, "CheckForChangingDeviceHardwareUpdateFile_Elite", "S1"));
                Assert.Empty(Directory.GetFiles(folder));
                Assert.Equal("125", _db.Scalar("SELECT UpdateSign FROM HardwareUpdatePlatform WHERE DevicePlatform = 'S1'"));
            }
            finally
            {
                // Removes the whole Update tree, not just S1, so later tests never find a leftover
                // firmware folder.
                Directory.Delete(update, true);
            }
        }

        [Fact]
        public void RenamedGroupIsSavedWithTheFlagsChosenInTheDialog()
        {
            // The row starts with AutoSetDeviceDateTimeByServer 1 and DonotCheckForRepeatRecords
            // 0, so the final count shows the first flag kept and the second switched on.
            _db.Scalar("INSERT INTO HardwareGroup (HardwareGroupName, IsForHardware, AutoSetDeviceDateTimeByServer, DonotCheckForRepeatRecords) VALUES ('Lobby', 1, 1, 0)");
            using (var form = new FrmHardwareGroups())
            using (new Dialogs(d =>
            {
                // Single fails the test unless the edit dialog has exactly one TextBox.
                d.Controls.OfType<TextBox>().Single().Text = "Main lobby";
                foreach (var check in d.Controls.OfType<CheckBox>().Where(c => c.Text == "Donot check repeat records"))
                    check.Checked = true;
                d.DialogResult = DialogResult.OK;
            }))
            {
                // Edit works on the selected group, so Lobby is selected first; Ok is called only
                // after the dialog has set the new name and flags.
                Field<ListBox>(form, "hardwareGroups").SelectedItem = "Lobby";
                Call(form, "btnEdit_Click", form, EventArgs.Empty);
                Call(form, "btnOk_Click", form, EventArgs.Empty);
            }
            // A count of exactly 1 needs the new name and both flags on the same row.
            Assert.Equal(1, Convert.ToInt32(_db.Scalar("SELECT COUNT(*) FROM HardwareGroup WHERE HardwareGroupName = 'Main lobby' AND AutoSetDeviceDateTimeByServer = 1 AND DonotCheckForRepeatRecords = 1")));
        }

        [Fact]
        public void RefreshAsksTheServiceToRefreshItsClocks()
        {
            var port = JobsDatabase.FreePort();
            // The service's side of the socket (HardwareService.MonitorCommands answers RefreshHardwares).
            var received = new BlockingCollection<SocketRecordType>();
            var service = new AsynchronousSocket { IPAddress = "127.0.0.1", Port = port, SocketMode = AsynchronousSocketMode.Server };
            service.OnReceiveText += e =>
            {
                SocketRecord record;
                // Text that TryPars cannot parse is dropped, so only parsed record types reach the
                // queue.
                if (SocketRecord.TryPars(e.Data, out record)) received.Add(record.SocketRecordType);
            };
            service.Start();
            DALUtils.ApplicationUser = new User { UserType = UserType.Unknown };
            ServicePort = 0;
            // The form gets one active service at the socket server's port, so the monitor
            // connects to the server started above.
            var services = new List<ServiceItems> { new ServiceItems { Id = 1, Port = port, ServiceName = "WinService", IpAddress = "127.0.0.1", IsActive = true } };
            try
            {
                using (var form = new FrmService(services))
                {
                    // The monitor's timer tick starts its sockets (FrmServiceLoad's Connect enables it).
                    var monitor = Field<BRIRARIAWinServiceHardwareMonitor>(form, "WinServiceHardwareMonitorControl");
                    // The tick handler is called directly instead of waiting for the timer to
                    // fire.
                    Call(monitor, "HardwareErrorTimer_Tick", null, EventArgs.Empty);
                    // SpinUntil polls _connected for up to 5000 ms; a false result fails the test
                    // before any refresh is sent.
                    Assert.True(SpinWait.SpinUntil(() => Field<bool>(monitor, "_connected"), 5000));

                    form.RefreshHardwares();
                    SocketRecordType type;
                    // TryTake waits up to 5 s, and the first record to arrive must be
                    // RefreshHardwares.
                    Assert.True(received.TryTake(out type, 5000), "nothing reached the service");
                    Assert.Equal(SocketRecordType.RefreshHardwares, type);
                }
            }
            finally
            {
                // Stopped in finally, so the port is released even when an assertion fails.
                service.Stop();
            }
        }
    }
}
