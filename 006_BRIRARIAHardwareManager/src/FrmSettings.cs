/*
 * Shows and edits the application's settings as a ribbon-tab form. The constructor reads the
 * single application-settings record from the database, decrypts its connection strings and
 * service password, and fills the controls. Per-user display options come from the local
 * Settings.Default. The wizard buttons open connection or endpoint dialogs and store the full
 * values in private fields, while the read-only text boxes show only a server/database summary.
 * Save() writes the local settings first and then the database record, encrypting the same fields
 * again. PC-check day changes are flagged in a button's Tag, logged on save, and prompted for on
 * close.
 */
namespace BRIRARIA.HardwareManager
{
    using System;
    using System.Data;
    using System.Data.Linq;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using BrirariaClocks;
    using global::BRIRARIA.DataAccessLayer.Hardware;
    using global::BRIRARIA.DataAccessLayer.Hardware.Record;
    using BRIRARIA.HardwareManager.Properties;
    using global::BRIRARIA.Utils;
    using Settings = global::BRIRARIA.HardwareManager.Properties.Settings;

    /// <summary>
    /// Form hosted in a ribbon through IRibbonTabForm. The host must assign RibbonTab before Load,
    /// because the Load handler adds a license panel to it, and it calls Save() to persist the
    /// record and local settings.
    /// </summary>
    public class FrmSettings : Form, IRibbonTabForm
    {
        /// <summary>
        /// Set from the SaveSetting result in Save(). FrmSettings_FormClosing reads it to skip the
        /// unsaved PC-check prompt once a save has succeeded.
        /// </summary>
        private bool _saved;
        /// <summary>
        /// True only when the constructor found a settings record. Save() then reloads and updates
        /// that record; otherwise it builds a new one and queues it for insertion.
        /// </summary>
        private readonly bool _inEditMode;
        /// <summary>
        /// Holds the full decrypted connection string, while the text box shows only the summary
        /// from ExtractServerAndDbName, so Save() encrypts this field and not the text box.
        /// </summary>
        private string _userDataConnectionString;
        private string _parkingConnectionString;
        /// <summary>
        /// Bit-flag value read as Common.PcCheckActiveDays. It changes only through
        /// btnPcCkeckActivationSetting_Click and is written back and logged by Save().
        /// </summary>
        private int _pcCheckActivationDays;
        private string _userDataServiceEndPiontIp;
        /// <summary>
        /// Username and plain password kept in memory for the database record. They are emptied
        /// when the endpoint dialog chooses to keep credentials locally, so Save() then stores
        /// empty values.
        /// </summary>
        private string _userDataServiceUserName;
        private string _userDataServicePassword;
        private int _userDataServicePort;
        private RibbonButton _ribbonBtnActivateLicense;
        private RibbonButton _ribbonBtnDeActivateLicense;
        /// <summary>
        /// Replaced on every activation or deactivation click; each click opens a new, non-modal
        /// license form.
        /// </summary>
        private LockServiceSettingsForm _lockServiceSettingsForm;
        private bool _hasClientelePermission;

        #region Gui
        /// <summary>
        /// Supplied by the ribbon host; PrepareRibbonTab dereferences it, so it must not be null
        /// when the form loads.
        /// </summary>
        public RibbonTab RibbonTab { get; set; }
        #endregion
        #region Constructors
        /// <summary>
        /// hasClientelePermission only decides whether the clientele settings button is enabled.
        /// Reading the record here also fixes _inEditMode for the rest of the form's life.
        /// </summary>
        public FrmSettings(bool hasClientelePermission)
        {
            InitializeComponent();

            _hasClientelePermission = hasClientelePermission;

            _userDataConnectionString = string.Empty;
            _parkingConnectionString = string.Empty;
            // Combo items follow enum order, and the stored DateType is later cast straight to an
            // index. This needs the enum values to run 0, 1, 2… in declaration order.
            foreach (var t in Enum.GetValues(typeof(DateType)))
            {
                dateTimeType.Items.Add(BRIRARIATypesToString.DateTypeToString((DateType)t));
            }
            // Default used when no settings record exists; it is overwritten below when one does.
            dateTimeType.SelectedIndex = 0;

            using (var dataContext = DALUtils.CreateNewEOSDB())
            {
                var appSettings = dataContext.GetApplicationSettings();
                if (appSettings != null)
                {
                    #region Gui
                    _pcCheckActivationDays = appSettings.PcCheckActivationDays;
                    dateTimeType.SelectedIndex = (int)appSettings.DateType;

                    // Each field is decrypted with its own fixed key string. Save() encrypts with
                    // the same strings, so a key here and its counterpart in Save() must change
                    // together.
                    _userDataConnectionString = Crypto.RijndaelDecrypt(appSettings.UserDataConnString, "userDataConnectionString");
                    _parkingConnectionString = Crypto.RijndaelDecrypt(appSettings.ParkingDBConnString, "ParkingDBConnString");

                    userInfoInIoPicWin.Checked = appSettings.UserInfoInIoPicWin > 0;
                    ioPicWinDelay.Value = appSettings.IoPicWinDelay;

                    userDataServiceEndPoint.Text = string.Format("EndPointIp:{0}:Port:{1}", appSettings.UserDataServiceEndPointIp, appSettings.UserDataServicePort);
                    _userDataServiceEndPiontIp = appSettings.UserDataServiceEndPointIp;
                    _userDataServicePort = appSettings.UserDataServicePort;

                    // A username kept in local user settings takes precedence over the one stored
                    // in the database; a null database value becomes empty.
                    _userDataServiceUserName = string.IsNullOrWhiteSpace(Common.EtsLocalUserName) ? appSettings.UserDataServiceUserName ?? string.Empty : Common.EtsLocalUserName;

                    _userDataServicePassword = appSettings.UserDataServicePassword ?? string.Empty;
                    chkShowAllService.Checked = appSettings.ShowAllServicesManager;
                    try
                    {
                        // Key is the fixed prefix plus the trimmed username; for user "op " the
                        // key ends in "op". The database password is tried first, then the locally
                        // saved one. If decryption throws, the catch leaves the password empty
                        // instead of failing the form.
                        if (!string.IsNullOrEmpty(_userDataServicePassword))
                            _userDataServicePassword = Crypto.RijndaelDecrypt(_userDataServicePassword, "BRIRARIA.HardwareManager" + _userDataServiceUserName.Trim());
                        else if (!string.IsNullOrWhiteSpace(Common.EtsLocalPassword))
                            _userDataServicePassword = Crypto.RijndaelDecrypt(Common.EtsLocalPassword, "BRIRARIA.HardwareManager" + Common.EtsLocalUserName.Trim());
                    }
                    catch
                    {
                        _userDataServicePassword = string.Empty;
                    }

                    // Connection type 0 means database; any other value selects the service radio.
                    // Setting rdbDatabase raises its CheckedChanged handler, which enables the
                    // matching controls.
                    rdbDatabase.Checked = appSettings.UserDataConnectionType == 0;
                    rdbService.Checked = !rdbDatabase.Checked;

                    chkLoggingEvents.Checked = appSettings.LoggingEvents;
                    // Only users of type Permitted may change event logging; others see the stored
                    // value read-only.
                    chkLoggingEvents.Enabled = DALUtils.ApplicationUserType == UserType.Permitted;

                    // The handler is detached while loading, so a stored true does not query the
                    // hardware count or show the over-limit warning when the form opens.
                    chkHasPingControl.CheckedChanged -= chkHasPingControl_CheckedChanged;
                    chkHasPingControl.Checked = appSettings.HasPingControl;
                    chkHasPingControl.CheckedChanged += chkHasPingControl_CheckedChanged;

                    chkDeviceRepeatCheck.Checked = appSettings.DeviceRepeatCheck;
                    // NumericUpDown.Value throws ArgumentOutOfRangeException outside its range
                    // (0–60 here, 0–30000 for ioPicWinDelay), so stored values must stay within
                    // the designer limits.
                    numDeviceRepeatCountCheck.Value = appSettings.DeviceRepeatCheckDuration;

                    // readonly field, so it can only be assigned here in the constructor.
                    _inEditMode = true;
                    #endregion
                }
                else
                {
                    _inEditMode = false;
                }
            }

            // Summaries are built even when no record exists, in which case the source strings are
            // empty.
            userDataConnectionString.Text = ExtractServerAndDbName(_userDataConnectionString);
            parkingConnectionString.Text = ExtractServerAndDbName(_parkingConnectionString);
            // The application database string comes from AppUtils, not from the settings record;
            // BtnConnectionWizardWinServiceDB_Click changes it directly.
            txtWinServiceConnectionString.Text = ExtractServerAndDbName(AppUtils.ApplicationConnectionStr);

            // Index 0 is English and index 1 the other language; Save() maps index 0 to "en-US"
            // and anything else to "fa-IR".
            appLangType.SelectedIndex = IsEngLang() ? 0 : 1;

            showIoDetails.Checked = Settings.Default.DMShowDetail;
            showIoThumbnails.Checked = Settings.Default.DMShowThumbnails;
            showClocks.Checked = Settings.Default.DMShowClocks;
            checkUserJobEndDate.Checked = Settings.Default.DMCheckUserEndJobDate;
            // Designer range is 1–40, so a stored size outside it throws when assigned.
            userJobEndDateFontSize.Value = Settings.Default.DMUserEndJobDateFontSize;

            txtSoundFileName.Text = Settings.Default.DMUserEndJobExpireSoundFile.Trim();

            chkHasNotification.Checked = Settings.Default.HasNotification;
            rbNotificationRigh2Left.Checked = Settings.Default.NotificationStyleRight2Left;
            // The two style radios are always set opposite to each other, so exactly one is
            // checked.
            rbNotificationBottom2Up.Checked = !rbNotificationRigh2Left.Checked;

            // Push-data and PC-check settings are limited to Permitted users, like event logging
            // above.
            btnPushDataSetting.Enabled = DALUtils.ApplicationUserType == UserType.Permitted;
            btnPcCkeckActivationSetting.Enabled = DALUtils.ApplicationUserType == UserType.Permitted;
            btnClienteleSettings.Enabled = _hasClientelePermission;
        }
        #endregion

        #region Gui

        /// <summary>
        /// Builds one ribbon panel holding an activate button, a blank medium button as spacer, and
        /// a deactivate button, all wired to open LockServiceSettingsForm in the matching mode.
        /// </summary>
        private void PrepareRibbonTab()
        {
            var licensePanel = new RibbonPanel(AppResources.ActivationDeactivationRibbonStr) { ButtonMoreEnabled = false, ButtonMoreVisible = false };
            _ribbonBtnActivateLicense = new RibbonButton(AppResources.ActivationRibbonStr) { MaxSizeMode = RibbonElementSizeMode.Large, MinSizeMode = RibbonElementSizeMode.Large };
            _ribbonBtnActivateLicense.Click += RibbonBtnActivateLicenseClick;
            _ribbonBtnActivateLicense.SmallImage = Resources.license_activation32;
            var licenseNoteButton = new RibbonButton(" ") { MaxSizeMode = RibbonElementSizeMode.Medium, MinSizeMode = RibbonElementSizeMode.Medium };
            _ribbonBtnDeActivateLicense = new RibbonButton(AppResources.DeactivationRibbonStrr) { MaxSizeMode = RibbonElementSizeMode.Large, MinSizeMode = RibbonElementSizeMode.Large };
            _ribbonBtnDeActivateLicense.Click += RibbonBtnDeActivateLicenseClick;
            _ribbonBtnDeActivateLicense.SmallImage = Resources.license_deactivation32;

            licensePanel.Items.Add(_ribbonBtnActivateLicense);
            licensePanel.Items.Add(licenseNoteButton);
            licensePanel.Items.Add(_ribbonBtnDeActivateLicense);
            RibbonTab.Panels.Add(licensePanel);

            _ribbonBtnActivateLicense.Enabled = true;
        }

        /// <summary>
        /// Opens the activation form non-modally without confirmation and keeps it in
        /// _lockServiceSettingsForm.
        /// </summary>
        private void RibbonBtnActivateLicenseClick(object sender, EventArgs e)
        {
            _lockServiceSettingsForm = new LockServiceSettingsForm(ActivationFormMode.Activation);
            _lockServiceSettingsForm.Show();
        }

        private void RibbonBtnDeActivateLicenseClick(object sender, EventArgs e)
        {
            // The default button is the second one (No), and only an explicit Yes continues to the
            // deactivation form.
            if (MessageBox.Show(AppResources.DeactiveConfirm, AppResources.Alert, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, AppUtils.MessageBoxOption) != DialogResult.Yes) return;
            _lockServiceSettingsForm = new LockServiceSettingsForm(ActivationFormMode.DeActivation);
            _lockServiceSettingsForm.Show();
        }

        /// <summary>
        /// Detects English by comparing a localized resource string with its English text, rather
        /// than by reading the current culture.
        /// </summary>
        private static bool IsEngLang()
        {
            return AppResources.VersionStr == "Version";
        }

        /// <summary>
        /// In English mode, hides the parking label and text box and the Windows-service wizard
        /// button.
        /// </summary>
        private void CheckForEngLang()
        {
            if (!IsEngLang()) return;

            label3.Visible = false;
            parkingConnectionString.Visible = false;
            btnConnectionWizardWinServiceDB.Visible = false;
        }

        /// <summary>
        /// Example: "Data Source=SRV1;Initial Catalog=EOS" gives "Server :SRV1 --- Database :EOS",
        /// assuming ExtractTokenData returns the value after each key.
        /// </summary>
        public static string ExtractServerAndDbName(string connectionString)
        {
            return "Server :" + AppUtils.ExtractTokenData(connectionString, "Data Source")
                    + " --- " + "Database :" + AppUtils.ExtractTokenData(connectionString, "Initial Catalog");
        }

        /// <summary>
        /// Three modes, chosen by the flags. ShowDatabaseSelector true returns the database picked
        /// for user data. ShowDatabaseSelector false with isForParking returns the picked parking
        /// database. Both false builds the application string for the fixed Common.DatabaseName. A
        /// cancelled dialog returns an empty string, which every caller treats as no change.
        /// </summary>
        private string GetConnectionString(bool fillCnnItems = false, bool ShowDatabaseSelector = true, bool isForParking = false)
        {
            var frmCnn = new FrmConnectDB(string.Empty); //we dont prefill it!; it brings troubles when user wants to choose new db 
            frmCnn.ShowConnectToDatabase(ShowDatabaseSelector, fillCnnItems, false);
            // Prefills the dialog's server items from the current string of the same mode; the
            // dialog itself is created empty.
            if (fillCnnItems)
                frmCnn.FillDatabaseItems(ShowDatabaseSelector ? AppUtils.UserDataConnectionString : isForParking ? AppUtils.ParkingDBConnectionString : AppUtils.ApplicationConnectionStr);
            if (frmCnn.ShowDialog() != DialogResult.OK)
                return string.Empty;
            // The non-short-circuit | works like || on two bools: either flag means the database
            // chosen in the dialog is used.
            return (ShowDatabaseSelector | (isForParking)) ? frmCnn.GetSQLServerSeletedDBConnectionString() : frmCnn.GetSQLServerConnectionString(Common.DatabaseName);
        }

        private DialogResult GetServiceEndPointAddress(out string ipAddress, out int portNumber, out string username, out string password, out bool SaveLocalSetting)
        {
            ipAddress = "127.0.0.1";
            portNumber = 40011;
            username = string.Empty;
            password = string.Empty;
            SaveLocalSetting = false;
            var defaultPort = "40011";
            // Overwrites the placeholder port with the one parsed from the endpoint text box.
            var currentIpAddress = GetCurrentIPAndPort(out defaultPort);

            var frm = new FrmIPAddress(AppUtils.FrmIpAddressModeType.EtsServiceMode, string.Empty, false, string.Empty, false);
            if (!string.IsNullOrEmpty(currentIpAddress))
                frm.CurrentIPAddress = currentIpAddress;
            // The dialog is given the stored port minus one, so a stored "40011" shows as "40010".
            // int.Parse throws if the text holds a non-numeric port.
            if (defaultPort != "0")
                frm.CurrentPort = (int.Parse(defaultPort) - 1).ToString();
            // Recomputed here: local saving counts as on whenever a local username or password
            // exists, and this also decides which credentials prefill the dialog.
            Common.SaveEtsLocalUserPassword = !string.IsNullOrWhiteSpace(Common.EtsLocalUserName) || !string.IsNullOrWhiteSpace(Common.EtsLocalPassword);
            frm.UserName = (Common.SaveEtsLocalUserPassword ? Common.EtsLocalUserName : _userDataServiceUserName) ?? string.Empty;
            // The local password is stored encrypted and is decrypted with the prefix plus the
            // trimmed local username before it is shown.
            frm.Password = (Common.SaveEtsLocalUserPassword ? Crypto.RijndaelDecrypt(Common.EtsLocalPassword, "BRIRARIA.HardwareManager" + Common.EtsLocalUserName.Trim()) : _userDataServicePassword) ?? string.Empty;
            frm.SaveEtsLocalUserPassword = Common.SaveEtsLocalUserPassword;
            if (frm.ShowDialog() != DialogResult.OK) 
                return DialogResult.Cancel;
            ipAddress = frm.IPAddressEts;
            portNumber = frm.PortNumber;
            username = frm.UserName;
            password = frm.Password;
            SaveLocalSetting = frm.SaveEtsLocalUserPassword;
            return DialogResult.OK;
        }

        /// <summary>
        /// An empty box is first reset to the default endpoint text. Parsing needs exactly four ':'
        /// separated parts; any other count, such as an address containing colons, returns an empty
        /// IP and leaves port at "40011".
        /// </summary>
        private string GetCurrentIPAndPort(out string port)
        {
            port = "40011";
            if (string.IsNullOrEmpty(userDataServiceEndPoint.Text))
                userDataServiceEndPoint.Text = "EndPointIp:127.0.0.1:Port:40011";
            var splitStr = userDataServiceEndPoint.Text.Split(new[] { ':' });
            if (splitStr.Length == 4)
            {
                port = splitStr[3].Trim();
                return splitStr[1].Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// Updates only the field and summary; nothing is persisted until Save().
        /// </summary>
        private void BtnConnectionWizardClick(object sender, EventArgs e)
        {
            var connStr = GetConnectionString(true);
            if (!string.IsNullOrEmpty(connStr))
            {
                _userDataConnectionString = connStr;
                userDataConnectionString.Text = ExtractServerAndDbName(_userDataConnectionString);
            }
        }

        /// <summary>
        /// Credentials go one of two ways. They stay in the form fields and are written to the
        /// database record on Save(), or they are saved encrypted in local user settings while the
        /// fields are cleared.
        /// </summary>
        private void btnConnectionWizard3_Click(object sender, EventArgs e)
        {
            var ipAddress = "127.0.0.1";
            var portNumber = 40011;
            var userName = string.Empty;
            var password = string.Empty;
            var SaveLocalSetting = false;
            // The initial values above are overwritten by the out parameters; cancelling leaves
            // every field unchanged.
            if (GetServiceEndPointAddress(out ipAddress, out portNumber, out userName, out password, out SaveLocalSetting) == DialogResult.Cancel) return;
            if (!string.IsNullOrEmpty(ipAddress))
            {
                _userDataServiceEndPiontIp = ipAddress;
                _userDataServicePort = portNumber;
                // Both branches save Settings.Default at once, so the local credential change
                // persists even if Save() is never called.
                if (!SaveLocalSetting)
                {
                    _userDataServiceUserName = userName;
                    _userDataServicePassword = password;
                    Common.EtsLocalUserName = string.Empty;
                    Common.EtsLocalPassword = string.Empty;
                    Settings.Default.EtsUserName = string.Empty;
                    Settings.Default.EtsPassword = string.Empty;
                    Settings.Default.Save();
                }
                else
                {
                    // Cleared so Save() writes empty credentials to the database while the local
                    // copy is used.
                    _userDataServiceUserName = string.Empty;
                    _userDataServicePassword = string.Empty;
                    Common.EtsLocalUserName = userName.Trim();
                    // Same key scheme as the decryption in GetServiceEndPointAddress, with the
                    // username trimmed in both places.
                    Common.EtsLocalPassword = Crypto.RijndaelEncrypt(password, "BRIRARIA.HardwareManager" + userName.Trim());
                    Settings.Default.EtsUserName = userName.Trim();
                    Settings.Default.EtsPassword = Common.EtsLocalPassword;
                    Settings.Default.Save();
                }
                userDataServiceEndPoint.Text = string.Format("EndPointIp:{0}:Port:{1}", ipAddress, portNumber);
                Common.SaveEtsLocalUserPassword = SaveLocalSetting;
            }
        }

        /// <summary>
        /// Takes effect at once in AppUtils.ApplicationConnectionStr; Save() does not write this
        /// value to the settings record.
        /// </summary>
        private void BtnConnectionWizardWinServiceDB_Click(object sender, EventArgs e)
        {
            var connStr = GetConnectionString(true, false);
            if (!string.IsNullOrEmpty(connStr))
            {
                txtWinServiceConnectionString.Text = ExtractServerAndDbName(connStr);
                AppUtils.ApplicationConnectionStr = connStr;
            }
        }

        /// <summary>
        /// Like the user-data wizard, this only changes the field and summary until Save() encrypts
        /// and stores it.
        /// </summary>
        private void btnConnectionWizardParking_Click(object sender, EventArgs e)
        {
            var connStr = GetConnectionString(true, false, true);
            if (string.IsNullOrEmpty(connStr)) return;
            _parkingConnectionString = connStr;
            parkingConnectionString.Text = ExtractServerAndDbName(_parkingConnectionString);
        }

        /// <summary>
        /// Local user settings are saved before the database work, so they stay saved even when the
        /// database write fails.
        /// </summary>
        public RibbonTabFormSaveState Save()
        {
            try
            {
                Settings.Default.Language = appLangType.SelectedIndex == 0 ? "en-US" : "fa-IR";

                Settings.Default.DMShowDetail = showIoDetails.Checked;
                Settings.Default.DMShowThumbnails = showIoThumbnails.Checked;
                Settings.Default.DMShowClocks = showClocks.Checked;
                Settings.Default.DMCheckUserEndJobDate = checkUserJobEndDate.Checked;
                // Convert.ToInt32 rounds the decimal control value; if conversion throws, 12 is
                // stored.
                try
                {
                    Settings.Default.DMUserEndJobDateFontSize = Convert.ToInt32(userJobEndDateFontSize.Value);
                }
                catch (Exception)
                {
                    Settings.Default.DMUserEndJobDateFontSize = 12;
                }
                Settings.Default.DMUserEndJobExpireSoundFile = txtSoundFileName.Text.Trim();
                Settings.Default.HasNotification = chkHasNotification.Checked;
                Settings.Default.NotificationStyleRight2Left = rbNotificationRigh2Left.Checked;
                Settings.Default.Save();

                // Set only when edit mode expected a record but the reload returned none; a
                // successful save then triggers the restart message and exit.
                var insertMode = false;
                using (var dataContext = DALUtils.CreateNewEOSDB())
                {
                    // In edit mode the stored record is reloaded and modified; otherwise a fresh
                    // LightSetting starts empty.
                    var newSetting = _inEditMode ? dataContext.GetApplicationSettings() : new LightSetting();
                    if (newSetting == null)
                    {
                        insertMode = true;
                        newSetting = new LightSetting();
                    }
                    // The combo index is cast back to DateType, which relies on the item order set
                    // in the constructor.
                    newSetting.DateType = (DateType)dateTimeType.SelectedIndex;

                    #region change connection strings
                    newSetting.UserDataConnString = Crypto.RijndaelEncrypt(_userDataConnectionString, "userDataConnectionString");
                    newSetting.ParkingDBConnString = Crypto.RijndaelEncrypt(_parkingConnectionString, "ParkingDBConnString");
                    #endregion

                    newSetting.UserInfoInIoPicWin = userInfoInIoPicWin.Checked ? (byte)1 : (byte)0;
                    newSetting.IoPicWinDelay = Convert.ToInt32(ioPicWinDelay.Value);

                    #region change service endpoints
                    newSetting.UserDataServiceEndPointIp = string.IsNullOrEmpty(_userDataServiceEndPiontIp) ? string.Empty : _userDataServiceEndPiontIp;
                    newSetting.UserDataServiceUserName = _userDataServiceUserName;
                    newSetting.PcCheckActivationDays = _pcCheckActivationDays;
                    // Same key as the constructor's decryption (prefix plus trimmed username); an
                    // empty password is stored as empty and not encrypted.
                    if (!string.IsNullOrEmpty(_userDataServicePassword))
                        newSetting.UserDataServicePassword = Crypto.RijndaelEncrypt(_userDataServicePassword, "BRIRARIA.HardwareManager" + _userDataServiceUserName.Trim());
                    else
                        newSetting.UserDataServicePassword = string.Empty;
                    newSetting.UserDataServicePort = _userDataServicePort;
                    #endregion

                    #region change connection type
                    // Stored as 0 for database and 1 for service, matching the check in the
                    // constructor.
                    newSetting.UserDataConnectionType = rdbDatabase.Checked ? 0 : 1;
                    #endregion

                    newSetting.LoggingEvents = chkLoggingEvents.Checked;

                    newSetting.HasPingControl = chkHasPingControl.Checked;
                    newSetting.DeviceRepeatCheck = chkDeviceRepeatCheck.Checked;
                    newSetting.DeviceRepeatCheckDuration = Convert.ToInt32(numDeviceRepeatCountCheck.Value);
                    // The following fields are not edited on this form. Existing values are kept,
                    // and nulls become empty strings, or "-1" for SetAutoAdjustDateTime.
                    newSetting.ReadfromExcelFile_ImagePath = newSetting.ReadfromExcelFile_ImagePath ?? string.Empty;
                    newSetting.ReadfromExcelFile_ExcelFullName = string.IsNullOrEmpty(newSetting.ReadfromExcelFile_ExcelFullName) ? string.Empty : newSetting.ReadfromExcelFile_ExcelFullName;
                    newSetting.ReadfromExcelFile_ExcelSheetName = string.IsNullOrEmpty(newSetting.ReadfromExcelFile_ExcelSheetName) ? string.Empty : newSetting.ReadfromExcelFile_ExcelSheetName;
                    newSetting.UpdateVersion = newSetting.UpdateVersion ?? string.Empty;
                    newSetting.ServiceVersion = newSetting.ServiceVersion ?? string.Empty;
                    newSetting.SendValidCardsJobsTitle = newSetting.SendValidCardsJobsTitle ?? string.Empty;
                    newSetting.SetAutoAdjustDateTime = newSetting.SetAutoAdjustDateTime ?? "-1";
                    newSetting.ShowAllServicesManager = chkShowAllService.Checked;
                    // Converts the LightSetting into the stored entity for its SetId.
                    var option = dataContext.GetSetting(newSetting, newSetting?.SetId ?? 0);
                    // Only a record created in this session is queued for insertion; a reloaded
                    // one is updated by SaveSetting.
                    if (!_inEditMode)
                        dataContext.DBSettings.InsertOnSubmit(option);
                    try
                    {
                        _saved = dataContext.SaveSetting(option);

                        // After a first-time insert the restart message is shown and
                        // Application.Exit is requested.
                        if (insertMode)
                        {
                            PelriLio.MessageBox.Show(AppResources.RestartSystem, AppResources.SystemMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
                            Application.Exit();
                        }
                    }
                    catch
                    {
                        // Any exception from saving the record leads to the same restart message
                        // and exit request instead of the error dialog below. The method still
                        // continues to the logging and returns Saved.
                        PelriLio.MessageBox.Show(AppResources.RestartSystem, AppResources.SystemMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
                        Application.Exit();
                    }
                }
                // Logs only when event logging is on and the PC-check button's Tag says the days
                // changed in this session. The Tag starts as the string "false", which
                // Convert.ToBoolean reads as false.
                if (AppUtils.LoggingEvents && (Convert.ToBoolean(btnPcCkeckActivationSetting.Tag ?? false)))
                {
                    var checkDays = (Common.PcCheckActiveDays)_pcCheckActivationDays;
                    // Negative values skip the log entry entirely.
                    if (checkDays >= 0)
                    {
                        // Each day is tested with its own mask; a value holding Saturday and
                        // Monday flags sets only on_Saturday and on_Monday to true.
                        var on_Saturday = (Common.PcCheckActiveDays.Saturday & checkDays) == Common.PcCheckActiveDays.Saturday;
                        var on_Sunday = (Common.PcCheckActiveDays.Sunday & checkDays) == Common.PcCheckActiveDays.Sunday;
                        var on_Monday = (Common.PcCheckActiveDays.Monday & checkDays) == Common.PcCheckActiveDays.Monday;
                        var on_Tuesday = (Common.PcCheckActiveDays.Tuesday & checkDays) == Common.PcCheckActiveDays.Tuesday;
                        var on_Wensday = (Common.PcCheckActiveDays.Wensday & checkDays) == Common.PcCheckActiveDays.Wensday;
                        var on_Thursday = (Common.PcCheckActiveDays.Thursday & checkDays) == Common.PcCheckActiveDays.Thursday;
                        var on_Friday = (Common.PcCheckActiveDays.Friday & checkDays) == Common.PcCheckActiveDays.Friday;
                        var on_Holiday = (Common.PcCheckActiveDays.Holiday & checkDays) == Common.PcCheckActiveDays.Holiday;
                        // Builds one log line with a fixed label for each weekday and for
                        // holidays, followed by the localized activated or deactivated text.
                        AppUtils.RegisterLog(AppResources.ChangedPcCheckItemsTitle + " -> " +
                                             @"شنبه: " + (on_Saturday ?AppResources.ActivateStr : AppResources.DeactivateStr) +
                                             @", یکشنبه: " + (on_Sunday ? AppResources.ActivateStr : AppResources.DeactivateStr) +
                                             @", دوشنبه: " + (on_Monday ? AppResources.ActivateStr : AppResources.DeactivateStr) +
                                             @", سه شنبه: " + (on_Tuesday ? AppResources.ActivateStr : AppResources.DeactivateStr) +
                                             @", چهارشنبه: " + (on_Wensday ? AppResources.ActivateStr : AppResources.DeactivateStr) +
                                             @", پنجشنبه: " + (on_Thursday ? AppResources.ActivateStr : AppResources.DeactivateStr) +
                                             @", جمعه: " + (on_Friday ? AppResources.ActivateStr : AppResources.DeactivateStr) +
                                             @", تعطیلات رسمی: " + (on_Holiday ? AppResources.ActivateStr : AppResources.DeactivateStr)
                                             );
                    }
                }
                return RibbonTabFormSaveState.Saved;
            }
            catch (Exception error)
            {
                // Exceptions reaching here come from the local settings or the database context.
                // Retry returns RetrySave so the host can call Save() again; any other answer
                // returns FormSimpleClose.
                return PelriLio.MessageBox.Show(error.Message, AppResources.ErrorStr, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, AppUtils.MessageBoxOption) == DialogResult.Retry ? RibbonTabFormSaveState.RetrySave : RibbonTabFormSaveState.FormSimpleClose;
            }
        }

        /// <summary>
        /// The full chosen path also becomes the tooltip, since the text box may be too narrow to
        /// show it.
        /// </summary>
        private void BtnSelectSoundFileClick(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            txtSoundFileName.Text = openFileDialog1.FileName;
            toolTip1.SetToolTip(txtSoundFileName, txtSoundFileName.Text);
        }

        /// <summary>
        /// The ribbon panel is added on Load rather than in the constructor, after the host has set
        /// RibbonTab.
        /// </summary>
        private void FrmSettingsLoad(object sender, EventArgs e)
        {
            PrepareRibbonTab();
        }

        /// <summary>
        /// The two radios are exclusive, so this single handler enables the database controls and
        /// disables the service controls, or the reverse.
        /// </summary>
        private void rdbDatabase_CheckedChanged(object sender, EventArgs e)
        {
            var enableVal = rdbDatabase.Checked;
            userDataConnectionString.Enabled = enableVal;
            btnConnectionWizard1.Enabled = enableVal;
            label2.Enabled = enableVal;

            userDataServiceEndPoint.Enabled = !enableVal;
            btnConnectionWizard3.Enabled = !enableVal;
            label9.Enabled = !enableVal;
        }

        private void btnSpecialCardSetthings_Click(object sender, EventArgs e)
        {
            var frm = new FrmSpecialCards();
            frm.ShowDialog();
        }

        /// <summary>
        /// Exports the encrypted connection string, not the plain one. If none is stored yet, the
        /// current application string is encrypted with a fixed key and saved first; with no string
        /// at all, a message is shown and nothing is written.
        /// </summary>
        private void btnExportConnectionString_Click(object sender, EventArgs e)
        {
            var appConnStr = Settings.Default.ApplicationConnectionString;
            if (string.IsNullOrEmpty(appConnStr))
            {
                if (!string.IsNullOrEmpty(AppUtils.ApplicationConnectionStr))
                {
                    appConnStr = Crypto.RijndaelEncrypt(AppUtils.ApplicationConnectionStr, "BRIRARIA.HardwareManager");
                    Settings.Default.ApplicationConnectionString = appConnStr;
                    Settings.Default.Save();
                }
                if (string.IsNullOrEmpty(appConnStr))
                {
                    PelriLio.MessageBox.Show(@"Application Connection String not found!");
                    return;
                }
            }
            saveFileDialog1.FileName = "EOSDBSetting.txt";
            saveFileDialog1.Filter = @"txt files (*.txt)|*.txt|All files (*.*)|*.*";
            // FilterIndex is 1-based, so 2 preselects "All files".
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.RestoreDirectory = true;
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // append is false, so an existing file is overwritten with the single line.
            using (var sw = new StreamWriter(saveFileDialog1.FileName, false))
            {
                sw.WriteLine(appConnStr);
            }
        }

        /// <summary>
        /// Notification style can only be changed while notifications are on.
        /// </summary>
        private void chkHasNotification_CheckedChanged(object sender, EventArgs e)
        {
            grpNotificationStyle.Enabled = chkHasNotification.Checked;
        }

        /// <summary>
        /// The repeat-check duration is editable only while the repeat check is on.
        /// </summary>
        private void chkDeviceRepeatCheck_CheckedChanged(object sender, EventArgs e)
        {
            numDeviceRepeatCountCheck.Enabled = chkDeviceRepeatCheck.Checked;
        }

        /// <summary>
        /// The Tag becomes true only when the dialog returns a different value than before this
        /// click. For example, changing 5 to 7 sets true, and a later change from 7 back to 5 sets
        /// false.
        /// </summary>
        private void btnPcCkeckActivationSetting_Click(object sender, EventArgs e)
        {
            var getForm = new FrmPcCheckActivationSetting(_pcCheckActivationDays);
            if (getForm.ShowDialog() != DialogResult.OK) return;
            var getValue = getForm.PcCheckActivationDays;
            btnPcCkeckActivationSetting.Tag = !(_pcCheckActivationDays == getValue);
            _pcCheckActivationDays = getValue;
            getForm.Dispose();
        }

        /// <summary>
        /// Prompts only when the day flags changed and no save has succeeded. Answering OK cancels
        /// the close and sets the form's DialogResult to OK; Cancel lets the form close.
        /// </summary>
        private void FrmSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!Convert.ToBoolean(btnPcCkeckActivationSetting.Tag ?? false) || _saved) return;
            var diagRes = PelriLio.MessageBox.Show(AppResources.SavePcCheckSettingConfirm, AppResources.SystemMessage,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, AppUtils.MessageBoxOption);
            e.Cancel = diagRes == DialogResult.OK;
            DialogResult = diagRes;
        }

        /// <summary>
        /// Opens the push-data settings dialog modally; all its work happens inside that form.
        /// </summary>
        private void btnPushDataSetting_Click(object sender, EventArgs e)
        {
            var pushForm = new FrmPushDataSettings();
            pushForm.ShowDialog();
        }
        #endregion
        /// <summary>
        /// Refuses ping control when more than 100 hardware entries exist, dynamic ones included.
        /// Unchecking re-enters this handler with Checked false, so it does nothing further, and a
        /// null hardware list compares as false.
        /// </summary>
        private void chkHasPingControl_CheckedChanged(object sender, EventArgs e)
        {
            if (chkHasPingControl.Checked)
            {
                using (var db = DALUtils.CreateNewEOSDB())
                {
                    if (db.GetHardwares(includeDynamicHws: true)?.Count() > 100)
                    {
                        PelriLio.MessageBox.Show(AppResources.PingOverCountHardwareMessage, AppResources.SystemMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, AppUtils.MessageBoxOption);
                        chkHasPingControl.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Edits the first SmsConfig row, or creates one when the table is empty. Changes are
        /// submitted only when the dialog returns OK and carries a setting value. Any exception is
        /// shown in a message box.
        /// </summary>
        private void btnSendSmsConfig_Click(object sender, EventArgs e)
        {
            try
            {
                using (var dbContext = DALUtils.CreateNewEOSDB())
                {
                    var smsConfig = dbContext.SmsConfig.FirstOrDefault();
                    var frm = new FrmSmsConfig(smsConfig);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        if (frm.SmsConfigSetting.HasValue)
                        {
                            var insertMode = "Update";
                            if (smsConfig == null)
                            {
                                smsConfig = new SmsConfig();
                                insertMode = "Insert";
                            }

                            smsConfig.IsActiveInput = frm.SmsConfigSetting.Value.IsActiveInput;
                            smsConfig.IsActiveOutput = frm.SmsConfigSetting.Value.IsActiveOutput;
                            smsConfig.SendMaxDelay_Min = frm.SmsConfigSetting.Value.MaxSendDelayMin;
                            smsConfig.TitleInput = frm.SmsConfigSetting.Value.TitleInput;
                            smsConfig.TitleOutput = frm.SmsConfigSetting.Value.TitleOutput;


                            // A new row must be queued before SubmitChanges; an existing one is
                            // tracked by the context and just updated.
                            if (insertMode.Equals("Insert"))
                                dbContext.SmsConfig.InsertOnSubmit(smsConfig);

                            dbContext.SubmitChanges();
                        }
                    }
                }
            }
            catch (Exception error)
            {
                PelriLio.MessageBox.Show(error.Message, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
            }
        }

        /// <summary>
        /// Each OK builds a new ClienteleSetting from the dialog, and
        /// InsertOrUpdateClienteleSetting stores it; the dialog is not prefilled from stored data.
        /// </summary>
        private void btnClienteleSettings_Click(object sender, EventArgs e)
        {
            var frm = new frmClienteleSettings();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                using (var briraria = DALUtils.CreateNewEOSDB())
                {
                    var clientelesetting = new ClienteleSetting
                    {
                        CreatedCardCountLimit = frm.MaxCardNum,
                        HardwareGroupId = frm.HardwareGroupId,
                        MinValidCreatedCardValue = frm.MinCardRange,
                        MaxValidCreatedCardValue = frm.MaxCardRange,
                        ProviderAddress = frm.ProviderAddress,
                        SendToDeviceEveryDays = frm.SendToDeviceEveryDays,
                        SendToDeviceFromTime = frm.SendFromTime,
                        Isactive = frm.IsActive
                    };
                    var success = briraria.InsertOrUpdateClienteleSetting(clientelesetting);

                    // The success flag picks both the message text and the icon.
                    PelriLio.MessageBox.Show(success ? AppResources.OperationCompletedSuccessfullyStr : AppResources.OperationCompletedWithErrorStr, AppResources.SystemMessage, MessageBoxButtons.OK, success ? MessageBoxIcon.Information : MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);

                }
            }
        }

        #region Designer
        /// <summary>
        /// Owns components such as toolTip1 and is disposed in Dispose(bool).
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label label1;
        private ComboBox dateTimeType;
        private Label label2;
        private TextBox userDataConnectionString;
        private Button btnConnectionWizard1;
        private Button btnConnectionWizardWinServiceDB;
        private TextBox parkingConnectionString;
        private Label label3;
        private CheckBox userInfoInIoPicWin;
        private Label label4;
        private NumericUpDown ioPicWinDelay;
        private Label label5;
        private GroupBox groupBox1;
        private Label label6;
        private ComboBox appLangType;
        private CheckBox showIoThumbnails;
        private CheckBox showIoDetails;
        private CheckBox showClocks;
        private CheckBox checkUserJobEndDate;
        private NumericUpDown userJobEndDateFontSize;
        private Label label7;
        private Button btnSelectSoundFile;
        private TextBox txtSoundFileName;
        private Label label8;
        private OpenFileDialog openFileDialog1;
        private Label label9;
        /// <summary>
        /// Its text is also the data source GetCurrentIPAndPort parses, so its format must stay
        /// "EndPointIp:ip:Port:port".
        /// </summary>
        private TextBox userDataServiceEndPoint;
        private Button btnConnectionWizard3;
        private RadioButton rdbService;
        private RadioButton rdbDatabase;
        private Label label10;
        private Button btnSpecialCardSetthings;
        private Button btnExportConnectionString;
        private SaveFileDialog saveFileDialog1;
        private CheckBox chkLoggingEvents;
        private OpenFileDialog OpenFileDialogForDeviceUpdate;
        private CheckBox chkHasNotification;
        private GroupBox grpNotificationStyle;
        private RadioButton rbNotificationBottom2Up;
        private RadioButton rbNotificationRigh2Left;
        private CheckBox chkHasPingControl;
        private TextBox txtWinServiceConnectionString;
        private Button btnConnectionWizardParking;
        private Label label12;
        private CheckBox chkDeviceRepeatCheck;
        private Label label11;
        private NumericUpDown numDeviceRepeatCountCheck;
        private ToolTip toolTip1;
        /// <summary>
        /// Its Tag doubles as the "PC-check days changed" flag read by Save() and
        /// FrmSettings_FormClosing.
        /// </summary>
        private Button btnPcCkeckActivationSetting;
        private Button btnPushDataSetting;
        private CheckBox chkShowAllService;
        private Button btnSendSmsConfig;
        private Button btnClienteleSettings;

        /// <summary>
        /// Disposes designer components only on explicit disposal, then lets the base Form release
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called first in the constructor. It creates the controls, applies localized resources,
        /// sets ranges such as 0–30000, 1–40 and 0–60, and wires the handlers, including
        /// rdbDatabase and chkHasPingControl CheckedChanged, which the constructor's loading code
        /// then triggers or detaches.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSettings));
            label1 = new Label();
            dateTimeType = new ComboBox();
            label2 = new Label();
            userDataConnectionString = new TextBox();
            btnConnectionWizard1 = new Button();
            btnConnectionWizardWinServiceDB = new Button();
            parkingConnectionString = new TextBox();
            label3 = new Label();
            userInfoInIoPicWin = new CheckBox();
            label4 = new Label();
            ioPicWinDelay = new NumericUpDown();
            label5 = new Label();
            groupBox1 = new GroupBox();
            grpNotificationStyle = new GroupBox();
            rbNotificationBottom2Up = new RadioButton();
            rbNotificationRigh2Left = new RadioButton();
            btnPcCkeckActivationSetting = new Button();
            btnExportConnectionString = new Button();
            btnSpecialCardSetthings = new Button();
            rdbService = new RadioButton();
            rdbDatabase = new RadioButton();
            label10 = new Label();
            btnSendSmsConfig = new Button();
            btnPushDataSetting = new Button();
            label9 = new Label();
            userDataServiceEndPoint = new TextBox();
            btnConnectionWizard3 = new Button();
            chkHasNotification = new CheckBox();
            chkHasPingControl = new CheckBox();
            chkLoggingEvents = new CheckBox();
            btnSelectSoundFile = new Button();
            txtSoundFileName = new TextBox();
            label8 = new Label();
            userJobEndDateFontSize = new NumericUpDown();
            label7 = new Label();
            checkUserJobEndDate = new CheckBox();
            showClocks = new CheckBox();
            showIoThumbnails = new CheckBox();
            showIoDetails = new CheckBox();
            chkDeviceRepeatCheck = new CheckBox();
            label6 = new Label();
            appLangType = new ComboBox();
            openFileDialog1 = new OpenFileDialog();
            saveFileDialog1 = new SaveFileDialog();
            OpenFileDialogForDeviceUpdate = new OpenFileDialog();
            txtWinServiceConnectionString = new TextBox();
            btnConnectionWizardParking = new Button();
            label12 = new Label();
            label11 = new Label();
            numDeviceRepeatCountCheck = new NumericUpDown();
            toolTip1 = new ToolTip(components);
            chkShowAllService = new CheckBox();
            btnClienteleSettings = new Button();
            ((System.ComponentModel.ISupportInitialize)ioPicWinDelay).BeginInit();
            groupBox1.SuspendLayout();
            grpNotificationStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)userJobEndDateFontSize).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numDeviceRepeatCountCheck).BeginInit();
            SuspendLayout();
            // label1
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // dateTimeType
            dateTimeType.DropDownStyle = ComboBoxStyle.DropDownList;
            dateTimeType.FormattingEnabled = true;
            resources.ApplyResources(dateTimeType, "dateTimeType");
            dateTimeType.Name = "dateTimeType";
            // label2
            resources.ApplyResources(label2, "label2");
            label2.ForeColor = Color.Navy;
            label2.Name = "label2";
            // userDataConnectionString
            resources.ApplyResources(userDataConnectionString, "userDataConnectionString");
            userDataConnectionString.Name = "userDataConnectionString";
            userDataConnectionString.ReadOnly = true;
            // btnConnectionWizard1
            resources.ApplyResources(btnConnectionWizard1, "btnConnectionWizard1");
            btnConnectionWizard1.Name = "btnConnectionWizard1";
            btnConnectionWizard1.UseVisualStyleBackColor = true;
            btnConnectionWizard1.Click += BtnConnectionWizardClick;
            // btnConnectionWizardWinServiceDB
            resources.ApplyResources(btnConnectionWizardWinServiceDB, "btnConnectionWizardWinServiceDB");
            btnConnectionWizardWinServiceDB.Name = "btnConnectionWizardWinServiceDB";
            btnConnectionWizardWinServiceDB.UseVisualStyleBackColor = true;
            btnConnectionWizardWinServiceDB.Click += BtnConnectionWizardWinServiceDB_Click;
            // parkingConnectionString
            parkingConnectionString.BackColor = SystemColors.Control;
            resources.ApplyResources(parkingConnectionString, "parkingConnectionString");
            parkingConnectionString.Name = "parkingConnectionString";
            parkingConnectionString.ReadOnly = true;
            // label3
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // userInfoInIoPicWin
            resources.ApplyResources(userInfoInIoPicWin, "userInfoInIoPicWin");
            userInfoInIoPicWin.Name = "userInfoInIoPicWin";
            userInfoInIoPicWin.UseVisualStyleBackColor = true;
            // label4
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // ioPicWinDelay
            resources.ApplyResources(ioPicWinDelay, "ioPicWinDelay");
            ioPicWinDelay.Maximum = 30000;
            ioPicWinDelay.Name = "ioPicWinDelay";
            // label5
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // groupBox1
            groupBox1.Controls.Add(grpNotificationStyle);
            groupBox1.Controls.Add(btnPcCkeckActivationSetting);
            groupBox1.Controls.Add(btnExportConnectionString);
            groupBox1.Controls.Add(btnSpecialCardSetthings);
            groupBox1.Controls.Add(rdbService);
            groupBox1.Controls.Add(rdbDatabase);
            groupBox1.Controls.Add(label10);
            groupBox1.Controls.Add(btnSendSmsConfig);
            groupBox1.Controls.Add(btnPushDataSetting);
            groupBox1.Controls.Add(label9);
            groupBox1.Controls.Add(userDataServiceEndPoint);
            groupBox1.Controls.Add(btnConnectionWizard3);
            groupBox1.Controls.Add(chkHasNotification);
            groupBox1.Controls.Add(chkHasPingControl);
            groupBox1.Controls.Add(chkLoggingEvents);
            groupBox1.Controls.Add(btnSelectSoundFile);
            groupBox1.Controls.Add(txtSoundFileName);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(userJobEndDateFontSize);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(checkUserJobEndDate);
            groupBox1.Controls.Add(showClocks);
            groupBox1.Controls.Add(showIoThumbnails);
            groupBox1.Controls.Add(showIoDetails);
            groupBox1.Controls.Add(userDataConnectionString);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(ioPicWinDelay);
            groupBox1.Controls.Add(btnConnectionWizard1);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(userInfoInIoPicWin);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // grpNotificationStyle
            grpNotificationStyle.Controls.Add(rbNotificationBottom2Up);
            grpNotificationStyle.Controls.Add(rbNotificationRigh2Left);
            resources.ApplyResources(grpNotificationStyle, "grpNotificationStyle");
            grpNotificationStyle.ForeColor = Color.Maroon;
            grpNotificationStyle.Name = "grpNotificationStyle";
            grpNotificationStyle.TabStop = false;
            // rbNotificationBottom2Up
            rbNotificationBottom2Up.ForeColor = Color.Navy;
            resources.ApplyResources(rbNotificationBottom2Up, "rbNotificationBottom2Up");
            rbNotificationBottom2Up.Name = "rbNotificationBottom2Up";
            rbNotificationBottom2Up.UseVisualStyleBackColor = true;
            // rbNotificationRigh2Left
            rbNotificationRigh2Left.ForeColor = Color.Navy;
            resources.ApplyResources(rbNotificationRigh2Left, "rbNotificationRigh2Left");
            rbNotificationRigh2Left.Name = "rbNotificationRigh2Left";
            rbNotificationRigh2Left.UseVisualStyleBackColor = true;
            // btnPcCkeckActivationSetting
            resources.ApplyResources(btnPcCkeckActivationSetting, "btnPcCkeckActivationSetting");
            btnPcCkeckActivationSetting.Name = "btnPcCkeckActivationSetting";
            btnPcCkeckActivationSetting.Tag = "false";
            btnPcCkeckActivationSetting.UseVisualStyleBackColor = true;
            btnPcCkeckActivationSetting.Click += btnPcCkeckActivationSetting_Click;
            // btnExportConnectionString
            resources.ApplyResources(btnExportConnectionString, "btnExportConnectionString");
            btnExportConnectionString.Name = "btnExportConnectionString";
            btnExportConnectionString.UseVisualStyleBackColor = true;
            btnExportConnectionString.Click += btnExportConnectionString_Click;
            // btnSpecialCardSetthings
            resources.ApplyResources(btnSpecialCardSetthings, "btnSpecialCardSetthings");
            btnSpecialCardSetthings.Name = "btnSpecialCardSetthings";
            btnSpecialCardSetthings.UseVisualStyleBackColor = true;
            btnSpecialCardSetthings.Click += btnSpecialCardSetthings_Click;
            // rdbService
            resources.ApplyResources(rdbService, "rdbService");
            rdbService.ForeColor = Color.FromArgb(0, 64, 0);
            rdbService.Name = "rdbService";
            rdbService.UseVisualStyleBackColor = true;
            // rdbDatabase
            resources.ApplyResources(rdbDatabase, "rdbDatabase");
            rdbDatabase.Checked = true;
            rdbDatabase.ForeColor = Color.Navy;
            rdbDatabase.Name = "rdbDatabase";
            rdbDatabase.TabStop = true;
            rdbDatabase.UseVisualStyleBackColor = true;
            rdbDatabase.CheckedChanged += rdbDatabase_CheckedChanged;
            // label10
            resources.ApplyResources(label10, "label10");
            label10.ForeColor = Color.Maroon;
            label10.Name = "label10";
            // btnSendSmsConfig
            resources.ApplyResources(btnSendSmsConfig, "btnSendSmsConfig");
            btnSendSmsConfig.Name = "btnSendSmsConfig";
            btnSendSmsConfig.UseVisualStyleBackColor = true;
            btnSendSmsConfig.Click += btnSendSmsConfig_Click;
            // btnPushDataSetting
            resources.ApplyResources(btnPushDataSetting, "btnPushDataSetting");
            btnPushDataSetting.Name = "btnPushDataSetting";
            btnPushDataSetting.UseVisualStyleBackColor = true;
            btnPushDataSetting.Click += btnPushDataSetting_Click;
            // label9
            resources.ApplyResources(label9, "label9");
            label9.ForeColor = Color.FromArgb(0, 64, 0);
            label9.Name = "label9";
            // userDataServiceEndPoint
            resources.ApplyResources(userDataServiceEndPoint, "userDataServiceEndPoint");
            userDataServiceEndPoint.Name = "userDataServiceEndPoint";
            userDataServiceEndPoint.ReadOnly = true;
            // btnConnectionWizard3
            resources.ApplyResources(btnConnectionWizard3, "btnConnectionWizard3");
            btnConnectionWizard3.Name = "btnConnectionWizard3";
            btnConnectionWizard3.UseVisualStyleBackColor = true;
            btnConnectionWizard3.Click += btnConnectionWizard3_Click;
            // chkHasNotification
            chkHasNotification.ForeColor = Color.Maroon;
            resources.ApplyResources(chkHasNotification, "chkHasNotification");
            chkHasNotification.Name = "chkHasNotification";
            chkHasNotification.UseVisualStyleBackColor = true;
            chkHasNotification.CheckedChanged += chkHasNotification_CheckedChanged;
            // chkHasPingControl
            resources.ApplyResources(chkHasPingControl, "chkHasPingControl");
            chkHasPingControl.Name = "chkHasPingControl";
            chkHasPingControl.UseVisualStyleBackColor = true;
            chkHasPingControl.CheckedChanged += chkHasPingControl_CheckedChanged;
            // chkLoggingEvents
            resources.ApplyResources(chkLoggingEvents, "chkLoggingEvents");
            chkLoggingEvents.Name = "chkLoggingEvents";
            chkLoggingEvents.UseVisualStyleBackColor = true;
            // btnSelectSoundFile
            resources.ApplyResources(btnSelectSoundFile, "btnSelectSoundFile");
            btnSelectSoundFile.Name = "btnSelectSoundFile";
            btnSelectSoundFile.UseVisualStyleBackColor = true;
            btnSelectSoundFile.Click += BtnSelectSoundFileClick;
            // txtSoundFileName
            resources.ApplyResources(txtSoundFileName, "txtSoundFileName");
            txtSoundFileName.Name = "txtSoundFileName";
            // label8
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // userJobEndDateFontSize
            resources.ApplyResources(userJobEndDateFontSize, "userJobEndDateFontSize");
            userJobEndDateFontSize.Maximum = 40;
            userJobEndDateFontSize.Minimum = 1;
            userJobEndDateFontSize.Name = "userJobEndDateFontSize";
            userJobEndDateFontSize.Value = 1;
            // label7
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // checkUserJobEndDate
            resources.ApplyResources(checkUserJobEndDate, "checkUserJobEndDate");
            checkUserJobEndDate.Name = "checkUserJobEndDate";
            checkUserJobEndDate.UseVisualStyleBackColor = true;
            // showClocks
            resources.ApplyResources(showClocks, "showClocks");
            showClocks.Name = "showClocks";
            showClocks.UseVisualStyleBackColor = true;
            // showIoThumbnails
            resources.ApplyResources(showIoThumbnails, "showIoThumbnails");
            showIoThumbnails.Name = "showIoThumbnails";
            showIoThumbnails.UseVisualStyleBackColor = true;
            // showIoDetails
            resources.ApplyResources(showIoDetails, "showIoDetails");
            showIoDetails.Name = "showIoDetails";
            showIoDetails.UseVisualStyleBackColor = true;
            // chkDeviceRepeatCheck
            resources.ApplyResources(chkDeviceRepeatCheck, "chkDeviceRepeatCheck");
            chkDeviceRepeatCheck.ForeColor = Color.FromArgb(192, 0, 0);
            chkDeviceRepeatCheck.Name = "chkDeviceRepeatCheck";
            chkDeviceRepeatCheck.UseVisualStyleBackColor = true;
            chkDeviceRepeatCheck.CheckedChanged += chkDeviceRepeatCheck_CheckedChanged;
            // label6
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // appLangType
            appLangType.DropDownStyle = ComboBoxStyle.DropDownList;
            appLangType.FormattingEnabled = true;
            appLangType.Items.AddRange(new object[] { resources.GetString("appLangType.Items"), resources.GetString("appLangType.Items1") });
            resources.ApplyResources(appLangType, "appLangType");
            appLangType.Name = "appLangType";
            // openFileDialog1
            openFileDialog1.DefaultExt = "wav";
            openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources(openFileDialog1, "openFileDialog1");
            // OpenFileDialogForDeviceUpdate
            OpenFileDialogForDeviceUpdate.FileName = "OpenFileDialogForDeviceUpdate";
            resources.ApplyResources(OpenFileDialogForDeviceUpdate, "OpenFileDialogForDeviceUpdate");
            // txtWinServiceConnectionString
            resources.ApplyResources(txtWinServiceConnectionString, "txtWinServiceConnectionString");
            txtWinServiceConnectionString.Name = "txtWinServiceConnectionString";
            txtWinServiceConnectionString.ReadOnly = true;
            // btnConnectionWizardParking
            resources.ApplyResources(btnConnectionWizardParking, "btnConnectionWizardParking");
            btnConnectionWizardParking.Name = "btnConnectionWizardParking";
            btnConnectionWizardParking.UseVisualStyleBackColor = true;
            btnConnectionWizardParking.Click += btnConnectionWizardParking_Click;
            // label12
            resources.ApplyResources(label12, "label12");
            label12.Name = "label12";
            // label11
            resources.ApplyResources(label11, "label11");
            label11.ForeColor = Color.Navy;
            label11.Name = "label11";
            // numDeviceRepeatCountCheck
            resources.ApplyResources(numDeviceRepeatCountCheck, "numDeviceRepeatCountCheck");
            numDeviceRepeatCountCheck.ForeColor = Color.Navy;
            numDeviceRepeatCountCheck.Maximum = 60;
            numDeviceRepeatCountCheck.Name = "numDeviceRepeatCountCheck";
            toolTip1.SetToolTip(numDeviceRepeatCountCheck, resources.GetString("numDeviceRepeatCountCheck.ToolTip"));
            // chkShowAllService
            resources.ApplyResources(chkShowAllService, "chkShowAllService");
            chkShowAllService.Name = "chkShowAllService";
            chkShowAllService.UseVisualStyleBackColor = true;
            // btnClienteleSettings
            resources.ApplyResources(btnClienteleSettings, "btnClienteleSettings");
            btnClienteleSettings.Name = "btnClienteleSettings";
            btnClienteleSettings.UseVisualStyleBackColor = true;
            btnClienteleSettings.Click += btnClienteleSettings_Click;
            // FrmSettings
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label11);
            Controls.Add(numDeviceRepeatCountCheck);
            Controls.Add(txtWinServiceConnectionString);
            Controls.Add(appLangType);
            Controls.Add(label6);
            Controls.Add(groupBox1);
            Controls.Add(btnConnectionWizardParking);
            Controls.Add(btnConnectionWizardWinServiceDB);
            Controls.Add(parkingConnectionString);
            Controls.Add(label12);
            Controls.Add(label3);
            Controls.Add(dateTimeType);
            Controls.Add(chkDeviceRepeatCheck);
            Controls.Add(chkShowAllService);
            Controls.Add(label1);
            Controls.Add(btnClienteleSettings);
            DoubleBuffered = true;
            Name = "FrmSettings";
            ShowInTaskbar = false;
            FormClosing += FrmSettings_FormClosing;
            Load += FrmSettingsLoad;
            ((System.ComponentModel.ISupportInitialize)ioPicWinDelay).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            grpNotificationStyle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)userJobEndDateFontSize).EndInit();
            ((System.ComponentModel.ISupportInitialize)numDeviceRepeatCountCheck).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
