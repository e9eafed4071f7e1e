namespace BRIRARIA.DataAccessLayer.Hardware
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WinKart")]
	public class WinKart
	{
		
		private int _winKartId;

		private int _hardwareGroupId;
		
		private string _serverName;
		
		private int _loginType;
		
		private string _login;
		
		private string _password;
		
		private string _dbName;
		
		private IntelligentIOStateProcessing _intelligentIOStateProcessing;
		
		private bool _isActive;
		
		private EntityRef<HardwareGroup> _hardwareGroup;

        private bool _isActiveFiltering;

        private bool _isActiveIOApproved;

        private int _lastWinkartDatabaseSyncYear;

        private bool _spNeedsUpdate;
		
		public WinKart()
		{
			this._hardwareGroup = default(EntityRef<HardwareGroup>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_winKartId", DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int WinKartId
		{
			get
			{
				return this._winKartId;
			}
			set
			{
				if ((this._winKartId != value))
				{
					this._winKartId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hardwareGroupId", DbType="Int NOT NULL")]
		public int HardwareGroupId
		{
			get
			{
				return this._hardwareGroupId;
			}
			set
			{
				if ((this._hardwareGroupId != value))
				{
					if (this._hardwareGroup.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this._hardwareGroupId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_serverName", DbType="nvarchar(100) NOT NULL")]
		public string ServerName
		{
			get
			{
				return this._serverName;
			}
			set
			{
				if ((this._serverName != value))
				{
					this._serverName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_loginType", DbType="Int NOT NULL")]
		public int LoginType
		{
			get
			{
				return this._loginType;
			}
			set
			{
				if ((this._loginType != value))
				{
					this._loginType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_login", DbType="nvarchar(100) NOT NULL")]
		public string Login
		{
			get
			{
				return this._login;
			}
			set
			{
				if ((this._login != value))
				{
					this._login = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_password", DbType="nvarchar(100) NOT NULL")]
		public string Password
		{
			get
			{
				return this._password;
			}
			set
			{
				if ((this._password != value))
				{
					this._password = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dbName", DbType="nvarchar(100) NOT NULL")]
		public string DatabaseName
		{
			get
			{
				return this._dbName;
			}
			set
			{
				if ((this._dbName != value))
				{
					this._dbName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intelligentIOStateProcessing", DbType="Int NOT NULL")]
		public IntelligentIOStateProcessing IntelligentIOStateProcessing
		{
			get
			{
				return this._intelligentIOStateProcessing;
			}
			set
			{
				if ((this._intelligentIOStateProcessing != value))
				{
					this._intelligentIOStateProcessing = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isActive", DbType="Int NOT NULL")]
		public bool IsActive
		{
			get
			{
				return this._isActive;
			}
			set
			{
				if ((this._isActive != value))
				{
					this._isActive = value;
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isActiveFiltering", DbType="bit NOT NULL")]
        public bool IsActiveFiltering
        {
            get
            {
                return this._isActiveFiltering;
            }
            set
            {
                if ((this._isActiveFiltering != value))
                {
                    this._isActiveFiltering = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_isActiveIOApproved", DbType = "bit NOT NULL")]
        public bool IsActiveIOApproved
        {
            get
            {
                return this._isActiveIOApproved;
            }
            set
            {
                this._isActiveIOApproved = value;
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_lastWinkartDatabaseSyncYear", DbType = "Int NOT NULL")]
        public int LastWinkartDatabaseSyncYear
        {
            get
            {
                return this._lastWinkartDatabaseSyncYear;
            }
            set
            {
                this._lastWinkartDatabaseSyncYear = value;
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_spNeedsUpdate", DbType = "Bit NOT NULL")]
        public bool SpNeedsUpdate
        {
            get
            {
                return this._spNeedsUpdate;
            }
            set
            {
                this._spNeedsUpdate = value;
            }
        }

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="HardwareGroup_WinKart", Storage="_hardwareGroup", ThisKey="HardwareGroupId", OtherKey="HardwareGroupId", IsForeignKey=true)]
		public HardwareGroup HardwareGroup
		{
			get
			{
				HardwareGroup h = this._hardwareGroup.Entity;

				return h;
			}

			set
			{
				HardwareGroup h = this._hardwareGroup.Entity;
				if ((h != value) || (this._hardwareGroup.HasLoadedOrAssignedValue == false))
				{
					if ((h != null))
					{
						this._hardwareGroup.Entity = null;
						h.WinKarts.Remove(this);
					}
					this._hardwareGroup.Entity = value;
					if ((value != null))
					{
						value.WinKarts.Add(this);
						this._hardwareGroupId = value.HardwareGroupId;
					}
					else
					{
						this._hardwareGroupId = default(int);
					}
				}
			}
		}
    }
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ServiceExportApplication")]
	public class ServiceExportApplication
	{
		
		private int _applicationId;
		
		private string _applicationName;
		
		private BrirariaClocks.DateType _dateType;
		
		private bool _startDateTimeIsActive;
		
		private System.Nullable<System.DateTime> _startDateTime;
		
		private string _login;
		
		private string _password;
		
		private bool _isActive;
		
		private EntitySet<ServiceExportApplicationHardware> _applicationHardwares;
		
		public ServiceExportApplication()
		{
			this._applicationHardwares = new EntitySet<ServiceExportApplicationHardware>();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_applicationId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ApplicationId
		{
			get
			{
				return this._applicationId;
			}
			set
			{
				if ((this._applicationId != value))
				{
					this._applicationId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_applicationName", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string ApplicationName
		{
			get
			{
				return this._applicationName;
			}
			set
			{
				if ((this._applicationName != value))
				{
					this._applicationName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dateType", DbType="Int NOT NULL")]
		public BrirariaClocks.DateType DateType
		{
			get
			{
				return this._dateType;
			}
			set
			{
				if ((this._dateType != value))
				{
					this._dateType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_startDateTimeIsActive", DbType="Int NOT NULL")]
		public bool StartDateTimeIsActive
		{
			get
			{
				return this._startDateTimeIsActive;
			}
			set
			{
				if ((this._startDateTimeIsActive != value))
				{
					this._startDateTimeIsActive = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_startDateTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> StartDateTime
		{
			get
			{
				return this._startDateTime;
			}
			set
			{
				if ((this._startDateTime != value))
				{
					this._startDateTime = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_login", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Login
		{
			get
			{
				return this._login;
			}
			set
			{
				if ((this._login != value))
				{
					this._login = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_password", DbType="NVarChar(100)")]
		public string Password
		{
			get
			{
				return this._password;
			}
			set
			{
				if ((this._password != value))
				{
					this._password = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isActive", DbType="Int NOT NULL")]
		public bool IsActive
		{
			get
			{
				return this._isActive;
			}
			set
			{
				if ((this._isActive != value))
				{
					this._isActive = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceExportApplication_ServiceExportApplicationHardware", Storage="_applicationHardwares", ThisKey="ApplicationId", OtherKey="ApplicationId")]
		public EntitySet<ServiceExportApplicationHardware> ApplicationHardwares
		{
			get
			{
				return this._applicationHardwares;
			}
			set
			{
				this._applicationHardwares.Assign(value);
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ServiceExportApplicationHardware")]
	public class ServiceExportApplicationHardware
	{
		
		private int _applicationId;
		
		private int _hardwareId;
		
		private EntityRef<ServiceExportApplication> _application;
		
		public ServiceExportApplicationHardware()
		{
			this._application = default(EntityRef<ServiceExportApplication>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_applicationId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ApplicationId
		{
			get
			{
				return this._applicationId;
			}
			set
			{
				if ((this._applicationId != value))
				{
					if (this._application.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this._applicationId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hardwareId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int HardwareId
		{
			get
			{
				return this._hardwareId;
			}
			set
			{
				if ((this._hardwareId != value))
				{
					this._hardwareId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ServiceExportApplication_ServiceExportApplicationHardware", Storage="_application", ThisKey="ApplicationId", OtherKey="ApplicationId", IsForeignKey=true)]
		public ServiceExportApplication Application
		{
			get
			{
				return this._application.Entity;
			}
			set
			{
				ServiceExportApplication previousValue = this._application.Entity;
				if (((previousValue != value) 
							|| (this._application.HasLoadedOrAssignedValue == false)))
				{
					if ((previousValue != null))
					{
						this._application.Entity = null;
						previousValue.ApplicationHardwares.Remove(this);
					}
					this._application.Entity = value;
					if ((value != null))
					{
						value.ApplicationHardwares.Add(this);
						this._applicationId = value.ApplicationId;
					}
					else
					{
						this._applicationId = default(int);
					}
				}
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.User")]
	public class User
	{
        /// <summary>
        /// Can manage users
        /// </summary>
        public const int ServiceManageUsers = 1;

        /// <summary>
        /// Can change or view the service setting
        /// </summary>
        public const int ServiceManageApplicationSettings = 2;

        /// <summary>
        /// Can manage Hardwares
        /// </summary>
        public const int ServiceManageHardwares = 4;

        /// <summary>
        /// Can Synchronisize Hardware Times
        /// </summary>
        public const int ServiceChangeHardwaresDateTime = 8;

        /// <summary>
        /// Can Manage Database Export
        /// </summary>
        public const int ServiceManageDBExport = 16;

        /// <summary>
        /// Can Manage Winkart Export
        /// </summary>
        public const int ServiceManageWinKartExport = 32;

        /// <summary>
        /// Can Manage Application Export
        /// </summary>
        public const int ServiceManageApplicationExport = 64;

        /// <summary>
        /// Can Start / Stop Service
        /// </summary>
        public const int ServiceStartAndStop = 128;

        /// <summary>
        /// Can able to active / deactive clocks
        /// </summary>
        public const int AllowActiveAndDeactiveClock = 256;

        /// <summary>
        /// Can able to add clock
        /// </summary>
        public const int AllowAddClock = 512;

        /// <summary>
        /// Can able to edit clock
        /// </summary>
        public const int AllowEditClock = 1024;

        /// <summary>
        /// Can able to remove clock
        /// </summary>
        public const int AllowRemoveClock = 2048;

        /// <summary>
        /// Can Manage Ets Export
        /// </summary>
        public const int ServiceManageETSExport = 4096;

        /// <summary>
        /// If has table dump permission then user can view or print table dump.
        /// </summary>
        public const int HasTableDumpPermission = 8192;

        /// <summary>
        /// Allow to display Io's date and time
        /// </summary>
        public const int AllowDisplayIODateAndTime = 16384;

        /// <summary>
        /// Allow to display Io status (یورود یا خروج)
        /// </summary>
        public const int AllowDisplayIOStatus = 32768;

        /// <summary>
        /// Allow to display Io Full Name
        /// </summary>
        public const int AllowDisplayIOFullName = 65536;

        /// <summary>
        /// Allow to display device Name
        /// </summary>
        public const int AllowDisplayDeviceName = 131072;

        /// <summary>
        /// Allow to display person id.
        /// </summary>
        public const int AllowDisplayPersonId = 262144;

        /// <summary>
        /// Allow to display card number.
        /// </summary>
        public const int AllowDisplayCardNumber = 524288;

        /// <summary>
        /// Allow to diplay person image.
        /// </summary>
        public const int AllowDisplayPersonImage = 1048576;

        /// <summary>
        /// Allow to diplay Io image.
        /// </summary>
        public const int AllowDisplayIOImage = 2097152;

        /// <summary>
        /// Can Manage Chargon Web Api Export
        /// </summary>
		public const int ServiceManageChargonWebApiExport = 4194304;
		
		private int _userId;
		
		private string _userName;
		
		private string _userPass;
		
		private UserType _userType;
		
		private int _userServicePerms;
		
		private System.DateTime _lastLoginDateTime;
		
		private bool _isActive;

        private int _multiServiceSettingId;

        private string _managerLastVersion;

		private EntitySet<UserHardware> _userHardwares;
		
		public User()
		{
			this._userHardwares = new EntitySet<UserHardware>();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userId", DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int UserId
		{
			get
			{
				return this._userId;
			}
			set
			{
				if ((this._userId != value))
				{
					this._userId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userName", DbType="nvarchar(100) NOT NULL")]
		public string UserName
		{
			get
			{
				return this._userName;
			}
			set
			{
				if ((this._userName != value))
				{
					this._userName = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userPass", DbType="nvarchar(100) NOT NULL")]
		public string UserPass
		{
			get
			{
				return this._userPass;
			}
			set
			{
				if ((this._userPass != value))
				{
					this._userPass = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userType", DbType="Int NOT NULL")]
		public UserType UserType
		{
			get
			{
				return this._userType;
			}
			set
			{
				if ((this._userType != value))
				{
					this._userType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userServicePerms", DbType="Int NOT NULL")]
		public int UserServicePerms
		{
			get
			{
				return this._userServicePerms;
			}
			set
			{
				if ((this._userServicePerms != value))
				{
					this._userServicePerms = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_lastLoginDateTime", DbType="DateTime NOT NULL")]
		public System.DateTime LastLoginDateTime
		{
			get
			{
				return this._lastLoginDateTime;
			}
			set
			{
				if ((this._lastLoginDateTime != value))
				{
					this._lastLoginDateTime = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isActive", DbType="Int NOT NULL")]
		public bool IsActive
		{
			get
			{
				return this._isActive;
			}
			set
			{
				if ((this._isActive != value))
				{
					this._isActive = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_UserHardware", Storage="_userHardwares", ThisKey="UserId", OtherKey="UserId")]
		public EntitySet<UserHardware> UserHardwares
		{
			get
			{
				return this._userHardwares;
			}
			set
			{
				this._userHardwares.Assign(value);
			}
		}

        ///<summary>
        ///Load picture on Io display.
        ///</summary>
        public static bool LoadPersonelImageOnIODisplay { get; set; } = true;

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_multiServiceSettingId", DbType="Int NOT NULL defalut 1", CanBeNull=false)]
        public int MultiServiceSettingId
        {
            get
            {
                return _multiServiceSettingId;
            }

            set
            {
                if ((_multiServiceSettingId != value)) {
                    _multiServiceSettingId = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_managerLastVersion", DbType="Varchar(15) NOT NULL defalut ''", CanBeNull=false)]
        public string ManagerLastVersion
        {
            get
            {
                return _managerLastVersion;
            }

            set
            {
                if ((_managerLastVersion != value)) {
                    _managerLastVersion = value;
                }
            }
        }

        /// <summary>
        /// Check if a user has permission.
        /// </summary>
        public static bool HasServicePermission(int userServicePerms, params int[] requiredServicePermissions)
        {
            int total = 0;
            for (int i = 0; i < requiredServicePermissions.Length; i++)
            {
                total |= requiredServicePermissions[i];
            }

            return ((userServicePerms & total) == total);
        }
	}
}
