-- Base tables of the service database EOSDB: the 17 tables that EOSDB.CheckDatabaseStructure only
-- alters, and DBUpdates (last). Run this on a new, empty EOSDB before the first EOSDB context is built; the structure check
-- then adds the remaining columns, tables, views and seed rows. Columns and types are those of the
-- LINQ to SQL [Column] attributes; a column the structure check adds has the type, NULL/NOT NULL and
-- default the check gives it.
-- Each table is one batch, and batches are separated by GO lines.

If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'HardwareGroup')
Begin
CREATE TABLE [dbo].[HardwareGroup](
    [HardwareGroupId] [int] IDENTITY(1,1) NOT NULL,
    [HardwareGroupName] [nvarchar](100) NOT NULL,
    [IsVirtual] [bit] NOT NULL CONSTRAINT [DF_HardwareGroup_IsVirtual] DEFAULT ((0)),
    [AutoSetDeviceDateTimeByServer] [bit] NOT NULL CONSTRAINT [DF_HardwareGroup_AutoSetDeviceDateTimeByServer] DEFAULT ((1)),
    [IsForHardware] [bit] NOT NULL CONSTRAINT [DF_HardwareGroup_IsForHardware] DEFAULT ((1)),
    [DonotCheckForRepeatRecords] [bit] NOT NULL CONSTRAINT [DF_HardwareGroup_DonotCheckForRepeatRecords] DEFAULT ((0)),
    CONSTRAINT [PK_HardwareGroup] PRIMARY KEY CLUSTERED ([HardwareGroupId] ASC)
) ON [PRIMARY]
End
GO

If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'Hardware')
Begin
CREATE TABLE [dbo].[Hardware](
    [HardwareId] [int] IDENTITY(1,1) NOT NULL,
    [HardwareGroupId] [int] NOT NULL,
    [ExportSource] [int] NOT NULL CONSTRAINT [DF_Hardware_ExportSource] DEFAULT ((15)),
    [HardwareName] [nvarchar](100) NOT NULL,
    [HardwareSerialNumber] [varchar](20) NOT NULL,
    [LoginPassword] [varchar](50) NULL,
    [LastDeleteRecordDateTime] [datetime] NULL,
    [HardwareType] [int] NOT NULL,
    [ProtocolType] [int] NOT NULL,
    [Address] [int] NOT NULL,
    [HardwareCode] [int] NOT NULL,
    [IsActive] [int] NOT NULL,
    [IsScheduled] [int] NOT NULL,
    [GetIoImagesState] [int] NOT NULL CONSTRAINT [DF_Hardware_GetIoImagesState] DEFAULT ((0)),
    [GetIoImagesInIdle] [int] NOT NULL CONSTRAINT [DF_Hardware_GetIoImagesInIdle] DEFAULT ((0)),
    [InOutState] [int] NOT NULL CONSTRAINT [DF_Hardware_InOutState] DEFAULT ((3)),
    [IsCheckRepeatCount] [int] NOT NULL CONSTRAINT [DF_Hardware_IsCheckRepeatCount] DEFAULT ((0)),
    [IsInPcCheckMode] [bit] NOT NULL CONSTRAINT [DF_Hardware_IsInPcCheckMode] DEFAULT ((0)),
    [PcCheckFailMessage] [nvarchar](50) NOT NULL CONSTRAINT [DF_Hardware_PcCheckFailMessage] DEFAULT (''),
    [SoftwareIOControl] [bit] NOT NULL CONSTRAINT [DF_Hardware_SoftwareIOControl] DEFAULT ((0)),
    [CheckRepeatCountValue] [int] NOT NULL CONSTRAINT [DF_Hardware_CheckRepeatCountValue] DEFAULT ((0)),
    [IsClientRequester] [int] NOT NULL CONSTRAINT [DF_Hardware_IsClientRequester] DEFAULT ((0)),
    [Face120_160DeleteRecTime] [char](5) NOT NULL,
    [Face120_160DeleteRecDayOfMonth] [int] NOT NULL,
    [SupportDumpingWithRange] [bit] NOT NULL CONSTRAINT [DF_Hardware_SupportDumpingWithRange] DEFAULT ((1)),
    [IsVirtual] [bit] NOT NULL CONSTRAINT [DF_Hardware_IsVirtual] DEFAULT ((0)),
    [NotUseRangeDumping] [bit] NOT NULL CONSTRAINT [DF_Hardware_NotUseRangeDumping] DEFAULT ((0)),
    [MultiServiceSettingId] [int] NOT NULL,
    [DeviceId] [int] NOT NULL CONSTRAINT [DF_Hardware_DeviceId] DEFAULT ((0)),
    [RelayType] [int] NOT NULL,
    [DateTime] [datetime] NULL,
    [FirmwareVersion] [varchar](50) NOT NULL CONSTRAINT [DF_Hardware_FirmwareVersion] DEFAULT (''),
    [Model] [varchar](50) NOT NULL CONSTRAINT [DF_Hardware_Model] DEFAULT (''),
    [LastDumpDateTime] [varchar](50) NOT NULL CONSTRAINT [DF_Hardware_LastDumpDateTime] DEFAULT (''),
    [GetDateTimeAction] [bit] NOT NULL CONSTRAINT [DF_Hardware_GetDateTimeAction] DEFAULT ((0)),
    [SetDateTimeAction] [datetime] NULL,
    [SetAutoRecorveryAction] [nvarchar](255) NOT NULL CONSTRAINT [DF_Hardware_SetAutoRecorveryAction] DEFAULT ('0'),
    [IsConnected] [bit] NOT NULL CONSTRAINT [DF_Hardware_IsConnected] DEFAULT ((0)),
    [ThreadStarted] [bit] NOT NULL CONSTRAINT [DF_Hardware_ThreadStarted] DEFAULT ((0)),
    [ChangeHardwarePasswordAction] [nvarchar](255) NOT NULL CONSTRAINT [DF_Hardware_ChangeHardwarePasswordAction] DEFAULT ('-1'),
    [DaylighSavingStatusAction] [nvarchar](255) NOT NULL CONSTRAINT [DF_Hardware_DaylighSavingStatusAction] DEFAULT ('-1'),
    [DisableHardwareAction] [bit] NOT NULL CONSTRAINT [DF_Hardware_DisableHardwareAction] DEFAULT ((0)),
    [Status] [nvarchar](255) NOT NULL CONSTRAINT [DF_Hardware_Status] DEFAULT (''),
    [LastError] [nvarchar](255) NOT NULL CONSTRAINT [DF_Hardware_LastError] DEFAULT (''),
    [RangeDumpingValueAction] [varchar](100) NOT NULL CONSTRAINT [DF_Hardware_RangeDumpingValueAction] DEFAULT (''),
    [PersistInsert] [datetime] NOT NULL CONSTRAINT [DF_Hardware_PersistInsert] DEFAULT ((getdate())),
    [PersistUpdate] [datetime] NULL,
    [NeedFirmwareUpdate] [bit] NOT NULL CONSTRAINT [DF_Hardware_NeedFirmwareUpdate] DEFAULT ((0)),
    [PersistDateTimeUpdate] [datetime] NOT NULL CONSTRAINT [DF_Hardware_PersistDateTimeUpdate] DEFAULT ((getdate())),
    CONSTRAINT [PK_Hardware] PRIMARY KEY CLUSTERED ([HardwareId] ASC),
    CONSTRAINT [FK__Hardware__Hardwa__014935CB] FOREIGN KEY ([HardwareGroupId]) REFERENCES [dbo].[HardwareGroup] ([HardwareGroupId])
) ON [PRIMARY]
End
GO

If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'Connection')
Begin
CREATE TABLE [dbo].[Connection](
    [ConnectionId] [int] IDENTITY(1,1) NOT NULL,
    [ConnectionType] [int] NOT NULL,
    [HardwareId] [int] NOT NULL,
    [ReadTimeout] [int] NOT NULL,
    [WriteTimeout] [int] NOT NULL,
    [WaitBeforRead] [int] NOT NULL,
    [PortNumber] [int] NOT NULL,
    [IPAddress] [char](15) NULL,
    [WaitForReadHardware] [int] NOT NULL CONSTRAINT [DF_Connection_WaitForReadHardware] DEFAULT ((10000)),
    [G4Device_IpAdress] [char](15) NOT NULL,
    [G4Device_Port] [int] NOT NULL,
    [G4Device_Channel] [varchar](100) NOT NULL,
    [DnsAddress] [varchar](255) NULL,
    [ModuleType] [int] NULL,
    [IsProtected] [int] NULL,
    [Login] [nvarchar](50) NULL,
    [Password] [nvarchar](50) NULL,
    [BaudRate] [int] NULL,
    [Parity] [int] NULL,
    [TelephoneNumber] [nvarchar](50) NULL,
    [IsPulseDialing] [int] NULL,
    CONSTRAINT [PK_Connection] PRIMARY KEY CLUSTERED ([ConnectionId] ASC),
    CONSTRAINT [FK__Connectio__Hardw__0425A276] FOREIGN KEY ([HardwareId]) REFERENCES [dbo].[Hardware] ([HardwareId])
) ON [PRIMARY]
End
GO

If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'ClockRecord')
Begin
CREATE TABLE [dbo].[ClockRecord](
    [ClockRecordId] [int] IDENTITY(1,1) NOT NULL,
    [HardwareGroupId] [int] NOT NULL,
    [HardwareId] [int] NOT NULL,
    [HardwareAddress] [int] NOT NULL,
    [HardwareCode] [int] NOT NULL,
    [RecordId] [bigint] NOT NULL,
    [RecordDateTime] [datetime] NOT NULL,
    [RecordRawData] [nvarchar](100) NOT NULL,
    [ReadPointer] [int] NOT NULL CONSTRAINT [DF_ClockRecord_ReadPointer] DEFAULT ((-1)),
    [WinKartIISP1] [int] NOT NULL,
    [WinKartIISP2] [int] NOT NULL,
    [StatusForClientele] [nvarchar](255) NULL,
    CONSTRAINT [PK_ClockRecord] PRIMARY KEY CLUSTERED ([ClockRecordId] ASC)
) ON [PRIMARY]
End
GO

If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'DBExport')
Begin
CREATE TABLE [dbo].[DBExport](
    [DBExportId] [int] IDENTITY(1,1) NOT NULL,
    [HardwareGroupId] [int] NOT NULL CONSTRAINT [DF_DBExport_HardwareGroupId] DEFAULT ((1)),
    [ConnectionType] [int] NOT NULL CONSTRAINT [DF_DBExport_ConnectionType] DEFAULT ((1)),
    [ConnectionString] [nvarchar](200) NOT NULL,
    [ConnectionTimeout] [int] NOT NULL CONSTRAINT [DF_DBExport_ConnectionTimeout] DEFAULT ((30)),
    [TableName] [nvarchar](100) NOT NULL,
    [UseNewTable] [int] NOT NULL,
    [IsActive] [int] NOT NULL,
    [IsVirtual] [bit] NOT NULL CONSTRAINT [DF_DBExport_IsVirtual] DEFAULT ((0)),
    [Delimited] [nvarchar](1) NULL,
    CONSTRAINT [PK_DBExport] PRIMARY KEY CLUSTERED ([DBExportId] ASC)
) ON [PRIMARY]
End
GO

If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'DBExportField')
Begin
CREATE TABLE [dbo].[DBExportField](
    [DBExportFieldId] [int] IDENTITY(1,1) NOT NULL,
    [DBExportId] [int] NOT NULL,
    [DBFieldName] [nvarchar](100) NOT NULL,
    [DBFieldDataType] [nvarchar](100) NOT NULL,
    [DBFieldSize] [int] NOT NULL,
    [DBFieldIsReadOnly] [int] NOT NULL,
    [DBFieldIsKey] [int] NOT NULL,
    [FieldType] [int] NOT NULL,
    [IsCompound] [int] NOT NULL CONSTRAINT [DF_DBExportField_IsCompound] DEFAULT ((0)),
    [IsUniqueId] [int] NOT NULL CONSTRAINT [DF_DBExportField_IsUniqueId] DEFAULT ((0)),
    [Delimited] [nvarchar](1) NOT NULL,
    [Data] [nvarchar](200) NULL,
    CONSTRAINT [PK_DBExportField] PRIMARY KEY CLUSTERED ([DBExportFieldId] ASC),
    CONSTRAINT [FK__DBExportF__DBExp__1CF15040] FOREIGN KEY ([DBExportId]) REFERENCES [dbo].[DBExport] ([DBExportId])
) ON [PRIMARY]
End
GO

If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'Settings')
Begin
CREATE TABLE [dbo].[Settings](
    [ReadfromExcelFile_ImagePath] [varchar](1000) NOT NULL CONSTRAINT [DF_Settings_ReadfromExcelFile_ImagePath] DEFAULT (''),
    [ReadfromExcelFile_ExcelFullName] [varchar](1000) NOT NULL CONSTRAINT [DF_Settings_ReadfromExcelFile_ExcelFullName] DEFAULT (''),
    [ReadfromExcelFile_ExcelSheetName] [varchar](100) NOT NULL CONSTRAINT [DF_Settings_ReadfromExcelFile_ExcelSheetName] DEFAULT (''),
    [ReadfromExcelFile_ContinueAutomatically] [bit] NOT NULL CONSTRAINT [DF_Settings_ReadfromExcelFile_ContinueAutomatically] DEFAULT ((0)),
    [SetId] [int] IDENTITY(1,1) NOT NULL,
    [DateType] [int] NOT NULL,
    [UserDataConnString] [nvarchar](500) NOT NULL,
    [ParkingDBConnString] [nvarchar](500) NOT NULL,
    [UserInfoInIoPicWin] [int] NOT NULL CONSTRAINT [DF_Settings_UserInfoInIoPicWin] DEFAULT ((1)),
    [IoPicWinDelay] [int] NOT NULL CONSTRAINT [DF_Settings_IoPicWinDelay] DEFAULT ((0)),
    [UserDataServiceEndPointIp] [nvarchar](100) NOT NULL CONSTRAINT [DF_Settings_UserDataServiceEndPointIp] DEFAULT (''),
    [UserDataServiceUserName] [nvarchar](50) NULL,
    [UserDataServicePassword] [nvarchar](250) NULL,
    [DeviceRepeatCheck] [bit] NOT NULL CONSTRAINT [DF_Settings_DeviceRepeatCheck] DEFAULT ((1)),
    [DeviceRepeatCheckDuration] [int] NOT NULL CONSTRAINT [DF_Settings_DeviceRepeatCheckDuration] DEFAULT ((0)),
    [UserDataServicePort] [int] NOT NULL CONSTRAINT [DF_Settings_UserDataServicePort] DEFAULT ((0)),
    [UserDataConnectionType] [int] NOT NULL CONSTRAINT [DF_Settings_UserDataConnectionType] DEFAULT ((0)),
    [LoggingEvents] [bit] NOT NULL CONSTRAINT [DF_Settings_LoggingEvents] DEFAULT ((0)),
    [LastDumpedVirtualId] [bigint] NOT NULL,
    [HasPingControl] [bit] NOT NULL CONSTRAINT [DF_Settings_HasPingControl] DEFAULT ((0)),
    [PcCheckActivationDays] [int] NOT NULL,
    [UpdateVersion] [varchar](15) NOT NULL CONSTRAINT [DF_Settings_UpdateVersion] DEFAULT (''),
    [UpdateManagerData] [varbinary](max) NULL,
    [UpdateServiceData] [varbinary](max) NULL,
    [UpdateServiceDone] [bit] NOT NULL CONSTRAINT [DF_Settings_UpdateServiceDone] DEFAULT ((0)),
    [UpdateHasPermission] [bit] NOT NULL CONSTRAINT [DF_Settings_UpdateHasPermission] DEFAULT ((0)),
    [ServiceVersion] [varchar](10) NOT NULL CONSTRAINT [DF_Settings_ServiceVersion] DEFAULT (''),
    [ShowAllServicesManager] [bit] NOT NULL CONSTRAINT [DF_Settings_ShowAllServicesManager] DEFAULT ((1)),
    [IsServiceX64] [bit] NOT NULL CONSTRAINT [DF_Settings_IsServiceX64] DEFAULT ((0)),
    [TblHardwareInAction] [bit] NOT NULL CONSTRAINT [DF_Settings_TblHardwareInAction] DEFAULT ((0)),
    [LockItems] [nvarchar](max) NOT NULL CONSTRAINT [DF_Settings_LockItems] DEFAULT (''),
    [SendValidCardsJobsTitle] [nvarchar](255) NOT NULL CONSTRAINT [DF_Settings_SendValidCardsJobsTitle] DEFAULT (''),
    [SetAutoAdjustDateTime] [varchar](50) NOT NULL CONSTRAINT [DF_Settings_SetAutoAdjustDateTime] DEFAULT ('-1'),
    [AssemblyModifyDateTime] [datetime] NULL,
    CONSTRAINT [PK_Settings] PRIMARY KEY CLUSTERED ([SetId] ASC)
) ON [PRIMARY]
End
GO

If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'User')
Begin
CREATE TABLE [dbo].[User](
    [UserId] [int] IDENTITY(1,1) NOT NULL,
    [UserName] [nvarchar](100) NOT NULL,
    [UserPass] [nvarchar](100) NOT NULL,
    [UserType] [int] NOT NULL,
    [UserServicePerms] [int] NOT NULL,
    [LastLoginDateTime] [datetime] NOT NULL,
    [IsActive] [int] NOT NULL,
    [MultiServiceSettingId] [int] NOT NULL CONSTRAINT [DF_User_MultiServiceSettingId] DEFAULT ((1)),
    [ManagerLastVersion] [nvarchar](15) NOT NULL CONSTRAINT [DF_User_ManagerLastVersion] DEFAULT (''),
    CONSTRAINT [PK_User] PRIMARY KEY CLUSTERED ([UserId] ASC)
) ON [PRIMARY]
End
GO

If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'UserHardware')
Begin
CREATE TABLE [dbo].[UserHardware](
    [UserId] [int] NOT NULL,
    [HardwareId] [int] NOT NULL,
    CONSTRAINT [PK_UserHardware] PRIMARY KEY CLUSTERED ([UserId] ASC, [HardwareId] ASC),
    CONSTRAINT [FK__UserHardw__UserI__36B12243] FOREIGN KEY ([UserId]) REFERENCES [dbo].[User] ([UserId])
) ON [PRIMARY]
End
GO

If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'WinKart')
Begin
CREATE TABLE [dbo].[WinKart](
    [WinKartId] [int] IDENTITY(1,1) NOT NULL,
    [HardwareGroupId] [int] NOT NULL,
    [ServerName] [nvarchar](100) NOT NULL,
    [LoginType] [int] NOT NULL,
    [Login] [nvarchar](100) NOT NULL,
    [Password] [nvarchar](100) NOT NULL,
    [DatabaseName] [nvarchar](100) NOT NULL,
    [IntelligentIOStateProcessing] [int] NOT NULL,
    [IsActive] [int] NOT NULL,
    [IsActiveFiltering] [bit] NOT NULL CONSTRAINT [DF_WinKart_IsActiveFiltering] DEFAULT ((0)),
    [IsActiveIOApproved] [bit] NOT NULL CONSTRAINT [DF_WinKart_IsActiveIOApproved] DEFAULT ((0)),
    [LastWinkartDatabaseSyncYear] [int] NOT NULL CONSTRAINT [DF_WinKart_LastWinkartDatabaseSyncYear] DEFAULT ((0)),
    [SpNeedsUpdate] [bit] NOT NULL CONSTRAINT [DF_WinKart_SpNeedsUpdate] DEFAULT ((0)),
    CONSTRAINT [PK_WinKart] PRIMARY KEY CLUSTERED ([WinKartId] ASC),
    CONSTRAINT [FK__WinKart__Hardwar__1FCDBCEB] FOREIGN KEY ([HardwareGroupId]) REFERENCES [dbo].[HardwareGroup] ([HardwareGroupId])
) ON [PRIMARY]
End
GO

If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'HardwareReadSchedule')
Begin
CREATE TABLE [dbo].[HardwareReadSchedule](
    [ScheduleId] [int] IDENTITY(1,1) NOT NULL,
    [HardwareId] [int] NOT NULL,
    [ScheduleName] [nvarchar](100) NOT NULL,
    [StartTime] [char](5) NOT NULL,
    [UntilComplete] [int] NOT NULL,
    [Duration] [char](5) NULL,
    [ScheduleType] [int] NOT NULL,
    [Data1] [int] NOT NULL,
    [Data2] [int] NOT NULL,
    [LastRunDateTime] [datetime] NULL,
    CONSTRAINT [PK_HardwareReadSchedule] PRIMARY KEY CLUSTERED ([ScheduleId] ASC),
    CONSTRAINT [FK__HardwareR__Hardw__07020F21] FOREIGN KEY ([HardwareId]) REFERENCES [dbo].[Hardware] ([HardwareId])
) ON [PRIMARY]
End
GO

If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'HardwareParkingSetting')
Begin
CREATE TABLE [dbo].[HardwareParkingSetting](
    [HardwareId] [int] NOT NULL,
    [UsePCCheck] [int] NOT NULL,
    [IOState] [int] NOT NULL,
    [EntranceType] [int] NOT NULL,
    [ExitType] [int] NOT NULL,
    [PaymentRoleId] [int] NOT NULL,
    CONSTRAINT [PK_HardwareParkingSetting] PRIMARY KEY CLUSTERED ([HardwareId] ASC),
    CONSTRAINT [FK__HardwareP__Hardw__09DE7BCC] FOREIGN KEY ([HardwareId]) REFERENCES [dbo].[Hardware] ([HardwareId])
) ON [PRIMARY]
End
GO

If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'TibboAddressBook')
Begin
CREATE TABLE [dbo].[TibboAddressBook](
    [TibboAddressBookId] [int] IDENTITY(1,1) NOT NULL,
    [TibboDSAddress] [char](15) NOT NULL,
    CONSTRAINT [PK_TibboAddressBook] PRIMARY KEY CLUSTERED ([TibboAddressBookId] ASC)
) ON [PRIMARY]
End
GO

If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'ServiceExportApplication')
Begin
CREATE TABLE [dbo].[ServiceExportApplication](
    [ApplicationId] [int] IDENTITY(1,1) NOT NULL,
    [ApplicationName] [nvarchar](100) NOT NULL,
    [DateType] [int] NOT NULL,
    [StartDateTimeIsActive] [int] NOT NULL,
    [StartDateTime] [datetime] NULL,
    [Login] [nvarchar](100) NOT NULL,
    [Password] [nvarchar](100) NULL,
    [IsActive] [int] NOT NULL,
    CONSTRAINT [PK_ServiceExportApplication] PRIMARY KEY CLUSTERED ([ApplicationId] ASC)
) ON [PRIMARY]
End
GO

If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'ServiceExportApplicationHardware')
Begin
CREATE TABLE [dbo].[ServiceExportApplicationHardware](
    [ApplicationId] [int] NOT NULL,
    [HardwareId] [int] NOT NULL,
    CONSTRAINT [PK_ServiceExportApplicationHardware] PRIMARY KEY CLUSTERED ([ApplicationId] ASC, [HardwareId] ASC)
) ON [PRIMARY]
End
GO

If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'SendValidCardClocksGroup')
Begin
CREATE TABLE [dbo].[SendValidCardClocksGroup](
    [Id] [int] IDENTITY(1,1) NOT NULL,
    [HardwareId] [int] NOT NULL,
    [ClockGroupId] [int] NOT NULL,
    CONSTRAINT [PK_SendValidCardClocksGroup] PRIMARY KEY CLUSTERED ([Id] ASC)
) ON [PRIMARY]
End
GO

If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'SendValidCardPeopleGroup')
Begin
CREATE TABLE [dbo].[SendValidCardPeopleGroup](
    [Id] [int] IDENTITY(1,1) NOT NULL,
    [PersonCode] [varchar](10) NOT NULL,
    [PeopleGroupId] [int] NOT NULL,
    CONSTRAINT [PK_SendValidCardPeopleGroup] PRIMARY KEY CLUSTERED ([Id] ASC)
) ON [PRIMARY]
End
GO

-- Not altered by the structure check: the update packages the service's self-update reads (007's
-- DataClassesHardwareDataContext); nothing in the code creates it.
If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'DBUpdates')
Begin
CREATE TABLE [dbo].[DBUpdates](
    [UpdateId] [int] IDENTITY(1,1) NOT NULL,
    [UpdateName] [nvarchar](100) NULL,
    [Update] [varbinary](max) NULL,
    CONSTRAINT [PK_DBUpdates] PRIMARY KEY CLUSTERED ([UpdateId] ASC)
) ON [PRIMARY]
End
GO
