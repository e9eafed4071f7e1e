/*
 * Result codes for lock and license checks, numbered explicitly in hex from 0x0 to 0x19, so each
 * name keeps a fixed integer value. Of these, TinyLock.VerifyLock returns only Ok, ReadError and
 * UnRegistyeredLockError.
 */
namespace Briraria.Lock
{
    public enum LockStatus
    {
        /// <summary>
        /// Zero is the success value and the enum's default, so an unassigned LockStatus reads as
        /// Ok.
        /// </summary>
        Ok = 0x0,
        NotFound = 0x1,
        ConnectionError = 0x2,
        ReadError = 0x3,
        WriteError = 0x4,
        UnknownError = 0x5,
        FindLockError = 0x6,
        UnRegistyeredLockError = 0x7,
        CheckHardwareSpecificationFailed = 0x8,
        ValidTrial = 0x9,
        LicenseExpirydate = 0xA,
        RegActivationDataOk = 0xB,
        RegActivationDataFailed = 0xC,
        LicenseCheckError = 0xD,
        OutOfSupportDate = 0xE,
        LicenseDeactive = 0xF,
        DeactiveCodeFound = 0x10,
        ValidAmani = 0x11,
        WinKartNotCalcService = 0x12,
        ParkometerServerIpNotMatch = 0x13,
        SafeLockDLLNotFound = 0x14,
        PackageUsageDateExpired = 0x15,
        TAMobileVersionExpired = 0x16,
        ApplicationIsOld = 0x17,
        NotRegistyered = 0x18,
        AmaniLicenseCheckedSpecial = 0x19
    }
}
