#pragma warning disable 1591

namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="DBExportField")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class DBExportField : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new DBExportField object.
        /// </summary>
        /// <param name="dBExportFieldId">Initial value of the DBExportFieldId property.</param>
        /// <param name="dBExportId">Initial value of the DBExportId property.</param>
        /// <param name="dBFieldName">Initial value of the DBFieldName property.</param>
        /// <param name="dBFieldDataType">Initial value of the DBFieldDataType property.</param>
        /// <param name="dBFieldSize">Initial value of the DBFieldSize property.</param>
        /// <param name="dBFieldIsReadOnly">Initial value of the DBFieldIsReadOnly property.</param>
        /// <param name="dBFieldIsKey">Initial value of the DBFieldIsKey property.</param>
        /// <param name="fieldType">Initial value of the FieldType property.</param>
        /// <param name="isCompound">Initial value of the IsCompound property.</param>
        /// <param name="delimited">Initial value of the Delimited property.</param>
        /// <param name="isUniqueId">Initial value of the IsUniqueId property.</param>
        public static DBExportField CreateDBExportField(global::System.Int32 dBExportFieldId, global::System.Int32 dBExportId, global::System.String dBFieldName, global::System.String dBFieldDataType, global::System.Int32 dBFieldSize, global::System.Int32 dBFieldIsReadOnly, global::System.Int32 dBFieldIsKey, global::System.Int32 fieldType, global::System.Int32 isCompound, global::System.String delimited, global::System.Int32 isUniqueId)
        {
            DBExportField dBExportField = new DBExportField();
            dBExportField.DBExportFieldId = dBExportFieldId;
            dBExportField.DBExportId = dBExportId;
            dBExportField.DBFieldName = dBFieldName;
            dBExportField.DBFieldDataType = dBFieldDataType;
            dBExportField.DBFieldSize = dBFieldSize;
            dBExportField.DBFieldIsReadOnly = dBFieldIsReadOnly;
            dBExportField.DBFieldIsKey = dBFieldIsKey;
            dBExportField.FieldType = fieldType;
            dBExportField.IsCompound = isCompound;
            dBExportField.Delimited = delimited;
            dBExportField.IsUniqueId = isUniqueId;
            return dBExportField;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 DBExportFieldId
        {
            get
            {
                return _DBExportFieldId;
            }
            set
            {
                if (_DBExportFieldId != value)
                {
                    OnDBExportFieldIdChanging(value);
                    ReportPropertyChanging("DBExportFieldId");
                    _DBExportFieldId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("DBExportFieldId");
                    OnDBExportFieldIdChanged();
                }
            }
        }
        private global::System.Int32 _DBExportFieldId;
        partial void OnDBExportFieldIdChanging(global::System.Int32 value);
        partial void OnDBExportFieldIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 DBExportId
        {
            get
            {
                return _DBExportId;
            }
            set
            {
                OnDBExportIdChanging(value);
                ReportPropertyChanging("DBExportId");
                _DBExportId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DBExportId");
                OnDBExportIdChanged();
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
        public global::System.String DBFieldName
        {
            get
            {
                return _DBFieldName;
            }
            set
            {
                OnDBFieldNameChanging(value);
                ReportPropertyChanging("DBFieldName");
                _DBFieldName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DBFieldName");
                OnDBFieldNameChanged();
            }
        }
        private global::System.String _DBFieldName;
        partial void OnDBFieldNameChanging(global::System.String value);
        partial void OnDBFieldNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String DBFieldDataType
        {
            get
            {
                return _DBFieldDataType;
            }
            set
            {
                OnDBFieldDataTypeChanging(value);
                ReportPropertyChanging("DBFieldDataType");
                _DBFieldDataType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DBFieldDataType");
                OnDBFieldDataTypeChanged();
            }
        }
        private global::System.String _DBFieldDataType;
        partial void OnDBFieldDataTypeChanging(global::System.String value);
        partial void OnDBFieldDataTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 DBFieldSize
        {
            get
            {
                return _DBFieldSize;
            }
            set
            {
                OnDBFieldSizeChanging(value);
                ReportPropertyChanging("DBFieldSize");
                _DBFieldSize = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DBFieldSize");
                OnDBFieldSizeChanged();
            }
        }
        private global::System.Int32 _DBFieldSize;
        partial void OnDBFieldSizeChanging(global::System.Int32 value);
        partial void OnDBFieldSizeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 DBFieldIsReadOnly
        {
            get
            {
                return _DBFieldIsReadOnly;
            }
            set
            {
                OnDBFieldIsReadOnlyChanging(value);
                ReportPropertyChanging("DBFieldIsReadOnly");
                _DBFieldIsReadOnly = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DBFieldIsReadOnly");
                OnDBFieldIsReadOnlyChanged();
            }
        }
        private global::System.Int32 _DBFieldIsReadOnly;
        partial void OnDBFieldIsReadOnlyChanging(global::System.Int32 value);
        partial void OnDBFieldIsReadOnlyChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 DBFieldIsKey
        {
            get
            {
                return _DBFieldIsKey;
            }
            set
            {
                OnDBFieldIsKeyChanging(value);
                ReportPropertyChanging("DBFieldIsKey");
                _DBFieldIsKey = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DBFieldIsKey");
                OnDBFieldIsKeyChanged();
            }
        }
        private global::System.Int32 _DBFieldIsKey;
        partial void OnDBFieldIsKeyChanging(global::System.Int32 value);
        partial void OnDBFieldIsKeyChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 FieldType
        {
            get
            {
                return _FieldType;
            }
            set
            {
                OnFieldTypeChanging(value);
                ReportPropertyChanging("FieldType");
                _FieldType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FieldType");
                OnFieldTypeChanged();
            }
        }
        private global::System.Int32 _FieldType;
        partial void OnFieldTypeChanging(global::System.Int32 value);
        partial void OnFieldTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String Data
        {
            get
            {
                return _Data;
            }
            set
            {
                OnDataChanging(value);
                ReportPropertyChanging("Data");
                _Data = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Data");
                OnDataChanged();
            }
        }
        private global::System.String _Data;
        partial void OnDataChanging(global::System.String value);
        partial void OnDataChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 IsCompound
        {
            get
            {
                return _IsCompound;
            }
            set
            {
                OnIsCompoundChanging(value);
                ReportPropertyChanging("IsCompound");
                _IsCompound = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsCompound");
                OnIsCompoundChanged();
            }
        }
        private global::System.Int32 _IsCompound;
        partial void OnIsCompoundChanging(global::System.Int32 value);
        partial void OnIsCompoundChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
                _Delimited = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Delimited");
                OnDelimitedChanged();
            }
        }
        private global::System.String _Delimited;
        partial void OnDelimitedChanging(global::System.String value);
        partial void OnDelimitedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 IsUniqueId
        {
            get
            {
                return _IsUniqueId;
            }
            set
            {
                OnIsUniqueIdChanging(value);
                ReportPropertyChanging("IsUniqueId");
                _IsUniqueId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsUniqueId");
                OnIsUniqueIdChanged();
            }
        }
        private global::System.Int32 _IsUniqueId;
        partial void OnIsUniqueIdChanging(global::System.Int32 value);
        partial void OnIsUniqueIdChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK__DBExportF__DBExp__1CF15040", "DBExport")]
        public DBExport DBExport
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.DBExport>("EOSDBModel.FK__DBExportF__DBExp__1CF15040", "DBExport").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.DBExport>("EOSDBModel.FK__DBExportF__DBExp__1CF15040", "DBExport").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<DBExport> DBExportReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.DBExport>("EOSDBModel.FK__DBExportF__DBExp__1CF15040", "DBExport");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.DBExport>("EOSDBModel.FK__DBExportF__DBExp__1CF15040", "DBExport", value);
                }
            }
        }

        #endregion

    }
}

#pragma warning restore 1591
