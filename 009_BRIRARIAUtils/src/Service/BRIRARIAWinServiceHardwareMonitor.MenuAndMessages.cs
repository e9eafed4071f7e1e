/*
 * Ties the monitor's context menu, its one-second timer and the service's socket messages to a
 * DataTable of devices shown in the hardwares grid. Menu handlers read the selected rows, get
 * device ids from helpers such as DisableHardware, store the action through
 * UpdateDatabaseHardwareInfo and raise an event for the host. Socket handlers parse a
 * HardwareDataRecord, find the device's row by HardwareId and rewrite its columns. Handlers that
 * touch the grid first move themselves to the control's thread through RunOnControlThread. Removed
 * devices are queued in _deleteHardwareIdList so that a later hardware list drops them again. The
 * timer flips the image index that hardwares_CellFormatting reads for devices in error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;

namespace BRIRARIA.Utils.Service
{
    /// <summary>
    /// The monitor's menu and timer handlers and the handling of the service's socket messages.
    /// Messages arrive on the socket's thread; the ones that change the grid are moved to the
    /// control's thread.
    /// </summary>
    public partial class BRIRARIAWinServiceHardwareMonitor
    {
        /// <summary>
        /// Each action the manager stores for the service in the Hardware and HardwareCommand
        /// tables. DateTime and Status are the manager's names for SetDateTime and DisableHardware.
        /// </summary>
        public enum HardwareInfoTypeAction
        {
            GetDateTime,
            SetDateTime,
            DisableHardware,
            ChangeHardwarePassword,
            SetAutoRecorvery,
            DayLightSavingStatus,
            RangeDumpingAgain,
            SetAutoAdjustDateTime,
            SendValidCardsJobs,
            SendCardForClientele,
            /// <summary>
            /// These aliases share the values of SetDateTime and DisableHardware, so a switch
            /// cannot have case labels for both names of one value.
            /// </summary>
            DateTime = SetDateTime,
            Status = DisableHardware
        }

        /// <summary>
        /// Ends each record of a hardware list; ProcessHardwareList splits on it and drops empty
        /// pieces, so a trailing splitter adds no record.
        /// </summary>
        private const string RecordSplitter = "<EHDR>";

        #region Menu and timer handlers

        /// <summary>
        /// Starts the sockets that ConnectDisconnectCondition admits and that are not running
        /// yet, and switches the error image of devices in error.
        /// </summary>
        private void HardwareErrorTimer_Tick(object sender, EventArgs e)
        {
            // A failing Start is reported through asynSocketList_OnError, and the image toggle
            // below still runs, so blinking goes on.
            try
            {
                // Sockets already running are skipped, so each tick starts only the ones that are
                // not running yet and that ConnectDisconnectCondition admits.
                _asynSocketList?.Where(ConnectDisconnectCondition()).Where(n => !n.WorkingThreadStarted).ToList().ForEach(n => n.Start());
            }
            catch (Exception ex)
            {
                asynSocketList_OnError(ex.Message);
            }
            // The index goes 1, 2, 1, 2 on each tick of the 1000 ms interval, so a device in error
            // alternates between the gray disconnected image and the red error image; any other
            // starting value becomes 1.
            _hardwareErrorTimerImageIdx = _hardwareErrorTimerImageIdx == 1 ? 2 : 1;
            // Invalidating column 0 makes the grid repaint it, which raises CellFormatting again
            // for its cells and picks up the new index.
            hardwares.InvalidateColumn(0);
        }

        private void hardwares_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the image column is formatted; header cells (RowIndex -1) and a grid whose
            // first column is not IsConnectedImg are left alone.
            if (e.ColumnIndex != 0 || e.RowIndex < 0 || hardwares.Columns[0].Name != "IsConnectedImg")
                return;
            // A row not bound to a DataRowView gives null and keeps its value.
            var row = (hardwares.Rows[e.RowIndex].DataBoundItem as DataRowView)?.Row;
            if (row == null)
                return;
            // An error wins over the connection state: a non-empty Error shows the blinking image,
            // otherwise IsConnected true gives image 0, and false or DBNull gives image 1.
            if (!row.IsNull("Error") && !string.IsNullOrEmpty(row["Error"].ToString()))
                e.Value = imageList1.Images[_hardwareErrorTimerImageIdx];
            else
                e.Value = imageList1.Images[!row.IsNull("IsConnected") && (bool)row["IsConnected"] ? 0 : 1];
        }

        private void mnGetDateTime_Click(object sender, EventArgs e)
        {
            GetDateTime(false);
        }

        private void viewError_Click(object sender, EventArgs e)
        {
            ShowError();
        }

        private void disable_Click(object sender, EventArgs e)
        {
            ArrayList hardwareIdList;
            // The helper decides whether to go on and fills the ids; false means nothing is stored
            // and no event is raised.
            if (!DisableHardware(out hardwareIdList))
                return;
            string errMessage;
            // The value stored for this action is the bool true, where the other actions pass a
            // text key.
            UpdateDatabaseHardwareInfo(HardwareInfoTypeAction.DisableHardware, hardwareIdList, true, out errMessage);
            // ErrorMessage takes whatever errMessage the update gave back, so it is overwritten
            // after every store.
            ErrorMessage = errMessage;
            // The event carries the same list that was stored.
            OnHardwareMonitorWinServiceDisbaleHardware?.Invoke(this, new BRIRARIAWinServiceDisableHardwareEventArgs { List = hardwareIdList });
        }

        private void activateAutoRecovery_Click(object sender, EventArgs e)
        {
            ArrayList hardwareIdList;
            if (!ActivateAutoRecoveryHardware(out hardwareIdList))
                return;
            string errMessage;
            // The event below gets a list rebuilt from the selected rows by SelectedHardwareIds,
            // not the list the helper returned.
            UpdateDatabaseHardwareInfo(HardwareInfoTypeAction.SetAutoRecorvery, hardwareIdList, "autorecorvery", out errMessage);
            ErrorMessage = errMessage;
            OnHardwareMonitorWinServiceActivateAutoRecoveryHardware?.Invoke(this, new BRIRARIAWinServiceActivateAutoRecoveryHardwareEventArgs { List = SelectedHardwareIds() });
        }

        private void mnuChangeDeviceSetupPassword_Click(object sender, EventArgs e)
        {
            ArrayList hardwareIdList;
            if (!ResetHardwarePassword(out hardwareIdList))
                return;
            string errMessage;
            UpdateDatabaseHardwareInfo(HardwareInfoTypeAction.ChangeHardwarePassword, hardwareIdList, "resetpassword", out errMessage);
            ErrorMessage = errMessage;
            OnHardwareMonitorWinServiceResetSetupPasswordHardware?.Invoke(this, new BRIRARIAWinServiceResetSetupPasswordHardwareEventArgs { List = SelectedHardwareIds() });
        }

        private void mnuChangeDaylightSaving_Click(object sender, EventArgs e)
        {
            ArrayList hardwareIdList;
            bool activate;
            // Both a false result and a null list end the handler before anything is stored;
            // activate is passed on as the event's IsActive.
            if (!SetDaylightSavingHardware(out hardwareIdList, out activate) || hardwareIdList == null)
                return;
            string errMessage;
            UpdateDatabaseHardwareInfo(HardwareInfoTypeAction.DayLightSavingStatus, hardwareIdList, "daylightsavingstatus", out errMessage);
            ErrorMessage = errMessage;
            OnHardwareMonitorWinServiceSetDaylightSavingHardware?.Invoke(this, new BRIRARIAWinServiceSetDaylightSavingHardwareEventArgs { List = SelectedHardwareIds(), IsActive = activate });
        }

        private void mnuEClockRangeDumping_Click(object sender, EventArgs e)
        {
            // Only the first selected row is used; its serial number goes to the host, and nothing
            // is stored in the database here.
            if (hardwares.SelectedRows.Count == 0)
                return;
            OnBRIRARIAWinServiceSetEClockRangeDumping?.Invoke(this, new BRIRARIAWinServiceSetEClockRangeDumpingEventArgs { HardwareSerial = GetHardwareSerial(0) });
        }

        /// <summary>
        /// Asks whether to make a new card batch or send the last one again, then stores
        /// "id-GenerateNewCards-batch" or "id-LastSentCards-batch" for each selected device.
        /// </summary>
        private void generateAndSendCardForClienteleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (hardwares.SelectedRows.Count == 0)
                return;
            int batchNumber;
            DateTime lastSentDateTime;
            string errMessage;
            // If the last batch cannot be read, its error goes to ErrorMessage and no dialog
            // opens.
            if (!GetLastSentCardForClientele(out batchNumber, out lastSentDateTime, out errMessage))
            {
                ErrorMessage = errMessage;
                return;
            }
            using (var frm = new Forms.FrmGenerateAndSendCardForClientele(batchNumber, lastSentDateTime))
            {
                // Cancelling leaves the database untouched; the using block disposes the form
                // either way.
                if (frm.ShowDialog() != DialogResult.OK)
                    return;
                var hardwareIdList = new ArrayList();
                // One entry per selected row, e.g. device 7 with batch 3 gives "7-" + SendType +
                // "-3"; the batch number is the one read before the dialog.
                for (var i = 0; i < hardwares.SelectedRows.Count; i++)
                    hardwareIdList.Add($"{GetHardwareId(i)}-{frm.SendType}-{batchNumber}");
                UpdateDatabaseHardwareInfo(HardwareInfoTypeAction.SendCardForClientele, hardwareIdList, "sendcardtodeviceforclientele", out errMessage);
                ErrorMessage = errMessage;
            }
        }

        private void ValidListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This action needs no selection and sends an empty message.
            OnValidCardsListSend2ServiceClicked?.Invoke(this, new BRIRARIAWinServiceHardwareMonitorValidCardLisrEventArgs { Message = string.Empty });
        }

        private void mnPingHardware_Click(object sender, EventArgs e)
        {
            if (hardwares.SelectedRows.Count == 0)
                return;
            // Ping and the image window both use the first selected row and the same event-args
            // type.
            OnHardwareMonitorWinServicePingHardware?.Invoke(this, new BRIRARIAWinServicePingHardwareEventArgs { HardwareId = GetHardwareId(0), HardwareName = GetHardwareName(0) });
        }

        private void mnShowImageWindow_Click(object sender, EventArgs e)
        {
            if (hardwares.SelectedRows.Count == 0)
                return;
            OnHardwareMonitorWinServiceShowHardwareImageWindow?.Invoke(this, new BRIRARIAWinServicePingHardwareEventArgs { HardwareId = GetHardwareId(0), HardwareName = GetHardwareName(0) });
        }

        private void mnuCurrentDeviceHardwareThreadLog_Click(object sender, EventArgs e)
        {
            if (hardwares.SelectedRows.Count == 0)
                return;
            // Without a path from the service, the log folder falls back to
            // Application.StartupPath through ProcessGetHardwareThreadLogPathManual.
            if (string.IsNullOrEmpty(_ServiceLogPath))
                ProcessGetHardwareThreadLogPathManual(string.Empty);
            OnHardwareMonitorWinServiceHardwareThreadLog?.Invoke(this, new BRIRARIAWinServiceHardwareThreadLogEventArgs { HardwareId = GetHardwareId(0), HardwareLogPath = _ServiceLogPath });
        }

        private void refresh_Click(object sender, EventArgs e)
        {
            // The flag is set first so that it is already raised when RequestHardwareList runs.
            NeedUpdateHardwareIds = true;
            RequestHardwareList();
        }

        private ArrayList SelectedHardwareIds()
        {
            var ids = new ArrayList();
            // Indexes 0 to SelectedRows.Count - 1 go to GetHardwareId, the same indexing the menu
            // handlers use with 0 for the first selection; an empty selection gives an empty list.
            for (var i = 0; i < hardwares.SelectedRows.Count; i++)
                ids.Add(GetHardwareId(i));
            return ids;
        }

        #endregion

        #region Public actions

        /// <summary>
        /// Shows the last error of the selected device.
        /// </summary>
        public void ShowError()
        {
            if (hardwares.SelectedRows.Count == 0)
                return;
            // A cell whose value is not a string, such as DBNull, counts as no error.
            var error = hardwares.SelectedRows[0].Cells["Error"].Value as string;
            if (string.IsNullOrEmpty(error))
                return;
            // Persian display asks for right-to-left reading; otherwise DefaultDesktopOnly is
            // passed.
            PelriLio.MessageBox.Show(error, GetHardwareName(0), MessageBoxButtons.OK, MessageBoxIcon.Error,
                MessageBoxDefaultButton.Button1, IsPersianLanguage ? MessageBoxOptions.RtlReading : MessageBoxOptions.DefaultDesktopOnly, false);
        }

        public void ShowHideExportApplications()
        {
            // The export-application list is requested only when the panel becomes visible, so
            // hiding it sends nothing.
            panelActiveServiceExportApps.Visible = !panelActiveServiceExportApps.Visible;
            if (panelActiveServiceExportApps.Visible)
                SendCommandToServer(SocketRecordType.ActiveExportApplicationList, string.Empty);
        }

        /// <summary>
        /// This and the two refresh methods below each send one record type with an empty payload
        /// to the service.
        /// </summary>
        public void RefreshServiceDBExportManager()
        {
            SendCommandToServer(SocketRecordType.UpdateEtsTimeAttendanceExportManager, string.Empty);
        }

        public void RefreshServiceEtsTimeAttendanceManager()
        {
            SendCommandToServer(SocketRecordType.RefreshRangDateExportManager, string.Empty);
        }

        public void RefreshServiceWinKart()
        {
            SendCommandToServer(SocketRecordType.RefreshWinKart, string.Empty);
        }

        /// <summary>
        /// Reads the customer items the service stored in Settings.LockItems and handles them as
        /// if the service had sent them.
        /// </summary>
        public void ProcessGetCustomerItemsManual()
        {
            try
            {
                // A new connection is opened on each call, and both objects are disposed on
                // leaving the block.
                using (var connection = new SqlConnection(ApplicationConnectionStr))
                using (var command = new SqlCommand("SELECT TOP 1 LockItems FROM Settings ORDER BY SetId", connection))
                {
                    connection.Open();
                    // A NULL column yields DBNull, which "as string" turns into null, so nothing
                    // is handled; the same holds for an empty text or no row at all.
                    var lockItems = command.ExecuteScalar() as string;
                    if (!string.IsNullOrEmpty(lockItems))
                        ProcessGetCustomerItems(lockItems);
                }
            }
            catch (Exception ex)
            {
                // Any failure, from opening the connection to ProcessGetCustomerItems, is only
                // logged and not rethrown.
                Common.Log(ex.Message, "ProcessGetCustomerItemsManual()");
            }
        }

        /// <summary>
        /// Keeps the service's log folder; an empty path means the service runs from this
        /// program's folder (the log menu is offered only for a service on this machine).
        /// </summary>
        public void ProcessGetHardwareThreadLogPathManual(string data)
        {
            ProcessGetHardwareThreadLogPath(string.IsNullOrEmpty(data) ? Application.StartupPath : data);
        }

        #endregion

        #region Socket messages

        /// <summary>
        /// A hardware list: records ended by "&lt;EHDR&gt;". Rows are added or updated by
        /// HardwareId, rows of removed devices are dropped, and with UseActiveHardwaresList only
        /// the user's devices are shown.
        /// </summary>
        private void ProcessHardwareList(string data)
        {
            // Called from the socket's thread, the method queues itself on the control's thread
            // and returns; the queued call finds InvokeRequired false and does the work.
            if (RunOnControlThread(() => ProcessHardwareList(data)))
                return;
            // The flag stays set for the whole update and is cleared in finally, even if a record
            // throws.
            _isInGettingHardwareList = true;
            try
            {
                // Null data counts as empty, and records that fail TryPars are skipped without
                // notice.
                foreach (var item in (data ?? string.Empty).Split(new[] { RecordSplitter }, StringSplitOptions.RemoveEmptyEntries))
                {
                    HardwareDataRecord record;
                    if (!HardwareDataRecord.TryPars(item, out record))
                        continue;
                    // With UseActiveHardwaresList, devices missing from _activeHardwares are
                    // neither added nor updated, but rows already present stay.
                    if (UseActiveHardwaresList && !_activeHardwares.Contains(record.HardwareId))
                        continue;
                    var row = FindRow(record.HardwareId);
                    if (row == null)
                    {
                        // A new row gets only its HardwareId here; FillRow then sets every other
                        // column.
                        row = _dtHardwares.NewRow();
                        row["HardwareId"] = record.HardwareId;
                        _dtHardwares.Rows.Add(row);
                    }
                    FillRow(row, record);
                }
                // Queued ids are applied after the records, so a device this list still carries
                // but whose thread stopped is dropped again after being re-added; the queue is
                // emptied once used.
                if (_deleteHardwareIdList != null)
                {
                    // Cast<int> expects each queued id to be an int, as
                    // ProcessRemoveHardwareFromList queues record.HardwareId.
                    foreach (var id in _deleteHardwareIdList.Cast<int>())
                        FindRow(id)?.Delete();
                    _deleteHardwareIdList.Clear();
                }
                // AcceptChanges takes rows marked Deleted out of the table, so the numbering below
                // counts only the rows that remain.
                _dtHardwares.AcceptChanges();
                // RowNumber runs from 1 in table order; e.g. three rows with the middle one
                // deleted become 1 and 2.
                for (var i = 0; i < _dtHardwares.Rows.Count; i++)
                    _dtHardwares.Rows[i]["RowNumber"] = i + 1;
            }
            finally
            {
                _isInGettingHardwareList = false;
            }
        }

        /// <summary>
        /// A state change of one device (connected, disconnected, its time, model, firmware, or a
        /// record read; a record raises OnHardwareMonitorWinServiceGetRecord).
        /// </summary>
        private void UpdateHardwareState(string data)
        {
            // Same move to the control's thread as in ProcessHardwareList.
            if (RunOnControlThread(() => UpdateHardwareState(data)))
                return;
            HardwareDataRecord record;
            if (!HardwareDataRecord.TryPars(data, out record))
                return;
            var row = FindRow(record.HardwareId);
            // States for devices without a row are ignored.
            if (row == null)
                return;
            switch (record.HardwareState)
            {
                case HardwareState.Connected:
                case HardwareState.Online:
                    row["IsConnected"] = true;
                    // Connecting clears Error, which stops the blinking image; a disconnect keeps
                    // any error.
                    row["Error"] = string.Empty;
                    break;
                case HardwareState.Disconnected:
                case HardwareState.Offline:
                    row["IsConnected"] = false;
                    break;
                case HardwareState.GetDateTime:
                case HardwareState.SetDateTime:
                    row["DateTime"] = FormatDateTime(record.DateTime);
                    break;
                case HardwareState.GetModel:
                    row["HardwareModel"] = record.Model;
                    // Model and firmware can arrive in separate messages, so each case joins its
                    // new value with the other one already in the row.
                    row["HardwareModelVer"] = ModelVersion(record.Model, row["HardwareFirmwareVersion"] as string);
                    break;
                case HardwareState.GetFirmwareVersion:
                    row["HardwareFirmwareVersion"] = record.FirmwareVersion;
                    row["HardwareModelVer"] = ModelVersion(row["HardwareModel"] as string, record.FirmwareVersion);
                    break;
                case HardwareState.GetRecord:
                    // Status is the 6-digit result, the record id and "yyyyMMddHHmmss"; it is
                    // turned into the "code-limited-id-date time" form of the stored records.
                    var status = record.Status ?? string.Empty;
                    // At least 21 characters are needed: 6 for the result, 14 for the date and one
                    // or more for the id; shorter values are ignored.
                    if (status.Length <= 20)
                        break;
                    var recordDateTime = DateTime.ParseExact(status.Substring(status.Length - 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                    // The id is what lies between the first 6 and the last 14 characters; e.g. a
                    // 25-character status gives Substring(6, 5), a five-digit id. long.Parse
                    // throws on non-digits, as ParseExact above does on a bad date.
                    var id = long.Parse(status.Substring(6, status.Length - 20));
                    // The rebuilt date uses "yyyy/MM/dd HH:mm:ss" with the invariant culture
                    // whatever the thread's culture is.
                    HandleNewRecordStatus(row, $"{status.Substring(0, 6)}-{record.IsLimited}-{id}-{recordDateTime.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture)}", true);
                    break;
            }
        }

        private void ProcessHardwareError(string data)
        {
            if (RunOnControlThread(() => ProcessHardwareError(data)))
                return;
            HardwareDataRecord record;
            if (!HardwareDataRecord.TryPars(data, out record))
                return;
            var row = FindRow(record.HardwareId);
            if (row == null)
                return;
            // Error feeds the blinking image in CellFormatting, and Status shows the same text.
            row["Error"] = record.Status ?? string.Empty;
            row["Status"] = record.Status ?? string.Empty;
        }

        private void ProcessHardwareCustomMessage(string data)
        {
            if (RunOnControlThread(() => ProcessHardwareCustomMessage(data)))
                return;
            HardwareDataRecord record;
            if (!HardwareDataRecord.TryPars(data, out record))
                return;
            var row = FindRow(record.HardwareId);
            if (row != null)
                row["Status"] = TranslateCustomMessage(record.Status ?? string.Empty);
        }

        private void ProcessGetCustomerLastDumpedItems(string data)
        {
            if (RunOnControlThread(() => ProcessGetCustomerLastDumpedItems(data)))
                return;
            HardwareDataRecord record;
            if (!HardwareDataRecord.TryPars(data, out record))
                return;
            var row = FindRow(record.HardwareId);
            if (row != null)
                row["LastDumpedItem"] = record.LastDumpedRecord ?? string.Empty;
        }

        /// <summary>
        /// A device whose thread stopped: its row goes, and its id is kept until the next list.
        /// </summary>
        private void ProcessRemoveHardwareFromList(string data)
        {
            if (RunOnControlThread(() => ProcessRemoveHardwareFromList(data)))
                return;
            HardwareDataRecord record;
            if (!HardwareDataRecord.TryPars(data, out record))
                return;
            // The id is queued under _deleteHardwareLock, and the list is created on first use.
            lock (_deleteHardwareLock)
            {
                _deleteHardwareIdList = _deleteHardwareIdList ?? new ArrayList();
                _deleteHardwareIdList.Add(record.HardwareId);
            }
            var row = FindRow(record.HardwareId);
            // Rows.Remove takes the row out at once instead of marking it Deleted, so it is gone
            // before the next list arrives.
            if (row != null)
                _dtHardwares.Rows.Remove(row);
        }

        private void ProcessGetHardwareThreadLogPath(string data)
        {
            // Only a field is written, so this runs on whichever thread calls it.
            _ServiceLogPath = data;
        }

        private void ProcessGetCustomerItems(string data)
        {
            // Runs on the calling thread, so handlers of the event may be called on the socket's
            // thread.
            CustomerItems = data;
            OnHardwareMonitorWinServiceGetCustomerItems?.Invoke(this, new BRIRARIAWinServiceGetCustomerItemsEventArgs { CustomerItemsData = data });
        }

        /// <summary>
        /// The names of the logged-in export applications, each ended by \x01.
        /// </summary>
        private void ProcessActiveExportApplicationList(string data)
        {
            if (RunOnControlThread(() => ProcessActiveExportApplicationList(data)))
                return;
            // The list is rebuilt from scratch each time; empty data leaves it empty.
            activeServiceExportApplications.Items.Clear();
            foreach (var name in (data ?? string.Empty).Split(new[] { '\x01' }, StringSplitOptions.RemoveEmptyEntries))
                activeServiceExportApplications.Items.Add(name);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// True when the action was handed to the control's thread; false when the caller is on
        /// it already (or the control has no window yet) and should run it itself.
        /// </summary>
        private bool RunOnControlThread(Action action)
        {
            // Without a window handle BeginInvoke cannot be used, so the caller runs the work on
            // its own thread.
            if (!InvokeRequired || !IsHandleCreated)
                return false;
            // BeginInvoke returns at once and the action runs later on the control's thread, so
            // after a true result the caller must not rely on its effect.
            BeginInvoke(action);
            return true;
        }

        private DataRow FindRow(int hardwareId)
        {
            // Deleted rows are skipped because reading their values throws; a null table or no
            // match gives null. The scan is linear in the number of rows.
            return _dtHardwares?.Rows.Cast<DataRow>().FirstOrDefault(r => r.RowState != DataRowState.Deleted && !r.IsNull("HardwareId") && (int)r["HardwareId"] == hardwareId);
        }

        private void FillRow(DataRow row, HardwareDataRecord record)
        {
            row["HardwareGroupId"] = record.HardwareGroupId;
            row["HardwareGroupName"] = record.HardwareGroupName ?? string.Empty;
            row["HardwareName"] = record.HardwareName ?? string.Empty;
            row["HardwareType"] = record.HardwareType.ToString();
            row["HardwareCode"] = record.HardwareCode.ToString();
            row["HardwareIP"] = record.HardwareIP ?? string.Empty;
            row["HardwareModel"] = record.Model ?? string.Empty;
            row["HardwareFirmwareVersion"] = record.FirmwareVersion ?? string.Empty;
            row["HardwareModelVer"] = ModelVersion(record.Model, record.FirmwareVersion);
            row["DateTime"] = FormatDateTime(record.DateTime);
            row["LastDumpedItem"] = record.LastDumpedRecord ?? string.Empty;
            row["Status"] = record.Status ?? string.Empty;
            row["Error"] = record.LastError ?? string.Empty;
            // Only Connected and Online count as connected, matching UpdateHardwareState.
            row["IsConnected"] = record.HardwareState == HardwareState.Connected || record.HardwareState == HardwareState.Online;
            row["IsVirtual"] = record.IsVirtual;
            row["MultiServiceSettingId"] = Common.ServiceId;
            row["HardwareSerialNumber"] = record.HardwareSerialNumber ?? string.Empty;
            // Each filled row is marked active and tagged with this program's ServiceId, whatever
            // the record holds.
            row["IsActive"] = true;
        }

        private static string ModelVersion(string model, string firmwareVersion)
        {
            // E.g. "M1" and "2.0" give "M1 (2.0)", "M1" and "" give "M1", and a null model with
            // firmware "2.0" gives " (2.0)".
            return string.IsNullOrEmpty(firmwareVersion) ? model ?? string.Empty : $"{model} ({firmwareVersion})";
        }

        /// <summary>
        /// "yyyy/MM/dd HH:mm", with the Persian date when DateType is not Gregorian.
        /// </summary>
        private string FormatDateTime(DateTime dateTime)
        {
            return DateType == BrirariaClocks.DateType.Miladi
                ? dateTime.ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture)
                : dateTime.ToPersianDateString(PersianDateFormat.YearMonthDayWithSlash, true);
        }

        /// <summary>
        /// The service's firmware-update states become the shared messages; other texts are shown
        /// as they are.
        /// </summary>
        private static string TranslateCustomMessage(string message)
        {
            // Matches are exact and case-sensitive, including the trailing dots of the failed
            // state.
            switch (message)
            {
                case "StartUpdatingHardwareFirmware":
                    return Common.StartUpdateHardwareMessage;
                case "FinishUpdatingHardwareFirmware-Status:OK":
                    return Common.EndUpdateHardwareMessageSuccess;
                case "FinishUpdatingHardwareFirmware-Status:Failed...":
                    return Common.EndUpdateHardwareMessageFailed;
                default:
                    return message;
            }
        }

        private void SetCultureInfo()
        {
            var culture = new CultureInfo(IsPersianLanguage ? "fa-IR" : "en-US");
            // Only the calling thread's cultures change; other threads keep theirs.
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }

        private static HardwareTypes GetHardwareType(string hardwareType)
        {
            // The name is matched case-insensitively, and an unknown name makes Enum.Parse throw
            // ArgumentException.
            return (HardwareTypes)Enum.Parse(typeof(HardwareTypes), hardwareType, true);
        }

        private static bool ChekingIPPing(string ipAddress)
        {
            // Forwards to Common.ChekingIPPing.
            return Common.ChekingIPPing(ipAddress);
        }

        #endregion
    }
}
