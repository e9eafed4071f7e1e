namespace Briraria.LockAdaptor
{
    /// <summary>
    /// Unknown (0) is what empty, unsigned or damaged lock data gives; no check passes on it.
    /// </summary>
    public enum VersionType
    {
        Unknown = 0,
        Trial,
        TrialDate,
        Full,
        Others,
        Amani,
        Active,
        Deactive,
        Expirydate,
        ValidTrial
    }

    /// <summary>
    /// Unknown (0) is what empty, unsigned or damaged lock data gives; no lock check is built for it.
    /// </summary>
    public enum LockType
    {
        Unknown = 0,
        Tiny,
        SuperPro,
        Rocky,
        HardwareCheck,
        LicenseCheck,
        Safe,
        SafeLock,
        Safe_MultiUser,
        Briraria_MultiUser
    }

    public enum HardwareType
    {
        SingleClerkNClock
    }
}

namespace Briraria.LockAdaptor
{
    /// <summary>
    /// Module of a parkometer licence; stored in the lock data as its number.
    /// </summary>
    public enum ParkometerModuleType
    {
        Unknown = 0
    }
}
