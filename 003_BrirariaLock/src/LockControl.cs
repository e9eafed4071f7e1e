/*
 * Reads a per-application lock file from the program's startup folder, rebuilds its license fields
 * into a "KEY=value<>" string, checks that string against a signature stored in the file, and
 * wraps the result in a lock adaptor plus an ILock checker chosen by the adaptor's lock type. The
 * constructor runs the whole chain once: PrepareLockControl calls LoadLockData, which scans the
 * file for the section whose header matches the application abbreviation and hands the reader to
 * one per-product parser. Each parser decrypts length-prefixed records in a fixed,
 * version-dependent order and strips keys and separators with its matching
 * DeleteExteraWorldItemsToMatchWithSignedValue_ method before verifying. For LicenseCheck locks a
 * second adaptor is built from LicenseData instead of the file. Afterwards VerifyLock caches an Ok
 * result for 30 minutes, and GetLockData, the limit properties and GetCustomerName choose between
 * the two adaptors.
 */
using System;
using System.IO;
using System.Management;
using System.Text;
using System.Threading;
using Briraria.LockAdaptor;
using Briraria.Logging;
using Briraria.LockAdaptor.Common;



namespace Briraria.Lock
{
    /// <summary>
    /// Holds the lock state for one application type. All adaptors and the checker are built in the
    /// constructor and only read afterwards; no member rebuilds them. Instances share only the
    /// static file monitor, so several LockControl objects in one process can coexist but read lock
    /// files one at a time.
    /// </summary>
    public class LockControl
    {
        /// <summary>
        /// Main adaptor, built in PrepareLockControl from the string LoadLockData returns. It stays
        /// null for Kiosk, for types with no case, and when an exception is thrown before it is
        /// assigned. Its LockType decides both whether a license adaptor is prepared and which
        /// ILock implementation is created.
        /// </summary>
        private LockAdaptor.LockAdaptor _adaptor;

        /// <summary>
        /// Second adaptor, built only for LicenseCheck locks and fed from
        /// LicenseData.GetLicenseData rather than the lock file. GetLockData, the three
        /// instance-count properties and GetCustomerName read it first when it is set, falling back
        /// to _adaptor.
        /// </summary>
        private LockAdaptor.LockAdaptor _adaptorForLicense;
        
        /// <summary>
        /// Static, so every LockControl in the process, whatever its application type, takes turns
        /// inside LoadLockData. The object is used only as a monitor and never changes.
        /// </summary>
        private static object _lockFile = new object();

        /// <summary>
        /// Checker created at the end of PrepareLockControl; VerifyLock delegates to it. It stays
        /// null when preparation throws first or when the adaptor's lock type has no case, and
        /// VerifyLock's catch then turns the resulting exception into ReadError.
        /// </summary>
        private ILock _lock = null;

        /// <summary>
        /// Set once in the constructor. Every switch in the class keys off it, so enum values that
        /// share a case, such as Wku4 and WkuWithLoginWindow or the three Ets variants of each
        /// kind, also share an adaptor class, lock file, section header and parser.
        /// </summary>
        public LockAdaptor.ApplicationType ApplicationType { get; private set; }

        /// <summary>
        /// Receives every error the class reports. After construction nothing here throws to the
        /// caller; failures are logged and turned into empty strings, ReadError or 0 instead.
        /// </summary>
        public ILogProvider LogProvider { get; private set; }

        /// <summary>
        /// Last status returned by _lock.VerifyLock. VerifyLock hands it back unchanged while the
        /// 30-minute window after the last Ok result is still open.
        /// </summary>
        private LockStatus _lockStatus;

        /// <summary>
        /// Replaced in the constructor by the installed WinKart version string before any lock data
        /// is read, then passed as the second argument to every RijendaelDecrypt and RSAVerifyData
        /// call, whatever the application type.
        /// </summary>
        private string _oldVersion = "0";

        /// <summary>
        /// Time of the last Ok verification. It starts at DateTime.MinValue, so the first
        /// VerifyLock call always performs a real check.
        /// </summary>
        private DateTime _lastVerifyLockTime;

        /// <summary>
        /// Forwarded to LicenseData.GetLicenseData during license preparation; it has no other use
        /// here, so it must be set before PrepareLockControl runs.
        /// </summary>
        private bool _isNewVersion = false;

        /// <summary>
        /// Stores the inputs, reads the version string the crypto calls depend on, then builds the
        /// adaptors and the checker. Any exception from preparation is logged and swallowed, so the
        /// object is always created; callers learn of a problem only through ReadError statuses,
        /// empty data or zero limits.
        /// </summary>
        public LockControl(LockAdaptor.ApplicationType applicationType, ILogProvider logProvider, bool isNewVersion = false)
        {
            ApplicationType = applicationType;
            
            LogProvider = logProvider;
            
            _isNewVersion = isNewVersion;

            // Must run before PrepareLockControl, because every parser that LoadLockData calls
            // decrypts and verifies with _oldVersion. The lookup always asks for the WinKart
            // version, not the version of applicationType.
            _oldVersion = new SoftwareVersion().GetAppVersion(LockAdaptor.ApplicationType.WinKart);
            
            try
            {
                // An exception here, such as missing license data, an unlisted type in the license
                // switch, or a lock file that vanished before opening, can leave _adaptor,
                // _adaptorForLicense and _lock partly unset.
                PrepareLockControl();
            }
            catch (Exception ex)
            {
                // Logs the full exception, stack trace included, because it is the only record
                // that preparation stopped early.
                LogProvider.Log(string.Format("PrepareLockControl Error \r\n {0}", ex), LogLevel.Error);
            }
        }

        
        /// <summary>
        /// Builds the main adaptor for the application type from the lock-file string, prepares the
        /// license adaptor when that adaptor asks for a license check, then picks the ILock
        /// implementation from the adaptor's lock type. LoadLockData is called inside each case, so
        /// the file is read once per construction, and an empty string from it is still handed to
        /// the adaptor constructor.
        /// </summary>
        private void  PrepareLockControl()
        {
            // Types with no case here, WinKart among them, leave _adaptor null. The same adaptor
            // class is used again in PreperLicenseLockContorol when the type gets a license
            // adaptor.
            switch (ApplicationType)
            {
                // Each case passes the freshly loaded lock string straight to the adaptor's
                // constructor; how the adaptor splits the "KEY=value<>" pairs is up to that class.
                case LockAdaptor.ApplicationType.Parking:
                {
                    _adaptor = new ParkingLockAdaptor(LoadLockData());
                    break;
                }
                case LockAdaptor.ApplicationType.School:
                {
                    _adaptor = new SchoolLockAdaptor(LoadLockData());
                    break;
                }
                case  LockAdaptor.ApplicationType.WknRestaurant: 
                {
                    _adaptor = new RestaurantLockAdaptor(LoadLockData());
                    break;
                }
                case  LockAdaptor.ApplicationType.Parkometer: 
                {
                    // Parkometer is served by WinServiceLockAdaptor while ParkometerModule is
                    // served by ParkometerLockAdaptor; the file-name, abbreviation and parser
                    // switches below use the same pairing.
                    _adaptor = new WinServiceLockAdaptor(LoadLockData());
                    break;
                }
                case LockAdaptor.ApplicationType.ParkometerModule:
                {
                    _adaptor = new ParkometerLockAdaptor(LoadLockData());
                    break;

                }
                case  LockAdaptor.ApplicationType.Sepad: 
                {
                    // Sepad uses the Bioka adaptor, matching LockBioka.DLL and GetBiokaItemsString
                    // further down.
                    _adaptor = new BiokaLockAdaptor(LoadLockData());
                    break;
                }
                case  LockAdaptor.ApplicationType.WknCamera: 
                {
                    _adaptor = new CameraLockAdaptor(LoadLockData());
                    break;
                }
                case  LockAdaptor.ApplicationType.Club: 
                {
                    _adaptor = new ClubLockAdaptor(LoadLockData());
                    break;
                }
                // Kiosk creates no adaptor and never calls LoadLockData, so _adaptor stays null
                // for this type.
                case  LockAdaptor.ApplicationType.Kiosk: 
                {
                    break;
                }
                case  LockAdaptor.ApplicationType.Mifare: 
                {
                    _adaptor = new MifareLockAdaptor(LoadLockData());
                    break;
                }
                case  LockAdaptor.ApplicationType.WKN4: 
                {
                    _adaptor = new WebKartLockAdaptor(LoadLockData());
                    break;
                }
                // Wku4 and WkuWithLoginWindow share one adaptor, one lock file and one parser, so
                // both read the same section.
                case  LockAdaptor.ApplicationType.Wku4: case LockAdaptor.ApplicationType.WkuWithLoginWindow:
                {
                    _adaptor = new WinKartNewLockAdaptor(LoadLockData());
                    break;
                }
                case LockAdaptor.ApplicationType.PublicSystems: 
                {
                    _adaptor = new PublicSystemsLockAdaptor(LoadLockData());
                    break;
                }
                case LockAdaptor.ApplicationType.Fms: 
                {
                    _adaptor = new FaceManagementLockAdaptor(LoadLockData());
                    break;
                }
                case LockAdaptor.ApplicationType.Jalrenex :
                {
                    _adaptor = new JalrenexLockAdaptor(LoadLockData());
                    break;
                }
                case LockAdaptor.ApplicationType.OfflinePose:
                {
                    _adaptor = new OfflinePoseLockAdaptor(LoadLockData());
                    break;
                }
                case LockAdaptor.ApplicationType.SmsService:
                {
                    _adaptor = new SmsServiceLockAdaptor(LoadLockData());
                    break;
                }
                case LockAdaptor.ApplicationType.AccessControl:
                {
                    _adaptor = new AccessControlLockAdaptor(LoadLockData());
                    break;
                }
                case LockAdaptor.ApplicationType.ParkometerService:
                    {
                        _adaptor = new ParkometerServiceLockAdapter(LoadLockData());
                        break;

                    }
                case LockAdaptor.ApplicationType.GuardSystem:
                    {
                        _adaptor = new GuardSystemLockAdaptor(LoadLockData());
                        break;

                    }
                // All three EtsEmployee variants, with or without online or offline login, share
                // one adaptor; the EtsTimeAttendance variants below do the same.
                case LockAdaptor.ApplicationType.EtsEmployeeWithLogin:
                case LockAdaptor.ApplicationType.EtsEmployeeWithLoginOffLine:
                case LockAdaptor.ApplicationType.EtsEmployeeWithLoginOnLine:
                    {
                        _adaptor = new ETSEmployeeLockAdapter(LoadLockData());
                        break;
                    }
                case LockAdaptor.ApplicationType.EtsTimeAttendanceWithLogin:
                case LockAdaptor.ApplicationType.EtsTimeAttendanceWithLoginOffLine:
                case LockAdaptor.ApplicationType.EtsTimeAttendanceWithLoginOnLine:
                    {
                        _adaptor = new ETSTimeAttendanceLockAdapter(LoadLockData());
                        break;
                    }
            }

            // Runs before the ILock switch because the LicenseCheck case there reads
            // _adaptorForLicense.VersionType, which only PreperLicenseLockContorol assigns.
            if (_adaptor.LockType == LockType.LicenseCheck)
            {
                PreperLicenseLockContorol();
            }


            // Guards the checker choice; when no adaptor was built, _lock stays null.
            if (_adaptor != null)
            {
                // Each checker receives the adaptor and the log provider. A lock type with no case
                // here leaves _lock null, and VerifyLock then reports ReadError.
                switch (_adaptor.LockType)
                {
                    case LockType.Tiny:
                        _lock = new TinyLock(_adaptor,LogProvider);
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
                        // Example: the license adaptor reports VersionType.Trial, so the checker
                        // is given the lock-file adaptor _adaptor; for any other version type it
                        // is given _adaptorForLicense. Both forms receive ApplicationType as well.
                        _lock = (_adaptorForLicense.VersionType == VersionType.Trial) ? new LicenseCheck(ApplicationType, _adaptor, LogProvider) : new LicenseCheck(ApplicationType, _adaptorForLicense, LogProvider);
                        break;
                    case LockType.SafeLock:
                        _lock = new SafeLock(_adaptor, LogProvider);
                        break;
                }
            }
        }


        /// <summary>
        /// Builds _adaptorForLicense from data returned by LicenseData instead of the lock file.
        /// The trial time handed to LicenseData comes from the main adaptor, so _adaptor must
        /// already exist. The method throws InvalidDataException when no license data comes back
        /// and ArgumentOutOfRangeException for types missing from the switch; both end in the
        /// constructor's catch and stop the checker from being created.
        /// </summary>
        private void PreperLicenseLockContorol()
        {
            LicenseData licenseData = new LicenseData(ApplicationType, LogProvider, _adaptor.ValidTrialTime);
            // The only place the constructor's isNewVersion flag is used.
            var licenseLockData = licenseData.GetLicenseData(_isNewVersion);
           

            // Throwing here aborts PrepareLockControl before the ILock switch, so _lock is never
            // created and VerifyLock later returns ReadError.
            if (licenseLockData == null)
                throw new InvalidDataException();




            // Types listed with a bare break (WinKart, School, WknCamera, Sepad, Kiosk,
            // PublicSystems, OfflinePose) are accepted but build no license adaptor, leaving
            // _adaptorForLicense null; only values missing from the list reach default and throw.
            switch (ApplicationType)
            {
                case LockAdaptor.ApplicationType.WinKart:
                    break;
                case LockAdaptor.ApplicationType.School:
                    break;
                case LockAdaptor.ApplicationType.Club:
                    {
                        // Same adaptor class as the main adaptor for this type, but fed
                        // licenseLockData, so both adaptors expose the same properties over
                        // different data.
                        _adaptorForLicense = new ClubLockAdaptor(licenseLockData);
                        break;
                    }
                case LockAdaptor.ApplicationType.Parkometer:
                    {
                        _adaptorForLicense = new WinServiceLockAdaptor(licenseLockData);
                        break;
                    }
                case LockAdaptor.ApplicationType.WKN4:
                    {
                        _adaptorForLicense = new WebKartLockAdaptor(licenseLockData);
                        break;
                    }
                // Both Wku variants share the WinKartNew license adaptor, as they share the main
                // adaptor.
                case LockAdaptor.ApplicationType.Wku4: case LockAdaptor.ApplicationType.WkuWithLoginWindow:
                    {
                        _adaptorForLicense = new WinKartNewLockAdaptor(licenseLockData);
                        break;
                    }
                case LockAdaptor.ApplicationType.WknCamera:
                    break;
                case LockAdaptor.ApplicationType.Sepad:
                    break;
                case LockAdaptor.ApplicationType.WknRestaurant:
                    {
                        _adaptorForLicense = new RestaurantLockAdaptor(licenseLockData);
                        break;
                    }
                case LockAdaptor.ApplicationType.Parking:
                    {
                        _adaptorForLicense = new ParkingLockAdaptor(licenseLockData);
                        break;
                    }
                case LockAdaptor.ApplicationType.Kiosk:
                    break;
                case LockAdaptor.ApplicationType.Mifare:
                    {
                        _adaptorForLicense = new MifareLockAdaptor(licenseLockData);
                        break;
                    }
                case LockAdaptor.ApplicationType.PublicSystems:
                    break;
                case LockAdaptor.ApplicationType.Fms:
                    {
                        _adaptorForLicense = new FaceManagementLockAdaptor(licenseLockData);
                        break;
                    }
                case LockAdaptor.ApplicationType.Jalrenex:
                    {
                        _adaptorForLicense = new JalrenexLockAdaptor(licenseLockData);
                        break;
                    }
                case LockAdaptor.ApplicationType.OfflinePose:
                    break;
                case LockAdaptor.ApplicationType.SmsService:
                    {
                        _adaptorForLicense = new SmsServiceLockAdaptor(licenseLockData);
                        break;
                    }
                case LockAdaptor.ApplicationType.AccessControl:
                    {
                        _adaptorForLicense = new AccessControlLockAdaptor(licenseLockData);
                        break;
                    }
                case LockAdaptor.ApplicationType.ParkometerModule:
                    {
                        _adaptorForLicense = new ParkometerLockAdaptor(licenseLockData);
                        break;
                    }
                case LockAdaptor.ApplicationType.ParkometerService:
                    {
                        _adaptorForLicense = new ParkometerServiceLockAdapter(licenseLockData);
                        break;

                    }
                case LockAdaptor.ApplicationType.GuardSystem:
                    {
                        _adaptorForLicense = new GuardSystemLockAdaptor(licenseLockData);
                        break;

                    }
                // The Ets variants are grouped here the same way they are grouped in
                // PrepareLockControl.
                case LockAdaptor.ApplicationType.EtsEmployeeWithLogin:
                case LockAdaptor.ApplicationType.EtsEmployeeWithLoginOffLine:
                case LockAdaptor.ApplicationType.EtsEmployeeWithLoginOnLine:
                    {
                        _adaptorForLicense = new ETSEmployeeLockAdapter(licenseLockData);
                        break;
                    }
                case LockAdaptor.ApplicationType.EtsTimeAttendanceWithLogin:
                case LockAdaptor.ApplicationType.EtsTimeAttendanceWithLoginOffLine:
                case LockAdaptor.ApplicationType.EtsTimeAttendanceWithLoginOnLine:
                    {
                        _adaptorForLicense = new ETSTimeAttendanceLockAdapter(licenseLockData);
                        break;
                    }
                // Reached only by enum values that appear in no case above.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The active-time check runs only when both conditions hold: the version type is Amani
            // and the adaptor's IsAmani flag is true.
            if (_adaptorForLicense.VersionType == VersionType.Amani && _adaptorForLicense.IsAmani)
            {
                // Passes four values from the license adaptor to LicenseData; the boolean it
                // returns is used only for the log call below.
                bool isValidLogingTime = licenseData.CheckValidActiveTime(_adaptorForLicense.ValidActiveTime,_adaptorForLicense.FileSerial,_adaptorForLicense.ProductId,_adaptorForLicense.ComputerId);
                
               
                
                // A false result logs a fixed Persian error message and nothing more; preparation
                // continues and the checker is still created, so the outcome is left to the
                // checker's own VerifyLock.
                if(!isValidLogingTime)
                    LogProvider.Log(string.Format("{0}", "زمان استفاده از نسخه امانی به پایان رسیده است"), LogLevel.Error);

            }
        }

        /// <summary>
        /// Returns the decoded, signature-checked field string for this application, or an empty
        /// string when the file is missing, has no section for the abbreviation, cannot be parsed,
        /// or fails verification. The file is a run of length-prefixed items, each an Int32 byte
        /// count followed by UTF-16 big-endian text in square brackets; dotted version items such
        /// as "[1.5.2]" sit directly before the header they describe.
        /// </summary>
        private string LoadLockData()
        {

            string lockData = string.Empty;

            // Resolves to the type's own lock file, then to Lock.DLL, then to an empty string.
            string applicationLockFileName = GetlockFileFullName();

            // GetlockFileFullName has already logged the missing file when it returns an empty
            // string, so nothing more is reported here.
            if (applicationLockFileName.Trim().Equals(string.Empty))
                return string.Empty;

            // Serializes access through the static monitor, so two instances never read lock files
            // at the same time.
            lock (_lockFile)
            {
                // Opened read-only; this call sits outside the try block below, so a file that
                // disappears between the existence check and here throws out of LoadLockData and
                // ends up in the constructor's catch.
                using (FileStream aFile = File.Open(applicationLockFileName, FileMode.Open, FileAccess.Read))
                {
                    // Byte count of the item being read; reused for every header.
                    int count = 0;

                    byte[] contents = null;

                    string item = string.Empty;

                    // Set once the matching header is seen, which ends the scan after that one
                    // section is parsed.
                    bool isFind = false;

                    // Holds the version parsed from the most recent non-matching item and is
                    // overwritten by every such item, so only the item directly before the
                    // matching header decides it. Example: "[1.5.2]" then "[SC]" gives 152;
                    // "[1.5.2]", "[SO]", "[SC]" gives 0, because "SO" has no dot and resets it.
                    int version = 0;

                    // Disposing the reader also closes the stream it wraps; the outer using then
                    // disposes the already closed file.
                    using (BinaryReader br = new BinaryReader(aFile))
                    {
                        try
                        {
                            // Already upper-cased by GetApplicationAbbreviation, so only the item
                            // needs upper-casing in the comparison below.
                            string applicationAbbreviation = GetApplicationAbbreviation();

                            // Stops once the section is parsed, or when PeekChar no longer returns
                            // a positive value; at end of stream it returns -1.
                            while (!isFind && br.PeekChar() > 0)
                            {
                                // Little-endian Int32, as BinaryReader.ReadInt32 reads it; a count
                                // past the end of the file gives a shorter array rather than an
                                // exception from ReadBytes.
                                count = br.ReadInt32();

                                contents = br.ReadBytes(count);

                                // Decoded as UTF-16 big-endian with brackets removed, so "[WKNew]"
                                // becomes "WKNew" and matches "WKNEW" once upper-cased.
                                item = Encoding.BigEndianUnicode.GetString(contents).Replace("[", string.Empty).Replace("]",string.Empty);
                                
                                
                                // The comparison is case-insensitive only because both sides are
                                // upper-cased; it is otherwise an exact match, so extra spaces
                                // inside the brackets prevent a match.
                                if(!item.ToUpper().Equals(applicationAbbreviation))
                                {
                                    // Items that are not this application's header are read only
                                    // as version markers; their text is not kept.
                                    version = GetLockFileVersion(item);
                                }
                                else
                                {
                                    // Set before parsing, so the loop ends even if the parser
                                    // throws.
                                    isFind = true;

                                    // The reader is positioned just past the header; the parser
                                    // reads the section's records itself. lockData is assigned
                                    // only when the parser returns, so an exception leaves it
                                    // empty.
                                    lockData = GetApplicationItems(br, version);                                            
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            // Catches end-of-stream, negative-count, decrypt and number-format
                            // exceptions from both the scan and the parser, logs a fixed Persian
                            // message with the exception text, and lets the method return
                            // lockData, which is empty unless a parser had already returned.
                            LogProvider.Log(string.Format("LoadLockData Error \r\n {0}{1}", "فرمت سیستمی فایل قفل نادرست می باشد", ex.Message), LogLevel.Error);
                        }
                    }
                }
            }

            // Empty for every failure path above, so adaptors must accept an empty string.
            return lockData;

        }

        /// <summary>
        /// Turns a dotted version item into an integer by deleting the dots. Example: "1.5.2"
        /// becomes "152" and then 152; "SC", or ".5" with its dot at index 0, gives 0. A dotted
        /// non-numeric item such as "a.b" makes Convert.ToInt32 throw FormatException, which
        /// LoadLockData catches, ending the scan.
        /// </summary>
        private int GetLockFileVersion(string item)
        {
            int version = 0;
            // IndexOf greater than zero means the dot must not be the first character; brackets
            // are already gone, so removing them again changes nothing.
            if (item.IndexOf('.') > 0)
                version = Convert.ToInt32(item.Replace("[", string.Empty).Replace("]",string.Empty).Replace(".", string.Empty));

            return version;
        }

        /// <summary>
        /// Routes the reader to the parser for the application type, passing the version found
        /// before the header. Each parser consumes exactly the records its version implies, so a
        /// version that does not match the file layout shifts every following read and the
        /// signature check then rejects the section or a read throws.
        /// </summary>
        private string GetApplicationItems(BinaryReader br,int version)
        {

            string lockData = string.Empty;

            // Parser names follow the adaptor mapping: Parkometer to WinService, ParkometerModule
            // to Parkometer, Sepad to Bioka, WKN4 to WebKart, and both Wku types to WinKartNew.
            switch (ApplicationType)
            {
                case LockAdaptor.ApplicationType.School:
                    {
                        lockData = GetSchoolItemsString(br, version);
                        break;
                    }
                case LockAdaptor.ApplicationType.Club:
                    {
                        lockData = GetClubItemsString(br, version);
                        break;
                    }
                case LockAdaptor.ApplicationType.Parking:
                    {
                        lockData = GetParkingItemsString(br, version);
                        break;
                    }
                case LockAdaptor.ApplicationType.Parkometer:
                    {
                        lockData = GetWinServiceItemsString(br, version);
                        break;
                    }
                case LockAdaptor.ApplicationType.ParkometerModule:
                    {
                        lockData = GetParkometerItemsString(br, version);
                        break;
                    }
                case LockAdaptor.ApplicationType.WKN4:
                    {
                        lockData = GetWebKartItemsString(br, version);
                        break;
                    }
                case LockAdaptor.ApplicationType.Wku4: case LockAdaptor.ApplicationType.WkuWithLoginWindow:
                    {
                        lockData = GetWinKartNewItemsString(br, version);
                        break;
                    }
                case LockAdaptor.ApplicationType.WknCamera:
                    {
                        lockData = GetCameraItemsString(br, version);
                        break;
                    }
                case LockAdaptor.ApplicationType.Sepad:
                    {
                        lockData = GetBiokaItemsString(br, version);
                        break;
                    }
                case LockAdaptor.ApplicationType.WknRestaurant:
                    {
                        lockData = GetResturantItemsString(br, version);
                        break;
                    }
                // Kiosk has a file name and an abbreviation but no parser, so a Kiosk section
                // yields an empty string; PrepareLockControl never asks for it anyway.
                case LockAdaptor.ApplicationType.Kiosk:
                    {
                        break;
                    }
                case LockAdaptor.ApplicationType.PublicSystems :
                    {
                        lockData = GetPublicSystemsString(br,version);
                        break;
                    }
                case LockAdaptor.ApplicationType.Mifare:
                    {
                        lockData = GetMifareItemsString(br, version);
                        break;
                    }
                case LockAdaptor.ApplicationType.Fms:
                    {
                        lockData = GetFaceManagementItemsString(br, version);
                        break;
                    }
                case LockAdaptor.ApplicationType.Jalrenex:
                    {
                        lockData = GetJalrenexItemsString(br, version);
                        break;
                    }
                case LockAdaptor.ApplicationType.OfflinePose:
                    {
                        lockData = GetOfflinePoseItemsString(br, version);
                        break;
                    }
                case LockAdaptor.ApplicationType.SmsService:
                    {
                        lockData = GetSmsServiceItemsString(br, version);
                        break;
                    }
                case LockAdaptor.ApplicationType.AccessControl:
                    {
                        lockData = GetAccessControlItemsString(br, version);
                        break;
                    }
                case LockAdaptor.ApplicationType.ParkometerService:
                    {
                        lockData = GetParkometerServiceItemsString(br, version);
                        break;
                    }
                case LockAdaptor.ApplicationType.GuardSystem:
                    {
                        lockData = GetGuardSystemItemsString(br, version);
                        break;
                    }
                case LockAdaptor.ApplicationType.EtsEmployeeWithLogin:
                case LockAdaptor.ApplicationType.EtsEmployeeWithLoginOffLine:
                case LockAdaptor.ApplicationType.EtsEmployeeWithLoginOnLine:
                    {
                        lockData = GetETSEmployeeItemsString(br, version);
                        break;
                    }
                case LockAdaptor.ApplicationType.EtsTimeAttendanceWithLogin:
                case LockAdaptor.ApplicationType.EtsTimeAttendanceWithLoginOffLine:
                case LockAdaptor.ApplicationType.EtsTimeAttendanceWithLoginOnLine:
                    {
                        lockData = GetETSTimeAttendanceItemsString(br, version);
                        break;
                    }
            }

            // Empty for Kiosk and for any type without a case.
            return lockData;
        }

        /// <summary>
        /// Reads the ETS time-attendance section: customer name, clerk count, HASSHIFTKAR,
        /// service-instance count, package name, yearly usage permission, an optional reserved
        /// record, the shared hardware and serial block, the clear-text SOFTWAREVERSION, SPECIALID,
        /// optional VERSIONTYPE and VALIDTRIALTIME, optional LOCKTYPE, and finally the signature.
        /// Every record is an Int32 byte count followed by that many bytes, and each encrypted
        /// value is appended as "KEY=value&lt;&gt;". Exceptions propagate to LoadLockData.
        /// </summary>
        private string GetETSTimeAttendanceItemsString(BinaryReader br, int version)
        {
            // Installed ETS time-attendance version with dots removed, for example "1.3.1" becomes
            // 131; it lowers the threshold for the reserved record below.
            int T_CHANGED_VERSION_131 = Convert.ToInt32(new SoftwareVersion().GetAppVersion(LockAdaptor.ApplicationType.EtsTimeAttendanceWithLogin).Replace(".", string.Empty));

            StringBuilder sb = new StringBuilder();
            
            // count is reused for every record; contents keeps only the final signature bytes.
            int count; byte[] contents;

            // Holds only the result of the final signature check.
            bool isValidData;

            count = br.ReadInt32();
            // Decrypted text goes into the string as it is; the key prefix and "<>" separator are
            // what the adaptor and the delete step rely on.
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count),_oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("NUMBEROFCLERK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            // Kept as decrypted text, not converted to a boolean, so its spelling reaches the
            // signed text unchanged.
            sb.Append("HASSHIFTKAR=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("NUMBEROFSERVICEINSTANCE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            //I: محصول
            count = br.ReadInt32();
            sb.Append("PACKAGENAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");
            count = br.ReadInt32();
            sb.Append("YEARLYUSAGEPERMISSION=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");


            // The reserved record is present when the file version is at least 152 or at least the
            // installed version number. Example: installed "1.3.1" gives 131, so a file version of
            // 140 reads it through the second test, while 130 fails both tests and skips it.
            if (version >= 152 || version >= T_CHANGED_VERSION_131)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            count = br.ReadInt32();
            // The shared block from here to SPECIALID appears in the same order in every parser.
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // An empty or whitespace-only HDD serial is written as U+00A0 so the key keeps a
            // visible value. The delete step removes U+00A0 again, so the signed text has nothing
            // at this position; a serial of two spaces is therefore signed as empty, not as two
            // spaces.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Same substitution as the HDD serial, with the same effect on the signed text.
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            // The only record read without decryption: it is decoded straight from UTF-16
            // big-endian, because its value decides below whether a LOCKTYPE record follows.
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // VERSIONTYPE and VALIDTRIALTIME exist only from file version 131 and come after
            // SPECIALID, unlike the other gated records, which sit near the start of the section.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("VERSIONTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

                count = br.ReadInt32();
                sb.Append("VALIDTRIALTIME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

           
            // The section's own SOFTWAREVERSION with dots removed, unlike the version marker read
            // before the header. Example: "1.2.1" gives 121, so a LOCKTYPE record follows; "1.2.0"
            // gives 120, so the next Int32 is already the signature length. A non-numeric value
            // throws FormatException, caught in LoadLockData.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                // Appended without a trailing "<>" because it is the last field in the string.
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }


            // The last record in the section holds the signature bytes.
            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // Signed text is the field values concatenated in file order, with keys, separators
            // and U+00A0 removed, then encoded as UTF-16 big-endian. Example:
            // "CUSTOMERNAME=A<>NUMBEROFCLERK=5<>" reduces to "A5".
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_ETSTimeAttendance(sb.ToString()));

            // RSAVerifyData checks the signature against those bytes, so a changed value, a
            // reordered record or a different decoding of any record changes the outcome.
            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // Only a verified string leaves the method. On a mismatch a fixed Persian message is
            // logged and the caller gets an empty string, which LoadLockData then returns as the
            // lock data.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetETSTimeAttendanceItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }


        }

        /// <summary>
        /// Reads the ETS employee section: customer name, clerk count, NUMBEROFPERSON,
        /// service-instance count, an optional reserved record, then the same shared block,
        /// clear-text version, SPECIALID, optional VERSIONTYPE and VALIDTRIALTIME, optional
        /// LOCKTYPE and signature that the time-attendance parser reads. Field values are decrypted
        /// with _oldVersion and appended as "KEY=value&lt;&gt;".
        /// </summary>
        private string GetETSEmployeeItemsString(BinaryReader br, int version)
        {
            // Always looks up the EtsEmployeeWithLogin version, whichever of the three employee
            // variants is running.
            int T_CHANGED_VERSION_131 = Convert.ToInt32(new SoftwareVersion().GetAppVersion(LockAdaptor.ApplicationType.EtsEmployeeWithLogin).Replace(".", string.Empty));

            StringBuilder sb = new StringBuilder();
            
            Int32 count; byte[] contents;

            bool isValidData;


            count = br.ReadInt32();
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("NUMBEROFCLERK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            // NUMBEROFPERSON belongs to this section only among the ETS parsers; the employee
            // delete list removes its key.
            sb.Append("NUMBEROFPERSON=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");


            count = br.ReadInt32();
            sb.Append("NUMBEROFSERVICEINSTANCE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // Example: installed "1.4.0" gives 140, so a file version of 152 reads the reserved
            // record through the first test and 145 reads it through the second, while 139 skips
            // it.
            if (version >= 152 || version >= T_CHANGED_VERSION_131)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }
            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Blank serials are written as U+00A0, which the delete step removes, so they are
            // signed as empty values.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            // Read in clear text; every later optional record depends on it or on the header
            // version.
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            
            // Records from 131 onward add the version type and trial time, which the adaptor reads
            // from this string.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("VERSIONTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

                count = br.ReadInt32();
                sb.Append("VALIDTRIALTIME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

          
            // Example: a SOFTWAREVERSION of "1.2.5" gives 125, so LOCKTYPE is read before the
            // signature.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }


            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // Uses the employee delete list, whose keys match exactly what this parser emits, so
            // the signed text is the bare values in file order.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_ETSEmployee(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // A verified section is returned with keys intact; an unverified one is logged with a
            // fixed Persian message and replaced by an empty string.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetETSEmployeeItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }


        }

        /// <summary>
        /// Reads the public-systems section: customer name, two selection-option flags, a reserved
        /// record from version 152, the shared block, clear-text version, SPECIALID, optional
        /// LOCKTYPE and the signature. There is no VERSIONTYPE or VALIDTRIALTIME block, so files of
        /// version 131 or later keep the older layout apart from the reserved record.
        /// </summary>
        private string GetPublicSystemsString(BinaryReader br, int version)
        {
            StringBuilder sb = new StringBuilder();

            Int32 count; byte[] contents; bool isValidData;

            count = br.ReadInt32();
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            // Both option flags are kept as decrypted text.
            sb.Append("HASSELECTIONOPTION1=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");


            count = br.ReadInt32();
            sb.Append("HASSELECTIONOPTION2=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // Gated only on the version marker found before the header; no installed version is
            // consulted in this parser.
            if (version >= 152)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            // Blank serials become U+00A0 in the output and vanish again in the signed text.
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // Example: a SOFTWAREVERSION of "1.1.0" gives 110, so no LOCKTYPE record is expected
            // and the signature follows SPECIALID directly.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }


            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // The public-systems delete list removes both option keys along with the shared ones.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_PublicSystems(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // Returns the key/value string only when the signature matches; otherwise logs and
            // returns an empty string.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetPublicSystemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }


        }

        /// <summary>
        /// Reads the guard-system section: customer name, a reserved record from version 152, the
        /// shared block, clear-text version, SPECIALID, VERSIONTYPE and VALIDTRIALTIME from 131,
        /// optional LOCKTYPE and the signature.
        /// </summary>
        private string GetGuardSystemItemsString(BinaryReader br, int version)
        {
            int T_CHANGED_VERSION_131 = Convert.ToInt32(new SoftwareVersion().GetAppVersion(LockAdaptor.ApplicationType.GuardSystem).Replace(".", string.Empty));

            StringBuilder sb = new StringBuilder();
            
            Int32 count; byte[] contents;

            bool isValidData;

            count = br.ReadInt32();
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // The gate here tests only the file version against 152; the installed version read
            // above does not enter into it.
            if (version >= 152)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Blank HDD serial written as U+00A0, removed again before verification.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            
            // Example: version marker 131 adds both records; a marker of 0, from a missing or
            // non-dotted item before the header, skips them.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("VERSIONTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

                count = br.ReadInt32();
                sb.Append("VALIDTRIALTIME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

          
            // Decides from the section's own version text whether LOCKTYPE is present.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }


            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // The guard delete list also names keys this parser never writes; replacing an absent
            // key leaves the string unchanged.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_Guard(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // Verified text goes back to LoadLockData; otherwise a fixed Persian message is logged
            // and an empty string returned.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetGuardSystemItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }

        }

        /// <summary>
        /// Reads the face-management section: customer name, clock count, a reserved record from
        /// version 152, the shared block, clear-text version, SPECIALID, VERSIONTYPE and
        /// VALIDTRIALTIME from 131, optional LOCKTYPE and the signature. The access-control parser
        /// below reads the same layout.
        /// </summary>
        private string GetFaceManagementItemsString(BinaryReader br, int version)
        {
            int T_CHANGED_VERSION_131 = Convert.ToInt32(new SoftwareVersion().GetAppVersion(LockAdaptor.ApplicationType.Fms).Replace(".", string.Empty));

            StringBuilder sb = new StringBuilder();
            
            int count; byte[] contents;

            bool isValidData;

            count = br.ReadInt32();
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            // Clock count is kept as decrypted text; any numeric parsing is left to the adaptor.
            sb.Append("NUMBEROFCLOCK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // Reserved record exists only when the marker before the header is 152 or higher.
            if (version >= 152)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Blank serials become U+00A0 and are dropped from the signed text.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            
            // Present from version 131; these values are what the license path and trial checks
            // later read through the adaptor.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("VERSIONTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

                count = br.ReadInt32();
                sb.Append("VALIDTRIALTIME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            // Example: "1.3.1" gives 131, which is at least 121, so LOCKTYPE is read.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }


            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // Keys in this delete list match the face-management fields exactly.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_FaceManagement(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // Logs a fixed Persian message on mismatch and returns an empty string, so the adaptor
            // is built with no data.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetFaceManagementString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the access-control section, with the same record order as the face-management
        /// parser: customer name, clock count, reserved from 152, shared block, clear-text version,
        /// SPECIALID, VERSIONTYPE and VALIDTRIALTIME from 131, optional LOCKTYPE, then the
        /// signature.
        /// </summary>
        private string GetAccessControlItemsString(BinaryReader br, int version)
        {
            int T_CHANGED_VERSION_131 = Convert.ToInt32(new SoftwareVersion().GetAppVersion(LockAdaptor.ApplicationType.AccessControl).Replace(".", string.Empty));

            StringBuilder sb = new StringBuilder();
            
            int count; byte[] contents;

            bool isValidData;

            count = br.ReadInt32();
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("NUMBEROFCLOCK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // Gated on the marker version only.
            if (version >= 152)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Whitespace-only serials become U+00A0, then vanish before signing.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");
            
            // Example: marker 152 reads both the reserved record above and these two records;
            // marker 122 reads neither.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("VERSIONTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

                count = br.ReadInt32();
                sb.Append("VALIDTRIALTIME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

           
            // Uses the section's version text, not the header marker.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }


            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // The access-control delete list carries the same keys as the face-management one.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_AccessControl(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // On a signature match the full key/value string is returned; otherwise an empty
            // string after logging.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetAccessControlString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }

        }

        /// <summary>
        /// Reads the Jalrenex section: customer name, a face-detection flag, REPGENTYPE from
        /// version 152, a reserved record from 153, the shared block, clear-text version,
        /// SPECIALID, VERSIONTYPE and VALIDTRIALTIME from 131, optional LOCKTYPE and the signature.
        /// </summary>
        private string GetJalrenexItemsString(BinaryReader br, int version)
        {
            int T_CHANGED_VERSION_131 = Convert.ToInt32(new SoftwareVersion().GetAppVersion(LockAdaptor.ApplicationType.Jalrenex).Replace(".", string.Empty));

            StringBuilder sb = new StringBuilder();
            
            int count; byte[] contents;

            bool isValidData;

            count = br.ReadInt32();
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("HASFACEDETECTIONSUPPORT=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");


            // Example: marker 152 reads REPGENTYPE but not the reserved record; marker 153 reads
            // both, in that order.
            if (version >= 152)
            {

                count = br.ReadInt32();
                sb.Append("REPGENTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            // One version later than most parsers, because REPGENTYPE took the 152 slot here.
            if (version >= 153)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Blank HDD serial stored as U+00A0 and signed as empty.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            
            // Present from 131, after SPECIALID.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("VERSIONTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

                count = br.ReadInt32();
                sb.Append("VALIDTRIALTIME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

         
            // Example: "1.2.0" gives 120, so the signature record follows SPECIALID or the trial
            // fields directly.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }


            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // This delete list removes REPGENTYPE= and HASFACEDETECTIONSUPPORT= along with the
            // shared keys.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_Jalrenex(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // A mismatch logs a fixed Persian message and yields an empty string.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetJalrenexString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the WinKartNew section, the most version-dependent layout: five fixed fields, then
        /// records gated at 122, 131, 141, 142, 151, 152, 153, 154, 155 and 156, then the shared
        /// block, clear-text version, SPECIALID, VERSIONTYPE and VALIDTRIALTIME from 131, optional
        /// LOCKTYPE and the signature. Gated records are cumulative, so a file of version v holds
        /// every record whose threshold is at most v, in this order.
        /// </summary>
        private string GetWinKartNewItemsString(BinaryReader br, int version)
        {
            // Looks up the installed Wku4 version; the gates below test only the marker version.
            int T_CHANGED_VERSION_131 = Convert.ToInt32(new SoftwareVersion().GetAppVersion(LockAdaptor.ApplicationType.Wku4).Replace(".", string.Empty));

            StringBuilder sb = new StringBuilder();
            
            int count; byte[] contents;

            bool isValidData;

            count = br.ReadInt32();
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("NUMBEROFCLERK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");


            count = br.ReadInt32();
            sb.Append("HASCAMERA=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("WORKWITHSQLSERVER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("HASMULTIDB=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");


            // Example: marker 153 reads HASWINKARTPRO, NUMBEROFPERSON, HASCALCSERVICE,
            // SUPPORTENDTIMEFORCALCSERVICE, HASFACECLOCK, REPGENTYPE, HASNEWSHIFTKAR and the three
            // 153 records, then skips the 154 to 156 blocks and continues with
            // ISBASEDONHARDWAREINFOCHECK.
            if (version >= 122)
            {
                count = br.ReadInt32();
                sb.Append("HASWINKARTPRO=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            // Two records arrive together from 131, and the VERSIONTYPE pair further down uses the
            // same threshold.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("NUMBEROFPERSON=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

                count = br.ReadInt32();
                sb.Append("HASCALCSERVICE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            if (version >= 141)
            {
                count = br.ReadInt32();
                sb.Append("SUPPORTENDTIMEFORCALCSERVICE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            if (version >= 142)
            {
                count = br.ReadInt32();
                sb.Append("HASFACECLOCK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }
            if (version >= 151)
            {
                count = br.ReadInt32();
                sb.Append("REPGENTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            if (version >= 152)
            {
                count = br.ReadInt32();
                sb.Append("HASNEWSHIFTKAR=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            // Three records from 153; NUMOFPERSON here is a separate key from NUMBEROFPERSON
            // above, and the delete list removes both.
            if (version >= 153)
            {

                //I: محصول
                count = br.ReadInt32();
                sb.Append("PACKAGENAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
                //I: تعداد شخص مجاز
                count = br.ReadInt32();
                sb.Append("NUMOFPERSON=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
                count = br.ReadInt32();
                sb.Append("YEARLYUSAGEPERMISSION=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            if (version >= 154)
            {
                count = br.ReadInt32();
                // Converted to int and back, so "007" is stored and signed as "7", while a
                // non-numeric value throws FormatException, caught in LoadLockData.
                sb.Append("PERSONELNUMLIMITATIONSYSTEM=" + Convert.ToInt32(Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion)).ToString());
                sb.Append("<>");
            }

            // Two records from 155.
            if (version >= 155)
            {
                count = br.ReadInt32();
                sb.Append("HASWEBKARTPLUS=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

                count = br.ReadInt32();
                sb.Append("NUMBEROFUSERSWEBKARTPLUS=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

            }

            // The reserved record comes last among the gated ones here, at 156, later than in any
            // other parser.
            if (version >= 156)
            {
                count = br.ReadInt32();
                string resereveItems = Crypto.RijendaelDecrypt(br.ReadBytes(count),_oldVersion);
                sb.Append("RESERVEDITEMSBYTE=" + resereveItems);
                sb.Append("<>") ;
            }


            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Blank serials stored as U+00A0 and removed before verification.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            
            // Trial fields from 131, placed after SPECIALID.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("VERSIONTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

                count = br.ReadInt32();
                sb.Append("VALIDTRIALTIME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            // Example: a SOFTWAREVERSION of "1.5.6" gives 156, so LOCKTYPE is read before the
            // signature.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }


            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // The WinKartNew delete list must name every key this parser can write; a missing key
            // would stay in the signed text and change the bytes being verified.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_WinkartNew(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // Returns the string only for a matching signature; otherwise logs a fixed Persian
            // message and returns an empty string.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetWinKartNewItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the restaurant section: customer name and five flags, HASACCOUNTING from version
        /// 142, AUTOSAVEFOODORDESER from 152, a reserved record from 153, the shared block,
        /// clear-text version, SPECIALID, VERSIONTYPE and VALIDTRIALTIME from 131, optional
        /// LOCKTYPE and the signature.
        /// </summary>
        private string GetResturantItemsString(BinaryReader br, int version)
        {
            int T_CHANGED_VERSION_131 = Convert.ToInt32(new SoftwareVersion().GetAppVersion(LockAdaptor.ApplicationType.WknRestaurant).Replace(".", string.Empty));

            StringBuilder sb = new StringBuilder();
            
            int count; byte[] contents;

            bool isValidData;

            count = br.ReadInt32();
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("NAMESENTTOCLOCK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ADDRESTURANTPERSON=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("WORKWITHWINKART=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("HASRESERVE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("HASKIOSK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // Example: marker 152 reads HASACCOUNTING and AUTOSAVEFOODORDESER but not the reserved
            // record.
            if (version >= 142)
            {
                count = br.ReadInt32();
                sb.Append("HASACCOUNTING=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            if (version >= 152)
            {

                count = br.ReadInt32();
                sb.Append("AUTOSAVEFOODORDESER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }
           
            
            // Reserved record from 153, after the 152 record.
            if (version >= 153)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Blank serials become U+00A0 and vanish before signing.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");


            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");


            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");


            // Trial fields from 131.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("VERSIONTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

                count = br.ReadInt32();
                sb.Append("VALIDTRIALTIME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            // Decides on LOCKTYPE from the section's version text.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }


            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // The restaurant delete list removes all six fixed keys and both gated ones.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_Restaurant(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // A mismatch is logged with a fixed Persian message and gives an empty string.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetResturantItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the camera section: customer name, a reserved record from version 152, the shared
        /// block, clear-text version, SPECIALID, optional LOCKTYPE and the signature. There is no
        /// VERSIONTYPE or VALIDTRIALTIME block and no installed-version lookup.
        /// </summary>
        private string GetCameraItemsString(BinaryReader br, int version)
        {
            StringBuilder sb = new StringBuilder();
            
            int count; byte[] contents;

            bool isValidData;

            count = br.ReadInt32();
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // Gated on the marker version only.
            if (version >= 152)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Blank serials stored as U+00A0 and signed as empty.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // Example: "1.2.1" gives 121, so LOCKTYPE follows SPECIALID.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }


            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // Camera delete list, covering only the shared keys plus CUSTOMERNAME and
            // RESERVEDITEMSBYTE.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_Camera(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // Returns the string when verified; otherwise logs and returns an empty string.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetCameraItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the Bioka section used for Sepad: customer name, the shared block, clear-text
        /// version, SPECIALID, optional LOCKTYPE and the signature. Apart from LOCKTYPE no record
        /// depends on a version, so the layout is decided by the SOFTWAREVERSION record alone.
        /// </summary>
        private string GetBiokaItemsString(BinaryReader br, int version)
        {
            StringBuilder sb = new StringBuilder();

            int count; byte[] contents; bool isValidData;

            count = br.ReadInt32();
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Blank HDD serial stored as U+00A0, removed again before signing.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // The only version check in this parser.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }


            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // The Bioka delete list names RESERVEDITEMSBYTE= too, which this parser never writes;
            // removing an absent key changes nothing.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_Bioka(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // A mismatch logs a fixed Persian message and returns an empty string.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetBiokaItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the school section: name, a code normalized through int, seven flags normalized
        /// through bool, a reserved record from version 152, the shared block, clear-text version,
        /// SPECIALID, optional LOCKTYPE and the signature. There is no VERSIONTYPE or
        /// VALIDTRIALTIME block.
        /// </summary>
        private string GetSchoolItemsString(BinaryReader br, int version)
        {
            StringBuilder sb = new StringBuilder();

            Int32 count; byte[] contents; bool isValidData;

            count = br.ReadInt32();
            sb.Append("SCHOOLNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            // Example: a decrypted "007" is stored as "7" and signed as "7"; a non-numeric value
            // throws FormatException, which LoadLockData catches.
            sb.Append("SCHOOLCODE=" + Convert.ToInt32(Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion)).ToString());
            sb.Append("<>");

            count = br.ReadInt32();
            // Convert.ToBoolean accepts "true" or "false" in any case and writes "True" or
            // "False", so "true" becomes "True"; "1" throws FormatException. The same
            // normalization applies to the next six flags.
            sb.Append("HASBUFFET=" + Convert.ToBoolean(Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion)).ToString());
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("HASSMS=" + Convert.ToBoolean(Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion)).ToString());
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("HASKIOSK=" + Convert.ToBoolean(Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion)).ToString());
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("HASSITE=" + Convert.ToBoolean(Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion)).ToString());
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("EXPORTFISH=" + Convert.ToBoolean(Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion)).ToString());
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("WORKWITHGAURD=" + Convert.ToBoolean(Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion)).ToString());
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("HASSHAHEDFEATURE=" + Convert.ToBoolean(Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion)).ToString());
            sb.Append("<>");
            
            // Reserved record from 152.
            if (version >= 152)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Blank serials stored as U+00A0 and dropped from the signed text.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // Example: a SOFTWAREVERSION of "1.2.0" gives 120, so no LOCKTYPE record and the
            // signature follows SPECIALID.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }


            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // The school delete list removes SCHOOLNAME= and the other school keys, so the signed
            // text starts with the school name value.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_School(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // Returns the string when verified; on a mismatch logs and returns an empty string.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetSchoolItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the section used for Parkometer: customer name, hardware type through int, clock
        /// count, three output and monitoring flags, clerk count, HASTHIRDPARTYOUTPUT from version
        /// 131, a reserved record from 152, the shared block, clear-text version, SPECIALID,
        /// VERSIONTYPE and VALIDTRIALTIME from 131, optional LOCKTYPE and the signature.
        /// </summary>
        private string GetWinServiceItemsString(BinaryReader br, int version)
        {
            int T_CHANGED_VERSION_131 = Convert.ToInt32(new SoftwareVersion().GetAppVersion(LockAdaptor.ApplicationType.Parkometer).Replace(".", string.Empty));

            StringBuilder sb = new StringBuilder();
            
            int count; byte[] contents;

            bool isValidData;

            count = br.ReadInt32();
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            // Normalized through int, so "02" is stored and signed as "2"; a non-numeric value
            // throws.
            sb.Append("HARDWARETYPE=" + Convert.ToInt32(Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion)).ToString());
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("NUMBEROFCLOCK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("HASDBOUTPUT=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("HASWINKARTOUTPUT=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("HASMONITORING=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("NUMBEROFCLERK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // Example: marker 131 reads this record and the trial pair further down but not the
            // reserved record; marker 152 reads all three.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("HASTHIRDPARTYOUTPUT=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            if (version >= 152)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Blank serials stored as U+00A0 and signed as empty.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // Uses the same 131 threshold as HASTHIRDPARTYOUTPUT above.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("VERSIONTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

                count = br.ReadInt32();
                sb.Append("VALIDTRIALTIME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            // LOCKTYPE decision from the section's own version text.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }


            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // The WinService delete list includes HASTHIRDPARTYOUTPUT= and HARDWARETYPE=, matching
            // this parser.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_WinService(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // Verified text is returned; otherwise a fixed Persian message is logged and an empty
            // string returned.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetWinServiceItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the section used for ParkometerModule: customer name, module type through int,
        /// HASKEYSETGENERATOR from version 122, customer code and city code from 142, a reserved
        /// record from 152, the shared block, clear-text version, SPECIALID, VERSIONTYPE and
        /// VALIDTRIALTIME from 131, optional LOCKTYPE and the signature.
        /// </summary>
        private string GetParkometerItemsString(BinaryReader br, int version)
        {
            int T_CHANGED_VERSION_131 = Convert.ToInt32(new SoftwareVersion().GetAppVersion(LockAdaptor.ApplicationType.ParkometerModule).Replace(".", string.Empty));

            StringBuilder sb = new StringBuilder();
            
            int count; byte[] contents;

            bool isValidData;

            count = br.ReadInt32();
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            // Normalized through int; a leading zero disappears from both the stored and the
            // signed text.
            sb.Append("PARKOMETERMODULETYPE=" + Convert.ToInt32(Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion)).ToString());
            sb.Append("<>");

            if (version >= 122)
            {
                count = br.ReadInt32();
                sb.Append("HASKEYSETGENERATOR=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            // Example: marker 142 reads HASKEYSETGENERATOR, CUSTOMERCODE and CITYCODE but no
            // reserved record; marker 121 reads none of them.
            if (version >= 142)
            {
                count = br.ReadInt32();
                sb.Append("CUSTOMERCODE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");


                count = br.ReadInt32();
                sb.Append("CITYCODE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

            }

            if (version >= 152)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Blank serials stored as U+00A0 and dropped before signing.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // Trial fields from 131.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("VERSIONTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

                count = br.ReadInt32();
                sb.Append("VALIDTRIALTIME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            // Example: "1.4.2" gives 142, so LOCKTYPE is read.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }


            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // The Parkometer delete list removes the module-type, key-set, customer-code and
            // city-code keys.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_Parkometer(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // A mismatch is logged and answered with an empty string.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetParkometerItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the club section: SONANAME, SONACODE kept as text, six flags normalized through
        /// bool, a reserved record from version 152, the shared block, clear-text version,
        /// SPECIALID, VERSIONTYPE and VALIDTRIALTIME from 131, optional LOCKTYPE and the signature.
        /// </summary>
        private string GetClubItemsString(BinaryReader br, int version)
        {
            int T_CHANGED_VERSION_131 = Convert.ToInt32(new SoftwareVersion().GetAppVersion(LockAdaptor.ApplicationType.Club).Replace(".", string.Empty));

            StringBuilder sb = new StringBuilder();
            
            int count; byte[] contents;

            bool isValidData;

            count = br.ReadInt32();
            sb.Append("SONANAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            // Unlike SCHOOLCODE, this code is kept as decrypted text with no int conversion.
            sb.Append("SONACODE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            // "false" is stored and signed as "False"; an unparseable flag throws FormatException.
            sb.Append("HASBUFFET=" + Convert.ToBoolean(Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion)).ToString());
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("HASSMS=" + Convert.ToBoolean(Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion)).ToString());
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("HASKIOSK=" + Convert.ToBoolean(Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion)).ToString());
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("HASSITE=" + Convert.ToBoolean(Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion)).ToString());
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("EXPORTFISH=" + Convert.ToBoolean(Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion)).ToString());
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("WORKWITHGAURD=" + Convert.ToBoolean(Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion)).ToString());
            sb.Append("<>");

            // Reserved record from 152.
            if (version >= 152)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Blank serials stored as U+00A0 and removed before verification.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            // Held in a local before appending; the appended text is the same as in parsers that
            // append directly.
            string userKey = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            sb.Append("USERKEY=" + userKey);
            sb.Append("<>");

            count = br.ReadInt32();
            string serialNumber = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            sb.Append("SERIALNUMBER=" + serialNumber);
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // Trial fields from 131.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("VERSIONTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

                count = br.ReadInt32();
                sb.Append("VALIDTRIALTIME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            // LOCKTYPE presence decided by the section's own version text.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }

            count = br.ReadInt32();
            contents = br.ReadBytes(count);

         

            // The club delete list removes SONANAME= and SONACODE= along with the flag keys.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_Club(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // Returns the string only when the signature matches.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetClubItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the SMS-service section: customer name, code, password, initial credit,
        /// HASSMSSHELL from version 152, a reserved record from 153, the shared block, clear-text
        /// version, SPECIALID, VERSIONTYPE and VALIDTRIALTIME from 131, optional LOCKTYPE and the
        /// signature.
        /// </summary>
        private string GetSmsServiceItemsString(BinaryReader br, int version)
        {
            int T_CHANGED_VERSION_131 = Convert.ToInt32(new SoftwareVersion().GetAppVersion(LockAdaptor.ApplicationType.SmsService).Replace(".", string.Empty));

            StringBuilder sb = new StringBuilder();
            
            int count; byte[] contents;

            bool isValidData;

            count = br.ReadInt32();
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("CUSTOMERCODE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("CUSTOMERPASSWORD=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("CUSTOMERINITCREDIT=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // Example: marker 152 reads HASSMSSHELL but not the reserved record, which starts at
            // 153 here.
            if (version >= 152)
            {

                count = br.ReadInt32();
                sb.Append("HASSMSSHELL=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            if (version >= 153)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Blank serials stored as U+00A0 and signed as empty.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string userKey = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            sb.Append("USERKEY=" + userKey);
            sb.Append("<>");

            count = br.ReadInt32();
            string serialNumber = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            sb.Append("SERIALNUMBER=" + serialNumber);
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            
            // Trial fields from 131.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("VERSIONTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

                count = br.ReadInt32();
                sb.Append("VALIDTRIALTIME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            // Example: "1.5.3" gives 153, so LOCKTYPE follows.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }

            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // The SMS-service delete list removes the code, password, credit and shell keys.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_SmsService(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // A mismatch logs a fixed Persian message and returns an empty string.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetSmsServiceItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the section used for WKN4: customer name, two feature flags, NUMBEROFCLERK from
        /// version 131, REPGENTYPE from 151, REPGENTYPEORDERED from 152, a reserved record from
        /// 153, the shared block, clear-text version, SPECIALID, VERSIONTYPE and VALIDTRIALTIME
        /// from 131, optional LOCKTYPE and the signature.
        /// </summary>
        private string GetWebKartItemsString(BinaryReader br, int version)
        {
            int T_CHANGED_VERSION_131 = Convert.ToInt32(new SoftwareVersion().GetAppVersion(LockAdaptor.ApplicationType.WKN4).Replace(".", string.Empty));

            StringBuilder sb = new StringBuilder();
            
            int count; byte[] contents;

            bool isValidData;

            count = br.ReadInt32();
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("HASMORKHASI_MAMOORIAT=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion).ToString());
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("HASACTIVEDIRECTORYLOGIN=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion).ToString());
            sb.Append("<>");

            // Example: marker 151 reads NUMBEROFCLERK and REPGENTYPE, skips REPGENTYPEORDERED and
            // the reserved record, and later reads the trial pair.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("NUMBEROFCLERK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            if (version >= 151)
            {

                count = br.ReadInt32();
                sb.Append("REPGENTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            // REPGENTYPEORDERED follows REPGENTYPE from 152.
            if (version >= 152)
            {

                count = br.ReadInt32();
                sb.Append("REPGENTYPEORDERED=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            if (version >= 153)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Blank serials stored as U+00A0 and removed before signing.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            
            // Trial fields from 131.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("VERSIONTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

                count = br.ReadInt32();
                sb.Append("VALIDTRIALTIME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            // LOCKTYPE presence decided by the section's version text.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }


            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // The WebKart delete list removes both REPGENTYPE keys.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_WebKart(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // Returns verified text; otherwise logs and returns an empty string.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetWebKartItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the parking section: customer name, HASWINKARTOUTPUT from version 122, a reserved
        /// record from 152, the shared block, clear-text version, SPECIALID, VERSIONTYPE and
        /// VALIDTRIALTIME from 131, optional LOCKTYPE and the signature.
        /// </summary>
        private string GetParkingItemsString(BinaryReader br, int version)
        {
            int T_CHANGED_VERSION_131 = Convert.ToInt32(new SoftwareVersion().GetAppVersion(LockAdaptor.ApplicationType.Parking).Replace(".", string.Empty));

            StringBuilder sb = new StringBuilder();
            
            int count; byte[] contents;

            bool isValidData;

            count = br.ReadInt32();
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // Example: marker 131 reads HASWINKARTOUTPUT and the trial pair but no reserved
            // record.
            if (version >= 122)
            {
                count = br.ReadInt32();
                sb.Append("HASWINKARTOUTPUT=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            if (version >= 152)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Blank serials stored as U+00A0 and signed as empty.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            
            // Trial fields from 131.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("VERSIONTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

                count = br.ReadInt32();
                sb.Append("VALIDTRIALTIME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            // Example: "1.2.2" gives 122, so LOCKTYPE is read.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }

            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // The parking delete list removes HASWINKARTOUTPUT= and the shared keys.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_Parking(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // A mismatch is logged and answered with an empty string.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetParkingItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the offline-pose section: customer name, a reserved record from version 152, the
        /// shared block, clear-text version, SPECIALID, optional LOCKTYPE and the signature, with
        /// no VERSIONTYPE or VALIDTRIALTIME block.
        /// </summary>
        private string GetOfflinePoseItemsString(BinaryReader br, int version)
        {
            StringBuilder sb = new StringBuilder();
            
            int count; byte[] contents;

            bool isValidData;

            count = br.ReadInt32();
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // Gated on the marker version only.
            if (version >= 152)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Blank serials stored as U+00A0 and removed before verification.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");


            // LOCKTYPE presence decided by the section's version text.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }


            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // The offline-pose delete list matches the camera list key for key.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_OfflinePose(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // Returns the string when verified; otherwise logs and returns an empty string.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetOfflinePoseItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the Mifare section: customer name, KEYA, KEYB, card type, two user-defined-key
        /// flags, a reserved record from version 152, the shared block, clear-text version,
        /// SPECIALID, VERSIONTYPE and VALIDTRIALTIME from 131, optional LOCKTYPE and the signature.
        /// </summary>
        private string GetMifareItemsString(BinaryReader br, int version)
        {
            int T_CHANGED_VERSION_131 = Convert.ToInt32(new SoftwareVersion().GetAppVersion(LockAdaptor.ApplicationType.Mifare).Replace(".", string.Empty));

            StringBuilder sb = new StringBuilder();

            byte[] contents;

            int count; bool isValidData;


            count = br.ReadInt32();
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            // Both key values are stored as decrypted text in the returned string.
            sb.Append("KEYA=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("KEYB=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("CARDTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISUSERDEFINEDKEYA=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISUSERDEFINEDKEYB=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            
            // Reserved record from 152.
            if (version >= 152)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Blank serials stored as U+00A0 and signed as empty.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");


            
            // Trial fields from 131.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("VERSIONTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

                count = br.ReadInt32();
                sb.Append("VALIDTRIALTIME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            // Example: "1.5.2" gives 152, so LOCKTYPE is read.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }

            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // The Mifare delete list removes the ISUSERDEFINEDKEY keys before KEYA= and KEYB=.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_Mifare(sb.ToString()));


            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // On a mismatch a fixed Persian message is logged and an empty string returned.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetMifareItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the section used for ParkometerService: customer name, device count, SERVERIP,
        /// DEVICESERIALRANGE, a reserved record from version 152, the shared block, clear-text
        /// version, SPECIALID, VERSIONTYPE and VALIDTRIALTIME from 131, optional LOCKTYPE and the
        /// signature.
        /// </summary>
        private string GetParkometerServiceItemsString(BinaryReader br, int version)
        {
            int T_CHANGED_VERSION_131 = Convert.ToInt32(new SoftwareVersion().GetAppVersion(LockAdaptor.ApplicationType.ParkometerService).Replace(".", string.Empty));

            StringBuilder sb = new StringBuilder();
            
            int count; byte[] contents;

            bool isValidData;

            count = br.ReadInt32();
            sb.Append("CUSTOMERNAME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("NUMBEROFDEVICE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            // Stored as decrypted text; no address parsing happens here.
            sb.Append("SERVERIP=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("DEVICESERIALRANGE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            // Reserved record from 152.
            if (version >= 152)
            {
                count = br.ReadInt32();
                sb.Append("RESERVEDITEMSBYTE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            count = br.ReadInt32();
            sb.Append("ISBASEDONHARDWAREINFOCHECK=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string hddSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            // Blank serials stored as U+00A0 and dropped before signing.
            hddSerialNo = (hddSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : hddSerialNo;
            sb.Append("HDDSERIALNO=" + hddSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            string cpuSerialNo = Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion);
            cpuSerialNo = (cpuSerialNo.Trim().Equals(string.Empty)) ? "\u00a0" : cpuSerialNo;
            sb.Append("CPUSERIALNO=" + cpuSerialNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("ISMULTIUSER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("USERKEY=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SERIALNUMBER=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");

            count = br.ReadInt32();
            string versionNo = Encoding.BigEndianUnicode.GetString(br.ReadBytes(count));
            sb.Append("SOFTWAREVERSION=" + versionNo);
            sb.Append("<>");

            count = br.ReadInt32();
            sb.Append("SPECIALID=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            sb.Append("<>");


            // Trial fields from 131.
            if (version >= 131)
            {
                count = br.ReadInt32();
                sb.Append("VERSIONTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");

                count = br.ReadInt32();
                sb.Append("VALIDTRIALTIME=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
                sb.Append("<>");
            }

            // LOCKTYPE presence decided by the section's version text.
            int T_CHANGED_VERSION_121 = Convert.ToInt32(versionNo.Replace(".", string.Empty));

            if (T_CHANGED_VERSION_121 >= 121)
            {
                count = br.ReadInt32();
                sb.Append("LOCKTYPE=" + Crypto.RijendaelDecrypt(br.ReadBytes(count), _oldVersion));
            }


            count = br.ReadInt32();
            contents = br.ReadBytes(count);

            // The ParkometerService delete list covers the device, server and serial-range keys.
            byte[] value = Encoding.BigEndianUnicode.GetBytes(DeleteExteraWorldItemsToMatchWithSignedValue_ParkometerService(sb.ToString()));

            isValidData = Crypto.RSAVerifyData(value, contents, _oldVersion);

            // A mismatch logs a fixed Persian message and returns an empty string.
            if (isValidData)
                return sb.ToString();
            else
            {
                LogProvider.Log(string.Format("GetWinServiceItemsString Error \r\n {0}", "اطلاعات فایل قفل تغییر یافته است"), LogLevel.Error);

                return string.Empty;
            }
        }

        
        
        /// <summary>
        /// Reduces a WinService key/value string to the text the signature covers by deleting
        /// "&lt;&gt;", U+00A0 and every key prefix, leaving the values run together in file order.
        /// Example: "CUSTOMERNAME=X&lt;&gt;HARDWARETYPE=2&lt;&gt;" becomes "X2". Every key this
        /// parser can write must be listed; a key left in would change the verified bytes.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_WinService(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty).
                Replace("CUSTOMERNAME=", string.Empty).Replace("HARDWARETYPE=", string.Empty).Replace(@"NUMBEROFCLOCK=", string.Empty).
                Replace("HASDBOUTPUT=", string.Empty).Replace("HASWINKARTOUTPUT=", string.Empty).Replace("HASMONITORING=", string.Empty).
                Replace("NUMBEROFCLERK=", string.Empty).Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).
                Replace("HDDSERIALNO=", string.Empty).Replace("CPUSERIALNO=", string.Empty).Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("RESERVEDITEMSBYTE=", string.Empty).
                Replace("SOFTWAREVERSION=", string.Empty).Replace("SPECIALID=", string.Empty).
                Replace("VERSIONTYPE=", string.Empty).Replace("VALIDTRIALTIME=", string.Empty).
                Replace("HASTHIRDPARTYOUTPUT=", string.Empty).Replace("LOCKTYPE=", string.Empty);
        }
        
        /// <summary>
        /// Same reduction for the ParkometerModule parser's keys, including PARKOMETERMODULETYPE,
        /// HASKEYSETGENERATOR, CUSTOMERCODE and CITYCODE. Example:
        /// "CUSTOMERNAME=X&lt;&gt;PARKOMETERMODULETYPE=1&lt;&gt;" becomes "X1".
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_Parkometer(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty).
                Replace("CUSTOMERNAME=", string.Empty).Replace("PARKOMETERMODULETYPE=", string.Empty).
                Replace("HASKEYSETGENERATOR=", string.Empty).Replace("CUSTOMERCODE=", string.Empty).
                Replace("CITYCODE=", string.Empty).Replace("RESERVEDITEMSBYTE=", string.Empty).
                Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).Replace("HDDSERIALNO=", string.Empty).
                Replace("CPUSERIALNO=", string.Empty).Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("SPECIALID=", string.Empty).Replace("VERSIONTYPE=", string.Empty).
                Replace("VALIDTRIALTIME=", string.Empty).Replace("LOCKTYPE=", string.Empty);

        }

        /// <summary>
        /// Same reduction for the restaurant keys. Removing "&lt;&gt;" first means a separator
        /// never joins with a key; each Replace removes every occurrence, so a key listed twice
        /// does no extra work.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_Restaurant(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty).
                Replace("CUSTOMERNAME=", string.Empty).Replace("HASKIOSK=", string.Empty).Replace("HASRESERVE=", string.Empty).
                Replace("RESERVEDITEMSBYTE=", string.Empty).Replace("HASACCOUNTING=", string.Empty).Replace("AUTOSAVEFOODORDESER=", string.Empty).
                Replace("WORKWITHWINKART=", string.Empty).Replace("ADDRESTURANTPERSON=", string.Empty).
                Replace("NAMESENTTOCLOCK=", string.Empty).Replace("RESERVEDITEMSBYTE=", string.Empty).
                Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).Replace("HDDSERIALNO=", string.Empty).
                Replace("CPUSERIALNO=", string.Empty).Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("SPECIALID=", string.Empty).Replace("VERSIONTYPE=", string.Empty).
                Replace("VALIDTRIALTIME=", string.Empty).Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Same reduction for the WinKartNew keys, which must cover every gated record up to
        /// version 156. NUMBEROFPERSON= and NUMOFPERSON= are distinct keys, and neither occurs
        /// inside the other, so their order in the chain does not matter.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_WinkartNew(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty).
                Replace("CUSTOMERNAME=", string.Empty).Replace("HASWINKARTPRO=", string.Empty).Replace("NUMBEROFCLERK=", string.Empty).
                Replace("HASCAMERA=", string.Empty).Replace("WORKWITHSQLSERVER=", string.Empty).Replace("HASMULTIDB=", string.Empty).
                Replace("NUMBEROFPERSON=", string.Empty).Replace("HASCALCSERVICE=", string.Empty).Replace("RESERVEDITEMSBYTE=", string.Empty).
                Replace("SUPPORTENDTIMEFORCALCSERVICE=", string.Empty).Replace("HASFACECLOCK=", string.Empty).Replace("REPGENTYPE=", string.Empty).
                Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).Replace("HDDSERIALNO=", string.Empty).
                Replace("CPUSERIALNO=", string.Empty).Replace("ISMULTIUSER=", string.Empty).Replace("USERKEY=", string.Empty).
                Replace("SERIALNUMBER=", string.Empty).Replace("RESERVEDITEMSBYTE=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("SPECIALID=", string.Empty).Replace("VERSIONTYPE=", string.Empty).Replace("HASNEWSHIFTKAR=", string.Empty).
                Replace("PACKAGENAME=", string.Empty).Replace("NUMOFPERSON=", string.Empty).Replace("HASWEBKARTPLUS=", string.Empty).
                Replace("NUMBEROFUSERSWEBKARTPLUS=", string.Empty).Replace("YEARLYUSAGEPERMISSION=", string.Empty).
                Replace("PERSONELNUMLIMITATIONSYSTEM=", string.Empty).
            Replace("VALIDTRIALTIME=", string.Empty).Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Same reduction for the parking keys. Example:
        /// "CUSTOMERNAME=X&lt;&gt;HASWINKARTOUTPUT=True&lt;&gt;" becomes "XTrue".
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_Parking(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty).
                Replace("CUSTOMERNAME=", string.Empty).Replace("HASWINKARTOUTPUT=", string.Empty).Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).
                Replace("HDDSERIALNO=", string.Empty).Replace("CPUSERIALNO=", string.Empty).Replace("RESERVEDITEMSBYTE=", string.Empty).
                Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("RESERVEDITEMSBYTE=", string.Empty).
                Replace("SOFTWAREVERSION=", string.Empty).Replace("SPECIALID=", string.Empty).Replace("VERSIONTYPE=", string.Empty).
                Replace("VALIDTRIALTIME=", string.Empty).Replace("LOCKTYPE=", string.Empty);

        }

        /// <summary>
        /// Same reduction for the offline-pose keys; U+00A0 written for a blank serial is removed
        /// here, so the serial position is signed as empty.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_OfflinePose(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty).
                Replace("CUSTOMERNAME=", string.Empty).Replace("RESERVEDITEMSBYTE=", string.Empty).
                Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).
                Replace("HDDSERIALNO=", string.Empty).Replace("CPUSERIALNO=", string.Empty).Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("SPECIALID=", string.Empty).Replace("LOCKTYPE=", string.Empty);

        }

        /// <summary>
        /// Same reduction for the Bioka keys. Example: a section whose HDD serial was blank yields
        /// "...U+00A0..." in the stored string but nothing at that spot here.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_Bioka(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty).
                Replace("CUSTOMERNAME=", string.Empty).Replace("RESERVEDITEMSBYTE=", string.Empty).
                Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).
                Replace("HDDSERIALNO=", string.Empty).Replace("CPUSERIALNO=", string.Empty).
                Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("SPECIALID=", string.Empty).Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Same reduction for the public-systems keys, including both selection-option keys.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_PublicSystems(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty).
                Replace("CUSTOMERNAME=", string.Empty).Replace("HASSELECTIONOPTION1=", string.Empty).Replace("HASSELECTIONOPTION2=", string.Empty).
                Replace("RESERVEDITEMSBYTE=", string.Empty).Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).
                Replace("HDDSERIALNO=", string.Empty).Replace("CPUSERIALNO=", string.Empty).Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("SPECIALID=", string.Empty).Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Same reduction for the face-management keys, including NUMBEROFCLOCK and the trial pair.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_FaceManagement(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty).Replace("NUMBEROFCLOCK=", string.Empty).Replace("RESERVEDITEMSBYTE=", string.Empty).
                Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).
                Replace("HDDSERIALNO=", string.Empty).Replace("CPUSERIALNO=", string.Empty).Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("SPECIALID=", string.Empty).
                Replace("VERSIONTYPE=", string.Empty).Replace("VALIDTRIALTIME=", string.Empty).
                Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Same reduction for the access-control keys; the list matches the face-management list.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_AccessControl(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty).Replace("NUMBEROFCLOCK=", string.Empty).Replace("RESERVEDITEMSBYTE=", string.Empty).
                Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).
                Replace("HDDSERIALNO=", string.Empty).Replace("CPUSERIALNO=", string.Empty).Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("SPECIALID=", string.Empty).
                Replace("VERSIONTYPE=", string.Empty).Replace("VALIDTRIALTIME=", string.Empty).
                Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Same reduction for the Jalrenex keys; REPGENTYPE= is removed last, which works because
        /// no other key here contains it.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_Jalrenex(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty).
                Replace("CUSTOMERNAME=", string.Empty).Replace("HASFACEDETECTIONSUPPORT=", string.Empty).Replace("RESERVEDITEMSBYTE=", string.Empty).
                Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).
                Replace("HDDSERIALNO=", string.Empty).Replace("CPUSERIALNO=", string.Empty).Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("SPECIALID=", string.Empty).
                Replace("VERSIONTYPE=", string.Empty).Replace("VALIDTRIALTIME=", string.Empty).
                Replace("LOCKTYPE=", string.Empty).Replace("REPGENTYPE=", string.Empty);
        }

        /// <summary>
        /// Same reduction for the guard-system keys. Example:
        /// "CUSTOMERNAME=G&lt;&gt;ISBASEDONHARDWAREINFOCHECK=False&lt;&gt;" becomes "GFalse".
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_Guard(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty).Replace("HASFACEDETECTIONSUPPORT=", string.Empty).Replace("RESERVEDITEMSBYTE=", string.Empty).Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).
                Replace("HDDSERIALNO=", string.Empty).Replace("CPUSERIALNO=", string.Empty).Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("SPECIALID=", string.Empty).Replace("VERSIONTYPE=", string.Empty).Replace("VALIDTRIALTIME=", string.Empty).
                Replace("LOCKTYPE=", string.Empty).Replace("REPGENTYPE=", string.Empty);
        }

        /// <summary>
        /// Same reduction for the ETS employee keys, including NUMBEROFPERSON and
        /// NUMBEROFSERVICEINSTANCE.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_ETSEmployee(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty).Replace("NUMBEROFCLERK=", string.Empty).Replace("NUMBEROFPERSON=", string.Empty).
                Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).
                Replace("HDDSERIALNO=", string.Empty).Replace("CPUSERIALNO=", string.Empty).Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("SPECIALID=", string.Empty).Replace("VERSIONTYPE=", string.Empty).Replace("NUMBEROFSERVICEINSTANCE=", string.Empty)
                .Replace("RESERVEDITEMSBYTE=", string.Empty).Replace("VALIDTRIALTIME=", string.Empty).Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Same reduction for the ETS time-attendance keys, including HASSHIFTKAR, PACKAGENAME and
        /// YEARLYUSAGEPERMISSION.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_ETSTimeAttendance(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty)
                .Replace("CUSTOMERNAME=", string.Empty).Replace("NUMBEROFCLERK=", string.Empty).Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).
                Replace("HDDSERIALNO=", string.Empty).Replace("CPUSERIALNO=", string.Empty).Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("SPECIALID=", string.Empty).Replace("VERSIONTYPE=", string.Empty).Replace("HASSHIFTKAR=", string.Empty).
                Replace("PACKAGENAME=", string.Empty).Replace("NUMBEROFSERVICEINSTANCE=", string.Empty).Replace("RESERVEDITEMSBYTE=", string.Empty)
                .Replace("YEARLYUSAGEPERMISSION=", string.Empty).Replace("VALIDTRIALTIME=", string.Empty).Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Same reduction for the camera keys.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_Camera(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty).
                Replace("CUSTOMERNAME=", string.Empty).Replace("RESERVEDITEMSBYTE=", string.Empty).
                Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).
                Replace("HDDSERIALNO=", string.Empty).Replace("CPUSERIALNO=", string.Empty).Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("SPECIALID=", string.Empty).Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Same reduction for the Mifare keys. The order matters here: ISUSERDEFINEDKEYA= must go
        /// before KEYA=, otherwise "ISUSERDEFINEDKEYA=true" would lose only "KEYA=" and leave
        /// "ISUSERDEFINEDtrue" in the signed text; the same holds for KEYB=.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_Mifare(string str)
        {

            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty).
                Replace("CUSTOMERNAME=", string.Empty).Replace("ISUSERDEFINEDKEYA=", string.Empty).Replace("ISUSERDEFINEDKEYB=", string.Empty).
                Replace("RESERVEDITEMSBYTE=", string.Empty).Replace("KEYA=", string.Empty).Replace("KEYB=", string.Empty).
                Replace("CARDTYPE=", string.Empty).
                Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).
                Replace("HDDSERIALNO=", string.Empty).Replace("CPUSERIALNO=", string.Empty).Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("SPECIALID=", string.Empty).Replace("VERSIONTYPE=", string.Empty).
                Replace("VALIDTRIALTIME=", string.Empty).Replace("LOCKTYPE=", string.Empty);

        }

        /// <summary>
        /// Same reduction for the school keys. Example:
        /// "SCHOOLNAME=N&lt;&gt;SCHOOLCODE=7&lt;&gt;HASBUFFET=True&lt;&gt;" becomes "N7True".
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_School(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty).
                Replace("SCHOOLNAME=", string.Empty).Replace("SCHOOLCODE=", string.Empty).Replace("HASBUFFET=", string.Empty).
                Replace("HASSMS=", string.Empty).Replace("HASKIOSK=", string.Empty).Replace("HASSITE=", string.Empty).
                Replace("EXPORTFISH=", string.Empty).Replace("WORKWITHGAURD=", string.Empty).Replace("HASSHAHEDFEATURE=", string.Empty).
                Replace("RESERVEDITEMSBYTE=", string.Empty).Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).
                Replace("HDDSERIALNO=", string.Empty).Replace("CPUSERIALNO=", string.Empty).Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("SPECIALID=", string.Empty).Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Same reduction for the club keys, starting with SONANAME= and SONACODE=.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_Club(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty)
                .Replace("SONANAME=", string.Empty).Replace("SONACODE=", string.Empty).Replace("HASBUFFET=", string.Empty).
                Replace("HASSMS=", string.Empty).Replace("HASKIOSK=", string.Empty).Replace("HASSITE=", string.Empty).
                Replace("EXPORTFISH=", string.Empty).Replace("WORKWITHGAURD=", string.Empty).
                Replace("RESERVEDITEMSBYTE=", string.Empty).Replace("RESERVEDITEMSBYTE=", string.Empty).Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).
                Replace("HDDSERIALNO=", string.Empty).Replace("CPUSERIALNO=", string.Empty).Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("SPECIALID=", string.Empty).Replace("VERSIONTYPE=", string.Empty).
                Replace("VALIDTRIALTIME=", string.Empty).Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Same reduction for the SMS-service keys, including code, password, credit and shell.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_SmsService(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty).Replace("CUSTOMERNAME=", string.Empty).
                Replace("CUSTOMERCODE=", string.Empty).Replace("CUSTOMERPASSWORD=", string.Empty).Replace("CUSTOMERINITCREDIT=", string.Empty).
                Replace("HASSMSSHELL=", string.Empty).Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).
                Replace("HDDSERIALNO=", string.Empty).Replace("CPUSERIALNO=", string.Empty).Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("SPECIALID=", string.Empty).Replace("VERSIONTYPE=", string.Empty).
                Replace("RESERVEDITEMSBYTE=", string.Empty).Replace("VALIDTRIALTIME=", string.Empty).Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Same reduction for the WebKart keys. REPGENTYPE= does not occur inside
        /// REPGENTYPEORDERED=, because the '=' comes at a different position, so removing it first
        /// leaves the ordered key intact.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_WebKart(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty).
                Replace("CUSTOMERNAME=", string.Empty).Replace("HASMORKHASI_MAMOORIAT=", string.Empty).
                Replace("HASACTIVEDIRECTORYLOGIN=", string.Empty).Replace("REPGENTYPE=", string.Empty).Replace("REPGENTYPEORDERED=", string.Empty).
                Replace("NUMBEROFCLERK=", string.Empty).Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).
                Replace("HDDSERIALNO=", string.Empty).Replace("CPUSERIALNO=", string.Empty).Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("RESERVEDITEMSBYTE=", string.Empty).Replace("SPECIALID=", string.Empty).Replace("VERSIONTYPE=", string.Empty).
                Replace("VALIDTRIALTIME=", string.Empty).Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Same reduction for the ParkometerService keys, including NUMBEROFDEVICE, SERVERIP and
        /// DEVICESERIALRANGE.
        /// </summary>
        private string DeleteExteraWorldItemsToMatchWithSignedValue_ParkometerService(string str)
        {
            return str.Replace("<>", string.Empty).Replace("\x00a0", string.Empty).
                Replace("CUSTOMERNAME=", string.Empty).Replace("NUMBEROFDEVICE=", string.Empty).Replace("SERVERIP=", string.Empty).
                Replace("DEVICESERIALRANGE=", string.Empty).Replace("ISBASEDONHARDWAREINFOCHECK=", string.Empty).
                Replace("HDDSERIALNO=", string.Empty).Replace("CPUSERIALNO=", string.Empty).Replace("RESERVEDITEMSBYTE=", string.Empty).Replace("ISMULTIUSER=", string.Empty).
                Replace("USERKEY=", string.Empty).Replace("SERIALNUMBER=", string.Empty).Replace("SOFTWAREVERSION=", string.Empty).
                Replace("SPECIALID=", string.Empty).
                Replace("VERSIONTYPE=", string.Empty).Replace("VALIDTRIALTIME=", string.Empty).
                Replace("HASTHIRDPARTYOUTPUT=", string.Empty).Replace("LOCKTYPE=", string.Empty);
        }

        /// <summary>
        /// Maps the application type to the section header LoadLockData looks for in the lock file.
        /// The result is upper-cased, so mixed-case entries such as "WebReport" compare as
        /// "WEBREPORT"; types without a case, WinKart among them, get an empty string.
        /// </summary>
        private string GetApplicationAbbreviation()
        {
            string applicationAbbreviation = string.Empty;

            switch (ApplicationType)
            {
                case  LockAdaptor.ApplicationType.School:
                {
                    applicationAbbreviation = "SC";
                    break;
                }
                case LockAdaptor.ApplicationType.Club:
                {
                    applicationAbbreviation = "SO";
                    break;
                }
                case  LockAdaptor.ApplicationType.Parkometer: 
                {
                    applicationAbbreviation = "SRV";
                    break;
                }
                case LockAdaptor.ApplicationType.ParkometerModule :
                {
                    applicationAbbreviation = "Parkometer";
                    break;
                }
                case LockAdaptor.ApplicationType.WKN4:
                {
                    applicationAbbreviation = "WebReport";
                    break;
                }
                // Both Wku types look for the same header, matching their shared parser.
                case LockAdaptor.ApplicationType.Wku4: case LockAdaptor.ApplicationType.WkuWithLoginWindow:
                {
                    applicationAbbreviation = "WKNew";
                    break;
                }
                case  LockAdaptor.ApplicationType.WknCamera: 
                {
                    applicationAbbreviation = "CA";
                    break;
                }
                case  LockAdaptor.ApplicationType.WknRestaurant: 
                {
                    applicationAbbreviation = "WR";
                    break;
                }
                case  LockAdaptor.ApplicationType.Parking: 
                {
                    applicationAbbreviation = "PA";
                    break;
                }
                case  LockAdaptor.ApplicationType.Kiosk: 
                {
                    applicationAbbreviation = "KI";
                    break;
                }
                case  LockAdaptor.ApplicationType.Sepad: 
                {
                    applicationAbbreviation = "SE";
                    break;
                }
                case LockAdaptor.ApplicationType.Mifare:
                {
                    applicationAbbreviation = "MI";
                    break;
                }
                case LockAdaptor.ApplicationType.PublicSystems:
                {
                    applicationAbbreviation = "PublicSystems";
                    break;
                }
                case  LockAdaptor.ApplicationType.Fms: 
                {
                    applicationAbbreviation = "FMS";
                    break;
                }
                case LockAdaptor.ApplicationType.Jalrenex:
                {
                    applicationAbbreviation = "WT";
                    break;
                }
                case LockAdaptor.ApplicationType.OfflinePose:
                {
                    applicationAbbreviation = "OP";
                    break;
                }
                case LockAdaptor.ApplicationType.SmsService:
                {
                    applicationAbbreviation = "SS";
                    break;
                }
                case LockAdaptor.ApplicationType.AccessControl:
                {
                    applicationAbbreviation = "AC";
                    break;
                }
                case LockAdaptor.ApplicationType.ParkometerService:
                {
                    applicationAbbreviation = "PKS";
                    break;
                }
                case LockAdaptor.ApplicationType.GuardSystem:
                {
                    applicationAbbreviation = "GuardSystem";
                    break;
                }
                // The three employee variants share one header, as do the three time-attendance
                // variants below.
                case LockAdaptor.ApplicationType.EtsEmployeeWithLogin:
                case LockAdaptor.ApplicationType.EtsEmployeeWithLoginOffLine:
                case LockAdaptor.ApplicationType.EtsEmployeeWithLoginOnLine:
                {
                    applicationAbbreviation = "ETSEMP";
                    break;
                }

                case LockAdaptor.ApplicationType.EtsTimeAttendanceWithLogin:
                case LockAdaptor.ApplicationType.EtsTimeAttendanceWithLoginOffLine:
                case LockAdaptor.ApplicationType.EtsTimeAttendanceWithLoginOnLine:
                {
                    applicationAbbreviation = "ETSTA";
                    break;
                }
                default:
                    applicationAbbreviation = string.Empty;
                    break;

            }

            // Upper-cased here so LoadLockData only has to upper-case the file item.
            return applicationAbbreviation.ToUpper();
        }

        /// <summary>
        /// Builds the lock-file path from the executable folder. Example: startup folder "D:\App"
        /// gives "D:\App\LockSchool.DLL"; if that is missing, "D:\App\Lock.DLL"; if that is missing
        /// too, an error is logged and an empty string returned, which LoadLockData treats as no
        /// data.
        /// </summary>
        private string GetlockFileFullName()
        {
            // System.Windows.Forms.Application.StartupPath is the folder of the executable that
            // started the process; ExistSlash makes sure it ends with a backslash.
            string executeAssemblyPath = ExistSlash(System.Windows.Forms.Application.StartupPath);

            var lockFileFullName =  executeAssemblyPath + GetApplicationLockFileName();

            if (!File.Exists(lockFileFullName))
            {
                // For types that fall to the default case of GetApplicationLockFileName the first
                // name is already Lock.DLL, so both probes test the same path.
                lockFileFullName = executeAssemblyPath + "Lock.DLL";

                if (!File.Exists(lockFileFullName))
                {
                    // The message combines fixed Persian text with the application type name.
                    LogProvider.Log(string.Format("GetlockFileFullName Error \r\n {0}",
                                                  string.Format(" موجود نیست {0}", ApplicationType.ToString() + " فایل قفل مربوط به ")), LogLevel.Error);

                    lockFileFullName = string.Empty;
                }
            }

            return lockFileFullName;
        }

        /// <summary>
        /// Maps the application type to its lock-file name; unlisted types fall back to Lock.DLL,
        /// the same shared name GetlockFileFullName tries second.
        /// </summary>
        private string GetApplicationLockFileName()
        {
            string lockFileName = string.Empty;

            switch (ApplicationType)
            {
                case LockAdaptor.ApplicationType.School:
                {
                    lockFileName = "LockSchool.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.Club:
                {
                    lockFileName = "LockClub.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.Parkometer:
                {
                    lockFileName = "LockWinService.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.ParkometerModule:
                {
                    lockFileName = "LockParkometer.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.WKN4:
                {
                    lockFileName = "LockWebKart.DLL";
                    break;
                }
                // Both Wku types read the same file.
                case LockAdaptor.ApplicationType.Wku4: case LockAdaptor.ApplicationType.WkuWithLoginWindow:
                {
                    lockFileName = "LockWinKartNew.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.WknCamera:
                {
                    lockFileName = "LockCamera.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.Sepad:
                {
                    lockFileName = "LockBioka.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.WknRestaurant:
                {
                    lockFileName = "LockRestaurant.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.Parking:
                {
                    lockFileName = "LockParking.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.Kiosk:
                {
                    lockFileName = "LockKiosk.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.PublicSystems:
                {
                    lockFileName = "LockPublicSystems.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.Fms:
                {
                    lockFileName = "LockFaceManagement.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.Jalrenex:
                {
                    lockFileName = "LockJalrenex.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.Mifare:
                {
                    lockFileName = "LockMifare.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.OfflinePose:
                {
                    lockFileName = "LockOfflinePose.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.SmsService:
                {
                    lockFileName = "LockSmsService.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.AccessControl:
                {
                    lockFileName = "LockAccessControl.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.ParkometerService:
                {
                    lockFileName = "LockParkometerService.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.GuardSystem:
                {
                    lockFileName = "LockGuardSystem.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.EtsEmployeeWithLogin:
                case LockAdaptor.ApplicationType.EtsEmployeeWithLoginOffLine:
                case LockAdaptor.ApplicationType.EtsEmployeeWithLoginOnLine:
                {
                    lockFileName = "LockETSEmployee.DLL";
                    break;
                }
                case LockAdaptor.ApplicationType.EtsTimeAttendanceWithLogin :
                case LockAdaptor.ApplicationType.EtsTimeAttendanceWithLoginOffLine :
                case LockAdaptor.ApplicationType.EtsTimeAttendanceWithLoginOnLine :
                {
                    lockFileName = "LockETSTimeAttendance.DLL";
                    break;
                }
                default:
                    lockFileName = "Lock.DLL";
                    break;
               
            }

            return lockFileName;
        }

        /// <summary>
        /// Makes a folder path end with a backslash so a file name can be appended. Example:
        /// "D:\App" becomes "D:\App\", "D:\App\" stays as it is, and a blank or whitespace-only
        /// value becomes an empty string, so the caller then checks a bare file name against the
        /// current directory.
        /// </summary>
        private string ExistSlash(string instance)
        {
            if (instance.Trim().Equals(string.Empty)) return string.Empty;

            // Looks only at the last character; a trailing forward slash does not count and gets a
            // backslash added after it.
            return (instance.Substring(instance.Length - 1, 1).Equals("\\")) ? instance : string.Format("{0}\\", instance);
        }

        /// <summary>
        /// Returns the checker's status, reusing the stored one for 30 minutes after an Ok result.
        /// Only Ok refreshes the timestamp, so failing statuses are stored but re-checked on every
        /// call once the window has passed. Any exception, including one from a null checker, is
        /// logged and reported as ReadError without changing the stored status.
        /// </summary>
        public LockStatus VerifyLock(string releaseDate)
        {
            try
            {
              
                // Example: an Ok check at 10:00 makes every call until 10:30 return the stored Ok
                // without contacting the checker; the first call ever compares against
                // DateTime.MinValue and always checks.
                if (((DateTime.Now) - _lastVerifyLockTime).TotalMinutes < 30)
                    return _lockStatus;
                

                // releaseDate is passed through unchanged; what it means is up to the ILock
                // implementation.
                var status = _lock.VerifyLock(releaseDate);

                object obj = new object();

                lock (obj)
                {
                    _lockStatus = status;

                    // Example: Ok at 10:00, then a call at 10:40 returns a failing status; it is
                    // stored, the timestamp stays at 10:00, so the call at 10:41 checks again
                    // rather than reusing the failure.
                    if (_lockStatus == LockStatus.Ok)
                        _lastVerifyLockTime = DateTime.Now;
                }

                obj = null;
                GC.Collect();

                // Same value as status, read from the field after the assignment.
                return _lockStatus;
            }
            catch (Exception ex)
            {
                LogProvider.Log(string.Format("VerifyLock Error \r\n {0}", ex), LogLevel.Error);

                // Returned directly; _lockStatus keeps the previous result.
                return LockStatus.ReadError;
            }
        }
            
        /// <summary>
        /// Verifies first, then picks which adaptor's LockData to hand out. For LicenseCheck locks
        /// the license adaptor supplies data on Ok, LicenseExpirydate, OutOfSupportDate and
        /// ValidAmani, the main adaptor supplies it on ValidTrial, and every other status returns
        /// with empty data. For all other lock types the main adaptor's data is returned whatever
        /// the status, so callers must check the returned status themselves.
        /// </summary>
        public LockStatus GetLockData(out string data, string releaseDate)
        {
            // Set first so every early return leaves the out value empty rather than unassigned.
            data = string.Empty;

            LockStatus checkLockStatus = VerifyLock(releaseDate);

            // Example: a LicenseCheck lock reporting OutOfSupportDate still gets the license
            // adaptor's data together with that status.
            if (_adaptor.LockType == LockType.LicenseCheck && (checkLockStatus == LockStatus.LicenseExpirydate || checkLockStatus == LockStatus.Ok || checkLockStatus == LockStatus.OutOfSupportDate || checkLockStatus == LockStatus.ValidAmani))
            {
                 try
                {
                    // Reading LockData from a null license adaptor throws and is reported as
                    // ReadError by the catch below.
                    data = _adaptorForLicense.LockData;

                    return checkLockStatus;
                }
                catch (Exception ex)
                {
                    LogProvider.Log(string.Format("GetLicenseLockData Error \r\n {0}", ex), LogLevel.Error);

                    return LockStatus.ReadError;
                }



            }
            else if (checkLockStatus != LockStatus.Ok && (_adaptor.LockType == LockType.LicenseCheck && checkLockStatus != LockStatus.ValidTrial))
                return checkLockStatus;


            // Reached by every non-LicenseCheck lock and, for LicenseCheck, only when the status
            // is ValidTrial. Example: a Tiny lock reporting a failure still reaches here and
            // returns the main adaptor's data along with that failing status.
            try
            {
                data = _adaptor.LockData;

                return checkLockStatus;
            }
            catch (Exception ex)
            {
                LogProvider.Log(string.Format("GetLockData Error \r\n {0}", ex), LogLevel.Error);

                // Also covers a null _adaptor, for example for Kiosk.
                return LockStatus.ReadError;
            }
        }

        /// <summary>
        /// Prefers the license adaptor's limit when that adaptor exists and reports a non-zero
        /// value, otherwise uses the main adaptor's. Example: license 0 and main 3 gives 3; license
        /// 5 and main 3 gives 5. An exception, such as from a null main adaptor, is logged and
        /// gives 0.
        /// </summary>
        public int MaxApplicationInstanceCount
        {
            get
            {
                try
                {
                    if(_adaptorForLicense != null && _adaptorForLicense.MaxApplicationInstanceCount != 0)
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
        /// Same choice as MaxApplicationInstanceCount for the ETS employee service-instance limit:
        /// a non-zero license value wins, else the main adaptor's value, and any exception gives 0.
        /// </summary>
        public int MaxETSServiceInstanceCount_Employee
        {
            get
            {
                try
                {
                    if (_adaptorForLicense != null && _adaptorForLicense.MaxETSServiceInstanceCount_Employee != 0)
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
        /// Same choice for the ETS time-attendance service-instance limit; a zero license value
        /// falls through to the main adaptor.
        /// </summary>
        public int MaxETSServiceInstanceCount_TimeAttendance
        {
            get
            {
                try
                {
                    if (_adaptorForLicense != null && _adaptorForLicense.MaxETSServiceInstanceCount_TimeAttendance != 0)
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
        /// Each of these license queries builds a fresh LicenseData with a trial time of 0 and asks
        /// it directly, so results are computed per call and do not depend on the adaptors built in
        /// the constructor.
        /// </summary>
        public int GetPackageDaysRemain()
        {
            var licenseData = new LicenseData(ApplicationType, LogProvider, 0);

            return licenseData.GetPackageDaysRemain();
        }

        /// <summary>
        /// Uses a new LicenseData on every call, like the other license queries.
        /// </summary>
        public int GetTAMobileVersionRemainDays()
        {
            var licenseData = new LicenseData(ApplicationType, LogProvider, 0);

            return licenseData.GetTimeAttendanceMobileVersionRemainDays(); 
        }


        /// <summary>
        /// Returns the main adaptor as built, which is null for Kiosk and whenever preparation
        /// stopped before it was assigned.
        /// </summary>
        public LockAdaptor.LockAdaptor GetLockAdaptor()
        {
            return _adaptor;
        }

        /// <summary>
        /// Reads the version type from a new LicenseData, independent of _adaptorForLicense.
        /// </summary>
        public LockAdaptor.VersionType GetLicenseVersionType()
        {
            var licenseData = new LicenseData(ApplicationType, LogProvider, 0);

            return licenseData.GetLicenseVersionType();
        }

        /// <summary>
        /// Reads the lock type from a new LicenseData, which can differ from _adaptor.LockType.
        /// </summary>
        public LockAdaptor.LockType GetLicenseLockType()
        {

            var licenseData = new LicenseData(ApplicationType, LogProvider, 0);

            return licenseData.GetLicenseLockType();
        }
        
        /// <summary>
        /// Reads the yearly usage permission from a new LicenseData.
        /// </summary>
        public bool GetLicenseYearlyUsagePermission()
        {

            var licenseData = new LicenseData(ApplicationType, LogProvider, 0);

            return licenseData.GetLicenseYearlyUsagePermission();
        }

        /// <summary>
        /// Reads the mobile-version flag from a new LicenseData.
        /// </summary>
        public bool HasTAMobileVersion()
        {
            var licenseData = new LicenseData(ApplicationType, LogProvider, 0);

            return licenseData.HasTAMobileVersion();
        }

        /// <summary>
        /// Returns the main adaptor's customer name unless it equals a fixed Persian name, then the
        /// license adaptor's under the same test, and otherwise an empty string.
        /// </summary>
        public string GetCustomerName()
        {
            // Arabic yeh (U+064A) is replaced with Persian yeh (U+06CC) before comparing, so both
            // spellings of the fixed name are treated as the same value; the name returned keeps
            // its original spelling.
            if (_adaptor != null && !_adaptor.CustomerName.Replace("ي","ی").Equals("نسخه پایه"))
                return _adaptor.CustomerName;
            else if (_adaptorForLicense != null && !_adaptorForLicense.CustomerName.Replace("ي", "ی").Equals("نسخه پایه"))
                return _adaptorForLicense.CustomerName;

            // Reached when both adaptors are null or both hold the fixed name.
            return string.Empty;
        }

       

        
    }


      

}
