namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework {
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="HardwareReadSchedule")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class HardwareReadSchedule : EntityObject {
        private int _ScheduleId;
        private int _HardwareId;
        private string _ScheduleName;
        private string _StartTime;
        private int _UntilComplete;
        private string _Duration;
        private int _ScheduleType;
        private int _Data1;
        private int _Data2;
        private Nullable<System.DateTime> _LastRunDateTime;
        public static HardwareReadSchedule CreateHardwareReadSchedule(int scheduleId, int hardwareId, string scheduleName, string startTime, int untilComplete, int scheduleType, int data1, int data2) {
            HardwareReadSchedule hardwareReadSchedule = new HardwareReadSchedule();
            hardwareReadSchedule.ScheduleId = scheduleId;
            hardwareReadSchedule.HardwareId = hardwareId;
            hardwareReadSchedule.ScheduleName = scheduleName;
            hardwareReadSchedule.StartTime = startTime;
            hardwareReadSchedule.UntilComplete = untilComplete;
            hardwareReadSchedule.ScheduleType = scheduleType;
            hardwareReadSchedule.Data1 = data1;
            hardwareReadSchedule.Data2 = data2;
            return hardwareReadSchedule;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ScheduleId {
            get {
                return this._ScheduleId;
            }
            set {
                if ((this._ScheduleId != value)) {
                    this.ReportPropertyChanging("ScheduleId");
                    this._ScheduleId = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ScheduleId");
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int HardwareId {
            get {
                return this._HardwareId;
            }
            set {
                this.ReportPropertyChanging("HardwareId");
                this._HardwareId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("HardwareId");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string ScheduleName {
            get {
                return this._ScheduleName;
            }
            set {
                this.ReportPropertyChanging("ScheduleName");
                this._ScheduleName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("ScheduleName");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string StartTime {
            get {
                return this._StartTime;
            }
            set {
                this.ReportPropertyChanging("StartTime");
                this._StartTime = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("StartTime");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int UntilComplete {
            get {
                return this._UntilComplete;
            }
            set {
                this.ReportPropertyChanging("UntilComplete");
                this._UntilComplete = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UntilComplete");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Duration {
            get {
                return this._Duration;
            }
            set {
                this.ReportPropertyChanging("Duration");
                this._Duration = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Duration");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int ScheduleType {
            get {
                return this._ScheduleType;
            }
            set {
                this.ReportPropertyChanging("ScheduleType");
                this._ScheduleType = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ScheduleType");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Data1 {
            get {
                return this._Data1;
            }
            set {
                this.ReportPropertyChanging("Data1");
                this._Data1 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Data1");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Data2 {
            get {
                return this._Data2;
            }
            set {
                this.ReportPropertyChanging("Data2");
                this._Data2 = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Data2");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> LastRunDateTime {
            get {
                return this._LastRunDateTime;
            }
            set {
                this.ReportPropertyChanging("LastRunDateTime");
                this._LastRunDateTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("LastRunDateTime");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK__HardwareR__Hardw__07020F21", "Hardware")]
        public Hardware Hardware {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Hardware>("EOSDBModel.FK__HardwareR__Hardw__07020F21", "Hardware").Value;
            }
            set {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Hardware>("EOSDBModel.FK__HardwareR__Hardw__07020F21", "Hardware").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Hardware> HardwareReference {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Hardware>("EOSDBModel.FK__HardwareR__Hardw__07020F21", "Hardware");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Hardware>("EOSDBModel.FK__HardwareR__Hardw__07020F21", "Hardware", value);
                }
            }
        }
    }
}
