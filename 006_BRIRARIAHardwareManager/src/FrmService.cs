/*
 * Hosts the hardware-monitor control in an MDI child window and turns each record it reports into
 * a row of the IO grid, a thumbnail tile, a strip of recent photos and, under some conditions, a
 * popup notification. User names, numbers, photos and entry/exit states come from a
 * time-attendance service, from stored procedures on the user-data database, or from the
 * PersonItems table, depending on AppUtils.UserDataConnectionTypeMode and _hasReadFromExcelFile,
 * and are cached by card number in _loadedUsersData. Showing the IO panel runs ShowMonitoring,
 * which calls LoadOldIOs to refill _dtIOs with the last 48 hours and enrich it row by row, while
 * live records from the GetRecord handler are inserted at the top of the same table.
 * GridLineDataGridView.IsFilterRemoved is the shared flag that both allows a reload and stops an
 * enrichment loop already running. Most public members forward to the monitor control, and several
 * handlers write device changes to the application log when event logging is on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BRIRARIA.Components;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using BRIRARIA.DataAccessLayer.Hardware.Record;
using BRIRARIA.HardwareManager.Properties;
using BRIRARIA.Utils;
using BRIRARIA.Utils.Service;
using NotificationWindow;
using static BRIRARIA.Utils.Common;
using Settings = BRIRARIA.HardwareManager.Properties.Settings;
using DataTable = System.Data.DataTable;
using ServiceController = System.ServiceProcess.ServiceController;
using System.ServiceProcess;
using BrirariaClocks;
using EtsTimeAttendanceExport;
using Hardware = BRIRARIA.DataAccessLayer.Hardware.Hardware;
using TCPIPConnection = BRIRARIA.DataAccessLayer.Hardware.TCPIPConnection;
using User = BRIRARIA.DataAccessLayer.Hardware.User;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmService : Form
    {
        /// <summary>
        /// Backing table of the ios grid, bound through _dumpedRecordsBindingSource.
        /// PrepareiosGridView fixes its column order: HardwareId 0, UserNo 1, UserName 2, DateTime
        /// 3, IOState 4, CardNo 5, HardwareName 6, Limited 7, and StatusForClientele 8 only with
        /// the clientele feature. LoadOldIOs and SetPersonItems address several of these columns by
        /// index, so a change in that order changes which cells they write.
        /// </summary>
        private DataTable _dtIOs;
        /// <summary>
        /// Each monitor event handler locks its own object. A handler therefore never overlaps a
        /// second call of itself, but two different handlers can still run at the same time.
        /// </summary>
        private readonly object _onHardwareMonitorConnectedLock = new object();
        private readonly object _onHardwareMonitorDisConnectedLock = new object();
        private readonly object _onHardwareMonitorErrorLock = new object();
        private readonly object _onHardwareMonitorWinServiceGetRecordLock = new object();
        private readonly object _onHardwareMonitorWinServiceSettingChangedLock = new object();
        private readonly object _onHardwareMonitorWinServiceHardwareThreadLogLock = new object();
        private readonly object _onHardwareMonitorWinServiceGetCustomerItemsLock = new object();
        /// <summary>
        /// Serialises SetPersonItems, which rewrites rows of _dtIOs and also adds or patches
        /// entries in _loadedUsersData.
        /// </summary>
        private readonly object _getPersonItemsLock = new object();
        /// <summary>
        /// Sits between _dtIOs and the ios grid. Rows added to or cleared from the table show up in
        /// the grid without the grid's own rows being edited.
        /// </summary>
        private readonly BindingSource _dumpedRecordsBindingSource = new BindingSource();
        /// <summary>
        /// Cache of user data keyed by card number, shared by live records, history loading and row
        /// selection. Live records fill it on the monitor's thread while the history loop runs on
        /// the UI thread, so it is a concurrent dictionary.
        /// </summary>
        private readonly IDictionary<long, UserData> _loadedUsersData = new System.Collections.Concurrent.ConcurrentDictionary<long, UserData>();
        /// <summary>
        /// WinKart settings cached by hardware id while history is loaded. They are filled through
        /// GetWinKartInfo with withAddToLoaded true, and no member of this class clears them.
        /// </summary>
        private readonly Dictionary<long, DataAccessLayer.Hardware.WinKart> _loadedWinkartData = new Dictionary<long, DataAccessLayer.Hardware.WinKart>();
        /// <summary>
        /// Makes FrmServiceActivated call ShowMonitoring only on the form's first activation.
        /// </summary>
        private bool _isFirstActivate = true;
        /// <summary>
        /// True while LoadOldIOs runs; its finally block clears it, and ShowMonitoring also clears
        /// it when the IO panel is collapsed.
        /// </summary>
        public bool IsInLoadIo { get; set; }
        /// <summary>
        /// Lets the first LoadOldIOs call run without IsFilterRemoved being set. Every later call
        /// returns early unless that flag has been set.
        /// </summary>
        private bool _isFirstLoadOldIOs = true;
        /// <summary>
        /// Held while PlaySound picks a file and starts playback, so only one call at a time does
        /// this.
        /// </summary>
        private readonly object _playSoundLock = new object();
        /// <summary>
        /// Guards the tile list below and the thumbnail-count setting. PrepareUserInfoControls,
        /// AddToThumbnailView and the +/- buttons all take this lock.
        /// </summary>
        private readonly object _visibleUserInfoControlsLock = new object();
        /// <summary>
        /// Thumbnail tiles in the order they are laid out on the thumbnail tab. AddToThumbnailView
        /// fills them round robin, starting at _currentUserInfoControlIndex.
        /// </summary>
        private readonly List<UserInfoControl> _visibleUserInfoControls = new List<UserInfoControl>();
        /// <summary>
        /// Holds at most one FrmUserPic per hardware id. ShowHardwareImageWindow adds it, and
        /// closing the window removes it. While open, each new record for that device is mirrored
        /// into its tile.
        /// </summary>
        private readonly List<FrmUserPic> _hardwareUserPicForms = new List<FrmUserPic>();
        /// <summary>
        /// Set while a live record is inserted at the top of the grid, so IosRowEnter ignores the
        /// row changes caused by that insert.
        /// </summary>
        private bool _isInternalChange;
        /// <summary>
        /// The single WinKart IISP window, created in the constructor and reused. ShowWinKartIisp
        /// shows it and the IISP event handler updates it.
        /// </summary>
        private FrmWinKartIISP _frmWinKartIisp;
        /// <summary>
        /// Guards the cache add in LoadCardUserData.
        /// </summary>
        private object _lockDataSource = new object();
        /// <summary>
        /// Index of the next thumbnail tile to fill. It wraps to 0 after the last tile and is reset
        /// to 0 whenever the tile count changes.
        /// </summary>
        private int _currentUserInfoControlIndex;
        /// <summary>
        /// Written by ResetRecordCount, the RecordCount setter and ConnectDisconnect (reset to 0 on
        /// disconnect). The RecordCount getter reads the monitor instead of this field.
        /// </summary>
        private int _recordCount;
        private int _hardwareGroupId = -1;
        /// <summary>
        /// Parsed from HasWinkart1400Compatibility in the constructor. LoadCardUserData parses the
        /// same setting again into a local of its own.
        /// </summary>
        private static bool _hasWinkart1400;
        /// <summary>
        /// Created on first use by LoadCardUserDataFromService and kept for the form's life. A
        /// non-null value also makes the GetRecord handler refresh stale users and makes
        /// SetPersonItems skip the PersonItems lookup.
        /// </summary>
        private TimeAttendanceServiceManager _timeAttendanceServiceManager;
        private EOSDBEntities _brirariaDBEntities;

        /// <summary>
        /// روش جدیدی بودن برای نحوهٔ دسترسی به شماره شخصی کاربر از طریق فایل اِکسل است
        /// </summary>
        private bool _hasReadFromExcelFile;

        /// <summary>
        /// Cached result of HasWinkartOutput() used by LoadCardUserData. It is refreshed only in
        /// WinKart mode and otherwise keeps its last value, which is false at start.
        /// </summary>
        private bool _hasWinkartOutput;

        /// <summary>
        /// Selects the text set used by ServiceStatusMessage: Start picks the running and
        /// wait-for-running strings, Stop the stopping ones.
        /// </summary>
        public enum ServiceStatusType
        {
            Start = 0,
            Stop = 1
        }

        /// <summary>
        /// Does not call InitializeComponent, so every designer control stays null. The working
        /// form is built by the constructor below.
        /// </summary>
        public FrmService()
        {
        }
        /// <summary>
        /// Builds the grid and the thumbnail tiles first. It then configures the monitor control
        /// from the signed-in user's type and permissions, creates the IISP window on the same
        /// monitor, hands the monitor the service list and wires the handlers the designer does
        /// not. An exception at any step ends setup silently, so the steps after it, including the
        /// event wiring, are skipped.
        /// </summary>
        public FrmService(List<ServiceItems> dbServiceItemList, bool hasReadFromExcelFile = false)
        {
            InitializeComponent();
            _hasReadFromExcelFile = hasReadFromExcelFile;
            try
            {
                // A missing or non-boolean setting leaves _hasWinkart1400 false.
                bool.TryParse(Settings.Default.HasWinkart1400Compatibility, out _hasWinkart1400);
                PrepareiosGridView();
                PrepareUserInfoControls();
                // Operator and OperatorPlus users work from their own list of active devices and
                // start with the IO panel shown.
                var showIOListOnly = DALUtils.ApplicationUserType == UserType.OperatorType ||
                                     DALUtils.ApplicationUserType == UserType.OperatorPlus;
                WinServiceHardwareMonitorControl.UseActiveHardwaresList = showIOListOnly;
                if (showIOListOnly)
                {
                    // Restricts the monitor to the hardware ids assigned to this user.
                    WinServiceHardwareMonitorControl.SetUserActiveHardwares(DALUtils.ApplicationUserActiveHardwares);
                }
                // Only Admin and OperatorPlus users may change a device setup password or turn on
                // auto recovery from the monitor's menu.
                WinServiceHardwareMonitorControl.MenuChangeDeviceSetupPasswordAllow = DALUtils.ApplicationUserType == UserType.AdminType ||
                                                                                         DALUtils.ApplicationUserType == UserType.OperatorPlus;
                WinServiceHardwareMonitorControl.MenuActivateAutoRecovery = DALUtils.ApplicationUserType == UserType.AdminType ||
                                                                               DALUtils.ApplicationUserType == UserType.OperatorPlus;
                WinServiceHardwareMonitorControl.MenuGenerateAndSendCardForClientele = false;
                if (DALUtils.ApplicationUserType == UserType.OperatorType ||
                    DALUtils.ApplicationUserType == UserType.OperatorPlus)
                {
                    // For operators the whole context menu depends on the device-init permission.
                    WinServiceHardwareMonitorControl.ContextMenuEnable = User.HasServicePermission(DALUtils.ApplicationUserServicePerms, (int)ServicePermissionCode.PermForDevices_Init);
                }
                else
                {
                    // Here showIOListOnly is false, so every other user type gets the context
                    // menu.
                    WinServiceHardwareMonitorControl.ContextMenuEnable = !showIOListOnly;
                }
                if (DALUtils.ApplicationUserType == UserType.OperatorPlus)
                {
                    // Only OperatorPlus needs an explicit permission to disable devices. For other
                    // types AllowDisableHardware keeps the designer value, false.
                    WinServiceHardwareMonitorControl.AllowDisableHardware =
                        User.HasServicePermission(DALUtils.ApplicationUserServicePerms, (int)ServicePermissionCode.AllowDisableHardware);
                }
                // Collapsed for admins, so they start on the device view. Operators see the IO
                // list next to it.
                splitContainer1.Panel1Collapsed = !showIOListOnly;
                _frmWinKartIisp = new FrmWinKartIISP();
                // Shares this form's monitor with the IISP window, so both act on the same service
                // connection.
                _frmWinKartIisp.BRIRARIAWinServiceHardwareMonitor = WinServiceHardwareMonitorControl;
                WinServiceHardwareMonitorControl.SetupPassword = "SETUP_PASSWORD_PLACEHOLDER";
                // The monitor talks to the services it is given here (FrmMain's list, fixed at creation).
                RefreshAsyncSocketForMultiService(dbServiceItemList);
                // Gives the monitor the application database connection and the UI language before
                // any connect happens in FrmServiceLoad.
                WinServiceHardwareMonitorControl.ApplicationConnectionStr = AppUtils.ApplicationConnectionStr;
                WinServiceHardwareMonitorControl.IsPersianLanguage = AppUtils.IsPersianLanguage;
                // These monitor events are wired here and not by the designer, so they are live
                // only if the constructor gets this far.
                WinServiceHardwareMonitorControl.OnValidCardsListSend2ServiceClicked += ValidCardsListButtonClicked;
                WinServiceHardwareMonitorControl.OnHardwareMonitorWinServiceDisbaleHardware += HardwareMonitorWinServiceDisbaleHardwareClicked;
                WinServiceHardwareMonitorControl.OnHardwareMonitorWinServiceResetSetupPasswordHardware += HardwareMonitorWinServiceResetSetupPasswordHardwareClicked;
                WinServiceHardwareMonitorControl.OnHardwareMonitorWinServiceSetDaylightSavingHardware += HardwareMonitorWinServiceSetDaylightSavingClicked;
                WinServiceHardwareMonitorControl.OnHardwareMonitorWinServiceActivateAutoRecoveryHardware += HardwareMonitorWinServiceActivateAutoRecoveryHardwareClicked;
                WinServiceHardwareMonitorControl.OnBRIRARIAWinServiceSetEClockRangeDumping += BRIRARIAWinServiceSetDaylightSavingHardwareClicked;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Opens the valid-card sending dialog modally, passing this form to it, and disposes the
        /// dialog once it closes.
        /// </summary>
        public void ShowValidPersonel4Sending2Clocks()
        {
            var sendValidCardForm = new SendValidListForm(this);
            sendValidCardForm.ShowDialog();
            sendValidCardForm.Dispose();
        }
        /// <summary>
        /// Shows or hides the service-status panel. Hiding it also clears its label, so the next
        /// show starts empty.
        /// </summary>
        public void ServiceStatusMessagePanelVisibility(bool isVisible)
        {
            try
            {
                pnlServiceStatus.Visible = isVisible;
                if (!isVisible)
                {
                    lblServiceStatus.Text = string.Empty;
                }
                // Centres the panel over the monitor control. For example, a monitor 800 wide and
                // a panel 300 wide give Left = (800 - 300) / 2 = 250.
                pnlServiceStatus.Left = (WinServiceHardwareMonitorControl.Width - pnlServiceStatus.Width) / 2;
                pnlServiceStatus.Top = (WinServiceHardwareMonitorControl.Height - pnlServiceStatus.Height) / 2;
                // Forces an immediate repaint so the message appears before a long service start
                // or stop blocks the UI thread.
                Refresh();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Builds the label text from the status type and the caller's message. The order of the
        /// two parts depends on the UI language.
        /// </summary>
        public void ServiceStatusMessage(ServiceStatusType statusType, string statusMessage)
        {
            var mainStatusText = statusType == ServiceStatusType.Start ? AppResources.ServiceRunningStatus : AppResources.ServiceStoppingStatus;
            var waitForStatus = statusType == ServiceStatusType.Start ? AppResources.WaitForRunningService : AppResources.WaitForStoppingService;
            var persian = Settings.Default.Language.ToString().Equals("fa-IR");
            // For fa-IR the caller's message comes first and the status text second; otherwise the
            // status text leads. Two blank lines then separate the wait hint. For example: status
            // text + message + newline + newline + wait text.
            lblServiceStatus.Text = (persian ? statusMessage : mainStatusText) + (persian ? mainStatusText : statusMessage) + Environment.NewLine + Environment.NewLine + waitForStatus;
        }
        /// <summary>
        /// Asks the user for a date and time, pushes it to the devices through the monitor, stores
        /// it in the database and, when event logging is on, writes one log entry per changed
        /// device.
        /// </summary>
        public void SetDateTime(bool all)
        {
            // The dialog starts at the database server's time, not the local clock.
            var frmDateTime = new FrmDateTime(true) { DateTime = Common.GetServerDateTime() };
            if (frmDateTime.ShowDialog() == DialogResult.OK)
            {
                ArrayList hardwareList = null;
                // Continues when the set succeeded or when a device list came back anyway, so
                // partial results still reach the database and the log.
                if (WinServiceHardwareMonitorControl.SetDateTimeWithLog(frmDateTime.DateTime, all, out hardwareList) || hardwareList != null)
                {
                    var message = string.Empty;
                    // Records the new date and time against the affected devices; the message it
                    // returns is not used here.
                    WinServiceHardwareMonitorControl.UpdateDatabaseHardwareInfo(BRIRARIAWinServiceHardwareMonitor.HardwareInfoTypeAction.DateTime, hardwareList, frmDateTime.DateTime, out message);
                    if (AppUtils.LoggingEvents)
                    {
                        using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB(false))
                        {
                            // An id of 0 writes the ChangeHardwaresDateTimeALLStr entry once and
                            // returns, so no per-device entries follow it.
                            foreach (int item in hardwareList)
                            {
                                if (item == 0)
                                {
                                    AppUtils.RegisterLog(AppResources.ChangeHardwaresDateTimeALLStr);
                                    return;
                                }
                                // Ids with no matching hardware are skipped without a log entry.
                                Hardware hardware = brirariaDB.GetHardware(item);
                                if (hardware != null)
                                {
                                    AppUtils.RegisterLog(string.Format("{0} -> " + AppResources.HardwareNameWithColonStr + " {1}, " + AppResources.HardwareGroupNameWithColonStr + " {2}, " + AppResources.HardwareTypeWithColonStr + " {3}, " + AppResources.StateWithColonStr + " {4} ",
                                        AppResources.ChangeHardwaresDateTimeStr,
                                        hardware.HardwareName,
                                        hardware.HardwareGroup.HardwareGroupName,
                                        hardware.HardwareType,
                                        hardware.IsActive ? AppResources.ActivateStr : AppResources.DeactivateStr));
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This and the following one-line methods forward to the monitor control. The
        /// null-conditional turns each one into a no-op when the control field is null.
        /// </summary>
        public void SetServiceConnectionString(string connectionString)
        {
            WinServiceHardwareMonitorControl?.SetServiceConnectionString(connectionString);
        }
        public void StartSendingValidCardsList(string lists)
        {
            WinServiceHardwareMonitorControl?.StartSendingValidCardsList(lists);
        }
        public void UpdateScheduledSendingValidCards()
        {
            WinServiceHardwareMonitorControl?.UpdateScheduledSendingValidCards();
        }
        public void GetDateTime(bool all)
        {
            WinServiceHardwareMonitorControl?.GetDateTime(all);
        }
        public void RefreshHardwares()
        {
            WinServiceHardwareMonitorControl?.RefreshHardwares();
        }
        public void DisableHardware()
        {
            WinServiceHardwareMonitorControl?.DisableHardware();
        }
        /// <summary>
        /// Disables the selected devices through the monitor, marks them inactive in the database,
        /// logs the returned message and, with event logging on, writes one entry per device.
        /// </summary>
        public void DisableHardwareWithLog()
        {
            ArrayList hardwareList = null;
            // The comparison with true is needed because the null-conditional call yields a
            // nullable bool; a null control counts as failure.
            if (WinServiceHardwareMonitorControl?.DisableHardware(out hardwareList) == true && hardwareList != null)
            {
                var message = string.Empty;
                // The value true is passed as the status for the Status action. The log text below
                // describes the same change as a deactivation.
                WinServiceHardwareMonitorControl.UpdateDatabaseHardwareInfo(BRIRARIAWinServiceHardwareMonitor.HardwareInfoTypeAction.Status, hardwareList, true, out message);
                AppUtils.Log(message);
                if (AppUtils.LoggingEvents)
                {
                    using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB(false))
                    {
                        foreach (int item in hardwareList)
                        {
                            Hardware hardware = brirariaDB.GetHardware(item);
                            if (hardware != null)
                            {
                                AppUtils.RegisterLog(string.Format("{0} -> " + AppResources.HardwareNameWithColonStr + " {1}, " + AppResources.HardwareGroupNameWithColonStr + " {2}, " +
                                                                    AppResources.HardwareTypeWithColonStr + " {3}, " + AppResources.StateWithColonStr + " {4} ", AppResources.HardwareChangeStatusStr,
                                                                    hardware.HardwareName, hardware.HardwareGroup.HardwareGroupName, hardware.HardwareType, AppResources.DeactivateStr));
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reports false when there is no monitor control.
        /// </summary>
        public bool ServiceConnected
        {
            get
            {
                return WinServiceHardwareMonitorControl?.ServiceConnected ?? false;
            }
        }
        /// <summary>
        /// Write-only way to set _recordCount; nothing in this class reads the field back.
        /// </summary>
        public int ResetRecordCount
        {
            set
            {
                _recordCount = value;
            }
        }
        /// <summary>
        /// Passed to the monitor's thread-log menu. The connected handler sets it only for a local
        /// service address, because the thread-log handler opens the log file with notepad on this
        /// machine.
        /// </summary>
        public bool CurrentDeviceHardwareThreadLogMenuStatus
        {
            set
            {
                WinServiceHardwareMonitorControl.CurrentDeviceHardwareThreadLogMenuStatus = value;
            }
        }
        /// <summary>
        /// The monitor's service address. Setting a new value reconnects to it and saves it to the
        /// user settings.
        /// </summary>
        public string IpAddress
        {
            get
            {
                return WinServiceHardwareMonitorControl.IPAddress;
            }
            set
            {
                // Assigning the current address again does nothing, so there is no needless
                // disconnect and reconnect.
                if (IpAddress == value) return;
                // Disconnect must come before the address changes; Connect after it then uses the
                // new address.
                WinServiceHardwareMonitorControl.Disconnect();
                WinServiceHardwareMonitorControl.IPAddress = value;
                WinServiceHardwareMonitorControl.Connect();
                // Persisted only after the reconnect call, so the next start of the application
                // uses the new address.
                Settings.Default.BRIRARIAWinServiceHardwareMonitorIPAddress = value;
                Settings.Default.Save();
                AppUtils.RegisterLog("BRIRARIAWinServiceHardwareMonitorIPAddress : " + Settings.Default.BRIRARIAWinServiceHardwareMonitorIPAddress);
            }
        }
        public void OnHardwareMonitorConnectedManual()
        {
            WinServiceHardwareMonitorControl?.OnHardwareMonitorConnectedManual();
        }
        public void OnHardwareMonitorDisconnectedManual()
        {
            WinServiceHardwareMonitorControl?.OnHardwareMonitorDisconnectedManual();
        }
        public void OnHardwareMonitorWinServiceGetCustomerItemsManual()
        {
            WinServiceHardwareMonitorControl?.ProcessGetCustomerItemsManual();
        }
        /// <summary>
        /// Toggles the monitor's connected flag and returns true only when it turned a connection
        /// off. Connected with onlyDoConnect false: set false, reset _recordCount, return true. Not
        /// connected: set true, return false. Connected with onlyDoConnect true: no change, return
        /// false.
        /// </summary>
        public bool ConnectDisconnect(bool onlyDoConnect = false)
        {
            if (WinServiceHardwareMonitorControl == null)
            {
                return false;
            }
            if (WinServiceHardwareMonitorControl.ServiceConnected && !onlyDoConnect)
            {
                WinServiceHardwareMonitorControl.ServiceConnected = false;
                _recordCount = 0;
                return true;
            }
            if (!WinServiceHardwareMonitorControl.ServiceConnected)
            {
                WinServiceHardwareMonitorControl.ServiceConnected = true;
            }
            return false;
        }
        /// <summary>
        /// Reads the monitor's RecordCount_Hardwares, or 0 with no monitor or a null value. Writing
        /// stores into _recordCount, which this getter does not read.
        /// </summary>
        public int RecordCount
        {
            get
            {
                return WinServiceHardwareMonitorControl != null ? WinServiceHardwareMonitorControl?.RecordCount_Hardwares ?? 0 : 0;
            }
            set
            {
                _recordCount = value;
            }
        }
        /// <summary>
        /// Null when there is no monitor control.
        /// </summary>
        public List<int> GetHardwareIds
        {
            get
            {
                return WinServiceHardwareMonitorControl?.GetHardwareIds;
            }
        }
        public EnumerableRowCollection GetStEliteHardwareIdsList
        {
            get
            {
                return WinServiceHardwareMonitorControl?.GetStEliteHardwareIdsList;
            }
        }
        public void ShowHideExportApplications()
        {
            WinServiceHardwareMonitorControl?.ShowHideExportApplications();
        }
        /// <summary>
        /// Flips the service log state by sending the opposite of the monitor's current
        /// ServiceLogState.
        /// </summary>
        public void EnableDisableLog()
        {
            WinServiceHardwareMonitorControl?.SetServiceLogState(!WinServiceHardwareMonitorControl.ServiceLogState);
        }
        public void SetAutoAdjustDateTime(AutomaticAdjustDateTime aas)
        {
            WinServiceHardwareMonitorControl?.SetAutoAdjustDateTime(aas);
        }
        public void ShowError()
        {
            WinServiceHardwareMonitorControl?.ShowError();
        }
        public void RefreshServiceDbExportManager()
        {
            WinServiceHardwareMonitorControl?.RefreshServiceDBExportManager();
        }
        public void RefreshAsyncSocketForMultiService(List<ServiceItems> serviceItems)
        {
            WinServiceHardwareMonitorControl?.PrepareAsyncSocketForMultiService(serviceItems);
        }
        public void RefreshServiceEtsTimeAttendanceManager()
        {
            WinServiceHardwareMonitorControl?.RefreshServiceEtsTimeAttendanceManager();
        }
        public void RefreshServiceWinKart()
        {
            WinServiceHardwareMonitorControl?.RefreshServiceWinKart();
        }
        /// <summary>
        /// True when the IO panel (Panel1) is expanded. IsShowIoActivate below gives the same
        /// value.
        /// </summary>
        public bool IsShowingIos
        {
            get
            {
                return !splitContainer1.Panel1Collapsed;
            }
        }
        public bool IsShowIoActivate { get { return !splitContainer1.Panel1Collapsed; } }
        /// <summary>
        /// Toggles the IO panel and then runs ShowMonitoring for the new state.
        /// </summary>
        public void ShowIo()
        {
            try
            {
                splitContainer1.Panel1Collapsed = !splitContainer1.Panel1Collapsed;
                // Setting the flag lets the LoadOldIOs call inside ShowMonitoring reload history,
                // and it stops any enrichment loop still running.
                GridLineDataGridView.IsFilterRemoved = true;
                ShowMonitoring();
            }
            catch (Exception ex)
            {
                AppUtils.Log("ShowIo() ->  " + ex.Message);
            }
        }
        /// <summary>
        /// Hides the IO panel and drops everything it showed: the monitor's record list, the user
        /// cache and the grid rows.
        /// </summary>
        public void CollapsShowIo()
        {
            try
            {
                splitContainer1.Panel1Collapsed = true;
                GridLineDataGridView.IsFilterRemoved = true;
                ShowMonitoring();
                // These clears follow ShowMonitoring, which has already cancelled the monitor's
                // work because the panel is now collapsed.
                WinServiceHardwareMonitorControl.ClearRecordItemsList();
                _loadedUsersData?.Clear();
                ClearIoData();
            }
            catch (Exception ex)
            {
                AppUtils.Log("ShowIo() ->  " + ex.Message);
            }
        }
        /// <summary>
        /// Only collapses the panel; unlike CollapsShowIo it leaves the data and the monitor state
        /// unchanged.
        /// </summary>
        public void HideIo()
        {
            splitContainer1.Panel1Collapsed = true;
        }
        /// <summary>
        /// When the control field is null, a bare monitor object is created first so the setting
        /// has somewhere to live.
        /// </summary>
        public void SetDateType(DateType dateType)
        {
            if (WinServiceHardwareMonitorControl == null)
            {
                WinServiceHardwareMonitorControl = new BRIRARIAWinServiceHardwareMonitor();
            }
            WinServiceHardwareMonitorControl.DateType = dateType;
        }
        public void HasPingControl(bool hasPingControl)
        {
            if (WinServiceHardwareMonitorControl == null)
            {
                WinServiceHardwareMonitorControl = new BRIRARIAWinServiceHardwareMonitor();
            }
            WinServiceHardwareMonitorControl.HasPingControl = hasPingControl;
        }
        /// <summary>
        /// Returns the card number of a selected row, or 0 when nothing is selected, the index is
        /// out of range or the cell does not hold a long.
        /// </summary>
        public long GetCardNo(int rowIndex)
        {
            try
            {
                if (ios.SelectedRows.Count > 0)
                {
                    // The grid has MultiSelect off, so 0 is the only index that can succeed.
                    return (long)ios.SelectedRows[rowIndex].Cells["CardNo"].Value;
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }
        /// <summary>
        /// Shows the IISP window created in the constructor and brings it forward; no new window is
        /// made.
        /// </summary>
        public void ShowWinKartIisp()
        {
            _frmWinKartIisp?.Show();
            _frmWinKartIisp?.Focus();
        }

        /// <summary>
        /// Because this handler exists, the grid does not show its default error dialog for data
        /// errors, and the error is dropped.
        /// </summary>
        private void ios_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }
        /// <summary>
        /// To get RecordCount of the monitoring device
        /// </summary>
        /// <returns></returns>
        private int GetRecordCount()
        {
            // Same value as the RecordCount getter: the monitor's RecordCount_Hardwares, or 0.
            return WinServiceHardwareMonitorControl != null ? WinServiceHardwareMonitorControl?.RecordCount_Hardwares ?? 0 : 0;
        }
        /// <summary>
        /// Opens the valid-card dialog when the monitor's button is clicked; any exception is
        /// dropped.
        /// </summary>
        private void ValidCardsListButtonClicked(object sender, BRIRARIAWinServiceHardwareMonitorValidCardLisrEventArgs e)
        {
            try
            {
                ShowValidPersonel4Sending2Clocks();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Logs each device the monitor disabled. No log is written when the list is null or event
        /// logging is off.
        /// </summary>
        private void HardwareMonitorWinServiceDisbaleHardwareClicked(object sender, BRIRARIAWinServiceDisableHardwareEventArgs e)
        {
            if (e.List == null) return;
            if (AppUtils.LoggingEvents)
            {
                using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB(false))
                {
                    // Ids with no hardware in the database produce no entry.
                    foreach (int item in e.List)
                    {
                        Hardware hardware = brirariaDB.GetHardware(item);
                        if (hardware != null)
                        {
                            AppUtils.RegisterLog(string.Format("{0} -> " + AppResources.HardwareNameWithColonStr + " {1}, " + AppResources.HardwareGroupNameWithColonStr + " {2}, " + AppResources.HardwareTypeWithColonStr + " {3}, " + AppResources.StateWithColonStr + " {4} ",
                                AppResources.HardwareChangeStatusStr,
                                hardware.HardwareName,
                                hardware.HardwareGroup.HardwareGroupName,
                                hardware.HardwareType,
                                AppResources.DeactivateStr));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same logging pattern for auto recovery. The entry leaves out the state field, since only
        /// activation is reported.
        /// </summary>
        private void HardwareMonitorWinServiceActivateAutoRecoveryHardwareClicked(object sender, BRIRARIAWinServiceActivateAutoRecoveryHardwareEventArgs e)
        {
            if (e.List == null) return;
            if (AppUtils.LoggingEvents)
            {
                using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB(false))
                {
                    foreach (int item in e.List)
                    {
                        Hardware hardware = brirariaDB.GetHardware(item);
                        if (hardware != null)
                        {
                            AppUtils.RegisterLog(string.Format("{0} -> " + AppResources.HardwareNameWithColonStr + " {1}, " + AppResources.HardwareGroupNameWithColonStr + " {2}, " + AppResources.HardwareTypeWithColonStr + " {3}",
                            AppResources.HardwareActivateAutoRecoveryStr,
                            hardware.HardwareName,
                            hardware.HardwareGroup.HardwareGroupName,
                            hardware.HardwareType));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same logging pattern for resetting a device's setup password.
        /// </summary>
        private void HardwareMonitorWinServiceResetSetupPasswordHardwareClicked(object sender, BRIRARIAWinServiceResetSetupPasswordHardwareEventArgs e)
        {
            if (e.List == null) return;
            if (AppUtils.LoggingEvents)
            {
                using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB(false))
                {
                    foreach (int item in e.List)
                    {
                        Hardware hardware = brirariaDB.GetHardware(item);
                        if (hardware != null)
                        {
                            AppUtils.RegisterLog(string.Format("{0} -> " + AppResources.HardwareNameWithColonStr + " {1}, " + AppResources.HardwareGroupNameWithColonStr + " {2}, " + AppResources.HardwareTypeWithColonStr + " {3}",
                            AppResources.ResetHardwareSetupPassword,
                            hardware.HardwareName,
                            hardware.HardwareGroup.HardwareGroupName,
                            hardware.HardwareType));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Logs a daylight-saving change per device. The new on or off state comes from e.IsActive
        /// and is appended to the action text.
        /// </summary>
        private void HardwareMonitorWinServiceSetDaylightSavingClicked(object sender, BRIRARIAWinServiceSetDaylightSavingHardwareEventArgs e)
        {
            if (e.List == null) return;
            if (AppUtils.LoggingEvents)
            {
                using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB(false))
                {
                    foreach (int item in e.List)
                    {
                        Hardware hardware = brirariaDB.GetHardware(item);
                        if (hardware != null)
                        {
                            AppUtils.RegisterLog(string.Format("{0} -> " + AppResources.HardwareNameWithColonStr + " {1}, " + AppResources.HardwareGroupNameWithColonStr + " {2}, " + AppResources.HardwareTypeWithColonStr + " {3}",
                            AppResources.SetDaylightSavingHardware + " --> " + (e.IsActive ? AppResources.ActivateStr : AppResources.DeactivateStr)
                            , hardware.HardwareName, hardware.HardwareGroup.HardwareGroupName, hardware.HardwareType));
                        }
                    }
                }
            }
        }
        private void BRIRARIAWinServiceSetDaylightSavingHardwareClicked(object sender, BRIRARIAWinServiceSetEClockRangeDumpingEventArgs e)
        {
        }
        /// <summary>
        /// Runs ShowMonitoring once, on the first activation, when the form is on screen and its
        /// MdiParent is set.
        /// </summary>
        private void FrmServiceActivated(object sender, EventArgs e)
        {
            try
            {
                if (!_isFirstActivate) return;
                _isFirstActivate = false;
                ShowMonitoring();
            }
            catch (Exception ex)
            {
                AppUtils.Log(string.Format("WinServiceHardwareMonitor Error in ShowMonitoring : {0}{1}", Environment.NewLine, ex.Message));
            }
        }
        /// <summary>
        /// Connects the monitor when the form loads. For a local address it first checks that the
        /// Windows service is running.
        /// </summary>
        private void FrmServiceLoad(object sender, EventArgs e)
        {
            try
            {
                // For a remote address the local service state means nothing, so it connects at
                // once (the else branch).
                if (AppUtils.IsLocalIPAddress(IpAddress))
                {
                    var serviceName = "BrirariaHardwareWinService";
                    // A ServiceId of 0 or 1 uses the plain service name. For example, ServiceId 3
                    // targets BrirariaHardwareWinService3.
                    var serviceId = Common.ServiceId <= 1 ? string.Empty : Common.ServiceId.ToString();
                    using (var sc = new ServiceController(serviceName + serviceId))
                    {
                        // A stopped local service leaves the monitor unconnected without any
                        // error. A service name that does not exist makes the ServiceController
                        // throw, which ends up in the log below.
                        if (sc.Status == ServiceControllerStatus.Running)
                        {
                            WinServiceHardwareMonitorControl?.Connect();
                        }
                    }
                }
                else
                {
                    WinServiceHardwareMonitorControl?.Connect();
                }
            }
            catch (Exception ex)
            {
                AppUtils.Log("WinServiceHardwareMonitor FrmServiceLoad() -> Error in connecting service : " + Environment.NewLine + ex.Message);
            }
        }
        /// <summary>
        /// Disconnecting here stops monitor events from reaching a closing form.
        /// </summary>
        private void FrmServiceFormClosing(object sender, FormClosingEventArgs e)
        {
            WinServiceHardwareMonitorControl?.Disconnect();
        }

        /// <summary>
        /// Reads one column from an open reader inside a Task and waits for it. Any failure,
        /// including the AggregateException from Wait, gives null.
        /// </summary>
        private object GetBinaryBlob(string key, SqlDataReader reader)
        {
            object data = null;
            try
            {
                // Task.Start followed by Wait runs the read on a pool thread while this thread
                // blocks until it ends.
                Task task = new Task(() =>
                {
                    data = reader[key];
                });
                task.Start();
                task.Wait();
            }
            catch
            { }
            return data;
        }
        /// <summary>
        /// Reads update and version data from the DBSettings row with the smallest SetId. Which
        /// column, and which fallback, depends on the type asked for.
        /// </summary>
        private object GetUpdateItemsFromDB(DownLoadTypeFromDB type)
        {
            using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB(false))
            {
                string serviceVersion;
                if (type == DownLoadTypeFromDB.ManagerVersion)
                {
                    // An empty table or empty value gives the default manager version string
                    // instead of null.
                    serviceVersion = brirariaDB.DBSettings.Select(n => new { n.SetId, n.UpdateVersion }).OrderBy(s => s.SetId).FirstOrDefault()?.UpdateVersion;
                    return !string.IsNullOrEmpty(serviceVersion) ? serviceVersion : "1401.0.0.0";
                }
                else if (type == DownLoadTypeFromDB.ManagerData)
                {
                    return UpdateManagerData(brirariaDB);
                }
                else if (type == DownLoadTypeFromDB.ServiceData)
                {
                    return UpdateServiceData(brirariaDB);
                }
                else if (type == DownLoadTypeFromDB.UpdateManagerState)
                {
                    // Null when the settings table has no rows.
                    return brirariaDB.DBSettings.Select(n => new { n.SetId, n.UpdateHasPermission }).OrderBy(n => n.SetId).FirstOrDefault()?.UpdateHasPermission;
                }
                else if (type == DownLoadTypeFromDB.UpdateServiceDone)
                {
                    // Null when the settings table has no rows.
                    return brirariaDB.DBSettings.Select(n => new { n.SetId, n.UpdateServiceDone }).OrderBy(n => n.SetId).FirstOrDefault()?.UpdateServiceDone;
                }
                else if (type == DownLoadTypeFromDB.ServiceVersion)
                {
                    // Never null: a missing or empty value falls back to the default service
                    // version. The connected handler relies on this when it builds a Version from
                    // the result.
                    serviceVersion = brirariaDB.DBSettings.Select(n => new { n.SetId, n.ServiceVersion }).OrderBy(s => s.SetId).FirstOrDefault()?.ServiceVersion;
                    if (string.IsNullOrEmpty(serviceVersion))
                    {
                        serviceVersion = "1401.1.0.0";
                    }
                    return serviceVersion;
                }
            }
            // Reached only for a type not handled above.
            return null;
        }
        /// <summary>
        /// Reads the stored manager update package from the first settings row on a pool thread and
        /// waits. Any error gives null.
        /// </summary>
        private byte[] UpdateManagerData(EOSDB brirariaDb)
        {
            byte[] data = null;
            try
            {
                Task task = new Task(() =>
                {
                    data = brirariaDb.DBSettings.Select(n => new { n.SetId, n.UpdateManagerData }).OrderBy(n => n.SetId).FirstOrDefault()?.UpdateManagerData;
                });
                task.Start();
                task.Wait();
            }
            catch
            { }
            return data;
        }
        /// <summary>
        /// Same as UpdateManagerData, but for the service update package.
        /// </summary>
        private byte[] UpdateServiceData(EOSDB brirariaDb)
        {
            byte[] data = null;
            try
            {
                Task task = new Task(() =>
                {
                    data = brirariaDb.DBSettings.Select(n => new { n.SetId, n.UpdateServiceData }).OrderBy(n => n.SetId).FirstOrDefault()?.UpdateServiceData;
                });
                task.Start();
                task.Wait();
            }
            catch
            { }
            return data;
        }
        /// <summary>
        /// Checks that this application is at least the required service version before it tells
        /// the main form the monitor is connected.
        /// </summary>
        private void brirariaWinServiceHardwareMonitor1_OnHardwareMonitorConnected(object sender, BRIRARIAWinServiceHardwareMonitorEventArgs e)
        {
            // The lock keeps two connect notifications from running this check at the same time.
            lock (_onHardwareMonitorConnectedLock)
            {
                try
                {
                    var version = Assembly.GetExecutingAssembly().GetName().Version;
                    // The required version is fetched again when none is cached, when it equals
                    // the default "1401.1.0.0", or when this assembly is newer than the cached
                    // value.
                    if (Common.ServiceVersion == null || Common.ServiceVersion.ToString().Equals("1401.1.0.0") || version > Common.ServiceVersion)
                    {
                        var vStr = GetUpdateItemsFromDB(DownLoadTypeFromDB.ServiceVersion);
                        // GetUpdateItemsFromDB never returns null for ServiceVersion, so the
                        // Version constructor gets a string.
                        Common.ServiceVersion = new Version(vStr.ToString());
                    }
                    // For example, assembly 1402.3.0.0 against a required 1402.5.0.0 shows the
                    // update warning and returns, leaving ServiceConnected unchanged.
                    if ((version < Common.ServiceVersion))
                    {
                        PelriLio.MessageBox.Show(AppResources.ApplicationNeedUpdate, AppResources.SystemMessage,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                                AppUtils.MessageBoxOption, true);
                        // Lets the warning's window messages be processed before the handler
                        // returns.
                        Application.DoEvents();
                        return;
                    }
                    // The main form decides the connected state, and its answer is written back to
                    // the monitor.
                    WinServiceHardwareMonitorControl.ServiceConnected = ((FrmMain)MdiParent).HardwareMonitorConnectedDisconnected(true);
                    CurrentDeviceHardwareThreadLogMenuStatus = AppUtils.IsLocalIPAddress(IpAddress);
                }
                catch (Exception ex)
                {
                    AppUtils.Log("brirariaWinServiceHardwareMonitor1_OnHardwareMonitorConnected() ->  " + ex.Message);
                }
            }
        }
        private void brirariaWinServiceHardwareMonitor1_OnHardwareMonitorDisconnected(object sender, BRIRARIAWinServiceHardwareMonitorEventArgs e)
        {
            lock (_onHardwareMonitorDisConnectedLock)
            {
                try
                {
                    if (WinServiceHardwareMonitorControl != null)
                    {
                        // Clears the monitor flag before the main form is told, so both agree that
                        // the service is down.
                        WinServiceHardwareMonitorControl.ServiceConnected = false;
                    }
                    ((FrmMain)MdiParent).HardwareMonitorConnectedDisconnected(false);
                }
                catch (Exception ex)
                {
                    AppUtils.Log("brirariaWinServiceHardwareMonitor1_OnHardwareMonitorDisconnected() -> " + ex.Message);
                }
            }
        }
        /// <summary>
        /// Writes monitor errors to the application log, except connection-refused errors.
        /// </summary>
        private void brirariaWinServiceHardwareMonitor1_OnHardwareMonitorError(object sender, BRIRARIAWinServiceHardwareMonitorEventArgs e)
        {
            lock (_onHardwareMonitorErrorLock)
            {
                // Connection-refused errors are skipped, which keeps a stopped or unreachable
                // service from filling the log on every retry.
                if (e.Message.Contains("No connection could be made because the target machine actively refused it"))
                {
                    return;
                }
                AppUtils.Log("WinServiceHardwareMonitor Error :" + e.Message);
            }
        }
        /// <summary>
        /// Copies the service's settings (automatic time adjustment, log state, monitoring state)
        /// into the main form and refreshes _recordCount.
        /// </summary>
        private void brirariaWinServiceHardwareMonitor1_OnHardwareMonitorWinServiceSettingChanged(object sender, BRIRARIAWinServiceSettingChangedEventArgs e)
        {
            lock (_onHardwareMonitorWinServiceSettingChangedLock)
            {
                try
                {
                    ((FrmMain)MdiParent).SetAutoAdjustDateTimeState(e.AutomaticAdjustDateTime);
                    var frmMain = MdiParent as FrmMain;
                    frmMain?.SetLogState(e.EnableLog);
                    ((FrmMain)MdiParent).SetMonitoringState(e.HasMonitoring);
                    // Stores the monitor's current count into _recordCount through the RecordCount
                    // setter.
                    RecordCount = GetRecordCount();
                }
                catch (Exception ex)
                {
                    AppUtils.Log("brirariaWinServiceHardwareMonitor1_OnHardwareMonitorWinServiceSettingChanged() -> " + ex.Message);
                }
            }
        }
        /// <summary>
        /// Shows the thumbnail +/- buttons only on the thumbnail tab and saves which tab is active.
        /// </summary>
        private void TabControl1SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                btnIncThumbnail.Visible = tabControl1.SelectedTab == ThumbnailViewTabPage;
                btnDecThumbnail.Visible = btnIncThumbnail.Visible;
                // Saved as 0 for the detail tab and 1 for any other tab. ShowMonitoring reads it
                // to restore the tab.
                Settings.Default.DMActiveTabIdx = tabControl1.SelectedTab == DetailViewTabPage ? 0 : 1;
                Settings.Default.Save();
            }
            catch (Exception ex)
            {
                AppUtils.Log("TabControl1SelectedIndexChanged() -> " + AppResources.ErrorStr + Environment.NewLine + " " + ex.Message);
            }
        }
        /// <summary>
        /// Handles one live record. It resolves the user, optionally filters the record out, builds
        /// a grid row, shifts the photo strip, inserts the row at the top of the grid and feeds the
        /// thumbnail and per-device windows.
        /// </summary>
        private void brirariaWinServiceHardwareMonitor1_OnHardwareMonitorWinServiceGetRecord(object sender, BRIRARIAWinServiceGetRecordEventArgs e)
        {
            try
            {
                // Records that arrive while the IO panel is collapsed are ignored entirely, with
                // no sound and no row.
                if (splitContainer1.Panel1Collapsed) return;
                // The sound plays before the user lookup, so it also plays for records the WinKart
                // filter drops further down.
                PlaySound();
                UserData userData = null;
                // Cache hit by card number; on a miss the user is loaded, and the load also adds
                // the user to the cache.
                if (_loadedUsersData.ContainsKey(e.Id))
                {
                    userData = _loadedUsersData[e.Id];
                }
                else
                {
                    // This overload never returns null. When no source has the user, it returns an
                    // empty UserData.
                    userData = LoadCardUserData(e.Id, e.DateTime, null);
                }

                // A user with no personnel number shows the card number instead. For example, card
                // 123456 with no match gets UserNo "123456".
                if (string.IsNullOrEmpty(userData?.UserNo))
                {
                    userData.UserNo = e.Id.ToString();
                }

                // Returns early unless the record falls in the current clock hour, notifications
                // are enabled and the main window is minimized.
                ShowNotification(e.DateTime, userData);

                if (userData != null)
                {
                    // Compares the Minutes part of the elapsed time with 2. For example, 3 min 10
                    // s gives 3 and reloads the data in place, but only when a time-attendance
                    // service is in use or WinKart output is on.
                    if ((DateTime.Now - userData.LastDataRead).Minutes > 2)
                    {
                        if (_timeAttendanceServiceManager != null || AppUtils.HasWinkartOutput)
                        {
                            userData = LoadCardUserData(e.Id, e.DateTime, userData);
                        }
                    }

                    // The PersonItems path applies only when WinKart output is off, and only for
                    // users who have a number but no name yet.
                    if (!AppUtils.HasWinkartOutput && _hasReadFromExcelFile)
                    {
                        //روش جدیدی که یوزر نیم از طریق فایل اِکسل و متن شخصی سازی شده صورت می گیرد
                        //تصویر نیز جمعیده این فایل را بازیابی در ادامه این امر صورت میگیرد
                        if (userData != null && !string.IsNullOrEmpty(userData.UserNo) && string.IsNullOrEmpty(userData.UserName))
                        {
                            var fullName = string.Empty;
                            // UserNo must parse as a number here, because it is used as the
                            // PersonItems PersonCode.
                            var imgBt = GetImageFromWinServicePersonItems(Convert.ToInt64(userData.UserNo), out fullName);
                            userData.UserName = fullName;
                            // Without a stored image the user keeps any photo loaded earlier.
                            if (imgBt != null && imgBt.Length != 0)
                            {
                                byte[] pic = imgBt;
                                if (pic != null && pic.Length != 0)
                                {
                                    using (var mStream = new MemoryStream())
                                    {
                                        mStream.Write(pic, 0, pic.Length);
                                        mStream.Position = 0;
                                        Image img = Image.FromStream(mStream);
                                        userData.UserImage = img;
                                    }
                                }
                            }
                        }
                    }

                    userData.IoImage = null;
                    // Picture stored with this exact record, matched by device, card and
                    // timestamp. It is null when none exists.
                    var ioImage = LoadUserIoImage(e.HardwareId, e.Id, e.DateTime);
                    userData.IoImage = ioImage;

                    // With WinKart output on, a device whose WinKart has filtering active drops
                    // the record when the stored procedure grants this application user no access
                    // to that person on that date.
                    if (AppUtils.HasWinkartOutput)
                    {
                        var winKart = GetWinKartInfo(e.HardwareId, false);
                        // The WinKart settings are read from the database each time here
                        // (withAddToLoaded is false), so _loadedWinkartData is not filled from
                        // live records.
                        if (winKart != null
                            && winKart.IsActiveFiltering
                            && AppUtils.UserDataConnectionTypeMode == AppUtils.UserDataConnectionMode.WinKartMode
                            && !GetHasUserAccessForViewRecord(DALUtils.ApplicationUserId, userData.UserNo?.Replace("\r\n", string.Empty), e.DateTime))
                        {
                            return;
                        }
                    }
                }
                // The row is filled completely before it is inserted, so the grid never shows a
                // half-built record.
                var row = _dtIOs.NewRow();
                row.BeginEdit();
                row["HardwareId"] = e.HardwareId;
                row["HardwareName"] = e.HardwareName;
                row["Limited"] = e.IsLimited;
                // The clientele column exists only when the feature was on when PrepareiosGridView
                // built the table.
                if (AppUtils.HasClienteleFeature)
                {
                    row["StatusForClientele"] = e.StatusForClientele;
                }
                row["CardNo"] = e.Id;
                // Stored as formatted text, because the DateTime column is a string column.
                row["DateTime"] = AppUtils.FormatDateTime(e.DateTime, true, false);
                string ioType = string.Empty;
                // A special card takes precedence over a repeated card, and both take precedence
                // over the device-reported IO type and any suffix.
                if (e.IsSpecialCard)
                {
                    ioType = AppResources.SpecialCardStr;
                }
                else if (e.IsRepeatedCard)
                {
                    ioType = AppResources.RepeatedCardStr;
                }
                else
                {
                    // Maps the reported type to localized text. A type not listed leaves the text
                    // empty.
                    switch (e.IOType)
                    {
                        case IOType.Enter:
                            ioType = AppResources.EnterStr;
                            break;
                        case IOType.Exit:
                            ioType = AppResources.ExitStr;
                            break;
                        case IOType.AtoZCard:
                            ioType = AppResources.RepeatedCardStr;
                            break;
                        case IOType.Unknown:
                            ioType = AppResources.UnknownStr;
                            break;
                    }
                    // The second switch appends a device-specific suffix to the text from the
                    // first.
                    switch (e.HardwareType)
                    {
                        case HardwareTypes.StandAlone:
                        case HardwareTypes.S100Series:
                        case HardwareTypes.EliteSmart:
                        case HardwareTypes.IC:
                        case HardwareTypes.Wiegand26:
                        case HardwareTypes.S70Pro:
                        case HardwareTypes.ProID:
                        case HardwareTypes.S160Pro:
                        case HardwareTypes.S160ProFR:
                        case HardwareTypes.RT100ProID:
                        case HardwareTypes.RCU1700:
                            // For these device types a mission or vacation flag is appended, for
                            // example EnterStr followed by MissionStr. SetUserInfoControlProps
                            // still finds EnterStr in that text, so the tile uses the entry
                            // colour.
                            if (e.IsMission)
                                ioType = $"{ioType} {AppResources.MissionStr}";
                            else if (e.IsVacation)
                                ioType = $"{ioType} {AppResources.VacationStr}";
                            break;
                        // StEliteLan devices append whether the IO was allowed.
                        case HardwareTypes.StEliteLan:
                            ioType = $"{ioType} {(e.IsAllowedIO ? AppResources.AllowedStr : AppResources.NotAllowedStr)}";
                            break;
                    }
                }
                row["IOState"] = ioType;
                //Set UserPic
                if (User.LoadPersonelImageOnIODisplay)
                {
                    // Shifts the photo strip right before the new photo arrives: userPic2 moves to
                    // userPic3, then userPic1 to userPic2. The order matters, because the other
                    // way round would copy the same picture into both.
                    SetUserPicImage(userPic2, userPic3);
                    SetUserPicImage(userPic1, userPic2);
                }
                try
                {
                    // Read before the new row is inserted, so row 0 is still the previous newest
                    // record, whose photo moves into userPic1.
                    long cardNo = ios.Rows.Count > 0 ? (long)ios.Rows[0].Cells["CardNo"].Value : 0;
                    if (_loadedUsersData.ContainsKey(cardNo))
                    {
                        var loadedUserData = _loadedUsersData[cardNo];
                        try
                        {
                            // The picture boxes are changed only on the UI thread. From another
                            // thread the change is queued with BeginInvoke without waiting; on the
                            // UI thread it is applied directly.
                            if (userPic1.InvokeRequired)
                            {
                                BeginInvoke(new Action(() =>
                                {
                                    userPic1.Image = null;
                                    userPic1.Invalidate();
                                    userPic1.Image = loadedUserData.UserImage;
                                }));
                            }
                            else
                            {
                                userPic1.Image = null;
                                userPic1.Invalidate();
                                userPic1.Image = loadedUserData.UserImage;
                            }
                        }
                        catch (Exception)
                        {
                            if (userPic1.InvokeRequired)
                            {
                                BeginInvoke(new Action(() =>
                                {
                                    userPic1.Image = null;
                                    userPic1.Invalidate();
                                }));
                            }
                            else
                            {
                                userPic1.Image = null;
                                userPic1.Invalidate();
                            }
                        }
                    }
                    else
                    {
                        if (userPic1.InvokeRequired)
                        {
                            BeginInvoke(new Action(() =>
                            {
                                userPic1.Image = null;
                                userPic1.Invalidate();
                            }));
                        }
                        else
                        {
                            userPic1.Image = null;
                            userPic1.Invalidate();
                        }
                    }
                }
                catch (Exception ex)
                {
                    var msg = ex.Message;
                    if (userPic1.InvokeRequired)
                    {
                        BeginInvoke(new Action(() =>
                        {
                            userPic1.Image = null;
                            userPic1.Invalidate();
                        }));
                    }
                    else
                    {
                        userPic1.Image = null;
                        userPic1.Invalidate();
                    }
                }
                // userPic always shows the current record's user, together with a tooltip of
                // number and name.
                if (userData != null)
                {
                    row["UserNo"] = userData.UserNo?.Replace("\r\n", string.Empty);
                    // Line breaks are stripped from the name and any ExData1 is appended after a
                    // dash. For example, name "Ali" with ExData1 "Dept2" gives "Ali-Dept2".
                    row["UserName"] = userData.UserName?.Replace("\r\n", string.Empty) +
                                (string.IsNullOrEmpty(userData.ExData1) ? string.Empty : string.Format("-{0}", userData.ExData1));
                    {
                        try
                        {
                            if (userPic.InvokeRequired)
                            {
                                BeginInvoke(new Action(() =>
                                {
                                    userPic.Image = null;
                                    userPic.Invalidate();
                                    userPic.Image = userData.UserImage;
                                }));
                            }
                            else
                            {
                                userPic.Image = null;
                                userPic.Invalidate();
                                userPic.Image = userData.UserImage;
                            }
                        }
                        catch (Exception)
                        {
                            if (userPic.InvokeRequired)
                            {
                                BeginInvoke(new Action(() =>
                                {
                                    userPic.Image = null;
                                    userPic.Invalidate();
                                }));
                            }
                            else
                            {
                                userPic.Image = null;
                                userPic.Invalidate();
                            }
                        }
                        // The tooltip is set on the UI thread for the same reason as the images.
                        if (userPic.InvokeRequired)
                        {
                            BeginInvoke(new Action(() =>
                            {
                                toolTip1.SetToolTip(userPic, AppResources.UserNoStr + " : " + userData.UserNo?.Replace("\r\n", string.Empty) +
                                  Environment.NewLine + AppResources.UserNameStr + " : " + userData.UserName);
                            }));
                        }
                        else
                        {
                            toolTip1.SetToolTip(userPic, AppResources.UserNoStr + " : " + userData.UserNo?.Replace("\r\n", string.Empty) +
                            Environment.NewLine + AppResources.UserNameStr + " : " + userData.UserName);
                        }
                    }
                }
                else
                {
                    // With no user data the main picture is cleared, so the previous user's photo
                    // is not left showing.
                    if (userPic.InvokeRequired)
                    {
                        BeginInvoke(new Action(() =>
                        {
                            userPic.Image = null;
                            userPic.Invalidate();
                        }));
                    }
                    else
                    {
                        userPic.Image = null;
                        userPic.Invalidate();
                    }
                }
                // Updates the per-device window only when one is open for this hardware id.
                SetHardwareUserPicFormImage(e.HardwareId, row["CardNo"].ToString(), row["DateTime"].ToString(), row["HardwareName"].ToString(), row["IOState"].ToString(), userData);
                // Keeps IosRowEnter from reacting to the row change caused by InsertAt; the flag
                // is cleared after the insert and refresh.
                _isInternalChange = true;
                // Inserted at index 0, so the newest record is always on top.
                _dtIOs.Rows.InsertAt(row, 0);
                // Always queued, even on the UI thread, so the tile is written after this handler
                // has finished with the row.
                BeginInvoke(new Action(() =>
                {
                    AddToThumbnailView(row, userData);
                }));
                // Selects the new top row and scrolls the grid back to it.
                if (ios.InvokeRequired)
                {
                    BeginInvoke(new Action(() =>
                    {
                        if (ios.Rows.Count > 0)
                        {
                            ios.Rows[0].Selected = true;
                            ios.FirstDisplayedScrollingRowIndex = 0;
                        }
                    }));
                }
                else
                {
                    if (ios.Rows.Count > 0)
                    {
                        ios.Rows[0].Selected = true;
                        ios.FirstDisplayedScrollingRowIndex = 0;
                    }
                }
                // Repaints the grid and row 0 at once. Errors here are ignored so they cannot undo
                // the insert.
                try
                {
                    if (ios.InvokeRequired)
                    {
                        BeginInvoke(new Action(() =>
                        {
                            ios.Refresh();
                            if (ios.RowCount > 0)
                            {
                                ios.InvalidateRow(0);
                            }
                            ios.Update();
                        }));
                    }
                    else
                    {
                        ios.Refresh();
                        if (ios.RowCount > 0)
                        {
                            ios.InvalidateRow(0);
                        }
                        ios.Update();
                    }
                }
                catch { }
                // Commits the row edit and marks the row unchanged, so the table keeps no pending
                // change for it.
                row?.EndEdit();
                row?.AcceptChanges();
                _isInternalChange = false;
                // Processes pending window messages, including the BeginInvoke calls queued above
                // when this runs on the UI thread.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                AppUtils.Log("brirariaWinServiceHardwareMonitor1_OnHardwareMonitorWinServiceGetRecord() -> " + ex.Message);
            }
        }
        /// <summary>
        /// Plays the configured alarm file, or the default wave file from the application folder,
        /// or nothing when neither exists. Every error is ignored.
        /// </summary>
        private void PlaySound(string fileFullPath = "SuccessAlarm.wav")
        {
            try
            {
                lock (_playSoundLock)
                {
                    // The configured file in DMUserEndJobExpireSoundFile is preferred.
                    var filePath = Settings.Default.DMUserEndJobExpireSoundFile.Trim();
                    if (!File.Exists(filePath))
                    {
                        // Falls back to the given file name in the startup folder, for example
                        // SuccessAlarm.wav next to the executable.
                        filePath = Application.StartupPath.SlashAtTheEnd("\\") + fileFullPath;
                    }
                    if (!File.Exists(filePath))
                    {
                        filePath = string.Empty;
                    }
                    // An empty path means neither file exists, so nothing is played.
                    if (!string.IsNullOrEmpty(filePath))
                    {
                        try
                        {
                            Common.PlaySoundWave(filePath);
                        }
                        catch { }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Shows a popup with the user's name, number, photo and record time.
        /// </summary>
        private void ShowNotification(DateTime dateTime, UserData userData)
        {
            var now = DateTime.Now;
            // Only records from the current clock hour pop up. For example, a record stamped 09:58
            // that arrives at 10:01 shows nothing.
            if ((now.Year != dateTime.Year ||
                 now.Month != dateTime.Month ||
                 now.Day != dateTime.Day ||
                 now.Hour != dateTime.Hour))
            {
                return;
            }
            // A popup also needs notifications on in the settings and the main window minimized.
            if (!Settings.Default.HasNotification || ((FrmMain)MdiParent).WindowState != FormWindowState.Minimized)
            {
                return;
            }
            PopupNotifier popUp = new PopupNotifier();
            // The content shows the record time as a Shamsi date, then the name, then the
            // personnel-number label and number, with "---" for a missing name or number.
            var s = Common.GetShamsiDate(dateTime, true);
            var u = userData.UserName ?? "---";
            var no = userData.UserNo?.Replace("\r\n", string.Empty) ?? "---";
            popUp.TitleText = AppResources.PersonelSpecStr;
            popUp.ContentText = $"{s}\n{u}\n{AppResources.AllPersonelLabelWithColon}{no}";
            popUp.RightToLeftEffect = Settings.Default.NotificationStyleRight2Left;
            popUp.ContentFont = new Font("Tahoma", 10f, FontStyle.Bold);
            popUp.ShowCloseButton = true;
            popUp.TitleColor = Color.Red;
            popUp.ContentPadding = new System.Windows.Forms.Padding(100, 20, 10, 10);
            popUp.TitleFont = new Font("Tahoma", 10f, FontStyle.Bold);
            // Without a user photo, the no_photo image from the resources is shown.
            if (userData.UserImage != null)
            {
                popUp.Image = userData.UserImage;
            }
            else
            {
                System.Resources.ResourceManager res = Properties.Resources.ResourceManager;
                popUp.Image = (Image)res.GetObject("no_photo");
                res = null;
            }
            popUp.BodyColor = Color.Beige;
            popUp.BorderColor = Color.Black;
            popUp.Size = new Size(392, 134);
            popUp.ImageSize = new Size(134, 134);
            popUp.Popup();
        }
        /// <summary>
        /// Opens a continuous ping to the device's first connection, if that connection is TCP/IP.
        /// </summary>
        private void brirariaWinServiceHardwareMonitor1_OnHardwareMonitorWinServicePingHardware(object sender, BRIRARIAWinServicePingHardwareEventArgs e)
        {
            try
            {
                using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB(false))
                {
                    Hardware hardware = brirariaDB.GetHardware(e.HardwareId);
                    // Only a device whose first connection is TCP/IP can be pinged. Other devices
                    // are ignored.
                    if (hardware != null && hardware.Connections != null && hardware.Connections.Count > 0 && hardware.Connections[0] is TCPIPConnection)
                    {
                        // Turns the connection's DnsAddress into an address. An empty result keeps
                        // the stored IPAddress.
                        string ipAddress1 = DnsHelper.ToIPAddress(((TCPIPConnection)hardware.Connections[0]).DnsAddress, false);
                        if (!String.IsNullOrEmpty(ipAddress1))
                        {
                            // When the name now gives a different address, the DNS cache is
                            // flushed, a 1 s pause follows, and the new address replaces the
                            // stored one on the loaded object before the ping.
                            if (!((TCPIPConnection)hardware.Connections[0]).IPAddress.Equals(ipAddress1))
                            {
                                DnsHelper.FlushMyCache();
                                Thread.Sleep(1000);
                                ((TCPIPConnection)hardware.Connections[0]).IPAddress = ipAddress1;
                            }
                        }
                        // The -t argument makes ping run until its console window is closed.
                        Process.Start("ping.exe", ((TCPIPConnection)hardware.Connections[0]).IPAddress + " -t");
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Opens the selected device's thread log in notepad. The path is built under the log
        /// folder reported by the service.
        /// </summary>
        private void brirariaWinServiceHardwareMonitor1_OnHardwareMonitorWinServiceHardwareThreadLog(object sender, BRIRARIAWinServiceHardwareThreadLogEventArgs e)
        {
            try
            {
                lock (_onHardwareMonitorWinServiceHardwareThreadLogLock)
                {
                    // For example, a HardwareLogPath of C:\Logs and device 12 open
                    // C:\Logs\BRIRARIAWinServiceLog\HardwareThreadLog12.txt.
                    string logPath = string.Format(@"{0}\BRIRARIAWinServiceLog\", e.HardwareLogPath);

                    string logSubPath = @"HardwareThreadLog" + e.HardwareId + ".txt";
                    string hardwareLogPath = logPath + logSubPath;
                    Process.Start("notepad.exe", hardwareLogPath);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Parses the '&amp;'-separated customer string from the monitor into application-wide
        /// customer and feature flags.
        /// </summary>
        private void brirariaWinServiceHardwareMonitor1_OnHardwareMonitorWinServiceGetCustomerItems(object sender, BRIRARIAWinServiceGetCustomerItemsEventArgs e)
        {
            lock (_onHardwareMonitorWinServiceGetCustomerItemsLock)
            {
                try
                {
                    // Nothing is changed when there is no monitor or no customer string.
                    if (WinServiceHardwareMonitorControl == null || string.IsNullOrEmpty(WinServiceHardwareMonitorControl.CustomerItems))
                    {
                        Common.Log("Is null", MethodBase.GetCurrentMethod().Name);
                        return;
                    }
                    // Position rules: 0 is the allowed device count, 1 the customer name, 2 the
                    // clock serials, 3 to 5 three feature flags, 7 either the SMS credit or a
                    // flag, and 8 a flag only in the 10-part form. Part 6 is not read.
                    var items = WinServiceHardwareMonitorControl.CustomerItems.Split('&');
                    if (items.Length > 1)
                    {
                        // For example, parts "5" and "Acme" give "Acme  [  " +
                        // DumpingDeviceAllowdedCount + " 5 ]".
                        var title = items[1].Trim() + $"  [  {AppResources.DumpingDeviceAllowdedCount} " + items[0].Trim() + " ]";
                        // With 8 or 10 parts, part 7 is the SMS credit appended to the customer
                        // name. In the 10-part form part 8 also sets HasChargonOutput.
                        if (items.Length == 8 || items.Length == 10)
                        {
                            AppUtils.CustomerName = title + " - " + AppResources.SmsChargeCreditTitle + ": " + items[7].Trim();
                            if (items.Length == 10)
                            {
                                AppUtils.HasChargonOutput = Convert.ToBoolean(items[8].Trim());
                            }
                        }
                        else if (items.Length == 9)
                        {
                            AppUtils.CustomerName = title;
                            AppUtils.HasChargonOutput = Convert.ToBoolean(items[7].Trim());
                        }
                        else
                        {
                            AppUtils.CustomerName = title;
                        }
                        // Part 2 holds the clock serials and is used as it stands.
                        AppUtils.CustomerClockSerials = items[2].Trim();
                        if (WinServiceHardwareMonitorControl != null)
                        {
                            WinServiceHardwareMonitorControl.MenuGenerateAndSendCardForClientele = false;
                        }
                        // Each flag is parsed in its own try, so a missing or non-boolean part
                        // turns only that flag off.
                        try
                        {
                            AppUtils.HasDoyayePardazeshWebserviceOutput = Convert.ToBoolean(items[3].Trim());
                        }
                        catch
                        {
                            AppUtils.HasDoyayePardazeshWebserviceOutput = false;
                        }
                        try
                        {
                            AppUtils.HasOtherCompaniesWebserviceOutput = Convert.ToBoolean(items[4].Trim());
                        }
                        catch
                        {
                            AppUtils.HasOtherCompaniesWebserviceOutput = false;
                        }
                        try
                        {
                            AppUtils.HasSmsPermission = Convert.ToBoolean(items[5].Trim());
                        }
                        catch
                        {
                            AppUtils.HasSmsPermission = false;
                        }
                    }
                }
                catch (Exception e1)
                {
                    var msg = e1.Message;
                }
            }
        }
        /// <summary>
        /// Updates the IISP window for the group and lights the main form's IISP indicator while
        /// any group is active.
        /// </summary>
        private void brirariaWinServiceHardwareMonitor1_OnHardwareMonitorWinServiceWinKartIISP(object sender, BRIRARIAWinServiceWinKartIISPEventArgs e)
        {
            _frmWinKartIisp?.UpdateHardwareGroupState(e.WinKartIISPRecord.HardwareGroupId, e.WinKartIISPRecord.HardwareGroupName, e.WinKartIISPRecord.IISPState);
            ((FrmMain)MdiParent).SetWinKartIispState(_frmWinKartIisp.GetActiveCount() > 0);
        }
        /// <summary>
        /// Shows the selected row's user photo and mirrors the row into that device's window, if
        /// one is open.
        /// </summary>
        private void IosRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header rows and rows entered during a live insert are ignored.
                if (e.RowIndex < 0 || _isInternalChange) return;
                // Reads the card from the current selection, not from e.RowIndex. It is 0 when
                // nothing is selected.
                long cardNo = GetCardNo(0);
                UserData userData = null;
                int hardwareId = -1;
                if (ios.SelectedRows.Count > 0)
                {
                    hardwareId = (int)ios.SelectedRows[0].Cells["HardwareId"].Value;
                }
                // Only users already cached get a photo here; no database lookup is made on row
                // entry.
                if (_loadedUsersData.ContainsKey(cardNo))
                {
                    userData = _loadedUsersData[cardNo];
                    try
                    {
                        userPic.Image = userData.UserImage;
                    }
                    catch (Exception)
                    {
                        userPic.Image = null;
                    }
                }
                else
                {
                    userPic.Image = null;
                }
                // Passes the selected row's own cells to the device window, together with whatever
                // user data the cache gave.
                if (ios.SelectedRows.Count > 0)
                {
                    SetHardwareUserPicFormImage(hardwareId, ios.SelectedRows[0].Cells["CardNo"].Value.ToString(),
                                           ios.SelectedRows[0].Cells["DateTime"].Value.ToString(),
                                           ios.SelectedRows[0].Cells["HardwareName"].Value.ToString(),
                                           ios.SelectedRows[0].Cells["IOState"].Value.ToString(),
                                           userData);
                }
            }
            catch (Exception ex)
            {
                AppUtils.Log("IosRowEnter() -> " + ex.Message);
            }
        }
        /// <summary>
        /// Asks the user-data database whether this application user may see records of the given
        /// person on the given date.
        /// </summary>
        private static bool GetHasUserAccessForViewRecord(int applicationUserId, string userNo, DateTime recordDate)
        {
            try
            {
                // The date is sent as a Persian calendar string, because the stored procedure
                // filters on the solar date.
                var cardSolarDate = DateTimeUtils.ToPersianDateString(recordDate);
                using (SqlConnection connection = new SqlConnection(AppUtils.UserDataConnectionString))
                {
                    SqlDataAdapter sdaContainer = new SqlDataAdapter("[dbo].[Sp_GetWinService_FilterMonitoring]", connection);
                    sdaContainer.SelectCommand.CommandType = CommandType.StoredProcedure;
                    // A timeout of 0 lets the stored procedure run without limit.
                    sdaContainer.SelectCommand.CommandTimeout = 0;
                    sdaContainer.SelectCommand.Parameters.AddWithValue("@WinServiceUserId", applicationUserId);
                    sdaContainer.SelectCommand.Parameters.AddWithValue("@PerNo", userNo);
                    sdaContainer.SelectCommand.Parameters.AddWithValue("@CardSolarDate", cardSolarDate);
                    DataSet ds = new DataSet();
                    sdaContainer.Fill(ds);
                    // Any returned row grants access; an empty result denies it.
                    return ds != null && ds.Tables[0].Rows.Count > 0;
                }
            }
            catch (Exception)
            {
                // Errors deny access, so a failing filter hides the record rather than showing it.
                return false;
            }
        }
        /// <summary>
        /// Raises the tile count by 2, up to 20, saves it and rebuilds the tiles.
        /// </summary>
        private void BtnIncThumbnailClick(object sender, EventArgs e)
        {
            try
            {
                lock (_visibleUserInfoControlsLock)
                {
                    // For example, 18 becomes 20 and a further click does nothing. An odd saved
                    // value such as 19 becomes 21, which PrepareUserInfoControls rounds up to 22.
                    if (Settings.Default.ThumbnailViewCount >= 20) return;
                    Settings.Default.ThumbnailViewCount = Settings.Default.ThumbnailViewCount + 2;
                    Settings.Default.Save();
                }
                // Restarts filling at the first tile, because the old index may not exist after
                // the rebuild.
                _currentUserInfoControlIndex = 0;
                PrepareUserInfoControls();
            }
            catch (Exception ex)
            {
                AppUtils.Log("BtnIncThumbnailClick() -> " + ex.Message);
            }
        }
        /// <summary>
        /// Lowers the tile count by 2, down to 2, then saves it and rebuilds the tiles.
        /// </summary>
        private void BtnDecThumbnailClick(object sender, EventArgs e)
        {
            try
            {
                lock (_visibleUserInfoControlsLock)
                {
                    // For example, 4 becomes 2, and at 2 the click does nothing.
                    if (Settings.Default.ThumbnailViewCount <= 2) return;
                    Settings.Default.ThumbnailViewCount = Settings.Default.ThumbnailViewCount - 2;
                    Settings.Default.Save();
                }
                _currentUserInfoControlIndex = 0;
                PrepareUserInfoControls();
            }
            catch (Exception ex)
            {
                AppUtils.Log("BtnDecThumbnailClick() -> " + ex.Message);
            }
        }
        /// <summary>
        /// A double-clicked tile opens, or brings forward, the window for that tile's device and
        /// copies the tile's caption and images into it at once.
        /// </summary>
        private void UserInfoControlOnDbClick(object sender, EventArgs e)
        {
            try
            {
                UserInfoControl userInfoControl = (UserInfoControl)sender;
                // Tiles that have not yet shown a record have no hardware id and are ignored.
                if (userInfoControl.HardwareId <= 0) return;
                ShowHardwareImageWindow(userInfoControl.HardwareId, userInfoControl.HardwareName);
                // Copies the tile's content now, so the window does not stay blank until the
                // device's next record.
                var hardwareUserPicForm = _hardwareUserPicForms.FirstOrDefault(frm => frm.HardwareId == userInfoControl.HardwareId);
                if (hardwareUserPicForm != null)
                {
                    hardwareUserPicForm.userInfoControl.Caption = userInfoControl.Caption;
                    hardwareUserPicForm.userInfoControl.Image = userInfoControl.Image;
                    hardwareUserPicForm.userInfoControl.SubImage = userInfoControl.SubImage;
                }
            }
            catch (Exception ex)
            {
                AppUtils.Log("UserInfoControlOnDbClick() -> " + ex.Message);
            }
        }
        /// <summary>
        /// Drops the closing window from the list, so the next request for that device creates a
        /// new one.
        /// </summary>
        private void HardwareUserPicFormClosing(object sender, CancelEventArgs e)
        {
            _hardwareUserPicForms.Remove((FrmUserPic)sender);
        }

        /// <summary>
        /// Recolours the rows whenever rows are added. LoadOldIOs detaches this handler while it
        /// bulk-fills the table.
        /// </summary>
        private void ios_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                ChangeGridRowColor();
            }
            catch (Exception ex)
            {
                string x = ex.Message;
            }
        }

        /// <summary>
        /// Back colour given to rows that are not limited. It starts as White and is replaced once
        /// by ChangeGridRowColor.
        /// </summary>
        private Color color = Color.White;

        /// <summary>
        /// Creates _dtIOs with its columns, binds it to the grid, copies the captions to the
        /// headers and hides the internal columns. Errors leave the table as far as it got.
        /// </summary>
        private void PrepareiosGridView()
        {
            try
            {
                _dtIOs = new DataTable("IOs");
                var column = new DataColumn("HardwareId", Type.GetType("System.Int32"));
                _dtIOs.Columns.Add(column);
                column = new DataColumn("UserNo", Type.GetType("System.String"))
                {
                    Caption = AppResources.UserNoStr
                };
                _dtIOs.Columns.Add(column);
                column = new DataColumn("UserName", Type.GetType("System.String"))
                {
                    Caption = AppResources.UserNameStr
                };
                _dtIOs.Columns.Add(column);
                column = new DataColumn("DateTime", Type.GetType("System.String"))
                {
                    Caption = AppResources.DateTimeStr
                };
                _dtIOs.Columns.Add(column);
                column = new DataColumn("IOState", Type.GetType("System.String"))
                {
                    Caption = AppResources.IOStateStr
                };
                _dtIOs.Columns.Add(column);
                // Int64 because card numbers are read back as long everywhere, for example in
                // GetCardNo and LoadOldIOs.
                column = new DataColumn("CardNo", Type.GetType("System.Int64"))
                {
                    Caption = AppResources.CardNoStr
                };
                _dtIOs.Columns.Add(column);
                column = new DataColumn("HardwareName", Type.GetType("System.String"))
                {
                    Caption = AppResources.HardwareNameStr
                };
                _dtIOs.Columns.Add(column);
                column = new DataColumn("Limited", Type.GetType("System.Boolean"))
                {
                    Caption = string.Empty
                };
                _dtIOs.Columns.Add(column);
                // The clientele column is added only when the feature is on here. Later writes to
                // it check the same flag.
                if (AppUtils.HasClienteleFeature)
                {
                    column = new DataColumn("StatusForClientele", Type.GetType("System.String"))
                    {
                        Caption = "وضعیت مراجعه کنندگان ارباب رجوع"
                    };
                    _dtIOs.Columns.Add(column);
                }
                // Binding through the BindingSource lets the grid create its columns from the
                // table, in the table's order.
                _dumpedRecordsBindingSource.DataSource = _dtIOs;
                ios.DataSource = _dumpedRecordsBindingSource;
                // Headers are copied by index, which relies on the generated grid columns matching
                // the table columns one to one.
                for (int i = 0; i < ios.Columns.Count; i++)
                {
                    ios.Columns[i].HeaderText = _dtIOs.Columns[i].Caption;
                    ios.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                }
                try
                {
                    // HardwareId and Limited stay in the table for lookups and row colouring, but
                    // are not shown.
                    DataGridViewColumn hardwareIdColumn = ios.Columns["HardwareId"];
                    if (hardwareIdColumn != null)
                    {
                        hardwareIdColumn.Visible = false;
                    }
                    DataGridViewColumn limitedColumn = ios.Columns["Limited"];
                    if (limitedColumn != null)
                    {
                        limitedColumn.Visible = false;
                    }
                }
                catch (Exception ex)
                {
                    AppUtils.Log("PrepareiosGridView() -> " + ex.Message);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reloads the last 48 hours of records into the grid, then fills in names, states and
        /// dates on the UI thread.
        /// </summary>
        private void LoadOldIOs(bool onlyRefresh = false)
        {
            try
            {
                // Marked busy before the early return below, and the finally block clears it on
                // every path.
                IsInLoadIo = true;
                // After the first load, history reloads only when IsFilterRemoved has been set,
                // for example by ShowIo. Otherwise the rows already loaded stay.
                if (!_isFirstLoadOldIOs && !GridLineDataGridView.IsFilterRemoved)
                {
                    return;
                }
                try
                {
                    // History columns switch to automatic sorting, so the user can sort them by
                    // header click.
                    foreach (DataGridViewColumn column in ios.Columns)
                    {
                        column.SortMode = DataGridViewColumnSortMode.Automatic;
                    }
                }
                catch { }

                // Cleared before the enrichment loop starts. Setting it again stops that loop at
                // its next row.
                GridLineDataGridView.IsFilterRemoved = false;

                // From here on, only a set IsFilterRemoved allows another load.
                _isFirstLoadOldIOs = false;
                using (SqlConnection connection = new SqlConnection(AppUtils.ApplicationConnectionStr))
                {
                    try
                    {
                        // Errors from removing grid rows are ignored; clearing the table below
                        // empties the bound grid anyway.
                        for (int i = 0; i < ios.Rows.Count; i++)
                        {
                            ios.Rows.RemoveAt(i);
                        }
                    }
                    catch { }
                    if (_dtIOs != null && _dtIOs.Rows.Count > 0)
                    {
                        _dtIOs.Rows.Clear();
                    }
                    var whereAdded = string.Empty;
                    // Any ServiceId above 0, including 1, limits history to devices of that
                    // service.
                    var serviceConditionAdded = Common.ServiceId <= 0 ? string.Empty : " B.MultiServiceSettingId = @ServiceId AND ";
                    if (DALUtils.ApplicationUserType == UserType.OperatorType ||
                        DALUtils.ApplicationUserType == UserType.OperatorPlus)
                    {
                        // Operators see only the devices assigned to them through UserHardware.
                        whereAdded = "A.HardwareId In(Select HardwareId From [UserHardware] Where UserId=@UserId) And ";
                    }
                    // The clientele column is selected only when the table has it, so Fill never
                    // adds a column of its own for it.
                    var statusForClientele = string.Empty;
                    if (AppUtils.HasClienteleFeature)
                    {
                        statusForClientele = ",A.StatusForClientele ";
                    }
                    // The aliases match the _dtIOs column names, so Fill maps by name. UserNo,
                    // UserName and IOState start empty and are filled in by the loop below. The
                    // record time lands in the string DateTime column.
                    SqlDataAdapter sda = new SqlDataAdapter("Select A.HardwareId,'' userNo,'' UserName,A.RecordDateTime DateTime,'' IOState,"
                        + "A.RecordId CardNo,B.HardwareName,A.Limited " + statusForClientele + "From [ClockRecord4Monitoring] A,[Hardware] B "
                        + "Where " + serviceConditionAdded + " A.RecordDateTime>=@RecordDateTime And " + whereAdded + "B.HardwareId=A.HardwareId "
                        + "Order By A.RecordDateTime Desc", connection);
                    // Allows the history query up to 300 seconds.
                    sda.SelectCommand.CommandTimeout = 300;
                    int beforeHour = 48;
                    // 48 h × 60 = 2880 minutes back from now. For example, at 10:00 the rows go
                    // back to 10:00 two days earlier.
                    sda.SelectCommand.Parameters.AddWithValue("@RecordDateTime", DateTimeUtils.SubtractMinutes(DateTime.Now, beforeHour * 60));
                    if (!string.IsNullOrEmpty(serviceConditionAdded))
                    {
                        sda.SelectCommand.Parameters.AddWithValue("@ServiceId", Common.ServiceId);
                    }
                    if (DALUtils.ApplicationUserType == UserType.OperatorType ||
                        DALUtils.ApplicationUserType == UserType.OperatorPlus)
                    {
                        sda.SelectCommand.Parameters.AddWithValue("@UserId", DALUtils.ApplicationUserId);
                    }
                    // The handler is detached during Fill so ChangeGridRowColor does not run once
                    // per added row; it runs once below instead.
                    ios.RowsAdded -= ios_RowsAdded;
                    sda.Fill(_dtIOs);
                    ios.RowsAdded += ios_RowsAdded;
                }

                // Starts a progress display sized to the number of rows. Each enriched row then
                // advances it by one.
                AppUtils.BeginApplicationWork(AppResources.LoadingOldIOsStr, _dtIOs.Rows.Count);
                // Colours all loaded rows in one pass, limited rows pink.
                ChangeGridRowColor();
                UserData userData = null;
                {
                    // With no history, the method returns at once.
                    if (_dtIOs?.Rows.Count == 0) return;
                    // Rows are enriched one by one on the UI thread, which keeps responding
                    // through DoEvents. The loop stops when the filter is removed, the grid
                    // empties, or the IO list is hidden.
                    Invoke(new Action(() =>
                    {
                        if (_dtIOs?.Rows.Count == 0) return;
                        for (int i = 0; i < _dtIOs.Rows.Count; i++)
                        {
                            if (GridLineDataGridView.IsFilterRemoved || ios.Rows.Count == 0 || _dtIOs.Rows.Count == 0 || !IsShowingIos)
                            {
                                break;
                            }
                            // Index 5 is CardNo in the PrepareiosGridView order.
                            var cardNo = (long)_dtIOs.Rows[i][5];
                            // The DateTime column is a string, so the stored value is parsed back
                            // with the table's culture. The display format is applied at the end
                            // of the loop.
                            DateTime cardDateTime = Convert.ToDateTime((_dtIOs.Rows[i][3]).ToString().Trim(), _dtIOs.Locale);
                            var userDataFound = false;
                            IOType ioType = IOType.Unknown;
                            // The user cache is used only in WinKart mode. In the other modes each
                            // row goes back to the user-data source.
                            if (_loadedUsersData.ContainsKey(cardNo) && AppUtils.UserDataConnectionTypeMode == AppUtils.UserDataConnectionMode.WinKartMode)
                            {
                                userData = _loadedUsersData[cardNo];
                                userDataFound = true;
                            }
                            else
                            {
                                // Also asks for the IO type. It stays Unknown when no stored state
                                // is found.
                                userData = LoadCardUserData(cardNo, cardDateTime, true, out ioType, null);
                                // In WinKart mode a known IO type is also stored on the user data.
                                if (AppUtils.UserDataConnectionTypeMode == AppUtils.UserDataConnectionMode.WinKartMode && userData != null && ioType != IOType.Unknown)
                                {
                                    userData.IoType = ioType;
                                }
                            }
                            if (userData != null)
                            {
                                int hardwareId = (int)_dtIOs.Rows[i]["HardwareId"];
                                // Each device's WinKart settings are fetched once and then served
                                // from _loadedWinkartData.
                                DataAccessLayer.Hardware.WinKart winKart = _loadedWinkartData.ContainsKey(hardwareId) ? _loadedWinkartData[hardwareId] : GetWinKartInfo(hardwareId, true);//boolean value indicates to doAddToLoaded
                                // Filtering applies only in WinKart mode, for a group whose
                                // WinKart has filtering active.
                                if (AppUtils.UserDataConnectionTypeMode == AppUtils.UserDataConnectionMode.WinKartMode && winKart != null && winKart.IsActiveFiltering)
                                {
                                    if (!GetHasUserAccessForViewRecord(DALUtils.ApplicationUserId, userData.UserNo?.Replace("\r\n", string.Empty), cardDateTime))
                                    {
                                        // A denied row is masked in place: card 0, number "0", the
                                        // no-access name, unknown state and "------" as the date.
                                        // The continue also skips the date formatting at the end
                                        // of the loop.
                                        _dtIOs.Rows[i]["CardNo"] = (long)0;
                                        _dtIOs.Rows[i][1] = "0";
                                        _dtIOs.Rows[i][2] = AppResources.NoAccessStr;
                                        _dtIOs.Rows[i]["IOState"] = AppResources.UnknownStr;
                                        _dtIOs.Rows[i]["DateTime"] = "------";
                                        continue;
                                    }
                                }
                                // Column 1 is UserNo and column 2 UserName, in the
                                // PrepareiosGridView order.
                                _dtIOs.Rows[i][1] = userData.UserNo?.Replace("\r\n", string.Empty);
                                // For example, name "Ali" with ExData1 "Dept2" gives "Ali -
                                // Dept2".
                                _dtIOs.Rows[i][2] = userData.UserName + (string.IsNullOrEmpty(userData.ExData1) ? string.Empty : " - ") + userData.ExData1;
                                // For a cached user the IO type was not loaded above, so it is
                                // looked up per row here.
                                if (userDataFound && AppUtils.UserDataConnectionTypeMode == AppUtils.UserDataConnectionMode.WinKartMode)
                                {
                                    ioType = GetUserIoType(userData.UserNo?.Replace("\r\n", string.Empty), cardDateTime);
                                }
                                var ioStateStr = string.Empty;
                                // The current thread's UI culture decides which language the
                                // AppResources strings come in.
                                SetCultureInfo();
                                // Types not listed leave the state empty.
                                switch (ioType)
                                {
                                    case IOType.Enter:
                                        ioStateStr = AppResources.EnterStr;
                                        break;
                                    case IOType.Exit:
                                        ioStateStr = AppResources.ExitStr;
                                        break;
                                    case IOType.AtoZCard:
                                        ioStateStr = AppResources.RepeatedCardStr;
                                        break;
                                    case IOType.Mission:
                                        ioStateStr = AppResources.MissionStr;
                                        break;
                                    case IOType.Vacation:
                                        ioStateStr = AppResources.VacationStr;
                                        break;
                                    case IOType.Unknown:
                                        ioStateStr = AppResources.UnknownStr;
                                        break;
                                }
                                // The state is written only for rows with user data; other rows
                                // keep the empty state from the query.
                                _dtIOs.Rows[i]["IOState"] = ioStateStr;
                            }
                            // In Excel mode this overwrites the number, name and state from
                            // PersonItems. In every other case it returns null and changes
                            // nothing.
                            var nUserData = SetPersonItems(i, cardNo, userData);
                            if (nUserData != null)
                            {
                                userData = nUserData;
                            }
                            // The raw value was parsed at the top of the loop. Only now is the
                            // display format written back.
                            _dtIOs.Rows[i][3] = AppUtils.FormatDateTime(cardDateTime, true, true);
                            // Advances the progress display by one row and lets the UI breathe
                            // between rows.
                            AppUtils.DoApplicationProgress(1);
                            Application.DoEvents();
                        }
                    }));
                }
                // Reached after a full run or a break, and closes the progress display.
                AppUtils.EndApplicationWork();

            }
            catch (Exception ex)
            {
                AppUtils.Log("LoadOldIOs() -> " + ex.Message);
            }
            finally
            {
                // Runs on every path, including the early returns and errors.
                IsInLoadIo = false;
            }
        }
        /// <summary>
        /// Colours limited rows pink and gives every other row the captured colour in color. Errors
        /// stop the pass without a message.
        /// </summary>
        private void ChangeGridRowColor()
        {
            try
            {
                // Runs over as many rows as _dtIOs holds and reads each grid row's own Limited
                // cell.
                for (int i = 0; i < _dtIOs.Rows.Count; i++)
                {
                    if (ios.Rows.Count == 0) break;
                    // The first non-limited row seen while color is still White gives its own back
                    // colour to color. Every non-limited row then gets that colour.
                    if (color == Color.White && ios.Rows[i].Cells["Limited"].Value.ToString().Equals("False"))
                        color = ios.Rows[i].DefaultCellStyle.BackColor;
                    
                    // Limited is a boolean column, so its text is "True" or "False".
                    if (ios.Rows[i].Cells["Limited"].Value.ToString().Equals("True"))
                        ios.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    else
                        ios.Rows[i].DefaultCellStyle.BackColor = color;
                }
            }
            catch (Exception ex)
            {
                var mess = ex.Message;
            }
        }
        /// <summary>
        /// In Excel mode, fills row i's number and name from PersonItems, sets its state to unknown
        /// and adds or patches the cached user. It returns the new UserData, or null when this mode
        /// does not apply.
        /// </summary>
        private UserData SetPersonItems(int i, long uId, UserData userData)
        {
            lock (_getPersonItemsLock)
            {
                // Outside Excel mode nothing is changed.
                if (!_hasReadFromExcelFile) return null;

                try
                {
                    // An empty table means there is no row i to write.
                    if (_dtIOs.Rows.Count == 0) return null;
                    int hardwareId = (int)_dtIOs.Rows[i]["HardwareId"];
                    // Sets the application-wide WinKart output flag from this row's device group.
                    // This also changes later GetImageFromWinServicePersonItems and GetWinKartInfo
                    // calls elsewhere.
                    HasWinkartOutput(hardwareId);
                    // Rows from WinKart-enabled groups, or any row once a time-attendance service
                    // is in use, keep their data.
                    if (AppUtils.HasWinkartOutput || _timeAttendanceServiceManager != null)
                    {
                        return null;
                    }
                    SetCultureInfo();
                    // PersonItems has no IO state, so the state is shown as unknown.
                    _dtIOs.Rows[i]["IOState"] = AppResources.UnknownStr;
                    var fullName = string.Empty;
                    // An error before the new UserData below is built makes the catch return the
                    // incoming userData unchanged.
                    var imgBt = GetImageFromWinServicePersonItems(uId, out fullName);
                    userData = new UserData();
                    userData.UserName = fullName;
                    userData.UserNo = uId.ToString();
                    if (imgBt != null && imgBt.Length != 0)
                    {
                        byte[] pic = imgBt;
                        if (pic != null && pic.Length != 0)
                        {
                            using (var mStream = new MemoryStream())
                            {
                                mStream.Write(pic, 0, pic.Length);
                                mStream.Position = 0;
                                Image img = Image.FromStream(mStream);
                                userData.UserImage = img;
                            }
                        }
                    }
                    // A key that is not found gives a default pair whose Key is 0. Key 0 therefore
                    // means not cached, including for card 0 itself.
                    var item = _loadedUsersData.FirstOrDefault(n => n.Key == uId);
                    // A new card is cached with the PersonItems data.
                    if (item.Key == 0)
                    {
                        _loadedUsersData.Add(uId, userData);
                    }
                    else if (imgBt != null)
                    {
                        if (item.Value?.UserImage == null)
                        {
                            _loadedUsersData[item.Key].UserImage = userData.UserImage;
                            _loadedUsersData[item.Key].UserName = fullName;
                        }
                    }
                    // Guards against the table having shrunk before this write.
                    if (i < _dtIOs.Rows.Count)
                    {
                        _dtIOs.Rows[i][1] = userData.UserNo?.Replace("\r\n", string.Empty);
                        _dtIOs.Rows[i][2] = userData.UserName + (string.IsNullOrEmpty(userData.ExData1) ? string.Empty : " - ") + userData.ExData1;
                    }
                }
                catch (Exception e)
                {
                    var message = e.Message;
                }
                // Returns the incoming userData on an error and the PersonItems-based object
                // otherwise.
                return userData;
            }
        }
        /// <summary>
        /// Sets AppUtils.HasWinkartOutput from the WinKart of the device's group: its IsActive
        /// value, or false when the group has none.
        /// </summary>
        private void HasWinkartOutput(int hardwareId)
        {
            using (var brirariaDb = DALUtils.CreateNewEOSDB(false))
            {
                // A hardware id not in the database throws here; callers catch it.
                int groupId = brirariaDb.GetHardware(hardwareId).HardwareGroupId;
                var winKart = brirariaDb.GetWinKart(groupId);
                if (winKart != null)
                {
                    AppUtils.HasWinkartOutput = winKart.IsActive;
                }
                else
                {
                    AppUtils.HasWinkartOutput = false;
                }
            }
        }
        /// <summary>
        /// Database-wide WinKart output check, used by LoadCardUserData in WinKart mode.
        /// </summary>
        private bool HasWinkartOutput()
        {
            using (var brirariaDb = DALUtils.CreateNewEOSDB(false))
            {
                return brirariaDb.HasWinkartOutput();
            }
        }
        /// <summary>
        /// Turns stored image bytes into an Image. Null or empty input, or bytes that are not an
        /// image, give null.
        /// </summary>
        public Image ByteArrayToImage(byte[] byteArrayIn)
        {
            if (byteArrayIn == null || byteArrayIn.Length == 0) return null;
            try
            {
                using (MemoryStream ms = new MemoryStream(byteArrayIn))
                {
                    return Image.FromStream(ms);
                }
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// Sets this thread's UI culture from the Language setting, which decides the language of
        /// the AppResources strings.
        /// </summary>
        private void SetCultureInfo()
        {
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Default.Language);
            }
            catch (Exception)
            {
                // An invalid culture name falls back to the thread's formatting culture.
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            }
        }
        /// <summary>
        /// Applies the panel state. Collapsed cancels the monitor's record work; expanded restores
        /// tabs and the clocks pane and reloads history.
        /// </summary>
        private void ShowMonitoring()
        {
            try
            {
                // Collapsed: the main ribbon is restored and the monitor's pending record list is
                // dropped.
                if (splitContainer1.Panel1Collapsed)
                {
                    ((FrmMain)MdiParent).MinimizeRibbonMain(false);
                    WinServiceHardwareMonitorControl?.ClearRecordItemsList();
                    if (WinServiceHardwareMonitorControl != null)
                    {
                        // IsCancel tells the monitor to stop its record work while the IO list is
                        // hidden. The expanded branch clears it again.
                        WinServiceHardwareMonitorControl.IsCancel = true;
                    }
                    IsInLoadIo = false;
                }
                else
                {
                    if (WinServiceHardwareMonitorControl != null)
                    {
                        WinServiceHardwareMonitorControl.IsCancel = false;
                    }
                    // Disabled tabs are removed, and no member of this class adds them back.
                    if (!Settings.Default.DMShowDetail)
                    {
                        tabControl1.TabPages.Remove(DetailViewTabPage);
                    }
                    if (!Settings.Default.DMShowThumbnails)
                    {
                        tabControl1.TabPages.Remove(ThumbnailViewTabPage);
                    }
                    // Restores the last active tab saved by TabControl1SelectedIndexChanged, if
                    // that tab still exists.
                    var activeTabIdx = Settings.Default.DMActiveTabIdx;
                    if (activeTabIdx == 0 && tabControl1.TabPages.Contains(DetailViewTabPage))
                    {
                        tabControl1.SelectedTab = DetailViewTabPage;
                    }
                    else if (activeTabIdx == 1 && tabControl1.TabPages.Contains(ThumbnailViewTabPage))
                    {
                        tabControl1.SelectedTab = ThumbnailViewTabPage;
                    }
                    if (Settings.Default.DMShowClocks)
                    {
                        // Leaves 80 pixels at the bottom for the device clocks pane.
                        splitContainer1.SplitterDistance = splitContainer1.Height - 80;
                        splitContainer1.Panel2Collapsed = false;
                    }
                    else
                    {
                        splitContainer1.Panel2Collapsed = true;
                    }
                    // Runs only when expanded, and reloads history subject to the IsFilterRemoved
                    // rule.
                    LoadOldIOs();
                }
            }
            catch (Exception ex)
            {
                AppUtils.Log("ShowMonitoring() -> " + ex.Message);
            }
        }
        /// <summary>
        /// Asks the user-data database for a person's IO type at a given time. 1 means enter, 2
        /// exit, and anything else, no row or an error gives Unknown.
        /// </summary>
        private BrirariaClocks.IOType GetUserIoType(string perNo, DateTime cardDateTime)
        {
            // Without a user-data connection string, no query is made.
            if (string.IsNullOrEmpty(AppUtils.UserDataConnectionString))
            {
                return BrirariaClocks.IOType.Unknown;
            }
            // The stored procedure takes both the exact time and the Persian date string.
            var cardSolarDate = DateTimeUtils.ToPersianDateString(cardDateTime);
            try
            {
                using (SqlConnection connection = new SqlConnection(AppUtils.UserDataConnectionString))
                {
                    SqlDataAdapter sdaContainer = new SqlDataAdapter("[dbo].[GetUserIOType]", connection);
                    sdaContainer.SelectCommand.CommandType = CommandType.StoredProcedure;
                    sdaContainer.SelectCommand.CommandTimeout = 0;
                    sdaContainer.SelectCommand.Parameters.AddWithValue("@PerNo", perNo);
                    sdaContainer.SelectCommand.Parameters.AddWithValue("@CardDateTime", cardDateTime);
                    sdaContainer.SelectCommand.Parameters.AddWithValue("@CardSolarDate", cardSolarDate);
                    DataSet ds = new DataSet();
                    sdaContainer.Fill(ds);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // IO_Type must be an int column; any other type throws, and the catch
                        // turns that into Unknown.
                        if ((int)ds.Tables[0].Rows[0]["IO_Type"] == 1)
                        {
                            return BrirariaClocks.IOType.Enter;
                        }
                        else if ((int)ds.Tables[0].Rows[0]["IO_Type"] == 2)
                        {
                            return BrirariaClocks.IOType.Exit;
                        }
                        else
                        {
                            return BrirariaClocks.IOType.Unknown;
                        }
                    }
                    else
                    {
                        return BrirariaClocks.IOType.Unknown;
                    }
                }
            }
            catch
            {
                return BrirariaClocks.IOType.Unknown;
            }
        }
        /// <summary>
        /// Loads a user for a card from the configured source. Service mode goes to
        /// LoadCardUserDataFromService; WinKart output goes to the GetUserData stored procedure.
        /// The result is cached, and the IO type is loaded on request.
        /// </summary>
        private UserData LoadCardUserData(long cardNo, DateTime cardDateTime, bool loadIoType, out IOType ioType, UserData oldUserData)
        {
            ioType = IOType.Unknown;
            // Service mode bypasses the WinKart check and the stored procedures completely.
            if (AppUtils.UserDataConnectionTypeMode == AppUtils.UserDataConnectionMode.ServiceMode)
            {
                return LoadCardUserDataFromService(cardNo, cardDateTime, loadIoType, out ioType, oldUserData);
            }
            // In WinKart mode the output flag is read from the database on every call.
            if (AppUtils.UserDataConnectionTypeMode == AppUtils.UserDataConnectionMode.WinKartMode)
            {
                _hasWinkartOutput = HasWinkartOutput();
            }
            // In any other mode the flag keeps its last value, false at start, so such calls
            // return null.
            if (!_hasWinkartOutput)
            {
                return null;
            }
            bool.TryParse(Settings.Default.HasWinkart1400Compatibility, out bool hasWinkart1400);
            // The solar date is passed alongside the exact time, as in the other stored procedure
            // calls.
            var cardSolarDate = DateTimeUtils.ToPersianDateString(cardDateTime);
            try
            {
                // Without a user-data connection string, no query is made.
                if (string.IsNullOrEmpty(AppUtils.UserDataConnectionString))
                {
                    return null;
                }
                using (SqlConnection connection = new SqlConnection(AppUtils.UserDataConnectionString))
                {
                    // GetUserData looks the card up by number, time and solar date. An empty first
                    // result table means an unknown card and gives null.
                    SqlDataAdapter sdaContainer = new SqlDataAdapter("[dbo].[GetUserData]", connection);
                    sdaContainer.SelectCommand.CommandType = CommandType.StoredProcedure;
                    sdaContainer.SelectCommand.CommandTimeout = 0;
                    sdaContainer.SelectCommand.Parameters.AddWithValue("@CardNumber", cardNo);
                    sdaContainer.SelectCommand.Parameters.AddWithValue("@CardDateTime", cardDateTime);
                    sdaContainer.SelectCommand.Parameters.AddWithValue("@CardSolarDate", cardSolarDate);
                    DataSet ds = new DataSet();
                    sdaContainer.Fill(ds);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // A passed-in oldUserData is updated in place. Its number and name are
                        // kept; only ExData1, JobEndDate, the photo and LastDataRead are
                        // refreshed.
                        var userData = oldUserData ??
                                       new UserData
                                       {
                                           UserNo = ds.Tables[0].Rows[0]["UserNo"].ToString(),
                                           UserName = ds.Tables[0].Rows[0]["UserName"].ToString()
                                       };
                        // Optional columns are read only when the procedure returns them.
                        if (ds.Tables[0].Columns.Contains("ExData1"))
                        {
                            userData.ExData1 = ds.Tables[0].Rows[0]["ExData1"].ToString();
                        }
                        // An empty end date leaves JobEndDate as it was, and an unparsable one
                        // sets it to null.
                        if (ds.Tables[0].Columns.Contains("JobEndDate"))
                        {
                            var jobEndDateStr = ds.Tables[0].Rows[0]["JobEndDate"].ToString().Trim();
                            if (!String.IsNullOrEmpty(jobEndDateStr))
                            {
                                try
                                {
                                    // The stored Persian date is read as midnight of that day.
                                    userData.JobEndDate = DateTimeUtils.PersianToDateTime(jobEndDateStr, "00:00");
                                }
                                catch (Exception)
                                {
                                    userData.JobEndDate = null;
                                }
                            }
                        }
                        try
                        {
                            // A null photo keeps any image already on the object, and any other
                            // failure clears it.
                            var o = ds.Tables[0].Rows[0]["UserPic"];
                            if (o != DBNull.Value)
                            {
                                byte[] pic = (byte[])o;
                                if (pic != null && pic.Length != 0)
                                {
                                    using (var mStream = new MemoryStream())
                                    {
                                        mStream.Write(pic, 0, pic.Length);
                                        mStream.Position = 0;
                                        Image img = Image.FromStream(mStream);
                                        userData.UserImage = img;
                                    }
                                }
                            }
                        }
                        catch
                        {
                            userData.UserImage = null;
                        }
                        // Marks the data fresh. The GetRecord handler reloads entries whose
                        // Minutes difference from this time exceeds 2.
                        userData.LastDataRead = DateTime.Now;
                        // Only new objects are cached. An update of oldUserData already changes
                        // the cached object itself.
                        if (oldUserData == null)
                        {
                            lock (_lockDataSource)
                            {
                                try
                                {
                                    _loadedUsersData.Add(cardNo, userData);
                                }
                                catch { }
                            }
                        }
                        // The IO type query reuses the same adapter with the personnel number from
                        // the first result.
                        if (loadIoType)
                        {
                            try
                            {
                                // GetUserIOType keys on the personnel number, not on the card.
                                sdaContainer.SelectCommand.CommandText = "[dbo].[GetUserIOType]";
                                sdaContainer.SelectCommand.Parameters.Clear();
                                sdaContainer.SelectCommand.Parameters.AddWithValue("@PerNo", userData.UserNo?.Replace("\r\n", string.Empty));
                                sdaContainer.SelectCommand.Parameters.AddWithValue("@CardDateTime", cardDateTime);
                                sdaContainer.SelectCommand.Parameters.AddWithValue("@CardSolarDate", cardSolarDate);
                                // Clears the rows of the first result so the second Fill starts
                                // empty.
                                ds.Clear();
                                sdaContainer.Fill(ds);
                                // 1 gives Enter and 2 gives Exit. Any other value, or a failed
                                // query, leaves ioType Unknown.
                                if (ds != null && ds.Tables[0].Rows.Count > 0)
                                {
                                    if ((int)ds.Tables[0].Rows[0]["IO_Type"] == 1)
                                    {
                                        ioType = IOType.Enter;
                                    }
                                    else if ((int)ds.Tables[0].Rows[0]["IO_Type"] == 2)
                                    {
                                        ioType = IOType.Exit;
                                    }
                                }
                            }
                            catch (Exception ex11)
                            {
                                var msg = ex11.Message;
                            }
                        }
                        return userData;
                    }
                    return null;
                }
            }
            catch (Exception ex)
            {
                var s = ex.Message;
                AppUtils.Log("LoadCardUserData :" + s);
                return null;
            }
        }
        /// <summary>
        /// Entity Framework lookup of a person's full name and image by PersonCode. It returns null
        /// when WinKart output is on, when the person is missing, or on any error.
        /// </summary>
        private byte[] GetImageFromWinServicePersonItems1(long personCode, out string fullName)
        {
            fullName = string.Empty;
            if (AppUtils.HasWinkartOutput) return null;
            try
            {
                using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB(false))
                {
                    personCode.ToString();
                    var pi = (from n in brirariaDB.PersonItems
                              where n.PersonCode == personCode
                              select n).FirstOrDefault();
                    if (pi != null)
                    {
                        fullName = pi.FirstName + " " + pi.LastName;
                        return pi.PersonImage;
                    }
                }
            }
            catch (Exception e)
            {
                var message = e.Message;
            }
            return null;
        }
        /// <summary>
        /// Runs the reader up to five times, 500 ms apart. It returns null after five failures or
        /// for a null command.
        /// </summary>
        private SqlDataReader ExecuteReader(SqlCommand command)
        {
            if (command == null) return null;
            int i = 0;
            SqlDataReader r = null;
            // The break after a success leaves i below 5; five failures leave i at 5.
            for (i = 0; i < 5; i++)
            {
                try
                {
                    r = command.ExecuteReader();
                }
                catch (Exception)
                {
                    System.Threading.Thread.Sleep(500);
                    continue;
                }
                break;
            }
            // For example, three failures then a success leave i at 3 and return the reader.
            if (i >= 5)
            {
                return null;
            }
            return r;
        }
        /// <summary>
        /// Runs the command up to repeatCount times, 500 ms apart. The return value is the rows
        /// affected on success, or 0 when every attempt fails, so 0 rows affected and total failure
        /// cannot be told apart.
        /// </summary>
        private int ExecuteNonQueryCommand(SqlCommand command, int repeatCount = 5)
        {
            if (command == null) return 0;
            int i = 0;
            int countAffected = 0;
            for (i = 0; i < repeatCount; i++)
            {
                try
                {
                    countAffected = command.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    System.Threading.Thread.Sleep(500);
                    continue;
                }
                break;
            }
            return countAffected;
        }
        /// <summary>
        /// Reads a person's full name and image from PersonItems by PersonCode through plain
        /// ADO.NET. It returns null and an empty name when WinKart output is on, and null on any
        /// error.
        /// </summary>
        private byte[] GetImageFromWinServicePersonItems(long personCode, out string fullName)
        {
            fullName = string.Empty;
            // With WinKart output on, names come from the WinKart stored procedures instead.
            if (AppUtils.HasWinkartOutput)
                return null;

            byte[] image = null;

            try
            {
                using (SqlConnection connection = new SqlConnection(AppUtils.ApplicationConnectionStr))
                {
                    connection.Open();

                    // TOP 1 means a duplicated PersonCode yields whichever row the server returns
                    // first.
                    using (SqlCommand command = new SqlCommand("SELECT TOP 1 FirstName, LastName, PersonImage\r\n                             FROM PersonItems\r\n                             WHERE PersonCode = @PersonCode", connection))
                    {
                        // Allows the query up to 300 seconds.
                        command.CommandTimeout = 300;
                        command.Parameters.AddWithValue("@PersonCode", personCode);
                        using (SqlDataReader reader = ExecuteReader(command))
                        {
                            // After five failed attempts in ExecuteReader, the method gives up
                            // with no name.
                            if (reader == null) return null;
                            // An unknown person leaves the name empty and the image null.
                            if (reader.Read())
                            {
                                string firstName = reader["FirstName"] != DBNull.Value ? reader["FirstName"].ToString() : string.Empty;
                                string lastName = reader["LastName"] != DBNull.Value ? reader["LastName"].ToString() : string.Empty;
                                // A missing part becomes empty, so a person with neither name gets
                                // a single space.
                                fullName = firstName + " " + lastName;
                                if (reader["PersonImage"] != DBNull.Value)
                                {
                                    image = (byte[])reader["PersonImage"];
                                }
                            }
                        }
                    }
                    if (connection != null)
                    {
                        connection.Close();
                    }
                    connection?.Dispose();
                }
            }
            catch (SqlException sqlEx)
            {
                AppUtils.Log("Error retrieving person information from database: " + sqlEx.Message);
            }
            catch (Exception ex)
            {
                AppUtils.Log("Error: " + ex.Message);
            }
            // Null when the person has no image, even if a name was found.
            return image;
        }
        /// <summary>
        /// Wrapper that never returns null: with no user found it returns a UserData carrying the
        /// old photo, name and number, or empty strings.
        /// </summary>
        private UserData LoadCardUserData(long cardNo, DateTime cardDateTime, UserData oldUserData)
        {
            var userData = LoadCardUserData(cardNo, cardDateTime, true, out IOType ioType, oldUserData);
            // In WinKart mode a known IO type is stored on the result. In service mode the service
            // has already set it.
            if (AppUtils.UserDataConnectionTypeMode == AppUtils.UserDataConnectionMode.WinKartMode && userData != null && ioType != IOType.Unknown)
            {
                userData.IoType = ioType;
            }
            // The fallback copies the values into a new object, so oldUserData itself is not
            // changed in this case.
            return userData ?? new UserData()
                                {
                                    UserImage = oldUserData?.UserImage ?? null,
                                    UserName = oldUserData?.UserName ?? string.Empty,
                                    UserNo = oldUserData?.UserNo ?? string.Empty
                                };
        }
        /// <summary>
        /// Gets a user from the time-attendance service, merges it into oldUserData when given,
        /// updates the cache and can mark a repeated state as an A-to-Z card.
        /// </summary>
        private UserData LoadCardUserDataFromService(long cardNo, DateTime cardDateTime, bool loadIoType, out IOType ioType, UserData oldUserData)
        {
            ioType = IOType.Unknown;
            try
            {
                var userName = AppUtils.UserDataServiceUserName;
                var password = AppUtils.UserDataServicePassword;
                // Settings credentials win; the local ETS user name is used only when the settings
                // give none.
                if (string.IsNullOrWhiteSpace(userName) && !string.IsNullOrWhiteSpace(Common.EtsLocalUserName))
                {
                    userName = Common.EtsLocalUserName;
                }
                if (string.IsNullOrWhiteSpace(password) && !string.IsNullOrWhiteSpace(Common.EtsLocalPassword))
                {
                    // The stored local password is encrypted and is decrypted with a key that
                    // includes Common.EtsLocalUserName.
                    password = Crypto.RijndaelDecrypt(Common.EtsLocalPassword, "BRIRARIA.HardwareManager" + Common.EtsLocalUserName);
                }
                // The manager is built once with the endpoint and credentials of that moment.
                // Later changes to them do not reach it while this form lives.
                if (_timeAttendanceServiceManager == null)
                {
                    _timeAttendanceServiceManager = new TimeAttendanceServiceManager(AppUtils.UserDataServiceEndPointIp, AppUtils.UserDataServicePort, userName, password);
                }
                // The lookup uses the configured default region together with card and time.
                var userData = _timeAttendanceServiceManager.GetUserData(Settings.Default.DefaultRegionId, cardNo, cardDateTime);
                // The service knowing nothing of the card gives null, and the caller's fallback
                // takes over.
                if (userData == null) return null;
                // Merging fills only the fields that oldUserData is missing; values it already has
                // stay.
                if (oldUserData != null)
                {
                    if (oldUserData.UserNo == null && userData?.UserNo != null)
                    {
                        oldUserData.UserNo = userData.UserNo.Replace("\r\n", string.Empty);
                    }
                    if (oldUserData.UserName == null && userData?.UserName != null)
                    {
                        oldUserData.UserName = userData.UserName;
                    }
                    if (oldUserData.UserImage == null)
                    {
                        if (userData?.UserImage != null)
                        {
                            oldUserData.UserImage = userData.UserImage;
                        }
                    }
                    // A known IO type on the old object is kept.
                    if (oldUserData.IoType == IOType.Unknown && userData != null)
                    {
                        oldUserData.IoType = userData.IoType;
                    }
                }
                // With no old object, a new one is built from the service result, with line breaks
                // stripped from the number.
                var uData = oldUserData ?? new UserData()
                {
                    UserNo = userData.UserNo?.Replace("\r\n", string.Empty),
                    UserName = userData.UserName,
                    UserImage = userData.UserImage,
                    IoType = userData.IoType
                };
                // ExData1 and JobEndDate always take the service's values, even when an old object
                // is given.
                uData.ExData1 = userData.ExData1;
                uData.JobEndDate = userData.JobEndDate;
                // Resets the staleness clock the GetRecord handler checks.
                uData.LastDataRead = DateTime.Now;
                // With an empty cache the entry is added directly. Add on an existing key throws,
                // and the outer catch then logs and returns null.
                if (_loadedUsersData?.Count == 0 || AppUtils.UserDataConnectionTypeMode == AppUtils.UserDataConnectionMode.WinKartMode)
                {
                    _loadedUsersData.Add(cardNo, uData);
                }
                else
                {
                    try
                    {
                        // For a cached card the entry is replaced if a number is known; an
                        // uncached card is added under the same condition.
                        if (_loadedUsersData != null && _loadedUsersData.TryGetValue(cardNo, out UserData itemKey))
                        {
                            // The same known state as the cached entry marks the service result as
                            // AtoZCard. With loadIoType set, the caller then gets AtoZCard back,
                            // and LoadOldIOs shows it as a repeated card. For example, cached
                            // Enter followed by Enter.
                            if (uData.IoType != IOType.Unknown && _loadedUsersData[cardNo].IoType == uData.IoType)
                            {
                                userData.IoType = IOType.AtoZCard;
                            }
                            if (uData != null && uData.UserNo != null)
                            {
                                _loadedUsersData[cardNo] = uData;
                            }
                        }
                        else if (uData != null && uData.UserNo != null)
                        {
                            _loadedUsersData.Add(cardNo, uData);
                        }
                    }
                    catch (Exception ex12)
                    {
                        var msg = ex12.Message;
                    }
                }
                // The returned type comes from the service result, including the AtoZCard mark set
                // above.
                if (loadIoType)
                {
                    ioType = userData.IoType;
                }
                return uData;
            }
            catch (Exception ex)
            {
                var s = ex.Message;
                AppUtils.Log("LoadCardUserDataFromService error : " + s);
                return null;
            }
        }
        /// <summary>
        /// Loads the picture stored with a record, matched by device, card and exact timestamp. It
        /// returns null when there is none or on any error.
        /// </summary>
        private Image LoadUserIoImage(int hardwareId, long cardNo, DateTime cardDateTime)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(AppUtils.ApplicationConnectionStr))
                {
                    // Joins ClockRecord to SrvIOPics across two databases, by the record's
                    // ClockRecordId.
                    var command = "Select B.Pic From EOSDB..ClockRecord A, BRIRARIAPics..SrvIOPics B "
                               + " Where A.HardwareId=@HardwareId And A.RecordId=@RecordId And A.RecordDateTime=@RecordDateTime And B.Id=A.ClockRecordId";
                    SqlDataAdapter sda = new SqlDataAdapter(command, connection);
                    sda.SelectCommand.CommandTimeout = 300;
                    sda.SelectCommand.Parameters.AddWithValue("@HardwareId", hardwareId);
                    sda.SelectCommand.Parameters.AddWithValue("@RecordId", cardNo);
                    sda.SelectCommand.Parameters.AddWithValue("@RecordDateTime", cardDateTime);
                    DataSet ds = new DataSet();
                    sda.Fill(ds);
                    // Only the first matching row is used.
                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        try
                        {
                            // A null Pic makes this cast throw, and the inner catch returns null.
                            byte[] pic = (byte[])ds.Tables[0].Rows[0]["Pic"];
                            if (pic != null && pic.Length != 0)
                            {
                                using (var mStream = new MemoryStream())
                                {
                                    mStream.Write(pic, 0, pic.Length);
                                    mStream.Position = 0;
                                    return Image.FromStream(mStream);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            return null;
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                AppUtils.Log("image error Error :" + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Copies image and tooltip from one picture box to another on the UI thread. It is used to
        /// shift the photo strip.
        /// </summary>
        private void SetUserPicImage(PictureBox source, PictureBox dest)
        {
            try
            {
                if (dest.InvokeRequired)
                {
                    BeginInvoke(new Action(() =>
                    {
                        dest.Image = null;
                        dest.Invalidate();
                        dest.Image = source.Image;
                        toolTip1.SetToolTip(dest, toolTip1.GetToolTip(source));
                    }));
                }
                else
                {
                    dest.Image = null;
                    dest.Invalidate();
                    dest.Image = source.Image;
                    toolTip1.SetToolTip(dest, toolTip1.GetToolTip(source));
                }
            }
            catch (Exception)
            {
                dest.Image = null;
                dest.Invalidate();
            }
        }
        /// <summary>
        /// Writes a record into a tile: device, a caption built from fragments the user is allowed
        /// to see, the end-of-job date and the person and record images.
        /// </summary>
        private void SetUserInfoControlProps(UserInfoControl userInfoControl, string cardNo, string ioDateTime,
                                string hardwareName, int hardwareId, string ioTypeStr, UserData userData)
        {
            try
            {
                var hasDateTimePerm = true;
                var hasIoStatePerm = true;
                var hasUserNamePerm = true;
                var hasHardwareNamePerm = true;
                var hasPersonelCodePerm = true;
                var hasCardNumberPerm = true;
                var hasPersonImagePerm = true;
                var hasFingerPrintImagePerm = true;
                // Only plain operators are limited by thumbnail permissions. OperatorPlus and
                // admins see every part.
                if (DALUtils.ApplicationUserType == UserType.OperatorType)
                {
                    hasDateTimePerm = User.HasServicePermission(DALUtils.ApplicationUserServicePerms, (int)ServicePermissionCode.ThumbIO_DateTime);
                    hasIoStatePerm = User.HasServicePermission(DALUtils.ApplicationUserServicePerms, (int)ServicePermissionCode.ThumbIO_IOState);
                    hasUserNamePerm = User.HasServicePermission(DALUtils.ApplicationUserServicePerms, (int)ServicePermissionCode.ThumbIO_UserName);
                    hasHardwareNamePerm = User.HasServicePermission(DALUtils.ApplicationUserServicePerms, (int)ServicePermissionCode.ThumbIO_HardwareName);
                    hasPersonelCodePerm = User.HasServicePermission(DALUtils.ApplicationUserServicePerms, (int)ServicePermissionCode.ThumbIO_PersonelNo);
                    hasCardNumberPerm = User.HasServicePermission(DALUtils.ApplicationUserServicePerms, (int)ServicePermissionCode.ThumbIO_CardNumber);
                    hasPersonImagePerm = User.HasServicePermission(DALUtils.ApplicationUserServicePerms, (int)ServicePermissionCode.ThumbIO_Image);
                    hasFingerPrintImagePerm = User.HasServicePermission(DALUtils.ApplicationUserServicePerms, (int)ServicePermissionCode.ThumbIO_FingerPrint);
                }
                // The tile keeps the device id and name so a double-click can open that device's
                // window.
                userInfoControl.HardwareId = hardwareId;
                userInfoControl.HardwareName = hardwareName;
                var cv = string.Empty;

                // Picks colour-table entry 3 (RTF \cf3) for entries and 4 for exits by searching
                // for the localized word. For example, EnterStr followed by MissionStr still
                // counts as an entry.
                if (ioTypeStr.IndexOf(AppResources.EnterStr, StringComparison.Ordinal) >= 0)
                    cv = @"\cf3";
                else if (ioTypeStr.IndexOf(AppResources.ExitStr, StringComparison.Ordinal) >= 0)
                    cv = @"\cf4";

                string rtl = string.Empty, rtl2 = string.Empty;
                // Right-to-left tiles get the RTF \rtlch marker around the date part.
                if (userInfoControl.RightToLeft == RightToLeft.Yes)
                {
                    rtl = @"\rtlch";
                    rtl2 = @"\rtlch";
                }
                // Reads the application setting from the database on every call; the date is shown
                // only when UserInfoInIoPicWin is above 0.
                var hasUserInfo = HasUserInfo();
                string userNm = string.Empty;
                if ((userData != null) && hasUserNamePerm)
                {
                    userNm = "نام و نام خانوادگی: " + userData.UserName + "،";
                }
                string ioTp = string.Empty;
                // An unknown state is left out of the caption.
                if (!ioTypeStr.Equals(AppResources.UnknownStr) && hasIoStatePerm)
                {
                    ioTp = "وضعبت تردد: " + ioTypeStr + "،";
                }
                string userNo = string.Empty;
                if ((userData != null) && hasPersonelCodePerm)
                {
                    userNo = "کد پرسنل: " + "\\cf0 " + userData.UserNo?.Replace("\r\n", string.Empty) + "،";
                }
                string dt = string.Empty;
                // The card fragment needs no user data, so it shows even for unknown cards.
                if (hasUserInfo && hasDateTimePerm)
                {
                    dt = "تاریخ و ساعت: " + ioDateTime + "،";
                }
                string card = string.Empty;
                if (hasCardNumberPerm)
                {
                    card = "کارت: " + "\\cf0 " + cardNo + "،";
                }
                string hrdwr = string.Empty;
                if (hasHardwareNamePerm)
                {
                    hrdwr = "نام دستگاه: " + "\\b0\\cf0 " + hardwareName + "،";
                }
                // Fragments are joined in a fixed order with RTF colour and bold switches. ExData1
                // is written in bold with colour-table entry 2, and a denied fragment contributes
                // an empty string.
                var addedInfo = userNo + " " + card + " " + userNm + " " + rtl + "\\cf0" + dt + " " + rtl2
                                                                        + " " + cv + " " + ioTp + " " + "\\cf2\\b "
                                                                        + ((userData != null) ? userData.ExData1 : string.Empty) + " " + hrdwr;
                userInfoControl.Caption = addedInfo;
                // The end-of-job date is passed only when the check is enabled and the user has
                // one.
                if (Settings.Default.DMCheckUserEndJobDate && userData != null)
                {
                    if (userData.JobEndDate != null)
                        userInfoControl.EndJobDate = userData.JobEndDate.Value;
                }
                // Images are cleared and the tile invalidated before the new ones are set. The
                // person photo respects the image permission, and the record picture the
                // fingerprint permission.
                if (userData != null)
                {
                    userInfoControl.SubImage = null;
                    userInfoControl.Image = null;
                    userInfoControl.Invalidate();
                    userInfoControl.Image = hasPersonImagePerm ? userData.UserImage : null;
                    // The record picture is replaced only when this record has one.
                    if (userData.IoImage != null)
                    {
                        userInfoControl.SubImage = null;
                        userInfoControl.Invalidate();
                        userInfoControl.SubImage = hasFingerPrintImagePerm ? userData.IoImage : null;
                    }
                }
                else
                {
                    // Unknown users clear both images.
                    userInfoControl.Image = null;
                    userInfoControl.SubImage = null;
                    userInfoControl.Invalidate();
                }
            }
            catch (Exception ex)
            {
                AppUtils.Log("SetUserInfoControlProps() -> " + ex.Message);
            }
        }
        /// <summary>
        /// Writes the record into the next tile, marks only that tile active and advances the index
        /// round robin.
        /// </summary>
        private void AddToThumbnailView(DataRow row, UserData userData)
        {
            try
            {
                // Masked rows still have a card number (0), so they are shown too. A null card
                // ends here.
                if (row == null || row.IsNull("CardNo")) return;
                lock (_visibleUserInfoControlsLock)
                {
                    // Deactivating every tile first leaves only the newly written tile active.
                    foreach (UserInfoControl userInfoControl in _visibleUserInfoControls)
                    {
                        userInfoControl.Deactive();
                    }
                    // An index above the tile count is pulled back to the last tile.
                    if (_currentUserInfoControlIndex > _visibleUserInfoControls.Count)
                    {
                        _currentUserInfoControlIndex = _visibleUserInfoControls.Count - 1;
                    }
                    // Values come from the finished grid row, so the tile shows the same text as
                    // the grid.
                    SetUserInfoControlProps(_visibleUserInfoControls[_currentUserInfoControlIndex],
                        row["CardNo"].ToString(), row["DateTime"].ToString(), row["HardwareName"].ToString(),
                        (int)row["HardwareId"], row["IOState"].ToString(), userData);
                    _visibleUserInfoControls[_currentUserInfoControlIndex].Active();
                    // For example, with 4 tiles, index 3 is written, becomes 4 and wraps to 0.
                    _currentUserInfoControlIndex++;
                    if (_currentUserInfoControlIndex >= _visibleUserInfoControls.Count)
                    {
                        _currentUserInfoControlIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppUtils.Log("AddToThumbnailView() -> " + ex.Message);
            }
        }
        /// <summary>
        /// Resizes the tile list to the saved count, rounded up to an even number, and lays the
        /// tiles out in one or two equal rows.
        /// </summary>
        private void PrepareUserInfoControls()
        {
            try
            {
                lock (_visibleUserInfoControlsLock)
                {
                    // Layout is suspended while tiles are removed and re-added, and resumed once
                    // in the finally block.
                    ControlsTableLayoutPanel.SuspendLayout();
                    try
                    {
                        try
                        {
                            int userInfoControlCount = Settings.Default.ThumbnailViewCount;
                            //If count is odd, do increase it
                            if ((userInfoControlCount % 2) != 0)
                            {
                                userInfoControlCount++;
                            }
                            // Existing tiles are reused, and only missing ones are created and
                            // given the double-click handler.
                            if (_visibleUserInfoControls.Count < userInfoControlCount)
                            {
                                while (_visibleUserInfoControls.Count < userInfoControlCount)
                                {
                                    UserInfoControl userInfoControl = new UserInfoControl();
                                    userInfoControl.OnDbClick += UserInfoControlOnDbClick;
                                    _visibleUserInfoControls.Add(userInfoControl);
                                }
                            }
                            else if (_visibleUserInfoControls.Count > userInfoControlCount)
                            {
                                // Extra tiles are dropped from the end of the list.
                                while (_visibleUserInfoControls.Count > userInfoControlCount)
                                {
                                    _visibleUserInfoControls.RemoveAt(_visibleUserInfoControls.Count - 1);
                                }
                            }
                            // All tiles are removed and then re-added in order below.
                            ControlsTableLayoutPanel.Controls.Clear();
                            // More than 2 tiles use 2 rows of count / 2 columns, and 2 tiles use 1
                            // row of 2. For example, 6 tiles give 2 × 3, with rows at 50% and
                            // columns at 100 / 3 = 33% (integer division).
                            ControlsTableLayoutPanel.RowCount = _visibleUserInfoControls.Count > 2 ? 2 : 1;
                            ControlsTableLayoutPanel.ColumnCount = _visibleUserInfoControls.Count > 2 ? _visibleUserInfoControls.Count / 2 : 2;
                            //پر کردن ردیف ها
                            //تعریف تعداد سطر
                            var rowPercent = 100 / ControlsTableLayoutPanel.RowCount;
                            // Old styles are cleared so the row and column percentages always
                            // match the new counts.
                            this.ControlsTableLayoutPanel.RowStyles.Clear();
                            for (var i = 0; i < ControlsTableLayoutPanel.RowCount; i++)
                            {
                                ControlsTableLayoutPanel.RowStyles.Add(
                                    new RowStyle(SizeType.Percent, rowPercent));
                            }
                            //تعریف تعداد ستون ها
                            var columnPercent = 100 / ControlsTableLayoutPanel.ColumnCount;
                            this.ControlsTableLayoutPanel.ColumnStyles.Clear();
                            for (var i = 0; i < ControlsTableLayoutPanel.ColumnCount; i++)
                            {
                                ControlsTableLayoutPanel.ColumnStyles.Add(
                                    new ColumnStyle(SizeType.Percent, columnPercent));
                            }
                            // Rows × columns equals the tile count, because the count is even, so
                            // j stays inside the list.
                            int j = 0;
                            for (int i = 0; i < ControlsTableLayoutPanel.RowCount; i++)
                            {
                                for (int k = 0; k < ControlsTableLayoutPanel.ColumnCount; k++)
                                {
                                    try
                                    {
                                        ControlsTableLayoutPanel.Controls.Add(_visibleUserInfoControls[j]);
                                        ControlsTableLayoutPanel.SetRow(_visibleUserInfoControls[j], i);
                                        ControlsTableLayoutPanel.SetColumn(_visibleUserInfoControls[j], k);
                                        _visibleUserInfoControls[j].Dock = DockStyle.Fill;
                                        _visibleUserInfoControls[j].Repaint();
                                    }
                                    catch (Exception ex)
                                    {
                                        AppUtils.Log("PrepareUserInfoControls() -> for loop : -> " + ex.Message);
                                    }
                                    j++;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            AppUtils.Log("PrepareUserInfoControls() -> " + ex.ToString());
                        }
                    }
                    finally
                    {
                        // Resuming with true performs the layout at once.
                        ControlsTableLayoutPanel.ResumeLayout(true);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        private void CheckUserControls(int count)
        {
        }
        /// <summary>
        /// Mirrors a record into the device's window when one is open, on the UI thread.
        /// </summary>
        private void SetHardwareUserPicFormImage(int hardwareId, string cardNo, string dateTime,
            string hardwareName, string ioTypeStr, UserData userData)
        {
            try
            {
                var hardwareUserPicForm = _hardwareUserPicForms.FirstOrDefault(frm => frm.HardwareId == hardwareId);
                if (hardwareUserPicForm != null)
                {
                    if (hardwareUserPicForm.userInfoControl.InvokeRequired)
                    {
                        BeginInvoke(new Action(() =>
                         {
                             SetUserInfoControlProps(hardwareUserPicForm.userInfoControl, cardNo, dateTime,
                                 hardwareName, hardwareId, ioTypeStr, userData);
                         }));
                    }
                    else
                    {
                        SetUserInfoControlProps(hardwareUserPicForm.userInfoControl, cardNo, dateTime,
                            hardwareName, hardwareId, ioTypeStr, userData);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Opens the image window for a device, creating it on first use and reusing it afterwards.
        /// </summary>
        private void ShowHardwareImageWindow(int hardwareId, string hardwareName)
        {
            try
            {
                if (_hardwareUserPicForms == null)
                {
                    AppUtils.Log($"ShowHardwareImageWindow() -> _hardwareUserPicForms is NULL = {_hardwareUserPicForms == null}");
                    return;
                }
                // At most one window per hardware id is kept in the list.
                var hardwareUserPicForm = _hardwareUserPicForms.FirstOrDefault(frm => frm.HardwareId == hardwareId);
                if (hardwareUserPicForm == null)
                {
                    // The window title is the device name.
                    hardwareUserPicForm = new FrmUserPic
                    {
                        Text = hardwareName,
                        HardwareId = hardwareId
                    };
                    _hardwareUserPicForms.Add(hardwareUserPicForm);
                }
                // Closing removes the window from _hardwareUserPicForms, so a later request
                // creates a fresh one.
                hardwareUserPicForm.Closing += HardwareUserPicFormClosing;
                hardwareUserPicForm.Show();
                hardwareUserPicForm.Focus();
            }
            catch (Exception e)
            {
                AppUtils.Log("ShowHardwareImageWindow() -> " + e.Message);
            }
        }
        /// <summary>
        /// Opens the image window for the device chosen in the monitor control.
        /// </summary>
        private void brirariaWinServiceHardwareMonitor1_OnHardwareMonitorWinServiceShowHardwareImageWindow(object sender, BRIRARIAWinServicePingHardwareEventArgs e)
        {
            ShowHardwareImageWindow(e.HardwareId, e.HardwareName);
        }
        /// <summary>
        /// Gets the WinKart settings of a device's group, optionally caching them in
        /// _loadedWinkartData. It returns null when WinKart output is off, when there is none, or
        /// on any error.
        /// </summary>
        private DataAccessLayer.Hardware.WinKart GetWinKartInfo(int hardwareId, bool withAddToLoaded = false)
        {
            try
            {
                // Depends on the flag that HasWinkartOutput(int) last set.
                if (!AppUtils.HasWinkartOutput)
                {
                    return null;
                }
                using (EOSDB brirariaDb = DALUtils.CreateNewEOSDB(false))
                {
                    var hardware = brirariaDb.GetHardware(hardwareId);
                    // An unknown hardware id throws here, and the catch turns that into null.
                    var winKart = brirariaDb.GetWinKart(hardware.HardwareGroupId);
                    if (winKart != null)
                    {
                        // Add throws for a hardware id already cached, which also ends in null.
                        // LoadOldIOs calls this only for ids not yet cached.
                        if (withAddToLoaded)
                        {
                            _loadedWinkartData.Add(hardwareId, winKart);
                        }
                        return winKart;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// True when the application settings ask for user info in the IO picture windows; false
        /// when there are no settings.
        /// </summary>
        private bool HasUserInfo()
        {
            using (var brirariaDb = DALUtils.CreateNewEOSDB(false))
            {
                var sett = brirariaDb.GetApplicationSettings();
                if (sett != null)
                {
                    return sett.UserInfoInIoPicWin > 0;
                }
            }
            return false;
        }
        /// <summary>
        /// Sets this thread's UI culture, then forwards to the monitor with the current user and
        /// the IO panel state. It returns true whatever the monitor does.
        /// </summary>
        public bool CheckForHardwareChangedItems(SqlConnection connection)
        {
            SetCultureInfo();
            WinServiceHardwareMonitorControl?.CheckForHardwareChangedItems(DALUtils.ApplicationUser, IsShowingIos, connection);
            return true;
        }
        /// <summary>
        /// Asks the monitor for the thread-log path with an empty argument. It always returns true.
        /// </summary>
        public bool ProcessGetHardwareThreadLogPathManual()
        {
            WinServiceHardwareMonitorControl?.ProcessGetHardwareThreadLogPathManual(string.Empty);
            return true;
        }
        /// <summary>
        /// False when there is no monitor control.
        /// </summary>
        public bool ProcessHardwareListDB()
        {
            return WinServiceHardwareMonitorControl?.ProcessHardwareListDB(DALUtils.ApplicationUser) ?? false;
        }
        /// <summary>
        /// False when there is no monitor control.
        /// </summary>
        public bool ClearHardwareList()
        {
            return WinServiceHardwareMonitorControl?.ClearHardwareList() ?? false;
        }
        /// <summary>
        /// False when there is no monitor control.
        /// </summary>
        public bool ResetHardwareChangedItems(int hardwareId, SqlConnection connection, string status = "")
        {
            return WinServiceHardwareMonitorControl?.ResetHardwareChangedItems(hardwareId, connection, status) ?? false;
        }
        /// <summary>
        /// Empties the IO table, and with it the bound grid; it always returns true.
        /// </summary>
        public bool ClearIoData()
        {
            if (_dtIOs != null && _dtIOs.Rows.Count > 0)
            {
                _dtIOs.Rows.Clear();
            }
            return true;
        }

        private void ios_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
        }
        /// <summary>
        /// Returns the saved monitor address. The loopback fallback is used only when reading the
        /// setting throws.
        /// </summary>
        private string GetIPAddress()
        {
            try
            {
                return Settings.Default.BRIRARIAWinServiceHardwareMonitorIPAddress;
            }
            catch
            {
            }
            return "127.0.0.1";
        }
    }
}
