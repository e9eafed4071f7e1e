/*
 * Maps one row of the EOSDBModel WinKart entity onto an Entity Framework EntityObject, so that an
 * ObjectContext can load it, track it and save it. The static factory builds a detached instance
 * and fills all thirteen scalar properties through their setters. Every scalar setter follows the
 * same sequence: a partial Changing hook, ReportPropertyChanging, storing the value through
 * StructuralObject.SetValidValue, ReportPropertyChanged, then a partial Changed hook. The
 * navigation properties do not keep a field for the related HardwareGroup; they go through the
 * RelationshipManager using one relationship name and one role name, and the getters and setters
 * must use the same pair.
 */
namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework
{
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
    [EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="WinKart")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class WinKart : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new WinKart object.
        /// </summary>
        /// <param name="winKartId">Initial value of the WinKartId property.</param>
        /// <param name="hardwareGroupId">Initial value of the HardwareGroupId property.</param>
        /// <param name="serverName">Initial value of the ServerName property.</param>
        /// <param name="loginType">Initial value of the LoginType property.</param>
        /// <param name="login">Initial value of the Login property.</param>
        /// <param name="password">Initial value of the Password property.</param>
        /// <param name="databaseName">Initial value of the DatabaseName property.</param>
        /// <param name="intelligentIOStateProcessing">Initial value of the IntelligentIOStateProcessing property.</param>
        /// <param name="isActive">Initial value of the IsActive property.</param>
        /// <param name="isActiveFiltering">Initial value of the IsActiveFiltering property.</param>
        /// <param name="isActiveIOApproved">Initial value of the IsActiveIOApproved property.</param>
        /// <param name="lastWinkartDatabaseSyncYear">Initial value of the LastWinkartDatabaseSyncYear property.</param>
        /// <param name="spNeedsUpdate">Initial value of the SpNeedsUpdate property.</param>
        public static WinKart CreateWinKart(global::System.Int32 winKartId, global::System.Int32 hardwareGroupId, global::System.String serverName, global::System.Int32 loginType, global::System.String login, global::System.String password, global::System.String databaseName, global::System.Int32 intelligentIOStateProcessing, global::System.Int32 isActive, global::System.Boolean isActiveFiltering, global::System.Boolean isActiveIOApproved, global::System.Int32 lastWinkartDatabaseSyncYear, global::System.Boolean spNeedsUpdate)
        {
            // The new instance belongs to no ObjectContext, so change tracking for it only starts
            // once it is added or attached. Until then the ReportProperty calls inside each setter
            // have no state entry to update.
            WinKart winKart = new WinKart();
            // _WinKartId starts at 0. If winKartId is 0, the setter's equality check skips its
            // body, so no hooks run; the field stays 0 either way. Any other value, for example 7,
            // goes through the full setter sequence.
            winKart.WinKartId = winKartId;
            winKart.HardwareGroupId = hardwareGroupId;
            // The string overload of SetValidValue is called with isNullable false, so a null
            // serverName throws here and the factory never returns. An empty string is accepted.
            // Login, Password and DatabaseName below behave the same way.
            winKart.ServerName = serverName;
            winKart.LoginType = loginType;
            winKart.Login = login;
            winKart.Password = password;
            winKart.DatabaseName = databaseName;
            // IntelligentIOStateProcessing is an Int32 here, and SetValidValue does not limit its
            // range. Any int, including negative numbers, is stored as given.
            winKart.IntelligentIOStateProcessing = intelligentIOStateProcessing;
            winKart.IsActive = isActive;
            winKart.IsActiveFiltering = isActiveFiltering;
            winKart.IsActiveIOApproved = isActiveIOApproved;
            // This is a plain Int32 with no range check at this point, so a value of 0 or a
            // two-digit year is stored unchanged.
            winKart.LastWinkartDatabaseSyncYear = lastWinkartDatabaseSyncYear;
            winKart.SpNeedsUpdate = spNeedsUpdate;
            return winKart;
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 WinKartId
        {
            get
            {
                return _WinKartId;
            }
            set
            {
                // Only the key setter compares before writing. Reassigning the same key, as a
                // serializer or the factory may do, is a no-op and raises no events. A different
                // value goes on to ReportPropertyChanging, where Entity Framework refuses key
                // changes on an entity it already tracks.
                if (_WinKartId != value)
                {
                    // If no part of this partial class implements the hook, C# partial method
                    // rules drop the call, including evaluation of its argument. An implementation
                    // can still read the old value from _WinKartId here, because the field has not
                    // yet been written.
                    OnWinKartIdChanging(value);
                    // This must come before the assignment so the state manager and any
                    // INotifyPropertyChanging listener act while the old value is still in place.
                    // Moving it after the write would break tracking of the original value.
                    ReportPropertyChanging("WinKartId");
                    // For Int32, SetValidValue hands back the value unchanged; no Int32 value is
                    // rejected.
                    _WinKartId = StructuralObject.SetValidValue(value);
                    // This tells the state manager the key property changed and raises
                    // PropertyChanged. It has to follow the write so listeners that read WinKartId
                    // see the new value.
                    ReportPropertyChanged("WinKartId");
                    // The Changed hook runs last, after both reports, so an implementation sees
                    // the stored value and a completed notification.
                    OnWinKartIdChanged();
                }
            }
        }
        private global::System.Int32 _WinKartId;
        partial void OnWinKartIdChanging(global::System.Int32 value);
        partial void OnWinKartIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 HardwareGroupId
        {
            get
            {
                return _HardwareGroupId;
            }
            set
            {
                // Unlike the key, this setter does not compare old and new values. Assigning 5
                // when the value is already 5 still runs both hooks and both reports.
                OnHardwareGroupIdChanging(value);
                ReportPropertyChanging("HardwareGroupId");
                // This scalar is stored independently of the HardwareGroup navigation property
                // below. Nothing in this setter touches the RelationshipManager.
                _HardwareGroupId = StructuralObject.SetValidValue(value);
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ServerName
        {
            get
            {
                return _ServerName;
            }
            set
            {
                OnServerNameChanging(value);
                ReportPropertyChanging("ServerName");
                // Assigning null throws inside SetValidValue. The Changing hook and
                // ReportPropertyChanging have already run by then, while the Changed hook and
                // ReportPropertyChanged have not. An empty string passes.
                _ServerName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ServerName");
                OnServerNameChanged();
            }
        }
        private global::System.String _ServerName;
        partial void OnServerNameChanging(global::System.String value);
        partial void OnServerNameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 LoginType
        {
            get
            {
                return _LoginType;
            }
            set
            {
                OnLoginTypeChanging(value);
                ReportPropertyChanging("LoginType");
                // Any Int32 is accepted; nothing here checks it against a list of login kinds.
                _LoginType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LoginType");
                OnLoginTypeChanged();
            }
        }
        private global::System.Int32 _LoginType;
        partial void OnLoginTypeChanging(global::System.Int32 value);
        partial void OnLoginTypeChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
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
                // Login is non-nullable like ServerName, so null throws here partway through the
                // setter, after the Changing steps.
                _Login = StructuralObject.SetValidValue(value, false);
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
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
                // The value is kept exactly as assigned, with the same non-null rule as the other
                // strings. Because of DataMemberAttribute, it is included when the entity is
                // serialized with a data contract serializer.
                _Password = StructuralObject.SetValidValue(value, false);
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String DatabaseName
        {
            get
            {
                return _DatabaseName;
            }
            set
            {
                OnDatabaseNameChanging(value);
                ReportPropertyChanging("DatabaseName");
                // DatabaseName is non-nullable: null throws, and an empty string is stored.
                _DatabaseName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DatabaseName");
                OnDatabaseNameChanged();
            }
        }
        private global::System.String _DatabaseName;
        partial void OnDatabaseNameChanging(global::System.String value);
        partial void OnDatabaseNameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IntelligentIOStateProcessing
        {
            get
            {
                return _IntelligentIOStateProcessing;
            }
            set
            {
                OnIntelligentIOStateProcessingChanging(value);
                ReportPropertyChanging("IntelligentIOStateProcessing");
                _IntelligentIOStateProcessing = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IntelligentIOStateProcessing");
                OnIntelligentIOStateProcessingChanged();
            }
        }
        private global::System.Int32 _IntelligentIOStateProcessing;
        partial void OnIntelligentIOStateProcessingChanging(global::System.Int32 value);
        partial void OnIntelligentIOStateProcessingChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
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
                // IsActive is an Int32, unlike the Boolean flags that follow, so callers compare
                // it as a number. Any Int32 is stored.
                _IsActive = StructuralObject.SetValidValue(value);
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsActiveFiltering
        {
            get
            {
                return _IsActiveFiltering;
            }
            set
            {
                OnIsActiveFilteringChanging(value);
                ReportPropertyChanging("IsActiveFiltering");
                // The Boolean overload of SetValidValue returns its argument, so both true and
                // false pass unchanged.
                _IsActiveFiltering = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsActiveFiltering");
                OnIsActiveFilteringChanged();
            }
        }
        private global::System.Boolean _IsActiveFiltering;
        partial void OnIsActiveFilteringChanging(global::System.Boolean value);
        partial void OnIsActiveFilteringChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsActiveIOApproved
        {
            get
            {
                return _IsActiveIOApproved;
            }
            set
            {
                OnIsActiveIOApprovedChanging(value);
                ReportPropertyChanging("IsActiveIOApproved");
                _IsActiveIOApproved = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsActiveIOApproved");
                OnIsActiveIOApprovedChanged();
            }
        }
        private global::System.Boolean _IsActiveIOApproved;
        partial void OnIsActiveIOApprovedChanging(global::System.Boolean value);
        partial void OnIsActiveIOApprovedChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 LastWinkartDatabaseSyncYear
        {
            get
            {
                return _LastWinkartDatabaseSyncYear;
            }
            set
            {
                OnLastWinkartDatabaseSyncYearChanging(value);
                ReportPropertyChanging("LastWinkartDatabaseSyncYear");
                _LastWinkartDatabaseSyncYear = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastWinkartDatabaseSyncYear");
                OnLastWinkartDatabaseSyncYearChanged();
            }
        }
        private global::System.Int32 _LastWinkartDatabaseSyncYear;
        partial void OnLastWinkartDatabaseSyncYearChanging(global::System.Int32 value);
        partial void OnLastWinkartDatabaseSyncYearChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean SpNeedsUpdate
        {
            get
            {
                return _SpNeedsUpdate;
            }
            set
            {
                OnSpNeedsUpdateChanging(value);
                ReportPropertyChanging("SpNeedsUpdate");
                // Like the other non-key setters, assigning the current value still runs the whole
                // notify sequence.
                _SpNeedsUpdate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SpNeedsUpdate");
                OnSpNeedsUpdateChanged();
            }
        }
        private global::System.Boolean _SpNeedsUpdate;
        partial void OnSpNeedsUpdateChanging(global::System.Boolean value);
        partial void OnSpNeedsUpdateChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK__WinKart__Hardwar__1FCDBCEB", "HardwareGroup")]
        public HardwareGroup HardwareGroup
        {
            get
            {
                // Returns the related HardwareGroup through the EntityReference's Value. This is
                // null when no group is related or the reference has not been loaded into the
                // context. XmlIgnore and SoapIgnore keep this property out of XML and SOAP
                // serialization, while DataMember keeps it in data contract serialization.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HardwareGroup>("EOSDBModel.FK__WinKart__Hardwar__1FCDBCEB", "HardwareGroup").Value;
            }
            // Assigning a group relates this WinKart to it through the RelationshipManager.
            // Assigning null removes the relationship instead of throwing.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HardwareGroup>("EOSDBModel.FK__WinKart__Hardwar__1FCDBCEB", "HardwareGroup").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<HardwareGroup> HardwareGroupReference
        {
            get
            {
                // Returns the EntityReference itself, as opposed to its Value, which gives access
                // to Load, IsLoaded and EntityKey for the related group. Its relationship and role
                // strings must match the ones the HardwareGroup property uses.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<HardwareGroup>("EOSDBModel.FK__WinKart__Hardwar__1FCDBCEB", "HardwareGroup");
            }
            set
            {
                // A null assignment is ignored and the existing reference stays. A non-null
                // reference is handed to InitializeRelatedReference, which is how a deserialized
                // EntityReference is attached back to this entity's RelationshipManager.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<HardwareGroup>("EOSDBModel.FK__WinKart__Hardwar__1FCDBCEB", "HardwareGroup", value);
                }
            }
        }

        #endregion
    }
}
