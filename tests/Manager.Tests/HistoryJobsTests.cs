/*
 * Checks FrmShowEvent and FrmShowPeopleList through the reflection helpers that using static
 * brings in from ExportJobsTests. The events test writes one log entry and then narrows the search
 * range twice. Each FrmDateTime is answered with the time held in a captured variable, so the
 * range is moved by changing that variable before each button's handler runs. The record count
 * label then shows whether the entry falls inside.
 */
using System;
using System.Windows.Forms;
using BRIRARIA.HardwareManager;
using Xunit;
using static Manager.Tests.ExportJobsTests;

namespace Manager.Tests
{
    /// <summary>
    /// The events viewer (FrmShowEvent): an event the manager registered for its user is found
    /// between the dates picked in the date dialogs, and not outside them. The people list
    /// (FrmShowPeopleList) opens.
    /// </summary>
    [Collection("Manager jobs database")]
    public class HistoryJobsTests
    {
        private readonly JobsDatabase _db;

        public HistoryJobsTests(JobsDatabase db)
        {
            _db = db;
        }

        [Fact]
        public void PeopleListOpensWithThePhotoColumnHidden()
        {
            // The form is built but never shown. Only the grid's PersonImage column is checked.
            using (var form = new FrmShowPeopleList())
                Assert.False(Get<DataGridView>(form, "dgShowPeopleList").Columns["PersonImage"].Visible);
        }

        [Fact]
        public void EventsViewerFindsTheRegisteredEventBetweenThePickedDates()
        {
            // The administrator as the first login leaves it (FrmLogin).
            _db.Run(_db.ConnectionString, "IF NOT EXISTS (SELECT * FROM [User]) INSERT INTO [User] (UserName, UserPass, UserType, UserServicePerms, LastLoginDateTime, IsActive) VALUES ('admin', 'x', 1, 0, GETDATE(), 1)");
            // picked is captured by the dialog's answer, so assigning it before each click sets
            // the time that the next FrmDateTime returns.
            var picked = DateTime.Now;
            using (var form = new FrmShowEvent())
            using (new Dialogs(d => { ((FrmDateTime)d).DateTime = picked; d.DialogResult = DialogResult.OK; }))
            {
                Call(form, "FrmShowEventsLoad");
                // The entry is logged for the lowest user id, which is the admin inserted above
                // when the table was empty.
                DALUtils.ApplicationUserId = Convert.ToInt32(_db.Scalar("SELECT MIN(UserId) FROM [User]"));
                AppUtils.RegisterLog("Clock Front door disabled");
                var from = Get<Button>(form, "btnFromDateTime");
                var to = Get<Button>(form, "btnEndDateTime");

                picked = DateTime.Now.AddHours(-1);
                // Both bounds go through btnFromDateTime_Click, and the button passed as sender,
                // from or to, selects which bound is set.
                form.GetType().GetMethod("btnFromDateTime_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { from, EventArgs.Empty });
                picked = DateTime.Now.AddHours(1);
                form.GetType().GetMethod("btnFromDateTime_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { to, EventArgs.Empty });
                Call(form, "SearchButton_Click");
                // A range from an hour ago to an hour ahead holds the entry registered a moment
                // ago, so one row is found.
                Assert.Equal("1", Get<Label>(form, "lblRecordCount").Text);
                Assert.Equal("Clock Front door disabled", Get<DataGridView>(form, "dgShowEventList").Rows[0].Cells["LogDescription"].Value);

                // Moving the start to 30 minutes ahead leaves the entry before the range, so the
                // count drops to zero.
                picked = DateTime.Now.AddMinutes(30);
                form.GetType().GetMethod("btnFromDateTime_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { from, EventArgs.Empty });
                Call(form, "SearchButton_Click");
                Assert.Equal("0", Get<Label>(form, "lblRecordCount").Text);
            }
        }
    }
}
