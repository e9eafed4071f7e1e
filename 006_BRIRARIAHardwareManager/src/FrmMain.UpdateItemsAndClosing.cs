/*
 * Writes manual update settings into the first row of the Settings table, and handles the main
 * form's shutdown and several ribbon buttons. The manual-update button takes versions, binaries, a
 * modification time and permission flags from a dialog and passes each one to SetUpdateItemsToDB,
 * which opens a separate database connection for each column it writes. SetUpdateItemsToDB finds
 * the row with the lowest SetId, builds a parameterized UPDATE for the requested type, and closes
 * its reader before running that UPDATE. Closing the form stops the timer and the hardware worker
 * thread; the other buttons open modal history forms or an MDI child.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using static BRIRARIA.Utils.Common;
using BRIRARIA.Utils;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Returns false for a null item, a null reader or any exception. It returns true once the
        /// lookup has run, even when Settings has no row or the type matches no case, and in those
        /// cases nothing is written.
        /// </summary>
        private bool SetUpdateItemsToDB(DownLoadTypeFromDB type, Object updateItem)
        {
            if (updateItem == null)
                return false;

            try
            {
                using (var con = new System.Data.SqlClient.SqlConnection(AppUtils.ApplicationConnectionStr))
                {
                    con.Open();

                    try
                    {
                        string strSqlCmd = null;
                        Version tmpManagerVersion = null;
                        Version tmpServiceVersion = null;
                        bool updateHasPermission = false;
                        bool updateServicePermission = false;

                        // Only the row with the smallest SetId is ever updated; its id is read
                        // here and reused as @setId in the UPDATE.
                        using (var cmd = new System.Data.SqlClient.SqlCommand("SELECT TOP 1 SetId FROM Settings ORDER BY SetId", con))
                        {
                            cmd.CommandTimeout = 300;
                            using (System.Data.SqlClient.SqlDataReader reader = ExecuteReader(cmd))
                            {
                                // A null reader from ExecuteReader counts as a failure, and no
                                // update is attempted.
                                if (reader == null)
                                    return false;

                                if (reader.Read())
                                {
                                    // This first switch picks the SQL text and converts the item;
                                    // the second switch adds the matching parameters, so any new
                                    // type needs a case in both.
                                    switch (type)
                                    {
                                        case DownLoadTypeFromDB.ManagerVersion:
                                            tmpManagerVersion = CommonStatic.VersionFormat(updateItem.ToString());
                                            strSqlCmd =
                                                    "UPDATE Settings SET UpdateVersion = @updateVersion WHERE SetId = @setId";
                                            break;
                                        case DownLoadTypeFromDB.HasPermission:
                                            // bool.TryParse ignores case, so both "true" and
                                            // "True" parse; any other text leaves the flag false,
                                            // so "yes" writes false.
                                            updateHasPermission = false;
                                            bool.TryParse(updateItem.ToString(), out updateHasPermission);
                                            strSqlCmd =
                                                    "UPDATE Settings SET UpdateHasPermission = @updateHasPermission, UpdateServiceDone = @updateServiceDone WHERE SetId = @setId";
                                            break;
                                        case DownLoadTypeFromDB.ServiceVersion:
                                            tmpServiceVersion = CommonStatic.VersionFormat(updateItem.ToString());
                                            strSqlCmd =
                                                    "UPDATE Settings SET ServiceVersion = @serviceVersion WHERE SetId = @setId";
                                            break;
                                        // The data and date-time items go to AddWithValue
                                        // unchanged, so their .NET type decides the SQL type; a
                                        // byte[] is sent as varbinary.
                                        case DownLoadTypeFromDB.ManagerData:
                                            strSqlCmd =
                                                    "UPDATE Settings SET UpdateManagerData = @updateManagerData WHERE SetId = @setId";
                                            break;
                                        case DownLoadTypeFromDB.ServiceData:
                                            strSqlCmd =
                                                    "UPDATE Settings SET UpdateServiceData = @updateServiceData WHERE SetId = @setId";
                                            break;
                                        case DownLoadTypeFromDB.ServicePermission:
                                            updateServicePermission = false;
                                            bool.TryParse(updateItem.ToString(), out updateServicePermission);
                                            strSqlCmd =
                                                    "UPDATE Settings SET UpdateServiceDone = @updateServiceDone WHERE SetId = @setId";
                                            break;
                                        case DownLoadTypeFromDB.ManagerModifyDateTime:
                                            strSqlCmd =
                                                    "UPDATE Settings SET AssemblyModifyDateTime = @ManagerModifyDateTime WHERE SetId = @setId";
                                            break;
                                        default:
                                            break;
                                    }

                                    if (strSqlCmd != null)
                                    {
                                        using (var cmdUpdate = new System.Data.SqlClient.SqlCommand(strSqlCmd, con))
                                        {
                                            cmdUpdate.CommandTimeout = 300;
                                            // SetId is read from the reader here, while it is
                                            // still open.
                                            cmdUpdate.Parameters.AddWithValue("@setId", reader["SetId"]);
                                            switch (type)
                                            {
                                                case DownLoadTypeFromDB.ManagerVersion:
                                                    // The version is stored as text, in the form
                                                    // produced by Version.ToString.
                                                    cmdUpdate.Parameters.AddWithValue("@updateVersion", tmpManagerVersion.ToString());
                                                    break;
                                                case DownLoadTypeFromDB.HasPermission:
                                                    cmdUpdate.Parameters.AddWithValue("@updateHasPermission", updateHasPermission);
                                                    cmdUpdate.Parameters.AddWithValue("@updateServiceDone", false);
                                                    break;
                                                case DownLoadTypeFromDB.ServiceVersion:
                                                    cmdUpdate.Parameters.AddWithValue("@serviceVersion", tmpServiceVersion.ToString());
                                                    break;
                                                case DownLoadTypeFromDB.ManagerData:
                                                    cmdUpdate.Parameters.AddWithValue("@updateManagerData", updateItem ?? DBNull.Value);
                                                    break;
                                                case DownLoadTypeFromDB.ServiceData:
                                                    cmdUpdate.Parameters.AddWithValue("@updateServiceData", updateItem ?? DBNull.Value);
                                                    break;
                                                case DownLoadTypeFromDB.ServicePermission:
                                                    cmdUpdate.Parameters.AddWithValue("@updateServiceDone", updateServicePermission);
                                                    break;
                                                case DownLoadTypeFromDB.ManagerModifyDateTime:
                                                    cmdUpdate.Parameters.AddWithValue("@ManagerModifyDateTime", updateItem ?? DBNull.Value);
                                                    break;
                                                default:
                                                    break;
                                            }

                                            // The reader must be closed before the UPDATE runs,
                                            // because it still occupies the same connection and a
                                            // second command on that connection fails while a
                                            // reader is open.
                                            if (reader != null)
                                                reader.Close();

                                            ExecuteNonQueryCommand(cmdUpdate, 5);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        // Failures after the connection has opened, including a failed version
                        // conversion or a failed update, are logged here and return false.
                        AppUtils.Log("SetUpdateItemsToDB - Transaction Exception: " + exp.Message + Environment.NewLine + "Inner error message: " + exp.InnerException?.Message);
                        return false;
                    }
                }
                return true;
            }
            catch (System.Data.SqlClient.SqlException sqlExp)
            {
                // Failures that escape the inner block, such as con.Open failing, end up here and
                // fall through to return false.
                AppUtils.Log("SetUpdateItemsToDB - SqlException: " + sqlExp.Message + Environment.NewLine + "Inner error message: " + sqlExp.InnerException?.Message);
            }
            catch (Exception exp)
            {
                AppUtils.Log("SetUpdateItemsToDB - Exception: " + exp.Message + Environment.NewLine + "Inner error message: " + exp.InnerException?.Message);
            }
            return false;
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The closing flag is set before anything is torn down, so it already reads true while
            // the timer and thread are stopped.
            _isClosing = true;
            // The timer is stopped before it is disposed, so no further ticks are raised during
            // shutdown.
            if (timer1 != null) timer1.Stop();
            if (timer1 != null) timer1.Dispose();

            try
            {
                if (_workerHardwareActionThread != null)
                {
                    // Join waits at most 1000 ms after Abort, and closing continues whether or not
                    // the thread has ended; the field is cleared in either case.
                    _workerHardwareActionThread.Abort();
                    _workerHardwareActionThread.Join(1000);
                }
                _workerHardwareActionThread = null;
            }
            catch (Exception exp)
            {
                AppUtils.Log("Closing System exception: " + exp.Message + Environment.NewLine + "Inner error message: " + exp.InnerException?.Message);
            }
        }

        private void ribbonBtnManualUpdateSetting_Click(object sender, EventArgs e)
        {
            // The in-progress flag stays true for as long as the dialog and the writes run, and
            // the finally block resets it. Exceptions are swallowed without being logged.
            _updateSettingInProgress = true;
            try
            {
                var frmManalUpdateSetting = new FrmManalUpdateSetting();
                var result = frmManalUpdateSetting.ShowDialog();
                if (result == DialogResult.OK)
                {
                    var managerUpdateBytes = frmManalUpdateSetting.ManagerUpdateBytes;
                    var serviceUpdateBytes = frmManalUpdateSetting.ServiceUpdateBytes;
                    var managerModifyDateTime = frmManalUpdateSetting.ManagerModifyDateTime;
                    // Each call below opens its own connection and its result is not checked, so a
                    // failed write does not stop the later ones.
                    SetUpdateItemsToDB(DownLoadTypeFromDB.ManagerVersion, frmManalUpdateSetting.UpdateVersion);
                    // Binaries are written only when the dialog supplies a non-empty array;
                    // otherwise the stored data stays as it was.
                    if (managerUpdateBytes != null && managerUpdateBytes.Length > 0)
                        SetUpdateItemsToDB(DownLoadTypeFromDB.ManagerData, managerUpdateBytes);
                    if (serviceUpdateBytes != null && serviceUpdateBytes.Length > 0)
                        SetUpdateItemsToDB(DownLoadTypeFromDB.ServiceData, serviceUpdateBytes);
                    SetUpdateItemsToDB(DownLoadTypeFromDB.ManagerModifyDateTime, managerModifyDateTime);
                    // Order matters here. If ServiceUpdatePermission is true, this call writes
                    // UpdateHasPermission=1 and UpdateServiceDone=0, and the next call sets
                    // UpdateServiceDone=1. If it is false, UpdateServiceDone stays 0.
                    SetUpdateItemsToDB(DownLoadTypeFromDB.HasPermission, "true");
                    SetUpdateItemsToDB(DownLoadTypeFromDB.ServicePermission, frmManalUpdateSetting.ServiceUpdatePermission);
                    // The service version is written only when service updates are permitted, and
                    // it uses the same UpdateVersion as the manager.
                    if (frmManalUpdateSetting.ServiceUpdatePermission)
                        SetUpdateItemsToDB(DownLoadTypeFromDB.ServiceVersion, frmManalUpdateSetting.UpdateVersion);
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // explicitly here.
                frmManalUpdateSetting.Dispose();
            }
            catch (Exception)
            {
            }
            finally
            {
                _updateSettingInProgress = false;
            }
        }

        private void ribbonButtonVersionChanges_Click(object sender, EventArgs e)
        {
            // Opened as a modal dialog and disposed afterwards, like the other history and info
            // buttons below.
            var formVersionInfo = new FrmVersionInfo();
            formVersionInfo.ShowDialog();
            formVersionInfo.Dispose();
        }

        private void RibbonBtnChargonClick(object sender, EventArgs e)
        {
            // Opened as a non-modal MDI child of this form; it gets its own ribbon tab, which is
            // made active after the form is shown.
            var frmChargin = new FrmChargonWebApi { MdiParent = this };
            CreateAndAssignRibbonTabOfForm(frmChargin, true);
            AppUtils.UpdateFormANDRibbonColorScheme(frmChargin, null);
            frmChargin.Show();
            ribbonMain.ActiveTab = frmChargin.RibbonTab;
            // The web API button is disabled once this child form is open.
            ribbonBtnWebApiCalling.Enabled = false;
        }

        private void ribbonBtnShowSentSmsHistory_Click(object sender, EventArgs e)
        {
            var frm = new FrmSendSmsHistory();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void ribbonBtnShowClienteleSendCardHistory_Click(object sender, EventArgs e)
        {
            var frm = new FrmShowClienteleSendCardHistory();
            frm.ShowDialog();
            frm.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
