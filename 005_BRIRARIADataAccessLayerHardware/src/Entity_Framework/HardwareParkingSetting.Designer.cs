namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework {
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    [EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="HardwareParkingSetting")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class HardwareParkingSetting : EntityObject {
        private int _HardwareId;
        private int _UsePCCheck;
        private int _IOState;
        private int _EntranceType;
        private int _ExitType;
        private int _PaymentRoleId;
        public static HardwareParkingSetting CreateHardwareParkingSetting(int hardwareId, int usePCCheck, int iOState, int entranceType, int exitType, int paymentRoleId) {
            HardwareParkingSetting hardwareParkingSetting = new HardwareParkingSetting();
            hardwareParkingSetting.HardwareId = hardwareId;
            hardwareParkingSetting.UsePCCheck = usePCCheck;
            hardwareParkingSetting.IOState = iOState;
            hardwareParkingSetting.EntranceType = entranceType;
            hardwareParkingSetting.ExitType = exitType;
            hardwareParkingSetting.PaymentRoleId = paymentRoleId;
            return hardwareParkingSetting;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int HardwareId {
            get {
                return this._HardwareId;
            }
            set {
                if ((this._HardwareId != value)) {
                    this.ReportPropertyChanging("HardwareId");
                    this._HardwareId = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("HardwareId");
                }
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int UsePCCheck {
            get {
                return this._UsePCCheck;
            }
            set {
                this.ReportPropertyChanging("UsePCCheck");
                this._UsePCCheck = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UsePCCheck");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IOState {
            get {
                return this._IOState;
            }
            set {
                this.ReportPropertyChanging("IOState");
                this._IOState = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IOState");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int EntranceType {
            get {
                return this._EntranceType;
            }
            set {
                this.ReportPropertyChanging("EntranceType");
                this._EntranceType = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("EntranceType");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int ExitType {
            get {
                return this._ExitType;
            }
            set {
                this.ReportPropertyChanging("ExitType");
                this._ExitType = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ExitType");
            }
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int PaymentRoleId {
            get {
                return this._PaymentRoleId;
            }
            set {
                this.ReportPropertyChanging("PaymentRoleId");
                this._PaymentRoleId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PaymentRoleId");
            }
        }
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK__HardwareP__Hardw__09DE7BCC", "Hardware")]
        public Hardware Hardware {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Hardware>("EOSDBModel.FK__HardwareP__Hardw__09DE7BCC", "Hardware").Value;
            }
            set {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Hardware>("EOSDBModel.FK__HardwareP__Hardw__09DE7BCC", "Hardware").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Hardware> HardwareReference {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Hardware>("EOSDBModel.FK__HardwareP__Hardw__09DE7BCC", "Hardware");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Hardware>("EOSDBModel.FK__HardwareP__Hardw__09DE7BCC", "Hardware", value);
                }
            }
        }
    }
}
