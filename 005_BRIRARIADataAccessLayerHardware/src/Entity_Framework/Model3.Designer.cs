#pragma warning disable 1591

namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework
{
    #region EntityTypes
    
    #region SendJobsCardsList
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="SendJobsCardsList")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class SendJobsCardsList : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new SendJobsCardsList object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="sendValidCardsListId">Initial value of the SendValidCardsListId property.</param>
        /// <param name="cardNumber">Initial value of the CardNumber property.</param>
        public static SendJobsCardsList CreateSendJobsCardsList(global::System.Int32 id, global::System.Int32 sendValidCardsListId, global::System.String cardNumber)
        {
            SendJobsCardsList sendJobsCardsList = new SendJobsCardsList();
            sendJobsCardsList.id = id;
            sendJobsCardsList.SendValidCardsListId = sendValidCardsListId;
            sendJobsCardsList.CardNumber = cardNumber;
            return sendJobsCardsList;
        }
        #region Primitive Properties
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    ReportPropertyChanging("id");
                    _id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                }
            }
        }
        private global::System.Int32 _id;
        private global::System.Int32 _SendValidCardsListId;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 SendValidCardsListId
        {
            get
            {
                return _SendValidCardsListId;
            }
            set
            {
                ReportPropertyChanging("SendValidCardsListId");
                _SendValidCardsListId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SendValidCardsListId");
            }
        }
        private global::System.String _CardNumber;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CardNumber
        {
            get
            {
                return _CardNumber;
            }
            set
            {
                ReportPropertyChanging("CardNumber");
                _CardNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CardNumber");
            }
        }
    
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Gets or sets the SendValidCardsJobs property.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.Xml.Serialization.SoapIgnore]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK_SendJobsCardsList_SendValidCardsJobs", "SendValidCardsJobs")]
        public SendValidCardsJobs SendValidCardsJobs
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SendValidCardsJobs>("EOSDBModel.FK_SendJobsCardsList_SendValidCardsJobs", "SendValidCardsJobs").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SendValidCardsJobs>("EOSDBModel.FK_SendJobsCardsList_SendValidCardsJobs", "SendValidCardsJobs").Value = value;
            }
        }
        /// <summary>
        /// Gets or sets the SendValidCardsJobs property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<SendValidCardsJobs> SendValidCardsJobsReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SendValidCardsJobs>("EOSDBModel.FK_SendJobsCardsList_SendValidCardsJobs", "SendValidCardsJobs");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SendValidCardsJobs>("EOSDBModel.FK_SendJobsCardsList_SendValidCardsJobs", "SendValidCardsJobs", value);
                }
            }
        }
    
        #endregion
    }
    
    #endregion
    
    #region SendJobsCLocksList
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="SendJobsCLocksList")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class SendJobsCLocksList : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new SendJobsCLocksList object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="sendJobId">Initial value of the SendJobId property.</param>
        /// <param name="hardwareId">Initial value of the HardwareId property.</param>
        public static SendJobsCLocksList CreateSendJobsCLocksList(global::System.Int32 id, global::System.Int32 sendJobId, global::System.Int32 hardwareId)
        {
            SendJobsCLocksList sendJobsCLocksList = new SendJobsCLocksList();
            sendJobsCLocksList.id = id;
            sendJobsCLocksList.SendJobId = sendJobId;
            sendJobsCLocksList.HardwareId = hardwareId;
            return sendJobsCLocksList;
        }
        #region Primitive Properties
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    ReportPropertyChanging("id");
                    _id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                }
            }
        }
        private global::System.Int32 _id;
        private global::System.Int32 _SendJobId;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 SendJobId
        {
            get
            {
                return _SendJobId;
            }
            set
            {
                ReportPropertyChanging("SendJobId");
                _SendJobId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SendJobId");
            }
        }
        private global::System.Int32 _HardwareId;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 HardwareId
        {
            get
            {
                return _HardwareId;
            }
            set
            {
                ReportPropertyChanging("HardwareId");
                _HardwareId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareId");
            }
        }
    
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Gets or sets the SendValidCardsJobs property.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.Xml.Serialization.SoapIgnore]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK_SendJobsCLocksList_SendJobsCLocksList", "SendValidCardsJobs")]
        public SendValidCardsJobs SendValidCardsJobs
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SendValidCardsJobs>("EOSDBModel.FK_SendJobsCLocksList_SendJobsCLocksList", "SendValidCardsJobs").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SendValidCardsJobs>("EOSDBModel.FK_SendJobsCLocksList_SendJobsCLocksList", "SendValidCardsJobs").Value = value;
            }
        }
        /// <summary>
        /// Gets or sets the SendValidCardsJobs property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<SendValidCardsJobs> SendValidCardsJobsReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SendValidCardsJobs>("EOSDBModel.FK_SendJobsCLocksList_SendJobsCLocksList", "SendValidCardsJobs");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SendValidCardsJobs>("EOSDBModel.FK_SendJobsCLocksList_SendJobsCLocksList", "SendValidCardsJobs", value);
                }
            }
        }
    
        #endregion
    }
    
    #endregion
    
    #region SendSmsHistory
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="SendSmsHistory")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class SendSmsHistory : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new SendSmsHistory object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="personCode">Initial value of the PersonCode property.</param>
        /// <param name="sendingCount">Initial value of the SendingCount property.</param>
        /// <param name="status">Initial value of the Status property.</param>
        /// <param name="persisDateTime">Initial value of the PersisDateTime property.</param>
        /// <param name="mode">Initial value of the Mode property.</param>
        public static SendSmsHistory CreateSendSmsHistory(global::System.Int32 id, global::System.Int64 personCode, global::System.Int32 sendingCount, global::System.String status, global::System.DateTime persisDateTime, global::System.String mode)
        {
            SendSmsHistory sendSmsHistory = new SendSmsHistory();
            sendSmsHistory.Id = id;
            sendSmsHistory.PersonCode = personCode;
            sendSmsHistory.SendingCount = sendingCount;
            sendSmsHistory.Status = status;
            sendSmsHistory.PersisDateTime = persisDateTime;
            sendSmsHistory.Mode = mode;
            return sendSmsHistory;
        }
        #region Primitive Properties
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
        private global::System.Int64 _PersonCode;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 PersonCode
        {
            get
            {
                return _PersonCode;
            }
            set
            {
                ReportPropertyChanging("PersonCode");
                _PersonCode = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PersonCode");
            }
        }
        private global::System.Nullable<global::System.DateTime> _SendingTime;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> SendingTime
        {
            get
            {
                return _SendingTime;
            }
            set
            {
                ReportPropertyChanging("SendingTime");
                _SendingTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SendingTime");
            }
        }
        private global::System.Int32 _SendingCount;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 SendingCount
        {
            get
            {
                return _SendingCount;
            }
            set
            {
                ReportPropertyChanging("SendingCount");
                _SendingCount = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SendingCount");
            }
        }
        private global::System.String _Status;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Status
        {
            get
            {
                return _Status;
            }
            set
            {
                ReportPropertyChanging("Status");
                _Status = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Status");
            }
        }
        private global::System.DateTime _PersisDateTime;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime PersisDateTime
        {
            get
            {
                return _PersisDateTime;
            }
            set
            {
                ReportPropertyChanging("PersisDateTime");
                _PersisDateTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PersisDateTime");
            }
        }
        private global::System.String _Mode;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Mode
        {
            get
            {
                return _Mode;
            }
            set
            {
                ReportPropertyChanging("Mode");
                _Mode = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Mode");
            }
        }
        private global::System.Nullable<global::System.DateTime> _RecordDateTime;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> RecordDateTime
        {
            get
            {
                return _RecordDateTime;
            }
            set
            {
                ReportPropertyChanging("RecordDateTime");
                _RecordDateTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecordDateTime");
            }
        }
    
        #endregion
    }
    
    #endregion
    
    #region SendValidCardClockGroup
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="SendValidCardClockGroup")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class SendValidCardClockGroup : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new SendValidCardClockGroup object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="clockGroupId">Initial value of the ClockGroupId property.</param>
        /// <param name="hardwareId">Initial value of the HardwareId property.</param>
        /// <param name="grouplessPeopleAllow">Initial value of the GrouplessPeopleAllow property.</param>
        public static SendValidCardClockGroup CreateSendValidCardClockGroup(global::System.Int64 id, global::System.Int32 clockGroupId, global::System.Int32 hardwareId, global::System.Boolean grouplessPeopleAllow)
        {
            SendValidCardClockGroup sendValidCardClockGroup = new SendValidCardClockGroup();
            sendValidCardClockGroup.Id = id;
            sendValidCardClockGroup.ClockGroupId = clockGroupId;
            sendValidCardClockGroup.HardwareId = hardwareId;
            sendValidCardClockGroup.GrouplessPeopleAllow = grouplessPeopleAllow;
            return sendValidCardClockGroup;
        }
        #region Primitive Properties
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int64 _Id;
        private global::System.Int32 _ClockGroupId;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ClockGroupId
        {
            get
            {
                return _ClockGroupId;
            }
            set
            {
                ReportPropertyChanging("ClockGroupId");
                _ClockGroupId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ClockGroupId");
            }
        }
        private global::System.Int32 _HardwareId;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 HardwareId
        {
            get
            {
                return _HardwareId;
            }
            set
            {
                ReportPropertyChanging("HardwareId");
                _HardwareId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareId");
            }
        }
        private global::System.Boolean _GrouplessPeopleAllow;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean GrouplessPeopleAllow
        {
            get
            {
                return _GrouplessPeopleAllow;
            }
            set
            {
                ReportPropertyChanging("GrouplessPeopleAllow");
                _GrouplessPeopleAllow = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("GrouplessPeopleAllow");
            }
        }
    
        #endregion
    }
    
    #endregion
    
    #region SendValidCardPeopleFilter
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="SendValidCardPeopleFilter")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class SendValidCardPeopleFilter : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new SendValidCardPeopleFilter object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="peopleGroupId">Initial value of the PeopleGroupId property.</param>
        /// <param name="filterOrgChart">Initial value of the FilterOrgChart property.</param>
        /// <param name="filterGender">Initial value of the FilterGender property.</param>
        /// <param name="isForEts">Initial value of the IsForEts property.</param>
        public static SendValidCardPeopleFilter CreateSendValidCardPeopleFilter(global::System.Int64 id, global::System.Int32 peopleGroupId, global::System.String filterOrgChart, global::System.Int32 filterGender, global::System.Boolean isForEts)
        {
            SendValidCardPeopleFilter sendValidCardPeopleFilter = new SendValidCardPeopleFilter();
            sendValidCardPeopleFilter.Id = id;
            sendValidCardPeopleFilter.PeopleGroupId = peopleGroupId;
            sendValidCardPeopleFilter.FilterOrgChart = filterOrgChart;
            sendValidCardPeopleFilter.FilterGender = filterGender;
            sendValidCardPeopleFilter.IsForEts = isForEts;
            return sendValidCardPeopleFilter;
        }
        #region Primitive Properties
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int64 _Id;
        private global::System.Int32 _PeopleGroupId;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 PeopleGroupId
        {
            get
            {
                return _PeopleGroupId;
            }
            set
            {
                ReportPropertyChanging("PeopleGroupId");
                _PeopleGroupId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PeopleGroupId");
            }
        }
        private global::System.String _FilterOrgChart;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FilterOrgChart
        {
            get
            {
                return _FilterOrgChart;
            }
            set
            {
                ReportPropertyChanging("FilterOrgChart");
                _FilterOrgChart = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FilterOrgChart");
            }
        }
        private global::System.Int32 _FilterGender;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 FilterGender
        {
            get
            {
                return _FilterGender;
            }
            set
            {
                ReportPropertyChanging("FilterGender");
                _FilterGender = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FilterGender");
            }
        }
        private global::System.Boolean _IsForEts;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsForEts
        {
            get
            {
                return _IsForEts;
            }
            set
            {
                ReportPropertyChanging("IsForEts");
                _IsForEts = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsForEts");
            }
        }
    
        #endregion
    }
    
    #endregion
    
    #region SendValidCardSendingSchedule
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="SendValidCardSendingSchedule")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class SendValidCardSendingSchedule : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new SendValidCardSendingSchedule object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="sendingGroupId">Initial value of the SendingGroupId property.</param>
        /// <param name="sendingWeekDays">Initial value of the SendingWeekDays property.</param>
        /// <param name="sendingTime">Initial value of the SendingTime property.</param>
        /// <param name="sentStatus">Initial value of the SentStatus property.</param>
        /// <param name="sendingTime2">Initial value of the SendingTime2 property.</param>
        /// <param name="sendingTime3">Initial value of the SendingTime3 property.</param>
        public static SendValidCardSendingSchedule CreateSendValidCardSendingSchedule(global::System.Int32 id, global::System.Int32 sendingGroupId, global::System.Int32 sendingWeekDays, global::System.String sendingTime, global::System.Boolean sentStatus, global::System.String sendingTime2, global::System.String sendingTime3)
        {
            SendValidCardSendingSchedule sendValidCardSendingSchedule = new SendValidCardSendingSchedule();
            sendValidCardSendingSchedule.Id = id;
            sendValidCardSendingSchedule.SendingGroupId = sendingGroupId;
            sendValidCardSendingSchedule.SendingWeekDays = sendingWeekDays;
            sendValidCardSendingSchedule.SendingTime = sendingTime;
            sendValidCardSendingSchedule.SentStatus = sentStatus;
            sendValidCardSendingSchedule.SendingTime2 = sendingTime2;
            sendValidCardSendingSchedule.SendingTime3 = sendingTime3;
            return sendValidCardSendingSchedule;
        }
        #region Primitive Properties
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
        private global::System.Int32 _SendingGroupId;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 SendingGroupId
        {
            get
            {
                return _SendingGroupId;
            }
            set
            {
                ReportPropertyChanging("SendingGroupId");
                _SendingGroupId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SendingGroupId");
            }
        }
        private global::System.Int32 _SendingWeekDays;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 SendingWeekDays
        {
            get
            {
                return _SendingWeekDays;
            }
            set
            {
                ReportPropertyChanging("SendingWeekDays");
                _SendingWeekDays = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SendingWeekDays");
            }
        }
        private global::System.String _SendingTime;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SendingTime
        {
            get
            {
                return _SendingTime;
            }
            set
            {
                ReportPropertyChanging("SendingTime");
                _SendingTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SendingTime");
            }
        }
        private global::System.Nullable<global::System.DateTime> _LastSentDateTime;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> LastSentDateTime
        {
            get
            {
                return _LastSentDateTime;
            }
            set
            {
                ReportPropertyChanging("LastSentDateTime");
                _LastSentDateTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastSentDateTime");
            }
        }
        private global::System.Boolean _SentStatus;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean SentStatus
        {
            get
            {
                return _SentStatus;
            }
            set
            {
                ReportPropertyChanging("SentStatus");
                _SentStatus = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SentStatus");
            }
        }
        private global::System.String _SendingTime2;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SendingTime2
        {
            get
            {
                return _SendingTime2;
            }
            set
            {
                ReportPropertyChanging("SendingTime2");
                _SendingTime2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SendingTime2");
            }
        }
        private global::System.String _SendingTime3;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SendingTime3
        {
            get
            {
                return _SendingTime3;
            }
            set
            {
                ReportPropertyChanging("SendingTime3");
                _SendingTime3 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SendingTime3");
            }
        }
    
        #endregion
    }
    
    #endregion
    
    #region SendValidCardsJobs
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="SendValidCardsJobs")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class SendValidCardsJobs : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new SendValidCardsJobs object.
        /// </summary>
        /// <param name="sendJobId">Initial value of the SendJobId property.</param>
        /// <param name="status">Initial value of the Status property.</param>
        /// <param name="addedStatusCode">Initial value of the AddedStatusCode property.</param>
        public static SendValidCardsJobs CreateSendValidCardsJobs(global::System.Int32 sendJobId, global::System.Int32 status, global::System.Int32 addedStatusCode)
        {
            SendValidCardsJobs sendValidCardsJobs = new SendValidCardsJobs();
            sendValidCardsJobs.SendJobId = sendJobId;
            sendValidCardsJobs.Status = status;
            sendValidCardsJobs.AddedStatusCode = addedStatusCode;
            return sendValidCardsJobs;
        }
        #region Primitive Properties
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 SendJobId
        {
            get
            {
                return _SendJobId;
            }
            set
            {
                if (_SendJobId != value)
                {
                    ReportPropertyChanging("SendJobId");
                    _SendJobId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("SendJobId");
                }
            }
        }
        private global::System.Int32 _SendJobId;
        private global::System.String _Name;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.Nullable<global::System.DateTime> _CreateOn;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> CreateOn
        {
            get
            {
                return _CreateOn;
            }
            set
            {
                ReportPropertyChanging("CreateOn");
                _CreateOn = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreateOn");
            }
        }
        private global::System.Nullable<global::System.DateTime> _ExecuteOn;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> ExecuteOn
        {
            get
            {
                return _ExecuteOn;
            }
            set
            {
                ReportPropertyChanging("ExecuteOn");
                _ExecuteOn = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ExecuteOn");
            }
        }
        private global::System.Int32 _Status;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Status
        {
            get
            {
                return _Status;
            }
            set
            {
                ReportPropertyChanging("Status");
                _Status = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Status");
            }
        }
        private global::System.Int32 _AddedStatusCode;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 AddedStatusCode
        {
            get
            {
                return _AddedStatusCode;
            }
            set
            {
                ReportPropertyChanging("AddedStatusCode");
                _AddedStatusCode = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AddedStatusCode");
            }
        }
    
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Gets or sets the SendJobsCardsList property.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.Xml.Serialization.SoapIgnore]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK_SendJobsCardsList_SendValidCardsJobs", "SendJobsCardsList")]
        public global::System.Data.Objects.DataClasses.EntityCollection<SendJobsCardsList> SendJobsCardsList
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SendJobsCardsList>("EOSDBModel.FK_SendJobsCardsList_SendValidCardsJobs", "SendJobsCardsList");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SendJobsCardsList>("EOSDBModel.FK_SendJobsCardsList_SendValidCardsJobs", "SendJobsCardsList", value);
                }
            }
        }
        /// <summary>
        /// Gets or sets the SendJobsCLocksList property.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.Xml.Serialization.SoapIgnore]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK_SendJobsCLocksList_SendJobsCLocksList", "SendJobsCLocksList")]
        public global::System.Data.Objects.DataClasses.EntityCollection<SendJobsCLocksList> SendJobsCLocksList
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SendJobsCLocksList>("EOSDBModel.FK_SendJobsCLocksList_SendJobsCLocksList", "SendJobsCLocksList");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SendJobsCLocksList>("EOSDBModel.FK_SendJobsCLocksList_SendJobsCLocksList", "SendJobsCLocksList", value);
                }
            }
        }
    
        #endregion
    }
    
    #endregion
    #endregion
}

#pragma warning restore 1591
