using BrirariaClocks;

namespace BRIRARIA.DataAccessLayer.Hardware.Record
{
    /// <summary>
    /// Light veserion of Setting
    /// </summary>
    public class LightSetting
    {
        /// <summary>
        /// Set Id.
        /// </summary>
        public int SetId { get; set; }

        /// <summary>
        /// Setting -- For presence Only Direction Control ---
        /// </summary>
        public DateType DateType { get; set; }

        /// <summary>
        /// entity connection to User Data
        /// </summary>
        public string UserDataConnString { get; set; }

        /// <summary>
        /// entity connection to Parking DB
        /// </summary>
        public string ParkingDBConnString { get; set; }

        /// <summary>
        /// User data connection type
        /// </summary>
        public int UserDataConnectionType { get; set; }

        /// <summary>
        /// Service Ip address string
        /// </summary>
        public string UserDataServiceEndPointIp { get; set; }

        /// <summary>
        /// Service Port Number
        /// </summary>
        public int UserDataServicePort { get; set; }

        /// <summary>
        /// Service User name for connecting
        /// </summary>
        public string UserDataServiceUserName { get; set; }

        /// <summary>
        /// Only the property itself is shown here; any effect of this flag on what the manager
        /// lists is decided by the code that reads it.
        /// </summary>
        public bool ShowAllServicesManager { get; set; }

        /// <summary>
        /// Carried as a plain flag; nothing in this class checks it against the bitness of the
        /// running process.
        /// </summary>
        public bool IsServiceX64 { get; set; }

        /// <summary>
        /// Service Password for connecting
        /// </summary>
        public string UserDataServicePassword { get; set; }

        /// <summary>
        /// Defaults to false like every bool here, so event logging stays off unless the loaded
        /// setting turns it on.
        /// </summary>
        public bool LoggingEvents { get; set; }

        /// <summary>
        /// Defaults to false, so ping control stays off until the stored setting sets it.
        /// </summary>
        public bool HasPingControl { get; set; }

        /// <summary>
        /// Specifies if we have PC_CHECK turn on
        /// </summary>
        public bool DeviceRepeatCheck { get; set; }

        /// <summary>
        /// Specifies if we need to show user info in WinIO pic
        /// </summary>
        public int UserInfoInIoPicWin { get; set; }

        /// <summary>
        /// Specifies the device repeat check durations.
        /// </summary>
        public int DeviceRepeatCheckDuration { get; set; }

        /// <summary>
        /// Pc Check Activation Days
        /// </summary>
        public int PcCheckActivationDays { get; set; }

        /// <summary>
        /// In Seconds
        /// </summary>
        public int IoPicWinDelay { get; set; }

        /// <summary>
        /// Used for ReadfromExcelFile application
        /// </summary>
        public string ReadfromExcelFile_ImagePath { get; set; }

        /// <summary>
        /// Used for ReadfromExcelFile application
        /// </summary>
        public string ReadfromExcelFile_ExcelFullName { get; set; }

        /// <summary>
        /// Used for ReadfromExcelFile application
        /// </summary>
        public string ReadfromExcelFile_ExcelSheetName { get; set; }

        /// <summary>
        /// Update Version
        /// </summary>
        public string UpdateVersion { get; set; }

        /// <summary>
        /// Service Version
        /// </summary>
        public string ServiceVersion { get; set; }

        /// <summary>
        /// Title for scheduled task
        /// </summary>
        public string SendValidCardsJobsTitle { get; set; }


        /// <summary>
        /// Scheet Enet Time
        /// </summary>
        public string SetAutoAdjustDateTime { get; set; }

        /// <summary>
        /// Lock Setting
        /// </summary>
        public string LockItems { get; set; }

        /// <summary>
        /// ReadfromExcelFile
        /// </summary>
        public bool ReadfromExcelFile_ContinueAutomatically { get; set; }

        /// <summary>
        /// Last Dumped Virtual Id, used to update table dump.
        /// </summary>
        public long LastDumpedVirtualId { get; set; }


    }
}
