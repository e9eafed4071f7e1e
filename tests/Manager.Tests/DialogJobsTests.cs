/*
 * Drives the manager's forms against the shared jobs database fixture. A Dialogs callback decides
 * each dialog it is handed, and Call and Get reach the forms' private handlers and fields by name.
 * Results are read back from the rows the forms write. The licence test also starts its own socket
 * lock service and temporarily redirects the manager's settings to it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using Briraria.LockAdaptor;
using Briraria.LockAdaptor.Common;
using Briraria.LockAdaptor.Controls;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.HardwareManager;
using Xunit;
using static BRIRARIA.Utils.Common;
using static Manager.Tests.ExportJobsTests;

namespace Manager.Tests
{
    /// <summary>
    /// The manager's smaller dialogs as their callers open them: the valid-card list sent to the
    /// service, the special cards, and the licence activation against a lock service.
    /// </summary>
    [Collection("Manager jobs database")]
    public class DialogJobsTests
    {
        private readonly JobsDatabase _db;

        public DialogJobsTests(JobsDatabase db)
        {
            _db = db;
        }

        [Fact]
        public void ValidCardListIsHandedToTheServiceByItsJobName()
        {
            _db.Run(_db.ConnectionString,
                "INSERT INTO SendValidCardsJobs (Name, CreateOn, Status, AddedStatusCode) VALUES ('Night shift', GETDATE(), 0, -1)");
            // Inserted only if missing, because the fixture's database is shared and an earlier
            // test may already have left this service's row.
            _db.Scalar("IF NOT EXISTS (SELECT * FROM HardwareCommand WHERE MultiServiceSettingId = @p0) INSERT INTO HardwareCommand (SendValidCardsJobsTitle, SetAutoAdjustDateTime, MultiServiceSettingId, PersistUpdate) VALUES ('', '-1', @p0, GETDATE())", ServiceId);
            // Another service's row, which this service's job must leave alone.
            _db.Scalar("INSERT INTO HardwareCommand (SendValidCardsJobsTitle, SetAutoAdjustDateTime, MultiServiceSettingId, PersistUpdate) VALUES ('Day shift*3', '5', @p0, GETDATE())", ServiceId + 1);
            DALUtils.ApplicationUser = new User { UserType = UserType.Unknown };
            var services = new List<ServiceItems> { new ServiceItems { Id = 1, Port = 15960, ServiceName = "WinService", IpAddress = "127.0.0.1", IsActive = true } };
            // The Dialogs callback clicks Send on the valid-list dialog through BeginInvoke, so
            // the click runs once that dialog's message loop is pumping. Every other dialog it
            // confirms with OK.
            using (var form = new FrmService(services))
            using (new Dialogs(d => { if (d is SendValidListForm) d.BeginInvoke(new Action(() => Call(d, "BtnSendClick"))); else d.DialogResult = DialogResult.OK; }))
            {
                form.ShowValidPersonel4Sending2Clocks();
            }
            // The service takes "job*hardwareId" from here and sends the job's cards (HardwareService.WorkerLoop).
            Assert.Equal("Night shift*0", _db.Scalar("SELECT SendValidCardsJobsTitle FROM HardwareCommand WHERE MultiServiceSettingId = @p0", ServiceId));
            Assert.Equal(1, Convert.ToInt32(_db.Scalar("SELECT COUNT(*) FROM HardwareCommand WHERE MultiServiceSettingId = @p0 AND SendValidCardsJobsTitle = 'Day shift*3' AND SetAutoAdjustDateTime = '5'", ServiceId + 1)));
        }

        [Fact]
        public void SpecialCardAddedToTheListIsSaved()
        {
            using (var form = new FrmSpecialCards())
            using (var dialogs = new Dialogs(d => d.DialogResult = DialogResult.OK))
            {
                form.Show();
                Application.DoEvents();
                // The first column is left empty. 7001 is the card number, and 2 is the key number
                // the database check expects after the save.
                Get<DataTable>(form, "_specialCards").Rows.Add(DBNull.Value, "7001", 1, 2);
                Call(form, "BtnSaveClick");
                // Assert.Single requires exactly one dialog during the save, and it must be the
                // success message.
                Assert.Contains(AppResources.OperationCompletedSuccessfullyStr, Assert.Single(dialogs.Seen));
            }
            Assert.Equal(2, Convert.ToInt32(_db.Scalar("SELECT KeyNumber FROM SpecialCard WHERE CardNumber = '7001'")));
        }

        [Fact]
        public void LicenceIsNotActivatedByLockDataThatDoesNotVerify()
        {
            var port = JobsDatabase.FreePort();
            // The port is read through the assembly's generated Settings class, pointed at a free
            // port, and restored in finally so later tests see the old value.
            var settings = (ApplicationSettingsBase)typeof(AppUtils).Assembly.GetType("BRIRARIA.HardwareManager.Properties.Settings").GetProperty("Default").GetValue(null);
            var lockServicePort = settings["LockServicePort"];
            settings["LockServicePort"] = port.ToString();
            var requests = new List<LockRecordType>();
            // A lock service that knows the computer and answers the activation with unsigned lock data.
            var service = new AsynchronousSocket { IpAddress = "127.0.0.1", Port = port, SocketMode = AsynchronousSocketMode.Server };
            // Text that does not parse as a LockRecord is ignored. A computer-id request gets
            // COMPUTERID=PC-7, and anything else gets lock data with no SIGNEDVALUE, which the
            // form must refuse.
            service.OnReceiveText += e =>
            {
                LockRecord request;
                if (!LockRecord.TryPars(e.Data, out request)) return;
                lock (requests) requests.Add(request.LockRecordType);
                var answer = request.LockRecordType == LockRecordType.ApplicationGetComputerId
                    ? new LockRecord { ApplicationType = request.ApplicationType, LockRecordType = LockRecordType.ApplicationGetComputerIdOk, Data = "COMPUTERID=PC-7" }
                    : new LockRecord { ApplicationType = request.ApplicationType, LockRecordType = LockRecordType.ApplicationLockData, Data = "CUSTOMERNAME=Test<>NUMBEROFCLOCK=99" };
                try
                {
                    service.Send(e.RemoteEndPoint, answer.ToString());
                }
                catch (Exception)
                {
                    // The form hung up before the answer; the assertions then fail.
                }
            };
            service.Start();
            try
            {
                using (var form = new LockServiceSettingsForm(ActivationFormMode.Activation))
                {
                    Call(form, "BtnGetComputerIdClick");
                    Assert.Equal("PC-7", Get<TextBox>(form, "txtComputerId").Text);
                    Get<TextBox>(form, "txtActivationCode").Text = "ANY-CODE";
                    Call(form, "BtnRunClick");
                    // The refused activation is expected to show InvalidLockData and leave the
                    // form open.
                    Assert.Equal(DongleErrorType.InvalidLockData.ToString(), Get<Label>(form, "lblStatus").Text);
                    Assert.False(form.IsDisposed);
                }
                // Exactly two requests are expected, in this order: the computer id first, then
                // the activation.
                Assert.Equal(new[] { LockRecordType.ApplicationGetComputerId, LockRecordType.ApplicationLicenseActiveRequest }, requests.ToArray());
            }
            finally
            {
                service.Stop();
                settings["LockServicePort"] = lockServicePort;
            }
        }
    }
}
