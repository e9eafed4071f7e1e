/*
 * Maps dbo.Settings, one property per column. The columns hold connection strings for user data
 * and a parking database, a user-data service endpoint with credentials, device repeat-check
 * options, Excel import paths, update packages as binary data with version strings, and a set of
 * flags. Each Column names its private field through Storage, and LINQ to SQL reads and writes
 * that field directly. SetId is the only primary key and is generated by the database. Setters
 * store a value only when it differs and raise no events, so the DataContext finds edits by
 * comparing with the values it loaded.
 */
using System;
using System.Data.Linq.Mapping;
using BrirariaClocks;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.Settings")]
    public class Settings
    {
        private int _setId;
        /// <summary>
        /// A new Settings holds the zero value of the DateType enum until this field is set.
        /// </summary>
        private DateType _dateType;
        private string _userDataConnString;
        private string _parkingDBConnString;
        private int _userInfoInIoPicWin;
        private int _ioPicWinDelay;
        private string _userDataServiceEndPointIp;
        private int _userDataServicePort;
        private string _userDataServiceUserName;
        private string _userDataServicePassword;
        private bool _deviceRepeatCheck;
        private int _deviceRepeatCheckDuration;
        private int _userDataConnectionType;
        private bool _loggingEvents;
        private bool _hasPingControl;
        private int _pcCheckActivationDays;
        private long _lastDumpedVirtualId;
        private string _readfromExcelFile_ImagePath;
        private string _readfromExcelFile_ExcelFullName;
        private string _readfromExcelFile_ExcelSheetName;
        private bool _readfromExcelFile_ContinueAutomatically;
        private string _updateVersion;
        /// <summary>
        /// Both update blobs start null on a new object, which their nullable varbinary(MAX)
        /// columns accept.
        /// </summary>
        private byte[] _updateManagerData;
        private byte[] _updateServiceData;
        private bool _updateServiceDone;
        private bool _showAllServicesManager;
        private bool _updateHasPermission;
        private string _serviceVersion;
        private bool _isServiceX64;
        private bool _tblHardwareInAction;
        private string _lockItems;
        private string _sendValidCardsJobsTitle;
        /// <summary>
        /// This is the only field with an initializer. A new Settings therefore carries "-1" in
        /// this NOT NULL column, while the other NOT NULL string fields start null and need values
        /// before insert.
        /// </summary>
        private string _setAutoAdjustDateTime = "-1";
        private DateTime? _assemblyModifyDateTime;

        /// <summary>
        /// The image path is NOT NULL varchar(1000). A new object holds null here, and paths longer
        /// than 1000 characters don't fit the column.
        /// </summary>
        [Column(Storage = "_readfromExcelFile_ImagePath", DbType = "varchar(1000) NOT NULL")]
        public string ReadfromExcelFile_ImagePath
        {
            get
            {
                return this._readfromExcelFile_ImagePath;
            }
            set
            {
                if (this._readfromExcelFile_ImagePath != (value))
                {
                    this._readfromExcelFile_ImagePath = value;
                }
            }
        }

        /// <summary>
        /// The Excel full name follows the same rules as the image path: NOT NULL, up to 1000
        /// characters, and null on a new object.
        /// </summary>
        [Column(Storage = "_readfromExcelFile_ExcelFullName", DbType = "varchar(1000) NOT NULL")]
        public string ReadfromExcelFile_ExcelFullName
        {
            get
            {
                return this._readfromExcelFile_ExcelFullName;
            }
            set
            {
                if (this._readfromExcelFile_ExcelFullName != (value))
                {
                    this._readfromExcelFile_ExcelFullName = value;
                }
            }
        }

        /// <summary>
        /// The sheet name column is shorter, at 100 characters. It is also NOT NULL, so an empty
        /// string is acceptable where null is not.
        /// </summary>
        [Column(Storage = "_readfromExcelFile_ExcelSheetName", DbType = "varchar(100) NOT NULL")]
        public string ReadfromExcelFile_ExcelSheetName
        {
            get
            {
                return this._readfromExcelFile_ExcelSheetName;
            }
            set
            {
                if (this._readfromExcelFile_ExcelSheetName != (value))
                {
                    this._readfromExcelFile_ExcelSheetName = value;
                }
            }
        }

        /// <summary>
        /// The Default 0 in DbType only matters for a table created from this mapping. An insert
        /// through LINQ to SQL sends the property's own value, which is false on a new object.
        /// </summary>
        [Column(Storage = "_readfromExcelFile_ContinueAutomatically", DbType = "Bit NOT NULL Default 0")]
        public bool ReadfromExcelFile_ContinueAutomatically
        {
            get
            {
                return this._readfromExcelFile_ContinueAutomatically;
            }
            set
            {
                if (this._readfromExcelFile_ContinueAutomatically != (value))
                {
                    this._readfromExcelFile_ContinueAutomatically = value;
                }
            }
        }
        
        /// <summary>
        /// IsDbGenerated tells LINQ to SQL to leave SetId out of INSERT statements and let the
        /// database's identity fill it. Because SetId is the sole key, a DataContext identifies
        /// Settings rows by this value.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, Storage = "_setId", DbType = "Int NOT NULL IDENTITY")]
        public int SetId
        {
            get
            {
                return this._setId;
            }
            set
            {
                if (this._setId != value)
                {
                    this._setId = value;
                }
            }
        }
       
        /// <summary>
        /// The DateType enum is stored in an Int column as its underlying integer. Reading a number
        /// that matches no named member still yields that numeric enum value, without an error.
        /// </summary>
        [Column(Storage = "_dateType", DbType = "Int NOT NULL")]
        public DateType DateType
        {
            get
            {
                return this._dateType;
            }
            set
            {
                if (this._dateType != value)
                {
                    this._dateType = value;
                }
            }
        }
       
        /// <summary>
        /// The user-data connection string is kept exactly as given in an nvarchar(500) NOT NULL
        /// column. This class does not parse or check it.
        /// </summary>
        [Column(Storage = "_userDataConnString", DbType = "nvarchar(500) NOT NULL")]
        public string UserDataConnString
        {
            get
            {
                return this._userDataConnString;
            }
            set
            {
                if (this._userDataConnString != (value))
                {
                    this._userDataConnString = value;
                }
            }
        }

        /// <summary>
        /// The parking database connection string follows the same rules as UserDataConnString: NOT
        /// NULL, up to 500 characters, and stored unchanged.
        /// </summary>
        [Column(Storage = "_parkingDBConnString", DbType = "nvarchar(500) NOT NULL")]
        public string ParkingDBConnString
        {
            get
            {
                return this._parkingDBConnString;
            }
            set
            {
                if (this._parkingDBConnString != (value))
                {
                    this._parkingDBConnString = value;
                }
            }
        }


        /// <summary>
        /// UserInfoInIoPicWin is an int rather than a bool, so any integer can be stored. Nothing
        /// here limits the range.
        /// </summary>
        [Column(Storage = "_userInfoInIoPicWin", DbType = "Int NOT NULL")]
        public int UserInfoInIoPicWin
        {
            get
            {
                return this._userInfoInIoPicWin;
            }
            set
            {
                if (this._userInfoInIoPicWin != (value))
                {
                    this._userInfoInIoPicWin = value;
                }
            }
        }

        /// <summary>
        /// IoPicWinDelay is a plain int with no unit or bounds defined in this class. Zero and
        /// negative values are stored as given.
        /// </summary>
        [Column(Storage = "_ioPicWinDelay", DbType = "Int NOT NULL")]
        public int IoPicWinDelay
        {
            get
            {
                return this._ioPicWinDelay;
            }
            set
            {
                if (this._ioPicWinDelay != (value))
                {
                    this._ioPicWinDelay = value;
                }
            }
        }
        
        /// <summary>
        /// The endpoint column is NOT NULL with a limit of 100 characters. The user name and
        /// password columns below have no NOT NULL, so those two may be saved as null.
        /// </summary>
        [Column(Storage = "_userDataServiceEndPointIp", DbType = "nvarchar(100) NOT NULL")]
        public string UserDataServiceEndPointIp
        {
            get
            {
                return this._userDataServiceEndPointIp;
            }
            set
            {
                if (this._userDataServiceEndPointIp != (value))
                {
                    this._userDataServiceEndPointIp = value;
                }
            }
        }

        /// <summary>
        /// UserDataServiceUserName maps to a nullable nvarchar(50) column.
        /// </summary>
        [Column(Storage = "_userDataServiceUserName", DbType = "nvarchar(50)")]
        public string UserDataServiceUserName
        {
            get
            {
                return this._userDataServiceUserName;
            }
            set
            {
                if (this._userDataServiceUserName != (value))
                {
                    this._userDataServiceUserName = value;
                }
            }
        }

        /// <summary>
        /// The password is stored and returned exactly as assigned, with no transformation in this
        /// class, in a nullable nvarchar(250) column.
        /// </summary>
        [Column(Storage = "_userDataServicePassword", DbType = "nvarchar(250)")]
        public string UserDataServicePassword
        {
            get
            {
                return this._userDataServicePassword;
            }
            set
            {
                if (this._userDataServicePassword != (value))
                {
                    this._userDataServicePassword = value;
                }
            }
        }

        /// <summary>
        /// As with the other Default columns, the Default 1 here does not apply to LINQ to SQL
        /// inserts. A new Settings inserts false unless DeviceRepeatCheck is set to true first.
        /// </summary>
        [Column(Storage = "_deviceRepeatCheck", DbType = "Bit NOT NULL Default 1")]
        public bool DeviceRepeatCheck
        {
            get
            {
                return this._deviceRepeatCheck;
            }
            set
            {
                if (this._deviceRepeatCheck  != (value))
                {
                    this._deviceRepeatCheck = value;
                }
            }
        }

        /// <summary>
        /// DeviceRepeatCheckDuration is a plain int whose unit is not defined here. The setter
        /// accepts any value, including zero and negatives.
        /// </summary>
        [Column(Storage = "_deviceRepeatCheckDuration", DbType = "Int NOT NULL Default 0")]
        public int DeviceRepeatCheckDuration
        {
            get
            {
                return this._deviceRepeatCheckDuration;
            }
            set
            {
                if (this._deviceRepeatCheckDuration != value)
                {
                    this._deviceRepeatCheckDuration = value;
                }
            }
        }

        /// <summary>
        /// The setter does not check the port range, so values outside 0 to 65535 are stored as
        /// given.
        /// </summary>
        [Column(Storage = "_userDataServicePort", DbType = "Int NOT NULL")]
        public int UserDataServicePort
        {
            get
            {
                return this._userDataServicePort;
            }
            set
            {
                if (this._userDataServicePort != (value))
                {
                    this._userDataServicePort = value;
                }
            }
        }
        
        /// <summary>
        /// UserDataConnectionType is a raw int rather than an enum. The meaning of each value is
        /// not defined in this class.
        /// </summary>
        [Column(Storage = "_userDataConnectionType", DbType = "Int NOT NULL")]
        public int UserDataConnectionType
        {
            get
            {
                return this._userDataConnectionType;
            }
            set
            {
                if (this._userDataConnectionType != (value))
                {
                    this._userDataConnectionType = value;
                }
            }
        }

        [Column(Storage = "_loggingEvents", DbType = "Bit NOT NULL")]
        public bool LoggingEvents
        {
            get
            {
                return this._loggingEvents;
            }
            set
            {
                if (this._loggingEvents != (value))
                {
                    this._loggingEvents = value;
                }
            }
        }
        
        /// <summary>
        /// LastDumpedVirtualId is a long in a BigInt column, so it can hold the full 64-bit range.
        /// </summary>
        [Column(Storage = "_lastDumpedVirtualId", DbType = "BigInt NOT NULL")]
        public long LastDumpedVirtualId
        {
            get
            {
                return this._lastDumpedVirtualId;
            }
            set
            {
                if (this._lastDumpedVirtualId != (value))
                {
                    this._lastDumpedVirtualId = value;
                }
            }
        }

        [Column(Storage = "_hasPingControl", DbType = "Bit NOT NULL")]
        public bool HasPingControl
        {
            get
            {
                return this._hasPingControl;
            }
            set
            {
                if (this._hasPingControl != (value))
                {
                    this._hasPingControl = value;
                }
            }
        }
        
        /// <summary>
        /// PcCheckActivationDays is an int with no bounds applied here.
        /// </summary>
        [Column(Storage = "_pcCheckActivationDays", DbType = "Int NOT NULL")]
        public int PcCheckActivationDays
        {
            get
            {
                return this._pcCheckActivationDays;
            }
            set
            {
                if (this._pcCheckActivationDays != value)
                {
                    this._pcCheckActivationDays = value;
                }
            }
        }

        /// <summary>
        /// UpdateVersion is NOT NULL varchar(15). For example, "10.20.300.4000" has 14 characters
        /// and fits, while a 16-character version string does not.
        /// </summary>
        [Column(Storage = "_updateVersion", DbType = "varchar(15) NOT NULL")]
        public string UpdateVersion
        {
            get
            {
                return this._updateVersion;
            }
            set
            {
                if (this._updateVersion != (value))
                {
                    this._updateVersion = value;
                }
            }
        }

        /// <summary>
        /// For byte arrays, != compares references, not contents. Assigning a different array with
        /// identical bytes still replaces the field. Changing the stored array in place bypasses
        /// the setter, but the field already points to that array.
        /// </summary>
        [Column(Storage = "_updateManagerData", DbType = "varbinary(MAX)")]
        public byte[] UpdateManagerData
        {
            get
            {
                return this._updateManagerData;
            }
            set
            {
                if (this._updateManagerData != (value))
                {
                    this._updateManagerData = value;
                }
            }
        }

        /// <summary>
        /// UpdateServiceData behaves the same way as UpdateManagerData: the column is nullable
        /// varbinary(MAX), and the setter compares array references.
        /// </summary>
        [Column(Storage = "_updateServiceData", DbType = "varbinary(MAX)")]
        public byte[] UpdateServiceData
        {
            get
            {
                return this._updateServiceData;
            }
            set
            {
                if (this._updateServiceData != (value))
                {
                    this._updateServiceData = value;
                }
            }
        }

        /// <summary>
        /// The Default 0 does not apply on LINQ to SQL inserts. A new object writes false here
        /// unless the property is set.
        /// </summary>
        [Column(Storage = "_updateServiceDone", DbType = "Bit NOT NULL Default 0")]
        public bool UpdateServiceDone
        {
            get
            {
                return this._updateServiceDone;
            }
            set
            {
                if (this._updateServiceDone != (value))
                {
                    this._updateServiceDone = value;
                }
            }
        }

        [Column(Storage = "_updateHasPermission", DbType = "Bit NOT NULL Default 0")]
        public bool UpdateHasPermission
        {
            get
            {
                return this._updateHasPermission;
            }
            set
            {
                if (this._updateHasPermission != (value))
                {
                    this._updateHasPermission = value;
                }
            }
        }

        /// <summary>
        /// ServiceVersion allows NULL and only 10 characters, which is shorter than the 15 allowed
        /// for UpdateVersion. A version string that fits UpdateVersion may therefore not fit here.
        /// </summary>
        [Column(Storage = "_serviceVersion", DbType = "varchar(10)")]
        public string ServiceVersion
        {
            get
            {
                return this._serviceVersion;
            }
            set
            {
                if (this._serviceVersion != (value))
                {
                    this._serviceVersion = value;
                }
            }
        }

        /// <summary>
        /// A new object inserts false here through LINQ to SQL even though the DbType states
        /// Default 1.
        /// </summary>
        [Column(Storage = "_showAllServicesManager", DbType = "Bit NOT NULL Default 1")]
        public bool ShowAllServicesManager
        {
            get
            {
                return this._showAllServicesManager;
            }
            set
            {
                if (this._showAllServicesManager != (value))
                {
                    this._showAllServicesManager = value;
                }
            }
        }

        [Column(Storage = "_isServiceX64", DbType = "Bit NOT NULL Default 0")]
        public bool IsServiceX64
        {
            get
            {
                return this._isServiceX64;
            }
            set
            {
                if (this._isServiceX64 != (value))
                {
                    this._isServiceX64 = value;
                }
            }
        }

        [Column(Storage = "_tblHardwareInAction", DbType = "Bit NOT NULL Default 0")]
        public bool TblHardwareInAction
        {
            get
            {
                return this._tblHardwareInAction;
            }
            set
            {
                if (this._tblHardwareInAction != (value))
                {
                    this._tblHardwareInAction = value;
                }
            }
        }

        /// <summary>
        /// LockItems is unbounded NOT NULL text. Its format is not defined in this class, and it
        /// starts null on a new object.
        /// </summary>
        [Column(Storage = "_lockItems", DbType = "Nvarchar(MAX) NOT NULL")]
        public string LockItems
        {
            get
            {
                return this._lockItems;
            }
            set
            {
                if (this._lockItems != (value))
                {
                    this._lockItems = value;
                }
            }
        }

        /// <summary>
        /// The jobs title is NOT NULL nvarchar(255) and starts null on a new object.
        /// </summary>
        [Column(Storage = "_sendValidCardsJobsTitle", DbType = "Nvarchar(255) NOT NULL")]
        public string SendValidCardsJobsTitle
        {
            get
            {
                return this._sendValidCardsJobsTitle;
            }
            set
            {
                if (this._sendValidCardsJobsTitle != (value))
                {
                    this._sendValidCardsJobsTitle = value;
                }
            }
        }

        /// <summary>
        /// SetAutoAdjustDateTime is a string in a Varchar(50) column, not a number or date. Through
        /// the field initializer it reads "-1" until it is changed or loaded.
        /// </summary>
        [Column(Storage = "_setAutoAdjustDateTime", DbType = "Varchar(50) NOT NULL")]
        public string SetAutoAdjustDateTime
        {
            get
            {
                return this._setAutoAdjustDateTime;
            }
            set
            {
                if (this._setAutoAdjustDateTime != (value))
                {
                    this._setAutoAdjustDateTime = value;
                }
            }
        }

        /// <summary>
        /// AssemblyModifyDateTime is nullable. Null maps to SQL NULL, and setting null over null is
        /// a no-op.
        /// </summary>
        [Column(Storage = "_assemblyModifyDateTime", DbType = "DateTime NULL")]
        public DateTime? AssemblyModifyDateTime
        {
            get
            {
                return this._assemblyModifyDateTime;
            }
            set
            {
                if (this._assemblyModifyDateTime != value)
                {
                    this._assemblyModifyDateTime = value;
                }
            }
        }
    }        
}
