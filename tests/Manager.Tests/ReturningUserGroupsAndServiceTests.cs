using System;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.HardwareManager;
using Xunit;
using static Manager.Tests.FirstRunJobsTests;

namespace Manager.Tests
{
    /// <summary>
    /// Jobs a returning user found broken (issue 23): renaming a hardware group.
    /// </summary>
    [Collection("Manager jobs database")]
    public class ReturningUserGroupsAndServiceTests
    {
        private readonly JobsDatabase _db;

        public ReturningUserGroupsAndServiceTests(JobsDatabase db)
        {
            _db = db;
        }

        [Fact]
        public void RenamedGroupIsSavedWithTheFlagsChosenInTheDialog()
        {
            _db.Scalar("INSERT INTO HardwareGroup (HardwareGroupName, IsForHardware, AutoSetDeviceDateTimeByServer, DonotCheckForRepeatRecords) VALUES ('Lobby', 1, 1, 0)");
            using (var form = new FrmHardwareGroups())
            using (new Dialogs(d =>
            {
                d.Controls.OfType<TextBox>().Single().Text = "Main lobby";
                foreach (var check in d.Controls.OfType<CheckBox>().Where(c => c.Text == "Donot check repeat records"))
                    check.Checked = true;
                d.DialogResult = DialogResult.OK;
            }))
            {
                Field<ListBox>(form, "hardwareGroups").SelectedItem = "Lobby";
                Call(form, "btnEdit_Click", form, EventArgs.Empty);
                Call(form, "btnOk_Click", form, EventArgs.Empty);
            }
            Assert.Equal(1, Convert.ToInt32(_db.Scalar("SELECT COUNT(*) FROM HardwareGroup WHERE HardwareGroupName = 'Main lobby' AND AutoSetDeviceDateTimeByServer = 1 AND DonotCheckForRepeatRecords = 1")));
        }
    }
}
