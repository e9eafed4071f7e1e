/*
 * Sets up the form for activation or deactivation, fills the lock-service address and timeout from
 * the settings, and in activation mode fetches the computer id as soon as the form is first shown.
 * Each button routes through Request, which opens a client socket, sends one LockRecord, blocks
 * the UI thread until the first reply or the timeout, and hands back a parsed record. The caller
 * then checks the record type and passes the outcome to Done. Done logs it, shows it in the status
 * label and, only on success, confirms with a message box and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Briraria.LockAdaptor;
using Briraria.LockAdaptor.Common;
using Briraria.LockAdaptor.Controls;
using BRIRARIA.HardwareManager.Properties;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Activates or deactivates the program's licence on the lock service (LockRecord messages
    /// over TCP, as Dongle sends them). Activation shows the computer id the service reports and
    /// sends the activation code; it counts as done only when the service answers with lock data
    /// that verifies. Deactivation counts as done only on ApplicationLicenseDeactivationOk. The
    /// lock service's address, port and timeout are those of the (application-scoped) settings.
    /// </summary>
    public partial class LockServiceSettingsForm : Form
    {
        /// <summary>
        /// The program's release date, sent to the lock service with each request (yyyy/MM/dd).
        /// </summary>
        public static string ReleaseDate = "2021/12/27";

        /// <summary>
        /// Fixed at construction; decides which controls are visible, which request BtnRunClick
        /// sends and whether Shown fetches the computer id.
        /// </summary>
        private readonly ActivationFormMode _mode;
        /// <summary>
        /// Parsed once here and reused by every Request, so a changed setting takes effect only in
        /// a new form.
        /// </summary>
        private readonly int _lockServicePort;

        public LockServiceSettingsForm(ActivationFormMode mode)
        {
            InitializeComponent();
            _mode = mode;
            var isActivation = mode == ActivationFormMode.Activation;
            Text = isActivation ? "Licence activation" : "Licence deactivation";
            btnRun.Text = isActivation ? (AppResources.ActivateStr ?? "Activate") : (AppResources.DeactivateStr ?? "Deactivate");
            lblActivationCode.Visible = isActivation;
            txtActivationCode.Visible = isActivation;
            lblComputerId.Visible = isActivation;
            txtComputerId.Visible = isActivation;
            btnGetComputerId.Visible = isActivation;
            int port;
            // An unparsable setting such as "abc" falls back to 17590, which is also the setting's
            // default.
            _lockServicePort = int.TryParse(Settings.Default.LockServicePort, out port) ? port : 17590;
            // Only for display: Request reads the address from the settings and the port from
            // _lockServicePort, never from this text box.
            txtLockServiceIp.Text = Settings.Default.LockServiceIp + ":" + _lockServicePort;
            int timeOut;
            // A parsable value inside the control's range is kept (the default "5000" gives 5000);
            // anything else becomes 10000, which is assigned without a range check and so must lie
            // within the control's Minimum and Maximum.
            numTimeOut.Value = int.TryParse(Settings.Default.LockServiceTimeOut, out timeOut) && timeOut >= numTimeOut.Minimum && timeOut <= numTimeOut.Maximum
                ? timeOut
                : 10000;
        }

        /// <summary>
        /// Shown fires once, after the first display, so the request runs with the form already
        /// visible and its wait cursor can be seen.
        /// </summary>
        private void LockServiceSettingsFormShown(object sender, EventArgs e)
        {
            if (_mode == ActivationFormMode.Activation)
                BtnGetComputerIdClick(sender, e);
        }

        private void BtnGetComputerIdClick(object sender, EventArgs e)
        {
            LockRecord answer;
            // Sends empty data, which Request replaces with ReleaseDate.
            if (!Request(LockRecordType.ApplicationGetComputerId, string.Empty, out answer)) return;
            if (answer.LockRecordType == LockRecordType.ApplicationGetComputerIdOk)
            {
                // Removes the prefix wherever it occurs, so "COMPUTERID=ABC123" becomes "ABC123".
                txtComputerId.Text = answer.Data.Replace("COMPUTERID=", string.Empty);
                ShowStatus(string.Empty, false);
            }
            else
            {
                // Any other reply type is shown by its enum name as an error, and the previous
                // computer id stays in the box.
                ShowStatus(answer.LockRecordType.ToString(), true);
            }
        }

        private void BtnRunClick(object sender, EventArgs e)
        {
            LockRecord answer;
            if (_mode == ActivationFormMode.Activation)
            {
                // A whitespace-only code counts as missing; focus moves to the box and nothing is
                // sent.
                if (string.IsNullOrEmpty(txtActivationCode.Text.Trim()))
                {
                    txtActivationCode.Focus();
                    return;
                }
                if (!Request(LockRecordType.ApplicationLicenseActiveRequest, txtActivationCode.Text.Trim(), out answer)) return;
                var lockData = answer.LockRecordType == LockRecordType.ApplicationLockData;
                // Needs both conditions: a reply of the right type whose data does not verify as
                // signed still counts as a failure.
                var activated = lockData && new WinServiceLockAdaptor(answer.Data).IsSigned;
                // Three outcomes: success text, InvalidLockData for lock data that does not
                // verify, or the name of whatever other record type came back.
                Done(activated, activated ? "The licence was activated"
                    : lockData ? DongleErrorType.InvalidLockData.ToString() : answer.LockRecordType.ToString());
            }
            else
            {
                if (!Request(LockRecordType.ApplicationLicenseDeactiveRequest, string.Empty, out answer)) return;
                var deactivated = answer.LockRecordType == LockRecordType.ApplicationLicenseDeactivationOk;
                Done(deactivated, deactivated ? "The licence was deactivated" : answer.LockRecordType.ToString());
            }
        }

        /// <summary>
        /// Runs for success and failure alike; on failure the form stays open with the red status
        /// so the user can retry.
        /// </summary>
        private void Done(bool success, string message)
        {
            AppUtils.Log(string.Format("LockServiceSettingsForm ({0}) -> {1}", _mode, message));
            if (AppUtils.LoggingEvents)
                AppUtils.RegisterLog(Text + " -> " + message);
            ShowStatus(message, !success);
            if (!success) return;
            PelriLio.MessageBox.Show(message + Environment.NewLine + AppResources.RunProgramAgain, AppResources.SystemMessage,
                MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            Close();
        }

        private void BtnCloseClick(object sender, EventArgs e)
        {
            Close();
        }

        private void ShowStatus(string message, bool isError)
        {
            lblStatus.ForeColor = isError ? System.Drawing.Color.Red : System.Drawing.Color.DarkGreen;
            lblStatus.Text = message;
        }

        /// <summary>
        /// Sends one request and waits for the first answer. False, with the reason shown, when
        /// the service cannot be reached, does not answer in time or answers with something that
        /// is not a lock record of this program.
        /// </summary>
        private bool Request(LockRecordType recordType, string data, out LockRecord answer)
        {
            // Cleared first so that every false return leaves answer null.
            answer = null;
            // Read on each call, so changing the box affects the next request; the same value is
            // used for the connect timeout and for the reply wait, in milliseconds for WaitOne.
            var timeOut = (int)numTimeOut.Value;
            var answers = new Queue<string>();
            // The receive callback can run on another thread; the queue, guarded by its lock,
            // carries the text across and the event wakes the waiting UI thread.
            var answerArrived = new AutoResetEvent(false);
            var socket = new AsynchronousSocket
            {
                IpAddress = Settings.Default.LockServiceIp,
                Port = _lockServicePort,
                SocketMode = AsynchronousSocketMode.Client,
                ConnectTimeout = timeOut
            };
            socket.OnReceiveText += args =>
            {
                lock (answers) answers.Enqueue(args.Data);
                answerArrived.Set();
            };
            // The UI thread blocks in WaitOne below, so the cursor is the only feedback until the
            // reply or the timeout.
            Cursor = Cursors.WaitCursor;
            try
            {
                socket.Start();
                var record = new LockRecord
                {
                    ApplicationType = ApplicationType.WinServiceApp,
                    LockRecordType = recordType,
                    Data = string.IsNullOrEmpty(data) ? ReleaseDate : data
                };
                socket.Send(string.Empty, record.ToString());
                string text = null;
                // Only the first reply is used; anything queued later is dropped with the local
                // queue. A timeout leaves text null.
                if (answerArrived.WaitOne(timeOut))
                    lock (answers) text = answers.Dequeue();
                if (text == null)
                {
                    ShowStatus(DongleErrorType.Timeout.ToString(), true);
                    return false;
                }
                // A reply that fails to parse, or comes from another application type, is reported
                // as InvalidResponse.
                if (!LockRecord.TryPars(text, out answer) || answer.ApplicationType != ApplicationType.WinServiceApp)
                {
                    answer = null;
                    ShowStatus(DongleErrorType.InvalidResponse.ToString(), true);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                AppUtils.Log("LockServiceSettingsForm.Request() -> " + ex.Message);
                ShowStatus((AppResources.ConnectionFailed ?? DongleErrorType.ConnectionError.ToString()) + " : " + ex.Message, true);
                return false;
            }
            finally
            {
                // Runs on every return path, so the socket is stopped and the cursor restored even
                // after a timeout or an exception.
                socket.Stop();
                Cursor = Cursors.Default;
            }
        }
    }
}
