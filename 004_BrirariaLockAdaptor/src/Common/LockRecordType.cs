/*
 * Enumerates the message kinds used with the lock service. Dongle sends 1 and 2 and accepts 3 and
 * 4 as answers. It maps 5–8 and 19–30 to DongleErrorType, and any other kind counts as an invalid
 * response.
 */
namespace Briraria.LockAdaptor.Common
{
    /// <summary>
    /// Kind of a LockRecord message between a program and the lock service; written as three
    /// digits in front of the record's data.
    /// </summary>
    public enum LockRecordType
    {
        /// <summary>
        /// Sent by VerifyAndGetLockData; only an ApplicationLockData answer succeeds, and even
        /// ApplicationVerifyLockOk is treated as invalid lock data.
        /// </summary>
        ApplicationVerifyAndGetLockData = 1,
        /// <summary>
        /// Sent by VerifyLock; only ApplicationVerifyLockOk succeeds, and an ApplicationLockData
        /// answer counts as an invalid response.
        /// </summary>
        ApplicationVerifyLock = 2,
        ApplicationLockData = 3,
        ApplicationVerifyLockOk = 4,
        ApplicationVerifyLockFailed = 5,
        ApplicationMaxInstanceLimit = 6,
        ApplicationAccessDenide = 7,
        ApplicationLoadLockDataFailed = 8,
        ApplicationLicenseActiveRequest = 9,
        ApplicationLicenseDeactiveRequest = 10,
        ApplicationLicenseDeactivationOk = 11,
        ApplicationLicenseDeactivationFailed = 12,
        ApplicationLicenseChangeStateRequest = 13,
        ApplicationLicenseChangeStateOk = 14,
        ApplicationLicenseChangeStateFailed = 15,
        ApplicationGetComputerId = 16,
        ApplicationGetComputerIdOk = 17,
        ApplicationGetComputerIdFailad = 18,
        /// <summary>
        /// Dongle maps this to LicenseValidTrial, which is not NoError, so a trial answer fails the
        /// check.
        /// </summary>
        ApplicationLicenseValidTrial = 19,
        ApplicationLicenseExpire = 20,
        ApplicationOutOfSupportDate = 21,
        ApplicationLicenseDeactive = 22,
        ApplicationDeactiveCodeFound = 23,
        ApplicationLicenseNotMatch = 24,
        ApplicationPackageUsageDateExpired = 25,
        ApplicationTAMobileVersionExpired = 26,
        ApplicationIsOld = 27,
        LicenseIsOld = 28,
        ConfigIsNotBelongsToCustomer = 29,
        IncompatibleCurrentApplicationVersionWithLockPermission = 30
    }
}
