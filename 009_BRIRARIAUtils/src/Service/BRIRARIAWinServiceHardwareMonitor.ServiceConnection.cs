/*
 * Part of a WinForms user control that talks to a hardware-monitoring Windows service over the
 * sockets in _asynSocketList and shows the hardware in the hardwares grid. Outgoing requests are
 * built by the public and private command methods and all pass through SendCommandToServer, which
 * drops them while no socket is connected and tags each one with cipher data keyed by the stored
 * user name. Incoming text arrives in asynSocketList_OnReceiveText, is parsed into a SocketRecord
 * and dispatched to a Process handler by record type. A successful Login reply starts the
 * follow-up requests for the user's hardware, the hardware list and the service settings. The
 * confirmation helpers read ids from the selected grid rows and return them to the caller instead
 * of sending anything themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Serialization;
using BRIRARIA.Components;
using BRIRARIA.DataAccessLayer;
using BRIRARIA.DataAccessLayer.Hardware;
using PelriLio;
using MessageBox = PelriLio.MessageBox;

namespace BRIRARIA.Utils.Service
{
    public partial class BRIRARIAWinServiceHardwareMonitor : UserControl
    {
        #region Public Properties
        /// <summary>
        /// With no sockets the port falls back to 15960; otherwise it is the port of the first
        /// socket matching IpAddressCondiotion().
        /// </summary>
        public int Port
        {
            get
            {
                return _asynSocketList.Count == 0
                           ? 15960
                           : _asynSocketList.FirstOrDefault(IpAddressCondiotion()).
                                 Port;
            }
            set
            {
                // With an empty socket list there is nothing to retarget, so the new value is
                // discarded.
                if (_asynSocketList.Count == 0)
                {
                    return;
                }
                // The setter changes only the socket whose port equals the configured service
                // port, and does nothing if no socket has that port.
                var socket = _asynSocketList.FirstOrDefault(n => n.Port == Common.ServicePort);
                if (socket != null)
                {
                    socket.Port = value;
                }
            }
        }
        public bool ServiceLogState
        {
            get { return _serviceLogState; }
        }
        public bool HasMonitoring { get { return _hasMonitoring; } }
        public bool ContextMenuEnable
        {
            // The getter reports only the disable item's visibility, while the setter also shows
            // or hides viewError; AllowDisableHardware writes the same disable item, so the two
            // properties affect each other.
            get { return disable.Visible; }
            set
            {
                disable.Visible = viewError.Visible = value;
            }
        }
        public bool MenuChangeDeviceSetupPasswordAllow
        {
            set
            {
                mnuChangeDeviceSetupPassword.Visible = value;
            }
        }
        public bool MenuActivateAutoRecovery
        {
            set
            {
                activateAutoRecovery.Visible = value;
            }
        }
        public bool MenuGenerateAndSendCardForClientele
        {
            set { generateAndSendCardForClienteleToolStripMenuItem.Visible = value; }
        }
        public bool AllowDisableHardware
        {
            get { return disable.Visible; }
            set { disable.Visible = value; }
        }
        public bool UseActiveHardwaresList { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Refills the existing list in place rather than replacing it, so any code holding a
        /// reference to _activeHardwares sees the new ids.
        /// </summary>
        public void SetUserActiveHardwares(List<int> activeHardwares)
        {
            _activeHardwares.Clear();
            foreach (var activeHardware in activeHardwares)
            {
                _activeHardwares.Add(activeHardware);
            }
        }

        /// <summary>
        /// Only enables the hardware error timer; socket connections themselves are not opened or
        /// closed here, and the same holds for Disconnect.
        /// </summary>
        public void Connect()
        {
            HardwareErrorTimer.Enabled = true;
        }

        /// <summary>
        /// Builds the socket filter: when a service port is configured, a socket must also listen
        /// on that port; in every case it needs a non-empty IP address and must be active.
        /// </summary>
        private static Func<AsynchronousSocket, bool> ConnectDisconnectCondition()
        {
            if (Common.ServicePort > 0)
            {
                return n => !string.IsNullOrEmpty(n.IPAddress) && n.Port == Common.ServicePort
                                                               && n.IsActive;
            }
            return n => !string.IsNullOrEmpty(n.IPAddress) && n.IsActive;
        }

        public void Disconnect()
        {
            HardwareErrorTimer.Enabled = false;
        }

        public bool ServiceConnected { get; set; }

        /// <summary>
        /// The cipher key is _userName, so the value depends on which user last called Login.
        /// </summary>
        private string GetCipherData()
        {
            return Crypto.RijndaelEncrypt(CipherDataText, _userName);
        }
        /// <summary>
        /// Commands are silently dropped while _connected is false, which is the case until at
        /// least one socket has raised OnConnected.
        /// </summary>
        private void SendCommandToServer(SocketRecordType command, string data)
        {
            if (!_connected)
            {
                return;
            }

            var sendFilter = new SocketRecord
            {
                SocketRecordType = command,
                Data = data,
                CipherData = GetCipherData()
            };
            // With a configured service port only the first started socket on that port receives
            // the command; otherwise it is broadcast to every socket whose working thread has
            // started.
            if (Common.ServicePort > 0)
            {
                _asynSocketList.Where(n=>n.WorkingThreadStarted && n.Port == Common.ServicePort).FirstOrDefault()?.Send(sendFilter.ToString());
            }
            else
            { 
                _asynSocketList.Where(n=>n.WorkingThreadStarted).ToList().ForEach(n=> n.Send(sendFilter.ToString()));
            }
        }

        /// <summary>
        /// _userName is set before sending so that the login record's cipher data already uses the
        /// new user's key.
        /// </summary>
        public void Login(string userName, string userPass)
        {
            _userName = userName;
            var loginData = new UserLoginRecord
            {
                UserName = _userName,
                UserPass = userPass,
            };
            SendCommandToServer(SocketRecordType.Login, loginData.ToString());
            // Blocks the calling thread for one second between the login request and the two
            // follow-up requests that come after it.
            System.Threading.Thread.Sleep(1000);
            SendCommandToServer(SocketRecordType.GetServiceLogPath, string.Empty);
            SendCommandToServer(SocketRecordType.GetCustomerItems, string.Empty);
        }
        public void RefreshHardwares()
        {
            SendCommandToServer(SocketRecordType.RefreshHardwares, string.Empty);
        }
        private void GetUserHardwares()
        {
            SendCommandToServer(SocketRecordType.UserHardwareList, string.Empty);
        }
        /// <summary>
        /// rowIndex is a position within the current selection, not a grid row index; a null cell
        /// yields an empty string instead of throwing.
        /// </summary>
        private string GetHardwareSerial(int rowIndex)
        {
            return hardwares.SelectedRows[rowIndex].Cells["HardwareSerialNumber"].Value == null
                       ? string.Empty
                       : hardwares.SelectedRows[rowIndex].Cells["HardwareSerialNumber"]
                             .Value.ToString();
        }
        /// <summary>
        /// Casts the cell straight to int, so the HardwareId column must hold boxed int values.
        /// </summary>
        private int GetHardwareId(int rowIndex)
        {
            return (int) hardwares.SelectedRows[rowIndex].Cells["HardwareId"].Value;
        }
        /// <summary>
        /// Unlike the other helpers, this one indexes all grid rows, so it is used when an
        /// operation applies to every hardware rather than only the selection.
        /// </summary>
        private int GetRelatedHardwareIds(int rowIndex)
        {
            return (int)hardwares.Rows[rowIndex].Cells["HardwareId"].Value;
        }
        private int GetServiceId(int rowIndex)
        {
            return (int)hardwares.SelectedRows[rowIndex].Cells["MultiServiceSettingId"].Value;
        }
        /// <summary>
        /// Opens a short-lived EOSDB context on ApplicationConnectionStr and disposes it after
        /// reading the hardware's MultiServiceSettingId.
        /// </summary>
        private int GetServiceIdFromDb(int hardwareId)
        {
            using (var db = new EOSDB(ApplicationConnectionStr, false))
            {
                return db.Hardwares.FirstOrDefault(n => n.HardwareId == hardwareId).MultiServiceSettingId;
            }
        }
        private bool IsVirtual(int rowIndex)
        {
            return (bool)hardwares.SelectedRows[rowIndex].Cells["IsVirtual"].Value;
        }
        private string GetHardwareName(int rowIndex)
        {
            return (string)hardwares.SelectedRows[rowIndex].Cells["HardwareName"].Value;
        }
        private string GetHardwareGroupName(int rowIndex)
        {
            return (string)hardwares.SelectedRows[rowIndex].Cells["HardwareGroupName"].Value;
        }
        private string GetHardwareCode(int rowIndex)
        {
            return (string)hardwares.SelectedRows[rowIndex].Cells["HardwareCode"].Value;
        }
        public int RecordCount_Hardwares
        {
            get
            {
                return hardwares == null ? 0 : hardwares.RowCount;
            }
        }
        /// <summary>
        /// Collects ids without contacting the service: all rows when all is true, otherwise the
        /// selected rows; returns false with a null list only when nothing is selected and all is
        /// false.
        /// </summary>
        public bool SetDateTimeWithLog(DateTime dateTime, bool all,out ArrayList hardwareIdList)
        {
            hardwareIdList = null;
            if (!all && hardwares.SelectedRows.Count == 0)
            {
                return false;
            }
            hardwareIdList = new ArrayList();
            var dateData = new HardwareDataRecord
            {
                DateTime = dateTime
            };
            if (all)
            {
                // Each id is written into dateData and then copied into the list, so the list
                // holds every id even though dateData keeps only the last one.
                for (var i = 0; i < hardwares.Rows.Count; i++)
                {
                    dateData.HardwareId = GetRelatedHardwareIds(i);
                    hardwareIdList.Add(dateData.HardwareId);
                }
            }
            else
            {
                for (var i = 0; i < hardwares.SelectedRows.Count; i++)
                {
                    dateData.HardwareId = GetHardwareId(i);
                    hardwareIdList.Add(dateData.HardwareId);
                }
            }
            return true;
        }
        /// <summary>
        /// Gathers the same id set as SetDateTimeWithLog and passes it to
        /// UpdateDatabaseHardwareInfo with the GetDateTime action; any error text is exposed
        /// through ErrorMessage.
        /// </summary>
        public void GetDateTime(bool all)
        {
            if (!all && hardwares.SelectedRows.Count == 0)
            {
                return;
            }
            var hardwareIdList = new ArrayList();
            if (all)
            {
                for (var i = 0; i < hardwares.Rows.Count; i++)
                {
                    hardwareIdList.Add(GetRelatedHardwareIds(i));
                }
            }
            else
            {
                for (var i = 0; i < hardwares.SelectedRows.Count; i++)
                {
                    hardwareIdList.Add(GetHardwareId(i));
                }
            }
            var errMessage = string.Empty;
            UpdateDatabaseHardwareInfo(HardwareInfoTypeAction.GetDateTime, hardwareIdList, true, out errMessage);
            ErrorMessage = errMessage;
        }
        /// <summary>
        /// Asks for confirmation, with No as the default button, then sends one DisableHardware
        /// command per selected row; exceptions are swallowed.
        /// </summary>
        public void DisableHardware()
        {
            if (hardwares.SelectedRows.Count == 0)
            {
                return;
            }
            try
            {
                if (PelriLio.MessageBox.Show(DaldeTixResource.DisableHardwareStr, DaldeTixResource.WarningStr,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button2, IsPersianLanguage ? MessageBoxOptions.RtlReading : MessageBoxOptions.DefaultDesktopOnly, false) == DialogResult.No)
                {
                    return;
                }
                // One record is reused for every row; it is serialized by ToString inside each
                // SendCommandToServer call before the next row overwrites it.
                var sendFilter = new HardwareDataRecord();
                for (var i = 0; i < hardwares.SelectedRows.Count; i++)
                {
                    sendFilter.HardwareId = GetHardwareId(i);
                    sendFilter.IsVirtual = IsVirtual(i);
                    SendCommandToServer(SocketRecordType.DisableHardware, sendFilter.ToString());
                }
            }
            catch (Exception)
            { 
            }
        }
        /// <summary>
        /// Performs the same confirmation but only returns the selected ids for the caller to act
        /// on; it chooses the singular or plural prompt based on how many rows are selected.
        /// </summary>
        public bool DisableHardware(out ArrayList hardwareIdList)
        {
            hardwareIdList = null;
            try
            {
                if (hardwares.SelectedRows.Count == 0)
                {
                    return false;
                }
                if (PelriLio.MessageBox.Show(hardwares.SelectedRows.Count == 1 ? DaldeTixResource.DisableHardwareStr : DaldeTixResource.DisableHardwaresStr, DaldeTixResource.WarningStr,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button2, IsPersianLanguage ? MessageBoxOptions.RtlReading : MessageBoxOptions.DefaultDesktopOnly, false) != DialogResult.Yes)
                {
                    return false;
                }
                hardwareIdList = new ArrayList();
                for (var i = 0; i < hardwares.SelectedRows.Count; i++)
                {
                    hardwareIdList.Add(GetHardwareId(i));
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// Each list entry has the form id-IsVirtual; for example, hardware 42 that is virtual
        /// gives "42-True".
        /// </summary>
        private bool ActivateAutoRecoveryHardware(out ArrayList hardwareIdList)
        {
            hardwareIdList = null;
            if (hardwares.SelectedRows.Count == 0)
            {
                return false;
            }
            if (PelriLio.MessageBox.Show(DaldeTixResource.ActivateAutoRecoveryStr, DaldeTixResource.WarningStr,
                   MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                   MessageBoxDefaultButton.Button2, IsPersianLanguage ? MessageBoxOptions.RtlReading : MessageBoxOptions.DefaultDesktopOnly, false) == DialogResult.No)
            {
                return false;
            }
            hardwareIdList = new ArrayList();
            for (var i = 0; i < hardwares.SelectedRows.Count; i++)
            {
                hardwareIdList.Add(
                    string.Format("{0}-{1}",
                                  GetHardwareId(i),
                                  IsVirtual(i)));
            }
            return true;
        }

        /// <summary>
        /// Entries have the form id-password; for example, hardware 42 with password 1234 gives
        /// "42-1234".
        /// </summary>
        private bool ResetHardwarePassword(out ArrayList hardwareIdList)
        {
            hardwareIdList = null;
            if (hardwares.SelectedRows.Count == 0)
            {
                return false;
            }
            if (PelriLio.MessageBox.Show(DaldeTixResource.DoResetSetupPassword, DaldeTixResource.WarningStr, 
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button2, IsPersianLanguage ? MessageBoxOptions.RtlReading : MessageBoxOptions.DefaultDesktopOnly, false) == DialogResult.No)
            {
                return false;
            }
            var setupPassword = GetSetupPassword();
            // GetSetupPassword returns "-1" when the input box is not confirmed, so an entered
            // value of "-1" is treated the same as a cancel.
            if (setupPassword.Equals("-1")) //Escape button is pressed
            {
                return false;
            }

            hardwareIdList = new ArrayList();
            for (var i = 0; i < hardwares.SelectedRows.Count; i++)
            {
                hardwareIdList.Add(
                    string.Format("{0}-{1}",
                                  GetHardwareId(i), 
                                  setupPassword));
            }
            return true;
        }
        /// <summary>
        /// Entries have the form id-status; for example, hardware 7 with daylight saving switched
        /// on gives "7-True".
        /// </summary>
        private bool SetDaylightSavingHardware(out ArrayList hardwareIdList, out bool activate)
        {
            hardwareIdList = null;
            activate = false;
            if (hardwares.SelectedRows.Count == 0)
            {
                return false;
            }
            if (PelriLio.MessageBox.Show(DaldeTixResource.DoChangeDaylightSaving, DaldeTixResource.WarningStr, 
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button2, IsPersianLanguage ? MessageBoxOptions.RtlReading : MessageBoxOptions.DefaultDesktopOnly, false) == DialogResult.No)
            {
                return false;
            }
            // If the status dialog is not confirmed, hardwareIdList stays null and activate stays
            // false, yet the method still returns true after the first confirmation, so callers
            // must check the list for null.
            if(GetDayLightSavingActivityStatus(out activate))
            {
                hardwareIdList = new ArrayList();
                var sendFilter = new HardwareDataRecord();
                for (var i = 0; i < hardwares.SelectedRows.Count; i++)
                {
                    hardwareIdList.Add(
                        string.Format("{0}-{1}",
                                      GetHardwareId(i),
                                      activate));
                }
            }
            return true;
        }
        /// <summary>
        /// The control's language is copied into Common before the input box opens, so the box
        /// matches the control's reading direction.
        /// </summary>
        private string GetSetupPassword()
        {
            var data = string.Empty;
            Common.IsPersianLanguage = IsPersianLanguage;
            if (Common.InputBox(DaldeTixResource.SystemMessage, DaldeTixResource.InputBoxMessage, ref data) == DialogResult.OK)
            {
                return data;
            }
            return "-1";//Escape key is pressed
        }
        /// <summary>
        /// Shows a modal status dialog; the out value is meaningful only when the method returns
        /// true.
        /// </summary>
        private bool GetDayLightSavingActivityStatus(out bool daylightSavingStatusActive)
        {
            daylightSavingStatusActive = false;
            var frm = new Forms.FrmDayLightSavingStatus();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                daylightSavingStatusActive = frm.DaylightSavingStatusActive;
                return true;
            }
            return false;
        }
        private string GetHardwareIP(int rowIndex)
        {
            return (string)hardwares.SelectedRows[rowIndex].Cells["IPAddress"].Value;
        }
        public void SetServiceConnectionString(string newConnectionString)
        {
            _serviceConnectionString = newConnectionString;
        }
        /// <summary>
        /// Sends no id list; the whole payload is the "SendValidCard=" prefix followed by the
        /// caller's text.
        /// </summary>
        public void StartSendingValidCardsList(string lists)
        {
            var errorMsg = string.Empty;
            UpdateDatabaseHardwareInfo(HardwareInfoTypeAction.SendValidCardsJobs,null, "SendValidCard=" + lists, out errorMsg);
            ErrorMessage = errorMsg;
        }
        public void UpdateScheduledSendingValidCards()
        {
            SendCommandToServer(SocketRecordType.UpdateScheduledSendValidCard, string.Empty);
        }
        /// <summary>
        /// Lets a host raise the connected event by hand with an empty message; if no handler is
        /// attached, the resulting null invocation throws and the exception is swallowed.
        /// </summary>
        public void OnHardwareMonitorConnectedManual()
        {
            try
            {
                var connectArgs = new BRIRARIAWinServiceHardwareMonitorEventArgs
                                      {
                                          Message = string.Empty,
                                      };
                OnHardwareMonitorConnected(this, connectArgs);
            }
            catch
            {
            }
        }
        public void OnHardwareMonitorDisconnectedManual()
        {
            try
            {
                var connectArgs = new BRIRARIAWinServiceHardwareMonitorEventArgs
                                      {
                                          Message = string.Empty,
                                      };
                OnHardwareMonitorDisconnected(this, connectArgs);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Forwards an externally received record to the get-record event, swallowing any exception
        /// thrown by the event's handlers.
        /// </summary>
        public void OnHardwareMonitorWinServiceGetRecordManual(object sender, BRIRARIAWinServiceGetRecordEventArgs e)
        {
            try
            {
                OnHardwareMonitorWinServiceGetRecord(sender, e);
            }
            catch (Exception)
            {
            }
        }
        
        #endregion

        #region Socket Events

        /// <summary>
        /// Holds every socket that has connected and not yet disconnected, so the control stays
        /// connected as long as any one socket remains.
        /// </summary>
        private readonly HashSet<object> _connectedSockets = new HashSet<object>();

        private void asynSocketList_OnConnected(object socket)
        {
            try
            {
                // Connect and disconnect share one lock, so the connected flag is updated
                // consistently.
                lock (_asynSocketList_OnConnected_Lock)
                {
                    // The socket argument is added to the set and later cast to string for the
                    // event message, so sockets are identified by their string form.
                    _connectedSockets.Add(socket);
                    _connected = true;
                    // The connected flag is updated before the handler check, so the state is
                    // right even when nobody listens.
                    if (OnHardwareMonitorConnected == null)
                    {
                        return;
                    }
                    var connectArgs = new BRIRARIAWinServiceHardwareMonitorEventArgs
                    {
                        Message = (string)socket,
                    };
                    OnHardwareMonitorConnected(this, connectArgs);
                }
            }
            catch
            {
            }
        }
        private void asynSocketList_OnDisconnected(object socket)
        {
            try
            {
                lock (_asynSocketList_OnConnected_Lock)
                {
                    // _connected turns false only when the last tracked socket goes away; for
                    // example, with two connected sockets, one disconnecting leaves it true.
                    _connectedSockets.Remove(socket);
                    _connected = _connectedSockets.Count > 0;
                    // The hardware table is cleared and the grid repainted on every disconnect,
                    // even when other sockets are still connected.
                    _dtHardwares.Clear();
                    hardwares.Invalidate();
                    if (OnHardwareMonitorDisconnected == null)
                    {
                        return;
                    }
                    var connectArgs = new BRIRARIAWinServiceHardwareMonitorEventArgs
                    {
                        Message = (string)socket,
                    };
                    OnHardwareMonitorDisconnected(this, connectArgs);
                }
            }
            catch (Exception)
            {
            }
        }
        private void asynSocketList_OnError(object errorMsg)
        {
            try
            {
                // Errors use their own lock, so error reports are not held up by the connect and
                // disconnect handling.
                lock (_asynSocketList_OnError_Lock)
                {
                    if (OnHardwareMonitorError == null)
                    {
                        return;
                    }
                    var receiveArgs = new BRIRARIAWinServiceHardwareMonitorEventArgs
                    {
                        Message = (string)errorMsg
                    };
                    OnHardwareMonitorError(this, receiveArgs);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Received messages are handled one at a time under a dedicated lock; text that does not
        /// parse as a SocketRecord is ignored, and record types not listed in the switch are
        /// dropped.
        /// </summary>
        private void asynSocketList_OnReceiveText(ReceiveTextEventArgs receiveTextEventArgs)
        {
            try
            {
                lock (_asynSocketList_OnReceiveText_Lock)
                {
                    SocketRecord socketRecord;
                    if (!SocketRecord.TryPars(receiveTextEventArgs.Data, out socketRecord))
                    {
                        return;
                    }
                    switch (socketRecord.SocketRecordType)
                    {
                        case SocketRecordType.Login:
                            ProcessLogin(socketRecord.Data);
                            break;
                        case SocketRecordType.HardwareList:
                            ProcessHardwareList(socketRecord.Data);
                            break;
                        //Update just hardware States
                        case SocketRecordType.UpdateState:
                        {
                            // While deletions are pending in _deleteHardwareIdList, the update
                            // payload is first processed as a full hardware list before its states
                            // are applied.
                            if(_deleteHardwareIdList?.Count > 0)
                            {
                                ProcessHardwareList(socketRecord.Data);
                            }
                            UpdateHardwareState(socketRecord.Data);
                            break;
                        }
                        case SocketRecordType.ActiveExportApplicationList:
                            ProcessActiveExportApplicationList(socketRecord.Data);
                            break;
                        case SocketRecordType.GetServiceSettings:
                            ProcessServiceSettings(socketRecord.Data);
                            break;
                        case SocketRecordType.HardwareError:
                            ProcessHardwareError(socketRecord.Data);
                            break;
                        case SocketRecordType.RemoveHardwareFromList:
                            ProcessRemoveHardwareFromList(socketRecord.Data);
                            break;
                        case SocketRecordType.WinKartIISP:
                            ProcessWinKartIISP(socketRecord.Data);
                            break;
                        case SocketRecordType.UserHardwareList:
                            ProcessUserHardwareList(socketRecord.Data);
                            break;
                        case SocketRecordType.CustomMessage:
                            ProcessHardwareCustomMessage(socketRecord.Data);
                            break;
                        case SocketRecordType.GetServiceLogPath:
                            ProcessGetHardwareThreadLogPath(socketRecord.Data);
                            break;
                        case SocketRecordType.GetCustomerItems:
                            ProcessGetCustomerItems(socketRecord.Data);
                            break;
                        case SocketRecordType.GetCustomerLastDumpedRecord:
                            ProcessGetCustomerLastDumpedItems(socketRecord.Data);
                            break;
                    }
                }
            }
            catch(Exception ex)
            {
                // The exception message is only stored in a local variable, so failures in any
                // handler end processing of that message without being reported.
                var error = ex.Message;
            }
        }
        /// <summary>
        /// Only the exact reply "OK" counts as success; any other reply calls Disconnect, which
        /// only stops the error timer and leaves the sockets as they are.
        /// </summary>
        private void ProcessLogin(string data)
        {
            if (data == "OK")
            {
                GetUserHardwares();
                RequestHardwareList();
                RequestLogState();
            }
            else
            {
                Disconnect();
            }
        }
        /// <summary>
        /// Stores the three settings and raises the settings-changed event; a null
        /// AutomaticAdjustDateTime is reported as the enum's default value.
        /// </summary>
        private void ProcessServiceSettings(string data)
        {
            ServiceSettingsRecord serviceSettingsRecord;
            if (ServiceSettingsRecord.TryPars(data, out serviceSettingsRecord))
            {
                _serviceLogState = serviceSettingsRecord.EnableLog;
                _hasMonitoring = serviceSettingsRecord.HasMonitoring;
                _automaticAdjustDateTime = serviceSettingsRecord.AutomaticAdjustDateTime;
                if (OnHardwareMonitorWinServiceSettingChanged != null)
                {
                    var logArgs = new BRIRARIAWinServiceSettingChangedEventArgs
                                      {
                                          AutomaticAdjustDateTime = _automaticAdjustDateTime.GetValueOrDefault(),
                                          EnableLog = _serviceLogState,
                                          HasMonitoring = _hasMonitoring,
                                      };
                    OnHardwareMonitorWinServiceSettingChanged(this, logArgs);
                }
            }
        }
        private void ProcessWinKartIISP(string data)
        {
            WinKartIISPRecord record;
            // A record is forwarded only when it parses and a handler is attached; otherwise it is
            // dropped.
            if (WinKartIISPRecord.TryPars(data, out record) && OnHardwareMonitorWinServiceWinKartIISP != null)
            {
                var args = new BRIRARIAWinServiceWinKartIISPEventArgs()
                               {
                                   WinKartIISPRecord = record,
                               };
                OnHardwareMonitorWinServiceWinKartIISP(this, args);
            }
        }
        /// <summary>
        /// دریافت شماره دستگاههایی که قابل مشاهده برای کاربر هستند
        /// </summary>
        /// <param name="data"></param>
        private void ProcessUserHardwareList(string data)
        {
            // "NoLimit" leaves the active hardware list unchanged; any other payload is a run of
            // ids, each ending with ";", for example "12;34;" gives 12 and 34.
            if (data != "NoLimit")
            {
                var hardwareIds = new List<int>();
                while (data != string.Empty)
                {
                    var startIndex = data.IndexOf(";");
                    var hardwareIdData = data.Substring(0, startIndex);
                    hardwareIds.Add(int.Parse(hardwareIdData));
                    // Removes the parsed id together with its ";" so the next loop pass starts at
                    // the following id; the loop ends when the string is empty.
                    data = data.Remove(0, startIndex + 1);
                }
                SetUserActiveHardwares(hardwareIds);
            }
        }
        private void RequestHardwareList()
        {
            SendCommandToServer(SocketRecordType.HardwareList, string.Empty);
        }
        private void RequestLogState()
        {
            SendCommandToServer(SocketRecordType.GetServiceSettings, string.Empty);
        }
        public void SetServiceLogState(bool logState)
        {
            SendCommandToServer(SocketRecordType.SetLogState, logState.ToString());
        }
        /// <summary>
        /// Returns early on an empty grid because the payload needs the first row's id.
        /// </summary>
        public void SetAutoAdjustDateTime(AutomaticAdjustDateTime automaticAdjustDateTime)
        {
            if (hardwares.Rows.Count == 0)
            {
                return;
            }
            try
            {
                var hardwareIdList = new ArrayList();
                var errMessage = string.Empty;
                // Builds the text "SetAutoAdjustDateTime=" followed by the enum's integer value,
                // "*" and the first row's id; for example, value 2 with first row id 7 gives
                // "SetAutoAdjustDateTime=2*7".
                var data = string.Format("SetAutoAdjustDateTime={0}*{1}",
                                (int)automaticAdjustDateTime,
                                 GetRelatedHardwareIds(0));
                UpdateDatabaseHardwareInfo(HardwareInfoTypeAction.SetAutoAdjustDateTime, hardwareIdList, data, out errMessage);
                ErrorMessage = errMessage;
            }
            catch (Exception)
            { 
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Clears only the rows of the backing table and does nothing when it is null; the result
        /// is true in every case.
        /// </summary>
        public bool ClearHardwareList()
        {
            _dtHardwares?.Rows.Clear();
            return true;
        }
        public bool NeedUpdateHardwareIds { get; set; }
        #endregion
    }
}
