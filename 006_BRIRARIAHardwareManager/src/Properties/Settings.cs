// The manager's settings (user.config / the program's .config): every setting the code reads or
// writes, with its default and scope. ApplicationConnectionString holds the database connection string
// encrypted; it is empty until the user picks the database in the connection dialog (FrmConnectDB).
using System.Configuration;

namespace BRIRARIA.HardwareManager.Properties
{
    /// <summary>
    /// Every property reads and writes the base indexer under its own name; a missing value is
    /// built from the DefaultSettingValue text converted to the property's type, e.g. "12" becomes
    /// int 12 and "False" becomes bool false. User-scoped values are written per user by Save;
    /// application-scoped ones come from the program's .config and are not written by Save, so
    /// assigning them changes only the running copy.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once when the type is first used, and wrapped by Synchronized so that code on
        /// several threads shares one thread-safe instance.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Language
        {
            get => (string)this["Language"];
            set => this["Language"] = value;
        }

        /// <summary>
        /// Stored as a string despite its "False" default, so callers must parse or compare the
        /// text themselves.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("False")]
        public string RunMultiple
        {
            get => (string)this["RunMultiple"];
            set => this["RunMultiple"] = value;
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("False")]
        public string ForceRunAsAdministrator
        {
            get => (string)this["ForceRunAsAdministrator"];
            set => this["ForceRunAsAdministrator"] = value;
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("False")]
        public bool ActivateMethodLog
        {
            get => (bool)this["ActivateMethodLog"];
            set => this["ActivateMethodLog"] = value;
        }

        /// <summary>
        /// A real bool, unlike the string-typed flags around it.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("True")]
        public bool LockServiceActivate
        {
            get => (bool)this["LockServiceActivate"];
            set => this["LockServiceActivate"] = value;
        }

        /// <summary>
        /// Request in LockServiceSettingsForm connects to this address directly; the default is the
        /// local machine.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("127.0.0.1")]
        public string LockServiceIp
        {
            get => (string)this["LockServiceIp"];
            set => this["LockServiceIp"] = value;
        }

        /// <summary>
        /// Kept as text; LockServiceSettingsForm parses it and uses 17590 when parsing fails.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("17590")]
        public string LockServicePort
        {
            get => (string)this["LockServicePort"];
            set => this["LockServicePort"] = value;
        }

        /// <summary>
        /// Milliseconds as text; LockServiceSettingsForm takes it when it parses and fits its
        /// timeout control's range, otherwise 10000.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("5000")]
        public string LockServiceTimeOut
        {
            get => (string)this["LockServiceTimeOut"];
            set => this["LockServiceTimeOut"] = value;
        }

        /// <summary>
        /// Another string-typed flag with a "False" default.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("False")]
        public string HasWinkart1400Compatibility
        {
            get => (string)this["HasWinkart1400Compatibility"];
            set => this["HasWinkart1400Compatibility"] = value;
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("False")]
        public bool FileTransferDateConversion
        {
            get => (bool)this["FileTransferDateConversion"];
            set => this["FileTransferDateConversion"] = value;
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("False")]
        public bool ShowErrors
        {
            get => (bool)this["ShowErrors"];
            set => this["ShowErrors"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AutomaticAdjustDateTime
        {
            get => (bool)this["AutomaticAdjustDateTime"];
            set => this["AutomaticAdjustDateTime"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool VersionChangeSeen
        {
            get => (bool)this["VersionChangeSeen"];
            set => this["VersionChangeSeen"] = value;
        }

        /// <summary>
        /// Starts at 0 for each user and is written per user, as are all user-scoped members.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int VersionChangeRowsCount
        {
            get => (int)this["VersionChangeRowsCount"];
            set => this["VersionChangeRowsCount"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool HasNotification
        {
            get => (bool)this["HasNotification"];
            set => this["HasNotification"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool NotificationStyleRight2Left
        {
            get => (bool)this["NotificationStyleRight2Left"];
            set => this["NotificationStyleRight2Left"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool DMShowThumbnails
        {
            get => (bool)this["DMShowThumbnails"];
            set => this["DMShowThumbnails"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool DMShowDetail
        {
            get => (bool)this["DMShowDetail"];
            set => this["DMShowDetail"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool DMShowClocks
        {
            get => (bool)this["DMShowClocks"];
            set => this["DMShowClocks"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DMCheckUserEndJobDate
        {
            get => (bool)this["DMCheckUserEndJobDate"];
            set => this["DMCheckUserEndJobDate"] = value;
        }

        /// <summary>
        /// Read as an int, 12 when the user has never changed it.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("12")]
        public int DMUserEndJobDateFontSize
        {
            get => (int)this["DMUserEndJobDateFontSize"];
            set => this["DMUserEndJobDateFontSize"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DMUserEndJobExpireSoundFile
        {
            get => (string)this["DMUserEndJobExpireSoundFile"];
            set => this["DMUserEndJobExpireSoundFile"] = value;
        }

        /// <summary>
        /// A tab index stored per user, 0 by default.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int DMActiveTabIdx
        {
            get => (int)this["DMActiveTabIdx"];
            set => this["DMActiveTabIdx"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int AppTheme
        {
            get => (int)this["AppTheme"];
            set => this["AppTheme"] = value;
        }

        /// <summary>
        /// Defaults to 6 per user.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("6")]
        public int ThumbnailViewCount
        {
            get => (int)this["ThumbnailViewCount"];
            set => this["ThumbnailViewCount"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int NMAccessMode
        {
            get => (int)this["NMAccessMode"];
            set => this["NMAccessMode"] = value;
        }

        /// <summary>
        /// Defaults to 1 rather than 0.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int DefaultRegionId
        {
            get => (int)this["DefaultRegionId"];
            set => this["DefaultRegionId"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string EtsUserName
        {
            get => (string)this["EtsUserName"];
            set => this["EtsUserName"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string EtsPassword
        {
            get => (string)this["EtsPassword"];
            set => this["EtsPassword"] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ApplicationConnectionString
        {
            get => (string)this["ApplicationConnectionString"];
            set => this["ApplicationConnectionString"] = value;
        }

        /// <summary>
        /// Empty until set; callers must cope with an empty connection string.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ValidListConnectionString
        {
            get => (string)this["ValidListConnectionString"];
            set => this["ValidListConnectionString"] = value;
        }

        /// <summary>
        /// User-scoped, unlike LockServiceIp, so each user can point at a different monitor; the
        /// default is the local machine.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("127.0.0.1")]
        public string BRIRARIAWinServiceHardwareMonitorIPAddress
        {
            get => (string)this["BRIRARIAWinServiceHardwareMonitorIPAddress"];
            set => this["BRIRARIAWinServiceHardwareMonitorIPAddress"] = value;
        }
    }
}
