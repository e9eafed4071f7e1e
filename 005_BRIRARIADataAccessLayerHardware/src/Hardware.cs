/*
 * Maps one row of the dbo.Hardware table to an object for LINQ to SQL. Each public property is a
 * column or an association, and each one reads and writes the private field named in its Storage
 * setting. The DataContext fills those fields directly when it loads a row, while application code
 * goes through the setters. Every constructor runs Initialize first, which creates the three child
 * EntitySets, leaves the group reference empty and gives most columns a starting value. The group
 * link is held twice, as the HardwareGroupId field and as the HardwareGroup reference, and it is
 * the HardwareGroup setter that keeps both in step with the group's Hardwares collection.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Data.Linq;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    /// <summary>
    /// Objcet of hardware
    /// </summary>
    [Table(Name = "dbo.Hardware")]
    public class Hardware
    {
        /// <summary>
        /// Identity primary key that the database assigns. A new object holds 0 until SubmitChanges
        /// inserts the row; AutoSync.OnInsert then reads the generated value back into _hardwareId.
        /// The three child associations join on this value.
        /// </summary>
        [Column(Storage = "_hardwareId", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int HardwareId
        {
            get
            {
                return this._hardwareId;
            }
            set
            {
                // The comparison only skips a write of an equal value and raises no change event.
                // The class implements no change-notification interface, so the DataContext finds
                // edits by comparing against the snapshot it took when the row was loaded.
                if ((this._hardwareId != value))
                {
                    this._hardwareId = value;
                }
            }
        }

        /// <summary>
        /// Foreign key to the owning HardwareGroup. Assigning the HardwareGroup property also
        /// writes it, through the field rather than through this setter.
        /// </summary>
        [Column(Storage = "_hardwareGroupId", DbType = "Int NOT NULL")]
        public int HardwareGroupId
        {
            get
            {
                return this._hardwareGroupId;
            }
            set
            {
                if ((this._hardwareGroupId != value))
                {
                    // Once a group object has been loaded or assigned, the key cannot change on
                    // its own, because it would no longer match the reference. Assign
                    // HardwareGroup instead. A fresh object's default EntityRef reports no value,
                    // so setting the id before any group is attached succeeds.
                    if (this._hardwareGroup.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this._hardwareGroupId = value;
                }
            }
        }

        [Column(Storage = "_exportSource", DbType = "Int NOT NULL")]
        public int ExportSource
        {
            get
            {
                return this._exportSource;
            }
            set
            {
                if ((this._exportSource != value))
                {
                    this._exportSource = value;
                }
            }
        }

        /// <summary>
        /// The NOT NULL mapping is matched by Initialize, which starts the field at an empty
        /// string. No length check happens here, so a value over 100 characters reaches the
        /// database as it is.
        /// </summary>
        [Column(Storage = "_hardwareName", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string HardwareName
        {
            get
            {
                return this._hardwareName;
            }
            set
            {
                if ((this._hardwareName != value))
                {
                    this._hardwareName = value;
                }
            }
        }

        /// <summary>
        /// Initialize sets this to "0", and the name-and-serial constructors replace it. A longer
        /// value than the 20-character column allows is not rejected by this setter.
        /// </summary>
        [Column(Storage = "_hardwareSerialNumber", DbType = "VarChar(20) NOT NULL")]
        public string HardwareSerialNumber
        {
            get
            {
                return this._hardwareSerialNumber;
            }
            set
            {
                if ((this._hardwareSerialNumber != value))
                {
                    this._hardwareSerialNumber = value;
                }
            }
        }

        /// <summary>
        /// This is the only string field that Initialize does not set, so it stays null on a new
        /// object. The column allows NULL.
        /// </summary>
        [Column(Storage = "_loginPassword", DbType = "VarChar(50) NULL")]
        public string LoginPassword
        {
            get
            {
                return this._loginPassword;
            }
            set
            {
                if ((this._loginPassword != value))
                {
                    this._loginPassword = value;
                }
            }
        }

        /// <summary>
        /// Initialize does not set this field, so a new object has no value here until one is
        /// assigned.
        /// </summary>
        [Column(Storage = "_lastDeleteRecordDateTime", DbType = "DateTime NULL")]
        public System.Nullable<System.DateTime> LastDeleteRecordDateTime
        {
            get
            {
                return this._lastDeleteRecordDateTime;
            }
            set
            {
                if ((this._lastDeleteRecordDateTime != value))
                {
                    this._lastDeleteRecordDateTime = value;
                }
            }
        }

        /// <summary>
        /// An enum value stored in an Int column as its underlying number. Initialize starts it at
        /// HardwareTypes.Clock.
        /// </summary>
        [Column(Storage = "_hardwareType", DbType = "Int NOT NULL")]
        public HardwareTypes HardwareType
        {
            get
            {
                return this._hardwareType;
            }
            set
            {
                if ((this._hardwareType != value))
                {
                    this._hardwareType = value;
                }
            }
        }
        /// <summary>
        /// Stored the same way as HardwareType, as an enum in an Int column. Initialize starts it
        /// at Ethernet.
        /// </summary>
        [Column(Storage = "_protocolType", DbType = "Int NOT NULL")]
        public BrirariaClocks.ProtocolType ProtocolType
        {
            get
            {
                return this._protocolType;
            }
            set
            {
                if ((this._protocolType != value))
                {
                    this._protocolType = value;
                }
            }
        }

        /// <summary>
        /// Initialize starts this at 1, and the longer constructors replace it with their address
        /// argument.
        /// </summary>
        [Column(Storage = "_address", DbType = "Int NOT NULL")]
        public int Address
        {
            get
            {
                return this._address;
            }
            set
            {
                if ((this._address != value))
                {
                    this._address = value;

                }
            }
        }

        /// <summary>
        /// Only the nine-parameter constructor or this setter gives it a value; otherwise it stays
        /// at the 0 set by Initialize.
        /// </summary>
        [Column(Storage = "_hardwareCode", DbType = "Int NOT NULL")]
        public int HardwareCode
        {
            get
            {
                return this._hardwareCode;
            }
            set
            {
                if ((this._hardwareCode != value))
                {
                    this._hardwareCode = value;
                }
            }
        }

        /// <summary>
        /// Initialize starts this at false, so new hardware is inactive until it is set.
        /// </summary>
        [Column(Storage = "_isActive", DbType = "Int NOT NULL")]
        public bool IsActive
        {
            get
            {
                return this._isActive;
            }
            set
            {
                if ((this._isActive != value))
                {
                    this._isActive = value;
                }
            }
        }

        /// <summary>
        /// Initialize does not set this field, so it starts at the bool default, false.
        /// </summary>
        [Column(Storage = "_isScheduled", DbType = "Int NOT NULL")]
        public bool IsScheduled
        {
            get
            {
                return this._isScheduled;
            }
            set
            {
                if ((this._isScheduled != value))
                {
                    this._isScheduled = value;
                }
            }
        }


        /// <summary>
        /// Initialize does not set this field, so it starts at the zero value of the
        /// ClockGetIoImagesState enum.
        /// </summary>
        [Column(Storage = "_getIoImagesState", DbType = "Int NOT NULL")]
        public BrirariaClocks.ClockGetIoImagesState GetIoImagesState
        {
            get
            {
                return this._getIoImagesState;
            }
            set
            {
                if ((this._getIoImagesState != value))
                {
                    this._getIoImagesState = value;
                }
            }
        }

        [Column(Storage = "_getIoImagesInIdle", DbType = "Int NOT NULL")]
        public bool GetIoImagesInIdle
        {
            get
            {
                return this._getIoImagesInIdle;
            }
            set
            {
                if ((this._getIoImagesInIdle != value))
                {
                    this._getIoImagesInIdle = value;
                }
            }
        }

        /// <summary>
        /// Initialize starts this at 3, and the longer constructors replace it with their
        /// inOutState argument.
        /// </summary>
        [Column(Storage = "_inOutState", DbType = "Int NOT NULL")]
        public int InOutState
        {
            get
            {
                return this._inOutState;
            }
            set
            {
                if ((this._inOutState != value))
                {
                    this._inOutState = value;
                }
            }
        }
        /// <summary>
        /// One-to-many link to Connection rows whose HardwareId equals this object's HardwareId.
        /// The getter returns the set created in Initialize. The setter copies the given items into
        /// that set with Assign instead of swapping the instance, so a reference someone already
        /// holds to the set still sees the new contents.
        /// </summary>
        [Association(Name = "Hardware_Connection", Storage = "_connections", ThisKey = "HardwareId", OtherKey = "HardwareId")]
        public EntitySet<Connection> Connections
        {
            get
            {
                return this._connections;
            }
            set
            {
                this._connections.Assign(value);
            }
        }

        /// <summary>
        /// Uses the same HardwareId join and the same Assign-based setter as Connections, here for
        /// HardwareReadSchedule rows.
        /// </summary>
        [Association(Name = "Hardware_HardwareReadSchedule", Storage = "_readSchedule", ThisKey = "HardwareId", OtherKey = "HardwareId")]
        public EntitySet<HardwareReadSchedule> ReadSchedules
        {
            get
            {
                return this._readSchedule;
            }
            set
            {
                this._readSchedule.Assign(value);
            }
        }
        /// <summary>
        /// Uses the same HardwareId join and Assign-based setter as Connections, here for
        /// HardwareParkingSetting rows.
        /// </summary>
        [Association(Name = "Hardware_HardwareParkingSettings", Storage = "_parkingSetting", ThisKey = "HardwareId", OtherKey = "HardwareId")]
        public EntitySet<HardwareParkingSetting> ParkingSetting
        {
            get
            {
                return this._parkingSetting;
            }
            set
            {
                this._parkingSetting.Assign(value);
            }
        }

        /// <summary>
        /// This side owns the foreign key, so this object's HardwareGroupId is matched against the
        /// group's HardwareGroupId.
        /// </summary>
        [Association(Name = "HardwareGroup_Hardware", Storage = "_hardwareGroup", ThisKey = "HardwareGroupId", OtherKey = "HardwareGroupId", IsForeignKey = true)]
        public HardwareGroup HardwareGroup
        {
            get
            {
                return this._hardwareGroup.Entity;
            }
            set
            {
                HardwareGroup previousValue = this._hardwareGroup.Entity;
                // The body runs when the group changes, and also when the reference has never been
                // loaded or assigned. That second case means assigning null to a fresh object
                // still runs and sets the key to 0.
                if (((previousValue != value)
                            || (this._hardwareGroup.HasLoadedOrAssignedValue == false)))
                {
                    if ((previousValue != null))
                    {
                        // The reference is cleared before this object is taken out of the old
                        // group's collection, so the removal runs while this object no longer
                        // points at that group.
                        this._hardwareGroup.Entity = null;
                        previousValue.Hardwares.Remove(this);
                    }
                    this._hardwareGroup.Entity = value;
                    if ((value != null))
                    {
                        // Adds this object to the new group's collection first, then copies the
                        // group's key.
                        value.Hardwares.Add(this);
                        // Writes the field directly because the HardwareGroupId setter would throw
                        // now that a group is assigned. For example, assigning a group whose
                        // HardwareGroupId is 7 leaves _hardwareGroupId at 7.
                        this._hardwareGroupId = value.HardwareGroupId;
                    }
                    else
                    {
                        // Detaching from a group sets the key to default(int), which is 0.
                        this._hardwareGroupId = default(int);
                    }
                }
            }
        }

        /// <summary>
        /// Used together with CheckRepeatCountValue, and both are set by the longer constructors.
        /// Initialize starts them at false and 1.
        /// </summary>
        [Column(Storage = "_isCheckRepeatCount", DbType = "Int NOT NULL")]
        public bool IsCheckRepeatCount
        {
            get
            {
                return this._isCheckRepeatCount;
            }
            set
            {
                if ((this._isCheckRepeatCount != value))
                {
                    this._isCheckRepeatCount = value;
                }
            }
        }

        /// <summary>
        /// Initialize does not set this field, so a new object holds false.
        /// </summary>
        [Column(Storage = "_IsInPcCheckMode", DbType = "Bit NOT NULL default 0")]
        public bool IsInPcCheckMode
        {
            get
            {
                return this._IsInPcCheckMode;
            }
            set
            {
                if ((this._IsInPcCheckMode != value))
                {
                    this._IsInPcCheckMode = value;
                }
            }
        }

        /// <summary>
        /// Initialize starts this at an empty string, so the NOT NULL column gets a value.
        /// </summary>
        [Column(Storage = "_pcCheckFailMessage", DbType = "Nvarchar(50) NOT NULL default ''")]
        public string PcCheckFailMessage
        {
            get
            {
                return this._pcCheckFailMessage;
            }
            set
            {
                if ((this._pcCheckFailMessage != value))
                {
                    this._pcCheckFailMessage = value;
                }
            }
        }

        /// <summary>
        /// Initialize does not set this field, so it starts at false.
        /// </summary>
        [Column(Storage = "_softwareIOControl", DbType = "Bit NOT NULL default 0")]
        public bool SoftwareIOControl
        {
            get
            {
                return this._softwareIOControl;
            }
            set
            {
                if ((this._softwareIOControl != value))
                {
                    this._softwareIOControl = value;
                }
            }
        }

        /// <summary>
        /// Initialize starts this at 1, and the longer constructors replace it with their
        /// checkRepeatCountValue argument.
        /// </summary>
        [Column(Storage = "_checkRepeatCountValue", DbType = "Int NOT NULL")]
        public int CheckRepeatCountValue
        {
            get
            {
                return this._checkRepeatCountValue;
            }
            set
            {
                if ((this._checkRepeatCountValue != value))
                {
                    this._checkRepeatCountValue = value;
                }
            }
        }

        [Column(Storage = "_isClientRequester", DbType = "Int NOT NULL")]
        public bool IsClientRequester
        {
            get
            {
                return this._isClientRequester;
            }
            set
            {
                if ((this._isClientRequester != value))
                {
                    this._isClientRequester = value;
                }
            }
        }

        /// <summary>
        /// Initialize starts this at an empty string. Char(5) is a fixed-length column, and SQL
        /// Server pads shorter values with spaces, so a value read back can be longer than the one
        /// written.
        /// </summary>
        [Column(Storage = "_face120_160DeleteRecTime", DbType = "Char(5) NOT NULL", CanBeNull = false)]
        public string Face120_160DeleteRecTime
        {
            get
            {
                return this._face120_160DeleteRecTime;
            }
            set
            {
                if ((this._face120_160DeleteRecTime != value))
                {
                    this._face120_160DeleteRecTime = value;
                }
            }
        }

        /// <summary>
        /// Initialize does not set this field, so it starts at 0. No range check is made here, so
        /// any int is stored.
        /// </summary>
        [Column(Storage = "_face120_160DeleteRecDayOfMonth", DbType = "int NOT NULL", CanBeNull = false)]
        public int Face120_160DeleteRecDayOfMonth
        {
            get
            {
                return this._face120_160DeleteRecDayOfMonth;
            }
            set
            {
                if ((this._face120_160DeleteRecDayOfMonth != value))
                {
                    this._face120_160DeleteRecDayOfMonth = value;
                }
            }
        }

        /// <summary>
        /// Initialize starts this at false. NotUseRangeDumping is a separate flag and also starts
        /// at false.
        /// </summary>
        [Column(Storage = "_supportDumpingWithRange", DbType = "bit NOT NULL", CanBeNull = false)]
        public bool SupportDumpingWithRange
        {
            get
            {
                return this._supportDumpingWithRange;
            }
            set
            {
                if ((this._supportDumpingWithRange != value))
                {
                    this._supportDumpingWithRange = value;
                }
            }
        }
        [Column(Storage = "_isVirtual", DbType = "bit NOT NULL defalut 0", CanBeNull = false)]
        public bool IsVirtual
        {
            get
            {
                return this._isVirtual;
            }
            set
            {
                if ((this._isVirtual != value))
                {
                    this._isVirtual = value;
                }
            }
        }

        [Column(Storage = "_notUseRangeDumping", DbType = "bit NOT NULL defalut 0", CanBeNull = false)]
        public bool NotUseRangeDumping
        {
            get
            {
                return this._notUseRangeDumping;
            }
            set
            {
                if ((this._notUseRangeDumping != value))
                {
                    this._notUseRangeDumping = value;
                }
            }
        }
        /// <summary>
        /// Initialize does not set this field, so a new object holds 0. The column is not marked
        /// IsDbGenerated, so an insert sends that 0; the default written in DbType only applies
        /// when the table is created from this mapping.
        /// </summary>
        [Column(Storage = "_multiServiceSettingId", DbType = "Int NOT NULL defalut 1", CanBeNull = false)]
        public int MultiServiceSettingId
        {
            get
            {
                return this._multiServiceSettingId;
            }
            set
            {
                if ((this._multiServiceSettingId != value))
                {
                    this._multiServiceSettingId = value;
                }
            }
        }
        /// <summary>
        /// Initialize does not set this field, so it starts at 0.
        /// </summary>
        [Column(Storage = "_deviceId", DbType = "Int NOT NULL")]
        public int DeviceId
        {
            get
            {
                return this._deviceId;
            }
            set
            {
                if ((this._deviceId != value))
                {
                    this._deviceId = value;
                }
            }
        }

        /// <summary>
        /// Initialize sets this explicitly to 0.
        /// </summary>
        [Column(Storage = "_relayType", DbType = "Int NOT NULL")]
        public int RelayType
        {
            get
            {
                return this._relayType;
            }
            set
            {
                if ((this._relayType != value))
                {
                    this._relayType = value;
                }
            }
        }

        /// <summary>
        /// Held as a nullable value against a NOT NULL column type, and Initialize starts it at
        /// null. Inside this class, a bare DateTime used in an expression means this property, not
        /// the type.
        /// </summary>
        [Column(Storage = "_dateTime", DbType = "DateTime NOT NULL")]
        public System.Nullable<System.DateTime> DateTime
        {
            get
            {
                return this._dateTime;
            }
            set
            {
                if ((this._dateTime != value))
                {
                    this._dateTime = value;
                }
            }
        }

        /// <summary>
        /// Initialize starts this at an empty string, and the column allows NULL.
        /// </summary>
        [Column(Storage = "_firmwareVersion", DbType = "Varchar(50)")]
        public string FirmwareVersion
        {
            get
            {
                return this._firmwareVersion;
            }
            set 
            {
                if ((this._firmwareVersion != value))
                {
                    this._firmwareVersion = value;
                }
            }
        }

        [Column(Storage = "_model", DbType = "Varchar(50)")]
        public string Model
        {
            get
            {
                return this._model;
            }
            set
            {
                if ((this._model != value))
                {
                    this._model = value;
                }
            }
        }

        /// <summary>
        /// Kept as text in a Varchar(50) column. This class does no parsing, and Initialize starts
        /// it at an empty string.
        /// </summary>
        [Column(Storage = "_lastDumpDateTime", DbType = "Varchar(50)")]
        public string LastDumpDateTime
        {
            get
            {
                return this._lastDumpDateTime;
            }
            set
            {
                if ((this._lastDumpDateTime != value))
                {
                    this._lastDumpDateTime = value;
                }
            }
        }

        /// <summary>
        /// Initialize starts this at false.
        /// </summary>
        [Column(Storage = "_getDateTimeAction", DbType = "bit NOT NULL")]
        public bool GetDateTimeAction
        {
            get
            {
                return this._getDateTimeAction;
            }
            set
            {
                if ((this._getDateTimeAction != value))
                {
                    this._getDateTimeAction = value;
                }
            }
        }

        /// <summary>
        /// Initialize starts this at null, and the column allows NULL.
        /// </summary>
        [Column(Storage = "_setDateTimeAction", DbType = "DateTime NULL")]
        public System.Nullable<System.DateTime> SetDateTimeAction
        {
            get
            {
                return this._setDateTimeAction;
            }
            set
            {
                if ((this._setDateTimeAction != value))
                {
                    this._setDateTimeAction = value;
                }
            }
        }

        /// <summary>
        /// Initialize starts this at the string "0". Nothing in this class checks its contents.
        /// </summary>
        [Column(Storage = "_setAutoRecorvery", DbType = "Nvarchar(255) NOT NULL")]        
        public string SetAutoRecorveryAction
        {
            get
            {
                return this._setAutoRecorvery;
            }
            set
            {
                if ((this._setAutoRecorvery != value))
                {
                    this._setAutoRecorvery = value;
                }
            }
        }

        /// <summary>
        /// Initialize starts this at false.
        /// </summary>
        [Column(Storage = "_isConnected", DbType = "bit NOT NULL")]
        public bool IsConnected
        {
            get
            {
                return this._isConnected;
            }
            set
            {
                if ((this._isConnected != value))
                {
                    this._isConnected = value;
                }
            }
        }

        /// <summary>
        /// Initialize does not set this field, so it starts at false.
        /// </summary>
        [Column(Storage = "_threadStarted", DbType = "bit NOT NULL")]
        public bool ThreadStarted
        {
            get
            {
                return this._threadStarted;
            }
            set
            {
                if ((this._threadStarted != value))
                {
                    this._threadStarted = value;
                }
            }
        }

        /// <summary>
        /// Initialize starts this at "-1", and DaylighSavingStatusAction gets the same starting
        /// string.
        /// </summary>
        [Column(Storage = "_changeHardwarePassword", DbType = "Nvarchar(255) NOT NULL")]
        public string ChangeHardwarePasswordAction
        {
            get
            {
                return _changeHardwarePassword;
            }
            set
            {
                if ((this._changeHardwarePassword != value))
                {
                    this._changeHardwarePassword = value;
                }
            }
        }

        [Column(Storage = "_daylighSavingStatus", DbType = "Nvarchar(255) NOT NULL")]
        public string DaylighSavingStatusAction
        {
            get
            {
                return this._daylighSavingStatus;
            }
            set
            {
                if ((this._daylighSavingStatus != value))
                {
                    this._daylighSavingStatus = value;
                }
            }
        }

        /// <summary>
        /// Initialize starts this at false. The getter reads the field without this., which behaves
        /// the same way.
        /// </summary>
        [Column(Storage = "_disableHardware", DbType = "bit NOT NULL")]
        public bool DisableHardwareAction
        {
            get
            {
                return _disableHardware;
            }
            set
            {
                if ((this._disableHardware != value))
                {
                    this._disableHardware = value;
                }
            }
        }

        /// <summary>
        /// Initialize starts this at an empty string, and LastError likewise.
        /// </summary>
        [Column(Storage = "_status", DbType = "nVarchar(255)")]
        public string Status
        {
            get
            {
                return this._status;
            }
            set
            {
                if ((this._status != value))
                {
                    this._status = value;
                }
            }
        }

        [Column(Storage = "_lastError", DbType = "nVarchar(255)")]
        public string LastError
        {
            get
            {
                return this._lastError;
            }
            set
            {
                if ((this._lastError != value))
                {
                    this._lastError = value;
                }
            }
        }

        /// <summary>
        /// Initialize starts this at an empty string. A value longer than the 25-character column
        /// is not rejected here.
        /// </summary>
        [Column(Storage = "_rangeDumpingValueAction", DbType = "Varchar(25)")]
        public string RangeDumpingValueAction
        {
            get
            {
                return this._rangeDumpingValueAction;
            }
            set
            {
                if ((this._rangeDumpingValueAction != value))
                {
                    this._rangeDumpingValueAction = value;
                }
            }
        }

        /// <summary>
        /// A non-nullable DateTime that Initialize sets to the local time at construction. A row
        /// loaded from the database overwrites it with the stored value.
        /// </summary>
        [Column(Storage = "_persistInsert", DbType = "DateTime")]
        public DateTime PersistInsert
        {
            get
            {
                return this._persistInsert;
            }
            set
            { 
                if ((this._persistInsert != value))
                {                     
                    this._persistInsert = value;
                }
            }
        }

        /// <summary>
        /// Initialize starts this at null.
        /// </summary>
        [Column(Storage = "_persistUpdate", DbType = "DateTime NOT NULL")]
        public System.Nullable<System.DateTime> PersistUpdate
        {
            get
            {
                return this._persistUpdate;
            }
            set
            {
                if ((this._persistUpdate != value))
                {
                    this._persistUpdate = value;
                }
            }
        }

        /// <summary>
        /// Initialize assigns false through this setter. The field is already false, so the
        /// comparison skips the write.
        /// </summary>
        [Column(Storage = "_needFirmwareUpdate", DbType = "Bit NOT NULL")]
        public bool NeedFirmwareUpdate
        {
            get
            {
                return _needFirmwareUpdate;
            }
            set
            {
                if ((_needFirmwareUpdate != value))
                {
                    _needFirmwareUpdate = value;
                }
            }
        }

        /// <summary>
        /// Initialize starts this at null, which replaces the value set by the field initializer.
        /// </summary>
        [Column(Storage = "_persistDateTimeUpdate", DbType = "DateTime NOT NULL")]
        public System.Nullable<System.DateTime> PersistDateTimeUpdate
        {
            get
            {
                return this._persistDateTimeUpdate;
            }
            set
            {
                if ((this._persistDateTimeUpdate != value))
                {
                    this._persistDateTimeUpdate = value;
                }
            }
        }

        #region private veriables


        private int _hardwareId;

        private int _hardwareGroupId;

        private System.Nullable<System.DateTime> _lastDeleteRecordDateTime;

        private EntitySet<Connection> _connections;

        private EntitySet<HardwareReadSchedule> _readSchedule;

        private EntitySet<HardwareParkingSetting> _parkingSetting;

        private EntityRef<HardwareGroup> _hardwareGroup;

        private string _hardwareName;

        private string _face120_160DeleteRecTime;

        private int _face120_160DeleteRecDayOfMonth;

        private bool _supportDumpingWithRange;

        private string _hardwareSerialNumber;

        private string _loginPassword;

        private HardwareTypes _hardwareType;

        private BrirariaClocks.ProtocolType _protocolType;

        private int _address;

        private int _hardwareCode;

        private bool _isActive;

        private bool _isScheduled;

        private BrirariaClocks.ClockGetIoImagesState _getIoImagesState;

        private bool _getIoImagesInIdle;

        private int _inOutState;

        private bool _isCheckRepeatCount;

        private bool _IsInPcCheckMode;

        private string _pcCheckFailMessage;

        private bool _softwareIOControl;

        private int _checkRepeatCountValue;

        private bool _isClientRequester;

        private bool _isVirtual;

        private bool _notUseRangeDumping;

        private int _multiServiceSettingId;

        private int _deviceId;

        private int _relayType;

        private int _exportSource;

        private System.Nullable<System.DateTime> _dateTime;

        private string _firmwareVersion;

        private string _model;

        private string _lastDumpDateTime;

        private bool _getDateTimeAction;

        private bool _threadStarted;

        private System.Nullable<System.DateTime> _setDateTimeAction;

        private bool _isConnected;

        private string _setAutoRecorvery;

        private bool _disableHardware;

        private string _changeHardwarePassword;

        private string _daylighSavingStatus;

        private string _status;

        private string _lastError;

        private string _rangeDumpingValueAction;

        private DateTime _persistInsert;

        private System.Nullable<System.DateTime> _persistUpdate;

        private bool _needFirmwareUpdate;

        /// <summary>
        /// Field initializers run before the constructor body. Initialize then sets this field to
        /// null, so this Now value never remains on a constructed object.
        /// </summary>
        private System.Nullable<System.DateTime> _persistDateTimeUpdate = System.DateTime.Now;

        #endregion

        /// <summary>
        /// Shared by every constructor to reset all fields to starting values. It must run before
        /// any caller-supplied values are written, because it overwrites every field it lists.
        /// </summary>
        private void Initialize()
        {
            // Each object gets its own new sets, so child collections are never shared between
            // Hardware instances.
            this._connections = new EntitySet<Connection>();
            this._readSchedule = new EntitySet<HardwareReadSchedule>();
            this._parkingSetting = new EntitySet<HardwareParkingSetting>();
            // A default EntityRef has no loaded or assigned value. This keeps the HardwareGroupId
            // setter usable until a group is attached.
            this._hardwareGroup = default(EntityRef<HardwareGroup>);
            this._hardwareName = string.Empty;
            this._pcCheckFailMessage = string.Empty;
            this._face120_160DeleteRecTime = string.Empty;
            this._hardwareCode = 0;
            // The serial number starts as the string "0", not empty, and the name-and-serial
            // constructors replace it.
            this._hardwareSerialNumber = "0";
            this._hardwareType = HardwareTypes.Clock;
            this._protocolType = BrirariaClocks.ProtocolType.Ethernet;
            this._address = 1;
            this._isActive = false;
            this._inOutState = 3;
            this._isCheckRepeatCount = false;
            this._checkRepeatCountValue = 1;
            this._isClientRequester = false;
            this._supportDumpingWithRange = false;
            this._isVirtual = false;
            this._notUseRangeDumping = false;
            this._relayType = 0;
            this._dateTime = null;
            this._firmwareVersion = string.Empty;
            this._model = string.Empty;
            this._lastDumpDateTime = string.Empty;
            this._getDateTimeAction = false;
            this._setDateTimeAction = null;
            // These action columns start at the non-empty strings "0" and "-1", so the NOT NULL
            // columns get a value.
            this._setAutoRecorvery = "0";
            this._disableHardware = false;
            this._isConnected = false;
            this._changeHardwarePassword = "-1";
            this._daylighSavingStatus = "-1";
            this._status = string.Empty;
            this._lastError = string.Empty;
            this._rangeDumpingValueAction = string.Empty;
            // System.DateTime is written out in full because a bare DateTime in an expression here
            // would mean the class's DateTime property.
            this._persistInsert = System.DateTime.Now;
            this._persistUpdate = null;
            // Overrides the field initializer's Now, leaving this field null on every new object.
            this._persistDateTimeUpdate = null;
            this.NeedFirmwareUpdate = false;
        }

        /// <summary>
        /// Runs only Initialize. LINQ to SQL uses a public parameterless constructor to create
        /// objects when it loads rows.
        /// </summary>
        public Hardware()
        {
            this.Initialize();
        }
        /// <summary>
        /// Runs Initialize and then overwrites eight fields with the given values, bypassing the
        /// setters. Nothing is validated, so a null name or serial number is stored as given.
        /// HardwareCode stays at 0.
        /// </summary>
        public Hardware(string hardwareName, string hardwareSerialNumber, HardwareTypes hardwareType, BrirariaClocks.ProtocolType protocolType, int address, int inOutState, bool isCheckRepeatCount, int checkRepeatCountValue)
        {
            this.Initialize();
            _hardwareName = hardwareName;
            _hardwareSerialNumber = hardwareSerialNumber;
            _hardwareType = hardwareType;
            _protocolType = protocolType;
            _address = address;
            _inOutState = inOutState;
            _isCheckRepeatCount = isCheckRepeatCount;
            _checkRepeatCountValue = checkRepeatCountValue;
        }

        /// <summary>
        /// Chains to the eight-parameter constructor, which runs Initialize first, and then sets
        /// HardwareCode. The order matters because Initialize would otherwise reset the code to 0.
        /// </summary>
        public Hardware(string hardwareName, string hardwareSerialNumber, HardwareTypes hardwareType, BrirariaClocks.ProtocolType protocolType, int address, int inOutState, bool isCheckRepeatCount, int checkRepeatCountValue, int hardwareCode)
            : this(hardwareName, hardwareSerialNumber, hardwareType, protocolType, address, inOutState, isCheckRepeatCount, checkRepeatCountValue)
        {
            _hardwareCode = hardwareCode;
        }
    }
}
