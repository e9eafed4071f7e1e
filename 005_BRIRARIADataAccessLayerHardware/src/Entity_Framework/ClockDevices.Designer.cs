#pragma warning disable 1591

namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="ClockRecord")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class ClockRecord : global::System.Data.Objects.DataClasses.EntityObject
    {
        private int _ClockRecordId;

        private int _HardwareGroupId;

        private int _HardwareId;

        private int _HardwareAddress;

        private int _HardwareCode;

        private long _RecordId;

        private global::System.DateTime _RecordDateTime;

        private string _RecordRawData;

        private int _ReadPointer;

        private int _WinKartIISP1;

        private int _WinKartIISP2;

        private byte _RecordSource;

        private byte _IoType;

        private bool _IsMission;

        private bool _IsVacation;

        private byte _AbsenceType;

        private bool _Source;

        private bool _Limited;

        private global::System.DateTime _PersistOnDateTime;

        private string _StatusForClientele;

        /// <summary>
        /// Create a new ClockRecord object.
        /// </summary>
        /// <param name="clockRecordId">Initial value of the ClockRecordId property.</param>
        /// <param name="hardwareGroupId">Initial value of the HardwareGroupId property.</param>
        /// <param name="hardwareId">Initial value of the HardwareId property.</param>
        /// <param name="hardwareAddress">Initial value of the HardwareAddress property.</param>
        /// <param name="hardwareCode">Initial value of the HardwareCode property.</param>
        /// <param name="recordId">Initial value of the RecordId property.</param>
        /// <param name="recordDateTime">Initial value of the RecordDateTime property.</param>
        /// <param name="recordRawData">Initial value of the RecordRawData property.</param>
        /// <param name="readPointer">Initial value of the ReadPointer property.</param>
        /// <param name="winKartIISP1">Initial value of the WinKartIISP1 property.</param>
        /// <param name="winKartIISP2">Initial value of the WinKartIISP2 property.</param>
        /// <param name="recordSource">Initial value of the RecordSource property.</param>
        /// <param name="ioType">Initial value of the IoType property.</param>
        /// <param name="isMission">Initial value of the IsMission property.</param>
        /// <param name="isVacation">Initial value of the IsVacation property.</param>
        /// <param name="absenceType">Initial value of the AbsenceType property.</param>
        /// <param name="source">Initial value of the Source property.</param>
        /// <param name="limited">Initial value of the Limited property.</param>
        /// <param name="persistOnDateTime">Initial value of the PersistOnDateTime property.</param>
        public static ClockRecord CreateClockRecord(int clockRecordId, int hardwareGroupId, int hardwareId, int hardwareAddress, int hardwareCode, long recordId, global::System.DateTime recordDateTime, string recordRawData, int readPointer, int winKartIISP1, int winKartIISP2, byte recordSource, byte ioType, bool isMission, bool isVacation, byte absenceType, bool source, bool limited, global::System.DateTime persistOnDateTime)
        {
            ClockRecord clockRecord = new ClockRecord();
            clockRecord.ClockRecordId = clockRecordId;
            clockRecord.HardwareGroupId = hardwareGroupId;
            clockRecord.HardwareId = hardwareId;
            clockRecord.HardwareAddress = hardwareAddress;
            clockRecord.HardwareCode = hardwareCode;
            clockRecord.RecordId = recordId;
            clockRecord.RecordDateTime = recordDateTime;
            clockRecord.RecordRawData = recordRawData;
            clockRecord.ReadPointer = readPointer;
            clockRecord.WinKartIISP1 = winKartIISP1;
            clockRecord.WinKartIISP2 = winKartIISP2;
            clockRecord.RecordSource = recordSource;
            clockRecord.IoType = ioType;
            clockRecord.IsMission = isMission;
            clockRecord.IsVacation = isVacation;
            clockRecord.AbsenceType = absenceType;
            clockRecord.Source = source;
            clockRecord.Limited = limited;
            clockRecord.PersistOnDateTime = persistOnDateTime;
            return clockRecord;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ClockRecordId
        {
            get
            {
                return _ClockRecordId;
            }
            set
            {
                if (_ClockRecordId != value)
                {
                    OnClockRecordIdChanging(value);
                    ReportPropertyChanging("ClockRecordId");
                    _ClockRecordId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ClockRecordId");
                    OnClockRecordIdChanged();
                }
            }
        }
        partial void OnClockRecordIdChanging(int value);
        partial void OnClockRecordIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int HardwareGroupId
        {
            get
            {
                return _HardwareGroupId;
            }
            set
            {
                OnHardwareGroupIdChanging(value);
                ReportPropertyChanging("HardwareGroupId");
                _HardwareGroupId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareGroupId");
                OnHardwareGroupIdChanged();
            }
        }
        partial void OnHardwareGroupIdChanging(int value);
        partial void OnHardwareGroupIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int HardwareId
        {
            get
            {
                return _HardwareId;
            }
            set
            {
                OnHardwareIdChanging(value);
                ReportPropertyChanging("HardwareId");
                _HardwareId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareId");
                OnHardwareIdChanged();
            }
        }
        partial void OnHardwareIdChanging(int value);
        partial void OnHardwareIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int HardwareAddress
        {
            get
            {
                return _HardwareAddress;
            }
            set
            {
                OnHardwareAddressChanging(value);
                ReportPropertyChanging("HardwareAddress");
                _HardwareAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareAddress");
                OnHardwareAddressChanged();
            }
        }
        partial void OnHardwareAddressChanging(int value);
        partial void OnHardwareAddressChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int HardwareCode
        {
            get
            {
                return _HardwareCode;
            }
            set
            {
                OnHardwareCodeChanging(value);
                ReportPropertyChanging("HardwareCode");
                _HardwareCode = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareCode");
                OnHardwareCodeChanged();
            }
        }
        partial void OnHardwareCodeChanging(int value);
        partial void OnHardwareCodeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long RecordId
        {
            get
            {
                return _RecordId;
            }
            set
            {
                OnRecordIdChanging(value);
                ReportPropertyChanging("RecordId");
                _RecordId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecordId");
                OnRecordIdChanged();
            }
        }
        partial void OnRecordIdChanging(long value);
        partial void OnRecordIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
                _RecordDateTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecordDateTime");
                OnRecordDateTimeChanged();
            }
        }
        partial void OnRecordDateTimeChanging(global::System.DateTime value);
        partial void OnRecordDateTimeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordRawData
        {
            get
            {
                return _RecordRawData;
            }
            set
            {
                OnRecordRawDataChanging(value);
                ReportPropertyChanging("RecordRawData");
                _RecordRawData = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("RecordRawData");
                OnRecordRawDataChanged();
            }
        }
        partial void OnRecordRawDataChanging(string value);
        partial void OnRecordRawDataChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ReadPointer
        {
            get
            {
                return _ReadPointer;
            }
            set
            {
                OnReadPointerChanging(value);
                ReportPropertyChanging("ReadPointer");
                _ReadPointer = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ReadPointer");
                OnReadPointerChanged();
            }
        }
        partial void OnReadPointerChanging(int value);
        partial void OnReadPointerChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int WinKartIISP1
        {
            get
            {
                return _WinKartIISP1;
            }
            set
            {
                OnWinKartIISP1Changing(value);
                ReportPropertyChanging("WinKartIISP1");
                _WinKartIISP1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WinKartIISP1");
                OnWinKartIISP1Changed();
            }
        }
        partial void OnWinKartIISP1Changing(int value);
        partial void OnWinKartIISP1Changed();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int WinKartIISP2
        {
            get
            {
                return _WinKartIISP2;
            }
            set
            {
                OnWinKartIISP2Changing(value);
                ReportPropertyChanging("WinKartIISP2");
                _WinKartIISP2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WinKartIISP2");
                OnWinKartIISP2Changed();
            }
        }
        partial void OnWinKartIISP2Changing(int value);
        partial void OnWinKartIISP2Changed();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte RecordSource
        {
            get
            {
                return _RecordSource;
            }
            set
            {
                OnRecordSourceChanging(value);
                ReportPropertyChanging("RecordSource");
                _RecordSource = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecordSource");
                OnRecordSourceChanged();
            }
        }
        partial void OnRecordSourceChanging(byte value);
        partial void OnRecordSourceChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte IoType
        {
            get
            {
                return _IoType;
            }
            set
            {
                OnIoTypeChanging(value);
                ReportPropertyChanging("IoType");
                _IoType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IoType");
                OnIoTypeChanged();
            }
        }
        partial void OnIoTypeChanging(byte value);
        partial void OnIoTypeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMission
        {
            get
            {
                return _IsMission;
            }
            set
            {
                OnIsMissionChanging(value);
                ReportPropertyChanging("IsMission");
                _IsMission = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsMission");
                OnIsMissionChanged();
            }
        }
        partial void OnIsMissionChanging(bool value);
        partial void OnIsMissionChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsVacation
        {
            get
            {
                return _IsVacation;
            }
            set
            {
                OnIsVacationChanging(value);
                ReportPropertyChanging("IsVacation");
                _IsVacation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsVacation");
                OnIsVacationChanged();
            }
        }
        partial void OnIsVacationChanging(bool value);
        partial void OnIsVacationChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte AbsenceType
        {
            get
            {
                return _AbsenceType;
            }
            set
            {
                OnAbsenceTypeChanging(value);
                ReportPropertyChanging("AbsenceType");
                _AbsenceType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AbsenceType");
                OnAbsenceTypeChanged();
            }
        }
        partial void OnAbsenceTypeChanging(byte value);
        partial void OnAbsenceTypeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Source
        {
            get
            {
                return _Source;
            }
            set
            {
                OnSourceChanging(value);
                ReportPropertyChanging("Source");
                _Source = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Source");
                OnSourceChanged();
            }
        }
        partial void OnSourceChanging(bool value);
        partial void OnSourceChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Limited
        {
            get
            {
                return _Limited;
            }
            set
            {
                OnLimitedChanging(value);
                ReportPropertyChanging("Limited");
                _Limited = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Limited");
                OnLimitedChanged();
            }
        }
        partial void OnLimitedChanging(bool value);
        partial void OnLimitedChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
                _PersistOnDateTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PersistOnDateTime");
                OnPersistOnDateTimeChanged();
            }
        }
        partial void OnPersistOnDateTimeChanging(global::System.DateTime value);
        partial void OnPersistOnDateTimeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string StatusForClientele
        {
            get
            {
                return _StatusForClientele;
            }
            set
            {
                OnStatusForClienteleChanging(value);
                ReportPropertyChanging("StatusForClientele");
                _StatusForClientele = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("StatusForClientele");
                OnStatusForClienteleChanged();
            }
        }
        partial void OnStatusForClienteleChanging(string value);
        partial void OnStatusForClienteleChanged();
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="ClockRecord4Monitoring")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class ClockRecord4Monitoring : global::System.Data.Objects.DataClasses.EntityObject
    {
        private int _ClockRecordId;

        private int _HardwareGroupId;

        private int _HardwareId;

        private int _HardwareAddress;

        private int _HardwareCode;

        private long _RecordId;

        private global::System.DateTime _RecordDateTime;

        private string _RecordRawData;

        private int _WinKartIISP1;

        private int _WinKartIISP2;

        private int _ReadPointer;

        private byte _RecordSource;

        private byte _IoType;

        private bool _IsMission;

        private bool _IsVacation;

        private byte _AbsenceType;

        private bool _Source;

        private bool _Limited;

        private global::System.DateTime _PersistOnDateTime;

        private string _StatusForClientele;

        /// <summary>
        /// Create a new ClockRecord4Monitoring object.
        /// </summary>
        /// <param name="clockRecordId">Initial value of the ClockRecordId property.</param>
        /// <param name="hardwareGroupId">Initial value of the HardwareGroupId property.</param>
        /// <param name="hardwareId">Initial value of the HardwareId property.</param>
        /// <param name="hardwareAddress">Initial value of the HardwareAddress property.</param>
        /// <param name="hardwareCode">Initial value of the HardwareCode property.</param>
        /// <param name="recordId">Initial value of the RecordId property.</param>
        /// <param name="recordDateTime">Initial value of the RecordDateTime property.</param>
        /// <param name="recordRawData">Initial value of the RecordRawData property.</param>
        /// <param name="winKartIISP1">Initial value of the WinKartIISP1 property.</param>
        /// <param name="winKartIISP2">Initial value of the WinKartIISP2 property.</param>
        /// <param name="readPointer">Initial value of the ReadPointer property.</param>
        /// <param name="recordSource">Initial value of the RecordSource property.</param>
        /// <param name="ioType">Initial value of the IoType property.</param>
        /// <param name="isMission">Initial value of the IsMission property.</param>
        /// <param name="isVacation">Initial value of the IsVacation property.</param>
        /// <param name="absenceType">Initial value of the AbsenceType property.</param>
        /// <param name="source">Initial value of the Source property.</param>
        /// <param name="limited">Initial value of the Limited property.</param>
        /// <param name="persistOnDateTime">Initial value of the PersistOnDateTime property.</param>
        public static ClockRecord4Monitoring CreateClockRecord4Monitoring(int clockRecordId, int hardwareGroupId, int hardwareId, int hardwareAddress, int hardwareCode, long recordId, global::System.DateTime recordDateTime, string recordRawData, int winKartIISP1, int winKartIISP2, int readPointer, byte recordSource, byte ioType, bool isMission, bool isVacation, byte absenceType, bool source, bool limited, global::System.DateTime persistOnDateTime)
        {
            ClockRecord4Monitoring clockRecord4Monitoring = new ClockRecord4Monitoring();
            clockRecord4Monitoring.ClockRecordId = clockRecordId;
            clockRecord4Monitoring.HardwareGroupId = hardwareGroupId;
            clockRecord4Monitoring.HardwareId = hardwareId;
            clockRecord4Monitoring.HardwareAddress = hardwareAddress;
            clockRecord4Monitoring.HardwareCode = hardwareCode;
            clockRecord4Monitoring.RecordId = recordId;
            clockRecord4Monitoring.RecordDateTime = recordDateTime;
            clockRecord4Monitoring.RecordRawData = recordRawData;
            clockRecord4Monitoring.WinKartIISP1 = winKartIISP1;
            clockRecord4Monitoring.WinKartIISP2 = winKartIISP2;
            clockRecord4Monitoring.ReadPointer = readPointer;
            clockRecord4Monitoring.RecordSource = recordSource;
            clockRecord4Monitoring.IoType = ioType;
            clockRecord4Monitoring.IsMission = isMission;
            clockRecord4Monitoring.IsVacation = isVacation;
            clockRecord4Monitoring.AbsenceType = absenceType;
            clockRecord4Monitoring.Source = source;
            clockRecord4Monitoring.Limited = limited;
            clockRecord4Monitoring.PersistOnDateTime = persistOnDateTime;
            return clockRecord4Monitoring;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ClockRecordId
        {
            get
            {
                return _ClockRecordId;
            }
            set
            {
                if (_ClockRecordId != value)
                {
                    OnClockRecordIdChanging(value);
                    ReportPropertyChanging("ClockRecordId");
                    _ClockRecordId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ClockRecordId");
                    OnClockRecordIdChanged();
                }
            }
        }
        partial void OnClockRecordIdChanging(int value);
        partial void OnClockRecordIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int HardwareGroupId
        {
            get
            {
                return _HardwareGroupId;
            }
            set
            {
                OnHardwareGroupIdChanging(value);
                ReportPropertyChanging("HardwareGroupId");
                _HardwareGroupId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareGroupId");
                OnHardwareGroupIdChanged();
            }
        }
        partial void OnHardwareGroupIdChanging(int value);
        partial void OnHardwareGroupIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int HardwareId
        {
            get
            {
                return _HardwareId;
            }
            set
            {
                OnHardwareIdChanging(value);
                ReportPropertyChanging("HardwareId");
                _HardwareId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareId");
                OnHardwareIdChanged();
            }
        }
        partial void OnHardwareIdChanging(int value);
        partial void OnHardwareIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int HardwareAddress
        {
            get
            {
                return _HardwareAddress;
            }
            set
            {
                OnHardwareAddressChanging(value);
                ReportPropertyChanging("HardwareAddress");
                _HardwareAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareAddress");
                OnHardwareAddressChanged();
            }
        }
        partial void OnHardwareAddressChanging(int value);
        partial void OnHardwareAddressChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int HardwareCode
        {
            get
            {
                return _HardwareCode;
            }
            set
            {
                OnHardwareCodeChanging(value);
                ReportPropertyChanging("HardwareCode");
                _HardwareCode = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareCode");
                OnHardwareCodeChanged();
            }
        }
        partial void OnHardwareCodeChanging(int value);
        partial void OnHardwareCodeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long RecordId
        {
            get
            {
                return _RecordId;
            }
            set
            {
                OnRecordIdChanging(value);
                ReportPropertyChanging("RecordId");
                _RecordId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecordId");
                OnRecordIdChanged();
            }
        }
        partial void OnRecordIdChanging(long value);
        partial void OnRecordIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
                _RecordDateTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecordDateTime");
                OnRecordDateTimeChanged();
            }
        }
        partial void OnRecordDateTimeChanging(global::System.DateTime value);
        partial void OnRecordDateTimeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string RecordRawData
        {
            get
            {
                return _RecordRawData;
            }
            set
            {
                OnRecordRawDataChanging(value);
                ReportPropertyChanging("RecordRawData");
                _RecordRawData = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("RecordRawData");
                OnRecordRawDataChanged();
            }
        }
        partial void OnRecordRawDataChanging(string value);
        partial void OnRecordRawDataChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int WinKartIISP1
        {
            get
            {
                return _WinKartIISP1;
            }
            set
            {
                OnWinKartIISP1Changing(value);
                ReportPropertyChanging("WinKartIISP1");
                _WinKartIISP1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WinKartIISP1");
                OnWinKartIISP1Changed();
            }
        }
        partial void OnWinKartIISP1Changing(int value);
        partial void OnWinKartIISP1Changed();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int WinKartIISP2
        {
            get
            {
                return _WinKartIISP2;
            }
            set
            {
                OnWinKartIISP2Changing(value);
                ReportPropertyChanging("WinKartIISP2");
                _WinKartIISP2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WinKartIISP2");
                OnWinKartIISP2Changed();
            }
        }
        partial void OnWinKartIISP2Changing(int value);
        partial void OnWinKartIISP2Changed();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ReadPointer
        {
            get
            {
                return _ReadPointer;
            }
            set
            {
                OnReadPointerChanging(value);
                ReportPropertyChanging("ReadPointer");
                _ReadPointer = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ReadPointer");
                OnReadPointerChanged();
            }
        }
        partial void OnReadPointerChanging(int value);
        partial void OnReadPointerChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte RecordSource
        {
            get
            {
                return _RecordSource;
            }
            set
            {
                OnRecordSourceChanging(value);
                ReportPropertyChanging("RecordSource");
                _RecordSource = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecordSource");
                OnRecordSourceChanged();
            }
        }
        partial void OnRecordSourceChanging(byte value);
        partial void OnRecordSourceChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte IoType
        {
            get
            {
                return _IoType;
            }
            set
            {
                OnIoTypeChanging(value);
                ReportPropertyChanging("IoType");
                _IoType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IoType");
                OnIoTypeChanged();
            }
        }
        partial void OnIoTypeChanging(byte value);
        partial void OnIoTypeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMission
        {
            get
            {
                return _IsMission;
            }
            set
            {
                OnIsMissionChanging(value);
                ReportPropertyChanging("IsMission");
                _IsMission = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsMission");
                OnIsMissionChanged();
            }
        }
        partial void OnIsMissionChanging(bool value);
        partial void OnIsMissionChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsVacation
        {
            get
            {
                return _IsVacation;
            }
            set
            {
                OnIsVacationChanging(value);
                ReportPropertyChanging("IsVacation");
                _IsVacation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsVacation");
                OnIsVacationChanged();
            }
        }
        partial void OnIsVacationChanging(bool value);
        partial void OnIsVacationChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte AbsenceType
        {
            get
            {
                return _AbsenceType;
            }
            set
            {
                OnAbsenceTypeChanging(value);
                ReportPropertyChanging("AbsenceType");
                _AbsenceType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AbsenceType");
                OnAbsenceTypeChanged();
            }
        }
        partial void OnAbsenceTypeChanging(byte value);
        partial void OnAbsenceTypeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Source
        {
            get
            {
                return _Source;
            }
            set
            {
                OnSourceChanging(value);
                ReportPropertyChanging("Source");
                _Source = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Source");
                OnSourceChanged();
            }
        }
        partial void OnSourceChanging(bool value);
        partial void OnSourceChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Limited
        {
            get
            {
                return _Limited;
            }
            set
            {
                OnLimitedChanging(value);
                ReportPropertyChanging("Limited");
                _Limited = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Limited");
                OnLimitedChanged();
            }
        }
        partial void OnLimitedChanging(bool value);
        partial void OnLimitedChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
                _PersistOnDateTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PersistOnDateTime");
                OnPersistOnDateTimeChanged();
            }
        }
        partial void OnPersistOnDateTimeChanging(global::System.DateTime value);
        partial void OnPersistOnDateTimeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string StatusForClientele
        {
            get
            {
                return _StatusForClientele;
            }
            set
            {
                OnStatusForClienteleChanging(value);
                ReportPropertyChanging("StatusForClientele");
                _StatusForClientele = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("StatusForClientele");
                OnStatusForClienteleChanged();
            }
        }
        partial void OnStatusForClienteleChanging(string value);
        partial void OnStatusForClienteleChanged();
    }

    #endregion

}

#pragma warning restore 1591
