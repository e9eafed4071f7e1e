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
    [EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="HardwareUpdatePlatform")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class HardwareUpdatePlatform : EntityObject {
        private int _Id;
        private string _DevicePlatform;
        private byte[] _UpdateFileBytes;
        private string _UpdateSign;
        private System.DateTime _PersisDateTimeUpdate;
        private long _StartRangeOfSerial;
        private long _EndRangeOfSerial;
        private string _UpdateFileName;
        private string _UpdateFileMd5;
        public static HardwareUpdatePlatform CreateHardwareUpdatePlatform(int id, string devicePlatform, string updateSign, System.DateTime persisDateTimeUpdate, long startRangeOfSerial, long endRangeOfSerial, string updateFileName, string updateFileMd5) {
            HardwareUpdatePlatform hardwareUpdatePlatform = new HardwareUpdatePlatform();
            hardwareUpdatePlatform.Id = id;
            hardwareUpdatePlatform.DevicePlatform = devicePlatform;
            hardwareUpdatePlatform.UpdateSign = updateSign;
            hardwareUpdatePlatform.PersisDateTimeUpdate = persisDateTimeUpdate;
            hardwareUpdatePlatform.StartRangeOfSerial = startRangeOfSerial;
            hardwareUpdatePlatform.EndRangeOfSerial = endRangeOfSerial;
            hardwareUpdatePlatform.UpdateFileName = updateFileName;
            hardwareUpdatePlatform.UpdateFileMd5 = updateFileMd5;
            return hardwareUpdatePlatform;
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string DevicePlatform {
            get {
                return this._DevicePlatform;
            }
            set {
                this.ReportPropertyChanging("DevicePlatform");
                this._DevicePlatform = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("DevicePlatform");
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string UpdateSign {
            get {
                return this._UpdateSign;
            }
            set {
                this.ReportPropertyChanging("UpdateSign");
                this._UpdateSign = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("UpdateSign");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public System.DateTime PersisDateTimeUpdate {
            get {
                return this._PersisDateTimeUpdate;
            }
            set {
                this.ReportPropertyChanging("PersisDateTimeUpdate");
                this._PersisDateTimeUpdate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PersisDateTimeUpdate");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public long StartRangeOfSerial {
            get {
                return this._StartRangeOfSerial;
            }
            set {
                this.ReportPropertyChanging("StartRangeOfSerial");
                this._StartRangeOfSerial = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("StartRangeOfSerial");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public long EndRangeOfSerial {
            get {
                return this._EndRangeOfSerial;
            }
            set {
                this.ReportPropertyChanging("EndRangeOfSerial");
                this._EndRangeOfSerial = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("EndRangeOfSerial");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string UpdateFileName {
            get {
                return this._UpdateFileName;
            }
            set {
                this.ReportPropertyChanging("UpdateFileName");
                this._UpdateFileName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("UpdateFileName");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string UpdateFileMd5 {
            get {
                return this._UpdateFileMd5;
            }
            set {
                this.ReportPropertyChanging("UpdateFileMd5");
                this._UpdateFileMd5 = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("UpdateFileMd5");
            }
        }
    }
}
