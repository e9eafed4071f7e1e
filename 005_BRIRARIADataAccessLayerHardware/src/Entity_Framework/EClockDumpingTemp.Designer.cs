#pragma warning disable 1591

using System;

namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="EClockDumpingTemp")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class EClockDumpingTemp : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new EClockDumpingTemp object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="dumpingRangeFlag">Initial value of the DumpingRangeFlag property.</param>
        public static EClockDumpingTemp CreateEClockDumpingTemp(global::System.Int64 id, global::System.Boolean dumpingRangeFlag)
        {
            EClockDumpingTemp eClockDumpingTemp = new EClockDumpingTemp();
            eClockDumpingTemp.Id = id;
            eClockDumpingTemp.DumpingRangeFlag = dumpingRangeFlag;
            return eClockDumpingTemp;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int64 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Int64 _Id;
        partial void OnIdChanging(global::System.Int64 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Int64> RecordId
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
        private Nullable<global::System.Int64> _RecordId;
        partial void OnRecordIdChanging(Nullable<global::System.Int64> value);
        partial void OnRecordIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.DateTime> DateTime
        {
            get
            {
                return _DateTime;
            }
            set
            {
                OnDateTimeChanging(value);
                ReportPropertyChanging("DateTime");
                _DateTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateTime");
                OnDateTimeChanged();
            }
        }
        private Nullable<global::System.DateTime> _DateTime;
        partial void OnDateTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnDateTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Int32> VerifyMode
        {
            get
            {
                return _VerifyMode;
            }
            set
            {
                OnVerifyModeChanging(value);
                ReportPropertyChanging("VerifyMode");
                _VerifyMode = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VerifyMode");
                OnVerifyModeChanged();
            }
        }
        private Nullable<global::System.Int32> _VerifyMode;
        partial void OnVerifyModeChanging(Nullable<global::System.Int32> value);
        partial void OnVerifyModeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Int32> Event
        {
            get
            {
                return _Event;
            }
            set
            {
                OnEventChanging(value);
                ReportPropertyChanging("Event");
                _Event = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Event");
                OnEventChanged();
            }
        }
        private Nullable<global::System.Int32> _Event;
        partial void OnEventChanging(Nullable<global::System.Int32> value);
        partial void OnEventChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Int32> IoType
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
        private Nullable<global::System.Int32> _IoType;
        partial void OnIoTypeChanging(Nullable<global::System.Int32> value);
        partial void OnIoTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String HardwareSerial
        {
            get
            {
                return _HardwareSerial;
            }
            set
            {
                OnHardwareSerialChanging(value);
                ReportPropertyChanging("HardwareSerial");
                _HardwareSerial = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("HardwareSerial");
                OnHardwareSerialChanged();
            }
        }
        private global::System.String _HardwareSerial;
        partial void OnHardwareSerialChanging(global::System.String value);
        partial void OnHardwareSerialChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.Boolean> Deliverd
        {
            get
            {
                return _Deliverd;
            }
            set
            {
                OnDeliverdChanging(value);
                ReportPropertyChanging("Deliverd");
                _Deliverd = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Deliverd");
                OnDeliverdChanged();
            }
        }
        private Nullable<global::System.Boolean> _Deliverd;
        partial void OnDeliverdChanging(Nullable<global::System.Boolean> value);
        partial void OnDeliverdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public byte[] RecordImage
        {
            get
            {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_RecordImage);
            }
            set
            {
                OnRecordImageChanging(value);
                ReportPropertyChanging("RecordImage");
                _RecordImage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RecordImage");
                OnRecordImageChanged();
            }
        }
        private byte[] _RecordImage;
        partial void OnRecordImageChanging(byte[] value);
        partial void OnRecordImageChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Boolean DumpingRangeFlag
        {
            get
            {
                return _DumpingRangeFlag;
            }
            set
            {
                OnDumpingRangeFlagChanging(value);
                ReportPropertyChanging("DumpingRangeFlag");
                _DumpingRangeFlag = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DumpingRangeFlag");
                OnDumpingRangeFlagChanged();
            }
        }
        private global::System.Boolean _DumpingRangeFlag;
        partial void OnDumpingRangeFlagChanging(global::System.Boolean value);
        partial void OnDumpingRangeFlagChanged();

        #endregion

    
    }
}

#pragma warning restore 1591
