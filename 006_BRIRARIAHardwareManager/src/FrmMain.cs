/*
 * Hosts the main MDI window of the hardware manager: on load it checks the database connection,
 * prepares the ribbon, seeds configuration entries and imports pending serial numbers from a text
 * file. When first shown it runs the login check, shows version notes if they changed, refreshes
 * yearly WinKart database records and starts a background thread. That thread polls every three
 * seconds and either re-enables the UI timer once the monitored Windows services run or asks the
 * service form for changed hardware over one shared SQL connection. The thread reads _isClosing,
 * _selectedServiceName and _windowsServiceMonitorList, so those must be set before and during its
 * run.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using System.Data.SqlClient;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using System.Data.OracleClient;
using System.ComponentModel;
using BRIRARIA.Components;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;
using System.Management;
using System.Runtime.InteropServices;
using System.Security;
using PelriLio;
using System.IO.Compression;
using BRIRARIA.DataAccessLayer;
using EtsTimeAttendanceExport;
using MessageBox = PelriLio.MessageBox;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmMain : Form
    {
        #region Fields

        private EOSDB _brirariaDb;
        /// <summary>
        /// Background loop started once in FrmMainShown; it runs CheckForHardwareAction until
        /// _isClosing is set or the bypass file appears.
        /// </summary>
        private Thread _workerHardwareActionThread;
        private bool _updateSettingInProgress;
        /// <summary>
        /// 1800000 ms is 30 minutes; the elite variant below, 2400000 ms, is 40 minutes.
        /// </summary>
        private const int AutoUpdateIntervalMilliseconds = 1800000;
        private const int AutoUpdateIntervalMillisecondsStElite = 2400000;
        private bool _logOnce;
        private string _remoteFileVersionStr = string.Empty;
        /// <summary>
        /// Starts true so FrmMainShown performs login and startup work on the first Shown event
        /// only; it is cleared at the end of that work.
        /// </summary>
        private bool _mustLogin = true;
        private static bool _isConnectedAutomatically;
        private MenuStrip _menuStrip;
        private FrmHardware _frmHardware;
        private FrmSystem _frmSystem;
        private FrmService _frmService;
        /// <summary>
        /// Created in the constructor and never reassigned; the worker thread reads the Status of
        /// its entries to decide whether the timer may run.
        /// </summary>
        private readonly List<WindowsServiceMonitor> _windowsServiceMonitorList;
        /// <summary>
        /// Empty means no single service is selected, in which case every monitored service must be
        /// running before the timer is re-enabled.
        /// </summary>
        private string _selectedServiceName = string.Empty;
        private string _selectedServiceAlias = string.Empty;
        private string _selectedServiceIpAddress = string.Empty;
        private string _selectedClockPushData = string.Empty;
        private RibbonTab _oldActiveTab;
        private bool _autoUpdateActivated = true;
        private bool _hasTableDumpPermission;
        private bool _hasReadFromExcelFile;
        private bool _hasClientelePermission;

        private List<Common.ServiceItems> _dbServicesList;
        private bool _selectedServiceIsActive;

        private string _currentFileName = string.Empty;
        /// <summary>
        /// Read by the worker thread on each loop pass; once true, the loop ends after its current
        /// iteration.
        /// </summary>
        private bool _isClosing;

        private bool _IsInDownloadProcess;
        private int _serviceLastRecordCount;
        private DateTime _lastRunTime;
        private DateTime _lastRunTimeForStEliteFirmwareUpdate;
        private bool _isInTimerActivity;

        private bool _restartAfterSettingServiceIp;
        private bool _fillFirmwareUpdateSetting;

        private const int WmMdinext = 0x0224;

        /// <summary>
        /// SuppressUnmanagedCodeSecurity skips the runtime's security stack walk on each call into
        /// user32 SendMessage.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        #endregion Fields

        #region Controls

        private IContainer components;
        private Ribbon ribbonMain;
        private RibbonTab ribbonTabSystem;
        private RibbonPanel ribbonPanelUsers;
        private RibbonButton ribbonBtnLogOff;
        private RibbonButton ribbonBtnChangePass;
        private RibbonButton ribbonBtnSystemUsers;
        private RibbonTab ribbonTabHardware;
        private RibbonPanel ribbonPanelHardware;
        private RibbonButton ribbonBtnNewHardware;
        private RibbonPanel ribbonPanelSettings;
        private RibbonButton ribbonBtnColorScheme;
        private RibbonButton ribbonBtnColorSchemeBlue;
        private RibbonButton ribbonBtnColorSchemeBlack;
        private StatusStrip statusStripMain;
        private ToolStripStatusLabel applicationStatusLabel;
        private ToolStripProgressBar applicationWorkProgressBar;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private RibbonTab ribbonTabService;
        private RibbonPanel ribbonPanelHardwareSetting;
        private RibbonButton ribbonBtnSetDateTime;
        private RibbonButton ribbonBtnSetAllHardwaresDateTime;
        private RibbonButton ribbonBtnGetDateTime;
        private RibbonButton ribbonBtnGetAllHardwaresDateTime;
        private RibbonSeparator ribbonSeparator1;
        private RibbonButton ribbonBtnDisableHardware;
        private RibbonButton ribbonBtnRefresh;
        private RibbonButton ribbonBtnSetHDateTime;
        private RibbonPanel ribbonPanelService;
        private RibbonButton ribbonBtnConnectServer;
        private RibbonButton ribbonBtnDefineServerSettings;
        private RibbonButton ribbonBtnStartService;
        private RibbonButton ribbonBtnStopService;
        private RibbonPanel ribbonPanelExport;
        private RibbonButton ribbonBtnExportToApplication;
        private RibbonButton ribbonBtnExportToDataBase;
        private RibbonPanel ribbonPanelOperation;
        private RibbonButton ribbonBtnExportApps;
        private RibbonButton ribbonBtnLog;
        private RibbonButton ribbonBtnViewError;
        private RibbonButton ribbonBtnValidCardList;
        private RibbonButton ribbonBtnWinKart;
        private RibbonSeparator ribbonSeparator2;
        private RibbonButton ribbonBtnAutoAdjustDateTimeUseServer;
        private RibbonButton ribbonBtnAutoAdjustDateTimeUseClocks;
        private RibbonButton ribbonBtnSettings;
        private RibbonPanel ribbonPanelImportHardware;
        private RibbonButton ribbonBtnImportFromWinKart;
        private RibbonButton ribbonBtnWIISP;
        private ToolStripStatusLabel versionLabel;
        private RibbonButton ribbonButton1;
        private RibbonPanel ribbonPanelHelp;
        private RibbonButton ribbonButtonHelp;
        private HelpProvider DumpServiceHelpProvider;
        private RibbonButton ribbonBtnEtsTimeAttendance;
        private RibbonButton ribbonButton2;
        private RibbonButton ribbonButton3;
        private RibbonButton ribbonButton4;
        private RibbonButton ribbonButton5;
        private RibbonButton ribbonButton6;
        private RibbonButton ribbonBtnShowEvents;
        private RibbonPanel ribbonHardwareFirmwareUpdateSetting;
        private RibbonButton HardwareFirmwareUpdateSetting;
        private RibbonButton ribbonBtnShowHardwareUpdateStatus;
        private ToolStripStatusLabel RecordCountLabel;
        private System.Windows.Forms.Timer timer1;
        private ToolStripStatusLabel CustomerName;
        private ToolStripStatusLabel CustomerNameValue;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolTip toolTip1;
        private RibbonPanel ribbonVirtualHardwareMapTableSetting;
        private RibbonButton btnVirtualHardwareMaptableSetting;
        private RibbonComboBox ribbonCmbServicesList;
        private RibbonSeparator ribbonSeparator3;
        private Label lblChooseServiceTitle;
        private RibbonPanel ribbonPanelExport1;
        private RibbonButton ribbonBtnExportToDataBase1;
        private RibbonButton ribbonBtnWinKart1;
        private RibbonButton ribbonBtnEtsTimeAttendance1;
        private RibbonButton ribbonBtnExportToApplication1;
        private RibbonPanel ribbonManualUpdateSetting;
        private RibbonButton ribbonBtnManualUpdateSetting;
        private RibbonPanel ribbonPanelVersionChanges;
        private RibbonButton ribbonButtonVersionChanges;
        private RibbonButton ribbonBtnWebApiCalling;
        private RibbonComboBox ribbonComboBox1;
        private RibbonButton ribbonBtnShowSentSmsHistory;
        private RibbonButton ribbonBtnShowClienteleSendCardHistory;
        private RibbonButton ribbonBtnShowIO;

        #endregion Controls

        #region Constructor

        public FrmMain()
        {
            InitializeComponent();
            // The lists are created after InitializeComponent and before any event handler can
            // run, so Load and the worker thread never see them null.
            _windowsServiceMonitorList = new List<WindowsServiceMonitor>();
            _dbServicesList=new List<Common.ServiceItems>();
            // Method timing logs used in FrmMainLoad are switched on or off from the user settings
            // here.
            LogExecutionTimeAttribute.ActivateLog = Properties.Settings.Default.ActivateMethodLog;
        }

        #endregion Constructor

        #region FormEvents

        private void FrmMainLoad(object sender, EventArgs e)
        {
            LogExecutionTimeAttribute.OnMethodExecuting();
            // Without a working database connection the application exits at once and none of the
            // setup below runs.
            if (!CheckDataBaseConnection())
            {
                Application.Exit();
                return;
            }
            LogExecutionTimeAttribute.OnMethodExecuted();
            if (LogExecutionTimeAttribute.ActivateLog)
            {
                // Only written when method logging is active; it records how long
                // CheckDataBaseConnection took.
                Common.Log($"ElapsedTime : {LogExecutionTimeAttribute.ElapsedSerconds}", $"FrmMainLoad->CheckDataBaseConnection()");
            }

            // The export-to-application button is dropped from the secondary export panel, so that
            // panel shows only the remaining export buttons.
            ribbonPanelExport1.Items.Remove(ribbonBtnExportToApplication1);
            SetServiceLableLocation(true);

            applicationStatusLabel.Text = AppResources.ReadyStr;
            // The status label and progress bar are handed to AppUtils so code outside this form
            // can report status through them.
            AppUtils.ApplicationStatusLabel = applicationStatusLabel;
            AppUtils.ApplicationWorkProgressBar = applicationWorkProgressBar;

            ToolStripManager.Renderer = new Office2007Renderer(new Office2007BlueColorTable());
            SetWindowProps();
            ribbonMain.ActiveTab = ribbonTabSystem;
            ribbonBtnLog.Text = AppResources.EnableLogStr;
            statusStripMain.ShowItemToolTips = true;

            string stEliteAutoRegisterSetting = "True";
            // Each default below is supplied to CreateItemInConfig by name before any value is
            // read back.
            AppUtils.CreateItemInConfig("StEliteAutoRegisterSetting",
                stEliteAutoRegisterSetting);
            AppUtils.CreateItemInConfig("HasUserDefineAutoUpdatePath", "False");
            string autoUpdateActivate = "True";
            AppUtils.CreateItemInConfig("AutoUpdateActivate", autoUpdateActivate);
            AppUtils.CreateItemInConfig("ManagerCnn", String.Empty);
            // The saved value must be a parseable boolean string; Convert.ToBoolean throws on
            // anything other than True or False text.
            _autoUpdateActivated = Convert.ToBoolean(AppUtils.GetConfigSavedValue("AutoUpdateActivate"));
            // Manual update settings are usable only when auto update is off and the current user
            // is an admin, e.g. auto update True disables the button for everyone.
            ribbonBtnManualUpdateSetting.Enabled = !_autoUpdateActivated && DALUtils.ApplicationUserType == UserType.Admin;
            bool hasUserDefineAutoUpdatePath = Convert.ToBoolean(AppUtils.GetConfigSavedValue("HasUserDefineAutoUpdatePath"));
            //This method is called only for while we are transferring between two files
            // to set new values of urls because it is base on an invalid value
            if (hasUserDefineAutoUpdatePath)
            {
                AppUtils.CreateItemInConfig("AutoUpdatePath", "https://updates.example/WinService/");
                // The flag is written as False after the path is set, with a third argument of
                // false in this call.
                AppUtils.CreateItemInConfig("HasUserDefineAutoUpdatePath", "False", false);
            }
            try
            {
                string etsUserName = 
                Properties.Settings.Default.EtsUserName;
                string etsPassword = 
                Properties.Settings.Default.EtsPassword;

                Common.EtsLocalUserName = etsUserName;
                Common.EtsLocalPassword = etsPassword;
                // Local ETS credentials are marked as saved when either the user name or the
                // password is non-blank; both blank gives false.
                Common.SaveEtsLocalUserPassword = (!string.IsNullOrWhiteSpace(etsUserName) || !string.IsNullOrWhiteSpace(etsPassword));
            }
            catch (Exception)
            {
                // Any failure while reading the settings falls back to empty credentials and no
                // saved-credentials flag.
                Common.EtsLocalUserName = string.Empty;
                Common.EtsLocalPassword = string.Empty;
                Common.SaveEtsLocalUserPassword = false;
            }
            FillInvalidZkSerialForUpdate();
		}

        /// <summary>
        /// Sends serial numbers, one per line, from a text file beside the executable to the
        /// database; the file is deleted only when the database reports them stored, so a failed
        /// store leaves it to be retried on the next start.
        /// </summary>
        private void FillInvalidZkSerialForUpdate()
        {
            try
            {
                string filePath = Path.Combine(AppUtils.GetExePath(true), "InvalidZKSerialsForUpdate.txt");
                if (File.Exists(filePath))
                {

                    var selectedItems = File.ReadAllLines(filePath).ToList();
                    // An empty file yields a zero-count list, so no database connection is opened
                    // for it.
                    if (selectedItems?.Count > 0)
                    {
                        using (var eosdb = DALUtils.CreateNewEOSDB(false))
                        {
                            bool stored = eosdb.SetInvalidSerialNumbersToDatabase(selectedItems);
                            if (stored)
                            {
                                File.Delete(filePath);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read, database or delete error is shown to the user in a message box rather
                // than stopping the load.
                MessageBox.Show(ex.Message, "پیغام سیستم", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Worker-thread loop with a three-second pause between passes. While the UI timer is off,
        /// or the service form is loading IO, it checks whether the relevant services run and
        /// re-enables the timer when they do. Otherwise it asks the service form to check for
        /// changed hardware using one SQL connection held for the whole loop.
        /// </summary>
        private void CheckForHardwareAction()
        {
            using (var cnn = new SqlConnection(AppUtils.ApplicationConnectionStr))
            {
                while (!_isClosing)
                {
                    // A file named IsByPass in the startup folder stops the loop for good; it is
                    // checked on every pass, so creating it later also ends monitoring.
                    if (File.Exists(Path.Combine(Application.StartupPath, "IsByPass")))
                    {
                        break;
                    }
                    try
                    {
                        if (!timer1.Enabled || (_frmService != null && _frmService.IsInLoadIo))
                        {
                            var state = false;
                            if (string.IsNullOrEmpty(_selectedServiceName))
                            {
                                // All returns true for an empty list, so with no monitors and no
                                // selection the timer is turned on.
                                state = _windowsServiceMonitorList.All(n => n.Status == ServiceControllerStatus.Running);
                            }
                            else
                            {
                                // If the selected service has no monitor, the null status compares
                                // unequal to Running and state stays false.
                                state = _windowsServiceMonitorList.FirstOrDefault(n => n.ServiceName.Equals(_selectedServiceName))?.Status == ServiceControllerStatus.Running;
                            }

                            if (InvokeRequired)
                            {
                                // timer1 belongs to the UI thread, so the change is marshalled
                                // with Invoke whenever this runs on the worker thread.
                                Invoke(new Action(() => { timer1.Enabled = state; }));
                            }
                            else
                            {
                                timer1.Enabled = state;
                            }

                            // While the services are stopped, only Start is offered and the loop
                            // waits three seconds before checking again.
                            if (!state)
                            {
                                if (InvokeRequired)
                                {
                                    Invoke(new Action(() =>
                                   {
                                       ribbonBtnStartService.Enabled = true;
                                        ribbonBtnStopService.Enabled = false;
                                   }));
                                }
                                else
                                {
                                    ribbonBtnStartService.Enabled = true;
                                    ribbonBtnStopService.Enabled = false;
                                }
                                Thread.Sleep(3000);
                                continue;
                            }
                            // Once services run, the hardware list is cleared and rebuilt through
                            // HardwareMonitorConnectedDisconnected and RefreshServiceState;
                            // continue skips the pause so the next pass starts immediately.
                            _frmService?.ClearHardwareList();
                            HardwareMonitorConnectedDisconnected(true);
                            
                            RefreshServiceState();
                            continue;
                        }
                        // Normal path: the timer is running, so the service form looks for changed
                        // hardware over the shared connection.
                        _frmService?.CheckForHardwareChangedItems(cnn);
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged and the loop keeps going, so a single failing pass
                        // does not stop monitoring.
                        AppUtils.Log($"CheckForHardwareAction - error : {ex.Message}\r\n");
                    }
                    Thread.Sleep(3000);
                }
            }
        }

        private void FrmMainShown(object sender, EventArgs e)
        {
            // After the first successful Shown the flag is false, so later Shown events do
            // nothing.
            if (!_mustLogin)
            {
                return;
            }

            // Lets pending paint messages run so the window is drawn before the login dialog
            // blocks.
            Application.DoEvents();

            DoCheckDataBaseConnectionAndLogin();

            int versionChangeCount = 0;
            try
            {
                var changeString = Properties.Resources.VersionInfoList;
                if (!String.IsNullOrEmpty(changeString))
                {
                    // The RemoveEmptyEntries parameter ignores extra line breaks.
                    var changeLines = changeString.Split(new[] { Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries);
                    // The count of non-empty lines in the version notes identifies their content;
                    // e.g. 12 lines now against 10 saved shows the dialog again.
                    versionChangeCount = changeLines.Length;
                }
            }
            catch { }

            // The dialog appears if it was never seen or if the line count differs from the saved
            // count.
            if (!Properties.Settings.Default.VersionChangeSeen || Properties.Settings.Default.VersionChangeRowsCount != versionChangeCount)
            {
                var formVersionInfo = new FrmVersionInfo();
                formVersionInfo.ShowDialog();
                formVersionInfo.Dispose();

                Properties.Settings.Default.VersionChangeSeen = true;
                Properties.Settings.Default.VersionChangeRowsCount = versionChangeCount;
                Properties.Settings.Default.Save(); // VERY important, to save the settings to disk!
                
            }
            // The WinKart check uses _brirariaDb and runs after login; the worker thread is
            // started only after it finishes.
            RepaireYearlyWinkartDatabaseChange();
            _mustLogin = false;
            // IsBackground lets the process end even while the loop is sleeping.
            _workerHardwareActionThread = new Thread(CheckForHardwareAction) { IsBackground = true };
            _workerHardwareActionThread.Start();
        }

        /// <summary>
        /// Fills the services combo with services matching MultiServiceCondition, skipping aliases
        /// already present, then picks or locks the selection by item count. The text-changed
        /// handler is detached while items are added so filling the list does not trigger a
        /// selection change. Any exception is swallowed and leaves the combo as it was.
        /// </summary>
        private void SetServiceListCombo()
        {
            try
            {
                if (AppUtils.ShowAllServicesManager)
                {
                    // When all services may be shown, the list is reset to a single all-services
                    // entry before real services are added.
                    SetServiceListInitializing();
                }

                ribbonCmbServicesList.TextBoxTextChanged -= ribbonCmbServicesList_TextBoxTextChanged;
                using (var eosdb = new EOSDB(AppUtils.ApplicationConnectionStr, false))
                {
                    eosdb.MultiServiceSettings
                        .Where(MultiServiceCondition())
                        .ToList()
                        .ForEach(n =>
                            {
                                var ribbonButton = new RibbonButton
                                {
                                    Text = n.AliasName.Trim(),
                                    Tag = n.ServiceName.Trim(),
                                    DropDownResizable = true,
                                    MinSizeMode = RibbonElementSizeMode.DropDown,
                                    MaxSizeMode = RibbonElementSizeMode.DropDown
                                };
                                ribbonCmbServicesList.AllowTextEdit = false;
                                ribbonCmbServicesList.TextBoxWidth = 150;
                                // Duplicates are detected by alias text, so two services with the
                                // same alias appear only once.
                                if (!ribbonCmbServicesList.DropDownItems.Any(m => m.Text.Equals(n.AliasName.Trim())))
                                {
                                    ribbonCmbServicesList.DropDownItems.Add(ribbonButton);
                                }
                            }
                    );
                }

                ribbonCmbServicesList.TextBoxTextChanged += ribbonCmbServicesList_TextBoxTextChanged;

                // With a restricted service id and no services loaded yet, the service list is
                // filled once.
                if (DALUtils.ValidServiceId > 0 && _dbServicesList.Count==0)
                {
                    SetServiceList();
                }

                // A single entry is selected and the combo is locked, since there is nothing to
                // choose.
                if (ribbonCmbServicesList.DropDownItems.Count == 1)
                {
                    if (ribbonCmbServicesList.DropDownItems.Any(n => n.Text.Equals(ribbonCmbServicesList.DropDownItems[0].Text)))
                    {
                        ribbonCmbServicesList.TextBoxText = ribbonCmbServicesList.DropDownItems[0].Text;
                    }
                    ribbonCmbServicesList.Enabled = false;
                }
                else if (ribbonCmbServicesList.DropDownItems.Count == 2)
                {
                    if (ribbonCmbServicesList.DropDownItems.Any(n => n.Text.Equals(ribbonCmbServicesList.DropDownItems[1].Text)))
                    {
                        ribbonCmbServicesList.TextBoxText = ribbonCmbServicesList.DropDownItems[1].Text;
                    }
                    ribbonCmbServicesList.Enabled = false;
                }
                else
                {
                    // With three or more items and no all-services entry, the first service is
                    // selected by default.
                    if (ribbonCmbServicesList.DropDownItems.Count > 0 &&
                        !ribbonCmbServicesList.DropDownItems.Any(n => n.Text.Equals(AppResources.AllServices)))
                    {
                        ribbonCmbServicesList.TextBoxText = ribbonCmbServicesList.DropDownItems[0].Text;
                    }
                    else
                    {
                        // When the all-services entry is present, or the list is empty, server
                        // settings are disabled and the combo stays enabled so the user can
                        // choose.
                        ribbonBtnDefineServerSettings.Enabled = false;
                        ribbonCmbServicesList.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                var strLog = ex.Message;
            }
        }

        /// <summary>
        /// Builds the query filter for service settings: with a restricted service id, only
        /// services whose ids are in the user's valid list; otherwise every service with a positive
        /// id. Both require a non-null IpAddress. The cast on the second branch gives the
        /// conditional operator a common expression type.
        /// </summary>
        private static Expression<Func<MultiServiceSetting, bool>> MultiServiceCondition()
        {
            return DALUtils.ValidServiceId > 0
                ? (n => n.IpAddress != null && DALUtils.ValidUserServiceIds.Contains(n.Id))
                : (Expression<Func<MultiServiceSetting, bool>>)(n => n.IpAddress != null && n.Id > 0);
        }

        /// <summary>
        /// Clears the combo and makes the all-services entry, with an empty Tag, its only item and
        /// current text, detaching the text-changed handler while doing so.
        /// </summary>
        private void SetServiceListInitializing()
        {
            ribbonCmbServicesList.DropDownItems.Clear();
            var button = new RibbonButton
            {
                Text = AppResources.AllServices,
                Tag = string.Empty,
                DropDownResizable = true,
                MinSizeMode = RibbonElementSizeMode.DropDown,
                MaxSizeMode = RibbonElementSizeMode.DropDown
            };
            ribbonCmbServicesList.DropDownItems.Add(button);
            ribbonCmbServicesList.TextBoxTextChanged -= ribbonCmbServicesList_TextBoxTextChanged;
            ribbonCmbServicesList.TextBoxText = AppResources.AllServices;
            ribbonCmbServicesList.AllowTextEdit = false;
            ribbonCmbServicesList.TextBoxWidth = 150;
            ribbonCmbServicesList.TextBoxTextChanged += ribbonCmbServicesList_TextBoxTextChanged;
        }

        /// <summary>
        /// Returns the saved auto-update path, or, when none is saved, a default chosen by whether
        /// the service is 64-bit; the result passes through SlashAtTheEnd before use.
        /// </summary>
        public string AutoUpdateFullPath
        {
            get
            {
                string propertyFullPath = AppUtils.GetConfigSavedValue("AutoUpdatePath").ToString();
                if (string.IsNullOrEmpty(propertyFullPath))
                {
                    propertyFullPath = AppUtils.IsServiceX64
                        ? "https://updates.example/WinService/PublicUpdates/X64/"
                        : "https://updates.example/WinService/PublicUpdates/X86/";
                }
                return propertyFullPath.SlashAtTheEnd();
            }
        }

        #endregion FormEvents

        #region Methods
        /// <summary>
        /// Runs only when the resource string VersionStr is exactly "Version"; it then removes the
        /// WinKart import panel and the WinKart and WIISP buttons.
        /// </summary>
        private void CheckForEngLang()
        {
            if (AppResources.VersionStr != "Version")
            {
                return;
            }
            ribbonTabHardware.Panels.Remove(ribbonPanelImportHardware);
            ribbonPanelOperation.Items.Remove(ribbonBtnWIISP);
            ribbonPanelExport.Items.Remove(ribbonBtnWinKart);
            ribbonPanelExport.Items.Remove(ribbonBtnWinKart1);
        }
        #region GUI Settings

        /// <summary>
        /// Creates an empty menu strip as the main menu, matches the MDI background and sizes the
        /// window to the primary working area inset by 2 pixels on each side, e.g. a 1920x1040 area
        /// at 0,0 gives left 2, top 2, width 1916, height 1036.
        /// </summary>
        private void SetWindowProps()
        {
            try
            {
                _menuStrip = new MenuStrip();
                MainMenuStrip = _menuStrip;
                SetMdiClientBackColor();
                Left = Screen.PrimaryScreen.WorkingArea.Left + 2;
                Top = Screen.PrimaryScreen.WorkingArea.Top + 2;
                Width = Screen.PrimaryScreen.WorkingArea.Width - 4;
                Height = Screen.PrimaryScreen.WorkingArea.Height - 4;
            }
            catch (Exception ex)
            {
                var errMsg = ex.Message;
            }
        }

        /// <summary>
        /// Gives the MDI client area the form's own background color so child-window space matches
        /// the form.
        /// </summary>
        private void SetMdiClientBackColor()
        {
            foreach (Control ctl in Controls)
            {
                try
                {
                    if (ctl is MdiClient)
                    {
                        ctl.BackColor = BackColor;
                    }
                }
                catch (InvalidCastException ex)
                {
                    var errMsg = ex.Message;
                }
            }
        }

        #endregion GUI Settings


        /// <summary>
        /// Writes the given year and SpNeedsUpdate value to every WinKart row of one hardware group
        /// with a parameterized UPDATE on its own connection. On failure it throws a new Exception
        /// carrying only the original message.
        /// </summary>
        private void UpdateWinKartWithAdo(int hardwareGroupId, int currentYear, bool spNeedsUpdate, string connectionString)
        {
            try
            {
                using (var connection = new SqlConnection(connectionString))
                {
                    using (var command = new SqlCommand("UPDATE WinKart SET LastWinkartDatabaseSyncYear = @Year, SpNeedsUpdate = @NeedsUpdate WHERE HardwareGroupId = @HardwareGroupId", connection))
                    {
                        command.Parameters.AddWithValue("@Year", currentYear);
                        command.Parameters.AddWithValue("@NeedsUpdate", spNeedsUpdate);
                        command.Parameters.AddWithValue("@HardwareGroupId", hardwareGroupId);
                        connection.Open();
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// For each WinKart record, reloads it by group id and acts when its last sync year differs
        /// from the current year or SpNeedsUpdate is false. If the database passes
        /// PrepareForMonitoring, the row is stamped with the current year and SpNeedsUpdate true,
        /// so a later start in the same year skips it. Errors are logged and end the whole pass.
        /// </summary>
        private void RepaireYearlyWinkartDatabaseChange()
        {
            try
            {
                var winKarts = _brirariaDb.WinKarts.ToList();
                int currentYear = Common.GetCurrentYear();
                foreach (var item in winKarts)
                {
                    var winKart = _brirariaDb.GetWinKart(item.HardwareGroupId);
                    if (winKart != null)
                    {
                        if (winKart.LastWinkartDatabaseSyncYear != currentYear || !winKart.SpNeedsUpdate)
                        {
                            var server = winKart.ServerName;
                            // LoginType 0 selects Windows authentication; any other value uses the
                            // stored login and password.
                            var windowsAuthentication = (winKart.LoginType == 0);
                            var userName = winKart.Login;
                            // The stored password is decrypted with RijndaelDecrypt before use.
                            var password = Crypto.RijndaelDecrypt(winKart.Password, "WinKart");
                            var database = winKart.DatabaseName;
                            // Records without a server or database name are skipped and stay
                            // eligible on the next run.
                            if (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(database))
                            {
                                continue;
                            }
                            // Only when this check returns true is the record updated; a false
                            // result leaves it to be tried again at the next start.
                            var isWinkartDatabaselValid = PrepareForMonitoring(server, userName, password, database, windowsAuthentication);
                            if (isWinkartDatabaselValid)
                            {
                                UpdateWinKartWithAdo(item.HardwareGroupId,currentYear,true,AppUtils.ApplicationConnectionStr);

                                AppUtils.Log($"RepaireYearlyWinkartDatabaseChange Successfully");
                            }
                        }
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                AppUtils.Log($"RepaireYearlyWinkartDatabaseChange error : {ex.Message}");
            }
        }

        /// <summary>
        /// Builds a SQL Server connection string, using integrated security or the given login, and
        /// adds Initial Catalog only for a non-empty database name. For example, server srv with
        /// Windows authentication and no database gives "Data Source=srv;Integrated Security=True".
        /// </summary>
        private string GetConnectionString(string serverName, string loginUserName, string password, string databasesName, bool hasWindowsAuthentication)
        {
            string connectionString = hasWindowsAuthentication
                ? $"Data Source={serverName};Integrated Security=True"
                : $"Data Source={serverName};Persist Security Info=True;User ID={loginUserName};Password={password}";
            if (!string.IsNullOrEmpty(databasesName))
            {
                connectionString += $";Initial Catalog={databasesName}";
            }
            return connectionString;
        }
        #endregion Methods
    }
}
