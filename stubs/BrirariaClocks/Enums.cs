// Stand-in for the enums of the maker's clock-device library BrirariaClocks (not in the tree, served by
// no registry). Members are the ones the callers name; names that the callers use with several spellings
// (IOType, DateType, ProtocolType) share a value where they mean the same thing.
namespace BrirariaClocks
{
    public enum IOType : byte
    {
        None = 0,
        NONE = None,
        Unknown = None,
        UnKnown = None,
        UNKNOWN = None,
        IN = 1,
        In = IN,
        Input = IN,
        Enter = IN,
        Entry = IN,
        OUT = 2,
        Out = OUT,
        Output = OUT,
        Exit = OUT,
        Both = 3,
        LeaveOfAbsence = 4,
        Mission = 5,
        Vacation = 6,
        CostCenter = 7,
        AutoDetect = 8,
        AtoZCard = 9,
        Access = 10,
        TERM_OUT = 11,
        TERM_READ = 12,
        TOUCH = 13
    }

    public enum DateType
    {
        Gregorian = 0,
        Miladi = Gregorian,
        GregorianDate = Gregorian,
        Solar = 1,
        Shamsi = Solar,
        ShamsiDate = Solar,
        GeorgianShamsi = 2
    }

    public enum ProtocolType
    {
        None = 0,
        Proprietary = 1,
        UDP = 2,
        Binary = 3,
        Serial = 4,
        RS_232 = 5,
        Ethernet = 6,
        TcpIp_Face = 7,
        TCPIP_G4 = 8,
        SubDeister_St2000 = 9,
        Deister_Sp100 = 10,
        St_Shine = 11,
        StShine = 12,
        ENTERPRISE = 13,
        Ereza = 14,
        Protocol1 = 15,
        Protocol3 = 16,
        AdmsSupport = 17
    }

    public enum ClockGetIoImagesState
    {
        None = 0,
        Disable = 1,
        OnlyCard = 2,
        All = 3,
        GetIoImgAllRecsAutomatically2 = 4
    }

    public enum NetworkModuleType
    {
        Invalid = 0,
        Anybus = 1,
        Atb200Sh = 2,
        CN01 = 3
    }

    public enum FaceIdCheckmethodType
    {
        Faceid = 0,
        Fingerprint = 1,
        Card = 2,
        CardOrFingerprint = 3,
        FaceOrFingerprintOrCardOrPassWord = 4
    }

    public enum FaceIdAuthority
    {
        User = 0
    }

    public enum ZkVerifyStyle
    {
        FaceOrRfIdCard = 0,
        CardNumber = 1
    }

    public enum ClockRecordVersion
    {
        Old = 0
    }

    public enum PCCheckType
    {
        None = 0,
        DoublePcCheck = 1
    }

    public enum FileRecordType
    {
        StPro = 0
    }

    // Tibbo DS (serial-to-Ethernet module) settings and states.
    public enum DSDataConnectionStatus { Closed = 0, Arp, Opening, EstablishedSoft, EstablishedHard, Resetting }
    public enum DSOverflowState { NoOverflow = 0, OverflowDetected }
    public enum DSErrorStatus { NoError = 0 }
    public enum DSProgrammingMode { NormalOperationMode = 0 }
    public enum DSIPAddressStatus { IPAddressObtained = 0, IPAddressNotObtained }
    public enum TransportProtocolMode { Udp = 0, Tcp }
    public enum RoutingMode { Static = 0 }
    public enum SerialInterfaceMode { RS485High = 0 }
    public enum DTRMode { AsserOnTcpOpenAndBreakOnTcpCloseWithDsr = 0 }
    public enum BaudrateMode { B115200 = 0 }
    public enum ParityMode { None = 0 }
    public enum BitsPerByteMode { B8 = 0 }
}

namespace BrirariaClocks.Internal
{
    [System.Flags]
    public enum ClockType
    {
        StShine_StElite = 1,
        StVision = 2,
        StFace_710_110 = 4,
        StFace_120_160 = 8
    }
}

namespace BrirariaClocks.Enum
{
    public enum ShineValidListStatusType
    {
        Disable = 0,
        Enable = 1
    }
}

namespace BrirariaClocks.Consts
{
    // Same numbering as the hardware types stored in the database (005 HardwareTypes).
    public enum HardwareTypes
    {
        EClock_E500 = 10,
        EClock_E512 = 11
    }
}
