namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework {
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="HardwareUpdateSetting")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class HardwareUpdateSetting : EntityObject {
        private int _Id;
        private string _HardwareTypesName;
        private string _UpdateStartTime;
        private string _UpdateEndTime;
        private int _HardwareSelectedCount;
        private string _UpdateFileName;
        private byte[] _UpdateFileBytes;
        private Nullable<int> _LastFirmwareVersion;
        private bool _Status;
        private int _MultiServiceSettingId;
        public static HardwareUpdateSetting CreateHardwareUpdateSetting(int id, int hardwareSelectedCount, bool status, int multiServiceSettingId) {
            HardwareUpdateSetting hardwareUpdateSetting = new HardwareUpdateSetting();
            hardwareUpdateSetting.Id = id;
            hardwareUpdateSetting.HardwareSelectedCount = hardwareSelectedCount;
            hardwareUpdateSetting.Status = status;
            hardwareUpdateSetting.MultiServiceSettingId = multiServiceSettingId;
            return hardwareUpdateSetting;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id {
            get {
                return this._Id;
            }
            set {
                if ((this._Id != value)) {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string HardwareTypesName {
            get {
                return this._HardwareTypesName;
            }
            set {
                this.ReportPropertyChanging("HardwareTypesName");
                this._HardwareTypesName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("HardwareTypesName");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string UpdateStartTime {
            get {
                return this._UpdateStartTime;
            }
            set {
                this.ReportPropertyChanging("UpdateStartTime");
                this._UpdateStartTime = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("UpdateStartTime");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string UpdateEndTime {
            get {
                return this._UpdateEndTime;
            }
            set {
                this.ReportPropertyChanging("UpdateEndTime");
                this._UpdateEndTime = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("UpdateEndTime");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int HardwareSelectedCount {
            get {
                return this._HardwareSelectedCount;
            }
            set {
                this.ReportPropertyChanging("HardwareSelectedCount");
                this._HardwareSelectedCount = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("HardwareSelectedCount");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string UpdateFileName {
            get {
                return this._UpdateFileName;
            }
            set {
                this.ReportPropertyChanging("UpdateFileName");
                this._UpdateFileName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("UpdateFileName");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public byte[] UpdateFileBytes {
            get {
                return StructuralObject.GetValidValue(this._UpdateFileBytes);
            }
            set {
                this.ReportPropertyChanging("UpdateFileBytes");
                this._UpdateFileBytes = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("UpdateFileBytes");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> LastFirmwareVersion {
            get {
                return this._LastFirmwareVersion;
            }
            set {
                this.ReportPropertyChanging("LastFirmwareVersion");
                this._LastFirmwareVersion = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("LastFirmwareVersion");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool Status {
            get {
                return this._Status;
            }
            set {
                this.ReportPropertyChanging("Status");
                this._Status = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Status");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int MultiServiceSettingId {
            get {
                return this._MultiServiceSettingId;
            }
            set {
                this.ReportPropertyChanging("MultiServiceSettingId");
                this._MultiServiceSettingId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MultiServiceSettingId");
            }
        }
    }
}
