#pragma warning disable 1591

namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework
{
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Serializable()]
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="SpecialCard")]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	public partial class SpecialCard : global::System.Data.Objects.DataClasses.EntityObject
	{
		#region Custom Properties
		public string SpicialCardTyepInText
		{
			get
			{
				if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "fa-IR")
				{
					if (CardType == 1)
						return "مرخصی";
					else
						return "ماموریت";
				}
				if (CardType == 1)
					return "Vacation";
				else
					return "Mission";
			}
		}
		#endregion

		#region Factory Method
		
		/// <summary>
		/// Create a new SpecialCard object.
		/// </summary>
		/// <param name="id">Initial value of the Id property.</param>
		/// <param name="cardNumber">Initial value of the CardNumber property.</param>
		/// <param name="cardType">Initial value of the CardType property.</param>
		/// <param name="keyNumber">Initial value of the KeyNumber property.</param>
		public static SpecialCard CreateSpecialCard(long id, global::System.String cardNumber, global::System.Int32 cardType, global::System.Int32 keyNumber)
		{
			SpecialCard specialCard = new SpecialCard();
			specialCard.Id = id;
			specialCard.CardNumber = cardNumber;
			specialCard.CardType = cardType;
			specialCard.KeyNumber = keyNumber;
			return specialCard;
		}

		#endregion
		#region Primitive Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public long Id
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
		private long _Id;
		partial void OnIdChanging(long value);
		partial void OnIdChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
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
				OnCardNumberChanging(value);
				ReportPropertyChanging("CardNumber");
				_CardNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("CardNumber");
				OnCardNumberChanged();
			}
		}
		private global::System.String _CardNumber;
		partial void OnCardNumberChanging(global::System.String value);
		partial void OnCardNumberChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Int32 CardType
		{
			get
			{
				return _CardType;
			}
			set
			{
				OnCardTypeChanging(value);
				ReportPropertyChanging("CardType");
				_CardType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CardType");
				OnCardTypeChanged();
			}
		}
		private global::System.Int32 _CardType;
		partial void OnCardTypeChanging(global::System.Int32 value);
		partial void OnCardTypeChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Int32 KeyNumber
		{
			get
			{
				return _KeyNumber;
			}
			set
			{
				OnKeyNumberChanging(value);
				ReportPropertyChanging("KeyNumber");
				_KeyNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("KeyNumber");
				OnKeyNumberChanged();
			}
		}
		private global::System.Int32 _KeyNumber;
		partial void OnKeyNumberChanging(global::System.Int32 value);
		partial void OnKeyNumberChanged();

		#endregion
	
	}
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	public partial class BRIRARIAEntities : global::System.Data.Objects.ObjectContext
	{
	    /// <summary>
    	/// Initializes a new BRIRARIAEntities object using the connection string found in the 'BRIRARIAEntities' section of the application configuration file.
    	/// </summary>
    	public BRIRARIAEntities() : base("name=BRIRARIAEntities", "BRIRARIAEntities")
    	{
    	    this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

    	/// <summary>
    	/// Initialize a new BRIRARIAEntities object.
    	/// </summary>
    	public BRIRARIAEntities(string connectionString) : base(connectionString, "BRIRARIAEntities")
    	{
			this.ContextOptions.LazyLoadingEnabled = true;
			OnContextCreated();
		}

    	/// <summary>
    	/// Initialize a new BRIRARIAEntities object.
    	/// </summary>
    	public BRIRARIAEntities(global::System.Data.EntityClient.EntityConnection connection) : base(connection, "BRIRARIAEntities")
    	{
			this.ContextOptions.LazyLoadingEnabled = true;
			OnContextCreated();
		}

		#region Partial Methods
		partial void OnContextCreated();
		#endregion
    	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		public global::System.Data.Objects.ObjectResult<SP_GetSections_Result> SP_GetSections()
		{
			return base.ExecuteFunction<SP_GetSections_Result>("SP_GetSections");
		}
    	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		public global::System.Data.Objects.ObjectResult<SP_GetPersonInfo_Result> GetPersonnelList()
		{
			return base.ExecuteFunction<SP_GetPersonInfo_Result>("GetPersonnelList");
		}
	}
	

	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Serializable()]
	[global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="BRIRARIAModel", Name="SP_GetSections_Result")]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	public partial class SP_GetSections_Result : global::System.Data.Objects.DataClasses.ComplexObject
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new SP_GetSections_Result object.
		/// </summary>
		/// <param name="cODE">Initial value of the CODE property.</param>
		public static SP_GetSections_Result CreateSP_GetSections_Result(global::System.String cODE)
		{
			SP_GetSections_Result sP_GetSections_Result = new SP_GetSections_Result();
			sP_GetSections_Result.CODE = cODE;
			return sP_GetSections_Result;
		}

		#endregion
		#region Primitive Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String CODE
		{
			get
			{
				return _CODE;
			}
			set
			{
				OnCODEChanging(value);
				ReportPropertyChanging("CODE");
				_CODE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("CODE");
				OnCODEChanged();
			}
		}
		private global::System.String _CODE;
		partial void OnCODEChanging(global::System.String value);
		partial void OnCODEChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String NAME
		{
			get
			{
				return _NAME;
			}
			set
			{
				OnNAMEChanging(value);
				ReportPropertyChanging("NAME");
				_NAME = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("NAME");
				OnNAMEChanged();
			}
		}
		private global::System.String _NAME;
		partial void OnNAMEChanging(global::System.String value);
		partial void OnNAMEChanged();

		#endregion
	
	}
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	public partial class EOSDBEntities : global::System.Data.Objects.ObjectContext
	{
	    /// <summary>
    	/// Initializes a new EOSDBEntities object using the connection string found in the 'EOSDBEntities' section of the application configuration file.
    	/// </summary>
    	public EOSDBEntities() : base("name=EOSDBEntities", "EOSDBEntities")
    	{
    	    this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

    	/// <summary>
    	/// Initialize a new EOSDBEntities object.
    	/// </summary>
    	public EOSDBEntities(string connectionString) : base(connectionString, "EOSDBEntities")
    	{
			this.ContextOptions.LazyLoadingEnabled = true;
			OnContextCreated();
		}

    	/// <summary>
    	/// Initialize a new EOSDBEntities object.
    	/// </summary>
    	public EOSDBEntities(global::System.Data.EntityClient.EntityConnection connection) : base(connection, "EOSDBEntities")
    	{
			this.ContextOptions.LazyLoadingEnabled = true;
			OnContextCreated();
		}

		#region Partial Methods
		partial void OnContextCreated();
		#endregion

        #region ObjectSet Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<ClockRecord> ClockRecord
        {
            get
            {
                if ((_ClockRecord == null))
                {
                    _ClockRecord = base.CreateObjectSet<ClockRecord>("ClockRecord");
                }
                return _ClockRecord;
            }
        }
    	private global::System.Data.Objects.ObjectSet<ClockRecord> _ClockRecord;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<ClockRecord4Monitoring> ClockRecord4Monitoring
        {
            get
            {
                if ((_ClockRecord4Monitoring == null))
                {
                    _ClockRecord4Monitoring = base.CreateObjectSet<ClockRecord4Monitoring>("ClockRecord4Monitoring");
                }
                return _ClockRecord4Monitoring;
            }
        }
    	private global::System.Data.Objects.ObjectSet<ClockRecord4Monitoring> _ClockRecord4Monitoring;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<Connection> Connection
        {
            get
            {
                if ((_Connection == null))
                {
                    _Connection = base.CreateObjectSet<Connection>("Connection");
                }
                return _Connection;
            }
        }
    	private global::System.Data.Objects.ObjectSet<Connection> _Connection;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<DBExport> DBExport
        {
            get
            {
                if ((_DBExport == null))
                {
                    _DBExport = base.CreateObjectSet<DBExport>("DBExport");
                }
                return _DBExport;
            }
        }
    	private global::System.Data.Objects.ObjectSet<DBExport> _DBExport;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<DBExportField> DBExportField
        {
            get
            {
                if ((_DBExportField == null))
                {
                    _DBExportField = base.CreateObjectSet<DBExportField>("DBExportField");
                }
                return _DBExportField;
            }
        }
    	private global::System.Data.Objects.ObjectSet<DBExportField> _DBExportField;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<Hardware> Hardware
        {
            get
            {
                if ((_Hardware == null))
                {
                    _Hardware = base.CreateObjectSet<Hardware>("Hardware");
                }
                return _Hardware;
            }
        }
    	private global::System.Data.Objects.ObjectSet<Hardware> _Hardware;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<HardwareGroup> HardwareGroup
        {
            get
            {
                if ((_HardwareGroup == null))
                {
                    _HardwareGroup = base.CreateObjectSet<HardwareGroup>("HardwareGroup");
                }
                return _HardwareGroup;
            }
        }
    	private global::System.Data.Objects.ObjectSet<HardwareGroup> _HardwareGroup;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<HardwareParkingSetting> HardwareParkingSetting
        {
            get
            {
                if ((_HardwareParkingSetting == null))
                {
                    _HardwareParkingSetting = base.CreateObjectSet<HardwareParkingSetting>("HardwareParkingSetting");
                }
                return _HardwareParkingSetting;
            }
        }
    	private global::System.Data.Objects.ObjectSet<HardwareParkingSetting> _HardwareParkingSetting;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<HardwareReadSchedule> HardwareReadSchedule
        {
            get
            {
                if ((_HardwareReadSchedule == null))
                {
                    _HardwareReadSchedule = base.CreateObjectSet<HardwareReadSchedule>("HardwareReadSchedule");
                }
                return _HardwareReadSchedule;
            }
        }
    	private global::System.Data.Objects.ObjectSet<HardwareReadSchedule> _HardwareReadSchedule;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<SendJobsCardsList> SendJobsCardsList
        {
            get
            {
                if ((_SendJobsCardsList == null))
                {
                    _SendJobsCardsList = base.CreateObjectSet<SendJobsCardsList>("SendJobsCardsList");
                }
                return _SendJobsCardsList;
            }
        }
    	private global::System.Data.Objects.ObjectSet<SendJobsCardsList> _SendJobsCardsList;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<SendJobsCLocksList> SendJobsCLocksList
        {
            get
            {
                if ((_SendJobsCLocksList == null))
                {
                    _SendJobsCLocksList = base.CreateObjectSet<SendJobsCLocksList>("SendJobsCLocksList");
                }
                return _SendJobsCLocksList;
            }
        }
    	private global::System.Data.Objects.ObjectSet<SendJobsCLocksList> _SendJobsCLocksList;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<SendValidCardsJobs> SendValidCardsJobs
        {
            get
            {
                if ((_SendValidCardsJobs == null))
                {
                    _SendValidCardsJobs = base.CreateObjectSet<SendValidCardsJobs>("SendValidCardsJobs");
                }
                return _SendValidCardsJobs;
            }
        }
    	private global::System.Data.Objects.ObjectSet<SendValidCardsJobs> _SendValidCardsJobs;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<ServiceExportApplication> ServiceExportApplication
        {
            get
            {
                if ((_ServiceExportApplication == null))
                {
                    _ServiceExportApplication = base.CreateObjectSet<ServiceExportApplication>("ServiceExportApplication");
                }
                return _ServiceExportApplication;
            }
        }
    	private global::System.Data.Objects.ObjectSet<ServiceExportApplication> _ServiceExportApplication;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<ServiceExportApplicationGetRecord> ServiceExportApplicationGetRecord
        {
            get
            {
                if ((_ServiceExportApplicationGetRecord == null))
                {
                    _ServiceExportApplicationGetRecord = base.CreateObjectSet<ServiceExportApplicationGetRecord>("ServiceExportApplicationGetRecord");
                }
                return _ServiceExportApplicationGetRecord;
            }
        }
    	private global::System.Data.Objects.ObjectSet<ServiceExportApplicationGetRecord> _ServiceExportApplicationGetRecord;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<ServiceExportApplicationHardware> ServiceExportApplicationHardware
        {
            get
            {
                if ((_ServiceExportApplicationHardware == null))
                {
                    _ServiceExportApplicationHardware = base.CreateObjectSet<ServiceExportApplicationHardware>("ServiceExportApplicationHardware");
                }
                return _ServiceExportApplicationHardware;
            }
        }
    	private global::System.Data.Objects.ObjectSet<ServiceExportApplicationHardware> _ServiceExportApplicationHardware;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<Settings> Settings
        {
            get
            {
                if ((_Settings == null))
                {
                    _Settings = base.CreateObjectSet<Settings>("Settings");
                }
                return _Settings;
            }
        }
    	private global::System.Data.Objects.ObjectSet<Settings> _Settings;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<TibboAddressBook> TibboAddressBook
        {
            get
            {
                if ((_TibboAddressBook == null))
                {
                    _TibboAddressBook = base.CreateObjectSet<TibboAddressBook>("TibboAddressBook");
                }
                return _TibboAddressBook;
            }
        }
    	private global::System.Data.Objects.ObjectSet<TibboAddressBook> _TibboAddressBook;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<UserHardware> UserHardware
        {
            get
            {
                if ((_UserHardware == null))
                {
                    _UserHardware = base.CreateObjectSet<UserHardware>("UserHardware");
                }
                return _UserHardware;
            }
        }
    	private global::System.Data.Objects.ObjectSet<UserHardware> _UserHardware;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<WinKart> WinKart
        {
            get
            {
                if ((_WinKart == null))
                {
                    _WinKart = base.CreateObjectSet<WinKart>("WinKart");
                }
                return _WinKart;
            }
        }
    	private global::System.Data.Objects.ObjectSet<WinKart> _WinKart;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<IOApprovedlist> IOApprovedlists
        {
            get
            {
                if ((_IOApprovedlists == null))
                {
                    _IOApprovedlists = base.CreateObjectSet<IOApprovedlist>("IOApprovedlists");
                }
                return _IOApprovedlists;
            }
        }
    	private global::System.Data.Objects.ObjectSet<IOApprovedlist> _IOApprovedlists;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<EtsTimeAttendance> EtsTimeAttendances
        {
            get
            {
                if ((_EtsTimeAttendances == null))
                {
                    _EtsTimeAttendances = base.CreateObjectSet<EtsTimeAttendance>("EtsTimeAttendances");
                }
                return _EtsTimeAttendances;
            }
        }
    	private global::System.Data.Objects.ObjectSet<EtsTimeAttendance> _EtsTimeAttendances;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<SpecialCard> SpecialCards
        {
            get
            {
                if ((_SpecialCards == null))
                {
                    _SpecialCards = base.CreateObjectSet<SpecialCard>("SpecialCards");
                }
                return _SpecialCards;
            }
        }
    	private global::System.Data.Objects.ObjectSet<SpecialCard> _SpecialCards;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<HardwareUpdateType> HardwareUpdateTypes
        {
            get
            {
                if ((_HardwareUpdateTypes == null))
                {
                    _HardwareUpdateTypes = base.CreateObjectSet<HardwareUpdateType>("HardwareUpdateTypes");
                }
                return _HardwareUpdateTypes;
            }
        }
    	private global::System.Data.Objects.ObjectSet<HardwareUpdateType> _HardwareUpdateTypes;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<LogHistory> LogHistories
        {
            get
            {
                if ((_LogHistories == null))
                {
                    _LogHistories = base.CreateObjectSet<LogHistory>("LogHistories");
                }
                return _LogHistories;
            }
        }
    	private global::System.Data.Objects.ObjectSet<LogHistory> _LogHistories;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<vwHardware> vwHardwares
        {
            get
            {
                if ((_vwHardwares == null))
                {
                    _vwHardwares = base.CreateObjectSet<vwHardware>("vwHardwares");
                }
                return _vwHardwares;
            }
        }
    	private global::System.Data.Objects.ObjectSet<vwHardware> _vwHardwares;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<HardwareUpdateSetting> HardwareUpdateSettings
        {
            get
            {
                if ((_HardwareUpdateSettings == null))
                {
                    _HardwareUpdateSettings = base.CreateObjectSet<HardwareUpdateSetting>("HardwareUpdateSettings");
                }
                return _HardwareUpdateSettings;
            }
        }
    	private global::System.Data.Objects.ObjectSet<HardwareUpdateSetting> _HardwareUpdateSettings;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<HardwareUpdateSetting_Detail> HardwareUpdateSetting_Detail
        {
            get
            {
                if ((_HardwareUpdateSetting_Detail == null))
                {
                    _HardwareUpdateSetting_Detail = base.CreateObjectSet<HardwareUpdateSetting_Detail>("HardwareUpdateSetting_Detail");
                }
                return _HardwareUpdateSetting_Detail;
            }
        }
    	private global::System.Data.Objects.ObjectSet<HardwareUpdateSetting_Detail> _HardwareUpdateSetting_Detail;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<HardwareUpdateSetting_Detail_History> HardwareUpdateSetting_Detail_History
        {
            get
            {
                if ((_HardwareUpdateSetting_Detail_History == null))
                {
                    _HardwareUpdateSetting_Detail_History = base.CreateObjectSet<HardwareUpdateSetting_Detail_History>("HardwareUpdateSetting_Detail_History");
                }
                return _HardwareUpdateSetting_Detail_History;
            }
        }
    	private global::System.Data.Objects.ObjectSet<HardwareUpdateSetting_Detail_History> _HardwareUpdateSetting_Detail_History;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<ClockRecordForUnsuccessful> ClockRecordForUnsuccessfuls
        {
            get
            {
                if ((_ClockRecordForUnsuccessfuls == null))
                {
                    _ClockRecordForUnsuccessfuls = base.CreateObjectSet<ClockRecordForUnsuccessful>("ClockRecordForUnsuccessfuls");
                }
                return _ClockRecordForUnsuccessfuls;
            }
        }
    	private global::System.Data.Objects.ObjectSet<ClockRecordForUnsuccessful> _ClockRecordForUnsuccessfuls;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<VirtualHardwareMap> VirtualHardwareMaps
        {
            get
            {
                if ((_VirtualHardwareMaps == null))
                {
                    _VirtualHardwareMaps = base.CreateObjectSet<VirtualHardwareMap>("VirtualHardwareMaps");
                }
                return _VirtualHardwareMaps;
            }
        }
    	private global::System.Data.Objects.ObjectSet<VirtualHardwareMap> _VirtualHardwareMaps;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<OfficialHoliday> OfficialHolidays
        {
            get
            {
                if ((_OfficialHolidays == null))
                {
                    _OfficialHolidays = base.CreateObjectSet<OfficialHoliday>("OfficialHolidays");
                }
                return _OfficialHolidays;
            }
        }
    	private global::System.Data.Objects.ObjectSet<OfficialHoliday> _OfficialHolidays;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<MultiServiceSetting> MultiServiceSettings
        {
            get
            {
                if ((_MultiServiceSettings == null))
                {
                    _MultiServiceSettings = base.CreateObjectSet<MultiServiceSetting>("MultiServiceSettings");
                }
                return _MultiServiceSettings;
            }
        }
    	private global::System.Data.Objects.ObjectSet<MultiServiceSetting> _MultiServiceSettings;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<User> Users
        {
            get
            {
                if ((_Users == null))
                {
                    _Users = base.CreateObjectSet<User>("Users");
                }
                return _Users;
            }
        }
    	private global::System.Data.Objects.ObjectSet<User> _Users;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<PersonItem> PersonItems
        {
            get
            {
                if ((_PersonItems == null))
                {
                    _PersonItems = base.CreateObjectSet<PersonItem>("PersonItems");
                }
                return _PersonItems;
            }
        }
    	private global::System.Data.Objects.ObjectSet<PersonItem> _PersonItems;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<SendValidCardClockGroup> SendValidCardClockGroups
        {
            get
            {
                if ((_SendValidCardClockGroups == null))
                {
                    _SendValidCardClockGroups = base.CreateObjectSet<SendValidCardClockGroup>("SendValidCardClockGroups");
                }
                return _SendValidCardClockGroups;
            }
        }
    	private global::System.Data.Objects.ObjectSet<SendValidCardClockGroup> _SendValidCardClockGroups;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<SendValidCardSendingSchedule> SendValidCardSendingSchedules
        {
            get
            {
                if ((_SendValidCardSendingSchedules == null))
                {
                    _SendValidCardSendingSchedules = base.CreateObjectSet<SendValidCardSendingSchedule>("SendValidCardSendingSchedules");
                }
                return _SendValidCardSendingSchedules;
            }
        }
    	private global::System.Data.Objects.ObjectSet<SendValidCardSendingSchedule> _SendValidCardSendingSchedules;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<SendValidCardPeopleFilter> SendValidCardPeopleFilters
        {
            get
            {
                if ((_SendValidCardPeopleFilters == null))
                {
                    _SendValidCardPeopleFilters = base.CreateObjectSet<SendValidCardPeopleFilter>("SendValidCardPeopleFilters");
                }
                return _SendValidCardPeopleFilters;
            }
        }
    	private global::System.Data.Objects.ObjectSet<SendValidCardPeopleFilter> _SendValidCardPeopleFilters;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<EClockDumpingTemp> EClockDumpingTemps
        {
            get
            {
                if ((_EClockDumpingTemps == null))
                {
                    _EClockDumpingTemps = base.CreateObjectSet<EClockDumpingTemp>("EClockDumpingTemps");
                }
                return _EClockDumpingTemps;
            }
        }
    	private global::System.Data.Objects.ObjectSet<EClockDumpingTemp> _EClockDumpingTemps;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<WebApiConfig> WebApiConfigs
        {
            get
            {
                if ((_WebApiConfigs == null))
                {
                    _WebApiConfigs = base.CreateObjectSet<WebApiConfig>("WebApiConfigs");
                }
                return _WebApiConfigs;
            }
        }
    	private global::System.Data.Objects.ObjectSet<WebApiConfig> _WebApiConfigs;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<HardwareCommand> HardwareCommands
        {
            get
            {
                if ((_HardwareCommands == null))
                {
                    _HardwareCommands = base.CreateObjectSet<HardwareCommand>("HardwareCommands");
                }
                return _HardwareCommands;
            }
        }
    	private global::System.Data.Objects.ObjectSet<HardwareCommand> _HardwareCommands;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<SmsConfig> SmsConfigs
        {
            get
            {
                if ((_SmsConfigs == null))
                {
                    _SmsConfigs = base.CreateObjectSet<SmsConfig>("SmsConfigs");
                }
                return _SmsConfigs;
            }
        }
    	private global::System.Data.Objects.ObjectSet<SmsConfig> _SmsConfigs;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<SendSmsHistory> SendSmsHistories
        {
            get
            {
                if ((_SendSmsHistories == null))
                {
                    _SendSmsHistories = base.CreateObjectSet<SendSmsHistory>("SendSmsHistories");
                }
                return _SendSmsHistories;
            }
        }
    	private global::System.Data.Objects.ObjectSet<SendSmsHistory> _SendSmsHistories;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<HardwareUpdatePlatform> HardwareUpdatePlatforms
        {
            get
            {
                if ((_HardwareUpdatePlatforms == null))
                {
                    _HardwareUpdatePlatforms = base.CreateObjectSet<HardwareUpdatePlatform>("HardwareUpdatePlatforms");
                }
                return _HardwareUpdatePlatforms;
            }
        }
    	private global::System.Data.Objects.ObjectSet<HardwareUpdatePlatform> _HardwareUpdatePlatforms;

        #endregion
        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the ClockRecord EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToClockRecord(ClockRecord clockRecord)
        {
            base.AddObject("ClockRecord", clockRecord);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the ClockRecord4Monitoring EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToClockRecord4Monitoring(ClockRecord4Monitoring clockRecord4Monitoring)
        {
            base.AddObject("ClockRecord4Monitoring", clockRecord4Monitoring);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Connection EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToConnection(Connection connection)
        {
            base.AddObject("Connection", connection);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the DBExport EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDBExport(DBExport dBExport)
        {
            base.AddObject("DBExport", dBExport);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the DBExportField EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDBExportField(DBExportField dBExportField)
        {
            base.AddObject("DBExportField", dBExportField);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Hardware EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToHardware(Hardware hardware)
        {
            base.AddObject("Hardware", hardware);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the HardwareGroup EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToHardwareGroup(HardwareGroup hardwareGroup)
        {
            base.AddObject("HardwareGroup", hardwareGroup);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the HardwareParkingSetting EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToHardwareParkingSetting(HardwareParkingSetting hardwareParkingSetting)
        {
            base.AddObject("HardwareParkingSetting", hardwareParkingSetting);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the HardwareReadSchedule EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToHardwareReadSchedule(HardwareReadSchedule hardwareReadSchedule)
        {
            base.AddObject("HardwareReadSchedule", hardwareReadSchedule);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the SendJobsCardsList EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSendJobsCardsList(SendJobsCardsList sendJobsCardsList)
        {
            base.AddObject("SendJobsCardsList", sendJobsCardsList);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the SendJobsCLocksList EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSendJobsCLocksList(SendJobsCLocksList sendJobsCLocksList)
        {
            base.AddObject("SendJobsCLocksList", sendJobsCLocksList);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the SendValidCardsJobs EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSendValidCardsJobs(SendValidCardsJobs sendValidCardsJobs)
        {
            base.AddObject("SendValidCardsJobs", sendValidCardsJobs);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the ServiceExportApplication EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToServiceExportApplication(ServiceExportApplication serviceExportApplication)
        {
            base.AddObject("ServiceExportApplication", serviceExportApplication);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the ServiceExportApplicationGetRecord EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToServiceExportApplicationGetRecord(ServiceExportApplicationGetRecord serviceExportApplicationGetRecord)
        {
            base.AddObject("ServiceExportApplicationGetRecord", serviceExportApplicationGetRecord);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the ServiceExportApplicationHardware EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToServiceExportApplicationHardware(ServiceExportApplicationHardware serviceExportApplicationHardware)
        {
            base.AddObject("ServiceExportApplicationHardware", serviceExportApplicationHardware);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Settings EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSettings(Settings settings)
        {
            base.AddObject("Settings", settings);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the TibboAddressBook EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToTibboAddressBook(TibboAddressBook tibboAddressBook)
        {
            base.AddObject("TibboAddressBook", tibboAddressBook);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the UserHardware EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToUserHardware(UserHardware userHardware)
        {
            base.AddObject("UserHardware", userHardware);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the WinKart EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToWinKart(WinKart winKart)
        {
            base.AddObject("WinKart", winKart);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the IOApprovedlists EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToIOApprovedlists(IOApprovedlist iOApprovedlist)
        {
            base.AddObject("IOApprovedlists", iOApprovedlist);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the EtsTimeAttendances EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToEtsTimeAttendances(EtsTimeAttendance etsTimeAttendance)
        {
            base.AddObject("EtsTimeAttendances", etsTimeAttendance);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the SpecialCards EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSpecialCards(SpecialCard specialCard)
        {
            base.AddObject("SpecialCards", specialCard);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the HardwareUpdateTypes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToHardwareUpdateTypes(HardwareUpdateType hardwareUpdateType)
        {
            base.AddObject("HardwareUpdateTypes", hardwareUpdateType);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the LogHistories EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToLogHistories(LogHistory logHistory)
        {
            base.AddObject("LogHistories", logHistory);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the vwHardwares EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTovwHardwares(vwHardware vwHardware)
        {
            base.AddObject("vwHardwares", vwHardware);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the HardwareUpdateSettings EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToHardwareUpdateSettings(HardwareUpdateSetting hardwareUpdateSetting)
        {
            base.AddObject("HardwareUpdateSettings", hardwareUpdateSetting);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the HardwareUpdateSetting_Detail EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToHardwareUpdateSetting_Detail(HardwareUpdateSetting_Detail hardwareUpdateSetting_Detail)
        {
            base.AddObject("HardwareUpdateSetting_Detail", hardwareUpdateSetting_Detail);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the HardwareUpdateSetting_Detail_History EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToHardwareUpdateSetting_Detail_History(HardwareUpdateSetting_Detail_History hardwareUpdateSetting_Detail_History)
        {
            base.AddObject("HardwareUpdateSetting_Detail_History", hardwareUpdateSetting_Detail_History);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the ClockRecordForUnsuccessfuls EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToClockRecordForUnsuccessfuls(ClockRecordForUnsuccessful clockRecordForUnsuccessful)
        {
            base.AddObject("ClockRecordForUnsuccessfuls", clockRecordForUnsuccessful);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the VirtualHardwareMaps EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToVirtualHardwareMaps(VirtualHardwareMap virtualHardwareMap)
        {
            base.AddObject("VirtualHardwareMaps", virtualHardwareMap);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the OfficialHolidays EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToOfficialHolidays(OfficialHoliday officialHoliday)
        {
            base.AddObject("OfficialHolidays", officialHoliday);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the MultiServiceSettings EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMultiServiceSettings(MultiServiceSetting multiServiceSetting)
        {
            base.AddObject("MultiServiceSettings", multiServiceSetting);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Users EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToUsers(User user)
        {
            base.AddObject("Users", user);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the PersonItems EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToPersonItems(PersonItem personItem)
        {
            base.AddObject("PersonItems", personItem);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the SendValidCardClockGroups EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSendValidCardClockGroups(SendValidCardClockGroup sendValidCardClockGroup)
        {
            base.AddObject("SendValidCardClockGroups", sendValidCardClockGroup);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the SendValidCardSendingSchedules EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSendValidCardSendingSchedules(SendValidCardSendingSchedule sendValidCardSendingSchedule)
        {
            base.AddObject("SendValidCardSendingSchedules", sendValidCardSendingSchedule);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the SendValidCardPeopleFilters EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSendValidCardPeopleFilters(SendValidCardPeopleFilter sendValidCardPeopleFilter)
        {
            base.AddObject("SendValidCardPeopleFilters", sendValidCardPeopleFilter);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the EClockDumpingTemps EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToEClockDumpingTemps(EClockDumpingTemp eClockDumpingTemp)
        {
            base.AddObject("EClockDumpingTemps", eClockDumpingTemp);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the WebApiConfigs EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToWebApiConfigs(WebApiConfig webApiConfig)
        {
            base.AddObject("WebApiConfigs", webApiConfig);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the HardwareCommands EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToHardwareCommands(HardwareCommand hardwareCommand)
        {
            base.AddObject("HardwareCommands", hardwareCommand);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the SmsConfigs EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSmsConfigs(SmsConfig smsConfig)
        {
            base.AddObject("SmsConfigs", smsConfig);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the SendSmsHistories EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSendSmsHistories(SendSmsHistory sendSmsHistory)
        {
            base.AddObject("SendSmsHistories", sendSmsHistory);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the HardwareUpdatePlatforms EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToHardwareUpdatePlatforms(HardwareUpdatePlatform hardwareUpdatePlatform)
        {
            base.AddObject("HardwareUpdatePlatforms", hardwareUpdatePlatform);
        }

        #endregion
    }
}
#pragma warning restore 1591
