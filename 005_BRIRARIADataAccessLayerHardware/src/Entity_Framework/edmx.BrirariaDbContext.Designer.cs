namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework {
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    [System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="User")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class User : EntityObject
    {
        public static User CreateUser(int userId, string userName, int userType, int userServicePerms, global::System.DateTime lastLoginDateTime, int isActive, int multiServiceSettingId, string userPass, string managerLastVersion)
        {
            User user = new User();
            user.UserId = userId;
            user.UserName = userName;
            user.UserType = userType;
            user.UserServicePerms = userServicePerms;
            user.LastLoginDateTime = lastLoginDateTime;
            user.IsActive = isActive;
            user.MultiServiceSettingId = multiServiceSettingId;
            user.UserPass = userPass;
            user.ManagerLastVersion = managerLastVersion;
            return user;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                if (_UserId != value)
                {
                    ReportPropertyChanging("UserId");
                    _UserId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("UserId");
                }
            }
        }
        private int _UserId;
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                ReportPropertyChanging("UserName");
                _UserName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("UserName");
            }
        }
        private string _UserName;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int UserType
        {
            get
            {
                return _UserType;
            }
            set
            {
                ReportPropertyChanging("UserType");
                _UserType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserType");
            }
        }
        private int _UserType;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int UserServicePerms
        {
            get
            {
                return _UserServicePerms;
            }
            set
            {
                ReportPropertyChanging("UserServicePerms");
                _UserServicePerms = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserServicePerms");
            }
        }
        private int _UserServicePerms;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime LastLoginDateTime
        {
            get
            {
                return _LastLoginDateTime;
            }
            set
            {
                ReportPropertyChanging("LastLoginDateTime");
                _LastLoginDateTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastLoginDateTime");
            }
        }
        private global::System.DateTime _LastLoginDateTime;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                ReportPropertyChanging("IsActive");
                _IsActive = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsActive");
            }
        }
        private int _IsActive;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int MultiServiceSettingId
        {
            get
            {
                return _MultiServiceSettingId;
            }
            set
            {
                ReportPropertyChanging("MultiServiceSettingId");
                _MultiServiceSettingId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MultiServiceSettingId");
            }
        }
        private int _MultiServiceSettingId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string UserPass
        {
            get
            {
                return _UserPass;
            }
            set
            {
                ReportPropertyChanging("UserPass");
                _UserPass = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("UserPass");
            }
        }
        private string _UserPass;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string ManagerLastVersion
        {
            get
            {
                return _ManagerLastVersion;
            }
            set
            {
                ReportPropertyChanging("ManagerLastVersion");
                _ManagerLastVersion = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ManagerLastVersion");
            }
        }
        private string _ManagerLastVersion;

        #endregion
        #region Navigation Properties
        
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK__UserHardw__UserI__36B12243", "UserHardware")]
        public EntityCollection<UserHardware> UserHardwares
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserHardware>("EOSDBModel.FK__UserHardw__UserI__36B12243", "UserHardware");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserHardware>("EOSDBModel.FK__UserHardw__UserI__36B12243", "UserHardware", value);
                }
            }
        }

        #endregion

    }

    [System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="UserHardware")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class UserHardware : EntityObject
    {
        public static UserHardware CreateUserHardware(int userId, int hardwareId)
        {
            UserHardware userHardware = new UserHardware();
            userHardware.UserId = userId;
            userHardware.HardwareId = hardwareId;
            return userHardware;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                if (_UserId != value)
                {
                    ReportPropertyChanging("UserId");
                    _UserId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("UserId");
                }
            }
        }
        private int _UserId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int HardwareId
        {
            get
            {
                return _HardwareId;
            }
            set
            {
                if (_HardwareId != value)
                {
                    ReportPropertyChanging("HardwareId");
                    _HardwareId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("HardwareId");
                }
            }
        }
        private int _HardwareId;

        #region Navigation Properties
        
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK__UserHardw__UserI__36B12243", "User")]
        public User User
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("EOSDBModel.FK__UserHardw__UserI__36B12243", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("EOSDBModel.FK__UserHardw__UserI__36B12243", "User").Value = value;
            }
        }
        
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("EOSDBModel.FK__UserHardw__UserI__36B12243", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("EOSDBModel.FK__UserHardw__UserI__36B12243", "User", value);
                }
            }
        }

        #endregion

    }

    [System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="VirtualHardwareMap")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class VirtualHardwareMap : EntityObject
    {
        public static VirtualHardwareMap CreateVirtualHardwareMap(int mtID, int etsDeviceId, int winServiceDeviceId)
        {
            VirtualHardwareMap virtualHardwareMap = new VirtualHardwareMap();
            virtualHardwareMap.MtID = mtID;
            virtualHardwareMap.EtsDeviceId = etsDeviceId;
            virtualHardwareMap.WinServiceDeviceId = winServiceDeviceId;
            return virtualHardwareMap;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int MtID
        {
            get
            {
                return _MtID;
            }
            set
            {
                if (_MtID != value)
                {
                    ReportPropertyChanging("MtID");
                    _MtID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("MtID");
                }
            }
        }
        private int _MtID;
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int EtsDeviceId
        {
            get
            {
                return _EtsDeviceId;
            }
            set
            {
                ReportPropertyChanging("EtsDeviceId");
                _EtsDeviceId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EtsDeviceId");
            }
        }
        private int _EtsDeviceId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int WinServiceDeviceId
        {
            get
            {
                return _WinServiceDeviceId;
            }
            set
            {
                ReportPropertyChanging("WinServiceDeviceId");
                _WinServiceDeviceId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WinServiceDeviceId");
            }
        }
        private int _WinServiceDeviceId;

        #endregion

    }

    [System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="vwHardware")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class vwHardware : EntityObject
    {
        public static vwHardware CreatevwHardware(int hardwareId, int hardwareGroupId, string hardwareName, string hardwareSerialNumber, int hardwareType, int protocolType, int address, int hardwareCode, int isActive, int isScheduled, int getIoImagesState, int getIoImagesInIdle, int inOutState, int isCheckRepeatCount, int checkRepeatCountValue, string hardwareGroupName, string firmwareVersion)
        {
            vwHardware vwHardware = new vwHardware();
            vwHardware.HardwareId = hardwareId;
            vwHardware.HardwareGroupId = hardwareGroupId;
            vwHardware.HardwareName = hardwareName;
            vwHardware.HardwareSerialNumber = hardwareSerialNumber;
            vwHardware.HardwareType = hardwareType;
            vwHardware.ProtocolType = protocolType;
            vwHardware.Address = address;
            vwHardware.HardwareCode = hardwareCode;
            vwHardware.IsActive = isActive;
            vwHardware.IsScheduled = isScheduled;
            vwHardware.GetIoImagesState = getIoImagesState;
            vwHardware.GetIoImagesInIdle = getIoImagesInIdle;
            vwHardware.InOutState = inOutState;
            vwHardware.IsCheckRepeatCount = isCheckRepeatCount;
            vwHardware.CheckRepeatCountValue = checkRepeatCountValue;
            vwHardware.HardwareGroupName = hardwareGroupName;
            vwHardware.FirmwareVersion = firmwareVersion;
            return vwHardware;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int HardwareId
        {
            get
            {
                return _HardwareId;
            }
            set
            {
                if (_HardwareId != value)
                {
                    ReportPropertyChanging("HardwareId");
                    _HardwareId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("HardwareId");
                }
            }
        }
        private int _HardwareId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int HardwareGroupId
        {
            get
            {
                return _HardwareGroupId;
            }
            set
            {
                if (_HardwareGroupId != value)
                {
                    ReportPropertyChanging("HardwareGroupId");
                    _HardwareGroupId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("HardwareGroupId");
                }
            }
        }
        private int _HardwareGroupId;
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string HardwareName
        {
            get
            {
                return _HardwareName;
            }
            set
            {
                if (_HardwareName != value)
                {
                    ReportPropertyChanging("HardwareName");
                    _HardwareName = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("HardwareName");
                }
            }
        }
        private string _HardwareName;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string HardwareSerialNumber
        {
            get
            {
                return _HardwareSerialNumber;
            }
            set
            {
                if (_HardwareSerialNumber != value)
                {
                    ReportPropertyChanging("HardwareSerialNumber");
                    _HardwareSerialNumber = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("HardwareSerialNumber");
                }
            }
        }
        private string _HardwareSerialNumber;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int HardwareType
        {
            get
            {
                return _HardwareType;
            }
            set
            {
                if (_HardwareType != value)
                {
                    ReportPropertyChanging("HardwareType");
                    _HardwareType = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("HardwareType");
                }
            }
        }
        private int _HardwareType;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ProtocolType
        {
            get
            {
                return _ProtocolType;
            }
            set
            {
                if (_ProtocolType != value)
                {
                    ReportPropertyChanging("ProtocolType");
                    _ProtocolType = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ProtocolType");
                }
            }
        }
        private int _ProtocolType;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Address
        {
            get
            {
                return _Address;
            }
            set
            {
                if (_Address != value)
                {
                    ReportPropertyChanging("Address");
                    _Address = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Address");
                }
            }
        }
        private int _Address;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int HardwareCode
        {
            get
            {
                return _HardwareCode;
            }
            set
            {
                if (_HardwareCode != value)
                {
                    ReportPropertyChanging("HardwareCode");
                    _HardwareCode = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("HardwareCode");
                }
            }
        }
        private int _HardwareCode;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                if (_IsActive != value)
                {
                    ReportPropertyChanging("IsActive");
                    _IsActive = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IsActive");
                }
            }
        }
        private int _IsActive;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int IsScheduled
        {
            get
            {
                return _IsScheduled;
            }
            set
            {
                if (_IsScheduled != value)
                {
                    ReportPropertyChanging("IsScheduled");
                    _IsScheduled = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IsScheduled");
                }
            }
        }
        private int _IsScheduled;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int GetIoImagesState
        {
            get
            {
                return _GetIoImagesState;
            }
            set
            {
                if (_GetIoImagesState != value)
                {
                    ReportPropertyChanging("GetIoImagesState");
                    _GetIoImagesState = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GetIoImagesState");
                }
            }
        }
        private int _GetIoImagesState;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int GetIoImagesInIdle
        {
            get
            {
                return _GetIoImagesInIdle;
            }
            set
            {
                if (_GetIoImagesInIdle != value)
                {
                    ReportPropertyChanging("GetIoImagesInIdle");
                    _GetIoImagesInIdle = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GetIoImagesInIdle");
                }
            }
        }
        private int _GetIoImagesInIdle;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int InOutState
        {
            get
            {
                return _InOutState;
            }
            set
            {
                if (_InOutState != value)
                {
                    ReportPropertyChanging("InOutState");
                    _InOutState = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("InOutState");
                }
            }
        }
        private int _InOutState;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int IsCheckRepeatCount
        {
            get
            {
                return _IsCheckRepeatCount;
            }
            set
            {
                if (_IsCheckRepeatCount != value)
                {
                    ReportPropertyChanging("IsCheckRepeatCount");
                    _IsCheckRepeatCount = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IsCheckRepeatCount");
                }
            }
        }
        private int _IsCheckRepeatCount;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int CheckRepeatCountValue
        {
            get
            {
                return _CheckRepeatCountValue;
            }
            set
            {
                if (_CheckRepeatCountValue != value)
                {
                    ReportPropertyChanging("CheckRepeatCountValue");
                    _CheckRepeatCountValue = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("CheckRepeatCountValue");
                }
            }
        }
        private int _CheckRepeatCountValue;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string HardwareGroupName
        {
            get
            {
                return _HardwareGroupName;
            }
            set
            {
                if (_HardwareGroupName != value)
                {
                    ReportPropertyChanging("HardwareGroupName");
                    _HardwareGroupName = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("HardwareGroupName");
                }
            }
        }
        private string _HardwareGroupName;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public string FirmwareVersion
        {
            get
            {
                return _FirmwareVersion;
            }
            set
            {
                if (_FirmwareVersion != value)
                {
                    ReportPropertyChanging("FirmwareVersion");
                    _FirmwareVersion = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("FirmwareVersion");
                }
            }
        }
        private string _FirmwareVersion;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string LoginPassword
        {
            get
            {
                return _LoginPassword;
            }
            set
            {
                ReportPropertyChanging("LoginPassword");
                _LoginPassword = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LoginPassword");
            }
        }
        private string _LoginPassword;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> MultiServiceSettingId
        {
            get
            {
                return _MultiServiceSettingId;
            }
            set
            {
                ReportPropertyChanging("MultiServiceSettingId");
                _MultiServiceSettingId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MultiServiceSettingId");
            }
        }
        private Nullable<int> _MultiServiceSettingId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string UpdateSign
        {
            get
            {
                return _UpdateSign;
            }
            set
            {
                ReportPropertyChanging("UpdateSign");
                _UpdateSign = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("UpdateSign");
            }
        }
        private string _UpdateSign;

        #endregion

    }

    [System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="WebApiConfig")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class WebApiConfig : EntityObject
    {
        public static WebApiConfig CreateWebApiConfig(int id, int hardwareGroupId, string tokenUrl, string refreshTokenUrl, string postDataApiUrl, string userName, string password, string scope, string grantType, bool isActive)
        {
            WebApiConfig webApiConfig = new WebApiConfig();
            webApiConfig.Id = id;
            webApiConfig.HardwareGroupId = hardwareGroupId;
            webApiConfig.TokenUrl = tokenUrl;
            webApiConfig.RefreshTokenUrl = refreshTokenUrl;
            webApiConfig.PostDataApiUrl = postDataApiUrl;
            webApiConfig.UserName = userName;
            webApiConfig.Password = password;
            webApiConfig.Scope = scope;
            webApiConfig.GrantType = grantType;
            webApiConfig.IsActive = isActive;
            return webApiConfig;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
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
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int HardwareGroupId
        {
            get
            {
                return _HardwareGroupId;
            }
            set
            {
                ReportPropertyChanging("HardwareGroupId");
                _HardwareGroupId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareGroupId");
            }
        }
        private int _HardwareGroupId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string TokenUrl
        {
            get
            {
                return _TokenUrl;
            }
            set
            {
                ReportPropertyChanging("TokenUrl");
                _TokenUrl = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("TokenUrl");
            }
        }
        private string _TokenUrl;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string RefreshTokenUrl
        {
            get
            {
                return _RefreshTokenUrl;
            }
            set
            {
                ReportPropertyChanging("RefreshTokenUrl");
                _RefreshTokenUrl = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("RefreshTokenUrl");
            }
        }
        private string _RefreshTokenUrl;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string PostDataApiUrl
        {
            get
            {
                return _PostDataApiUrl;
            }
            set
            {
                ReportPropertyChanging("PostDataApiUrl");
                _PostDataApiUrl = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PostDataApiUrl");
            }
        }
        private string _PostDataApiUrl;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                ReportPropertyChanging("UserName");
                _UserName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("UserName");
            }
        }
        private string _UserName;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Password
        {
            get
            {
                return _Password;
            }
            set
            {
                ReportPropertyChanging("Password");
                _Password = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Password");
            }
        }
        private string _Password;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Scope
        {
            get
            {
                return _Scope;
            }
            set
            {
                ReportPropertyChanging("Scope");
                _Scope = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Scope");
            }
        }
        private string _Scope;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string GrantType
        {
            get
            {
                return _GrantType;
            }
            set
            {
                ReportPropertyChanging("GrantType");
                _GrantType = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("GrantType");
            }
        }
        private string _GrantType;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                ReportPropertyChanging("IsActive");
                _IsActive = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsActive");
            }
        }
        private bool _IsActive;

        #endregion

    }
}
