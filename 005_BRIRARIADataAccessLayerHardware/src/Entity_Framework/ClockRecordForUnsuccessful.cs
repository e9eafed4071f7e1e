/*
 * Represents one row of the EOSDBModel entity type ClockRecordForUnsuccessful as an Entity
 * Framework EntityObject with nineteen required scalar columns and no relationships. An instance
 * is made either with new followed by property assignments, or through
 * CreateClockRecordForUnsuccessful, which routes every argument through the public setters. Every
 * setter runs the same steps in order: the partial Changing hook, ReportPropertyChanging,
 * StructuralObject.SetValidValue and the field write, ReportPropertyChanged, then the partial
 * Changed hook. A context tracking the object therefore learns of each change both before and
 * after the field is overwritten. The key ClockRecordId is the only property whose setter skips
 * all of this when the new value equals the current one.
 */
namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="ClockRecordForUnsuccessful")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class ClockRecordForUnsuccessful : EntityObject
    {
        /// <summary>
        /// Create a new ClockRecordForUnsuccessful object.
        /// </summary>
        /// <param name="clockRecordId">Initial value of ClockRecordId.</param>
        /// <param name="hardwareGroupId">Initial value of HardwareGroupId.</param>
        /// <param name="hardwareId">Initial value of HardwareId.</param>
        /// <param name="hardwareAddress">Initial value of HardwareAddress.</param>
        /// <param name="hardwareCode">Initial value of HardwareCode.</param>
        /// <param name="recordId">Initial value of RecordId.</param>
        /// <param name="recordDateTime">Initial value of RecordDateTime.</param>
        /// <param name="recordRawData">Initial value of RecordRawData.</param>
        /// <param name="readPointer">Initial value of ReadPointer.</param>
        /// <param name="winKartIISP1">Initial value of WinKartIISP1.</param>
        /// <param name="winKartIISP2">Initial value of WinKartIISP2.</param>
        /// <param name="recordSource">Initial value of RecordSource.</param>
        /// <param name="ioType">Initial value of IoType.</param>
        /// <param name="isMission">Initial value of IsMission.</param>
        /// <param name="isVacation">Initial value of IsVacation.</param>
        /// <param name="absenceType">Initial value of AbsenceType.</param>
        /// <param name="limited">Initial value of Limited.</param>
        /// <param name="source">Initial value of Source.</param>
        /// <param name="persistOnDateTime">Initial value of PersistOnDateTime.</param>
        public static ClockRecordForUnsuccessful CreateClockRecordForUnsuccessful(int clockRecordId, int hardwareGroupId, int hardwareId, int hardwareAddress, int hardwareCode, long recordId, global::System.DateTime recordDateTime, global::System.String recordRawData, int readPointer, int winKartIISP1, int winKartIISP2, byte recordSource, byte ioType, bool isMission, bool isVacation, byte absenceType, bool limited, bool source, global::System.DateTime persistOnDateTime)
        {
            // Assigns all nineteen properties in the listed order through their setters rather
            // than the backing fields, so each property's hooks and change reports run exactly
            // once. If recordRawData is null, SetValidValue throws while RecordRawData is being
            // set. The properties before it have already been assigned on an object that is never
            // returned, and the caller gets the exception instead of an instance.
            return new ClockRecordForUnsuccessful() {ClockRecordId = clockRecordId, HardwareGroupId = hardwareGroupId, HardwareId = hardwareId, HardwareAddress = hardwareAddress, HardwareCode = hardwareCode, RecordId = recordId, RecordDateTime = recordDateTime, RecordRawData = recordRawData, ReadPointer = readPointer, WinKartIISP1 = winKartIISP1, WinKartIISP2 = winKartIISP2, RecordSource = recordSource, IoType = ioType, IsMission = isMission, IsVacation = isVacation, AbsenceType = absenceType, Limited = limited, Source = source, PersistOnDateTime = persistOnDateTime};
        }
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ClockRecordId
        {
            // Reads the backing field directly; reading involves no hook and no tracker call.
            get
            {
                return _ClockRecordId;
            }
            set
            {
                // This equality guard is used only for the key: assigning the current value again
                // is a no-op with no hooks and no change report. A different value still goes
                // through ReportPropertyChanging, where Entity Framework rejects a key change on
                // an entity it already tracks, so in practice a new key can only be set before the
                // object is attached.
                if (_ClockRecordId != value)
                {
                    // Runs before the tracker is told and while the field still holds the old
                    // value, so an implementing part can compare the old and new values or throw
                    // to stop the assignment.
                    OnClockRecordIdChanging(value);
                    // ReportPropertyChanging and ReportPropertyChanged must bracket the field
                    // write in this order. The first lets the tracker capture the original value;
                    // the second records the modification and raises change notifications.
                    // Reordering or removing either call breaks that pairing.
                    ReportPropertyChanging("ClockRecordId");
                    _ClockRecordId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ClockRecordId");
                    OnClockRecordIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key; an object created with new holds 0 here until
        /// ClockRecordId is assigned.
        /// </summary>
        private global::System.Int32 _ClockRecordId;
        /// <summary>
        /// These are partial method declarations: if no other part of this partial class gives them
        /// a body, calls to them do nothing, so the setters work the same with or without hooks.
        /// </summary>
        partial void OnClockRecordIdChanging(global::System.Int32 value);
        partial void OnClockRecordIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 HardwareGroupId
        {
            get
            {
                return _HardwareGroupId;
            }
            set
            {
                // Non-key setters have no equality check, so assigning the value already held
                // still runs both hooks and reports a change to any tracking context.
                OnHardwareGroupIdChanging(value);
                ReportPropertyChanging("HardwareGroupId");
                _HardwareGroupId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareGroupId");
                OnHardwareGroupIdChanged();
            }
        }
        /// <summary>
        /// Int32 column declared non-nullable; since an int cannot be null, SetValidValue has no
        /// null case to reject here.
        /// </summary>
        private global::System.Int32 _HardwareGroupId;
        partial void OnHardwareGroupIdChanging(global::System.Int32 value);
        partial void OnHardwareGroupIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 HardwareId
        {
            get
            {
                return _HardwareId;
            }
            set
            {
                // Uses the same unguarded sequence as HardwareGroupId. HardwareId is a separate
                // column that the factory takes as the third argument, right after
                // hardwareGroupId, so swapping the two arguments raises no error.
                OnHardwareIdChanging(value);
                ReportPropertyChanging("HardwareId");
                _HardwareId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareId");
                OnHardwareIdChanged();
            }
        }
        private global::System.Int32 _HardwareId;
        partial void OnHardwareIdChanging(global::System.Int32 value);
        partial void OnHardwareIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 HardwareAddress
        {
            get
            {
                return _HardwareAddress;
            }
            set
            {
                // There is no range check: any Int32, including 0 or a negative value, passes
                // SetValidValue and is stored.
                OnHardwareAddressChanging(value);
                ReportPropertyChanging("HardwareAddress");
                _HardwareAddress = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareAddress");
                OnHardwareAddressChanged();
            }
        }
        private global::System.Int32 _HardwareAddress;
        partial void OnHardwareAddressChanging(global::System.Int32 value);
        partial void OnHardwareAddressChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 HardwareCode
        {
            get
            {
                return _HardwareCode;
            }
            set
            {
                // Handled exactly like HardwareAddress; the two are distinct columns, and the
                // factory takes hardwareAddress before hardwareCode.
                OnHardwareCodeChanging(value);
                ReportPropertyChanging("HardwareCode");
                _HardwareCode = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareCode");
                OnHardwareCodeChanged();
            }
        }
        private global::System.Int32 _HardwareCode;
        partial void OnHardwareCodeChanging(global::System.Int32 value);
        partial void OnHardwareCodeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 RecordId
        {
            get
            {
                return _RecordId;
            }
            set
            {
                // RecordId is the only 64-bit column here, so values past Int32.MaxValue are kept
                // whole. For example, 3000000000 passed as the long recordId is stored unchanged,
                // where an int column could not hold it.
                OnRecordIdChanging(value);
                ReportPropertyChanging("RecordId");
                _RecordId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecordId");
                OnRecordIdChanged();
            }
        }
        private global::System.Int64 _RecordId;
        partial void OnRecordIdChanging(global::System.Int64 value);
        partial void OnRecordIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime RecordDateTime
        {
            get
            {
                return _RecordDateTime;
            }
            set
            {
                OnRecordDateTimeChanging(value);
                ReportPropertyChanging("RecordDateTime");
                _RecordDateTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecordDateTime");
                OnRecordDateTimeChanged();
            }
        }
        /// <summary>
        /// A DateTime cannot be null, so an object created with new holds DateTime.MinValue here
        /// until RecordDateTime is assigned; the factory requires an explicit value.
        /// </summary>
        private global::System.DateTime _RecordDateTime;
        partial void OnRecordDateTimeChanging(global::System.DateTime value);
        partial void OnRecordDateTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String RecordRawData
        {
            get
            {
                return _RecordRawData;
            }
            set
            {
                OnRecordRawDataChanging(value);
                ReportPropertyChanging("RecordRawData");
                // The false argument marks the string as non-nullable. Assigning null makes
                // SetValidValue throw before the field is written, so the old value stays and
                // neither ReportPropertyChanged nor OnRecordRawDataChanged is reached. An empty
                // string is not null and passes.
                _RecordRawData = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("RecordRawData");
                OnRecordRawDataChanged();
            }
        }
        /// <summary>
        /// Starts as null on an object created with new, even though the column is declared
        /// non-nullable; only an assignment through the setter checks for null.
        /// </summary>
        private global::System.String _RecordRawData;
        partial void OnRecordRawDataChanging(global::System.String value);
        partial void OnRecordRawDataChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ReadPointer
        {
            get
            {
                return _ReadPointer;
            }
            set
            {
                OnReadPointerChanging(value);
                ReportPropertyChanging("ReadPointer");
                _ReadPointer = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ReadPointer");
                OnReadPointerChanged();
            }
        }
        private global::System.Int32 _ReadPointer;
        partial void OnReadPointerChanging(global::System.Int32 value);
        partial void OnReadPointerChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 WinKartIISP1
        {
            get
            {
                return _WinKartIISP1;
            }
            set
            {
                // WinKartIISP1 and WinKartIISP2 share type and handling and differ only in column.
                // The factory takes winKartIISP1 then winKartIISP2, and swapping the arguments
                // swaps the stored values without any error.
                OnWinKartIISP1Changing(value);
                ReportPropertyChanging("WinKartIISP1");
                _WinKartIISP1 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WinKartIISP1");
                OnWinKartIISP1Changed();
            }
        }
        private global::System.Int32 _WinKartIISP1;
        partial void OnWinKartIISP1Changing(global::System.Int32 value);
        partial void OnWinKartIISP1Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 WinKartIISP2
        {
            get
            {
                return _WinKartIISP2;
            }
            set
            {
                OnWinKartIISP2Changing(value);
                ReportPropertyChanging("WinKartIISP2");
                _WinKartIISP2 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WinKartIISP2");
                OnWinKartIISP2Changed();
            }
        }
        private global::System.Int32 _WinKartIISP2;
        partial void OnWinKartIISP2Changing(global::System.Int32 value);
        partial void OnWinKartIISP2Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte RecordSource
        {
            get
            {
                return _RecordSource;
            }
            set
            {
                OnRecordSourceChanging(value);
                ReportPropertyChanging("RecordSource");
                // Byte column, so only 0 to 255 fit. Callers holding an int variable must cast,
                // and an unchecked cast wraps: for example, (byte)256 stores 0 and (byte)300
                // stores 44.
                _RecordSource = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecordSource");
                OnRecordSourceChanged();
            }
        }
        private global::System.Byte _RecordSource;
        partial void OnRecordSourceChanging(global::System.Byte value);
        partial void OnRecordSourceChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte IoType
        {
            get
            {
                return _IoType;
            }
            set
            {
                OnIoTypeChanging(value);
                ReportPropertyChanging("IoType");
                // IoType is also a byte, with the same 0 to 255 range as RecordSource and
                // AbsenceType.
                _IoType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IoType");
                OnIoTypeChanged();
            }
        }
        private global::System.Byte _IoType;
        partial void OnIoTypeChanging(global::System.Byte value);
        partial void OnIoTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsMission
        {
            get
            {
                return _IsMission;
            }
            set
            {
                // Boolean column that cannot be null; an object created with new holds false here
                // until it is assigned.
                OnIsMissionChanging(value);
                ReportPropertyChanging("IsMission");
                _IsMission = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsMission");
                OnIsMissionChanged();
            }
        }
        private global::System.Boolean _IsMission;
        partial void OnIsMissionChanging(global::System.Boolean value);
        partial void OnIsMissionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsVacation
        {
            get
            {
                return _IsVacation;
            }
            set
            {
                OnIsVacationChanging(value);
                ReportPropertyChanging("IsVacation");
                _IsVacation = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsVacation");
                OnIsVacationChanged();
            }
        }
        private global::System.Boolean _IsVacation;
        partial void OnIsVacationChanging(global::System.Boolean value);
        partial void OnIsVacationChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte AbsenceType
        {
            get
            {
                return _AbsenceType;
            }
            set
            {
                // AbsenceType takes byte values like IoType. The factory's absenceType parameter
                // is typed byte, so a non-constant int argument needs a cast to compile.
                OnAbsenceTypeChanging(value);
                ReportPropertyChanging("AbsenceType");
                _AbsenceType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AbsenceType");
                OnAbsenceTypeChanged();
            }
        }
        private global::System.Byte _AbsenceType;
        partial void OnAbsenceTypeChanging(global::System.Byte value);
        partial void OnAbsenceTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean Limited
        {
            get
            {
                return _Limited;
            }
            set
            {
                // Limited, IsMission and IsVacation are plain Boolean columns with the unguarded
                // setter, so reassigning true to a property that is already true still reports a
                // change.
                OnLimitedChanging(value);
                ReportPropertyChanging("Limited");
                _Limited = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Limited");
                OnLimitedChanged();
            }
        }
        private global::System.Boolean _Limited;
        partial void OnLimitedChanging(global::System.Boolean value);
        partial void OnLimitedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean Source
        {
            get
            {
                return _Source;
            }
            set
            {
                OnSourceChanging(value);
                ReportPropertyChanging("Source");
                // Source is a Boolean column distinct from the byte column RecordSource; setting
                // one never changes the other.
                _Source = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Source");
                OnSourceChanged();
            }
        }
        private global::System.Boolean _Source;
        partial void OnSourceChanging(global::System.Boolean value);
        partial void OnSourceChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime PersistOnDateTime
        {
            get
            {
                return _PersistOnDateTime;
            }
            set
            {
                OnPersistOnDateTimeChanging(value);
                ReportPropertyChanging("PersistOnDateTime");
                // PersistOnDateTime is a second required DateTime, independent of RecordDateTime;
                // nothing here orders or compares the two values.
                _PersistOnDateTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PersistOnDateTime");
                OnPersistOnDateTimeChanged();
            }
        }
        private global::System.DateTime _PersistOnDateTime;
        partial void OnPersistOnDateTimeChanging(global::System.DateTime value);
        partial void OnPersistOnDateTimeChanged();

        #endregion

    
    }
}
