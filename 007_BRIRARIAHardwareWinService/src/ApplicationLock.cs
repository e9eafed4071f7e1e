/*
 * Loads the service's licence settings and exposes them as feature flags, counts and
 * per-device-model serial lists. Normally they come from a hardware dongle reached through a lock
 * server; in trial mode they are fixed values. StartCheck(logger) must run first: it creates the
 * shared static dongle, verifies it, copies the adaptor's data into the properties, logs the
 * result and subscribes to dongle errors. The static IsLockStillActive flag is the state other
 * code reads: StartCheck sets it, a dongle error clears it, and StartCheckingLockAgain can set it
 * again by retrying verification. A failed verification ends the process with Environment.Exit(0),
 * and StopCheck disposes the dongle for non-trial licences.
 */
using System;
using System.Collections.Generic; 
using System.Linq;
using System.Threading;
using BRIRARIA.Utils;
using Briraria.LockAdaptor;
using BRIRARIA.Hardware.WinService.Properties;
using BRIRARIA.Hardware.WinService.Facilities.Log;
using BRIRARIA.Utils.LicenseService;
using System.Reflection;

namespace BRIRARIA.Hardware.WinService
{
    public class ApplicationLock
    {
        /// <summary>
        /// Optional logger used by the error handler, the settings dump and the serial-check catch
        /// blocks; every use checks it for null, while StartCheck logs through its own parameter
        /// instead.
        /// </summary>
        private readonly ILogProvider _logProvider;
        public string CustomerName { get; private set; }
        /// <summary>
        /// Taken from the SMSCustomerCode setting when that is positive, otherwise from the licence
        /// web service by customer name; it stays 0 when the SMS step is skipped.
        /// </summary>
        public int CustomerCode_SMSSystem { get; private set; }
        public int NumberOfClerk { get; private set; }
        public int NumberOfClock { get; private set; }
        /// <summary>
        /// Keeps 1 unless the licence web service returns a positive code for the fixed company
        /// name during StartCheck.
        /// </summary>
        public int BrirariaCustomerCode_SMSSystem { get; private set; } = 1;
        public HardwareType HardwareType { get; private set; }
        public bool HasDbOutput { get; private set; }
        public bool HasWinKartOutput { get; private set; }
        public bool HasMonitoring { get; private set; }
        public bool HasThirdPartyOutput { get; private set; }
        public bool IsTrialVersion { get; private set; }
        public bool SendSmsPermission { get; private set; }
        public int SendSmsPeopleAllowCount { get; private set; }
        /// <summary>
        /// Publicly settable; StartCheck resets it to "0" before the SMS lookup, and nothing in
        /// this class raises it.
        /// </summary>
        public string SMSCredit { get; set; } = "0";
        /// <summary>
        /// Static like the other lock-wide values, so the last StartCheck on any instance decides
        /// it for the whole process.
        /// </summary>
        public static bool HasVirdiDumpingFeature { get; private set; }
        public bool HasChargonOutput { get; private set; }
        public bool HasClienteleFeature { get; private set; }

        /// <summary>
        /// Guards the static flag so callers on other threads and the dongle error handler never
        /// race on it; get and set both take this same lock.
        /// </summary>
        private static readonly object _IsLockStillActiveLock = new object();
        public static bool IsLockStillActive
        {
            get { lock (_IsLockStillActiveLock) { return _isLockStillActive; } }
            set { lock (_IsLockStillActiveLock) { _isLockStillActive = value; } }
        }
        public bool SendSmsIsForSchool { get; private set; } = false;

        public DateTime TrialExpireDate { get; private set; }

        public bool HasEtsTimeAttendanceOutput { get; private set; }

        public bool HasDumpStShine { get; private set; }
        public bool HasDumpStVision { get; private set; }
        public bool HasDumpStFace_710_110 { get; private set; }
        public bool HasDumpStFace_120_160 { get; private set; }
        public bool HasDumpSTP { get; private set; }

        public bool HasSeltalinWebserviceOutput { get; private set; } = false;
        public bool HasOtherCompanieshWebserviceOutput { get; private set; } = false;
        public static bool HasReadFromExcelFile { get; private set; } = false;

        /// <summary>
        /// The table-dumping permission and its clock and person limits are copied straight from
        /// the lock adaptor; in trial mode they stay false and 0.
        /// </summary>
        public bool HasDatabaseTableDumpingPermission { get; private set; } = false;

        /// <summary>
        /// True only when the StFace_120_160 model is allowed and the lock's serial list for it has
        /// exactly zero entries; a null list gives false, because a null count never equals 0.
        /// </summary>
        public static bool HasStFace_120_160_Unlimited { get; private set; } = false;
        public int DatabaseTableDumpingClockCount { get; private set; } = 0;
        public int DatabaseTableDumpingPersonCount { get; private set; } = 0;

        /// <summary>
        /// Static lists shared by every instance; each constructor replaces all five with new empty
        /// lists, so creating another ApplicationLock discards any serials loaded earlier.
        /// </summary>
        public static List<string> StShineValidSerials { get; private set; }
        public static List<string> StVisionValidSerials { get; private set; }
        public static List<string> StFace_710_110_ValidSerials { get; private set; }
        public static List<string> StFace_120_160_ValidSerials { get; private set; }
        public static List<string> Stp_ValidSerials { get; private set; }


        /// <summary>
        /// Non-trial lock whose trial expiry is just the construction time.
        /// </summary>
        public ApplicationLock(ILogProvider logProvider) : this(false, DateTime.Now, logProvider)
        {
        }

        /// <summary>
        /// Starts with a placeholder customer name, which stays if the lock data is never read.
        /// </summary>
        public ApplicationLock(bool isTrialVersion, DateTime trialExpireDate, ILogProvider logProvider)
        {
            CustomerName = "Lock not found";
            IsTrialVersion = isTrialVersion;
            TrialExpireDate = trialExpireDate;
            _logProvider = logProvider;
            StShineValidSerials = new List<string>();
            StVisionValidSerials = new List<string>();
            StFace_710_110_ValidSerials = new List<string>();
            StFace_120_160_ValidSerials = new List<string>();
            Stp_ValidSerials = new List<string>();
        }
        public void StartCheck()
        {
        }
        public void StopCheck()
        {
            // Trial licences never create a dongle, so only the non-trial path disposes it; the
            // static field itself is left set.
            if (IsTrialVersion) return;
            _dongle?.Dispose();
        }
        /// <summary>
        /// One dongle per process, shared by StartCheck, StartCheckingLockAgain and StopCheck.
        /// </summary>
        static Dongle _dongle;
        static bool _isLockStillActive = false;
        /// <summary>
        /// Converted with Convert.ToDateTime when the dongle is created, and echoed in the startup
        /// debug log.
        /// </summary>
        private const string ReleaseDate = "2022/02/26";
        /// <summary>
        /// Attached only after a successful StartCheck. It logs the error type and message when a
        /// logger exists and always clears IsLockStillActive, which StartCheckingLockAgain can set
        /// back.
        /// </summary>
        private void DongleOnDongleError(DongleErrorEventArgs dongleErrorEventArgs)
        {
            if (_logProvider != null)
            {
                _logProvider.Log(
                    string.Format("Dongle Error : {0} \r\n Message : \r\n {1}",
                        dongleErrorEventArgs.DongleErrorType,
                        dongleErrorEventArgs.ErrorMessage), LogLevel.Error);
            }
            IsLockStillActive = false;
        }
        /// <summary>
        /// Returns false without touching the flag when no dongle exists, because the initial
        /// Unknown result never equals NoError.
        /// </summary>
        public static bool StartCheckingLockAgain()
        {
            DongleErrorType lockVerifyDongleErrorType = DongleErrorType.Unknown;
            if (_dongle != null)
            {
                // Makes up to five VerifyLock calls and sleeps 500 ms after each failure,
                // including the last; five failures cost five calls and about 2.5 s of sleep, then
                // the method returns false.
                int loopCount = 0;
                do
                {
                    lockVerifyDongleErrorType = _dongle.VerifyLock();
                    if (lockVerifyDongleErrorType != DongleErrorType.NoError) Thread.Sleep(500);
                } while (lockVerifyDongleErrorType != DongleErrorType.NoError && (++loopCount) < 5);
                // Only success changes the flag; a failure leaves whatever value it already had.
                if (lockVerifyDongleErrorType == DongleErrorType.NoError) IsLockStillActive = true;
            }
            return lockVerifyDongleErrorType == DongleErrorType.NoError;
        }
        public void VerifyLock()
        {
        }

        /// <summary>
        /// Writes one Information entry with 21 placeholders, {0} to {20}, matched in order by 21
        /// arguments; the serial texts come from GetDeviceValidSerialsForLog, and the webservice
        /// line reports HasOtherCompanieshWebserviceOutput.
        /// </summary>
        private void LogLockSettings()
        {
            string StShineSerial, StVisionSerial, Face_710_110_Serial, Face_120_160_Serial, StpSerial;
            GetDeviceValidSerialsForLog(out StShineSerial, out StVisionSerial, out Face_710_110_Serial, out Face_120_160_Serial, out StpSerial);
            if (_logProvider != null)
            {
                _logProvider.Log(
                    string.Format(
                        "Lock Verify Ok " +
                        "\r\n [Lock Settings] " +
                        "\r\n [CustomerName]={0} " +
                        "\r\n [NumberOfClerk]={1} " +
                        "\r\n [NumberOfClock]={2} " +
                        "\r\n [HardwareType]={3} " +
                        "\r\n [HasMonitoring]={4} " +
                        "\r\n [HasDbOutput]={5} " +
                        "\r\n [HasWinKartOutput]={6} " +
                        "\r\n [HasThirdPartyExport]={7} " +
                        "\r\n [HasEtsTimeAttendanceOutput]={8} " +
                        "\r\n [HasDumpStShine]={9} " +
                        "\r\n [HasDumpStVision]={10} " +
                        "\r\n [HasDumpStFace_710_110]={11} " +
                        "\r\n [HasDumpStFace_120_160]={12} " +
                        "\r\n [HasDumpStp]={13} " +
                        "\r\n [StShine Valid Serials] ={14} " +
                        "\r\n [StVision Valid Serials] ={15} " +
                        "\r\n [StFace_710_110 Valid Serials] ={16} " +
                        "\r\n [StFace_120_160 Valid Serials] ={17} " +
                        "\r\n [HasWebserviceOutput] ={18} \r\n" +
                        "[HasChargonOutput] ={19} \r\n" +
                        "[HasClienteleFeature] ={20} \r\n",
                        CustomerName, NumberOfClerk, NumberOfClock, HardwareType, HasMonitoring, HasDbOutput,
                        HasWinKartOutput, HasThirdPartyOutput, HasEtsTimeAttendanceOutput, HasDumpStShine,
                        HasDumpStVision, HasDumpStFace_710_110, HasDumpStFace_120_160, HasDumpSTP,
                        StShineSerial, StVisionSerial, Face_710_110_Serial, Face_120_160_Serial,
                        HasOtherCompanieshWebserviceOutput, HasChargonOutput, HasClienteleFeature
                            ), LogLevel.Information);
            }
        }
        /// <summary>
        /// Concatenates each static serial list into one string per model, with a newline before
        /// every serial; for example, StShine ["A","B"] gives "\nA\nB".
        /// </summary>
        private void GetDeviceValidSerialsForLog
            (out string StShineSerial, 
            out string StVisionSerial, 
            out string Face_710_110_Serial, 
            out string Face_120_160_Serial, 
            out string StpSerial)
        {
            StShineSerial = string.Empty;
            foreach (string serial in StShineValidSerials)
            {
                StShineSerial = string.Format("{0}\n{1}", StShineSerial, serial);
            }

            StVisionSerial = string.Empty;
            foreach (string serial in StVisionValidSerials)
            {
                // For this list and the two face lists, the tab is prefixed to the whole
                // accumulated text on each pass, so ["A","B"] gives "\t\t\nA\nB", with one leading
                // tab per serial.
                StVisionSerial = string.Format("\t{0}\n{1}", StVisionSerial, serial);
            }

            Face_710_110_Serial = string.Empty;
            foreach (string serial in StFace_710_110_ValidSerials)
            {
                Face_710_110_Serial = string.Format("\t{0}\n{1}", Face_710_110_Serial, serial);
            }

            Face_120_160_Serial = string.Empty;
            foreach (string serial in StFace_120_160_ValidSerials)
            {
                // Skips a serial whose text already occurs anywhere in the built string, which
                // drops repeats and also any serial contained in an earlier one, such as "12"
                // after "123".
                if (!Face_120_160_Serial.Contains(serial))
                    Face_120_160_Serial = string.Format("\t{0}\n{1}", Face_120_160_Serial, serial);
            }

            StpSerial = string.Empty;
            foreach (string serial in Stp_ValidSerials)
            {
                StpSerial = string.Format("{0}\n{1}", StpSerial, serial);
            }
        }
        private bool HasDumpStShineCheck(byte[] reservedItemsByte, out List<string> validSerials)
        {
            validSerials = new List<string>();
            try
            {
                string str = System.Text.Encoding.BigEndianUnicode.GetString(reservedItemsByte);
                if (!string.IsNullOrEmpty(str))
                {
                    string[] strList = str.Split('^');
                    if (strList.Length > 0)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// Clears the active flag first, so it is true afterwards only if the dongle verified; any
        /// exception that escapes the steps below reaches the last catch, which logs it and exits
        /// the process.
        /// </summary>
        public void StartCheck(WindowsEventLogProvider logger)
        {
            try
            {
                var version = Assembly.GetExecutingAssembly().GetName().Version;
                IsLockStillActive = false;
                string LockServerIpExp = string.Empty, LockServerPortExp = string.Empty;
                
                // Defaults used when the settings cannot be read; the exception message is kept
                // and written in the debug line below instead of stopping startup.
                string LockServerIp = "127.0.0.1";
                try { LockServerIp = Settings.Default.LockServerIp; }
                catch (Exception ex) { LockServerIpExp = ex.Message; }

                int LockServerPort = 17590;
                try { LockServerPort = Settings.Default.LockServerPort; }
                catch (Exception ex) { LockServerPortExp = ex.Message; }

                if (!IsTrialVersion)
                {
                    // The lock server address, the release date and any settings-read errors are
                    // logged only on the non-trial path.
                    logger.Log($"LockServerIp : {LockServerIp}, LockServerPort : {LockServerPort} , ReleaseDate : {ReleaseDate} - LockServerIp error message : {LockServerIpExp} - LockServerPort error message : {LockServerPortExp}", LogLevel.Debug);
                    try
                    {
                        // The timeout is in milliseconds; the release date and this assembly's
                        // version are passed to the dongle together with the application type.
                        _dongle = new Dongle(ApplicationType.WinService, LockServerIp, LockServerPort, 10000 /* 10 seconds */, Convert.ToDateTime(ReleaseDate), version.ToString(), false);
                    }
                    catch (Exception ex)
                    {
                        logger.Log($"Create Dongle Error : {ex.Message}  - Inner exception error msg : {ex.InnerException?.Message}", LogLevel.Debug);
                    }
                    
                    LockAdaptor adaptor;
                    // Any result other than NoError logs the error type and ends the process with
                    // exit code 0.
                    var verifyResult = _dongle.VerifyAndGetLockData(out adaptor);
                    if (verifyResult == DongleErrorType.NoError)
                    {
                        logger.Log("Dongle Created", LogLevel.Debug);
                        // Set before the adaptor is read, so it stays true even if copying the
                        // settings below throws into the catch at the end of this block.
                        IsLockStillActive = true;
                        try
                        {
                            // A direct cast throws if the adaptor is another type; a null adaptor
                            // is logged, and then the next member access throws. Either way, the
                            // remaining settings keep their defaults.
                            var winServiceLockAdaptor = ((WinServiceLockAdaptor)adaptor);
                            if (winServiceLockAdaptor == null) logger.Log("adaptor is null", LogLevel.Debug);
                            CustomerName = winServiceLockAdaptor.CustomerName;
                            HasVirdiDumpingFeature = winServiceLockAdaptor.HasVirdiDeviceDumping;
                            NumberOfClock = winServiceLockAdaptor.NumberOfClock;
                            NumberOfClerk = winServiceLockAdaptor.NumberOfClerk;
                            SendSmsPermission = winServiceLockAdaptor.HasSendSmsPermission;
                            SendSmsPeopleAllowCount = winServiceLockAdaptor.SendSmsPeopleAllowCount;
                            SendSmsIsForSchool = winServiceLockAdaptor.SendSmsIsForSchool;
                            HasChargonOutput = winServiceLockAdaptor.HasChargonOutput;
                            HasClienteleFeature = winServiceLockAdaptor.HasClienteleFeature;
                            // Copies the two flags into Common's static properties for code that
                            // reads them there.
                            Common.HasChargonOutput = HasChargonOutput;
                            Common.HasClienteleFeature = HasClienteleFeature;
                            logger.Log($"HasClienteleFeature (امکان ارتباط با سیستم ارباب رجوع) -> {HasClienteleFeature} - CustomerName : {CustomerName}", LogLevel.Information);

                            try
                            {
                                // SMS codes are looked up only with a web connection and the
                                // lock's SMS permission; any failure here is logged, and the rest
                                // of the settings are still copied.
                                bool HasInternetConnection = Common.HasConnectionToWeb();
                                SMSCredit = "0";
                                if (HasInternetConnection && SendSmsPermission)
                                {
                                    using (var ls = new LicenseService())
                                    {
                                        var sms = string.Empty;
                                        string customerName = CommonStatic.PersianChar(CustomerName);
                                        // A positive SMSCustomerCode setting overrides the lookup;
                                        // the name used for the lookup is first passed through
                                        // CommonStatic.PersianChar.
                                        if (Settings.Default.SMSCustomerCode > 0)
                                            CustomerCode_SMSSystem = Settings.Default.SMSCustomerCode;
                                        else
                                            CustomerCode_SMSSystem = ls.GetCustomerCodeByName(customerName);
                                        BrirariaCustomerCode_SMSSystem = ls.GetCustomerCodeByName(CommonStatic.PersianChar("شرکت علم و صنعت"));
                                        // Falls back to 1 when the lookup returns zero or a
                                        // negative code.
                                        if (!(BrirariaCustomerCode_SMSSystem > 0)) BrirariaCustomerCode_SMSSystem = 1;
                                        logger.Log($"Sms requirement -> CustomerName : {customerName} - CustomerCode : {CustomerCode_SMSSystem}", LogLevel.Information);
                                    }
                                }

                                logger.Log($"Sms requirement -> HasConnectionToWeb : {HasInternetConnection} - LockSendSmsPermission : {SendSmsPermission} , CustomerName : {CustomerName} - CustomerCode : {CustomerCode_SMSSystem}", LogLevel.Information);
                            }
                            catch (Exception ex)
                            {
                                logger.Log($"GetCustomerCodeByName WS -> error : {ex.Message}", LogLevel.Error);
                            }
                            HardwareType = winServiceLockAdaptor.HardwareType;
                            HasMonitoring = winServiceLockAdaptor.HasMonitoring;
                            HasDbOutput = winServiceLockAdaptor.HasDBOutput;
                            HasWinKartOutput = winServiceLockAdaptor.HasWinKartOutput;
                            HasThirdPartyOutput = winServiceLockAdaptor.HasThirdPartyOutPut;
                            // The ETS time-attendance output follows the third-party output flag
                            // rather than a separate lock value.
                            HasEtsTimeAttendanceOutput = HasThirdPartyOutput;
                            // The Seltalin web-service output is always turned off for dongle
                            // licences, whatever the lock holds.
                            HasSeltalinWebserviceOutput = false;
                            HasReadFromExcelFile = winServiceLockAdaptor.HasReadPersonItemsFromExcelFile;
                            HasOtherCompanieshWebserviceOutput = winServiceLockAdaptor.HasWebServiceCalling;
                            HasDatabaseTableDumpingPermission = winServiceLockAdaptor.HasDatabaseTableDumpingPermission;
                            DatabaseTableDumpingClockCount = winServiceLockAdaptor.DatabaseTableDumpingClockCount;
                            DatabaseTableDumpingPersonCount = winServiceLockAdaptor.DatabaseTableDumpingPersonCount;


                            // Each clock model is a flag in myValidClockType, and (type & flag) ==
                            // flag tests that bit. Each test has its own try, so a failure leaves
                            // only that model off and the next one is still checked.
                            bool HasStShineSerialCheck = false;
                            try
                            {
                                HasStShineSerialCheck = (winServiceLockAdaptor.ClockSerialList.myValidClockType & BrirariaClocks.Internal.ClockType.StShine_StElite) == BrirariaClocks.Internal.ClockType.StShine_StElite;
                                HasDumpStShine = HasStShineSerialCheck;
                            }
                            catch (Exception ex)
                            {
                                _logProvider?.Log(string.Format("VerifyAndGetLockData Error (StShine/StElite Serials) : \r\n {0}", ex.Message), LogLevel.Error);
                            }
                            // Serials are appended only when the model is allowed and the lock
                            // lists at least one; a null list is skipped through the
                            // null-conditional Count.
                            if (HasStShineSerialCheck && winServiceLockAdaptor.ClockSerialList.myValidSerialList_STShine?.Count > 0)
                                StShineValidSerials.AddRange(winServiceLockAdaptor.ClockSerialList.myValidSerialList_STShine);
                            

                            bool HasStVisionSerialCheck = false;
                            try
                            {
                                HasStVisionSerialCheck = (winServiceLockAdaptor.ClockSerialList.myValidClockType & BrirariaClocks.Internal.ClockType.StVision) == BrirariaClocks.Internal.ClockType.StVision;
                                HasDumpStVision = HasStVisionSerialCheck;
                            }
                            catch (Exception ex)
                            {
                                _logProvider?.Log(string.Format("VerifyAndGetLockData Error (StVision Serials) : \r\n {0}", ex.Message), LogLevel.Error);
                            }
                            if (HasStVisionSerialCheck && winServiceLockAdaptor.ClockSerialList.myValidSerialList_STVision?.Count > 0)
                                StVisionValidSerials.AddRange(winServiceLockAdaptor.ClockSerialList.myValidSerialList_STVision);
                            

                            bool HasStFace_710_110_SerialCheck = false;
                            try
                            {
                                HasStFace_710_110_SerialCheck = (winServiceLockAdaptor.ClockSerialList.myValidClockType & BrirariaClocks.Internal.ClockType.StFace_710_110) == BrirariaClocks.Internal.ClockType.StFace_710_110;
                                HasDumpStFace_710_110 = HasStFace_710_110_SerialCheck;
                            }
                            catch (Exception ex)
                            {
                                _logProvider?.Log(string.Format("VerifyAndGetLockData Error (StFace_710_110 Serials) : \r\n {0}", ex.Message), LogLevel.Error);
                            }
                            if (HasStFace_710_110_SerialCheck && winServiceLockAdaptor.ClockSerialList.myValidSerialList_STFace_710_110?.Count > 0)
                                StFace_710_110_ValidSerials.AddRange(winServiceLockAdaptor.ClockSerialList.myValidSerialList_STFace_710_110);



                            bool HasStFace_120_160_SerialCheck = false;
                            try
                            {
                                HasStFace_120_160_SerialCheck = (winServiceLockAdaptor.ClockSerialList.myValidClockType & BrirariaClocks.Internal.ClockType.StFace_120_160) == BrirariaClocks.Internal.ClockType.StFace_120_160;
                                HasDumpStFace_120_160 = HasStFace_120_160_SerialCheck;
                            }
                            catch (Exception ex)
                            {
                                _logProvider?.Log(string.Format("VerifyAndGetLockData Error (StFace_120_160 Serials) : \r\n {0}", ex.Message), LogLevel.Error);
                            }
                            try
                            {
                                if (HasStFace_120_160_SerialCheck && winServiceLockAdaptor.ClockSerialList.myValidSerialList_STFace_120_160?.Count > 0)
                                    StFace_120_160_ValidSerials?.AddRange(winServiceLockAdaptor.ClockSerialList.myValidSerialList_STFace_120_160);
                                // An allowed model with serials ["X"] gives false, and an allowed
                                // model with an empty list gives true; a disallowed model always
                                // gives false.
                                HasStFace_120_160_Unlimited = HasStFace_120_160_SerialCheck && winServiceLockAdaptor.ClockSerialList.myValidSerialList_STFace_120_160?.Count == 0;
                            }
                            catch (Exception ex)
                            {
                                _logProvider?.Log(string.Format("VerifyAndGetLockData Error (StFace_120_160 Serials) : \r\n {0}", ex.Message), LogLevel.Error);
                            }

                            // The settings are logged before the error handler is attached, so
                            // dongle errors raised before this point do not clear
                            // IsLockStillActive through the handler.
                            LogLockSettings();
                            _dongle.OnDongleError += DongleOnDongleError;
                        }
                        catch (Exception ex)
                        {
                            logger.Log($"VerifyAndGetLockData Error ** : \r\n {ex.Message}", LogLevel.Error);
                        }
                    }
                    else
                    {
                        logger.Log($"VerifyAndGetLockData Error * : \r\n {verifyResult}", LogLevel.Error);
                        // Exit code 0 ends the service process after a failed verification.
                        Environment.Exit(0);
                    }
                }
                else
                {
                    // Trial values are fixed, and flags not set here keep their defaults; no
                    // dongle is created, so IsLockStillActive stays false and StopCheck does
                    // nothing.
                    CustomerName = "نسخه آزمایشی 15 روزه";
                    NumberOfClerk = 100;
                    NumberOfClock = 100;
                    HardwareType = HardwareType.SingleClerkNClock;
                    HasMonitoring = true;
                    HasDbOutput = true;
                    HasWinKartOutput = true;
                    HasDumpStShine = true;
                    LogLockSettings();
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception, including its stack trace, and then exits.
                logger.Log($"Prepare Lock Failed : \r\n {ex}", LogLevel.Error);
                Environment.Exit(0);
            }
        }
        void WriteLockServiceSerials(WindowsEventLogProvider logger)
        {
            string serialStr = string.Empty;
            int I = 0;

            try
            {
                if (HasDumpStFace_120_160)
                {
                    I = StFace_120_160_ValidSerials.Count;
                    foreach (var item in StFace_120_160_ValidSerials)
                    {
                        serialStr += item + "\n";
                    }
                    logger.Log($"Lock Service StFace_120_160 Serials : \n{serialStr}", LogLevel.Information);
                    serialStr = string.Empty;
                }
            }
            catch
            {
            }
            try
            {
                if (HasDumpStFace_710_110)
                {
                    I = StFace_710_110_ValidSerials.Count;
                    foreach (var item in StFace_710_110_ValidSerials)
                    {
                        serialStr += item + "\n";
                    }
                    logger.Log($"Lock Service StFace_710_110 Serials : \n{serialStr}", LogLevel.Information);
                    serialStr = string.Empty;
                }
            }
            catch
            {
            }

            try
            {
                if (HasDumpStVision)
                {
                    I = StVisionValidSerials.Count;
                    foreach (var item in StVisionValidSerials)
                    {
                        serialStr += item + "\n";
                    }
                    logger.Log($"Lock Service StVision Serials : \n{serialStr}", LogLevel.Information);
                    serialStr = string.Empty;
                }
            }
            catch
            {
            }

            try
            {
                if (HasDumpStShine)
                {
                    I = StShineValidSerials.Count;
                    foreach (var item in StShineValidSerials)
                    {
                        serialStr += item + "\n";
                    }
                    logger.Log($"Lock Service StShine/StElite Serials : \n{serialStr}", LogLevel.Information);
                    serialStr = string.Empty;
                }
            }
            catch
            {
            }

        }
    }
}
