/*
 * Decides the license status for one application type from the data held in a lock adaptor.
 * VerifyLock branches on the adaptor's version type, and only an active license runs further
 * checks. Those checks run in order: the calc-service flag, the computer id comparison, the
 * deactivation code list, and then the support date. The computer id check gets an id for this
 * machine through the ComputerId client. It then counts how many of that id's 5-character blocks
 * match the stored 25-character id.
 */
using System;
using System.Linq;
using Briraria.Logging;

namespace Briraria.LockAdaptor.Independent
{
    internal class LicenseCheckIndependent : ILockIndependent
    {
        private readonly LockAdaptor _adaptor;
        private readonly ApplicationType _applicationType;
        private delegate string ReadComputerIdDelegate();
        private ILogProvider _logProvider;

        #region Private Methods
        /// <summary>
        /// Passes for every application type except WinKartNewCalcService. For that type it also
        /// passes when the adaptor is not a WinKartNewLockAdaptor; otherwise the adaptor's
        /// HasCalcService flag decides.
        /// </summary>
        private bool CheckLicenseForHasCalcService()
        {
            if (_applicationType != ApplicationType.WinKartNewCalcService)
                return true;

            var winKartNewLockAdaptor = _adaptor as WinKartNewLockAdaptor;
            if (winKartNewLockAdaptor != null)
            {
                var adaptor = winKartNewLockAdaptor;
                return adaptor.HasCalcService;
            }
            return true;
        }

        /// <summary>
        /// Accepts any date, so an active license that passes the earlier checks always ends as Ok
        /// or Amani.
        /// </summary>
        private bool CheckSupportDate(string releaseDate)
        {
            return true;
        }

        private bool CheckComputerId()
        {
            // The shorter id check applies only to Jalrenex at version 158 or later. The version is
            // compared after removing the dots, so "1.5.8" becomes 158.
            var bIsJustForJalrenex = (_adaptor.ApplicationType == ApplicationType.Jalrenex && Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.Jalrenex).Replace(".", string.Empty)) >= 158);

            // This is the system vendor reported by WMI. It is an empty string when the query
            // fails, and the vendor test below is then skipped.
            var virtualMachine = new GetHardwareInfo().GetSystemInfo("ComputerSystemProduct", "Vendor");

            string calcComputerId = string.Empty;

            if (bIsJustForJalrenex)
            {
                // First tries the Jalrenex-specific id. If a non-empty result does not equal the
                // stored id, it falls back to the general id.
                calcComputerId = GetAsyncComputerId(true).Trim();
                if (!string.IsNullOrEmpty(calcComputerId) && !calcComputerId.ToUpper().Trim().Equals(_adaptor.ComputerId.ToUpper().Trim()))
                    calcComputerId = GetAsyncComputerId(false).Trim();
            }
            else
                calcComputerId = GetAsyncComputerId(bIsJustForJalrenex).Trim();

            // An empty calculated id fails the check, and both the stored id and the calculated id
            // are logged.
            if (!string.IsNullOrEmpty(calcComputerId))
            {
                if (!bIsJustForJalrenex)
                {
                    // Outside the Jalrenex path, at least two of the five blocks must match.
                    return (this.CheckComputerIdExtra(_adaptor.ComputerId.ToUpper().Trim(),calcComputerId.ToUpper().Trim()) >= 2);

                }
                else
                {
                    // In the Jalrenex path, mustAgree is always 1 here. A VMware vendor also gives
                    // 1.
                    var mustAgree = bIsJustForJalrenex ? 1 : 2;
                    if (!string.IsNullOrEmpty(virtualMachine))
                        if (virtualMachine.ToUpper().Contains("VMWARE"))
                            mustAgree = 1;

                    return (this.CheckComputerIdExtra(_adaptor.ComputerId.ToUpper().Trim(),calcComputerId.ToUpper().Trim(),bIsJustForJalrenex) >= mustAgree);

                }
            }
            else
            {
                _logProvider.Log(string.Format("{0}" + " شناسه سیستم با اطلاعات فعالسازی مطابقت ندارد - شناسه سیستم در فایل مجوز  \r\n ", _adaptor.ComputerId), LogLevel.Error);
                _logProvider.Log(string.Format("{0}" + " شناسه محاسبه شده توسط سرویس \r\n ", calcComputerId), LogLevel.Error);
                return false;
            }
        }

        /// <summary>
        /// Chooses either the Jalrenex-specific reader or the general one. EndInvoke is called
        /// right after BeginInvoke and blocks until the reader returns, so the caller still waits
        /// for the id.
        /// </summary>
        private string GetAsyncComputerId(bool bIsJustForJalrenex = false)
        {
            ReadComputerIdDelegate readComputerIdDelegate = null;

            if (bIsJustForJalrenex)
                readComputerIdDelegate =
                    new ReadComputerIdDelegate(ReadComputerId_JustoForJalrenex);
            else
                readComputerIdDelegate = new ReadComputerIdDelegate(ReadComputerId);


            var result1 = readComputerIdDelegate.BeginInvoke(null, null);
            var calcComputerId = readComputerIdDelegate.EndInvoke(result1);
            return calcComputerId;
        }


        private string ReadComputerId()
        {
            string computerId = string.Empty;
            var computerIdServiceClient = new ComputerId(_applicationType, _logProvider);
            computerId = computerIdServiceClient.GetComputerId();


            // A null id from the client is turned into an empty string, which CheckComputerId
            // treats as a failure.
            if (string.IsNullOrEmpty(computerId))
                return string.Empty;
            else
                return computerId;
        }



        /// <summary>
        /// Counts block matches between the stored id and the calculated id. The stored id must be
        /// exactly 25 characters, or the result is 0, and the calculated id is expected to be at
        /// least 25 characters. Both ids are cut into five 5-character blocks, and each stored
        /// block is compared with every calculated block regardless of position. For example,
        /// stored AAAAABBBBBCCCCCDDDDDEEEEE against calculated BBBBBAAAAAXXXXXYYYYYZZZZZ gives 2.
        /// </summary>
        public  int CheckComputerIdExtra(string computerId,string calcComputerId,bool bIsJustForJalrenex=false)
        {
            int found = 0; 


            if (computerId.Length != 25)
            {
                return found;
            }

            string[] computerIdCheck =
            {
                computerId.Substring(0, 5),
                computerId.Substring(5, 5),
                computerId.Substring(10, 5),
                computerId.Substring(15, 5),
                computerId.Substring(20, 5)
            };


            string thisComputerId = string.Empty;

            thisComputerId = calcComputerId.Trim();
            
            string computerNameCheck = string.Empty;
            for (int i = 0; i < 5; i++)
            {
                for (int k = 0; k < 5; k++)
                {
                    computerNameCheck = thisComputerId.Substring(k*5, 5).ToUpper();
                    if (computerIdCheck[i].ToString().ToUpper().Equals(computerNameCheck))
                    {
                        found++;
                        // In Jalrenex mode, counting stops at the first match, so the result is 0 or
                        // 1.
                        if (bIsJustForJalrenex)
                        {
                            break;
                        }
                    }
                }

                if (bIsJustForJalrenex && found >= 1)
                {
                    break;
                }
            }

            return found;
        }

        private string ReadComputerId_JustoForJalrenex()
        {
            var computerIdServiceClient = new ComputerId(_applicationType, _logProvider);
            var computerId = computerIdServiceClient.GetComputerId_JustForJalrenex();
            // Unlike the general reader, this reader logs an error when the id comes back null or
            // empty.
            if (string.IsNullOrEmpty(computerId))
            {
                _logProvider.Log(string.Format("خطا در بازیابی شناسه سیستم"
                    + "\r\n "), LogLevel.Error);
                return string.Empty;
            }
            else
                return computerId;
        }

        /// <summary>
        /// Returns true when the adaptor's FileSerial appears in the deactivation code list,
        /// comparing each code's ToString exactly. A null list counts as not deactivated.
        /// </summary>
        private bool CheckDeactiveCode()
        {
            var deactiveCodesClient = new DeactiveCodes(_applicationType, _logProvider);
            var deactiveCodes = deactiveCodesClient.GetDeactiveCodes();

            if (deactiveCodes == null)
                return false;
            else
                return deactiveCodes.Where(code => code.ToString().Equals(_adaptor.FileSerial)).Any();
        }

        #endregion

        public LicenseCheckIndependent(ApplicationType applicationType, LockAdaptor adaptor, ILogProvider logProvider)
        {
            _applicationType = applicationType;
            _adaptor = adaptor;
            _logProvider = logProvider;
        }

        /// <summary>
        /// This overload takes no release date and returns OutOfSupportDate without checking
        /// anything.
        /// </summary>
        public LockStatusIndependent VerifyLock()
        {
            return LockStatusIndependent.OutOfSupportDate;
        }

        public LockStatusIndependent VerifyLock(string releaseDate)
        {

            switch (_adaptor.VersionType)
            {
                case VersionType.ValidTrial:
                    return LockStatusIndependent.ValidTrial;
                case VersionType.Expirydate:
                    return LockStatusIndependent.LicenseExpirydate;
                case VersionType.Active:
                    if (_applicationType == ApplicationType.WinKartNewCalcService)
                        if (!CheckLicenseForHasCalcService())
                            return LockStatusIndependent.WinKartNotCalcService;

                    // The computer id check runs only when it is not disabled and a stored id
                    // exists. A failure here is returned before the deactivation codes are looked
                    // at.
                    if (!(_adaptor.DoNotCheckComputerId) && (!string.IsNullOrEmpty(_adaptor.ComputerId)) &&
                        (!CheckComputerId()))
                        return LockStatusIndependent.LicenseCheckError;
                    else if (CheckDeactiveCode())
                        return LockStatusIndependent.DeactiveCodeFound;
                    else
                        return CheckSupportDate(releaseDate)
                            ? (_adaptor.IsAmani
                                ? LockStatusIndependent.Amani
                                : LockStatusIndependent.Ok)
                            : LockStatusIndependent.OutOfSupportDate;

                case VersionType.Deactive:
                    return LockStatusIndependent.LicenseDeactive;
                default:
                    // Any version type not listed above throws.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
