#pragma warning disable 1591

namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="HardwareGroup")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class HardwareGroup : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new HardwareGroup object.
        /// </summary>
        /// <param name="hardwareGroupId">Initial value of the HardwareGroupId property.</param>
        /// <param name="hardwareGroupName">Initial value of the HardwareGroupName property.</param>
        /// <param name="isVirtual">Initial value of the IsVirtual property.</param>
        /// <param name="autoSetDeviceDateTimeByServer">Initial value of the AutoSetDeviceDateTimeByServer property.</param>
        /// <param name="isForHardware">Initial value of the IsForHardware property.</param>
        /// <param name="donotCheckForRepeatRecords">Initial value of the DonotCheckForRepeatRecords property.</param>
        public static HardwareGroup CreateHardwareGroup(global::System.Int32 hardwareGroupId, global::System.String hardwareGroupName, global::System.Boolean isVirtual, global::System.Boolean autoSetDeviceDateTimeByServer, global::System.Boolean isForHardware, global::System.Boolean donotCheckForRepeatRecords)
        {
            HardwareGroup hardwareGroup = new HardwareGroup();
            hardwareGroup.HardwareGroupId = hardwareGroupId;
            hardwareGroup.HardwareGroupName = hardwareGroupName;
            hardwareGroup.IsVirtual = isVirtual;
            hardwareGroup.AutoSetDeviceDateTimeByServer = autoSetDeviceDateTimeByServer;
            hardwareGroup.IsForHardware = isForHardware;
            hardwareGroup.DonotCheckForRepeatRecords = donotCheckForRepeatRecords;
            return hardwareGroup;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 HardwareGroupId
        {
            get
            {
                return _HardwareGroupId;
            }
            set
            {
                if (_HardwareGroupId != value)
                {
                    OnHardwareGroupIdChanging(value);
                    ReportPropertyChanging("HardwareGroupId");
                    _HardwareGroupId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("HardwareGroupId");
                    OnHardwareGroupIdChanged();
                }
            }
        }
        private global::System.Int32 _HardwareGroupId;
        partial void OnHardwareGroupIdChanging(global::System.Int32 value);
        partial void OnHardwareGroupIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String HardwareGroupName
        {
            get
            {
                return _HardwareGroupName;
            }
            set
            {
                OnHardwareGroupNameChanging(value);
                ReportPropertyChanging("HardwareGroupName");
                _HardwareGroupName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("HardwareGroupName");
                OnHardwareGroupNameChanged();
            }
        }
        private global::System.String _HardwareGroupName;
        partial void OnHardwareGroupNameChanging(global::System.String value);
        partial void OnHardwareGroupNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Boolean IsVirtual
        {
            get
            {
                return _IsVirtual;
            }
            set
            {
                OnIsVirtualChanging(value);
                ReportPropertyChanging("IsVirtual");
                _IsVirtual = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsVirtual");
                OnIsVirtualChanged();
            }
        }
        private global::System.Boolean _IsVirtual;
        partial void OnIsVirtualChanging(global::System.Boolean value);
        partial void OnIsVirtualChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Boolean AutoSetDeviceDateTimeByServer
        {
            get
            {
                return _AutoSetDeviceDateTimeByServer;
            }
            set
            {
                OnAutoSetDeviceDateTimeByServerChanging(value);
                ReportPropertyChanging("AutoSetDeviceDateTimeByServer");
                _AutoSetDeviceDateTimeByServer = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AutoSetDeviceDateTimeByServer");
                OnAutoSetDeviceDateTimeByServerChanged();
            }
        }
        private global::System.Boolean _AutoSetDeviceDateTimeByServer;
        partial void OnAutoSetDeviceDateTimeByServerChanging(global::System.Boolean value);
        partial void OnAutoSetDeviceDateTimeByServerChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Boolean IsForHardware
        {
            get
            {
                return _IsForHardware;
            }
            set
            {
                OnIsForHardwareChanging(value);
                ReportPropertyChanging("IsForHardware");
                _IsForHardware = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsForHardware");
                OnIsForHardwareChanged();
            }
        }
        private global::System.Boolean _IsForHardware;
        partial void OnIsForHardwareChanging(global::System.Boolean value);
        partial void OnIsForHardwareChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Boolean DonotCheckForRepeatRecords
        {
            get
            {
                return _DonotCheckForRepeatRecords;
            }
            set
            {
                OnDonotCheckForRepeatRecordsChanging(value);
                ReportPropertyChanging("DonotCheckForRepeatRecords");
                _DonotCheckForRepeatRecords = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DonotCheckForRepeatRecords");
                OnDonotCheckForRepeatRecordsChanged();
            }
        }
        private global::System.Boolean _DonotCheckForRepeatRecords;
        partial void OnDonotCheckForRepeatRecordsChanging(global::System.Boolean value);
        partial void OnDonotCheckForRepeatRecordsChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK__Hardware__Hardwa__014935CB", "Hardware")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Hardware> Hardware
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.Hardware>("EOSDBModel.FK__Hardware__Hardwa__014935CB", "Hardware");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.Hardware>("EOSDBModel.FK__Hardware__Hardwa__014935CB", "Hardware", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK__WinKart__Hardwar__1FCDBCEB", "WinKart")]
        public global::System.Data.Objects.DataClasses.EntityCollection<WinKart> WinKart
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.WinKart>("EOSDBModel.FK__WinKart__Hardwar__1FCDBCEB", "WinKart");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.WinKart>("EOSDBModel.FK__WinKart__Hardwar__1FCDBCEB", "WinKart", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK_EtsTimeAttendance_EtsTimeAttendance", "EtsTimeAttendance")]
        public global::System.Data.Objects.DataClasses.EntityCollection<EtsTimeAttendance> EtsTimeAttendances
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.EtsTimeAttendance>("EOSDBModel.FK_EtsTimeAttendance_EtsTimeAttendance", "EtsTimeAttendance");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.EtsTimeAttendance>("EOSDBModel.FK_EtsTimeAttendance_EtsTimeAttendance", "EtsTimeAttendance", value);
                }
            }
        }

        #endregion

    }
}

#pragma warning restore 1591
