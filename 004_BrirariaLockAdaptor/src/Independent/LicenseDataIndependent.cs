namespace Briraria.LockAdaptor.Independent
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Briraria.LockAdaptor.Common;
    using Briraria.Logging;

    /// <summary>
    /// The activated licence of one product, kept in the lock library's config (ConfigHelper)
    /// as the signed "KEY=value&lt;&gt;...&lt;&gt;SIGNEDVALUE=..." text the activation brought.
    /// Every value handed out is read through an adaptor, so only data that verifies with the
    /// product's key counts; without a stored licence, or with an unsigned one, every answer is
    /// the "not licensed" default (null data, Unknown types, false, 0).
    /// </summary>
    public class LicenseDataIndependent
    {
        internal const string SetupTimeKey = "LicenseSetupTime";

        private readonly ApplicationType _applicationType;
        private readonly ILogProvider _logProvider;
        private readonly int _trialTime;

        public LicenseDataIndependent(ApplicationType applicationType, ILogProvider logProvider, int trialTime = 0)
        {
            _applicationType = applicationType;
            _logProvider = logProvider;
            _trialTime = trialTime;
        }

        private string LicenseKey
        {
            get { return "LicenseData_" + _applicationType; }
        }

        private string StoredData
        {
            get
            {
                try
                {
                    return ConfigHelper.GetValue(LicenseKey);
                }
                catch (Exception ex)
                {
                    _logProvider?.Log(string.Format("Read License Data Error \r\n {0}", ex.Message), LogLevel.Error);
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// The stored licence entries, or null when this product has no activated licence.
        /// </summary>
        public IList<string> GetLicenseData(bool isNewVersion)
        {
            string data = StoredData;
            if (string.IsNullOrEmpty(data)) return null;
            return data.Split(new[] { "<>" }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// A borrowed (Amani) licence is in its period while today is not after its
        /// VALIDACTIVETIME and the stored licence is the same file, product and computer.
        /// </summary>
        public bool CheckValidActiveTime(string validActiveTime, string fileSerial, string productId, string computerId)
        {
            var adaptor = new LicenseAdaptor(GetLicenseData(false));
            if (!adaptor.IsSigned) return false;
            if (adaptor.FileSerial != fileSerial || adaptor.ProductId != productId || adaptor.ComputerId != computerId)
                return false;

            DateTime? endDate = ParseDate(validActiveTime);
            return endDate.HasValue && DateTime.Now.Date <= endDate.Value.Date;
        }

        public int GetPackageDaysRemain()
        {
            return new LicenseAdaptor(GetLicenseData(false)).PackageDaysRemain;
        }

        public int GetTimeAttendanceMobileVersionRemainDays()
        {
            return new ETSTimeAttendanceLockAdapter(GetLicenseData(false) ?? new List<string>()).MobileVersionActivityRemainDays;
        }

        public VersionType GetLicenseVersionType()
        {
            return new LicenseAdaptor(GetLicenseData(false)).VersionType;
        }

        public LockType GetLicenseLockType()
        {
            return new LicenseAdaptor(GetLicenseData(false)).LockType;
        }

        public bool GetLicenseYearlyUsagePermission()
        {
            return new LicenseAdaptor(GetLicenseData(false)).YearlyUsagePermission;
        }

        public bool HasTAMobileVersion()
        {
            return new ETSTimeAttendanceLockAdapter(GetLicenseData(false) ?? new List<string>()).HasMobileVersion;
        }

        public bool GetLicenseTAHasMobileVersion(List<string> data, out int taMobileVersionRemain)
        {
            var adaptor = new ETSTimeAttendanceLockAdapter(data);
            taMobileVersionRemain = adaptor.MobileVersionActivityRemainDays;
            return adaptor.HasMobileVersion;
        }

        public bool GetLicenseTAHasManagersDashboardDecSystem(List<string> data)
        {
            return new LicenseAdaptor(data).TimeAttendanceHasManagersDashboardDecSystem();
        }

        public bool GetLicenseTAHasThirsPartyWebservice(List<string> data)
        {
            return new LicenseAdaptor(data).TimeAttendanceHasThirdPartyWebservice();
        }

        public bool GetLicenseTAHasLogging(List<string> data)
        {
            return new LicenseAdaptor(data).TimeAttendanceHasLogging();
        }

        public int GetLicenseTAMobileUsers(List<string> data)
        {
            return new LicenseAdaptor(data).TAMobileUsers();
        }

        public bool GetLicenseUseTABasicWorkday(List<string> data)
        {
            return new LicenseAdaptor(data).UseTABasicWorkday();
        }

        /// <summary>
        /// Days left until the licence's VALIDACTIVETIME; 0 when it has passed or is unknown.
        /// </summary>
        public int GetActiveDateBySetupTime(List<string> data)
        {
            var adaptor = new LicenseAdaptor(data);
            if (!adaptor.IsSigned) return 0;
            DateTime? endDate = ParseDate(adaptor.ValidActiveTime);
            if (!endDate.HasValue) return 0;
            return Math.Max(0, (int)(endDate.Value.Date - DateTime.Now.Date).TotalDays);
        }

        /// <summary>
        /// Keeps the activation data when it verifies with the product's key; anything else is
        /// refused and nothing is stored.
        /// </summary>
        public bool SaveActivationData(string activationData)
        {
            var adaptor = new LicenseAdaptor(activationData);
            if (!adaptor.IsSigned)
            {
                _logProvider?.Log("SaveActivationData Error \r\n activation data is not signed by the product key", LogLevel.Error);
                return false;
            }
            try
            {
                ConfigHelper.SetValue(LicenseKey, activationData);
                ConfigHelper.SetValue(SetupTimeKey, DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
                return true;
            }
            catch (Exception ex)
            {
                _logProvider?.Log(string.Format("SaveActivationData Error \r\n {0}", ex.Message), LogLevel.Error);
                return false;
            }
        }

        /// <summary>
        /// Removes the stored licence; false when there was none.
        /// </summary>
        public bool DeactiveLicense(string licensedataValues)
        {
            if (string.IsNullOrEmpty(StoredData)) return false;
            try
            {
                ConfigHelper.RemoveKey(LicenseKey);
                return true;
            }
            catch (Exception ex)
            {
                _logProvider?.Log(string.Format("DeactiveLicense Error \r\n {0}", ex.Message), LogLevel.Error);
                return false;
            }
        }

        /// <summary>
        /// A signed licence cannot be rewritten here: Deactive removes it, any other state is
        /// refused.
        /// </summary>
        public bool ChangeLicenseState(VersionType versionType)
        {
            if (versionType == VersionType.Deactive)
                return DeactiveLicense(string.Empty);
            return false;
        }

        private static DateTime? ParseDate(string text)
        {
            try
            {
                return DateUtil.ParseDateTime(text);
            }
            catch (Exception)
            {
                return null;
            }
        }

        [Serializable]
        private class LicenseAdaptor : LockAdaptor
        {
            public LicenseAdaptor(IList<string> listLockData) : base(listLockData) { }

            public LicenseAdaptor(string lockData) : base(lockData) { }
        }
    }
}
