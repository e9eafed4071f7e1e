/*
 * Builds the license-check object for one application type and answers status and license-data
 * queries from it. The constructor picks an adaptor class per ApplicationType and fills it with
 * text that LoadLockData reads from a binary lock file in the startup folder. That reader scans
 * length-prefixed headers until one matches the application's abbreviation. A per-application
 * parser then decrypts each field into KEY=value pairs joined by "<>" and checks an RSA signature
 * over the bare values. For LicenseCheck adaptors a second adaptor is built from
 * LicenseDataIndependent data, and the lock object is chosen from the first adaptor's LockType.
 * VerifyLock keeps an Ok result for 30 minutes, and GetLockData and the count properties read from
 * whichever adaptor applies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Briraria.Logging;
using Briraria.LockAdaptor.Common;
using System.Windows.Forms;

namespace Briraria.LockAdaptor.Independent
{
    /// <summary>
    /// Holds up to two adaptors. _adaptor is filled from the lock-file record, and
    /// _adaptorForLicense is built only while preparing a LicenseCheck lock. The lock file is read
    /// once, during construction. After that, callers use VerifyLock, GetLockData, the count
    /// properties and the license helper methods, none of which reopen the file.
    /// </summary>
    public class LockControlIndependent
    {
        /// <summary>
        /// Adaptor built from the lock-file record. Its LockType decides which lock class
        /// PrepareLockControl creates. It stays null for Kiosk, for any type with no case in
        /// PrepareLockControl, and when setup throws before the assignment.
        /// </summary>
        private LockAdaptor _adaptor;
        /// <summary>
        /// Built from LicenseDataIndependent data, and only when _adaptor.LockType is LicenseCheck;
        /// otherwise it stays null. The count properties and GetCustomerName check it for null
        /// before using it, and GetLockData reads it only on the LicenseCheck path.
        /// </summary>
        private LockAdaptor _adaptorForLicense;
        /// <summary>
        /// Last status produced by _lock.VerifyLock. VerifyLock hands this value back without a new
        /// check while the 30-minute window after the last Ok result is open.
        /// </summary>
        private LockStatusIndependent _lockStatus;
        /// <summary>
        /// Concrete checker chosen from _adaptor.LockType. It is null when there is no adaptor or
        /// when the LockType has no case. In that situation the call in VerifyLock throws, and the
        /// catch reports it as ReadError.
        /// </summary>
        private ILockIndependent _lock = null;
        /// <summary>
        /// Time of the last verification that returned Ok. It starts at DateTime.MinValue, so the
        /// elapsed time on the first VerifyLock call is far above 30 minutes and the real check
        /// runs.
        /// </summary>
        private DateTime _lastVerifyLockTime;
        /// <summary>
        /// Passed to every RijendaelDecrypt and RSAVerifyData call in the record parsers. The
        /// constructor overwrites the initial value before any parser runs.
        /// </summary>
        private string _oldVersion = "0";
        /// <summary>
        /// Forwarded to LicenseDataIndependent.GetLicenseData when the license adaptor is built;
        /// nothing else in the class reads it.
        /// </summary>
        private bool _isNewVersion = false;

        /// <summary>
        /// Runs all setup eagerly. Any exception from PrepareLockControl is logged and swallowed,
        /// including a null license data set, an application type the license switch does not name,
        /// or a lock file that exists but cannot be opened. A constructed instance can therefore
        /// have a null _adaptor or _lock, and later calls meet that through their own catch blocks.
        /// </summary>
        public LockControlIndependent(ApplicationType applicationType, ILogProvider logProvider,bool isNewVersion = false)
        {
            ApplicationType = applicationType;
            LogProvider = logProvider;
            _isNewVersion = isNewVersion;
            // Must be assigned before PrepareLockControl runs, because every parser that call
            // triggers passes _oldVersion to its decrypt and signature calls.
            _oldVersion = new SoftwareVersionIndependent().GetAppVersion(ApplicationType.UnKnown);
            try
            {
                // All file reading, decryption, signature checks and license-data loading happen
                // inside this one call, so the constructor's duration includes disk I/O and
                // cryptography.
                PrepareLockControl();
            }
            catch(Exception ex)
            {
                // Formats the whole exception object rather than just its message, so the log
                // carries the exception type and stack trace. That shows which parse or license
                // step failed.
                LogProvider.Log(string.Format("PrepareLockControl Error \r\n {0}", ex), LogLevel.Error);
            }
        }

        /// <summary>
        /// Fixed at construction. Every switch in this class keys on it: the adaptor class,
        /// lock-file name, header abbreviation and record parser all follow from this one value.
        /// </summary>
        public ApplicationType ApplicationType { get; private set; }

        /// <summary>
        /// Used for all error reporting in this class. It is also handed to each lock class and to
        /// every LicenseDataIndependent created here.
        /// </summary>
        public ILogProvider LogProvider { get; private set; }

        /// <summary>
        /// Two-stage setup. First it picks the adaptor class for the application type and feeds it
        /// the lock-file text. Then it picks the lock class from that adaptor's LockType. Several
        /// application types share one adaptor class; WinKartNew and WinKartNewCalcService, for
        /// example, both get WinKartNewLockAdaptor, and they also share one parser and one lock
        /// file.
        /// </summary>
        private void PrepareLockControl()
        {
            switch (ApplicationType)
            {
                // Every case calls LoadLockData, which returns an empty string when the file is
                // missing, no header matches, parsing throws or the signature fails. The adaptor
                // is still constructed from that empty text, so a failed read does not by itself
                // leave _adaptor null.
                case ApplicationType.Parking:
                    _adaptor = new ParkingLockAdaptor(LoadLockData());
                    break;
                case ApplicationType.School:
                    _adaptor = new SchoolLockAdaptor(LoadLockData());
                    break;
                case ApplicationType.Restaurant:
                    _adaptor = new RestaurantLockAdaptor(LoadLockData());
                    break;
                case ApplicationType.WinService:
                    _adaptor = new WinServiceLockAdaptor(LoadLockData());
                    break;
                case ApplicationType.Parkometer:
                    _adaptor = new ParkometerLockAdaptor(LoadLockData());
                    break;
                case ApplicationType.Bioka:
                    _adaptor = new BiokaLockAdaptor(LoadLockData());
                    break;
                case ApplicationType.Camera:
                    _adaptor = new CameraLockAdaptor(LoadLockData());
                    break;
                case ApplicationType.Club:
                    _adaptor = new ClubLockAdaptor(LoadLockData());
                    break;
                // Kiosk gets no adaptor. _adaptor stays null, so neither the license step nor the
                // lock selection below runs, and _lock stays null.
                case ApplicationType.Kiosk:
                    break;
                case ApplicationType.Mifare:
                    _adaptor = new MifareLockAdaptor(LoadLockData());
                    break;
                case ApplicationType.WebKart:
                    _adaptor = new WebKartLockAdaptor(LoadLockData());
                    break;
                // These two types share one lock-file record. GetApplicationAbbreviation maps both
                // to WKNEW, GetApplicationLockFileName maps both to LockWinKartNew.DLL, and
                // GetApplicationItems routes both to GetWinKartNewItemsString.
                case ApplicationType.WinKartNew:
                case ApplicationType.WinKartNewCalcService:
                    _adaptor = new WinKartNewLockAdaptor(LoadLockData());
                    break;
                case ApplicationType.PublicSystems:
                    _adaptor = new PublicSystemsLockAdaptor(LoadLockData());
                    break;
                case ApplicationType.FaceManagement:
                    _adaptor = new FaceManagementLockAdaptor(LoadLockData());
                    break;
                case ApplicationType.Jalrenex:
                    _adaptor = new JalrenexLockAdaptor(LoadLockData());
                    break;
                case ApplicationType.OfflinePose:
                    _adaptor = new OfflinePoseLockAdaptor(LoadLockData());
                    break;
                case ApplicationType.SmsService:
                    _adaptor = new SmsServiceLockAdaptor(LoadLockData());
                    break;
                case ApplicationType.AccessControl:
                    _adaptor = new AccessControlLockAdaptor(LoadLockData());
                    break;
                case ApplicationType.WinPay:
                    _adaptor = new WinPayLockAdaptor(LoadLockData());
                    break;
                case ApplicationType.STP:
                    _adaptor = new StpSystemLockAdaptor(LoadLockData());
                    break;
                case ApplicationType.TransportManagement:
                    _adaptor = new TransportManagementLockAdaptor(LoadLockData());
                    break;
                case ApplicationType.ParkometerService:
                    _adaptor = new ParkometerServiceLockAdapter(LoadLockData());
                    break;
                case ApplicationType.GuardSystem:
                    _adaptor = new GuardSystemLockAdaptor(LoadLockData());
                    break;
                // Both speech-API types read the BRIRARIASPEECHAPI record from
                // LockBrirariaSpeechAPI.DLL and share one adaptor class.
                case ApplicationType.BrirariaSpeechAPI:
                case ApplicationType.BrirariaSpeechAPIWeb:
                    _adaptor = new BrirariaSpeechAPILockAdaptor(LoadLockData());
                    break;
                // All three employee variants read the ETSEMP record from LockETSEmployee.DLL, so
                // one lock file licenses the desktop, service and web forms alike.
                case ApplicationType.ETSEmployee:
                case ApplicationType.ETSEmployeeService:
                case ApplicationType.ETSWebEmployee:
                    _adaptor = new ETSEmployeeLockAdapter(LoadLockData());
                    break;
                // The three time-attendance variants share the ETSTA record and
                // LockETSTimeAttendance.DLL.
                case ApplicationType.ETSTimeAttendance:
                case ApplicationType.ETSTimeAttendanceService:
                case ApplicationType.ETSWebTimeAttendance:
                    _adaptor = new ETSTimeAttendanceLockAdapter(LoadLockData());
                    break;
                // ETS and ETSWeb share the ETS record and LockETS.DLL. Its parser,
                // GetETSItemsString, reads two blocks from that record.
                case ApplicationType.ETS:
                case ApplicationType.ETSWeb:
                    _adaptor = new ETSLockAdapter(LoadLockData());
                    break;
            }

            // The license adaptor must exist before the switch below, because the LicenseCheck
            // case reads _adaptorForLicense.VersionType. An exception from
            // PreperLicenseLockContorol leaves this method before _lock is assigned, so _lock
            // stays null.
            if (_adaptor != null && _adaptor.LockType == LockType.LicenseCheck)
            {
                PreperLicenseLockContorol();
            }

            if (_adaptor != null)
            {
                // A LockType not named in these cases leaves _lock null. Every case hands the lock
                // class the same _adaptor and LogProvider, except LicenseCheck.
                switch (_adaptor.LockType)
                {
                    case LockType.Tiny:
                        _lock = new TinyLock(_adaptor, LogProvider);
                        break;
                    case LockType.SuperPro:
                        _lock = new SuperProLock(_adaptor, LogProvider);
                        break;
                    case LockType.Rocky:
                        _lock = new RockyLock(_adaptor, LogProvider);
                        break;
                    case LockType.HardwareCheck:
                        _lock = new HardwareCheckLock(_adaptor, LogProvider);
                        break;
                    case LockType.LicenseCheck:
                        // When the license data reports VersionType.ValidTrial, the checker is
                        // built on the lock-file adaptor. Any other version type, Active for
                        // example, makes it check the license adaptor instead. Both variants
                        // receive ApplicationType.
                        _lock = (_adaptorForLicense.VersionType == VersionType.ValidTrial)? 
                            (new LicenseCheckIndependent(ApplicationType, _adaptor, LogProvider)) : 
                            (new LicenseCheckIndependent(ApplicationType, _adaptorForLicense, LogProvider));
                        break;
                    case LockType.Safe:
                        _lock = new SafeLock(_adaptor, LogProvider);
                        break;
                }
            }
        }

        private void PreperLicenseLockContorol()
        {
            // Passes _adaptor.ValidTrialTime, so _adaptor must already be filled from the lock
            // file before this method runs; PrepareLockControl calls it only after that
            // assignment.
            LicenseDataIndependent licenseData = new LicenseDataIndependent(ApplicationType, LogProvider, _adaptor.ValidTrialTime);
            // The new-version flag from the constructor selects how GetLicenseData reads its data.
            // A null list stops setup on the next line.
            IList<string> data = licenseData.GetLicenseData(_isNewVersion);
            // A null list throws InvalidDataException, which unwinds through PrepareLockControl to
            // the constructor's catch and leaves _lock null.
            if (data == null) throw new System.IO.InvalidDataException();
            switch (ApplicationType)
            {
                // These types are listed without building an adaptor, so _adaptorForLicense stays
                // null for them.
                case ApplicationType.UnKnown:
                    break;
                case ApplicationType.School:
                    break;
                case ApplicationType.Club:
                    // The license adaptor is the same class that PrepareLockControl chose for the
                    // lock-file record, so both adaptors interpret their data the same way.
                    _adaptorForLicense = new ClubLockAdaptor(data);
                    break;
                case ApplicationType.WinService:
                    _adaptorForLicense = new WinServiceLockAdaptor(data);
                    break;
                case ApplicationType.WebKart:
                    _adaptorForLicense = new WebKartLockAdaptor(data);
                    break;
                case ApplicationType.WinKartNew:
                case ApplicationType.WinKartNewCalcService:
                    _adaptorForLicense = new WinKartNewLockAdaptor(data);
                    break;
                case ApplicationType.Camera:
                    break;
                case ApplicationType.Bioka:
                    break;
                case ApplicationType.Restaurant:
                    _adaptorForLicense = new RestaurantLockAdaptor(data);
                    break;
                case ApplicationType.Parking:
                    _adaptorForLicense = new ParkingLockAdaptor(data);
                    break;
                case ApplicationType.Kiosk:
                    break;
                case ApplicationType.Mifare:
                    _adaptorForLicense = new MifareLockAdaptor(data);
                    break;
                case ApplicationType.PublicSystems:
                    break;
                case ApplicationType.FaceManagement:
                    _adaptorForLicense = new FaceManagementLockAdaptor(data);
                    break;
                case ApplicationType.Jalrenex:
                    _adaptorForLicense = new JalrenexLockAdaptor(data);
                    break;
                case ApplicationType.OfflinePose:
                    break;
                case ApplicationType.SmsService:
                    _adaptorForLicense = new SmsServiceLockAdaptor(data);
                    break;
                case ApplicationType.AccessControl:
                    _adaptorForLicense = new AccessControlLockAdaptor(data);
                    break;
                case ApplicationType.WinPay:
                    _adaptorForLicense = new WinPayLockAdaptor(data);
                    break;
                case ApplicationType.STP:
                    _adaptorForLicense = new StpSystemLockAdaptor(data);
                    break;
                case ApplicationType.TransportManagement:
                    _adaptorForLicense = new TransportManagementLockAdaptor(data);
                    break;
                case ApplicationType.Parkometer:
                    _adaptorForLicense = new ParkometerLockAdaptor(data);
                    break;
                case ApplicationType.ParkometerService:
                    _adaptorForLicense = new ParkometerServiceLockAdapter(data);
                    break;
                case ApplicationType.GuardSystem:
                    _adaptorForLicense = new GuardSystemLockAdaptor(data);
                    break;
                case ApplicationType.BrirariaSpeechAPI:
                case ApplicationType.BrirariaSpeechAPIWeb:
                    _adaptorForLicense = new BrirariaSpeechAPILockAdaptor(data);
                    break;
                case ApplicationType.ETSEmployee:
                case ApplicationType.ETSEmployeeService:
                case ApplicationType.ETSWebEmployee:
                    _adaptorForLicense = new ETSEmployeeLockAdapter(data);
                    break;
                case ApplicationType.ETSTimeAttendance:
                case ApplicationType.ETSTimeAttendanceService:
                case ApplicationType.ETSWebTimeAttendance:
                    _adaptorForLicense = new ETSTimeAttendanceLockAdapter(data);
                    break;
                case ApplicationType.ETS:
                case ApplicationType.ETSWeb:
                    _adaptorForLicense = new ETSLockAdapter(data);
                    break;
                // Any ApplicationType not named in the cases above throws here instead of
                // continuing with no license adaptor.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The time check runs only for a license whose VersionType is Active and which is
            // flagged IsAmani. The license's own ValidActiveTime, FileSerial, ProductId and
            // ComputerId are handed to LicenseDataIndependent for the check.
            if(_adaptorForLicense.VersionType == VersionType.Active && _adaptorForLicense.IsAmani)
            {
                bool checkValid = licenseData.CheckValidActiveTime(_adaptorForLicense.ValidActiveTime, _adaptorForLicense.FileSerial, _adaptorForLicense.ProductId, _adaptorForLicense.ComputerId);
                // A failed check only writes an error to the log. Setup continues, and nothing in
                // this class stores the result.
                if (!checkValid) LogProvider.Log(string.Format("{0}", "زمان استفاده از نسخه امانی به پایان رسیده است"), LogLevel.Error);
            }
        }

        /// <summary>
        /// Returns the verified KEY=value text for this application's record. It returns an empty
        /// string when the lock file is missing, no header matches, parsing throws or the signature
        /// fails. As read here, the file is a series of headers, each an Int32 length followed by
        /// UTF-16 big-endian text. After the header that matches the application come the field
        /// blocks that the chosen parser consumes.
        /// </summary>
        private string LoadLockData()
        {
            string result = string.Empty;
            // Resolves the application's own lock file first and falls back to the generic
            // Lock.DLL. An empty path means neither file was found, and the missing file has
            // already been logged.
            string lockFullPath = GetlockFileFullName();
            // An empty path yields an empty record rather than an exception, so the adaptor is
            // still created.
            if (lockFullPath.Trim().Equals(string.Empty))
                return string.Empty;
            // _lockFile is static, so all instances in the process open and parse lock files one
            // at a time.
            lock (_lockFile)
            {
                // File.Open sits outside the try below. A file that exists but cannot be opened
                // (locked, no permission) throws out of this method and is caught by the
                // constructor.
                using (FileStream fs = File.Open(lockFullPath, FileMode.Open, FileAccess.Read))
                {
                    int recordLength = 0;
                    byte[] bItem = null;
                    string item = string.Empty;
                    bool findApp = false;
                    // Holds the format number from the last non-matching header. It is the value
                    // passed to the parser when the application's header is reached.
                    int lockFileVersion = 0;
                    //	-- Builds the records into class's structure.
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        try
                        {
                            // Computed once before the loop, because each header is compared with
                            // the same abbreviation.
                            string appNameChecker = GetApplicationAbbreviation();
                            // PeekChar decodes the next character without advancing the reader. It
                            // returns -1 at end of stream, and the loop also stops when that
                            // character decodes as zero. The loop ends as soon as the application
                            // record has been parsed, so later records are never read.
                            while (!findApp && br.PeekChar() > 0)
                            {
                                // ReadInt32 reads four bytes in little-endian order, and a stream
                                // that ends inside those bytes throws EndOfStreamException, which
                                // the catch below logs.
                                recordLength = br.ReadInt32();
                                // ReadBytes returns fewer bytes instead of throwing when the
                                // stream ends early, so a truncated header gives shortened text
                                // rather than an error.
                                bItem = br.ReadBytes(recordLength);
                                // Header text is UTF-16 big-endian and wrapped in square brackets.
                                // For example, "[1.5.3]" becomes "1.5.3" and "[SC]" becomes "SC".
                                item = System.Text.Encoding.BigEndianUnicode.GetString(bItem).Replace("[", string.Empty).Replace("]", string.Empty);
                                // Effectively case-insensitive, because GetApplicationAbbreviation
                                // also returns upper case: a header "Wkn" and the abbreviation
                                // "WKNEW" differ, while "wknew" matches.
                                if (!item.ToUpper().Equals(appNameChecker))
                                {
                                    // Every non-matching header overwrites the version, and a
                                    // header without a dot resets it to 0. A format number
                                    // therefore applies only when no other non-matching header
                                    // lies between it and the application header.
                                    lockFileVersion = GetLockFileVersion(item);
                                }
                                else
                                {
                                    // Setting the flag before parsing ends the loop even if the
                                    // parser returns an empty string.
                                    findApp = true;
                                    // The parser continues on the same reader, so the byte right
                                    // after the matching header must be the first field's length.
                                    result = GetApplicationItems(br, lockFileVersion);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Catches EndOfStreamException from a short file, FormatException from
                            // Convert calls on version or numeric text, and exceptions from the
                            // decrypt and verify helpers. The result stays empty in all these
                            // cases, because it is assigned only after the parser returns.
                            LogProvider.Log(string.Format("LoadLockData Error \r\n {0}{1}", "فرمت سیستمی فایل قفل نادرست می باشد", ex.Message), LogLevel.Error);
                        }
                    }
                }
            }
            // Either the verified text with its signature entry appended, or an empty string.
            return result;
        }

        private int GetLockFileVersion(string item)
        {
            int lockVersion = 0;
            if (item.IndexOf('.') > 0)
                lockVersion = Convert.ToInt32(item.Replace("[", string.Empty).Replace("]", string.Empty).Replace(".", string.Empty));
            return lockVersion;
        }

        /// <summary>
        /// Routes to the parser matching the application's record layout. Kiosk, and any type
        /// without a case, returns an empty string without reading past the header.
        /// </summary>
        private string GetApplicationItems(BinaryReader br,int version)
        {
            string result=string.Empty;
            // Variant types share a parser just as they share an abbreviation; the ETS, employee,
            // time-attendance, speech-API and WinKartNew groups each map to one method.
            switch (ApplicationType)
            {
                case ApplicationType.School:
                    result = GetSchoolItemsString(br, version);
                    break;
                case ApplicationType.Club:
                    result = GetClubItemsString(br, version);
                    break;
                case ApplicationType.WinService:
                    result = GetWinServiceItemsString(br, version);
                    break;
                case ApplicationType.Parkometer:
                    result = GetParkometerItemsString(br, version);
                    break;
                case ApplicationType.WebKart:
                    result = GetWebKartItemsString(br, version);
                    break;
                case ApplicationType.WinKartNew:
                case ApplicationType.WinKartNewCalcService:
                    result = GetWinKartNewItemsString(br, version);
                    break;
                case ApplicationType.Camera:
                    result = GetCameraItemsString(br, version);
                    break;
                case ApplicationType.Bioka:
                    result = GetBiokaItemsString(br, version);
                    break;
                case ApplicationType.Restaurant:
                    result = GetResturantItemsString(br, version);
                    break;
                case ApplicationType.Parking:
                    result = GetParkingItemsString(br, version);
                    break;
                case ApplicationType.Kiosk:
                    break;
                case ApplicationType.PublicSystems:
                    result = GetPublicSystemsString(br, version);
                    break;
                case ApplicationType.Mifare:
	                result = GetMifareItemsString(br, version);
                    break;
                case ApplicationType.FaceManagement:
                    result = GetFaceManagementItemsString(br, version);
                    break;
                case ApplicationType.Jalrenex:
                    result = GetJalrenexItemsString(br, version);
                    break;
                case ApplicationType.OfflinePose:
                    result = GetOfflinePoseItemsString(br, version);
                    break;
                case ApplicationType.SmsService:
                    result = GetSmsServiceItemsString(br, version);
                    break;
                case ApplicationType.AccessControl:
                    result = GetAccessControlItemsString(br, version);
                    break;
                case ApplicationType.WinPay:
                    result = GetWinPayItemsString(br, version);
                    break;
                case ApplicationType.STP:
                    result = GetStpItemsString(br, version);
                    break;
                case ApplicationType.TransportManagement:
                    result = GetTransportManagementItemsString(br, version);
                    break;
                case ApplicationType.ParkometerService:
                    result = GetParkometerServiceItemsString(br, version);
                    break;
                case ApplicationType.GuardSystem:
                    result = GetGuardSystemItemsString(br, version);
                    break;
                case ApplicationType.BrirariaSpeechAPI:
                case ApplicationType.BrirariaSpeechAPIWeb:
                    result = GetBrirariaSpeechAPIItemsString(br, version);
                    break;
                case ApplicationType.ETSEmployee:
                case ApplicationType.ETSEmployeeService:
                case ApplicationType.ETSWebEmployee:
                    result = GetETSEmployeeItemsString(br, version);
                    break;
                case ApplicationType.ETSTimeAttendance:
                case ApplicationType.ETSTimeAttendanceService:
                case ApplicationType.ETSWebTimeAttendance:
                    result = GetETSTimeAttendanceItemsString(br, version);
                    break;
                case ApplicationType.ETS:
                case ApplicationType.ETSWeb:
                    result = GetETSItemsString(br, version);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reads the time-attendance record: six licensing fields, an optional reserved field, the
        /// shared security block and the signature. Each field is an Int32 length followed by that
        /// many encrypted bytes; SOFTWAREVERSION alone is stored as plain UTF-16 big-endian text.
        /// The reader cannot skip or resync, so fields must be read in exactly this order.
        /// </summary>
        private string GetETSTimeAttendanceItemsString(BinaryReader br,int version)
        {
            // Turns the built-in version string into an integer by removing the dots.
            // GetAppVersion returns "1404.3.2.0" for this type, which gives 1404320.
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.ETSTimeAttendance).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            // Field reads follow one pattern. ReadInt32 gives the byte count, ReadBytes takes
            // exactly that many bytes, and RijendaelDecrypt turns them into text.
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            // Each decrypted value is appended as KEY=value followed by the "<>" separator. The
            // finished text goes to the adaptor, and the strip helper removes the labels again for
            // the signature.
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");
            int length2 = br.ReadInt32();
            byte[] bytes1 = br.ReadBytes(length2);
            sb.Append("NUMBEROFCLERK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes1, _oldVersion));
            sb.Append("<>");

            int length3 = br.ReadInt32();
            byte[] bytes2 = br.ReadBytes(length3);
            // The order here is CUSTOMERNAME, NUMBEROFCLERK, HASSHIFTKAR, NUMBEROFSERVICEINSTANCE,
            // PACKAGENAME, YEARLYUSAGEPERMISSION. Swapping two reads would pair labels with the
            // wrong values and change the concatenated text that is checked against the signature.
            sb.Append("HASSHIFTKAR=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes2, _oldVersion));
            sb.Append("<>");

            int length4 = br.ReadInt32();
            byte[] bytes3 = br.ReadBytes(length4);
            sb.Append("NUMBEROFSERVICEINSTANCE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3, _oldVersion));
            sb.Append("<>");

            int length5 = br.ReadInt32();
            byte[] bytes4 = br.ReadBytes(length5);
            sb.Append("PACKAGENAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes4, _oldVersion));
            sb.Append("<>");

            int length6 = br.ReadInt32();
            byte[] bytes5 = br.ReadBytes(length6);
            sb.Append("YEARLYUSAGEPERMISSION=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5, _oldVersion));
            sb.Append("<>");

            // The reserved field is present when the header format is at least 152, or at least
            // change_version (1404320). A format of 153 passes the first test; a format of 151
            // passes neither, so no reserved field is read.
            if (version >= 152 || version >= change_version)
            {
                int length4_0 = br.ReadInt32();
                byte[] bytes3_0 = br.ReadBytes(length4_0);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3_0, _oldVersion));
                sb.Append("<>");
            }

            #region Security
            // Start of the security block that every parser reads in the same order:
            // hardware-check flag, HDD serial, CPU serial, multi-user flag, user key, serial
            // number, software version, special id, then the version-gated trial fields and the
            // lock type.
            int length7 = br.ReadInt32();
            byte[] bytes6 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length8);
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length10);
            // ISMULTIUSER is stored as decrypted text; this parser does not interpret it.
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");
            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // SOFTWAREVERSION skips RijendaelDecrypt and is decoded directly. Its value also
            // controls whether LOCKTYPE is read below.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // VERSIONTYPE and VALIDTRIALTIME exist only from format 131. A format of 122 skips
            // both and goes straight to the LOCKTYPE test.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            // The signature follows the last field: an Int32 length and then the raw signature
            // bytes, which are not decrypted.
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // The signed data is the values alone. Separators, no-break spaces and KEY= labels are
            // removed, and the rest is encoded as UTF-16 big-endian. For example,
            // "CUSTOMERNAME=A<>NUMBEROFCLERK=5<>" reduces to "A5". A value that itself contains a
            // label or "<>" loses that text here as well.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_ETSTimeAttendance(sb.ToString()));
            // Verification gets the same _oldVersion argument as the decrypt calls. A mismatch
            // comes back as false rather than as an exception.
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            // On success the raw signature is appended in base64 under LockAdaptor.SignatureKey,
            // so it reaches the adaptor together with the fields.
            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                // A record that fails verification yields an empty string, and LoadLockData passes
                // that on to the adaptor unchanged.
                LogProvider.Log(string.Format("GetETSTimeAttendanceItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads one block in the time-attendance layout first, then a second block with the same
        /// field list, and returns only the second. Both reads share the reader, so the first call
        /// must consume its whole block, signature included, before the second begins.
        /// </summary>
        private string GetETSItemsString(BinaryReader br, int version)
        {
            // Moves the reader past one complete time-attendance block. A signature failure in
            // that block is logged inside the call and does not stop this method.
            string result_inner = this.GetETSTimeAttendanceItemsString(br, version);
            // Uses the time-attendance version for this block too, so its threshold is also
            // 1404320.
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.ETSTimeAttendance).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");
            int length2 = br.ReadInt32();
            byte[] bytes1 = br.ReadBytes(length2);
            sb.Append("NUMBEROFCLERK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes1, _oldVersion));
            sb.Append("<>");

            int length3 = br.ReadInt32();
            byte[] bytes2 = br.ReadBytes(length3);
            sb.Append("HASSHIFTKAR=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes2, _oldVersion));
            sb.Append("<>");

            int length4 = br.ReadInt32();
            byte[] bytes3 = br.ReadBytes(length4);
            sb.Append("NUMBEROFSERVICEINSTANCE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3, _oldVersion));
            sb.Append("<>");

            int length5 = br.ReadInt32();
            byte[] bytes4 = br.ReadBytes(length5);
            sb.Append("PACKAGENAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes4, _oldVersion));
            sb.Append("<>");

            int length6 = br.ReadInt32();
            byte[] bytes5 = br.ReadBytes(length6);
            sb.Append("YEARLYUSAGEPERMISSION=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5, _oldVersion));
            sb.Append("<>");
            
            // Same rule as in the time-attendance parser: a header format of 152 or more, or of at
            // least 1404320, adds RESERVEDITEMSBYTE to this second block.
            if (version >= 152 || version >= change_version)
            {
                int length4_0 = br.ReadInt32();
                byte[] bytes3_0 = br.ReadBytes(length4_0);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3_0, _oldVersion));
                sb.Append("<>");
            }

            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes6 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length8);
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");
            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // This block's SOFTWAREVERSION, not the first block's, decides whether its LOCKTYPE is
            // read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // The trial pair follows the same format gate of 131 as the first block.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // A version text below 121 leaves LOCKTYPE unread, and the next Int32 read is then
                // taken as the signature length.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // This block's text is stripped with the time-attendance helper, which removes every
            // label this layout uses.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_ETSTimeAttendance(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            // The text returned carries only this second block's fields plus its own signature
            // entry.
            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetETSTimeAttendanceItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Employee record: name, clerk count, person count and service-instance count, then the
        /// optional reserved field and the shared security and signature blocks. Unlike the
        /// time-attendance layout it has no HASSHIFTKAR, PACKAGENAME or YEARLYUSAGEPERMISSION
        /// fields.
        /// </summary>
        private string GetETSEmployeeItemsString(BinaryReader br, int version)
        {
            // The employee version also reduces to 1404320, so the reserved-field gate below
            // behaves as in the time-attendance parser.
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.ETSEmployee).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");
            int length2 = br.ReadInt32();
            byte[] bytes1 = br.ReadBytes(length2);
            sb.Append("NUMBEROFCLERK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes1, _oldVersion));
            sb.Append("<>");

            int length3 = br.ReadInt32();
            byte[] bytes2 = br.ReadBytes(length3);
            // NUMBEROFPERSON sits third in this layout, where the time-attendance layout reads
            // HASSHIFTKAR.
            sb.Append("NUMBEROFPERSON=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes2, _oldVersion));
            sb.Append("<>");

            int length4 = br.ReadInt32();
            byte[] bytes3 = br.ReadBytes(length4);
            sb.Append("NUMBEROFSERVICEINSTANCE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3, _oldVersion));
            sb.Append("<>");
            // A header format of 152 or more, or of at least 1404320, adds the reserved field. For
            // example, 131 reads none and 152 reads one.
            if (version >= 152 || version >= change_version)
            {
                int length4_0 = br.ReadInt32();
                byte[] bytes3_0 = br.ReadBytes(length4_0);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3_0, _oldVersion));
                sb.Append("<>");
            }

            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes6 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length8);
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");
            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The plain-text version decides the LOCKTYPE read below; "1.3.0" gives 130, which is
            // at least 121, so the read happens.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // A header format below 131 means the record has no trial pair.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Appended without a trailing "<>", so the separator before the signature entry
                // comes from the return statement.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // Uses the employee strip helper, which removes NUMBEROFPERSON= and
            // NUMBEROFSERVICEINSTANCE= along with the shared labels.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_ETSEmployee(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            // Returns the fields plus the base64 signature entry.
            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                // A failed verification is logged under this method's name and yields empty text.
                LogProvider.Log(string.Format("GetETSEmployeeItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Public-systems record: name and two option flags, a reserved field from format 152, then
        /// the security block. There is no VERSIONTYPE or VALIDTRIALTIME pair even at format 131 or
        /// above, so the signed values never include trial data.
        /// </summary>
        private string GetPublicSystemsString(BinaryReader br, int version)
        {
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");
            int length2 = br.ReadInt32();
            byte[] bytes1 = br.ReadBytes(length2);
            // The two option flags are kept as decrypted text; the adaptor interprets them.
            sb.Append("HASSELECTIONOPTION1=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes1, _oldVersion));
            sb.Append("<>");

            int length3 = br.ReadInt32();
            byte[] bytes2 = br.ReadBytes(length3);
            sb.Append("HASSELECTIONOPTION2=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes2, _oldVersion));
            sb.Append("<>");

            // Only the header format decides here; there is no comparison against a built-in
            // version.
            if (version >= 152)
            {
                int length4_0 = br.ReadInt32();
                byte[] bytes3_0 = br.ReadBytes(length4_0);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3_0, _oldVersion));
                sb.Append("<>");
            }

            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes6 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length8);
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");
            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // SOFTWAREVERSION is plain text, and its digits decide the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");


            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Read only when the record's version reaches 121 once its dots are removed.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // The public-systems strip list includes both option-flag labels.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_PublicSystems(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            // Success returns the fields and the signature entry; failure logs and returns empty
            // text.
            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetPublicSystemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Guard record: customer name, a reserved field from format 152, then the shared security
        /// block with trial fields from format 131.
        /// </summary>
        private string GetGuardSystemItemsString(BinaryReader br, int version)
        {
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.GuardSystem).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            // The customer name is the only licensing field before the reserved slot.
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");
            
            // A format of 152 or more adds RESERVEDITEMSBYTE; a format of 131 skips it but still
            // reads the trial pair later.
            if (version >= 152)
            {
                int length4_0 = br.ReadInt32();
                byte[] bytes3_0 = br.ReadBytes(length4_0);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3_0, _oldVersion));
                sb.Append("<>");
            }

            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes6 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length8);
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");
            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // SOFTWAREVERSION is stored and compared as plain text.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // The trial pair is read from format 131 on, after SPECIALID.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Read when the version text reduces to 121 or more.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // The Guard strip helper prepares the signed text for this layout.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_Guard(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            // Appends the signature entry on success.
            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetGuardSystemItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Speech-API record: customer name, customer id and two capability flags, a reserved field
        /// from format 152, then the shared security and signature blocks.
        /// </summary>
        private string GetBrirariaSpeechAPIItemsString(BinaryReader br, int version)
        {
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.BrirariaSpeechAPI).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");

            int length2 = br.ReadInt32();
            byte[] bytes1 = br.ReadBytes(length2);
            // CUSTOMERID follows the name directly and is stored as decrypted text.
            sb.Append("CUSTOMERID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes1, _oldVersion));
            sb.Append("<>");

            int length3 = br.ReadInt32();
            byte[] bytes2 = br.ReadBytes(length3);
            // The two capability flags follow in a fixed order: text-to-speech, then
            // speech-to-text.
            sb.Append("HASTEXTTOSPEECH=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes2, _oldVersion));
            sb.Append("<>");

            int length4 = br.ReadInt32();
            byte[] bytes3 = br.ReadBytes(length4);
            sb.Append("HASSPEECHTOTEXT=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3, _oldVersion));
            sb.Append("<>");

            // A format of 152 or more adds the reserved field after the capability flags.
            if (version >= 152)
            {
                int length4_0 = br.ReadInt32();
                byte[] bytes3_0 = br.ReadBytes(length4_0);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3_0, _oldVersion));
                sb.Append("<>");
            }

            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes6 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length8);
            // The blank-serial placeholder rule applies as in the other parsers.
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");
            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The plain-text version also decides the LOCKTYPE read below.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // The trial pair is read from format 131 on.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Read when the version digits reach 121.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // The signed text for this record is prepared by the Guard strip helper.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_Guard(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            // A verified record returns its fields plus the signature entry.
            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetGuardSystemItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Face-management record: customer name and NUMBEROFCLOCK, a reserved field from format
        /// 152, then the shared security and signature blocks.
        /// </summary>
        private string GetFaceManagementItemsString(BinaryReader br, int version)
        {
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.FaceManagement).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");

            int length2 = br.ReadInt32();
            byte[] bytes1 = br.ReadBytes(length2);
            // The clock count is kept as decrypted text; it is not parsed as a number.
            sb.Append("NUMBEROFCLOCK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes1, _oldVersion));
            sb.Append("<>");
            
            // A format of 152 adds the reserved field, and 151 goes straight to the security
            // block.
            if (version >= 152)
            {
                int length4_0 = br.ReadInt32();
                byte[] bytes3_0 = br.ReadBytes(length4_0);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3_0, _oldVersion));
                sb.Append("<>");
            }

            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes6 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length8);
            // Blank HDD serial handling matches the other parsers.
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");
            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The record's version text decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // The trial pair is present from format 131.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Read when the version digits reach at least 121.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // The face-management strip list removes NUMBEROFCLOCK= along with the shared labels.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_FaceManagement(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetFaceManagementString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Access-control record. It has the same field order as face management (name,
        /// NUMBEROFCLOCK, reserved from format 152) but its own header, lock file and strip helper.
        /// </summary>
        private string GetAccessControlItemsString(BinaryReader br, int version)
        {
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.AccessControl).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");

            int length2 = br.ReadInt32();
            byte[] bytes1 = br.ReadBytes(length2);
            // NUMBEROFCLOCK is the second field, as in the face-management layout.
            sb.Append("NUMBEROFCLOCK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes1, _oldVersion));
            sb.Append("<>");
            
            // The reserved field appears from format 152.
            if (version >= 152)
            {
                int length4_0 = br.ReadInt32();
                byte[] bytes3_0 = br.ReadBytes(length4_0);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3_0, _oldVersion));
                sb.Append("<>");
            }

            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes6 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length8);
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");
            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The plain-text version decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // The trial pair is read from format 131.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // The lock type is read for versions of 121 and up.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // Uses the access-control strip list.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_AccessControl(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetAccessControlString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// WinPay record: only the customer name comes before the reserved field and the shared
        /// security block.
        /// </summary>
        private string GetWinPayItemsString(BinaryReader br, int version)
        {
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.WinPay).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");
            
            // The reserved field is present from format 152.
            if (version >= 152)
            {
                int length4_0 = br.ReadInt32();
                byte[] bytes3_0 = br.ReadBytes(length4_0);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3_0, _oldVersion));
                sb.Append("<>");
            }

            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes6 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length8);
            // Blank HDD serial handling matches the other parsers.
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");
            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The plain-text version decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // The trial pair is read from format 131.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Read when the version digits reach 121.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // Uses the WinPay strip list.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_WinPay(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetWinPayString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// STP record: same shape as WinPay (name, reserved field from format 152, shared blocks)
        /// but read from the STP header and lock file.
        /// </summary>
        private string GetStpItemsString(BinaryReader br, int version)
        {
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.STP).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");
            
            // The reserved field is present from format 152.
            if (version >= 152)
            {
                int length4_0 = br.ReadInt32();
                byte[] bytes3_0 = br.ReadBytes(length4_0);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3_0, _oldVersion));
                sb.Append("<>");
            }

            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes6 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length8);
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");
            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The plain-text version decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // The trial pair is read from format 131.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Read when the version digits reach 121.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // Uses the STP strip list.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_STP(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetStpString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the Jalrenex record. Format 152 adds the report generator type, and format 153 adds
        /// the reserved field after it.
        /// </summary>
        private string GetJalrenexItemsString(BinaryReader br, int version)
        {
            // The built-in Jalrenex version is computed here, but the gates below compare the
            // header format against fixed numbers.
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.Jalrenex).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");

            int length2 = br.ReadInt32();
            byte[] bytes1 = br.ReadBytes(length2);
            // The face-detection flag is the second field and is kept as decrypted text.
            sb.Append("HASFACEDETECTIONSUPPORT=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes1, _oldVersion));
            sb.Append("<>");
            if (version >= 152)
            {
                int length4_0 = br.ReadInt32();
                byte[] bytes3_0 = br.ReadBytes(length4_0);
                sb.Append("REPGENTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3_0, _oldVersion));
                sb.Append("<>");
            }

            // Both optional blocks reuse the local names length4_0 and bytes3_0; each lives in its
            // own if scope, so the declarations do not clash.
            if (version >= 153)
            {
                int length4_0 = br.ReadInt32();
                byte[] bytes3_0 = br.ReadBytes(length4_0);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3_0, _oldVersion));
                sb.Append("<>");
            }
            
            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes6 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length8);
            // Blank HDD serial handling matches the other parsers.
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");
            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The plain-text version decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // The trial pair is read from format 131.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Read for version digits of 121 and up.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // The Jalrenex strip list includes REPGENTYPE=, so the report-generator label is
            // removed before verification.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_Jalrenex(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetJalrenexString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// WinKartNew has the longest field list: five base fields, then additions gated by formats
        /// 122, 131, 141, 142, 151, 152, 153, 154, 155 and 156, appended in that order before the
        /// security block. A format-153 record, for example, carries every field up to
        /// YEARLYUSAGEPERMISSION and none of the fields added at 154 or later.
        /// </summary>
        private string GetWinKartNewItemsString(BinaryReader br, int version)
        {
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.WinKartNew).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");

            int length2 = br.ReadInt32();
            byte[] bytes2 = br.ReadBytes(length2);
            // The five base fields are name, clerk count, camera flag, SQL-server flag and
            // multi-database flag, in that order.
            sb.Append("NUMBEROFCLERK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes2, _oldVersion));
            sb.Append("<>");

            int length3 = br.ReadInt32();
            byte[] bytes3 = br.ReadBytes(length3);
            sb.Append("HASCAMERA=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3, _oldVersion));
            sb.Append("<>");

            int length4 = br.ReadInt32();
            byte[] bytes4 = br.ReadBytes(length4);
            sb.Append("WORKWITHSQLSERVER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes4, _oldVersion));
            sb.Append("<>");

            int length5 = br.ReadInt32();
            byte[] bytes5 = br.ReadBytes(length5);
            sb.Append("HASMULTIDB=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5, _oldVersion));
            sb.Append("<>");

            // The gates are cumulative: a higher format also reads every lower gate, so new fields
            // can only be added after all older ones.
            if (version >= 122)
            {
                int length5_1 = br.ReadInt32();
                byte[] bytes5_1 = br.ReadBytes(length5_1);
                sb.Append("HASWINKARTPRO=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5_1, _oldVersion));
                sb.Append("<>");
            }

            // Format 131 adds two fields in one block, NUMBEROFPERSON and HASCALCSERVICE, which
            // come together or not at all.
            if (version >= 131)
            {
                int length5_2 = br.ReadInt32();
                byte[] bytes5_2 = br.ReadBytes(length5_2);
                sb.Append("NUMBEROFPERSON=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5_2, _oldVersion));
                sb.Append("<>");

                int length5_3 = br.ReadInt32();
                byte[] bytes5_3 = br.ReadBytes(length5_3);
                sb.Append("HASCALCSERVICE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5_3, _oldVersion));
                sb.Append("<>");
            }

            // Format 141 adds the calc-service support end time, stored as decrypted text.
            if (version >= 141)
            {
                int length5_3 = br.ReadInt32();
                byte[] bytes5_3 = br.ReadBytes(length5_3);
                sb.Append("SUPPORTENDTIMEFORCALCSERVICE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5_3, _oldVersion));
                sb.Append("<>");
            }

            // Format 142 adds the face-clock flag.
            if (version >= 142)
            {
                int length5_4 = br.ReadInt32();
                byte[] bytes5_4 = br.ReadBytes(length5_4);
                sb.Append("HASFACECLOCK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5_4, _oldVersion));
                sb.Append("<>");
            }

            // Format 151 adds the report-generator type.
            if (version >= 151)
            {
                int length5_5 = br.ReadInt32();
                byte[] bytes5_5 = br.ReadBytes(length5_5);
                sb.Append("REPGENTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5_5, _oldVersion));
                sb.Append("<>");
            }

            // In this layout format 152 adds HASNEWSHIFTKAR; the reserved field comes only at
            // format 156.
            if (version >= 152)
            {
                int length5_7 = br.ReadInt32();
                byte[] bytes5_7 = br.ReadBytes(length5_7);
                sb.Append("HASNEWSHIFTKAR=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5_7, _oldVersion));
                sb.Append("<>");
            }

            // Format 153 adds three fields together: PACKAGENAME, NUMOFPERSON and
            // YEARLYUSAGEPERMISSION. NUMOFPERSON is a separate label from NUMBEROFPERSON.
            if (version >= 153)
            {
                int length5_6 = br.ReadInt32();
                byte[] bytes5_6 = br.ReadBytes(length5_6);
                sb.Append("PACKAGENAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5_6, _oldVersion));
                sb.Append("<>");

                int length5_7 = br.ReadInt32();
                byte[] bytes5_7 = br.ReadBytes(length5_7);
                sb.Append("NUMOFPERSON=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5_7, _oldVersion));
                sb.Append("<>");

                int length5_8 = br.ReadInt32();
                byte[] bytes5_8 = br.ReadBytes(length5_8);
                sb.Append("YEARLYUSAGEPERMISSION=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5_8, _oldVersion));
                sb.Append("<>");
            }

            if (version >= 154)
            {
                int length5_9 = br.ReadInt32();
                byte[] bytes5_9 = br.ReadBytes(length5_9);
                // The decrypted text is parsed as Int32 and written back, so "007" is stored as
                // "7" and the signature is checked over the normalized digits. Non-numeric text
                // throws and aborts the parse.
                sb.Append("PERSONELNUMLIMITATIONSYSTEM=" + Convert.ToInt32(Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5_9, _oldVersion)).ToString());
                sb.Append("<>");
            }

            // Format 155 adds the WebKart Plus flag and its user count.
            if (version >= 155)
            {
                int length5_9 = br.ReadInt32();
                byte[] bytes5_9 = br.ReadBytes(length5_9);
                sb.Append("HASWEBKARTPLUS=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5_9, _oldVersion));
                sb.Append("<>");

                int length5_10 = br.ReadInt32();
                byte[] bytes5_10 = br.ReadBytes(length5_10);
                sb.Append("NUMBEROFUSERSWEBKARTPLUS=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5_10, _oldVersion));
                sb.Append("<>");
            }

            if (version >= 156)
            {
                int length5_10 = br.ReadInt32();
                byte[] bytes5_10 = br.ReadBytes(length5_10);
                // From format 156 the reserved value is appended as decrypted.
                string res = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5_10, _oldVersion);
                sb.Append("RESERVEDITEMSBYTE=" + res);
                sb.Append("<>");
            }

            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes6 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length8);
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");
            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The plain-text version decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // The trial pair is read from format 131. It belongs to the security block, after
            // SPECIALID, and is separate from the licensing fields above.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Read when the version digits reach 121.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // The WinKartNew strip list covers every optional label above, so one helper serves
            // every format number; Replace on an absent label changes nothing.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_WinkartNew(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetWinKartNewItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Restaurant record: six base fields, HASACCOUNTING from format 142, AUTOSAVEFOODORDESER
        /// from 152 and the reserved field from 153, then the shared blocks.
        /// </summary>
        private string GetResturantItemsString(BinaryReader br, int version)
        {
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.Restaurant).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");

            int length2 = br.ReadInt32();
            byte[] bytes2 = br.ReadBytes(length2);
            // The base order is name, NAMESENTTOCLOCK, ADDRESTURANTPERSON, WORKWITHWINKART,
            // HASRESERVE, HASKIOSK.
            sb.Append("NAMESENTTOCLOCK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes2, _oldVersion));
            sb.Append("<>");

            int length3 = br.ReadInt32();
            byte[] bytes3 = br.ReadBytes(length3);
            sb.Append("ADDRESTURANTPERSON=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3, _oldVersion));
            sb.Append("<>");

            int length4 = br.ReadInt32();
            byte[] bytes4 = br.ReadBytes(length4);
            sb.Append("WORKWITHWINKART=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes4, _oldVersion));
            sb.Append("<>");

            int length5 = br.ReadInt32();
            byte[] bytes5 = br.ReadBytes(length5);
            sb.Append("HASRESERVE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5, _oldVersion));
            sb.Append("<>");

            int length6 = br.ReadInt32();
            byte[] bytes6 = br.ReadBytes(length6);
            sb.Append("HASKIOSK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion));
            sb.Append("<>");

            // The three optional blocks reuse one set of local names; each if opens its own scope.
            if (version >= 142)
            {
                int length6_0 = br.ReadInt32();
                byte[] bytes6_0 = br.ReadBytes(length6_0);
                sb.Append("HASACCOUNTING=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6_0, _oldVersion));
                sb.Append("<>");
            }

            // Format 152 adds AUTOSAVEFOODORDESER, so a format-152 record has two optional fields
            // and no reserved one.
            if (version >= 152)
            {
                int length6_0 = br.ReadInt32();
                byte[] bytes6_0 = br.ReadBytes(length6_0);
                sb.Append("AUTOSAVEFOODORDESER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6_0, _oldVersion));
                sb.Append("<>");
            }

            // Format 153 adds the reserved field after the other two.
            if (version >= 153)
            {
                int length6_0 = br.ReadInt32();
                byte[] bytes6_0 = br.ReadBytes(length6_0);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6_0, _oldVersion));
                sb.Append("<>");
            }
            
            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length8);
            // Blank HDD serial handling matches the other parsers.
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes12 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes12, _oldVersion));
            sb.Append("<>");
            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The plain-text version decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // The trial pair is read from format 131.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Read when the version digits reach 121.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // Uses the restaurant strip list.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_Restaurant(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetResturantItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Camera record: customer name, a reserved field from format 152, then a security block
        /// without the trial pair.
        /// </summary>
        private string GetCameraItemsString(BinaryReader br, int version)
        {
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");

            // The reserved field is present from format 152.
            if (version >= 152)
            {
                int length6_0 = br.ReadInt32();
                byte[] bytes6_0 = br.ReadBytes(length6_0);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6_0, _oldVersion));
                sb.Append("<>");
            }
            
            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length8);
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes12 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes12, _oldVersion));
            sb.Append("<>");
            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The plain-text version decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Follows SPECIALID directly, since this layout has no trial pair.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // The camera strip list has no trial labels.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_Camera(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetCameraItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Bioka record: no optional fields at all. The header format number is accepted but never
        /// consulted, and the security block has no trial pair.
        /// </summary>
        private string GetBiokaItemsString(BinaryReader br, int version)
        {
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");

            #region Security
            // The security block starts right after the customer name.
            int length7 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length8);
            // Blank HDD serial handling matches the other parsers.
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes12 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes12, _oldVersion));
            sb.Append("<>");
            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The plain-text version decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Read for version digits of 121 and up.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // Uses the Bioka strip list.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_Bioka(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetBiokaItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// School record: name, numeric code and seven boolean feature flags, a reserved field from
        /// format 152, then a security block without the trial pair. The code and flags are parsed
        /// and written back, so the stored text must be valid Int32 or bool text.
        /// </summary>
        private string GetSchoolItemsString(BinaryReader br, int version)
        {
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("SCHOOLNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");
            int length1 = br.ReadInt32();
            byte[] bytes1 = br.ReadBytes(length1);
            // SCHOOLCODE goes through Int32 and back, so " 42" is stored as "42" and the signature
            // is checked against the normalized text.
            sb.Append("SCHOOLCODE=" + Convert.ToInt32(Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes1, _oldVersion)).ToString());
            sb.Append("<>");

            int length2 = br.ReadInt32();
            byte[] bytes2 = br.ReadBytes(length2);
            // Convert.ToBoolean accepts "true" or "false" in any letter case and writes back
            // "True" or "False". Text such as "1" throws FormatException and aborts the parse.
            sb.Append("HASBUFFET=" + Convert.ToBoolean(Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes2, _oldVersion)).ToString());
            sb.Append("<>");

            int length3 = br.ReadInt32();
            byte[] bytes3 = br.ReadBytes(length3);
            sb.Append("HASSMS=" + Convert.ToBoolean(Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3, _oldVersion)).ToString());
            sb.Append("<>");

            int length4 = br.ReadInt32();
            byte[] bytes4 = br.ReadBytes(length4);
            sb.Append("HASKIOSK=" + Convert.ToBoolean(Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes4, _oldVersion)).ToString());
            sb.Append("<>");

            int length5 = br.ReadInt32();
            byte[] bytes5 = br.ReadBytes(length5);
            sb.Append("HASSITE=" + Convert.ToBoolean(Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5, _oldVersion)).ToString());
            sb.Append("<>");

            int length6 = br.ReadInt32();
            byte[] bytes6 = br.ReadBytes(length6);
            sb.Append("EXPORTFISH=" + Convert.ToBoolean(Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion)).ToString());
            sb.Append("<>");

            int length7 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length7);
            sb.Append("WORKWITHGAURD=" + Convert.ToBoolean(Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion)).ToString());
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length8);
            // HASSHAHEDFEATURE is the last flag and exists only in this layout.
            sb.Append("HASSHAHEDFEATURE=" + Convert.ToBoolean(Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion)).ToString());
            sb.Append("<>");

            // The reserved field is present from format 152.
            if (version >= 152)
            {
                int length6_0 = br.ReadInt32();
                byte[] bytes6_0 = br.ReadBytes(length6_0);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6_0, _oldVersion));
                sb.Append("<>");
            }
            
            #region Security
            int length9 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length9);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion));
            sb.Append("<>");

            int length10 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length10);
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length11 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length11);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length12 = br.ReadInt32();
            byte[] bytes12 = br.ReadBytes(length12);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes12, _oldVersion));
            sb.Append("<>");

            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes13, _oldVersion));
            sb.Append("<>");

            int length14 = br.ReadInt32();
            byte[] bytes14 = br.ReadBytes(length14);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes14, _oldVersion));
            sb.Append("<>");
            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            // The plain-text version decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes15);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length16 = br.ReadInt32();
            byte[] bytes16 = br.ReadBytes(length16);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
            sb.Append("<>");


            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Follows SPECIALID directly, since this layout has no trial pair.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // Uses the school strip list.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_School(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetSchoolItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Windows-service record: name, numeric HARDWARETYPE, clock count, three output and
        /// monitoring flags and a clerk count. HASTHIRDPARTYOUTPUT follows from format 131 and the
        /// reserved field from 152, then the shared blocks.
        /// </summary>
        private string GetWinServiceItemsString(BinaryReader br, int version)
        {
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.WinService).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");
            int length1 = br.ReadInt32();
            byte[] bytes1 = br.ReadBytes(length1);
            // HARDWARETYPE is normalized through Int32, so non-numeric text aborts the parse.
            sb.Append("HARDWARETYPE=" + Convert.ToInt32(Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes1, _oldVersion)).ToString());
            sb.Append("<>");
            int length2 = br.ReadInt32();
            byte[] bytes2 = br.ReadBytes(length2);
            // The clock count stays as decrypted text.
            sb.Append("NUMBEROFCLOCK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes2, _oldVersion));
            sb.Append("<>");

            int length3 = br.ReadInt32();
            byte[] bytes3 = br.ReadBytes(length3);
            sb.Append("HASDBOUTPUT=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3, _oldVersion));
            sb.Append("<>");

            int length4 = br.ReadInt32();
            byte[] bytes4 = br.ReadBytes(length4);
            sb.Append("HASWINKARTOUTPUT=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes4, _oldVersion));
            sb.Append("<>");

            int length5 = br.ReadInt32();
            byte[] bytes5 = br.ReadBytes(length5);
            sb.Append("HASMONITORING=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5, _oldVersion));
            sb.Append("<>");

            int length6 = br.ReadInt32();
            byte[] bytes6 = br.ReadBytes(length6);
            sb.Append("NUMBEROFCLERK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion));
            sb.Append("<>");

            // Format 131 adds the third-party output flag before the reserved field, so a
            // format-152 record holds both, in that order.
            if (version >= 131)
            {
                int length6_0 = br.ReadInt32();
                byte[] bytes6_0 = br.ReadBytes(length6_0);
                sb.Append("HASTHIRDPARTYOUTPUT=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6_0, _oldVersion));
                sb.Append("<>");
            }

            // The reserved field is present from format 152.
            if (version >= 152)
            {
                int length6_0 = br.ReadInt32();
                byte[] bytes6_0 = br.ReadBytes(length6_0);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6_0, _oldVersion));
                sb.Append("<>");
            }
            
            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length8);
            // Blank HDD serial handling matches the other parsers.
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes12 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes12, _oldVersion));
            sb.Append("<>");

            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The plain-text version decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // The trial pair is read from format 131.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Read when the version digits reach 121.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // Uses the Windows-service strip list.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_WinService(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetWinServiceItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Parkometer record: name and numeric module type, HASKEYSETGENERATOR from format 122,
        /// CUSTOMERCODE and CITYCODE from 142, the reserved field from 152, then the shared blocks.
        /// </summary>
        private string GetParkometerItemsString(BinaryReader br, int version)
        {
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.Parkometer).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");
            int length1 = br.ReadInt32();
            byte[] bytes1 = br.ReadBytes(length1);
            // The module type goes through Int32, so text like "02" is stored as "2".
            sb.Append("PARKOMETERMODULETYPE=" + Convert.ToInt32(Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes1, _oldVersion)).ToString());
            sb.Append("<>");                   
            
            // Format 122 adds the key-set generator flag.
            if (version >= 122)
            {
                int length5 = br.ReadInt32();
                byte[] bytes5 = br.ReadBytes(length5);
                sb.Append("HASKEYSETGENERATOR=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5, _oldVersion));
                sb.Append("<>");
            }

            // Format 142 adds customer and city codes together.
            if (version >= 142)
            {
                int length6 = br.ReadInt32();
                byte[] bytes6 = br.ReadBytes(length6);
                sb.Append("CUSTOMERCODE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion));
                sb.Append("<>");

                int length6_0 = br.ReadInt32();
                byte[] bytes6_0 = br.ReadBytes(length6_0);
                sb.Append("CITYCODE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6_0, _oldVersion));
                sb.Append("<>");
            }

            // The reserved field is present from format 152.
            if (version >= 152)
            {
                int length6_0 = br.ReadInt32();
                byte[] bytes6_0 = br.ReadBytes(length6_0);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6_0, _oldVersion));
                sb.Append("<>");
            }

            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length8);
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes12 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes12, _oldVersion));
            sb.Append("<>");

            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The plain-text version decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // The trial pair is read from format 131.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Read when the version digits reach 121.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // Uses the Parkometer strip list.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_Parkometer(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetParkometerItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Club record: like the school layout but without HASSHAHEDFEATURE, and with SONANAME and
        /// SONACODE in place of the school name and code. SONACODE stays text instead of being
        /// parsed as a number.
        /// </summary>
        private string GetClubItemsString(BinaryReader br, int version)
        {
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.Club).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("SONANAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");
            int length1 = br.ReadInt32();
            byte[] bytes1 = br.ReadBytes(length1);
            // SONACODE is not converted, so any decrypted text is accepted.
            sb.Append("SONACODE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes1, _oldVersion));
            sb.Append("<>");

            int length2 = br.ReadInt32();
            byte[] bytes2 = br.ReadBytes(length2);
            // The six flags go through Convert.ToBoolean and come back as "True" or "False".
            sb.Append("HASBUFFET=" + Convert.ToBoolean(Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes2, _oldVersion)).ToString());
            sb.Append("<>");

            int length3 = br.ReadInt32();
            byte[] bytes3 = br.ReadBytes(length3);
            sb.Append("HASSMS=" + Convert.ToBoolean(Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3, _oldVersion)).ToString());
            sb.Append("<>");

            int length4 = br.ReadInt32();
            byte[] bytes4 = br.ReadBytes(length4);
            sb.Append("HASKIOSK=" + Convert.ToBoolean(Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes4, _oldVersion)).ToString());
            sb.Append("<>");

            int length5 = br.ReadInt32();
            byte[] bytes5 = br.ReadBytes(length5);
            sb.Append("HASSITE=" + Convert.ToBoolean(Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5, _oldVersion)).ToString());
            sb.Append("<>");

            int length6 = br.ReadInt32();
            byte[] bytes6 = br.ReadBytes(length6);
            sb.Append("EXPORTFISH=" + Convert.ToBoolean(Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion)).ToString());
            sb.Append("<>");

            int length7 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length7);
            sb.Append("WORKWITHGAURD=" + Convert.ToBoolean(Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion)).ToString());
            sb.Append("<>");

            // The reserved field is present from format 152.
            if (version >= 152)
            {
                int length6_0 = br.ReadInt32();
                byte[] bytes6_0 = br.ReadBytes(length6_0);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6_0, _oldVersion));
                sb.Append("<>");
            }

            #region Security
            // The security block starts here.
            int length8 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length8);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion));
            sb.Append("<>");

            int length9 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length9);
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length10);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length11 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length11);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes12 = br.ReadBytes(length12);
            // User key and serial number are held in locals before being appended; the output is
            // the same as in the other parsers.
            string userKey = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes12, _oldVersion);
            sb.Append("USERKEY=" + userKey);
            sb.Append("<>");

            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            string serialNumber = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes13, _oldVersion);
            sb.Append("SERIALNUMBER=" + serialNumber);
            sb.Append("<>");

            int length14 = br.ReadInt32();
            byte[] bytes14 = br.ReadBytes(length14);
            // The plain-text version decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes14);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // The trial pair is read from format 131.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Read when the version digits reach 121.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // Uses the club strip list.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_Club(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetClubItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// SMS-service record: name, code, password and initial credit, HASSMSSHELL from format 152
        /// and the reserved field from 153, then the shared blocks.
        /// </summary>
        private string GetSmsServiceItemsString(BinaryReader br, int version)
        {
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.SmsService).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");

            int length1 = br.ReadInt32();
            byte[] bytes1 = br.ReadBytes(length1);
            sb.Append("CUSTOMERCODE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes1, _oldVersion));
            sb.Append("<>");

            int length2 = br.ReadInt32();
            byte[] bytes2 = br.ReadBytes(length2);
            // The password travels as a decrypted value in the returned text and in the signed
            // data.
            sb.Append("CUSTOMERPASSWORD=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes2, _oldVersion));
            sb.Append("<>");

            int length3 = br.ReadInt32();
            byte[] bytes3 = br.ReadBytes(length3);
            sb.Append("CUSTOMERINITCREDIT=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3, _oldVersion));
            sb.Append("<>");

            // Format 152 adds the shell flag.
            if (version >= 152)
            {
                int length5 = br.ReadInt32();
                byte[] bytes5 = br.ReadBytes(length5);
                sb.Append("HASSMSSHELL=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5, _oldVersion));
                sb.Append("<>");
            }
            
            // Format 153 adds the reserved field after the shell flag.
            if (version >= 153)
            {
                int length5 = br.ReadInt32();
                byte[] bytes5 = br.ReadBytes(length5);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5, _oldVersion));
                sb.Append("<>");
            }
            
            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length8);
            // Blank HDD serial handling matches the other parsers.
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length11);
            string userKey = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion);
            sb.Append("USERKEY=" + userKey);
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes12 = br.ReadBytes(length12);
            string serialNumber = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes12, _oldVersion);
            sb.Append("SERIALNUMBER=" + serialNumber);
            sb.Append("<>");

            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The plain-text version decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // The trial pair is read from format 131.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Read when the version digits reach 121.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // Uses the SMS-service strip list.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_SmsService(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetSmsServiceItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// WebKart record: name and two feature flags, NUMBEROFCLERK from format 131, REPGENTYPE
        /// from 151, REPGENTYPEORDERED from 152 and the reserved field from 153.
        /// </summary>
        private string GetWebKartItemsString(BinaryReader br, int version)
        {
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.WebKart).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");

            int length1 = br.ReadInt32();
            byte[] bytes1 = br.ReadBytes(length1);
            // ToString on the decrypted string returns the same text; the value is not parsed.
            sb.Append("HASMORKHASI_MAMOORIAT=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes1, _oldVersion).ToString());
            sb.Append("<>");
            int length2 = br.ReadInt32();
            byte[] bytes2 = br.ReadBytes(length2);
            sb.Append("HASACTIVEDIRECTORYLOGIN=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes2, _oldVersion).ToString());
            sb.Append("<>");

            // Format 131 adds the clerk count.
            if (version >= 131)
            {
                int length3 = br.ReadInt32();
                byte[] bytes3 = br.ReadBytes(length3);
                sb.Append("NUMBEROFCLERK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3, _oldVersion));
                sb.Append("<>");
            }

            // Format 151 adds the report-generator type.
            if (version >= 151)
            {
                int length3 = br.ReadInt32();
                byte[] bytes3 = br.ReadBytes(length3);
                sb.Append("REPGENTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3, _oldVersion));
                sb.Append("<>");
            }

            // Format 152 adds the ordered variant of the report-generator type.
            if (version >= 152)
            {
                int length3 = br.ReadInt32();
                byte[] bytes3 = br.ReadBytes(length3);
                sb.Append("REPGENTYPEORDERED=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3, _oldVersion));
                sb.Append("<>");
            }

            // Format 153 adds the reserved field.
            if (version >= 153)
            {
                int length3 = br.ReadInt32();
                byte[] bytes3 = br.ReadBytes(length3);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3, _oldVersion));
                sb.Append("<>");
            }
            
            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length8);
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes12 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes12, _oldVersion));
            sb.Append("<>");
            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The plain-text version decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // The trial pair is read from format 131.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Read when the version digits reach 121.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // Uses the WebKart strip list.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_WebKart(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetWebKartItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Parking record: name, HASWINKARTOUTPUT from format 122 and the reserved field from 152,
        /// then the shared blocks.
        /// </summary>
        private string GetParkingItemsString(BinaryReader br, int version)
        {
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.Parking).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");

            // Format 122 adds the WinKart output flag.
            if (version >= 122)
            {
                int lengthWinKartOutput = br.ReadInt32();
                byte[] bytesWinKartOutput = br.ReadBytes(lengthWinKartOutput);
                sb.Append("HASWINKARTOUTPUT=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytesWinKartOutput, _oldVersion));
                sb.Append("<>");
            }

            // The reserved field reuses the local names of the block above; each lives in its own
            // if scope.
            if (version >= 152)
            {
                int lengthWinKartOutput = br.ReadInt32();
                byte[] bytesWinKartOutput = br.ReadBytes(lengthWinKartOutput);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytesWinKartOutput, _oldVersion));
                sb.Append("<>");
            }
            
            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length8);
            // Blank HDD serial handling matches the other parsers.
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes12 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes12, _oldVersion));
            sb.Append("<>");

            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The plain-text version decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // The trial pair is read from format 131.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Read when the version digits reach 121.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // Uses the parking strip list.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_Parking(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetParkingItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        //اضافه شدن دیتای سیستم مدیریت حمل و نقل - بهمن 1402
        private string GetTransportManagementItemsString(BinaryReader br, int version)
        {
            // Transport-management record: customer name and a reserved field from format 152,
            // then the shared security block with the trial pair from format 131.
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.TransportManagement).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");
            
            // The reserved field is present from format 152.
            if (version >= 152)
            {
                int lengthWinKartOutput = br.ReadInt32();
                byte[] bytesWinKartOutput = br.ReadBytes(lengthWinKartOutput);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytesWinKartOutput, _oldVersion));
                sb.Append("<>");
            }

            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length8);
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes12 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes12, _oldVersion));
            sb.Append("<>");

            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The plain-text version decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // The trial pair is read from format 131.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Read when the version digits reach 121.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // Uses the transport-management strip list.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_TransportManagement(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetParkingItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// OfflinePose record: customer name and a reserved field from format 152, then a security
        /// block without the trial pair.
        /// </summary>
        private string GetOfflinePoseItemsString(BinaryReader br, int version)
        {
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");

            // The reserved field is present from format 152.
            if (version >= 152)
            {
                int lengthWinKartOutput = br.ReadInt32();
                byte[] bytesWinKartOutput = br.ReadBytes(lengthWinKartOutput);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytesWinKartOutput, _oldVersion));
                sb.Append("<>");
            }
            
            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length8);
            // Blank HDD serial handling matches the other parsers.
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes9 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes12 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes12, _oldVersion));
            sb.Append("<>");
            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The plain-text version decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Follows SPECIALID directly, since this layout has no trial pair.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // Uses the OfflinePose strip list.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_OfflinePose(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetOfflinePoseItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Mifare record: name, KEYA and KEYB, CARDTYPE and two flags for user-defined keys, a
        /// reserved field from format 152, then the shared blocks.
        /// </summary>
        private string GetMifareItemsString(BinaryReader br, int version)
        {
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.Mifare).Replace(".", string.Empty));
	        StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
	        byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
	        sb.Append("<>");

            int length1 = br.ReadInt32();
            byte[] bytes1 = br.ReadBytes(length1);
            // KEYA and KEYB are kept exactly as decrypted.
            sb.Append("KEYA=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes1, _oldVersion));
            sb.Append("<>");

            int length2 = br.ReadInt32();
            byte[] bytes2 = br.ReadBytes(length2);
            sb.Append("KEYB=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes2, _oldVersion));
            sb.Append("<>");

            int length3 = br.ReadInt32();
            byte[] bytes3 = br.ReadBytes(length3);
            sb.Append("CARDTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3, _oldVersion));
            sb.Append("<>");

            int length4 = br.ReadInt32();
            byte[] bytes4 = br.ReadBytes(length4);
            // The two user-defined-key flags follow CARDTYPE, A before B.
            sb.Append("ISUSERDEFINEDKEYA=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes4, _oldVersion));
            sb.Append("<>");

            int length5 = br.ReadInt32();
            byte[] bytes5 = br.ReadBytes(length5);
            sb.Append("ISUSERDEFINEDKEYB=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes5, _oldVersion));
            sb.Append("<>");
            
            // The reserved field is present from format 152.
            if (version >= 152)
            {
                int length6_0 = br.ReadInt32();
                byte[] bytes6_0 = br.ReadBytes(length6_0);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6_0, _oldVersion));
                sb.Append("<>");
            }
            
            #region Security
            int length7 = br.ReadInt32();
	        byte[] bytes6 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion));
	        sb.Append("<>");

            int length8 = br.ReadInt32();
	        byte[] bytes7 = br.ReadBytes(length8);
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion);
	        if (hddSerialNo.Trim().Equals(string.Empty))
		        hddSerialNo = "\u00A0";
	        sb.Append("HDDSERIALNO=" + hddSerialNo);
	        sb.Append("<>");
            int length9 = br.ReadInt32();
	        byte[] bytes8 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
	        if (cpuSerialNo.Trim().Equals(string.Empty))
		        cpuSerialNo = "\u00A0";
	        sb.Append("CPUSERIALNO=" + cpuSerialNo);

	        sb.Append("<>");
            int length10 = br.ReadInt32();
	        byte[] bytes9 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes9, _oldVersion));
	        sb.Append("<>");

            int length11 = br.ReadInt32();
	        byte[] bytes10 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
	        sb.Append("<>");

            int length12 = br.ReadInt32();
	        byte[] bytes11 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
	        sb.Append("<>");
            int length13 = br.ReadInt32();
	        byte[] bytes13 = br.ReadBytes(length13);
	        // The plain-text version decides the LOCKTYPE read.
	        string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
	        sb.Append("SOFTWAREVERSION=" + version0);
	        sb.Append("<>");

            int length15 = br.ReadInt32();
	        byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
	        sb.Append("<>");

            // The trial pair is read from format 131.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
	        }

	        //اضافه کردن نوع قفل
	        if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
	        {
                // Read when the version digits reach 121.
                int length18 = br.ReadInt32();
		        byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
	        }
	        #endregion

	        #region Signature
            int lengthSignedValue = br.ReadInt32();
	        byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
	        // Uses the Mifare strip list, whose label order matters (see that helper).
	        byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_Mifare(sb.ToString()));
	        bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
	        #endregion

	        if (verified)
		        return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
	        else
	        {
		        LogProvider.Log(string.Format("GetMifareItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
		        return string.Empty;
	        }
        }

        /// <summary>
        /// Parkometer-service record: name, device count, server address and device serial range, a
        /// reserved field from format 152, then the shared blocks.
        /// </summary>
        private string GetParkometerServiceItemsString(BinaryReader br, int version)
        {
            int change_version = Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.ParkometerService).Replace(".", string.Empty));
            StringBuilder sb = new StringBuilder();
            int length = br.ReadInt32();
            byte[] bytes = br.ReadBytes(length);
            sb.Append("CUSTOMERNAME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes, _oldVersion));
            sb.Append("<>");

            int length1 = br.ReadInt32();
            byte[] bytes1 = br.ReadBytes(length1);
            // The device count stays as decrypted text.
            sb.Append("NUMBEROFDEVICE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes1, _oldVersion));
            sb.Append("<>");                   
            int length2 = br.ReadInt32();
            byte[] bytes2 = br.ReadBytes(length2);
            // The server address is stored as decrypted text; this parser does not compare it
            // against anything.
            sb.Append("SERVERIP=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes2, _oldVersion));
            sb.Append("<>");

            int length3 = br.ReadInt32();
            byte[] bytes3 = br.ReadBytes(length3);
            sb.Append("DEVICESERIALRANGE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes3, _oldVersion));
            sb.Append("<>");

            // The reserved field is present from format 152.
            if (version >= 152)
            {
                int len = br.ReadInt32();
                byte[] bytes_len = br.ReadBytes(len);
                sb.Append("RESERVEDITEMSBYTE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes_len, _oldVersion));
                sb.Append("<>");
            }

            #region Security
            int length7 = br.ReadInt32();
            byte[] bytes6 = br.ReadBytes(length7);
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes6, _oldVersion));
            sb.Append("<>");

            int length8 = br.ReadInt32();
            byte[] bytes7 = br.ReadBytes(length8);
            // Blank HDD serial handling matches the other parsers.
            string hddSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes7, _oldVersion);
            if (hddSerialNo.Trim().Equals(string.Empty))
                hddSerialNo = "\u00A0";
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");
            int length9 = br.ReadInt32();
            byte[] bytes8 = br.ReadBytes(length9);
            string cpuSerialNo = Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes8, _oldVersion);
            if (cpuSerialNo.Trim().Equals(string.Empty))
                cpuSerialNo = "\u00A0";
            sb.Append("CPUSERIALNO=" + cpuSerialNo);

            sb.Append("<>");
            int length10 = br.ReadInt32();
            byte[] bytes10 = br.ReadBytes(length10);
            sb.Append("ISMULTIUSER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes10, _oldVersion));
            sb.Append("<>");

            int length11 = br.ReadInt32();
            byte[] bytes11 = br.ReadBytes(length11);
            sb.Append("USERKEY=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes11, _oldVersion));
            sb.Append("<>");

            int length12 = br.ReadInt32();
            byte[] bytes12 = br.ReadBytes(length12);
            sb.Append("SERIALNUMBER=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes12, _oldVersion));
            sb.Append("<>");

            int length13 = br.ReadInt32();
            byte[] bytes13 = br.ReadBytes(length13);
            // The plain-text version decides the LOCKTYPE read.
            string version0 = Encoding.BigEndianUnicode.GetString(bytes13);
            sb.Append("SOFTWAREVERSION=" + version0);
            sb.Append("<>");

            int length15 = br.ReadInt32();
            byte[] bytes15 = br.ReadBytes(length15);
            sb.Append("SPECIALID=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes15, _oldVersion));
            sb.Append("<>");

            // The trial pair is read from format 131.
            if (version >= 131)
            {
                int length16 = br.ReadInt32();
                byte[] bytes16 = br.ReadBytes(length16);
                sb.Append("VERSIONTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes16, _oldVersion));
                sb.Append("<>");

                int length17 = br.ReadInt32();
                byte[] bytes17 = br.ReadBytes(length17);
                sb.Append("VALIDTRIALTIME=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes17, _oldVersion));
                sb.Append("<>");
            }

            //اضافه کردن نوع قفل
            if (Convert.ToInt32(version0.Replace(".", string.Empty)) >= 121)
            {
                // Read when the version digits reach 121.
                int length18 = br.ReadInt32();
                byte[] bytes18 = br.ReadBytes(length18);
                sb.Append("LOCKTYPE=" + Briraria.LockAdaptor.Common.Crypto.RijendaelDecrypt(bytes18, _oldVersion));
            }
            #endregion

            #region Signature
            int lengthSignedValue = br.ReadInt32();
            byte[] byteSignValue = br.ReadBytes(lengthSignedValue);
            // Uses the Parkometer-service strip list.
            byte[] forCheck = Encoding.BigEndianUnicode.GetBytes(this.DeleteExteraWorldItemsToMatchWithSignedValue_ParkometerService(sb.ToString()));
            bool verified = Briraria.LockAdaptor.Common.Crypto.RSAVerifyData(forCheck, byteSignValue, _oldVersion);
            #endregion

            if (verified)
                return sb.ToString() + "<>" + LockAdaptor.SignatureKey + "=" + Convert.ToBase64String(byteSignValue);
            else
            {
                LogProvider.Log(string.Format("GetWinServiceItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// Removes separators, no-break spaces and every label the Windows-service record can hold,
        /// leaving the concatenated values that were signed. Replace on an absent label changes
        /// nothing, so one list serves every format number.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_WinService(string str)
        {
            // The "<>" separators are removed first, and the labels are removed afterwards.
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("HARDWARETYPE=", string.Empty)
                .Replace("NUMBEROFCLOCK=", string.Empty)
                .Replace("HASDBOUTPUT=", string.Empty)
                .Replace("HASWINKARTOUTPUT=", string.Empty)
                .Replace("HASMONITORING=", string.Empty)
                .Replace("NUMBEROFCLERK=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("VERSIONTYPE=", string.Empty)
                .Replace("VALIDTRIALTIME=", string.Empty)
                .Replace("HASTHIRDPARTYOUTPUT=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }
        /// <summary>
        /// Reduces Parkometer text to its signed values. It includes the module-type, key-set,
        /// customer-code and city-code labels.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_Parkometer(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("PARKOMETERMODULETYPE=", string.Empty)
                .Replace("HASKEYSETGENERATOR=", string.Empty)
                .Replace("CUSTOMERCODE=", string.Empty)
                .Replace("CITYCODE=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("VERSIONTYPE=", string.Empty)
                .Replace("VALIDTRIALTIME=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces restaurant text to its values. A label listed twice is harmless, because the
        /// second Replace finds nothing.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_Restaurant(string str)
        {
            return str.Replace("<>",string.Empty)
                .Replace("\u00A0",string.Empty)
                .Replace("CUSTOMERNAME=",string.Empty)
                .Replace("HASKIOSK=",string.Empty)
                .Replace("HASRESERVE=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("HASACCOUNTING=",string.Empty)
                .Replace("AUTOSAVEFOODORDESER=", string.Empty)
                .Replace("WORKWITHWINKART=",string.Empty)
                .Replace("ADDRESTURANTPERSON=",string.Empty)
                .Replace("NAMESENTTOCLOCK=",string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=",string.Empty)
                .Replace("HDDSERIALNO=",string.Empty)
                .Replace("CPUSERIALNO=",string.Empty)
                .Replace("ISMULTIUSER=",string.Empty)
                .Replace("USERKEY=",string.Empty)
                .Replace("SERIALNUMBER=",string.Empty)
                .Replace("SOFTWAREVERSION=",string.Empty)
                .Replace("SPECIALID=",string.Empty)
                .Replace("VERSIONTYPE=",string.Empty)
                .Replace("VALIDTRIALTIME=",string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces WinKartNew text to its values. NUMBEROFPERSON= and NUMOFPERSON= do not contain
        /// each other, so their order in the chain does not matter.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_WinkartNew(string str)
        {
            // Every label that a format-156 record can contain appears here, including
            // PERSONELNUMLIMITATIONSYSTEM= and NUMBEROFUSERSWEBKARTPLUS=.
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("HASWINKARTPRO=", string.Empty)
                .Replace("NUMBEROFCLERK=", string.Empty)
                .Replace("HASCAMERA=", string.Empty)
                .Replace("WORKWITHSQLSERVER=", string.Empty)
                .Replace("HASMULTIDB=", string.Empty)
                .Replace("NUMBEROFPERSON=", string.Empty)
                .Replace("HASCALCSERVICE=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("SUPPORTENDTIMEFORCALCSERVICE=", string.Empty)
                .Replace("HASFACECLOCK=", string.Empty)
                .Replace("REPGENTYPE=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("VERSIONTYPE=", string.Empty)
                .Replace("HASNEWSHIFTKAR=", string.Empty)
                .Replace("PACKAGENAME=", string.Empty)
                .Replace("NUMOFPERSON=", string.Empty)
                .Replace("HASWEBKARTPLUS=", string.Empty)
                .Replace("NUMBEROFUSERSWEBKARTPLUS=", string.Empty)
                .Replace("YEARLYUSAGEPERMISSION=", string.Empty)
                .Replace("PERSONELNUMLIMITATIONSYSTEM=", string.Empty)
                .Replace("VALIDTRIALTIME=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces parking text to its values.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_Parking(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("HASWINKARTOUTPUT=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("VERSIONTYPE=", string.Empty)
                .Replace("VALIDTRIALTIME=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces transport-management text to its values.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_TransportManagement(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("VERSIONTYPE=", string.Empty)
                .Replace("VALIDTRIALTIME=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces OfflinePose text to its values; there are no trial labels because the record has
        /// none.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_OfflinePose(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces Bioka text to its values. RESERVEDITEMSBYTE= is listed, although the Bioka
        /// parser never writes it, and Replace on it changes nothing.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_Bioka(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces public-systems text to its values, including both option-flag labels.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_PublicSystems(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("HASSELECTIONOPTION1=", string.Empty)
                .Replace("HASSELECTIONOPTION2=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces face-management text to its values.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_FaceManagement(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("NUMBEROFCLOCK=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("VERSIONTYPE=", string.Empty)
                .Replace("VALIDTRIALTIME=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces access-control text to its values.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_AccessControl(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("NUMBEROFCLOCK=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("VERSIONTYPE=", string.Empty)
                .Replace("VALIDTRIALTIME=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces WinPay text to its values.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_WinPay(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("VERSIONTYPE=", string.Empty)
                .Replace("VALIDTRIALTIME=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces STP text to its values.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_STP(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("VERSIONTYPE=", string.Empty)
                .Replace("VALIDTRIALTIME=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces Jalrenex text to its values. REPGENTYPE= is removed last; nothing earlier in the
        /// chain contains it.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_Jalrenex(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("HASFACEDETECTIONSUPPORT=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("VERSIONTYPE=", string.Empty)
                .Replace("VALIDTRIALTIME=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty)
                .Replace("REPGENTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces Guard text to its values. It is also called by the speech-API parser.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_Guard(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("HASFACEDETECTIONSUPPORT=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("VERSIONTYPE=", string.Empty)
                .Replace("VALIDTRIALTIME=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty)
                .Replace("REPGENTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces employee text to its values.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_ETSEmployee(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("NUMBEROFCLERK=", string.Empty)
                .Replace("NUMBEROFPERSON=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("VERSIONTYPE=", string.Empty)
                .Replace("NUMBEROFSERVICEINSTANCE=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("VALIDTRIALTIME=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces time-attendance text to its values. It is also used for both blocks read by
        /// GetETSItemsString.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_ETSTimeAttendance(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("NUMBEROFCLERK=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("VERSIONTYPE=", string.Empty)
                .Replace("HASSHIFTKAR=", string.Empty)
                .Replace("PACKAGENAME=", string.Empty)
                .Replace("NUMBEROFSERVICEINSTANCE=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("YEARLYUSAGEPERMISSION=", string.Empty)
                .Replace("VALIDTRIALTIME=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces camera text to its values.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_Camera(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces Mifare text to its values. The order matters: ISUSERDEFINEDKEYA= must go before
        /// KEYA=, because removing KEYA= first would leave "ISUSERDEFINED" in the signed text. The
        /// same holds for the B labels.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_Mifare(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("ISUSERDEFINEDKEYA=", string.Empty)
                .Replace("ISUSERDEFINEDKEYB=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("KEYA=", string.Empty)
                .Replace("KEYB=", string.Empty)
                .Replace("CARDTYPE=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("VERSIONTYPE=", string.Empty)
                .Replace("VALIDTRIALTIME=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces school text to its values, including HASSHAHEDFEATURE=.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_School(string str)
        {
            return str.Replace("<>",string.Empty).Replace("\u00A0", string.Empty)
                .Replace("SCHOOLNAME=",string.Empty)
                .Replace("SCHOOLCODE=",string.Empty)
                .Replace("HASBUFFET=",string.Empty)
                .Replace("HASSMS=",string.Empty)
                .Replace("HASKIOSK=",string.Empty)
                .Replace("HASSITE=",string.Empty)
                .Replace("EXPORTFISH=",string.Empty)
                .Replace("WORKWITHGAURD=",string.Empty)
                .Replace("HASSHAHEDFEATURE=",string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=",string.Empty)
                .Replace("HDDSERIALNO=",string.Empty)
                .Replace("CPUSERIALNO=",string.Empty)
                .Replace("ISMULTIUSER=",string.Empty)
                .Replace("USERKEY=",string.Empty)
                .Replace("SERIALNUMBER=",string.Empty)
                .Replace("SOFTWAREVERSION=",string.Empty)
                .Replace("SPECIALID=",string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces club text to its values.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_Club(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("SONANAME=", string.Empty)
                .Replace("SONACODE=", string.Empty)
                .Replace("HASBUFFET=", string.Empty)
                .Replace("HASSMS=", string.Empty)
                .Replace("HASKIOSK=", string.Empty)
                .Replace("HASSITE=", string.Empty)
                .Replace("EXPORTFISH=", string.Empty)
                .Replace("WORKWITHGAURD=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("VERSIONTYPE=", string.Empty)
                .Replace("VALIDTRIALTIME=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces SMS-service text to its values, including the password and credit labels.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_SmsService(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("CUSTOMERCODE=", string.Empty)
                .Replace("CUSTOMERPASSWORD=", string.Empty)
                .Replace("CUSTOMERINITCREDIT=", string.Empty)
                .Replace("HASSMSSHELL=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("VERSIONTYPE=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("VALIDTRIALTIME=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces WebKart text to its values. Removing REPGENTYPE= first leaves REPGENTYPEORDERED=
        /// intact, because the '=' there follows different letters.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_WebKart(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("HASMORKHASI_MAMOORIAT=", string.Empty)
                .Replace("HASACTIVEDIRECTORYLOGIN=", string.Empty)
                .Replace("REPGENTYPE=", string.Empty)
                .Replace("REPGENTYPEORDERED=", string.Empty)
                .Replace("NUMBEROFCLERK=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("VERSIONTYPE=", string.Empty)
                .Replace("VALIDTRIALTIME=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Reduces Parkometer-service text to its values.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_ParkometerService(string str)
        {
            return str.Replace("<>", string.Empty)
                .Replace("\u00A0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty)
                .Replace("NUMBEROFDEVICE=", string.Empty)
                .Replace("SERVERIP=", string.Empty)
                .Replace("DEVICESERIALRANGE=", string.Empty)
                .Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty)
                .Replace("HDDSERIALNO=", string.Empty)
                .Replace("CPUSERIALNO=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("ISMULTIUSER=", string.Empty)
                .Replace("USERKEY=", string.Empty)
                .Replace("SERIALNUMBER=", string.Empty)
                .Replace("SOFTWAREVERSION=", string.Empty)
                .Replace("SPECIALID=", string.Empty)
                .Replace("VERSIONTYPE=", string.Empty)
                .Replace("VALIDTRIALTIME=", string.Empty)
                .Replace("HASTHIRDPARTYOUTPUT=", string.Empty)
                .Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Maps the type to the header text that marks its record in the lock file, then
        /// upper-cases it. For example, "WebReport" becomes "WEBREPORT". Variants that share an
        /// adaptor also share an abbreviation, so they read the same record.
        /// </summary>
        private string GetApplicationAbbreviation()
        {
            string result = string.Empty;
            switch (ApplicationType)
            {
                case ApplicationType.School:
                    result="SC";
                    break;
                case ApplicationType.Club:
                    result = "SO";
                    break;
                case ApplicationType.WinService:
                    result = "SRV";
                    break;
                case ApplicationType.Parkometer:
                    result = "Parkometer";
                    break;
                case ApplicationType.WebKart:
                    result = "WebReport";
                    break;
                case ApplicationType.WinKartNew:
                case ApplicationType.WinKartNewCalcService:
                    result = "WKNew";
                    break;
                case ApplicationType.Camera:
                    result ="CA";
                    break;
                case ApplicationType.Restaurant:
                    result = "WR";
                    break;
                case ApplicationType.Parking:
                    result = "PA";
                    break;
                case ApplicationType.Kiosk:
                    result = "KI";
                    break;
                case ApplicationType.Bioka:
                    result = "SE";
                    break;
                case ApplicationType.Mifare:
                    result = "MI";
                    break;
                case ApplicationType.PublicSystems:
                    result = "PublicSystems";
                    break;
                case ApplicationType.FaceManagement:
                    result = "FMS";
                    break;
                case ApplicationType.Jalrenex:
                    result = "WT";
                    break;
                case ApplicationType.OfflinePose:
                    result = "OP";
                    break;
                case ApplicationType.SmsService:
                    result = "SS";
                    break;
                case ApplicationType.AccessControl:
                    result = "AC";
                    break;
                case ApplicationType.WinPay:
                    result = "WP";
                    break;
                case ApplicationType.STP:
                    result = "STP";
                    break;
                case ApplicationType.TransportManagement:
                    result = "TM";
                    break;
                case ApplicationType.ParkometerService:
                    result = "PKS";
                    break;
                case ApplicationType.GuardSystem:
                    result = "GuardSystem";
                    break;
				case ApplicationType.BrirariaSpeechAPI:
                case ApplicationType.BrirariaSpeechAPIWeb:
                    result = "BrirariaSpeechAPI";
                    break;
                case ApplicationType.ETSEmployee:
                case ApplicationType.ETSEmployeeService:
                case ApplicationType.ETSWebEmployee:
                    result = "ETSEMP";
                    break;
                case ApplicationType.ETSTimeAttendance:
                case ApplicationType.ETSTimeAttendanceService:
                case ApplicationType.ETSWebTimeAttendance:
                    result = "ETSTA";
                    break;
                case ApplicationType.ETS:
                case ApplicationType.ETSWeb:
                    result = "ETS";
                    break;
                default:
                    // Types without a case get an empty abbreviation.
                    result = string.Empty;
                    break;
            }
            // Upper-casing matches LoadLockData, which upper-cases each header before comparing.
            return result.ToUpper();
        }

        /// <summary>
        /// Looks for the application's own lock file in the startup folder, then for the generic
        /// Lock.DLL there. When neither exists it logs an error and returns an empty string, which
        /// LoadLockData treats as no data.
        /// </summary>
        private string GetlockFileFullName()
        {
            // Application.StartupPath is the folder of the running executable. ExistSlash makes
            // sure a backslash separates it from the file name.
            string result = ExistSlash(Application.StartupPath);
            string path = result + GetApplicationLockFileName();
            if (!File.Exists(path))
            {
                // The fallback name is the same Lock.DLL that GetApplicationLockFileName returns
                // for types without a case, so for those types the same path is checked twice.
                path = result + "Lock.DLL";
                if (!File.Exists(path))
                {
                    // The log text is Persian and names the application type.
                    LogProvider.Log(String.Format("GetlockFileFullName Error \r\n {0}", " موجود نیست " + ApplicationType.ToString() + " فایل قفل مربوط به "), LogLevel.Error);
                    path = string.Empty;
                }
            }
            return path;
        }

        /// <summary>
        /// Maps the type to its lock-file name. Variant types share a file, and types without a
        /// case fall back to Lock.DLL.
        /// </summary>
        private string GetApplicationLockFileName()
        {
            string result = string.Empty;
            switch (ApplicationType)
            {
                case ApplicationType.School:
                    result = "LockSchool.DLL";
                    break;
                case ApplicationType.Club:
                    result = "LockClub.DLL";
                    break;
                case ApplicationType.WinService:
                    result = "LockWinService.DLL";
                    break;
                case ApplicationType.Parkometer:
                    result = "LockParkometer.DLL";
                    break;
                case ApplicationType.WebKart:
                    result = "LockWebKart.DLL";
                    break;
                case ApplicationType.WinKartNew:
                case ApplicationType.WinKartNewCalcService:
                    result = "LockWinKartNew.DLL";
                    break;
                case ApplicationType.Camera:
                    result = "LockCamera.DLL";
                    break;
                case ApplicationType.Bioka:
                    result = "LockBioka.DLL";
                    break;
                case ApplicationType.Restaurant:
                    result = "LockRestaurant.DLL";
                    break;
                case ApplicationType.Parking:
                    result = "LockParking.DLL";
                    break;
                case ApplicationType.Kiosk:
                    result = "LockKiosk.DLL";
                    break;
                case ApplicationType.PublicSystems:
                    result = "LockPublicSystems.DLL";
                    break;
                case ApplicationType.FaceManagement:
                    result = "LockFaceManagement.DLL";
                    break;
                case ApplicationType.Jalrenex:
                    result = "LockJalrenex.DLL";
                    break;
                case ApplicationType.Mifare:
                    result = "LockMifare.DLL";
                    break;
                case ApplicationType.OfflinePose:
                    result = "LockOfflinePose.DLL";
                    break;
                case ApplicationType.SmsService:
                    result = "LockSmsService.DLL";
                    break;
                case ApplicationType.AccessControl:
                    result = "LockAccessControl.DLL";
                    break;
                case ApplicationType.WinPay:
                    result = "LockWinPay.DLL";
                    break;
                case ApplicationType.STP:
                    result = "LockSTP.DLL";
                    break;
                case ApplicationType.TransportManagement:
                    result = "LockTransportManagement.DLL";
                    break;
                case ApplicationType.ParkometerService:
                    result = "LockParkometerService.DLL";
                    break;
                case ApplicationType.GuardSystem:
                    result = "LockGuardSystem.DLL";
                    break;
				case ApplicationType.BrirariaSpeechAPI:
                case ApplicationType.BrirariaSpeechAPIWeb:
                    result = "LockBrirariaSpeechAPI.DLL";
                    break;
                case ApplicationType.ETSEmployee:
                case ApplicationType.ETSEmployeeService:
                case ApplicationType.ETSWebEmployee:
                    result = "LockETSEmployee.DLL";
                    break;
                case ApplicationType.ETSTimeAttendance:
                case ApplicationType.ETSTimeAttendanceService:
                case ApplicationType.ETSWebTimeAttendance:
                    result = "LockETSTimeAttendance.DLL";
                    break;
                case ApplicationType.ETS:
                case ApplicationType.ETSWeb:
                    result = "LockETS.DLL";
                    break;
                default:
                    result = "Lock.DLL";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Appends a backslash unless the path already ends with one, so "C:\App" becomes
        /// "C:\App\". Empty or blank input returns an empty string, leaving just the file name,
        /// which File.Exists resolves against the current directory.
        /// </summary>
        private string ExistSlash(string instance)
        {
            if (instance.Trim().Equals(string.Empty))
                return string.Empty;
            // Substring(Length - 1, 1) is the last character. This line is reached only for
            // non-blank input, so Length is at least 1.
            if (instance.Substring(instance.Length - 1,1).Equals("\\"))
                return instance;

            return instance + "\\";
        }

        /// <summary>
        /// Returns the cached status while fewer than 30 minutes have passed since the last Ok
        /// result; otherwise it asks _lock again and stores the new status. Only Ok restarts the
        /// window, so a failing status is checked again on every call. Any exception, including a
        /// null _lock, is logged and reported as ReadError without changing the cache.
        /// </summary>
        public LockStatusIndependent VerifyLock(string releaseDate)
        {
            try
            {
                // Example: after an Ok at 10:00, calls up to 10:29 return the stored status
                // without calling _lock, and releaseDate is ignored for them. If the clock is set
                // back to before the last Ok, the span is negative and the cache is kept as well.
                if((DateTime.Now - _lastVerifyLockTime).TotalMinutes < 30)
                    return _lockStatus;
                // Delegates to the lock class chosen in PrepareLockControl and passes releaseDate
                // through.
                var status = _lock.VerifyLock(releaseDate);
                object tempLockStatus = new object();
                lock (tempLockStatus)
                {
                    // The new status is stored whatever it is, so a cached non-Ok value is not
                    // possible: inside the window the stored value can only be Ok.
                    _lockStatus = status;
                    if(_lockStatus == LockStatusIndependent.Ok)
                        _lastVerifyLockTime = DateTime.Now;
                }
                tempLockStatus = null;
                GC.Collect();
                // Returns the stored status, which is the one just computed.
                return _lockStatus;
            }
            catch (Exception ex)
            {
                LogProvider.Log(string.Format("VerifyLock Error \r\n {0}", ex), LogLevel.Error);
                // ReadError here means the check itself threw, not that the lock reported a read
                // failure.
                return LockStatusIndependent.ReadError;
            }
        }

        /// <summary>
        /// Verifies first, then chooses whose LockData to return. A LicenseCheck lock with
        /// LicenseExpirydate, Ok, OutOfSupportDate or ValidAmani returns the license adaptor's
        /// data. A LicenseCheck lock with any other status except InvalidKey and ValidTrial returns
        /// the status and empty data. Every other case, including all non-license locks, returns
        /// the lock-file adaptor's data with the status, even when the status is a failure.
        /// </summary>
        public LockStatusIndependent GetLockData(out string data, string releaseDate)
        {
            // Set first so that every return path, including the catch blocks, leaves the out
            // parameter defined.
            data = string.Empty;
            LockStatusIndependent status = VerifyLock(releaseDate);
            // Trace: a LicenseCheck lock reporting ValidTrial fails this test and the one below
            // and ends at _adaptor.LockData. A Tiny lock reporting SignatureError also passes over
            // both and returns the file data with SignatureError.
            if (_adaptor.LockType == LockType.LicenseCheck &&
                (status == LockStatusIndependent.LicenseExpirydate ||
                status == LockStatusIndependent.Ok ||
                status == LockStatusIndependent.OutOfSupportDate ||
                status == LockStatusIndependent.ValidAmani))
            {
                try
                {
                    // Reading the license adaptor's data has its own try, so a failure there
                    // becomes ReadError instead of escaping.
                    data = _adaptorForLicense.LockData;
                    return status;
                }
                catch (Exception ex)
                {
                    LogProvider.Log(string.Format("GetLicenseLockData Error \r\n {0}", ex), LogLevel.Error);
                    return LockStatusIndependent.ReadError;
                }
            }
            else if(status != LockStatusIndependent.InvalidKey &&
                (_adaptor.LockType == LockType.LicenseCheck && status != LockStatusIndependent.ValidTrial))
                return status;

            // Reached by non-license locks with any status, and by license locks reporting
            // InvalidKey or ValidTrial.
            try
            {
                data = _adaptor.LockData;
                return status;
            }
            catch (Exception ex)
            {
                LogProvider.Log(string.Format("GetLockData Error \r\n {0}", ex), LogLevel.Error);
                // A failure reading the file adaptor's data is logged and reported as ReadError,
                // with data left empty.
                return LockStatusIndependent.ReadError;
            }
        }

        /// <summary>
        /// Prefers the license adaptor's count when that adaptor exists and reports a non-zero
        /// value; otherwise it uses the lock-file adaptor. For example, a license count of 0 with a
        /// file count of 3 gives 3, and a license count of 5 gives 5. An exception, for example a
        /// null _adaptor, is logged and gives 0.
        /// </summary>
        public int MaxApplicationInstanceCount
        {
            get
            {
                try
                {
                     // Zero from the license adaptor counts as "not set" and falls through to the
                     // file adaptor.
                     if(_adaptorForLicense != null)
                         if(_adaptorForLicense.MaxApplicationInstanceCount != 0)
                            return _adaptorForLicense.MaxApplicationInstanceCount;

                     return _adaptor.MaxApplicationInstanceCount;
                }
                catch (Exception ex)
                {
                    LogProvider.Log(string.Format("MaxApplicationInstanceCount Error \r\n {0}", ex), LogLevel.Error);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Same rule for the employee service-instance limit: a non-zero license value wins,
        /// otherwise the file adaptor's value is used, and an exception gives 0.
        /// </summary>
        public int MaxETSServiceInstanceCount_Employee
        {
            get
            {
                try
                {
                    if (_adaptorForLicense != null)
                        if (_adaptorForLicense.MaxETSServiceInstanceCount_Employee != 0)
                            return _adaptorForLicense.MaxETSServiceInstanceCount_Employee;

                    return _adaptor.MaxETSServiceInstanceCount_Employee;
                }
                catch (Exception ex)
                {
                    LogProvider.Log(string.Format("MaxApplicationInstanceCount_Employee Error \r\n {0}", ex), LogLevel.Error);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Same rule for the time-attendance service-instance limit, with the same fallback and
        /// error value.
        /// </summary>
        public int MaxETSServiceInstanceCount_TimeAttendance
        {
            get
            {
                try
                {
                    if (_adaptorForLicense != null)
                        if (_adaptorForLicense.MaxETSServiceInstanceCount_TimeAttendance != 0)
                            return _adaptorForLicense.MaxETSServiceInstanceCount_TimeAttendance;

                    return _adaptor.MaxETSServiceInstanceCount_TimeAttendance;
                }
                catch (Exception ex)
                {
                    LogProvider.Log(string.Format("MaxApplicationInstanceCount_TimeAttendance Error \r\n {0}", ex), LogLevel.Error);
                    return 0;
                }
            }
        }

        public object item { get; set; }
        /// <summary>
        /// Static and shared by every instance; LoadLockData locks on it so that lock files are
        /// read by one thread at a time.
        /// </summary>
        private static object _lockFile = new object();

        /// <summary>
        /// تعداد روز باقی مانده دوره
        /// </summary>
        public int GetPackageDaysRemain()
        {
            // Each license query below builds a fresh LicenseDataIndependent with a trial time of
            // 0 and returns its answer directly. Nothing is cached, and none of them use the
            // adaptors built at construction.
            LicenseDataIndependent licenseData = new LicenseDataIndependent(ApplicationType, LogProvider, 0);
            return licenseData.GetPackageDaysRemain();
        }

        /// <summary>
        /// تعداد روز باقی مانده زمان استفاده از نسخه موبایلی
        /// </summary>
        public int GetTAMobileVersionRemainDays()
        {
            // A new LicenseDataIndependent is built for each call, so repeated calls repeat the
            // work.
            LicenseDataIndependent licenseData = new LicenseDataIndependent(ApplicationType, LogProvider, 0);
            return licenseData.GetTimeAttendanceMobileVersionRemainDays();
        }

        /// <returns>نوع قفل</returns>
        public LockAdaptor GetLockAdaptor()
        {
            // Returns the lock-file adaptor, which can be null; the license adaptor is not exposed
            // through this method.
            return _adaptor;
        }

        /// <returns>نوع نسخه</returns>
        public VersionType GetLicenseVersionType()
        {
            // Reads the version type from a fresh license-data object rather than from
            // _adaptorForLicense.
            LicenseDataIndependent licenseData = new LicenseDataIndependent(ApplicationType, LogProvider, 0);
            return licenseData.GetLicenseVersionType();
        }

        /// <returns>نوع قفل</returns>
        public LockType GetLicenseLockType()
        {
            // Reads the lock type from a fresh license-data object, independent of
            // _adaptor.LockType.
            LicenseDataIndependent licenseData = new LicenseDataIndependent(ApplicationType, LogProvider, 0);
            return licenseData.GetLicenseLockType();
        }

        /// <returns>امکان استفاده در پایان سال را بر می گرداند</returns>
        public bool GetLicenseYearlyUsagePermission()
        {
            // Queried from license data on each call.
            LicenseDataIndependent licenseData = new LicenseDataIndependent(ApplicationType, LogProvider, 0);
            return licenseData.GetLicenseYearlyUsagePermission();
        }

        /// <returns>آیا نسخه موبایل فعال است</returns>
        public bool HasTAMobileVersion()
        {
            // Queried from license data on each call.
            LicenseDataIndependent licenseData = new LicenseDataIndependent(ApplicationType, LogProvider, 0);
            return licenseData.HasTAMobileVersion();
        }

        /// <summary>
        /// نام مشترک را از قفل خوانده و باز می گرداند
        /// </summary>
        public string GetCustomerName()
        {
            // Checks the lock-file adaptor first, then the license adaptor, and skips a name equal
            // to the fixed Persian placeholder text. Arabic yeh (ي) is replaced with Persian yeh
            // (ی) before comparing, so both spellings of the placeholder match. Returns an empty
            // string when neither adaptor has a usable name.
            if (_adaptor != null)
                if (!_adaptor.CustomerName.Replace("ي", "ی").Equals("نسخه پایه"))
                    return _adaptor.CustomerName;

            if (_adaptorForLicense != null)
                if (!_adaptorForLicense.CustomerName.Replace("ي", "ی").Equals("نسخه پایه"))
                    return _adaptorForLicense.CustomerName;
            return string.Empty;
        }
    }
}
