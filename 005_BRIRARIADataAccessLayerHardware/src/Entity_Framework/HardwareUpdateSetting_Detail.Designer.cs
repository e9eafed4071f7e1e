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
    [EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="HardwareUpdateSetting_Detail")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class HardwareUpdateSetting_Detail : EntityObject {
        private int _Id;
        private Nullable<int> _HardwareUpdateSetting_Id;
        private Nullable<int> _HardwareId;
        public static HardwareUpdateSetting_Detail CreateHardwareUpdateSetting_Detail(int id) {
            HardwareUpdateSetting_Detail hardwareUpdateSetting_Detail = new HardwareUpdateSetting_Detail();
            hardwareUpdateSetting_Detail.Id = id;
            return hardwareUpdateSetting_Detail;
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
        public Nullable<int> HardwareUpdateSetting_Id {
            get {
                return this._HardwareUpdateSetting_Id;
            }
            set {
                this.ReportPropertyChanging("HardwareUpdateSetting_Id");
                this._HardwareUpdateSetting_Id = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("HardwareUpdateSetting_Id");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> HardwareId {
            get {
                return this._HardwareId;
            }
            set {
                this.ReportPropertyChanging("HardwareId");
                this._HardwareId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("HardwareId");
            }
        }
    }
}
