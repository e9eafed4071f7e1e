#pragma warning disable 1591

using System;

namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="HardwareCommand")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class HardwareCommand : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new HardwareCommand object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="sendValidCardsJobsTitle">Initial value of the SendValidCardsJobsTitle property.</param>
        /// <param name="setAutoAdjustDateTime">Initial value of the SetAutoAdjustDateTime property.</param>
        /// <param name="multiServiceSettingId">Initial value of the MultiServiceSettingId property.</param>
        public static HardwareCommand CreateHardwareCommand(global::System.Int32 id, global::System.String sendValidCardsJobsTitle, global::System.String setAutoAdjustDateTime, global::System.Int32 multiServiceSettingId)
        {
            HardwareCommand hardwareCommand = new HardwareCommand();
            hardwareCommand.Id = id;
            hardwareCommand.SendValidCardsJobsTitle = sendValidCardsJobsTitle;
            hardwareCommand.SetAutoAdjustDateTime = setAutoAdjustDateTime;
            hardwareCommand.MultiServiceSettingId = multiServiceSettingId;
            return hardwareCommand;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 Id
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
        private global::System.Int32 _Id;
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String SendValidCardsJobsTitle
        {
            get
            {
                return _SendValidCardsJobsTitle;
            }
            set
            {
                OnSendValidCardsJobsTitleChanging(value);
                ReportPropertyChanging("SendValidCardsJobsTitle");
                _SendValidCardsJobsTitle = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SendValidCardsJobsTitle");
                OnSendValidCardsJobsTitleChanged();
            }
        }
        private global::System.String _SendValidCardsJobsTitle;
        partial void OnSendValidCardsJobsTitleChanging(global::System.String value);
        partial void OnSendValidCardsJobsTitleChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.String SetAutoAdjustDateTime
        {
            get
            {
                return _SetAutoAdjustDateTime;
            }
            set
            {
                OnSetAutoAdjustDateTimeChanging(value);
                ReportPropertyChanging("SetAutoAdjustDateTime");
                _SetAutoAdjustDateTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SetAutoAdjustDateTime");
                OnSetAutoAdjustDateTimeChanged();
            }
        }
        private global::System.String _SetAutoAdjustDateTime;
        partial void OnSetAutoAdjustDateTimeChanging(global::System.String value);
        partial void OnSetAutoAdjustDateTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Int32 MultiServiceSettingId
        {
            get
            {
                return _MultiServiceSettingId;
            }
            set
            {
                OnMultiServiceSettingIdChanging(value);
                ReportPropertyChanging("MultiServiceSettingId");
                _MultiServiceSettingId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MultiServiceSettingId");
                OnMultiServiceSettingIdChanged();
            }
        }
        private global::System.Int32 _MultiServiceSettingId;
        partial void OnMultiServiceSettingIdChanging(global::System.Int32 value);
        partial void OnMultiServiceSettingIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMember()]
        public Nullable<global::System.DateTime> PersistUpdate
        {
            get
            {
                return _PersistUpdate;
            }
            set
            {
                OnPersistUpdateChanging(value);
                ReportPropertyChanging("PersistUpdate");
                _PersistUpdate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PersistUpdate");
                OnPersistUpdateChanged();
            }
        }
        private Nullable<global::System.DateTime> _PersistUpdate;
        partial void OnPersistUpdateChanging(Nullable<global::System.DateTime> value);
        partial void OnPersistUpdateChanged();

        #endregion

    
    }
}

#pragma warning restore 1591
