using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Metadata.Edm;
using System.Xml.Serialization;
using System.Runtime.Serialization;

[assembly: EdmSchemaAttribute()]
namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="HardwareUpdateSetting_Detail_History")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class HardwareUpdateSetting_Detail_History : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new HardwareUpdateSetting_Detail_History object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        public static HardwareUpdateSetting_Detail_History CreateHardwareUpdateSetting_Detail_History(global::System.Int32 id)
        {
            HardwareUpdateSetting_Detail_History hardwareUpdateSetting_Detail_History = new HardwareUpdateSetting_Detail_History();
            hardwareUpdateSetting_Detail_History.Id = id;
            return hardwareUpdateSetting_Detail_History;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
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
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;
        private global::System.Nullable<global::System.Int32> _UsedFirmwareVersion;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> UsedFirmwareVersion
        {
            get
            {
                return _UsedFirmwareVersion;
            }
            set
            {
                ReportPropertyChanging("UsedFirmwareVersion");
                _UsedFirmwareVersion = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UsedFirmwareVersion");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> HardwareUpdateSetting_Id
        {
            get
            {
                return _HardwareUpdateSetting_Id;
            }
            set
            {
                ReportPropertyChanging("HardwareUpdateSetting_Id");
                _HardwareUpdateSetting_Id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareUpdateSetting_Id");
            }
        }
        private global::System.Nullable<global::System.Int32> _HardwareUpdateSetting_Id;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> HardwareId
        {
            get
            {
                return _HardwareId;
            }
            set
            {
                ReportPropertyChanging("HardwareId");
                _HardwareId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareId");
            }
        }
        private global::System.Nullable<global::System.Int32> _HardwareId;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> LastUpdateDateTime
        {
            get
            {
                return _LastUpdateDateTime;
            }
            set
            {
                ReportPropertyChanging("LastUpdateDateTime");
                _LastUpdateDateTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastUpdateDateTime");
            }
        }
        private global::System.Nullable<global::System.DateTime> _LastUpdateDateTime;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> Status
        {
            get
            {
                return _Status;
            }
            set
            {
                ReportPropertyChanging("Status");
                _Status = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Status");
            }
        }
        private global::System.Nullable<global::System.Boolean> _Status;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> HardwareUpdateSettingDetail_Id
        {
            get
            {
                return _HardwareUpdateSettingDetail_Id;
            }
            set
            {
                ReportPropertyChanging("HardwareUpdateSettingDetail_Id");
                _HardwareUpdateSettingDetail_Id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareUpdateSettingDetail_Id");
            }
        }
        private global::System.Nullable<global::System.Int32> _HardwareUpdateSettingDetail_Id;

        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="HardwareUpdateType")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class HardwareUpdateType : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new HardwareUpdateType object.
        /// </summary>
        /// <param name="hardwareTypeId">Initial value of the HardwareTypeId property.</param>
        /// <param name="hardwareTypesName">Initial value of the HardwareTypesName property.</param>
        /// <param name="isActive">Initial value of the IsActive property.</param>
        /// <param name="hasMultipleFiles">Initial value of the HasMultipleFiles property.</param>
        /// <param name="folderName">Initial value of the FolderName property.</param>
        /// <param name="serialStartWith">Initial value of the SerialStartWith property.</param>
        public static HardwareUpdateType CreateHardwareUpdateType(global::System.Int32 hardwareTypeId, global::System.String hardwareTypesName, global::System.Boolean isActive, global::System.Boolean hasMultipleFiles, global::System.String folderName, global::System.String serialStartWith)
        {
            HardwareUpdateType hardwareUpdateType = new HardwareUpdateType();
            hardwareUpdateType.HardwareTypeId = hardwareTypeId;
            hardwareUpdateType.HardwareTypesName = hardwareTypesName;
            hardwareUpdateType.IsActive = isActive;
            hardwareUpdateType.HasMultipleFiles = hasMultipleFiles;
            hardwareUpdateType.FolderName = folderName;
            hardwareUpdateType.SerialStartWith = serialStartWith;
            return hardwareUpdateType;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 HardwareTypeId
        {
            get
            {
                return _HardwareTypeId;
            }
            set
            {
                if (_HardwareTypeId != value)
                {
                    ReportPropertyChanging("HardwareTypeId");
                    _HardwareTypeId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("HardwareTypeId");
                }
            }
        }
        private global::System.Int32 _HardwareTypeId;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String HardwareTypesName
        {
            get
            {
                return _HardwareTypesName;
            }
            set
            {
                ReportPropertyChanging("HardwareTypesName");
                _HardwareTypesName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("HardwareTypesName");
            }
        }
        private global::System.String _HardwareTypesName;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsActive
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
        private global::System.Boolean _IsActive;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean HasMultipleFiles
        {
            get
            {
                return _HasMultipleFiles;
            }
            set
            {
                ReportPropertyChanging("HasMultipleFiles");
                _HasMultipleFiles = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HasMultipleFiles");
            }
        }
        private global::System.Boolean _HasMultipleFiles;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String FolderName
        {
            get
            {
                return _FolderName;
            }
            set
            {
                ReportPropertyChanging("FolderName");
                _FolderName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FolderName");
            }
        }
        private global::System.String _FolderName;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String SerialStartWith
        {
            get
            {
                return _SerialStartWith;
            }
            set
            {
                ReportPropertyChanging("SerialStartWith");
                _SerialStartWith = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SerialStartWith");
            }
        }
        private global::System.String _SerialStartWith;

        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="IOApprovedlist")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class IOApprovedlist : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new IOApprovedlist object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="cardNumber">Initial value of the CardNumber property.</param>
        public static IOApprovedlist CreateIOApprovedlist(global::System.Int64 id, global::System.String cardNumber)
        {
            IOApprovedlist iOApprovedlist = new IOApprovedlist();
            iOApprovedlist.Id = id;
            iOApprovedlist.CardNumber = cardNumber;
            return iOApprovedlist;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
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
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int64 _Id;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String CardNumber
        {
            get
            {
                return _CardNumber;
            }
            set
            {
                ReportPropertyChanging("CardNumber");
                _CardNumber = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("CardNumber");
            }
        }
        private global::System.String _CardNumber;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PerNo
        {
            get
            {
                return _PerNo;
            }
            set
            {
                ReportPropertyChanging("PerNo");
                _PerNo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PerNo");
            }
        }
        private global::System.String _PerNo;

        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="LogHistory")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class LogHistory : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new LogHistory object.
        /// </summary>
        /// <param name="logId">Initial value of the LogId property.</param>
        /// <param name="logDateTime">Initial value of the LogDateTime property.</param>
        /// <param name="userId">Initial value of the UserId property.</param>
        /// <param name="logDescription">Initial value of the LogDescription property.</param>
        public static LogHistory CreateLogHistory(global::System.Int64 logId, global::System.DateTime logDateTime, global::System.Int32 userId, global::System.String logDescription)
        {
            LogHistory logHistory = new LogHistory();
            logHistory.LogId = logId;
            logHistory.LogDateTime = logDateTime;
            logHistory.UserId = userId;
            logHistory.LogDescription = logDescription;
            return logHistory;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 LogId
        {
            get
            {
                return _LogId;
            }
            set
            {
                if (_LogId != value)
                {
                    ReportPropertyChanging("LogId");
                    _LogId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("LogId");
                }
            }
        }
        private global::System.Int64 _LogId;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime LogDateTime
        {
            get
            {
                return _LogDateTime;
            }
            set
            {
                ReportPropertyChanging("LogDateTime");
                _LogDateTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LogDateTime");
            }
        }
        private global::System.DateTime _LogDateTime;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                ReportPropertyChanging("UserId");
                _UserId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserId");
            }
        }
        private global::System.Int32 _UserId;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String LogDescription
        {
            get
            {
                return _LogDescription;
            }
            set
            {
                ReportPropertyChanging("LogDescription");
                _LogDescription = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("LogDescription");
            }
        }
        private global::System.String _LogDescription;

        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="MultiServiceSetting")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class MultiServiceSetting : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new MultiServiceSetting object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="serviceName">Initial value of the ServiceName property.</param>
        /// <param name="aliasName">Initial value of the AliasName property.</param>
        /// <param name="port">Initial value of the Port property.</param>
        /// <param name="ipAddress">Initial value of the IpAddress property.</param>
        /// <param name="isActive">Initial value of the IsActive property.</param>
        /// <param name="dBConnectionString">Initial value of the DBConnectionString property.</param>
        /// <param name="clockPushDatas">Initial value of the ClockPushDatas property.</param>
        /// <param name="isServiceValidIp">Initial value of the IsServiceValidIp property.</param>
        /// <param name="status">Initial value of the Status property.</param>
        public static MultiServiceSetting CreateMultiServiceSetting(global::System.Int32 id, global::System.String serviceName, global::System.String aliasName, global::System.Int32 port, global::System.String ipAddress, global::System.Boolean isActive, global::System.String dBConnectionString, global::System.String clockPushDatas, global::System.Boolean isServiceValidIp, global::System.String status)
        {
            MultiServiceSetting multiServiceSetting = new MultiServiceSetting();
            multiServiceSetting.Id = id;
            multiServiceSetting.ServiceName = serviceName;
            multiServiceSetting.AliasName = aliasName;
            multiServiceSetting.Port = port;
            multiServiceSetting.IpAddress = ipAddress;
            multiServiceSetting.IsActive = isActive;
            multiServiceSetting.DBConnectionString = dBConnectionString;
            multiServiceSetting.ClockPushDatas = clockPushDatas;
            multiServiceSetting.IsServiceValidIp = isServiceValidIp;
            multiServiceSetting.Status = status;
            return multiServiceSetting;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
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
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ServiceName
        {
            get
            {
                return _ServiceName;
            }
            set
            {
                ReportPropertyChanging("ServiceName");
                _ServiceName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ServiceName");
            }
        }
        private global::System.String _ServiceName;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String AliasName
        {
            get
            {
                return _AliasName;
            }
            set
            {
                ReportPropertyChanging("AliasName");
                _AliasName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("AliasName");
            }
        }
        private global::System.String _AliasName;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Port
        {
            get
            {
                return _Port;
            }
            set
            {
                ReportPropertyChanging("Port");
                _Port = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Port");
            }
        }
        private global::System.Int32 _Port;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String IpAddress
        {
            get
            {
                return _IpAddress;
            }
            set
            {
                ReportPropertyChanging("IpAddress");
                _IpAddress = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("IpAddress");
            }
        }
        private global::System.String _IpAddress;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsActive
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
        private global::System.Boolean _IsActive;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String DBConnectionString
        {
            get
            {
                return _DBConnectionString;
            }
            set
            {
                ReportPropertyChanging("DBConnectionString");
                _DBConnectionString = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DBConnectionString");
            }
        }
        private global::System.String _DBConnectionString;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ClockPushDatas
        {
            get
            {
                return _ClockPushDatas;
            }
            set
            {
                ReportPropertyChanging("ClockPushDatas");
                _ClockPushDatas = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ClockPushDatas");
            }
        }
        private global::System.String _ClockPushDatas;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsServiceValidIp
        {
            get
            {
                return _IsServiceValidIp;
            }
            set
            {
                ReportPropertyChanging("IsServiceValidIp");
                _IsServiceValidIp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsServiceValidIp");
            }
        }
        private global::System.Boolean _IsServiceValidIp;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Status
        {
            get
            {
                return _Status;
            }
            set
            {
                ReportPropertyChanging("Status");
                _Status = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Status");
            }
        }
        private global::System.String _Status;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> PersisUpdate
        {
            get
            {
                return _PersisUpdate;
            }
            set
            {
                ReportPropertyChanging("PersisUpdate");
                _PersisUpdate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PersisUpdate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _PersisUpdate;

        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="OfficialHoliday")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class OfficialHoliday : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new OfficialHoliday object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="addedManual">Initial value of the AddedManual property.</param>
        public static OfficialHoliday CreateOfficialHoliday(global::System.Int32 id, global::System.String description, global::System.Boolean addedManual)
        {
            OfficialHoliday officialHoliday = new OfficialHoliday();
            officialHoliday.Id = id;
            officialHoliday.Description = description;
            officialHoliday.AddedManual = addedManual;
            return officialHoliday;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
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
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> Date
        {
            get
            {
                return _Date;
            }
            set
            {
                ReportPropertyChanging("Date");
                _Date = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Date");
            }
        }
        private global::System.Nullable<global::System.DateTime> _Date;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean AddedManual
        {
            get
            {
                return _AddedManual;
            }
            set
            {
                ReportPropertyChanging("AddedManual");
                _AddedManual = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AddedManual");
            }
        }
        private global::System.Boolean _AddedManual;

        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="PersonItem")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class PersonItem : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new PersonItem object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="personCode">Initial value of the PersonCode property.</param>
        /// <param name="firstName">Initial value of the FirstName property.</param>
        /// <param name="lastName">Initial value of the LastName property.</param>
        /// <param name="section">Initial value of the Section property.</param>
        /// <param name="smsPermission">Initial value of the SmsPermission property.</param>
        /// <param name="parentMobile1">Initial value of the ParentMobile1 property.</param>
        /// <param name="parentMobile2">Initial value of the ParentMobile2 property.</param>
        /// <param name="parentMobile3">Initial value of the ParentMobile3 property.</param>
        /// <param name="hasOutputToOtherSystems">Initial value of the HasOutputToOtherSystems property.</param>
        /// <param name="hasRelayPermission">Initial value of the HasRelayPermission property.</param>
        public static PersonItem CreatePersonItem(global::System.Int32 id, global::System.Int64 personCode, global::System.String firstName, global::System.String lastName, global::System.String section, global::System.Boolean smsPermission, global::System.String parentMobile1, global::System.String parentMobile2, global::System.String parentMobile3, global::System.Boolean hasOutputToOtherSystems, global::System.Boolean hasRelayPermission)
        {
            PersonItem personItem = new PersonItem();
            personItem.Id = id;
            personItem.PersonCode = personCode;
            personItem.FirstName = firstName;
            personItem.LastName = lastName;
            personItem.Section = section;
            personItem.SmsPermission = smsPermission;
            personItem.ParentMobile1 = parentMobile1;
            personItem.ParentMobile2 = parentMobile2;
            personItem.ParentMobile3 = parentMobile3;
            personItem.HasOutputToOtherSystems = hasOutputToOtherSystems;
            personItem.HasRelayPermission = hasRelayPermission;
            return personItem;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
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
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 PersonCode
        {
            get
            {
                return _PersonCode;
            }
            set
            {
                ReportPropertyChanging("PersonCode");
                _PersonCode = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PersonCode");
            }
        }
        private global::System.Int64 _PersonCode;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String FirstName
        {
            get
            {
                return _FirstName;
            }
            set
            {
                ReportPropertyChanging("FirstName");
                _FirstName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FirstName");
            }
        }
        private global::System.String _FirstName;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String LastName
        {
            get
            {
                return _LastName;
            }
            set
            {
                ReportPropertyChanging("LastName");
                _LastName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("LastName");
            }
        }
        private global::System.String _LastName;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] PersonImage
        {
            get
            {
                return StructuralObject.GetValidValue(_PersonImage);
            }
            set
            {
                ReportPropertyChanging("PersonImage");
                _PersonImage = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PersonImage");
            }
        }
        private global::System.Byte[] _PersonImage;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Section
        {
            get
            {
                return _Section;
            }
            set
            {
                ReportPropertyChanging("Section");
                _Section = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Section");
            }
        }
        private global::System.String _Section;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean SmsPermission
        {
            get
            {
                return _SmsPermission;
            }
            set
            {
                ReportPropertyChanging("SmsPermission");
                _SmsPermission = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SmsPermission");
            }
        }
        private global::System.Boolean _SmsPermission;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ParentMobile1
        {
            get
            {
                return _ParentMobile1;
            }
            set
            {
                ReportPropertyChanging("ParentMobile1");
                _ParentMobile1 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ParentMobile1");
            }
        }
        private global::System.String _ParentMobile1;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ParentMobile2
        {
            get
            {
                return _ParentMobile2;
            }
            set
            {
                ReportPropertyChanging("ParentMobile2");
                _ParentMobile2 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ParentMobile2");
            }
        }
        private global::System.String _ParentMobile2;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ParentMobile3
        {
            get
            {
                return _ParentMobile3;
            }
            set
            {
                ReportPropertyChanging("ParentMobile3");
                _ParentMobile3 = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ParentMobile3");
            }
        }
        private global::System.String _ParentMobile3;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean HasOutputToOtherSystems
        {
            get
            {
                return _HasOutputToOtherSystems;
            }
            set
            {
                ReportPropertyChanging("HasOutputToOtherSystems");
                _HasOutputToOtherSystems = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HasOutputToOtherSystems");
            }
        }
        private global::System.Boolean _HasOutputToOtherSystems;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean HasRelayPermission
        {
            get
            {
                return _HasRelayPermission;
            }
            set
            {
                ReportPropertyChanging("HasRelayPermission");
                _HasRelayPermission = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HasRelayPermission");
            }
        }
        private global::System.Boolean _HasRelayPermission;

        #endregion

    }

    #endregion

    
}
