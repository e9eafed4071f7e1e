namespace BRIRARIA.DataAccessLayer.Hardware
{
    /// <summary>
    /// Values are implicit, in declaration order from 0: EClock_E500 is 0 and EClock_E512 is 1.
    /// </summary>
    public enum EClockModels
    {
        // ReSharper disable once InconsistentNaming
        EClock_E500,

        // ReSharper disable once InconsistentNaming
        EClock_E512

    }

    /// <summary>
    /// Implicit values from 0 in declaration order, so reordering changes any stored number.
    /// </summary>
    public enum HardwareTypesNameNew
    {
        STShine,
        StElite,
        Faces_160_160T_130_130A_190_Echo210_P220,
        EClocks
    }

    /// <summary>
    /// Members group several models under one template. Implicit values run 0 to 9, with ESeye as
    /// 9.
    /// </summary>
    public enum HardwareTypesNameTemplate
    {
        StShine,
        StVision,
        STFace710_STFace110,
        StFace120_StFace120M,
        StFace160_StFace160T_StFace130,
        StEliteF1_StEliteLF1_StEliteH1,
        StEliteF2_StEliteLF2_StEliteH2,
        StEliteS_StEliteLS1_StEliteH1,
        StEliteS2_StEliteLS2_StEliteH2,
        ESeye
    }

    // ReSharper disable once InconsistentNaming
    public enum HardwareTypesName
    {
        // ReSharper disable once InconsistentNaming
        STShine,

        // ReSharper disable once InconsistentNaming
        STVision,

        /// <summary>
        /// Parking is 2 here. Inserting a member above it shifts it and every later value.
        /// </summary>
        Parking,

        // ReSharper disable once InconsistentNaming
        STFace710,

        // ReSharper disable once InconsistentNaming
        STFace110,

        // ReSharper disable once InconsistentNaming
        STFace120,

        // ReSharper disable once InconsistentNaming
        STFace160_130_130A_160T,

        /// <summary>
        /// Hysoon is 7. Values are positional, so persisted integers depend on member order.
        /// </summary>
        Hysoon,

        // ReSharper disable once InconsistentNaming
        StElite_S1,

        // ReSharper disable once InconsistentNaming
        StElite_S2,

        // ReSharper disable once InconsistentNaming
        StElite_F1,

        // ReSharper disable once InconsistentNaming
        StElite_F2,

        // ReSharper disable once InconsistentNaming
        StElite_LS1,

        // ReSharper disable once InconsistentNaming
        StElite_LS2,

        // ReSharper disable once InconsistentNaming
        StElite_LF1,

        // ReSharper disable once InconsistentNaming
        StElite_LF2,

        // ReSharper disable once InconsistentNaming
        StElite_H1,

        // ReSharper disable once InconsistentNaming
        StElite_H2,

        // ReSharper disable once InconsistentNaming
        STEcho_210,

        // ReSharper disable once InconsistentNaming
        STFace190
    }

    /// <summary>
    /// Off is 0 and therefore the default for an uninitialized field. Levels 1 to 3 follow as 1 to
    /// 3.
    /// </summary>
    public enum IntelligentIOStateProcessing
    {
        Off,
        Level1,
        Level2,
        Level3,

        /// <summary>
        /// Names the manager and the service use for the same levels: Level1 is on, Level2 and
        /// Level3 are the two active IO modes, and from Level2 on the log flag is written.
        /// </summary>
        Disable = Off,
        Enabled = Level1,
        OnWithLog = Level2,
        ActiveIo = Level2,
        ActiveEntranceExit = Level3
    }

    /// <summary>
    /// The trailing comma adds no member. Hourly is 0 and the default.
    /// </summary>
    public enum ScheduleType
    {
        Hourly,
        Daily,
        Weekly,
        Monthly,
        CurrentTime
    }

    /// <summary>
    /// Entrance is 0 and the default when no value is set.
    /// </summary>
    public enum ParkingIOState
    {
        Entrance,
        Exit,
        In_Out
    }


    /// <summary>
    /// Implicit values 0 to 3 in the listed order. Appending is the only change that keeps stored
    /// values stable.
    /// </summary>
    public enum ParkingExitType
    {
        MembersWithCalculation,
        MembersFreeMode,
        AllFreeMode,
        AllWithCalculation
    }

    /// <summary>
    /// OnlyMembers is 0 and the default.
    /// </summary>
    public enum ParkingEntranceType
    {
        OnlyMembers,
        OnlyNonMembers,
        AllAutomatic,
        AllWithAdditionalData
    }
    /// <summary>
    /// ServiceAdministrator is 0, so an unset UserType reads as the administrator role.
    /// </summary>
    public enum UserType
    {
        ServiceAdministrator,
        ServiceManager,
        ServiceMonitor,

        /// <summary>
        /// The names below are the ones the manager, the service and the utilities compare with.
        /// The user form stores its combo index (Administrator, ServiceManager, User), so those
        /// names share the first three values; the roles that follow are appended.
        /// </summary>
        Administrator = ServiceAdministrator,
        Admin = ServiceAdministrator,
        AdminType = ServiceAdministrator,
        User = ServiceMonitor,
        SuperAdmin = 3,
        SuperUser,
        Operator,
        OperatorType = Operator,
        OperatorPlus = 6,
        Permitted,
        ServiceClerk,
        SupportAdmin,
        Unknown,

        /// <summary>
        /// The type FrmMain.TabsAndConnection.cs offers the clientele card history to. A value of its own: an alias
        /// would change the name ToString gives an existing value, and the user passwords are
        /// encrypted with that name.
        /// </summary>
        Normal
    }

    /// <summary>
    /// Kind of relay a clock drives, stored as the int Hardware.RelayType (the index of the relay
    /// combo in the hardware form: none, G4 device, St2000/Pro/Shine relay clock).
    /// </summary>
    public static class RelayType
    {
        public const int None = 0;
        public const int G4Device = 1;
        public const int Deister = 2;
    }

    /// <summary>
    /// TcpIp is 0 and the default.
    /// </summary>
    public enum ConnectionType
    {
        TcpIp,
        SerialPort,
        Modem,

        /// <summary>
        /// The names the manager and the utilities use; the hardware form stores its combo index
        /// (TCPIP, Serial, Serial_Modem). A G4 relay connection is a TCP/IP row.
        /// </summary>
        TCPIP = TcpIp,
        TCPIP_G4 = TcpIp,
        Serial = SerialPort,
        Serial_Modem = Modem
    }


    // ReSharper disable once InconsistentNaming
    public enum HardwareTypes
    {
        /// <summary>
        /// Implicit numbering puts Clock at 0, EClock_E500 at 10 and EClock_E512 at 11. Inserting
        /// any member shifts every later value.
        /// </summary>
        Clock,
        Parking,
        StFace,
        Face120,
        Hysoon110,
        Virdi,
        PW1500,
        Biostation,
        BioLiteNet,
        Face122,
        EClock_E500,
        EClock_E512,

        /// <summary>
        /// Spellings of the members above that the manager, the service and the utilities use
        /// for the same stored value.
        /// </summary>
        E500 = EClock_E500,
        EClock500 = EClock_E500,
        Eclock_E500 = EClock_E500,
        E512 = EClock_E512,
        EClock512 = EClock_E512,
        Eclock_E512 = EClock_E512,
        EClocks_E512 = EClock_E512,
        Hysoon = Hysoon110,
        PulsePw1500 = PW1500,
        BioStation = Biostation,
        BioloteNet = BioLiteNet,

        /// <summary>
        /// Types the other parts use, appended from 12 on so the stored values above stay.
        /// </summary>
        StFaceZ = 12,
        StFace_Z = StFaceZ,
        StESeye,
        StEseye = StESeye,
        StShine,
        StShine3,
        StPlus,
        StPlusE,
        StPack,
        StProo,
        StProz,
        StNitgen,
        StElite,
        StEliteLan,
        EliteSmart,
        AyaElite,
        AmanShine,
        St300,
        TS100,
        PwClock,
        TimeElockCoid,
        TfClock,
        CardReader,
        FP_Tiny_Blue,
        FP_Tiny_IC,
        FP_Comm_Blue,
        FS80,
        FS80H,
        iFace102,
        iFace402,
        WSE2,
        OW500,
        ZKTime,
        ZKTeco,
        ZKDevices,
        ZkAtlanis,
        FingerTec,
        GWorld,
        BioStarOrFuzeCor,
        Supreama_Service,
        Suprema,
        VirdiAccessControl,
        BioCop,
        BioWin30,
        BioBridge8000,
        TheFirstEBioType,
        Hypersoft300,
        ESeyeClock,
        ESeyeClockNew,
        LSeriesRevision1,
        StFaceModel120_160,
        ClockTools,
        HardwareWinService,
        SentinelCsBis,
        RFID_433,
        RFID_433_10,
        LannetiaMethaneWaterElectricityLiftClocks,
        LannetiaMethaneWaterElectricityLiftTransportationClocks,
        MiniTime,
        NorpasDK480,
        Ehsaas,
        SmartAccessUnit1,
        FaceReader,
        IC,
        ProID,
        ProximityInOut,
        RCU1700,
        RT100ProID,
        S100Series,
        S160Pro,
        S160ProFR,
        S70Pro,
        StandAlone,
        Wiegand26
    }
}
