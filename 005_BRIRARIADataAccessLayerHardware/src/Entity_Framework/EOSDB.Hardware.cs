/*
 * Maps one row of the Hardware entity in the EOSDBModel conceptual model onto an Entity Framework
 * EntityObject, so that an ObjectContext can materialize, track and save it. Each mapped scalar
 * property keeps its value in a private field. Every assignment is wrapped in
 * ReportPropertyChanging, then a check by StructuralObject.SetValidValue, then
 * ReportPropertyChanged, which is how the state manager learns what changed. CreateHardware fills
 * every non-nullable scalar in one call, and the nullable columns stay null until set. Navigation
 * properties hold no data themselves; they fetch related Connection, HardwareGroup,
 * HardwareParkingSetting and HardwareReadSchedule objects from the RelationshipManager by
 * association name.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="Hardware")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Hardware : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Hardware object.
        /// </summary>
        /// <param name="hardwareId">Initial value of the HardwareId property.</param>
        /// <param name="hardwareGroupId">Initial value of the HardwareGroupId property.</param>
        /// <param name="hardwareName">Initial value of the HardwareName property.</param>
        /// <param name="hardwareType">Initial value of the HardwareType property.</param>
        /// <param name="protocolType">Initial value of the ProtocolType property.</param>
        /// <param name="address">Initial value of the Address property.</param>
        /// <param name="hardwareCode">Initial value of the HardwareCode property.</param>
        /// <param name="isActive">Initial value of the IsActive property.</param>
        /// <param name="isScheduled">Initial value of the IsScheduled property.</param>
        /// <param name="getIoImagesState">Initial value of the GetIoImagesState property.</param>
        /// <param name="getIoImagesInIdle">Initial value of the GetIoImagesInIdle property.</param>
        /// <param name="inOutState">Initial value of the InOutState property.</param>
        /// <param name="isCheckRepeatCount">Initial value of the IsCheckRepeatCount property.</param>
        /// <param name="checkRepeatCountValue">Initial value of the CheckRepeatCountValue property.</param>
        /// <param name="isClientRequester">Initial value of the IsClientRequester property.</param>
        /// <param name="face120_160DeleteRecTime">Initial value of the Face120_160DeleteRecTime property.</param>
        /// <param name="supportDumpingWithRange">Initial value of the SupportDumpingWithRange property.</param>
        /// <param name="face120_160DeleteRecDayOfMonth">Initial value of the Face120_160DeleteRecDayOfMonth property.</param>
        /// <param name="isInPcCheckMode">Initial value of the IsInPcCheckMode property.</param>
        /// <param name="pcCheckFailMessage">Initial value of the PcCheckFailMessage property.</param>
        /// <param name="isVirtual">Initial value of the IsVirtual property.</param>
        /// <param name="notUseRangeDumping">Initial value of the NotUseRangeDumping property.</param>
        /// <param name="softwareIOControl">Initial value of the SoftwareIOControl property.</param>
        /// <param name="deviceId">Initial value of the DeviceId property.</param>
        /// <param name="relayType">Initial value of the RelayType property.</param>
        /// <param name="exportSource">Initial value of the ExportSource property.</param>
        /// <param name="firmwareVersion">Initial value of the FirmwareVersion property.</param>
        /// <param name="model">Initial value of the Model property.</param>
        /// <param name="lastDumpDateTime">Initial value of the LastDumpDateTime property.</param>
        /// <param name="getDateTimeAction">Initial value of the GetDateTimeAction property.</param>
        /// <param name="status">Initial value of the Status property.</param>
        /// <param name="persistInsert">Initial value of the PersistInsert property.</param>
        /// <param name="isConnected">Initial value of the IsConnected property.</param>
        /// <param name="lastError">Initial value of the LastError property.</param>
        /// <param name="setAutoRecorveryAction">Initial value of the SetAutoRecorveryAction property.</param>
        /// <param name="changeHardwarePasswordAction">Initial value of the ChangeHardwarePasswordAction property.</param>
        /// <param name="daylighSavingStatusAction">Initial value of the DaylighSavingStatusAction property.</param>
        /// <param name="disableHardwareAction">Initial value of the DisableHardwareAction property.</param>
        /// <param name="rangeDumpingValueAction">Initial value of the RangeDumpingValueAction property.</param>
        /// <param name="threadStarted">Initial value of the ThreadStarted property.</param>
        /// <param name="needFirmwareUpdate">Initial value of the NeedFirmwareUpdate property.</param>
        /// <param name="persistDateTimeUpdate">Initial value of the PersistDateTimeUpdate property.</param>
        public static Hardware CreateHardware(global::System.Int32 hardwareId, global::System.Int32 hardwareGroupId, global::System.String hardwareName, global::System.Int32 hardwareType, global::System.Int32 protocolType, global::System.Int32 address, global::System.Int32 hardwareCode, global::System.Int32 isActive, global::System.Int32 isScheduled, global::System.Int32 getIoImagesState, global::System.Int32 getIoImagesInIdle, global::System.Int32 inOutState, global::System.Int32 isCheckRepeatCount, global::System.Int32 checkRepeatCountValue, global::System.Int32 isClientRequester, global::System.String face120_160DeleteRecTime, global::System.Boolean supportDumpingWithRange, global::System.Int32 face120_160DeleteRecDayOfMonth, global::System.Boolean isInPcCheckMode, global::System.String pcCheckFailMessage, global::System.Boolean isVirtual, global::System.Boolean notUseRangeDumping, global::System.Boolean softwareIOControl, global::System.Int32 deviceId, global::System.Int32 relayType, global::System.Int32 exportSource, global::System.String firmwareVersion, global::System.String model, global::System.String lastDumpDateTime, global::System.Boolean getDateTimeAction, global::System.String status, global::System.DateTime persistInsert, global::System.Boolean isConnected, global::System.String lastError, global::System.String setAutoRecorveryAction, global::System.String changeHardwarePasswordAction, global::System.String daylighSavingStatusAction, global::System.Boolean disableHardwareAction, global::System.String rangeDumpingValueAction, global::System.Boolean threadStarted, global::System.Boolean needFirmwareUpdate, global::System.DateTime persistDateTimeUpdate)
        {
            // Assigns through the public setters rather than the fields, so the factory gets the
            // same checks as ordinary code. A null hardwareName, face120_160DeleteRecTime,
            // pcCheckFailMessage, firmwareVersion, model, lastDumpDateTime, status, lastError or
            // string action argument makes SetValidValue throw a ConstraintException before
            // anything is returned. The eight nullable columns, such as HardwareSerialNumber,
            // LoginPassword, MultiServiceSettingId and PersistUpdate, are not parameters and start
            // out null.
            Hardware hardware = new Hardware();
            // The key is set while the object is still detached, where changing it is allowed.
            // Because the HardwareId setter skips equal values, hardwareId 0 leaves the default 0
            // in place without reporting any change.
            hardware.HardwareId = hardwareId;
            hardware.HardwareGroupId = hardwareGroupId;
            hardware.HardwareName = hardwareName;
            hardware.HardwareType = hardwareType;
            hardware.ProtocolType = protocolType;
            hardware.Address = address;
            hardware.HardwareCode = hardwareCode;
            hardware.IsActive = isActive;
            hardware.IsScheduled = isScheduled;
            hardware.GetIoImagesState = getIoImagesState;
            hardware.GetIoImagesInIdle = getIoImagesInIdle;
            hardware.InOutState = inOutState;
            hardware.IsCheckRepeatCount = isCheckRepeatCount;
            hardware.CheckRepeatCountValue = checkRepeatCountValue;
            hardware.IsClientRequester = isClientRequester;
            // A null here throws from SetValidValue(value, false). The same holds for every string
            // argument below that maps to a non-nullable column.
            hardware.Face120_160DeleteRecTime = face120_160DeleteRecTime;
            hardware.SupportDumpingWithRange = supportDumpingWithRange;
            hardware.Face120_160DeleteRecDayOfMonth = face120_160DeleteRecDayOfMonth;
            hardware.IsInPcCheckMode = isInPcCheckMode;
            hardware.PcCheckFailMessage = pcCheckFailMessage;
            hardware.IsVirtual = isVirtual;
            hardware.NotUseRangeDumping = notUseRangeDumping;
            hardware.SoftwareIOControl = softwareIOControl;
            hardware.DeviceId = deviceId;
            hardware.RelayType = relayType;
            hardware.ExportSource = exportSource;
            hardware.FirmwareVersion = firmwareVersion;
            hardware.Model = model;
            hardware.LastDumpDateTime = lastDumpDateTime;
            hardware.GetDateTimeAction = getDateTimeAction;
            hardware.Status = status;
            // This argument is a DateTime, not a nullable one, so the caller must always supply a
            // value. This class does no range check on it, so even default(DateTime) is stored as
            // given.
            hardware.PersistInsert = persistInsert;
            hardware.IsConnected = isConnected;
            hardware.LastError = lastError;
            hardware.SetAutoRecorveryAction = setAutoRecorveryAction;
            hardware.ChangeHardwarePasswordAction = changeHardwarePasswordAction;
            hardware.DaylighSavingStatusAction = daylighSavingStatusAction;
            hardware.DisableHardwareAction = disableHardwareAction;
            hardware.RangeDumpingValueAction = rangeDumpingValueAction;
            hardware.ThreadStarted = threadStarted;
            hardware.NeedFirmwareUpdate = needFirmwareUpdate;
            // PersistDateTimeUpdate is required by the factory, while the similar PersistUpdate
            // column is nullable and is left null here.
            hardware.PersistDateTimeUpdate = persistDateTimeUpdate;
            // The returned entity is detached. It reaches the database only after a caller adds it
            // to an ObjectContext and saves, and its navigation properties have no related objects
            // yet.
            return hardware;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 HardwareId
        {
            get
            {
                return _HardwareId;
            }
            set
            {
                // The equality test turns reassigning the current key into a no-op. So code that
                // writes the same key back onto a tracked entity never reaches
                // ReportPropertyChanging. For a key member, that call can refuse a change on an
                // entity the context already tracks. Example: with _HardwareId 7, setting 7
                // returns at once, and only setting 8 goes on to report a change.
                if (_HardwareId != value)
                {
                    // Changing is reported before the field is written and Changed after it. This
                    // order lets the state manager see the old value before the new one appears.
                    ReportPropertyChanging("HardwareId");
                    // For Int32 this SetValidValue overload returns the value unchanged. It is
                    // called anyway so every scalar setter follows the same three-step shape.
                    _HardwareId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("HardwareId");
                }
            }
        }
        /// <summary>
        /// Backing fields for the mapped scalar properties. They are written only inside the
        /// setters, so a direct write to one would skip both validation and change reporting.
        /// </summary>
        private Int32 _HardwareId;
        private Int32 _HardwareGroupId;
        private String _HardwareName;
        /// <summary>
        /// Maps a nullable column. It defaults to null and is never set by CreateHardware.
        /// </summary>
        private String _HardwareSerialNumber;
        private Int32 _HardwareType;
        private Int32 _ProtocolType;
        private Int32 _Address;
        private Int32 _HardwareCode;
        /// <summary>
        /// Holds a flag-like value as Int32 rather than Boolean, as do _IsScheduled,
        /// _IsCheckRepeatCount and _IsClientRequester below.
        /// </summary>
        private Int32 _IsActive;
        private Int32 _IsScheduled;
        private Int32 _GetIoImagesState;
        private Int32 _GetIoImagesInIdle;
        private Int32 _InOutState;
        private Int32 _IsCheckRepeatCount;
        private Int32 _CheckRepeatCountValue;
        private Int32 _IsClientRequester;
        private String _Face120_160DeleteRecTime;
        private Boolean _SupportDumpingWithRange;
        /// <summary>
        /// Null means no value has been recorded. It is left null by the factory.
        /// </summary>
        private Nullable<DateTime> _LastDeleteRecordDateTime;
        /// <summary>
        /// Maps a nullable string column. It is kept in the field exactly as assigned and is left
        /// null by the factory.
        /// </summary>
        private String _LoginPassword;
        private Int32 _Face120_160DeleteRecDayOfMonth;
        private Boolean _IsInPcCheckMode;
        private String _PcCheckFailMessage;
        private Boolean _IsVirtual;
        private Boolean _NotUseRangeDumping;
        private Boolean _SoftwareIOControl;
        /// <summary>
        /// Maps a nullable integer column, so null is a valid stored value distinct from 0.
        /// </summary>
        private Nullable<Int32> _MultiServiceSettingId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 HardwareGroupId
        {
            get
            {
                return _HardwareGroupId;
            }
            set
            {
                // There is no equality test here, unlike the key setter. Every assignment, even of
                // the current value, is reported to the state manager. This scalar is also
                // independent of the HardwareGroup navigation property; nothing in this class
                // keeps the two in step.
                ReportPropertyChanging("HardwareGroupId");
                _HardwareGroupId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareGroupId");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public String HardwareName
        {
            get
            {
                return _HardwareName;
            }
            set
            {
                ReportPropertyChanging("HardwareName");
                // The false argument marks the column non-nullable. Null throws a
                // ConstraintException before the field is written, so the old name stays, while an
                // empty string is accepted and stored.
                _HardwareName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("HardwareName");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public String HardwareSerialNumber
        {
            get
            {
                return _HardwareSerialNumber;
            }
            set
            {
                ReportPropertyChanging("HardwareSerialNumber");
                // The true argument lets null through, matching IsNullable=true on the attribute
                // above, so clearing the serial number is allowed.
                _HardwareSerialNumber = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("HardwareSerialNumber");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 HardwareType
        {
            get
            {
                return _HardwareType;
            }
            set
            {
                ReportPropertyChanging("HardwareType");
                // No range or enum check is applied. Any Int32, including negative numbers, is
                // stored as given, so the meaning of each number is left to callers.
                _HardwareType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareType");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 ProtocolType
        {
            get
            {
                return _ProtocolType;
            }
            set
            {
                ReportPropertyChanging("ProtocolType");
                // As with HardwareType, the setter accepts any Int32. The meaning of each protocol
                // number is not defined in this class.
                _ProtocolType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ProtocolType");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 Address
        {
            get
            {
                return _Address;
            }
            set
            {
                ReportPropertyChanging("Address");
                // Address is an Int32 with no bounds check; 0 or a negative value is stored
                // unchanged.
                _Address = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Address");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 HardwareCode
        {
            get
            {
                return _HardwareCode;
            }
            set
            {
                ReportPropertyChanging("HardwareCode");
                // Stored without validation. Nothing here makes the code unique among Hardware
                // rows; only HardwareId is the entity key.
                _HardwareCode = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareCode");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                ReportPropertyChanging("IsActive");
                // IsActive is an Int32, so it can hold values other than 0 and 1. For example, 2
                // is stored as-is, and callers must agree on which numbers mean active.
                _IsActive = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsActive");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 IsScheduled
        {
            get
            {
                return _IsScheduled;
            }
            set
            {
                ReportPropertyChanging("IsScheduled");
                // Like IsActive, this flag is an Int32, and any integer passes the setter.
                _IsScheduled = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsScheduled");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 GetIoImagesState
        {
            get
            {
                return _GetIoImagesState;
            }
            set
            {
                ReportPropertyChanging("GetIoImagesState");
                // Stored as a plain Int32, with no set of allowed states checked here.
                _GetIoImagesState = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("GetIoImagesState");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 GetIoImagesInIdle
        {
            get
            {
                return _GetIoImagesInIdle;
            }
            set
            {
                ReportPropertyChanging("GetIoImagesInIdle");
                // Any Int32 is accepted. This column and GetIoImagesState are set independently.
                _GetIoImagesInIdle = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("GetIoImagesInIdle");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 InOutState
        {
            get
            {
                return _InOutState;
            }
            set
            {
                ReportPropertyChanging("InOutState");
                // No range check is done; the value is stored exactly as assigned.
                _InOutState = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InOutState");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 IsCheckRepeatCount
        {
            get
            {
                return _IsCheckRepeatCount;
            }
            set
            {
                ReportPropertyChanging("IsCheckRepeatCount");
                // Int32 flag. Nothing in this class ties it to CheckRepeatCountValue, so either
                // can be changed without the other.
                _IsCheckRepeatCount = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsCheckRepeatCount");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 CheckRepeatCountValue
        {
            get
            {
                return _CheckRepeatCountValue;
            }
            set
            {
                ReportPropertyChanging("CheckRepeatCountValue");
                // A negative or zero count is accepted, because SetValidValue for Int32 only
                // passes the value through.
                _CheckRepeatCountValue = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CheckRepeatCountValue");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 IsClientRequester
        {
            get
            {
                return _IsClientRequester;
            }
            set
            {
                ReportPropertyChanging("IsClientRequester");
                // Another Int32 flag with no check on which integers it may hold.
                _IsClientRequester = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsClientRequester");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public String Face120_160DeleteRecTime
        {
            get
            {
                return _Face120_160DeleteRecTime;
            }
            set
            {
                ReportPropertyChanging("Face120_160DeleteRecTime");
                // The text is kept as a string and never parsed here. Any non-null value,
                // including an empty string, passes, and only null is rejected with a
                // ConstraintException.
                _Face120_160DeleteRecTime = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Face120_160DeleteRecTime");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean SupportDumpingWithRange
        {
            get
            {
                return _SupportDumpingWithRange;
            }
            set
            {
                ReportPropertyChanging("SupportDumpingWithRange");
                // Stored independently of NotUseRangeDumping. This class allows both flags to be
                // true at the same time.
                _SupportDumpingWithRange = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SupportDumpingWithRange");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<DateTime> LastDeleteRecordDateTime
        {
            get
            {
                return _LastDeleteRecordDateTime;
            }
            set
            {
                ReportPropertyChanging("LastDeleteRecordDateTime");
                // Null is a valid value here. Assigning null still reports a change, like any
                // other value.
                _LastDeleteRecordDateTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastDeleteRecordDateTime");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public String LoginPassword
        {
            get
            {
                return _LoginPassword;
            }
            set
            {
                ReportPropertyChanging("LoginPassword");
                // The true argument allows null, so the password column can be cleared by
                // assigning null.
                _LoginPassword = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LoginPassword");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 Face120_160DeleteRecDayOfMonth
        {
            get
            {
                return _Face120_160DeleteRecDayOfMonth;
            }
            set
            {
                ReportPropertyChanging("Face120_160DeleteRecDayOfMonth");
                // There is no check that the value is a day of the month. For example, 0 or 45 is
                // stored unchanged, and any range rule must be enforced by callers.
                _Face120_160DeleteRecDayOfMonth = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Face120_160DeleteRecDayOfMonth");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean IsInPcCheckMode
        {
            get
            {
                return _IsInPcCheckMode;
            }
            set
            {
                ReportPropertyChanging("IsInPcCheckMode");
                // Boolean flag stored without reference to PcCheckFailMessage.
                _IsInPcCheckMode = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsInPcCheckMode");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public String PcCheckFailMessage
        {
            get
            {
                return _PcCheckFailMessage;
            }
            set
            {
                ReportPropertyChanging("PcCheckFailMessage");
                // The message column is non-nullable whatever IsInPcCheckMode holds. To hold no
                // message, assign an empty string, because null throws a ConstraintException.
                _PcCheckFailMessage = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PcCheckFailMessage");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean IsVirtual
        {
            get
            {
                return _IsVirtual;
            }
            set
            {
                ReportPropertyChanging("IsVirtual");
                // A plain Boolean that SetValidValue passes through unchanged.
                _IsVirtual = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsVirtual");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean NotUseRangeDumping
        {
            get
            {
                return _NotUseRangeDumping;
            }
            set
            {
                ReportPropertyChanging("NotUseRangeDumping");
                // Set independently of SupportDumpingWithRange, with no rule here that the two
                // must disagree.
                _NotUseRangeDumping = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NotUseRangeDumping");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean SoftwareIOControl
        {
            get
            {
                return _SoftwareIOControl;
            }
            set
            {
                ReportPropertyChanging("SoftwareIOControl");
                // Boolean stored as assigned, with change reporting on every write.
                _SoftwareIOControl = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SoftwareIOControl");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<Int32> MultiServiceSettingId
        {
            get
            {
                return _MultiServiceSettingId;
            }
            set
            {
                ReportPropertyChanging("MultiServiceSettingId");
                // The nullable overload passes null through, so clearing the setting id is
                // allowed.
                _MultiServiceSettingId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MultiServiceSettingId");
            }
        }
        /// <summary>
        /// Second group of backing fields. As above, they should only be written through their
        /// setters so that validation and change reporting are not skipped.
        /// </summary>
        private Int32 _DeviceId;
        private Int32 _RelayType;
        private Int32 _ExportSource;
        /// <summary>
        /// Inside this class the simple name DateTime in an expression resolves to this member's
        /// property, not the system type. Code added here that needs the type must write
        /// System.DateTime, as the factory's global::System.DateTime parameters do.
        /// </summary>
        private Nullable<DateTime> _DateTime;
        private String _FirmwareVersion;
        private String _Model;
        /// <summary>
        /// Although the name suggests a timestamp, this column is a String, and no conversion to or
        /// from DateTime happens in this class.
        /// </summary>
        private String _LastDumpDateTime;
        private Boolean _GetDateTimeAction;
        /// <summary>
        /// This is a nullable DateTime, while the similarly named GetDateTimeAction is a Boolean.
        /// </summary>
        private Nullable<DateTime> _SetDateTimeAction;
        private String _Status;
        /// <summary>
        /// PersistInsert is non-nullable and required by the factory, while _PersistUpdate next to
        /// it may be null.
        /// </summary>
        private DateTime _PersistInsert;
        private Nullable<DateTime> _PersistUpdate;
        private Boolean _IsConnected;
        private String _LastError;
        private String _SetAutoRecorveryAction;
        private String _ChangeHardwarePasswordAction;
        private String _DaylighSavingStatusAction;
        private Boolean _DisableHardwareAction;
        private String _RangeDumpingValueAction;
        private Boolean _ThreadStarted;
        private Boolean _NeedFirmwareUpdate;
        private DateTime _PersistDateTimeUpdate;
        /// <summary>
        /// Maps a nullable string column and is the last mapped scalar field.
        /// </summary>
        private String _SendCardForClientele;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 DeviceId
        {
            get
            {
                return _DeviceId;
            }
            set
            {
                ReportPropertyChanging("DeviceId");
                // Any Int32 is stored. It is separate from HardwareId, the entity key.
                _DeviceId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DeviceId");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 RelayType
        {
            get
            {
                return _RelayType;
            }
            set
            {
                ReportPropertyChanging("RelayType");
                // Stored without validation of which relay types exist.
                _RelayType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RelayType");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Int32 ExportSource
        {
            get
            {
                return _ExportSource;
            }
            set
            {
                ReportPropertyChanging("ExportSource");
                // Stored as a plain Int32 with no allowed-value check.
                _ExportSource = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ExportSource");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<DateTime> DateTime
        {
            get
            {
                return _DateTime;
            }
            set
            {
                ReportPropertyChanging("DateTime");
                // Null is allowed here, matching IsNullable=true on the attribute.
                _DateTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateTime");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public String FirmwareVersion
        {
            get
            {
                return _FirmwareVersion;
            }
            set
            {
                ReportPropertyChanging("FirmwareVersion");
                // Required and non-null, so a device with an unknown firmware version must still
                // get a string, such as an empty one. This column is not tied to
                // NeedFirmwareUpdate.
                _FirmwareVersion = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FirmwareVersion");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public String Model
        {
            get
            {
                return _Model;
            }
            set
            {
                ReportPropertyChanging("Model");
                // Non-nullable string; null throws and the previous model is kept.
                _Model = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Model");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public String LastDumpDateTime
        {
            get
            {
                return _LastDumpDateTime;
            }
            set
            {
                ReportPropertyChanging("LastDumpDateTime");
                // Kept as text, so comparing or ordering two values is a string comparison unless
                // the caller parses them first.
                _LastDumpDateTime = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("LastDumpDateTime");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean GetDateTimeAction
        {
            get
            {
                return _GetDateTimeAction;
            }
            set
            {
                ReportPropertyChanging("GetDateTimeAction");
                // Boolean with no link to SetDateTimeAction.
                _GetDateTimeAction = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("GetDateTimeAction");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<DateTime> SetDateTimeAction
        {
            get
            {
                return _SetDateTimeAction;
            }
            set
            {
                ReportPropertyChanging("SetDateTimeAction");
                // Nullable, so null is a valid way to leave this unset.
                _SetDateTimeAction = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SetDateTimeAction");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public String Status
        {
            get
            {
                return _Status;
            }
            set
            {
                ReportPropertyChanging("Status");
                // Status is free text here; any non-null string is accepted and null is rejected.
                _Status = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Status");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public DateTime PersistInsert
        {
            get
            {
                return _PersistInsert;
            }
            set
            {
                ReportPropertyChanging("PersistInsert");
                // Non-nullable DateTime with no range check in this setter.
                _PersistInsert = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PersistInsert");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<DateTime> PersistUpdate
        {
            get
            {
                return _PersistUpdate;
            }
            set
            {
                ReportPropertyChanging("PersistUpdate");
                // The nullable counterpart of PersistInsert. It is left null by the factory until
                // something assigns it.
                _PersistUpdate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PersistUpdate");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean IsConnected
        {
            get
            {
                return _IsConnected;
            }
            set
            {
                ReportPropertyChanging("IsConnected");
                // Boolean stored as given; every assignment is reported even when unchanged.
                _IsConnected = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsConnected");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public String LastError
        {
            get
            {
                return _LastError;
            }
            set
            {
                ReportPropertyChanging("LastError");
                // Non-nullable string, so a device with no error must hold a non-null value such
                // as an empty string rather than null.
                _LastError = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("LastError");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public String SetAutoRecorveryAction
        {
            get
            {
                return _SetAutoRecorveryAction;
            }
            set
            {
                ReportPropertyChanging("SetAutoRecorveryAction");
                // This and the other string action columns below are non-nullable, so each needs a
                // non-null string, and null throws a ConstraintException.
                _SetAutoRecorveryAction = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SetAutoRecorveryAction");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public String ChangeHardwarePasswordAction
        {
            get
            {
                return _ChangeHardwarePasswordAction;
            }
            set
            {
                ReportPropertyChanging("ChangeHardwarePasswordAction");
                // Same non-null rule as the other string action columns; the content is not
                // interpreted in this class.
                _ChangeHardwarePasswordAction = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ChangeHardwarePasswordAction");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public String DaylighSavingStatusAction
        {
            get
            {
                return _DaylighSavingStatusAction;
            }
            set
            {
                ReportPropertyChanging("DaylighSavingStatusAction");
                // Non-nullable string stored exactly as assigned, apart from the null check.
                _DaylighSavingStatusAction = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DaylighSavingStatusAction");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean DisableHardwareAction
        {
            get
            {
                return _DisableHardwareAction;
            }
            set
            {
                ReportPropertyChanging("DisableHardwareAction");
                // This action column is a Boolean, unlike the string-typed action columns around
                // it.
                _DisableHardwareAction = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DisableHardwareAction");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public String RangeDumpingValueAction
        {
            get
            {
                return _RangeDumpingValueAction;
            }
            set
            {
                ReportPropertyChanging("RangeDumpingValueAction");
                // Non-nullable string; no parsing of a range happens here.
                _RangeDumpingValueAction = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("RangeDumpingValueAction");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean ThreadStarted
        {
            get
            {
                return _ThreadStarted;
            }
            set
            {
                ReportPropertyChanging("ThreadStarted");
                // Boolean column; this class neither reads it nor starts anything when it changes.
                _ThreadStarted = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ThreadStarted");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public Boolean NeedFirmwareUpdate
        {
            get
            {
                return _NeedFirmwareUpdate;
            }
            set
            {
                ReportPropertyChanging("NeedFirmwareUpdate");
                // Stored independently of FirmwareVersion; nothing here derives one from the
                // other.
                _NeedFirmwareUpdate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NeedFirmwareUpdate");
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public DateTime PersistDateTimeUpdate
        {
            get
            {
                return _PersistDateTimeUpdate;
            }
            set
            {
                ReportPropertyChanging("PersistDateTimeUpdate");
                // Required DateTime, unlike the nullable PersistUpdate, so it must be supplied to
                // CreateHardware.
                _PersistDateTimeUpdate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PersistDateTimeUpdate");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public String SendCardForClientele
        {
            get
            {
                return _SendCardForClientele;
            }
            set
            {
                ReportPropertyChanging("SendCardForClientele");
                // The true argument lets null through, matching the nullable column.
                _SendCardForClientele = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SendCardForClientele");
            }
        }

        /// <summary>
        /// This auto-property has no EdmScalarProperty or DataMember attribute. Entity Framework
        /// neither loads nor saves it, setting it reports no change, and DataContractSerializer
        /// leaves it out. Any value must be filled in by the caller after a query.
        /// </summary>
        public int ClocksGroupId
        {
            get;
            set;
        }

        /// <summary>
        /// Unmapped like ClocksGroupId. It starts null on every entity the context materializes
        /// until a caller assigns it.
        /// </summary>
        public string ClocksGroupName
        {
            get;
            set;
        }

        /// <summary>
        /// A read-only alias with no field of its own and no DataMember attribute, so it is not
        /// part of the data contract.
        /// </summary>
        public string ClockGroupsFullName
        {
            get
            {
                // Returns ClocksGroupName unchanged, so it is null whenever that property has not
                // been assigned.
                return ClocksGroupName;
            }
        }
        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK__Connectio__Hardw__0425A276", "Connection")]
        public EntityCollection<Connection> Connection
        {
            // Each get asks the RelationshipManager for the collection registered under this
            // association and end name. The returned collection belongs to the manager and may be
            // empty until related Connection rows are loaded or attached. XmlIgnore and SoapIgnore
            // keep it out of XML and SOAP serialization, while DataMember keeps it in the data
            // contract. IsReference=true on the class lets cycles back to this entity be written
            // as references.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Connection>("EOSDBModel.FK__Connectio__Hardw__0425A276", "Connection");
            }
            set
            {
                // A null value is ignored, so this setter never clears the relation. A non-null
                // collection, such as one produced by deserialization, is handed to
                // InitializeRelatedCollection to join it to this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Connection>("EOSDBModel.FK__Connectio__Hardw__0425A276", "Connection", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK__Hardware__Hardwa__014935CB", "HardwareGroup")]
        public HardwareGroup HardwareGroup
        {
            get
            {
                // Returns the Value of the reference for this association. It is null until the
                // related group has been loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HardwareGroup>("EOSDBModel.FK__Hardware__Hardwa__014935CB", "HardwareGroup").Value;
            }
            // Assigning through Value changes the relationship in the state manager; assigning
            // null removes it. This setter does not touch the HardwareGroupId scalar.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HardwareGroup>("EOSDBModel.FK__Hardware__Hardwa__014935CB", "HardwareGroup").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<HardwareGroup> HardwareGroupReference
        {
            get
            {
                // Exposes the EntityReference itself rather than its Value, so callers can inspect
                // or load the related group explicitly. BrowsableAttribute(false) hides it from
                // property grids.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HardwareGroup>("EOSDBModel.FK__Hardware__Hardwa__014935CB", "HardwareGroup");
            }
            set
            {
                // Null is ignored here, unlike the HardwareGroup setter, where null clears the
                // relation. A non-null reference is joined to this entity through
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<HardwareGroup>("EOSDBModel.FK__Hardware__Hardwa__014935CB", "HardwareGroup", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK__HardwareP__Hardw__09DE7BCC", "HardwareParkingSetting")]
        public HardwareParkingSetting HardwareParkingSetting
        {
            get
            {
                // Same pattern as HardwareGroup: a single related object fetched through its
                // EntityReference, with Value null until it is loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HardwareParkingSetting>("EOSDBModel.FK__HardwareP__Hardw__09DE7BCC", "HardwareParkingSetting").Value;
            }
            // Setting Value replaces the related parking setting, and null removes the
            // relationship.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HardwareParkingSetting>("EOSDBModel.FK__HardwareP__Hardw__09DE7BCC", "HardwareParkingSetting").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<HardwareParkingSetting> HardwareParkingSettingReference
        {
            get
            {
                // Returns the reference object for explicit loading or inspection of the parking
                // setting relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HardwareParkingSetting>("EOSDBModel.FK__HardwareP__Hardw__09DE7BCC", "HardwareParkingSetting");
            }
            set
            {
                // Null is ignored, so this setter cannot be used to remove the relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<HardwareParkingSetting>("EOSDBModel.FK__HardwareP__Hardw__09DE7BCC", "HardwareParkingSetting", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK__HardwareR__Hardw__07020F21", "HardwareReadSchedule")]
        public EntityCollection<HardwareReadSchedule> HardwareReadSchedule
        {
            get
            {
                // Like Connection, a collection looked up by association name on every get. It may
                // be empty until related read schedules are loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<HardwareReadSchedule>("EOSDBModel.FK__HardwareR__Hardw__07020F21", "HardwareReadSchedule");
            }
            set
            {
                // Null is ignored; only a non-null collection is attached through
                // InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<HardwareReadSchedule>("EOSDBModel.FK__HardwareR__Hardw__07020F21", "HardwareReadSchedule", value);
                }
            }
        }

        #endregion

    }
}
