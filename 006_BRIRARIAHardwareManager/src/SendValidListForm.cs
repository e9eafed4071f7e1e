/*
 * Fills the grid from the database when the form loads, newest job first, with the job id hidden.
 * The Send button takes the Name of the current row, hands it to the service form with the
 * hardware-id part fixed at 0, logs it if event logging is on, and then confirms. Setting
 * DialogResult to OK at the end closes the form when it was opened as a modal dialog.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Lists the valid-card send jobs (table SendValidCardsJobs) and asks the service, through the
    /// given service form, to send the chosen job's card list to the job's clocks. The service
    /// reads the request as "jobName*hardwareId"; it looks the job up by name, so the hardware id
    /// part is 0.
    /// </summary>
    public partial class SendValidListForm : Form
    {
        /// <summary>
        /// The service form that receives the request; supplied by the caller and never checked for
        /// null here.
        /// </summary>
        private readonly FrmService _frmService;

        public SendValidListForm(FrmService frmService)
        {
            InitializeComponent();
            _frmService = frmService;
        }

        private void SendValidListFormLoad(object sender, EventArgs e)
        {
            try
            {
                var jobs = new DataTable();
                // The adapter opens and closes its own connection, and the using block disposes it
                // after Fill.
                using (var adapter = new SqlDataAdapter(
                           "SELECT SendJobId, Name, CreateOn, ExecuteOn, Status FROM SendValidCardsJobs ORDER BY CreateOn DESC",
                           AppUtils.ApplicationConnectionStr))
                {
                    adapter.Fill(jobs);
                }
                sendJobs.DataSource = jobs;
                // These column names must match the SELECT list, or the indexer returns null and
                // the assignment throws into the catch below.
                sendJobs.Columns["SendJobId"].Visible = false;
                sendJobs.Columns["Name"].HeaderText = "Title";
                sendJobs.Columns["CreateOn"].HeaderText = AppResources.CreationDateTimeStr ?? "Created on";
                sendJobs.Columns["ExecuteOn"].HeaderText = "Executed on";
                sendJobs.Columns["Status"].HeaderText = "State";
            }
            catch (Exception ex)
            {
                // On a failed load the error is logged and shown, and the grid stays empty, so
                // Send then finds no selected row.
                AppUtils.Log("SendValidListFormLoad() -> " + ex.Message);
                PelriLio.MessageBox.Show(ex.Message, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            }
        }

        private void BtnSendClick(object sender, EventArgs e)
        {
            // No current row, or a DBNull name, yields null through the null-conditional and the
            // "as" cast, and leads to the warning.
            var jobName = sendJobs.CurrentRow?.Cells["Name"].Value as string;
            if (string.IsNullOrEmpty(jobName))
            {
                PelriLio.MessageBox.Show(AppResources.ItemNotSelectedStr, AppResources.SystemMessage, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                return;
            }
            // For example, job "Daily" is sent as "Daily*0".
            _frmService.StartSendingValidCardsList(jobName + "*0");
            if (AppUtils.LoggingEvents)
                AppUtils.RegisterLog(Text + " -> " + jobName);
            PelriLio.MessageBox.Show(AppResources.OperationCompletedSuccessfullyStr, AppResources.SystemMessage, MessageBoxButtons.OK,
                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            // The success message is shown as soon as the call returns, before the form closes.
            DialogResult = DialogResult.OK;
        }
    }
}
