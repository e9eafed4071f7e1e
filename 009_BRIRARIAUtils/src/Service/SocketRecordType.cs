namespace BRIRARIA.Utils.Service
{
    /// <summary>
    /// Record types of the manager-service socket protocol. The number is sent as three digits;
    /// records up to 5 carry their data with the custom encryption, later ones with Rijndael (see
    /// SocketRecord). The manager and the service name the same record differently (for example
    /// the manager sends and reads HardwareList, the service reads RequestHardwareList and answers
    /// ResponseHardwareList), so those names share one value.
    /// </summary>
    public enum SocketRecordType
    {
        Login = 0,
        Logout = 1,
        ExportApplicationLogin = 2,
        GetRecord = 3,
        ResponseGetRecord = 4,
        NoRecord = 5,
        RequestSetStartDateTime = 6,
        RequestSetEndDateTime = 7,

        HardwareList = 8,
        RequestHardwareList = HardwareList,
        ResponseHardwareList = HardwareList,

        UpdateState = 9,
        SendHardwareStatus = UpdateState,

        HardwareError = 10,
        SendErrorClockConnection = HardwareError,

        CustomMessage = 11,
        HardwareCustomMessage = CustomMessage,

        RemoveHardwareFromList = 12,
        StopMe = RemoveHardwareFromList,

        GetCustomerLastDumpedRecord = 13,
        HardwareDumpedCustomer = GetCustomerLastDumpedRecord,

        ActiveExportApplicationList = 14,
        RequestActiveExportApplicationList = ActiveExportApplicationList,
        ResponseActiveExportApplicationList = ActiveExportApplicationList,

        GetServiceSettings = 15,
        RequestServiceSetting = GetServiceSettings,
        ResponseServiceSetting = GetServiceSettings,

        SetLogState = 16,
        RequestEnableEventLog = SetLogState,

        UserHardwareList = 17,
        RequestUserHardwareList = UserHardwareList,
        ResponseUserHardwareList = UserHardwareList,

        WinKartIISP = 18,
        WinkartIISP = WinKartIISP,

        CancelWinKartIISP = 19,
        GetServiceLogPath = 20,
        GetCustomerItems = 21,
        RequestSetDateTime = 22,
        RequestGetDateTime = 23,

        DisableHardware = 24,
        RequestDisableHardware = DisableHardware,

        RefreshHardwares = 25,
        RequestSetAutoAdjustDateTime = 26,
        UpdateEtsTimeAttendanceExportManager = 27,
        RefreshRangDateExportManager = 28,
        RefreshWinKart = 29,
        ActivateAutoRecovery = 30,
        ResetSetupPassword = 31,
        SetDaylightSaving = 32,
        SetEClockDumpingRangeManual = 33,
        ChangeDbConnection = 34,
        SendValidCards = 35,

        UpdateScheduledSendValidCard = 36,
        scheduleValidCardList = UpdateScheduledSendValidCard,
    }
}
