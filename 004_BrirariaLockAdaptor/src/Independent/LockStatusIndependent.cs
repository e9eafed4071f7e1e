/*
 * Lists every status the lock checks can report, each with an explicit number: Ok is 1, InvalidKey
 * 0, Unknown 2, and every failure or special license state has a distinct negative value.
 * Reordering the members does not change the numbers.
 */
namespace Briraria.LockAdaptor.Independent
{
    public enum LockStatusIndependent
    {
        Unknown = 2,
        Ok = 1,
        InvalidKey = 0,
        ReadError = -1,
        DecryptError = -2,
        SignatureError = -3,
        ParkometerMouduleTypeError = -4,
        VersionTypeExpiry = -5,
        VersionTypeTimeModified = -6,
        DotNetFrameWorkVersionNotSuitable = -7,
        DotNetFrameWorkNotFound = -8,
        HardwarePropertyChanged = -9,
        CpuSerialNotEquealWithLock = -10,
        HardDiskSerialNotEqualWithLock = -11,
        LockOrMultiUserKeyNotEqualToItemsInLock = -12,
        VersionOrSoftwareTypeNotEqualToItemsInLock = -13,
        LockNotCorresspondWithHardware = -14,
        NetworkAdapterPropertyChanged = -15,
        MotherBoardPropertyChanged = -16,
        VersionTypeExpiryAndReadingLockNeed = -17,
        VersionTypeTimeModified_And_VersionTypeExpiry = -18,
        VersionTypeTimeModified_And_VersionTypeExpiry_And_ReadingLockNeed = -19,
        /// <summary>
        /// On LicenseCheck locks, GetLockData returns license-adaptor data for this status and for
        /// OutOfSupportDate, ValidAmani and Ok.
        /// </summary>
        LicenseExpirydate = -20, //تاریخ اعتبار لایسنس به پایان رسیده است
        OutOfSupportDate = -21, //تاریخ پشتیبانی گذشته
        InvalidLicenseHWKey = -22, //کلید سخت افزاری اشتباه می باشد
        ValidAmani = -23, //نسخه امانی معتبر
        /// <summary>
        /// On LicenseCheck locks, ValidTrial and InvalidKey make GetLockData return the lock-file
        /// adaptor's data.
        /// </summary>
        ValidTrial = -24, //نسخه آزمایشی معتبر
        Amani = -25,
        ApplicationIsOld = -26,
        CheckHardwareSpecificationFailed = -27,
        ConfigIsNotBelongsToCustomer = -28,
        DeactiveCodeFound = -29,
        FindLockError = -30,
        IncompatibleCurrentApplicationVersionWithLockPermission = -31,
        LicenseCheckError = -32,
        LicenseDeactive = -33,
        LicenseIsOld = -34,
        PackageUsageDateExpired = -35,
        ParkometerServerIpNotMatch = -36,
        RegActivationDataFailed = -37,
        RegActivationDataOk = -38,
        TAMobileVersionExpired = -39,
        UnRegistyeredLockError = -40,
        UnknownError = -41,
        WinKartNotCalcService = -42
    }
}
