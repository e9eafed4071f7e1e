/*
 * Decides the license status from the version type. For full versions it checks, in order, a
 * service flag, the computer id computed on this machine against the one stored in the license,
 * and a list of deactivated license serials. The computer id is read through a delegate on the
 * thread pool and awaited at once. For newer cloud builds, two id algorithms and a virtualization
 * vendor check take part. When the ids disagree, both are logged.
 */
using System;
using System.Linq;
using Briraria.Logging;
using Briraria.LockAdaptor;

namespace Briraria.Lock
{
    internal class LicenseCheck : ILock
    {
        delegate string ReadComputerIdDelegate();

        readonly LockAdaptor.LockAdaptor _adaptor;
        readonly ApplicationType _applicationType;

        private ILogProvider _logProvider;

        /// <summary>
        /// Only Winkart with a WinKartNewLockAdaptor can fail here; any other application or
        /// adaptor type passes.
        /// </summary>
        private bool CheckLicenseForHasCalcService()
        {
            if (_applicationType != ApplicationType.Winkart)
                return true;

            var winKartOldLockAdaptor = _adaptor as WinKartNewLockAdaptor;
            if (winKartOldLockAdaptor != null)
            {
                var oldAdaptor = winKartOldLockAdaptor;
                return oldAdaptor.HasCalcService;
            }
            return true;

        }
        /// <summary>
        /// Always passes, so the support-date branch of VerifyLock never returns OutOfSupportDate.
        /// </summary>
        bool CheckSupportDate(string releaseDate)
        {
            return true;
        }

        bool CheckComputerId()
        {
            // The special path applies to cloud builds whose version, with the dots removed, reads
            // as 158 or more; for example "1.5.8" becomes 158.
            var bIsJustForJalrenex =
                _adaptor.ApplicationType == ApplicationType.Cloud
                && (Convert.ToInt32(new SoftwareVersion().GetAppVersion(ApplicationType.Cloud).Replace(".", string.Empty)) >= 158);
            var requiredHardwareInfo = new Briraria.Lock.GetHardwareInfo();

            // این قسمت به خاطر اینکه شناسه سیستم تولید شده در قفل مجازی تاثیر می پذیرد وجود دارد
            var virtualization = requiredHardwareInfo.GetSystemInfo("ComputerSystemProduct", "Vendor");

            var computerId = string.Empty;
            // The first algorithm runs first, and only a non-empty id that differs from the stored
            // one triggers the second algorithm.
            if (bIsJustForJalrenex)
            {
                // ابتدا بر فرض اینکه فایل مجوز جدید ثبت شده باشد
                // و شناسه سیستم بر اساس اطلاعات کاربر مورد بازیابی قرار گیرد محاسبات انجام می شود
                computerId = GetAsyncComputerId(false).Trim();

                // در صورت عدم تطابق شناسه سیستم محاسبه شده و اطلاعات فعالسازی فایل مجوز
                // محاسبه شناسه سیستم بر اساس روش های جدید انجام می شود
                if (!string.IsNullOrEmpty(computerId) &&
                    !computerId.ToUpper().Trim().Equals(_adaptor.ComputerId.ToUpper().Trim()))

                    computerId = GetAsyncComputerId(true).Trim();
            }
            else
                computerId = GetAsyncComputerId(bIsJustForJalrenex).Trim();

            // An empty computed id goes straight to the logging and the failure result below.
            if (!string.IsNullOrEmpty(computerId))
            {
                // The normal path compares the ids in uppercase and trimmed, and one matching
                // five-character block is enough to pass.
                if (!bIsJustForJalrenex && 
                    CheckComputerIdExtra(_adaptor.ComputerId.ToUpper().Trim(), computerId.ToUpper().Trim()) == 1)

                    return true;

                // On the special path the ids are compared only when the vendor is empty or does
                // not contain the checked text. A matching vendor falls through to failure.
                if (bIsJustForJalrenex && (string.IsNullOrEmpty(virtualization) || !virtualization.ToUpper().Contains("VMWARE")))
                {
                    return CheckComputerIdExtra(_adaptor.ComputerId, computerId) == 1;
                }
            }

            _logProvider.Log($"{_adaptor.ComputerId} شناسه سیستم با اطلاعات فعالسازی مطابقت ندارد - شناسه سیستم در فایل مجوز  \r\n ", LogLevel.Error);
            _logProvider.Log($"{computerId} شناسه محاسبه شده توسط سرویس \r\n ", LogLevel.Error);
            return false;
        }
        /// <summary>
        /// EndInvoke right after BeginInvoke blocks until the read finishes, so the call behaves
        /// synchronously, and an exception thrown by the reader surfaces here.
        /// </summary>
        private string GetAsyncComputerId(bool bIsJustForJalrenex = false)
        {
            ReadComputerIdDelegate readComputerIdDelegate = null;

            if (bIsJustForJalrenex)
                readComputerIdDelegate = ReadComputerId_JustoForJalrenex;
            else
                readComputerIdDelegate = ReadComputerId;

            var oCallAsync = readComputerIdDelegate.BeginInvoke(null, null);
            var computerId = readComputerIdDelegate.EndInvoke(oCallAsync);
            return computerId;
        }


        private string ReadComputerId()
        {
            var computerId = string.Empty;

            var computerIdObject = new ComputerId(_applicationType, _logProvider);
            computerId = computerIdObject.GetComputerId();

            if (string.IsNullOrEmpty(computerId))
                return string.Empty;

            return computerId;
        }
        /// <summary>
        /// Returns 1 when any of the five 5-character blocks of the stored 25-character id equals
        /// the block at the same position in the computed id, ignoring case, and 0 otherwise. A
        /// stored id of any other length gives 0. Example: stored AAAAABBBBBCCCCCDDDDDEEEEE and
        /// computed XXXXXBBBBBYYYYYZZZZZWWWWW match on the second block, giving 1.
        /// </summary>
        public int CheckComputerIdExtra(string computerId, string calcComputerId)
        {
            var flag = 0;

            if (computerId.Length != 25)
                return flag;

            var fileComputerId = new string[] { computerId.Substring(0, 5), computerId.Substring(5, 5), computerId.Substring(10, 5), computerId.Substring(15, 5), computerId.Substring(20, 5) };

            var sComputerId = string.Empty;
            var computerIdEncrypt = string.Empty;

            sComputerId = calcComputerId.Trim();

            for (var j = 0; j < 5; j++)
            {
                computerIdEncrypt = sComputerId.Substring(j * 5, 5).ToUpper();

                if (fileComputerId[j].ToString().ToUpper().Equals(computerIdEncrypt))
                {
                    flag = 1;
                    break;
                }
            }
            return flag;
        }


        private string ReadComputerId_JustoForJalrenex()
        {
            var computerIdObject = new ComputerId(_applicationType, _logProvider);

            var sResult = computerIdObject.GetComputerId_JustForJalrenex();

            if (string.IsNullOrEmpty(sResult))
            {
                _logProvider.Log($"خطا در بازیابی شناسه سیستم\r\n ", LogLevel.Error);
                return string.Empty;
            }

            return sResult;
        }


        /// <summary>
        /// A missing list counts as no deactivation. Otherwise, any code whose text equals the file
        /// serial exactly, with case counted, marks the license as deactivated.
        /// </summary>
        bool CheckDeactiveCode()
        {
            var deactiveCodesObject = new DeactiveCodes(_applicationType, _logProvider);
            var deactiveCodes = deactiveCodesObject.GetDeactiveCodes();

            if (deactiveCodes == null)
                return false;

            return deactiveCodes.Where(code => code.ToString().Equals(_adaptor.FileSerial)).Any();
        }

        #region Constractor And Methods

        // Set Properties

        public LicenseCheck(ApplicationType applicationType, LockAdaptor.LockAdaptor adaptor, ILogProvider logProvider)
        {
            _applicationType = applicationType;
            _adaptor = adaptor;
            _logProvider = logProvider;
        }

        /// <summary>
        /// Always reports out of support date, without looking at the adaptor.
        /// </summary>
        public LockStatus VerifyLock()
        {
            return LockStatus.OutOfSupportDate;
        }

        /// <summary>
        /// Trial and TrialDate return fixed statuses. Full runs the checks below in order, and the
        /// first one that fails decides the status. An unknown version type throws.
        /// </summary>
        public LockStatus VerifyLock(string releaseDate)
        {
            switch (_adaptor.VersionType)
            {
                case VersionType.Trial:
                    return LockStatus.ValidTrial;
                case VersionType.TrialDate:
                    return LockStatus.LicenseExpirydate;
                case VersionType.Full:

                    if (_applicationType == ApplicationType.Winkart)
                        if (!CheckLicenseForHasCalcService())
                            return LockStatus.WinKartNotCalcService;

                    // The computer id check is skipped when the adaptor sets DoNotCheckComputerId.
                    if (!_adaptor.DoNotCheckComputerId && !CheckComputerId())
                        return LockStatus.LicenseCheckError;
                    if (CheckDeactiveCode())
                        return LockStatus.DeactiveCodeFound;
                    // The support date is always accepted, so a full license that gets this far
                    // ends with the special status when IsAmani is set and with Ok otherwise.
                    return CheckSupportDate(releaseDate) ? _adaptor.IsAmani ? LockStatus.AmaniLicenseCheckedSpecial : LockStatus.Ok : LockStatus.OutOfSupportDate;

                case VersionType.Others:

                    return LockStatus.LicenseDeactive;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        #endregion
    }
}
