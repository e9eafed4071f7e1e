#pragma warning disable 1591

using System.Data.Objects.DataClasses;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;

// The associations that the navigation properties of the entities in this folder name. Attribute
// mapping loads a navigation property only when its association is declared here.
[assembly: EdmRelationshipAttribute("EOSDBModel", "FK__Connectio__Hardw__0425A276", "Hardware", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Hardware), "Connection", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Connection))]
[assembly: EdmRelationshipAttribute("EOSDBModel", "FK__DBExportF__DBExp__1CF15040", "DBExport", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(DBExport), "DBExportField", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(DBExportField))]
[assembly: EdmRelationshipAttribute("EOSDBModel", "FK__Hardware__Hardwa__014935CB", "HardwareGroup", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(HardwareGroup), "Hardware", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Hardware))]
[assembly: EdmRelationshipAttribute("EOSDBModel", "FK__HardwareP__Hardw__09DE7BCC", "Hardware", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Hardware), "HardwareParkingSetting", System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(HardwareParkingSetting))]
[assembly: EdmRelationshipAttribute("EOSDBModel", "FK__HardwareR__Hardw__07020F21", "Hardware", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Hardware), "HardwareReadSchedule", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(HardwareReadSchedule))]
[assembly: EdmRelationshipAttribute("EOSDBModel", "FK__WinKart__Hardwar__1FCDBCEB", "HardwareGroup", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(HardwareGroup), "WinKart", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(WinKart))]
[assembly: EdmRelationshipAttribute("EOSDBModel", "FK_EtsTimeAttendance_EtsTimeAttendance", "HardwareGroup", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(HardwareGroup), "EtsTimeAttendance", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(EtsTimeAttendance))]
[assembly: EdmRelationshipAttribute("EOSDBModel", "FK_SendJobsCardsList_SendValidCardsJobs", "SendValidCardsJobs", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(SendValidCardsJobs), "SendJobsCardsList", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(SendJobsCardsList))]
[assembly: EdmRelationshipAttribute("EOSDBModel", "FK_SendJobsCLocksList_SendJobsCLocksList", "SendValidCardsJobs", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(SendValidCardsJobs), "SendJobsCLocksList", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(SendJobsCLocksList))]
[assembly: EdmRelationshipAttribute("EOSDBModel", "FK__UserHardw__UserI__36B12243", "User", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(User), "UserHardware", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(UserHardware))]

namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework
{
    /// <summary>
    /// One export of a hardware group's records to another database (table DBExport); its
    /// fields are the DBExportField rows.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="DBExport")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class DBExport : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 DBExportId
        {
            get
            {
                return _DBExportId;
            }
            set
            {
                if (_DBExportId != value)
                {
                    OnDBExportIdChanging(value);
                    ReportPropertyChanging("DBExportId");
                    _DBExportId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("DBExportId");
                    OnDBExportIdChanged();
                }
            }
        }
        private global::System.Int32 _DBExportId;
        partial void OnDBExportIdChanging(global::System.Int32 value);
        partial void OnDBExportIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 HardwareGroupId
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
        private global::System.Int32 _HardwareGroupId;
        partial void OnHardwareGroupIdChanging(global::System.Int32 value);
        partial void OnHardwareGroupIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 ConnectionType
        {
            get
            {
                return _ConnectionType;
            }
            set
            {
                OnConnectionTypeChanging(value);
                ReportPropertyChanging("ConnectionType");
                _ConnectionType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ConnectionType");
                OnConnectionTypeChanged();
            }
        }
        private global::System.Int32 _ConnectionType;
        partial void OnConnectionTypeChanging(global::System.Int32 value);
        partial void OnConnectionTypeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String ConnectionString
        {
            get
            {
                return _ConnectionString;
            }
            set
            {
                OnConnectionStringChanging(value);
                ReportPropertyChanging("ConnectionString");
                _ConnectionString = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ConnectionString");
                OnConnectionStringChanged();
            }
        }
        private global::System.String _ConnectionString;
        partial void OnConnectionStringChanging(global::System.String value);
        partial void OnConnectionStringChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 ConnectionTimeout
        {
            get
            {
                return _ConnectionTimeout;
            }
            set
            {
                OnConnectionTimeoutChanging(value);
                ReportPropertyChanging("ConnectionTimeout");
                _ConnectionTimeout = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ConnectionTimeout");
                OnConnectionTimeoutChanged();
            }
        }
        private global::System.Int32 _ConnectionTimeout;
        partial void OnConnectionTimeoutChanging(global::System.Int32 value);
        partial void OnConnectionTimeoutChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String TableName
        {
            get
            {
                return _TableName;
            }
            set
            {
                OnTableNameChanging(value);
                ReportPropertyChanging("TableName");
                _TableName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TableName");
                OnTableNameChanged();
            }
        }
        private global::System.String _TableName;
        partial void OnTableNameChanging(global::System.String value);
        partial void OnTableNameChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 UseNewTable
        {
            get
            {
                return _UseNewTable;
            }
            set
            {
                OnUseNewTableChanging(value);
                ReportPropertyChanging("UseNewTable");
                _UseNewTable = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UseNewTable");
                OnUseNewTableChanged();
            }
        }
        private global::System.Int32 _UseNewTable;
        partial void OnUseNewTableChanging(global::System.Int32 value);
        partial void OnUseNewTableChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                OnIsActiveChanging(value);
                ReportPropertyChanging("IsActive");
                _IsActive = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsActive");
                OnIsActiveChanged();
            }
        }
        private global::System.Int32 _IsActive;
        partial void OnIsActiveChanging(global::System.Int32 value);
        partial void OnIsActiveChanged();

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
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String Delimited
        {
            get
            {
                return _Delimited;
            }
            set
            {
                OnDelimitedChanging(value);
                ReportPropertyChanging("Delimited");
                _Delimited = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Delimited");
                OnDelimitedChanged();
            }
        }
        private global::System.String _Delimited;
        partial void OnDelimitedChanging(global::System.String value);
        partial void OnDelimitedChanged();

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK__DBExportF__DBExp__1CF15040", "DBExportField")]
        public global::System.Data.Objects.DataClasses.EntityCollection<DBExportField> DBExportFields
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DBExportField>("EOSDBModel.FK__DBExportF__DBExp__1CF15040", "DBExportField");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DBExportField>("EOSDBModel.FK__DBExportF__DBExp__1CF15040", "DBExportField", value);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// An application that reads records from the service by login and password (table
    /// ServiceExportApplication).
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="ServiceExportApplication")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class ServiceExportApplication : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 ApplicationId
        {
            get
            {
                return _ApplicationId;
            }
            set
            {
                if (_ApplicationId != value)
                {
                    OnApplicationIdChanging(value);
                    ReportPropertyChanging("ApplicationId");
                    _ApplicationId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ApplicationId");
                    OnApplicationIdChanged();
                }
            }
        }
        private global::System.Int32 _ApplicationId;
        partial void OnApplicationIdChanging(global::System.Int32 value);
        partial void OnApplicationIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String ApplicationName
        {
            get
            {
                return _ApplicationName;
            }
            set
            {
                OnApplicationNameChanging(value);
                ReportPropertyChanging("ApplicationName");
                _ApplicationName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ApplicationName");
                OnApplicationNameChanged();
            }
        }
        private global::System.String _ApplicationName;
        partial void OnApplicationNameChanging(global::System.String value);
        partial void OnApplicationNameChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 DateType
        {
            get
            {
                return _DateType;
            }
            set
            {
                OnDateTypeChanging(value);
                ReportPropertyChanging("DateType");
                _DateType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateType");
                OnDateTypeChanged();
            }
        }
        private global::System.Int32 _DateType;
        partial void OnDateTypeChanging(global::System.Int32 value);
        partial void OnDateTypeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 StartDateTimeIsActive
        {
            get
            {
                return _StartDateTimeIsActive;
            }
            set
            {
                OnStartDateTimeIsActiveChanging(value);
                ReportPropertyChanging("StartDateTimeIsActive");
                _StartDateTimeIsActive = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StartDateTimeIsActive");
                OnStartDateTimeIsActiveChanged();
            }
        }
        private global::System.Int32 _StartDateTimeIsActive;
        partial void OnStartDateTimeIsActiveChanging(global::System.Int32 value);
        partial void OnStartDateTimeIsActiveChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Nullable<global::System.DateTime> StartDateTime
        {
            get
            {
                return _StartDateTime;
            }
            set
            {
                OnStartDateTimeChanging(value);
                ReportPropertyChanging("StartDateTime");
                _StartDateTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StartDateTime");
                OnStartDateTimeChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _StartDateTime;
        partial void OnStartDateTimeChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnStartDateTimeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String Login
        {
            get
            {
                return _Login;
            }
            set
            {
                OnLoginChanging(value);
                ReportPropertyChanging("Login");
                _Login = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Login");
                OnLoginChanged();
            }
        }
        private global::System.String _Login;
        partial void OnLoginChanging(global::System.String value);
        partial void OnLoginChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String Password
        {
            get
            {
                return _Password;
            }
            set
            {
                OnPasswordChanging(value);
                ReportPropertyChanging("Password");
                _Password = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Password");
                OnPasswordChanged();
            }
        }
        private global::System.String _Password;
        partial void OnPasswordChanging(global::System.String value);
        partial void OnPasswordChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                OnIsActiveChanging(value);
                ReportPropertyChanging("IsActive");
                _IsActive = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsActive");
                OnIsActiveChanged();
            }
        }
        private global::System.Int32 _IsActive;
        partial void OnIsActiveChanging(global::System.Int32 value);
        partial void OnIsActiveChanged();

        #endregion
    }

    /// <summary>
    /// A hardware whose records an export application may read (table
    /// ServiceExportApplicationHardware).
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="ServiceExportApplicationHardware")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class ServiceExportApplicationHardware : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 ApplicationId
        {
            get
            {
                return _ApplicationId;
            }
            set
            {
                if (_ApplicationId != value)
                {
                    OnApplicationIdChanging(value);
                    ReportPropertyChanging("ApplicationId");
                    _ApplicationId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ApplicationId");
                    OnApplicationIdChanged();
                }
            }
        }
        private global::System.Int32 _ApplicationId;
        partial void OnApplicationIdChanging(global::System.Int32 value);
        partial void OnApplicationIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 HardwareId
        {
            get
            {
                return _HardwareId;
            }
            set
            {
                if (_HardwareId != value)
                {
                    OnHardwareIdChanging(value);
                    ReportPropertyChanging("HardwareId");
                    _HardwareId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("HardwareId");
                    OnHardwareIdChanged();
                }
            }
        }
        private global::System.Int32 _HardwareId;
        partial void OnHardwareIdChanging(global::System.Int32 value);
        partial void OnHardwareIdChanged();

        #endregion
    }

    /// <summary>
    /// A clock record that an export application has read.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="ServiceExportApplicationGetRecord")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class ServiceExportApplicationGetRecord : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 ApplicationId
        {
            get
            {
                return _ApplicationId;
            }
            set
            {
                if (_ApplicationId != value)
                {
                    OnApplicationIdChanging(value);
                    ReportPropertyChanging("ApplicationId");
                    _ApplicationId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ApplicationId");
                    OnApplicationIdChanged();
                }
            }
        }
        private global::System.Int32 _ApplicationId;
        partial void OnApplicationIdChanging(global::System.Int32 value);
        partial void OnApplicationIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 ClockRecordId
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
        private global::System.Int32 _ClockRecordId;
        partial void OnClockRecordIdChanging(global::System.Int32 value);
        partial void OnClockRecordIdChanged();

        #endregion
    }
}

#pragma warning restore 1591
