/*
 * Collects process-wide helpers for device clock records and personnel cards in one static partial
 * class. It holds shared settings and lock objects, localized message lookups, network checks,
 * solar and Gregorian date formatting, image and byte compression, and SQL Server setup scripts.
 * Most state lives in static properties and fields, so every caller in the process reads and
 * writes the same values. Record pictures flow through CompressImage, which resizes large pictures
 * and rewrites the record's own stream in place. The database builders take an SqlCommand, close
 * and reopen its connection, then drop and recreate stored procedures whose dynamic SQL reads a
 * per-year database named from the current database plus part of a solar date string.
 */
using BrirariaClocks;
using BRIRARIA.DataAccessLayer.Hardware;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PelriLio;
using System.Globalization;
using System.Threading;

namespace BRIRARIA.Utils
{
    using ClockRecord = BrirariaClocks.ClockRecord;

    public partial class Common
    {
        public const string Encryptpass = "BRIRARIA.HardwareManager";

        #region inner structures
        /// <summary>
        /// Holds four channel flags and timeouts that ParsG4Items fills; a channel absent from the
        /// parsed text keeps the struct defaults of false and timeout 0.
        /// </summary>
        public struct G4ItemsStruct
        {
            public bool G4Device_ChannelOne;
            public int G4DeviceOne_Timeout;
            public bool G4Device_ChannelTwo;
            public int G4DeviceTwo_Timeout;
            public bool G4Device_ChannelThree;
            public int G4DeviceThree_Timeout;
            public bool G4Device_ChannelFour;
            public int G4DeviceFour_Timeout;
        }

        /// <summary>
        /// Data holder for one employee's allowed interval, key number and state; instances are
        /// kept in the shared EtsValidPersonListTemp list.
        /// </summary>
        public class ValidEmployeeRange
        {
            public DateTime BeginInterval { get; set; }
            public DateTime Date { get; set; }
            public string EmployeeCode { get; set; }
            public string EmployeeId { get; set; }
            public DateTime EndInterval { get; set; }
            public long KeyNumber { get; set; }
            public string State { get; set; }
        }
        #endregion       

        #region BRIRARIA LocalHost Account

        /// <summary>
        /// Process-wide credentials for the local account; being static, each setter replaces the
        /// value seen by every caller.
        /// </summary>
        public static string EtsLocalUserName { get; set; }
        public static string EtsLocalPassword { get; set; }
        /// <summary>
        /// Starts false, so nothing asks to keep the local user name and password until a caller
        /// turns it on.
        /// </summary>
        public static bool SaveEtsLocalUserPassword { get; set; } = false;

        #endregion
        #region PlaySound

        /// <summary>
        /// Binds the winmm PlaySound export with Unicode strings; SetLastError lets a caller read
        /// the Win32 error of a false return through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("winmm.DLL", EntryPoint = "PlaySound", CharSet = CharSet.Unicode, SetLastError = true, ThrowOnUnmappableChar = true)]
        private static extern bool PlaySound(string szSound, IntPtr hMod, PlaySoundFlags flags);

        /// <summary>
        /// Bit flags combined with OR for PlaySound; SND_SYNC is zero, so it is the mode in effect
        /// whenever the ASYNC bit is not set.
        /// </summary>
        [Flags]
        enum PlaySoundFlags : int
        {
            SND_SYNC = 0x0000,
            SND_ASYNC = 0x0001,
            SND_NODEFAULT = 0x0002,
            SND_LOOP = 0x0008,
            SND_NOSTOP = 0x0010,
            SND_NOWAIT = 0x00002000,
            SND_FILENAME = 0x00020000,
            SND_RESOURCE = 0x00040004
        }
        #endregion
        #region EtsValidPerson

        /// <summary>
        /// Backing field for EtsValidPersonListTemp; stays null until the first read creates an
        /// empty list.
        /// </summary>
        private static List<ValidEmployeeRange> _etsValidPersonList = null;

        /// <summary>
        /// Counts decimal digits by dividing by ten until zero, e.g. 40710 goes 4071, 407, 40, 4, 0
        /// for 5 digits. Zero is special-cased to 1 because the loop would not run; negatives count
        /// without the sign through Math.Abs, and long.MinValue makes Math.Abs throw
        /// OverflowException.
        /// </summary>
        private static int CountDigits(long number)
        {
            if (number == 0) return 1;
            var digits = 0;
            var num = Math.Abs(number);
            while (num > 0)
            {
                num /= 10;
                digits++;
            }
            return digits;
        }
        /// <summary>
        /// Turns the range bounds into digit lengths, not values: "100" and "99999" give baseNumber
        /// 3 and maxNumber 5. Convert.ToInt64 throws FormatException on non-numeric text, and a
        /// null string converts to 0, which counts as one digit.
        /// </summary>
        public static void ParseValidRangeClientele(string minValue, string maxValue, out int baseNumber, out int maxNumber)
        {
            maxNumber = CountDigits(Convert.ToInt64(maxValue));
            baseNumber = CountDigits(Convert.ToInt64(minValue));
        }
        /// <summary>
        /// Lazily created shared list; the getter takes no lock of its own, and
        /// EtsValidPersonListLock is the shared object available for guarding access to the list
        /// contents.
        /// </summary>
        public static List<ValidEmployeeRange> EtsValidPersonListTemp
        {
            get
            {
                if (_etsValidPersonList == null)
                {
                    _etsValidPersonList = new List<ValidEmployeeRange>();
                }

                return Common._etsValidPersonList;
            }
            // Assigning null is allowed; the next read then creates a fresh empty list instead of
            // returning null.
            set { Common._etsValidPersonList = value; }
        }
        public static bool IsValidPersonMethodType { get; set; } = false;
        public static int EtsValidPerson_Method { get; set; } = 0;
        public static int EtsValidPerson_Telorance_Min { get; set; } = 30;
        public static int EtsValidPerson_UpdateListInterval_Min { get; set; } = 30;
        public static object EtsValidPersonListLock { get; set; } = new object();

        #endregion
        public static bool HasChargonOutput { get; set; }
        public static bool HasClienteleFeature { get; set; }

        /// <summary>
        /// Serializes image compression so only one CompressImage(ref) call rewrites a record
        /// stream at a time.
        /// </summary>
        private static object _getImageLock = new object();
        /// <summary>
        /// Shrinks the picture held by a clock record and writes the smaller bytes back into the
        /// record's existing stream rather than assigning a new one. A null record or null
        /// ImageData returns at once, and any exception from decoding or writing is swallowed,
        /// leaving the record as it was at that point.
        /// </summary>
        public static void CompressImage(ref ClockRecord crec)
        {
            if (crec == null || crec.ImageData == null)
            {
                return;
            }
            try
            {
                lock (_getImageLock)
                {
                    // ToArray copies the whole stream regardless of its Position, so a stream left
                    // at its end still yields every byte; pictures of 9000 bytes or fewer come
                    // back unchanged and are rewritten as they were.
                    var compressImage = CompressImage(crec.ImageData.ToArray());
                    if (compressImage != null)
                    {
                        // The new stream is left positioned at its end, but WriteTo below copies
                        // its entire buffer, so that position does not matter.
                        MemoryStream ms = ByteArrayToMemoryStream(compressImage);
                        if (ms != null)
                        {
                            // Overwrites from the start, then truncates: a 50,000-byte picture
                            // compressed to 8,000 bytes has its first 8,000 bytes replaced, and
                            // SetLength drops the remaining 42,000 so no old tail survives.
                            crec.ImageData.Position = 0L;
                            ms.WriteTo(crec.ImageData);
                            crec.ImageData.SetLength(ms.Length);
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Reports whether an HTTPS GET to a fixed host answers 200 OK within 5 seconds.
        /// GetResponse throws WebException on timeouts, name resolution failures and error status
        /// codes, which lands in the catch, is logged and gives false; any other success status
        /// also yields false.
        /// </summary>
        public static bool HasConnectionToWeb()
        {
            try
            {
                // Set the System.Net.ServicePointManager.SecurityProtocol property 
                // to accept TLS 1.0, 1.1, and 1.2 connections.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                                                          SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                // The protocol setting above is a process-wide static, so it also applies to every
                // later request made through ServicePointManager in this process.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://message.clockvendor.example");
                request.Timeout = 5000; // Timeout after 5 seconds
                // Disposing the response releases its connection; the status is read before that
                // happens.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (Exception e)
            {
                // Log writes nothing unless its log file already exists, so failures here are
                // usually silent.
                Log($"HasConnectionToWeb: {e.Message}", "");
                return false;
            }
        }
        /// <summary>
        /// Removes every occurrence of each listed string anywhere in str, not just at the ends, in
        /// list order: "\"C:\\Svc\\app.exe\" -run" with a list holding one double quote becomes
        /// C:\Svc\app.exe -run. Null or empty input returns an empty string before the list is
        /// touched; a null list with non-empty input throws.
        /// </summary>
        public static string TrimAll(string str, List<string> charToTrim, bool toUpperResult = false)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            charToTrim.ForEach(chr =>
            {
                str = str.Replace(chr, string.Empty);
            });

            // Upper-casing uses the current culture and happens after all removals.
            return toUpperResult ? str.ToUpper() : str;
        }

        #region ReadfromExcelFile        
        public static string ReadfromExcelFile_ImagePath { get; set; }
        public static string ReadfromExcelFile_ExcelFullName { get; set; }
        public static string ReadfromExcelFile_ExcelSheetName { get; set; }
        public static bool ReadfromExcelFile_ContinueAutomatically { get; set; }
        #endregion
        #region Database
        public static string DatabaseName => "EOSDB";

        #endregion
        #region IP & MAC
        /// <summary>
        /// Held as object; callers must cast it back to the concrete form type to use it.
        /// </summary>
        public static object FrmService { get; set; }
        public static object _navySetDateTimeLock = null;
        /// <summary>
        /// Creates its lock object on first read and returns that same instance afterwards.
        /// </summary>
        public static object NavySetDateTimeLock
        {
            get
            {
                if (_navySetDateTimeLock == null)
                {
                    _navySetDateTimeLock = new object();
                }
                return _navySetDateTimeLock;
            }
        }
        /// <summary>
        /// Shared lock objects created at type initialization; any code locking the same field is
        /// serialized with every other user of it in the process.
        /// </summary>
        public static object EClockConnectionLock = new object();
        public static object DateTimeLock = new object();
        public static object PrepareRecordForThreadEClockWebSocket = new object();
        public static object IsEmptyLock = new object();
        public static object GetRecordLock = new object();
        public static object NextRecordLock = new object();
        public static object _lastCRecordLock = new object();
        #endregion
        #region GetLocalIpAdress
        /// <summary>
        /// Resolves the host's own name through DNS and returns the first IPv4 address in the
        /// returned order; when there is none, or resolution throws (logged), the result is an
        /// empty string.
        /// </summary>
        public static string GetLocalIPAddress1()
        {
            try
            {
                IPAddress[] allIpAdress = Dns.GetHostAddresses(Dns.GetHostName());
                foreach (IPAddress ip in allIpAdress)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return ip.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                Common.Log("An error occurred: " + e.Message, "GetLocalIPAddress()");
            }

            return string.Empty;
        }

        /// <summary>
        /// Picks an address from the network adapters instead of DNS: the first adapter that is up,
        /// not loopback and not a tunnel, and within it the first IPv4 unicast address. Adapter
        /// order comes from the OS, so with several active adapters the result is whichever is
        /// listed first. Errors are logged and give an empty string.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            try
            {
                // Get all network interfaces
                NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();

                // Iterate over the network interfaces to find the active one
                foreach (var networkInterface in networkInterfaces)
                {
                    // Check if the network interface is up and running
                    if (networkInterface.OperationalStatus == OperationalStatus.Up &&
                        networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                        networkInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                    {
                        // Get the IP properties of the network interface
                        IPInterfaceProperties ipProperties = networkInterface.GetIPProperties();

                        // Iterate over the IP addresses to find the IPv4 address
                        foreach (var ipAddress in ipProperties.UnicastAddresses)
                        {
                            // Skips IPv6 entries so only dotted IPv4 text is returned.
                            if (ipAddress.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                return ipAddress.Address.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Common.Log("An error occurred: " + e.Message, "GetLocalIPAddress()");
            }

            return string.Empty;
        }
        /// <summary>
        /// Tells whether the text equals the loopback address or one of this host's IPv4 addresses
        /// by exact string match, so "localhost", padded text or IPv6 forms return false. DNS
        /// errors are not caught and reach the caller.
        /// </summary>
        public static bool IsLocalIPAddress(string currentIp)
        {
            if (currentIp == "127.0.0.1") return true;

            var host = Dns.GetHostEntry(Dns.GetHostName());
            if (host == null) return false;

            foreach (var ip in host.AddressList.Where(adr => adr.AddressFamily == AddressFamily.InterNetwork))
            {
                if (ip.ToString() == currentIp)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
        #region Language
        /// <summary>
        /// Also decides the right-to-left layout and label position in InputBox.
        /// </summary>
        public static bool IsPersianLanguage { get; set; }
        public static bool SendToWebServiceSettingVisibile { get; set; }
        #endregion
        #region Message
        /// <summary>
        /// Each Message_ property reads the resource string on every access, so the text follows
        /// whatever culture the resource class uses at that moment.
        /// </summary>
        public static string Message_DontSupportClockList => DaldeTixResource.NotSupportValidList;
        public static string Message_DontSupportBlackList => DaldeTixResource.NotSupportBlackList;
        public static string Message_SendingCard => DaldeTixResource.SendingCard;
        public static string StartUpdateHardwareMessage => DaldeTixResource.StartUpdateHardwareMessage;
        public static string EndUpdateHardwareMessageSuccess => DaldeTixResource.EndUpdateHardwareMessageSuccess;
        public static string EndUpdateHardwareMessageFailed => DaldeTixResource.EndUpdateHardwareMessageFailed;
        public static string Message_ErrorSendingCardToClock => DaldeTixResource.ErrorSendingCardToClock;
        public static string Message_ErrorSendingCardToClockForCard => DaldeTixResource.ErrorSendingCardToClockForCard;
        public static string Message_SendingCardSuccessfully => DaldeTixResource.SendingCardSuccessfully;
        /// <summary>
        /// Write-only: the culture is applied only while the resource culture is still null, so the
        /// first non-null assignment wins and later ones are ignored.
        /// </summary>
        public static System.Globalization.CultureInfo Message_SetCulture
        {
            set
            {
                if (DaldeTixResource.Culture == null)
                    DaldeTixResource.Culture = value;
            }
        }

        public int MyProperty { get; set; }
        public static string Message_SaveRecordErrorOnETS => DaldeTixResource.SaveRecordError_ETS;
        public static string Message_SaveRecordErrorOnChargonWebApi => DaldeTixResource.SaveRecordError_ChargonWebApi;
        public static string Message_SaveRecordErrorOnWinkart => DaldeTixResource.SaveRecordError_Winkart;
        public static string Message_SaveRecordErrorOnDbExport => DaldeTixResource.SaveRecordError_DbExport;
        public static string Message_SaveRecordErrorOnWebservice => DaldeTixResource.SaveRecordError_WebService;
        public static string Message_IOForbidenOnWebService => DaldeTixResource.IOForbiden_WebService;
        public static string Message_ResetSetupPasswordSuccessfully => DaldeTixResource.ResetSetupPasswordSuccessfully;
        public static string Message_SetDaylightSavingStatusSuccessfully => DaldeTixResource.SetDaylightSavingStatusSuccessfully;
        public static string Message_SetDumpingRangeAgainSuccessfully => DaldeTixResource.SetDumpingRangeAgainToDeviceSuccessfully;
        public static string Message_SetDumpingRangeAgainFailed => DaldeTixResource.SetDumpingRangeAgainToDeviceFailed;
        public static string Message_CreatedBatchCards => DaldeTixResource.CreatedBatchCards_Succeed;
        public static string Message_CreatedBatchCardsFailed => DaldeTixResource.CreatedBatchCardsFaild;
        public static string Message_CreatedBatchCardsInsertedToDBSuccessed => DaldeTixResource.CreatedBatchCardsInsertedToDBSucceed;
        public static string Message_DeleteUserFromDeviceFailed => DaldeTixResource.DeleteUserFromDeviceFailed;
        public static string Message_StartToSendCardToApi => DaldeTixResource.StartToSendCardToApi;
        public static string Message_CreatedBatchCardsInsertedToDBFailed => DaldeTixResource.CreatedBatchCardsInsertedToDBFailed;
        public static string Message_CreatedBatchCardsSentToApIFailed => DaldeTixResource.CreatedBatchCardsSentToApIFailed;
        public static string Message_CreatedBatchCardsSentToApISucceed => DaldeTixResource.CreatedBatchCardsSentToApISucceed;
        public static string Message_SetDumpingRangeAgainCanceled => DaldeTixResource.SetDumpingRangeAgainToDeviceCanceled;
        public static string Message_ResetSetupPasswordFailed => DaldeTixResource.ResetSetupPasswordFailed;
        public static string Message_SetDaylightSavingStatusFailed => DaldeTixResource.SetDaylightSavingStatusFailed;
        public static string Message_SetDumpingRangeAgainToDeviceFailed => DaldeTixResource.NotSupportSendCardForClientele;
        public static string DatabaseTableNotPermitToDump => DaldeTixResource.DatabaseTableNotPermitToDump;
        public static string RecordDateTimeIsInvalid => DaldeTixResource.RecordDateTimeIsInvalid;
        public static string DatabaseTableClockCountWarning => DaldeTixResource.DatabaseTableClockCountWarning;
        public static string DatabaseTablePersonCountWarning => DaldeTixResource.DatabaseTablePersonCountWarning;
        public static string Message_NotSupportChangeSetupPassword => DaldeTixResource.NotSupportChangeSetupPassword;
        public static string Message_NotSupportAutoRecovery => DaldeTixResource.NotSupportAutoRecovery;
        public static string Message_NotSupportChangeDaylightSaving => DaldeTixResource.NotSupportChangeDaylightSaving;
        public static string Message_NotSupportDumpingRangeAgain => DaldeTixResource.NotSupportDumpingRangeAgain;
        public static string Message_NotSupportSendCardForClientele => DaldeTixResource.NotSupportSendCardForClientele;
        #endregion

        #region SocketMode
        /// <summary>
        /// Socket-mode identity of the running service, shared process-wide; the defaults mean not
        /// yet set: port 0, no version, id 0, empty IP.
        /// </summary>
        public static int ServicePort { get; set; } = 0;
        public static Version ServiceVersion { get; set; } = null;
        public static int ServiceId { get; set; } = 0;
        public static string ServiceIp { get; set; } = string.Empty;
        #endregion
        #region InOut

        public static bool IsActiveInput { get; set; }
        public static bool IsActiveOutput { get; set; }

        public static int SendMaxDelay_Min { get; set; }

        public static string TitleInput { get; set; }

        public static string TitleOutput { get; set; }
        #endregion

        #region ChekingIP

        /// <summary>
        /// Sends one ICMP echo with a 2000 ms timeout and returns true only for a Success status.
        /// The address is trimmed first; a null address, an unknown host or a ping failure throws
        /// inside the try and gives false.
        /// </summary>
        public static bool ChekingIPPing(string ipAddress)
        {
            PingReply pingResult = null;
            try
            {
                using (var ping = new Ping())
                {
                    if (ping != null)
                    {
                        pingResult = ping.Send(ipAddress.Trim(), 2000);
                    }
                    // Compares the status name as text rather than the enum; only IPStatus.Success
                    // renders as SUCCESS once upper-cased.
                    return ((pingResult != null) && (pingResult.Status.ToString().ToUpper().Equals("SUCCESS")));
                }
            }
            catch (Exception e)
            {
                var msg = e.Message;
            }
            return false;
        }
        #endregion

        #region DateTime

        /// <summary>
        /// Round-trips through text to drop sub-second parts: 10:20:30.789 on 5 March 2024 becomes
        /// "2024-03-05 10:20:30" and is parsed back as 10:20:30. Convert.ToDateTime parses with the
        /// current culture, and the result carries no time zone kind.
        /// </summary>
        public static DateTime FormatDateTimeByCulture(DateTime datetime)
        {
            return Convert.ToDateTime(datetime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
        }
        #endregion

        #region Windows Service
        /// <summary>
        /// Looks up a Windows service through WMI and returns its command line from PathName with
        /// all double quotes removed; arguments after the path stay in the string. On failure the
        /// result is empty and errMessage holds the service name and the exception text.
        /// </summary>
        public static string GetWindowsService(string ServiceName, out string errMessage)
        {
            string query;
            string result = string.Empty;
            errMessage = string.Empty;
            try
            {
                // Builds the WMI object path from the given name; Get throws when no service of
                // that name exists, which ends in the catch.
                query = "Win32_Service.Name='" + ServiceName + "'";
                using (ManagementObject service = new ManagementObject(query))
                {
                    service.Get();
                    // A null PathName value makes ToString throw, which is also reported through
                    // errMessage.
                    result = TrimAll(service["PathName"].ToString(), new List<string> { "\"" });
                }
            }
            catch (Exception lEx)
            {
                errMessage = ServiceName + " windows service , " + lEx.Message;
            }
            return result;
        }
        #endregion
        #region NumericChars
        /// <summary>
        /// Keeps only digits and parses them as one number: "AB-12c34" becomes 1234. With no
        /// digits, or more digits than fit in a long, TryParse fails and 0 is returned; a null
        /// input makes Regex.Replace throw.
        /// </summary>
        public static long GetNumericChars(string inputString)
        {
            long result = 0;
            long.TryParse(Regex.Replace(inputString, @"[^\d]", string.Empty), out result);
            return result;
        }
        #endregion

        #region FileCompress
        /// <summary>
        /// GZip-compresses a file into a sibling file named after it with today's date, e.g.
        /// C:\Logs\app.log on 5 March 2024 gives C:\Logs\app_20240305.zip, replacing any file of
        /// that name. Hidden files and files already ending in .zip are left alone but still return
        /// true; only an exception returns false.
        /// </summary>
        public static bool FileCompress(string fileFullName)
        {
            try
            {
                FileInfo fileToCompress = new FileInfo(fileFullName);
                string zipFileFullPath = string.Format("{0}\\{1}_{2}{3}",
                        Path.GetDirectoryName(fileToCompress.FullName),
                        Path.GetFileNameWithoutExtension(fileToCompress.FullName),
                        DateTime.Now.Date.ToString("yyyyMMdd"),
                        ".zip");

                // The source is opened for reading before the checks, so a missing or locked file
                // throws and gives false even when it would have been skipped.
                using (FileStream originalFileStream = fileToCompress.OpenRead())
                {
                    // The single & evaluates both tests; both must hold for the file to be
                    // compressed.
                    if ((File.GetAttributes(fileToCompress.FullName) & FileAttributes.Hidden) != FileAttributes.Hidden &
                        fileToCompress.Extension != ".zip")//Exclude Zip file
                    {
                        using (FileStream compressedFileStream = File.Create(zipFileFullPath))
                        {
                            using (GZipStream compressionStream = new GZipStream(compressedFileStream,
                               CompressionMode.Compress))
                            {
                                originalFileStream.CopyTo(compressionStream);
                            }

                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion

        #region PersianCalendar
        /// <summary>
        /// One shared PersianCalendar instance serves both formatters below.
        /// </summary>
        private static readonly PersianCalendar _persianCalendar = new PersianCalendar();
        /// <summary>
        /// Formats a date as solar year/month/day with time, e.g. "1403/05/10 - 14:07:09"; with
        /// hasTimeItem false the first 10 characters give "1403/05/10". The input first passes
        /// through FormatDateTimeByCulture, which drops milliseconds.
        /// </summary>
        public static string GetShamsiDate(DateTime curDateTime, bool hasTimeItem = true)
        {
            curDateTime = FormatDateTimeByCulture(curDateTime);
            var ret = string.Format("{0:0000}/{1:00}/{2:00} - {3:00}:{4:00}:{5:00}",
                _persianCalendar.GetYear(curDateTime),
                _persianCalendar.GetMonth(curDateTime),
                _persianCalendar.GetDayOfMonth(curDateTime),
                _persianCalendar.GetHour(curDateTime),
                _persianCalendar.GetMinute(curDateTime),
                _persianCalendar.GetSecond(curDateTime));

            return hasTimeItem ? ret : ret.Substring(0, 10);
        }


        /// <summary>
        /// Same calendar fields with dashes and no seconds: "1403-05-10 14:07", or "1403-05-10"
        /// when hasTimeItem is false.
        /// </summary>
        public static string GetShamsiDateShort(DateTime curDateTime, bool hasTimeItem = true)
        {
            curDateTime = FormatDateTimeByCulture(curDateTime);

            return hasTimeItem
                ? string.Format("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}",
                    _persianCalendar.GetYear(curDateTime),
                    _persianCalendar.GetMonth(curDateTime),
                    _persianCalendar.GetDayOfMonth(curDateTime),
                    _persianCalendar.GetHour(curDateTime),
                    _persianCalendar.GetMinute(curDateTime))
                    : string.Format("{0:0000}-{1:00}-{2:00}",
                    _persianCalendar.GetYear(curDateTime),
                    _persianCalendar.GetMonth(curDateTime),
                    _persianCalendar.GetDayOfMonth(curDateTime));
        }
        #endregion

        #region GregorianCalendar
        /// <summary>
        /// Shared GregorianCalendar used by NowFormatedGregorian.
        /// </summary>
        private static readonly GregorianCalendar _gregorian = new GregorianCalendar();
        /// <summary>
        /// Formats the given value, not the current time, as yyyy/MM/dd with an optional HH:mm:ss,
        /// using the invariant culture so digits and separators do not follow the machine locale:
        /// 2024-03-05 09:04:07 gives "2024/03/05 09:04:07".
        /// </summary>
        public static string NowFormatedGregorian(DateTime dateTime, bool hasTime = false)
        {
            var year = 0;
            var month = 0;
            var day = 0;
            var hour = 0;
            var minute = 0;
            var second = 0;
            try
            {
                year = _gregorian.GetYear(dateTime);
                month = _gregorian.GetMonth(dateTime);
                day = _gregorian.GetDayOfMonth(dateTime);
                hour = _gregorian.GetHour(dateTime);
                minute = _gregorian.GetMinute(dateTime);
                second = _gregorian.GetSecond(dateTime);

                return hasTime
                    ? string.Format(CultureInfo.InvariantCulture, "{0:0000}/{1:00}/{2:00} {3:00}:{4:00}:{5:00}",
                            year, month, day, hour, minute, second)
                    : string.Format(CultureInfo.InvariantCulture, "{0:0000}/{1:00}/{2:00}",
                            year, month, day);
            }
            catch (Exception ex)
            {
                // The fields are declared outside the try so the rethrown message shows how far
                // extraction got; the original exception survives only as its message text.
                throw new Exception($"NowFormatedGregorian(dateTime, hasTime) -> dateTime :  {dateTime} - Date : {year}/{month}/{day} {hour}:{minute}:{second} - error : {ex.Message}");
            }
        }
        #endregion
        #region InputDateTime
        /// <summary>
        /// Parses text by trying fixed invariant formats first, then the current culture's general
        /// parsing; null, empty or whitespace input and text that neither step accepts return null.
        /// </summary>
        public static DateTime? ParseDateTime(string input)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(input))
                {
                    return null;
                }
                // Order decides ambiguous input: "03/04/2024" matches MM/dd/yyyy first and means
                // March 4, while "13/04/2024" fails the month-first formats and matches dd/MM/yyyy
                // as April 13.
                var formats = new[]
                        {
                "MM/dd/yyyy HH:mm:ss",
                "MM/dd/yyyy",
                "yyyy/MM/dd HH:mm:ss",
                "yyyy/MM/dd",
                "dd/MM/yyyy HH:mm:ss",
                "dd/MM/yyyy"
            };
                DateTime dt;

                try
                {
                    // Each pattern is tried in the order listed; with DateTimeStyles.None, leading
                    // or trailing spaces make every exact pattern fail and send the text on to the
                    // fallback.
                    if (DateTime.TryParseExact(input, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                    {
                        return dt;
                    }
                }
                catch (Exception)
                {
                    throw new Exception("A_TryParseExact : input : " + input + " - ");
                }

                try
                {
                    // Fallback for text the fixed formats reject, such as dashed dates; its
                    // meaning then depends on the current culture of the machine.
                    if (DateTime.TryParse(input, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt))
                    {
                        return dt;
                    }
                }
                catch (Exception)
                {
                    throw new Exception("A_TryParseExact : input : " + input);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("ParseDateTime : input : " + input + " - error : " + ex.Message);
            }
            // Reached only when both parse attempts return false.
            return null;
        }
    #endregion
        #region Inputbox
        /// <summary>
        /// Shows a modal prompt and returns how it was closed, writing the trimmed text back into
        /// value whether the user pressed OK or Cancel. The text box starts with the incoming
        /// value, accepts at most 6 characters and, through textBox_KeyPress, only digits, '.' and
        /// backspace; Enter and Esc map to OK and Cancel through AcceptButton and CancelButton.
        /// </summary>
        public static DialogResult InputBox(string title, string promptText, ref string value)
        {
            const int space = 72;
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Font = new Font("Tahoma", 8f);
            form.RightToLeft = IsPersianLanguage ? RightToLeft.Yes : RightToLeft.No;
            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            textBox.MaxLength = 6;

            buttonOk.Text = DaldeTixResource.OK;
            buttonCancel.Text = DaldeTixResource.Cancel;
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;
            textBox.KeyPress += textBox_KeyPress;

            // space is 72, so the label sits at x 81 in right-to-left mode and x 9 otherwise, the
            // text box is 144 wide, Cancel is placed at x 0 and OK at x 81.
            label.SetBounds(IsPersianLanguage ? space + 9 : 9, 15, space + 72, 13);
            textBox.SetBounds(12, 36, space + 72, 20);
            buttonCancel.SetBounds((space) - 72, 72, 75, 23);
            buttonOk.SetBounds((space) + 9, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            // Initial width is 168; once the controls are added it is reset to the wider of 72 and
            // the auto-sized label's right edge plus 10.
            form.ClientSize = new Size(space + 96, 107);
            form.Controls.AddRange(new System.Windows.Forms.Control[] { label, textBox, buttonOk, buttonCancel });
            form.ClientSize = new Size(Math.Max(space, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text.Trim();
            return dialogResult;
        }

        #endregion
        #region RepeatCount
        /// <summary>
        /// Counts exact, case-sensitive matches of one character: "1403/05/10" with '/' gives 2. A
        /// null string throws.
        /// </summary>
        public static int RepeatCount(string str, char ch)
        {
            int result = 0;
            for (int i = 0; i < str.Length; i++)
            {
                if (ch == str[i]) result++;
            }
            return result;
        }
        #endregion

        #region LogMessage
        private static string _lastMessage = string.Empty;
        private static bool _activeLog = false;
        /// <summary>
        /// Appends "In &lt;method&gt; [timestamp] -&gt; &lt;msg&gt;" to MyLog.txt beside the
        /// executable, but only if that file already exists, so logging is switched on by creating
        /// the file. All errors, including I/O failures, are swallowed.
        /// </summary>
        public static void Log(string msg, string methodName)
        {
            try
            {
                // The lock keeps concurrent writers in this process from opening the file at the
                // same time.
                lock (_logLock)
                {
                    var logFullName = string.Concat(Application.StartupPath, "\\MyLog.txt");
                    if (!File.Exists(logFullName))
                    { return; }
                    using (var myStream = new StreamWriter(logFullName, true))
                    {
                        // '/' in a custom format is the culture's date separator, so it can differ
                        // by machine; WriteLine adds its own newline after the explicit \r\n,
                        // leaving a blank line between entries.
                        myStream.WriteLine("In " + methodName + " [" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "] -> " + msg + "\r\n");
                    }
                }
            }
            catch (Exception ex)
            {
                var str = ex.Message;
            }
        }
        /// <summary>
        /// Declared after Log, but static field initializers all run before any static method
        /// executes, so the lock exists when Log first runs.
        /// </summary>
        private static object _logLock = new object();
        #endregion

        #region ProjectRelated

        /// <summary>
        /// Copies the bytes into a new stream and decodes a Bitmap from it without ICM colour
        /// correction (the false argument). A null array throws at its Length; bytes that are not
        /// an image make the Bitmap constructor throw ArgumentException.
        /// </summary>
        public static Bitmap ByteToImage(byte[] blob)
        {
            using (var mStream = new MemoryStream())
            {
                byte[] pData = blob;
                mStream.Write(pData, 0, Convert.ToInt32(pData.Length));
                var bm = new Bitmap(mStream, false);
                mStream.Dispose();
                return bm;
            }
        }

        /// <summary>
        /// Decodes an Image from a stream wrapped around the array; invalid image data throws
        /// ArgumentException.
        /// </summary>
        public static Image ByteArrayToImage(byte[] byteArrayIn)
        {
            using (var ms = new MemoryStream(byteArrayIn))
            {
                Image image = Image.FromStream(ms);
                ms.Dispose();
                return image;
            }
        }

        /// <summary>
        /// Returns a writable copy of the bytes with Position at the end, not at zero; readers must
        /// rewind first, while WriteTo and ToArray ignore the position. A null array throws.
        /// </summary>
        public static MemoryStream ByteArrayToMemoryStream(byte[] inputBytes)
        {
            var memStream = new MemoryStream();
            memStream.Write(inputBytes, 0, inputBytes.Length);
            memStream.Flush();
            return memStream;
        }

        /// <summary>
        /// Leaves small pictures alone and re-encodes large ones: null or empty input gives null,
        /// 9000 bytes or fewer return the same array, and anything larger is decoded, stretched to
        /// width by height (200 by 200 by default, aspect ratio not kept), set to 72 dpi and saved
        /// as JPEG at quality 65.
        /// </summary>
        public static byte[] CompressImage(byte[] inputImage, int width = 200, int height = 200)
        {
            // Resize and reduce quality of image to reduce the size.
            if (inputImage == null || inputImage.Length == 0)
            {
                return null;
            }
            // The threshold compares encoded byte length, not pixel size, so a 9001-byte file of
            // any dimensions is resized.
            if (inputImage.Length <= 9000)
            {
                return inputImage;
            }
            else
            {
                using (var memStream = new MemoryStream(inputImage))
                using (var sourceImage = Image.FromStream(memStream))
                using (Bitmap resizedImage = ResizeImage(sourceImage, width, height))
                {
                    // The resolution only changes stored metadata; the pixel count stays width by
                    // height.
                    resizedImage.SetResolution(72f, 72f);
                    using (var memStreamResult = new MemoryStream())
                    {
                        // GetEncoder below returns null when it finds no JPEG entry.
                        ImageCodecInfo jpgEncoder = GetEncoder(ImageFormat.Jpeg);
                        EncoderParameters myEncoderParameters = new EncoderParameters(1);
                        // Quality runs from 0 to 100; 65 trades detail for a smaller result.
                        myEncoderParameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)65);
                        resizedImage.Save(memStreamResult, jpgEncoder, myEncoderParameters);
                        return memStreamResult.ToArray();
                    }
                }
            }
        }
        /// <summary>
        /// Returns the first installed codec whose FormatID equals the format's Guid, or null when
        /// none matches. It scans GetImageDecoders, and CompressImage uses the result as the
        /// encoder for Save.
        /// </summary>
        private static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();

            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }

        /// <summary>
        /// Produces a 4-byte original-length prefix followed by GZip data, the layout Decompress
        /// reads back. For a 1000-byte input the first four bytes are BitConverter.GetBytes(1000)
        /// in machine byte order (little-endian on x86 and x64) and the rest is the compressed
        /// stream.
        /// </summary>
        public static byte[] Compress(byte[] buffer)
        {
            MemoryStream MemStream = new MemoryStream();
            // leaveOpen true keeps MemStream usable after Close flushes the final GZip block and
            // footer; reading before Close would miss them.
            GZipStream Zipper = new GZipStream(MemStream, CompressionMode.Compress, true);
            Zipper.Write(buffer, 0, buffer.Length);
            Zipper.Close();

            // Rewinds before copying out, because writing left the position at the end.
            MemStream.Position = 0;

            byte[] compressed = new byte[MemStream.Length];
            MemStream.Read(compressed, 0, compressed.Length);

            byte[] gzBuffer = new byte[compressed.Length + 4];
            System.Buffer.BlockCopy(compressed, 0, gzBuffer, 4, compressed.Length);
            // The payload went in at offset 4, so writing the length into bytes 0 to 3 afterwards
            // overwrites nothing.
            System.Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, gzBuffer, 0, 4);
            return gzBuffer;
        }
        public static bool IsIpAddressReachable(string ipAddress)
        {
            return true;
        }
        /// <summary>
        /// Reverses Compress: reads the length prefix to size the output, copies the remaining
        /// bytes into a stream, rewinds it and inflates into the buffer. Input must carry the
        /// 4-byte prefix; fewer than 4 bytes makes BitConverter.ToInt32 throw.
        /// </summary>
        public static byte[] Decompress(byte[] gzBuffer)
        {
            MemoryStream ms = new MemoryStream();
            // Reads the length in machine byte order, matching how Compress wrote it.
            int msgLength = BitConverter.ToInt32(gzBuffer, 0);
            ms.Write(gzBuffer, 4, gzBuffer.Length - 4);

            byte[] buffer = new byte[msgLength];

            ms.Position = 0;
            // The stream was rewound first so inflation starts at the first compressed byte.
            GZipStream Zipper = new GZipStream(ms, CompressionMode.Decompress);
            Zipper.Read(buffer, 0, buffer.Length);

            return buffer;
        }
        /// <summary>
        /// Draws the whole source into a new bitmap of exactly width by height, stretching both
        /// axes independently, and copies the source's dpi over. The caller owns and must dispose
        /// the returned bitmap.
        /// </summary>
        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            var destRect = new Rectangle(0, 0, width, height);
            var destImage = new Bitmap(width, height);

            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = Graphics.FromImage(destImage))
            {
                // SourceCopy overwrites destination pixels instead of blending with them; low
                // interpolation favours speed over smoothness.
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.Default;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Default;

                using (var wrapMode = new System.Drawing.Imaging.ImageAttributes())
                {
                    // TileFlipXY makes samples past the image edge come from a mirrored copy, so
                    // scaled borders do not pick up a dark or transparent fringe.
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }
        /// <summary>
        /// Encodes any Image as JPEG bytes, so transparency does not survive.
        /// </summary>
        public static byte[] ImageToByteArray(Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            return ms.ToArray();
        }
        /// <summary>
        /// Treats a string containing "Data Source=" or "Provider" as plain text and returns it
        /// unchanged; anything else goes through Crypto.RijndaelDecrypt with the same key argument
        /// EncryptConnectionString passes, so stored values can be in either form. Both checks are
        /// case-sensitive.
        /// </summary>
        public static string DecryptConnectionString(string connectionString)
        {
            return (connectionString.Contains("Data Source=") || connectionString.Contains("Provider")) ?
                connectionString :
                 Crypto.RijndaelDecrypt(connectionString, "DBExport");
        }
        public static string EncryptConnectionString(string connectionString)
        {
            return Crypto.RijndaelEncrypt(connectionString, "DBExport");
        }
        /// <summary>
        /// Loads &lt;imageFullPath&gt;\&lt;personCode&gt;.jpg, e.g. code 1205 gives 1205.jpg, and
        /// returns it re-encoded as JPEG bytes; a missing file gives null. The using block releases
        /// the file lock that Image.FromFile holds.
        /// </summary>
        public static byte[] GetPersonImageFromFile(string imageFullPath, long personCode)
        {
            var imageFullName = Path.Combine(imageFullPath, string.Format("{0}.jpg", personCode));

            if (File.Exists(imageFullName))
            {
                using (var img = Image.FromFile(imageFullName))
                {
                    return CopyImageToByteArray(img);
                }
            }
            return null;
        }
        /// <summary>
        /// Decides whether today is allowed by a PcCheckActiveDays bit mask: zero or negative
        /// denies, a set bit for today's weekday allows, and otherwise the OfficialHoliday bit
        /// allows only when today's date is in the holiday list. Example: 193 is Saturday 1 +
        /// Friday 64 + OfficialHoliday 128, so a Wednesday that is not a holiday returns false.
        /// </summary>
        public static bool CheckPcCheckActivityPermission(int pcCheckActivationDays)
        {
            if (pcCheckActivationDays <= 0) return false;
            if (TodayPcCheckActivityStatus(pcCheckActivationDays))
            {
                return true;
            }
            {
                //Today Is Not Day Permistion

                //Check for OfficialHoliday
                if ((pcCheckActivationDays & (int)PcCheckActiveDays.OfficialHoliday) ==
                     (int)PcCheckActiveDays.OfficialHoliday)
                {
                    // Holidays are fetched only when the weekday check failed and the holiday bit
                    // is set; a null list means no holiday match.
                    var ofh = BRIRARIA.DataAccessLayer.Hardware.EOSDB.GetOfficialHolidays(false);
                    if (ofh != null)
                    {
                        foreach (var h in ofh)
                        {
                            // Both sides go through DateTimeUtils with the same false argument and
                            // are compared by equality, with today's time dropped by
                            // DateTime.Now.Date.
                            if (DateTimeUtils.GetGregorianDateTime(h.Date, false) ==
                                DateTimeUtils.GetGregorianDateTime(DateTime.Now.Date, false))
                            {
                                return true;
                            }
                        }
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// Weekday bits run from Saturday at 1 to Friday at 64, with OfficialHoliday at 128; the
        /// last three names are aliases of existing values and add no new bits.
        /// </summary>
        [Flags]
        public enum PcCheckActiveDays
        {
            Saturday = 1,
            Sunday = 2,
            Monday = 4,
            Tuesday = 8,
            Wednesday = 16,
            Thursday = 32,
            Friday = 64,
            OfficialHoliday = 128,
            Wensday = Wednesday,
            Holiday = OfficialHoliday,
            OfficialHolidays = OfficialHoliday,
        }

        /// <summary>
        /// Same weekday bit layout as PcCheckActiveDays without the holiday bit, so masks of the
        /// two convert by casting.
        /// </summary>
        [Flags]
        public enum WeekDays
        {
            Saturday = 1,
            Sunday = 2,
            Monday = 4,
            Tuesday = 8,
            Wednesday = 16,
            Thursday = 32,
            Friday = 64,
        }

        /// <summary>
        /// Returns the file's last write time in local time, or DateTime.MinValue when the file is
        /// missing or reading it throws.
        /// </summary>
        public static DateTime GetExecutableModifyDateTime(string executablePath)
        {
            try
            {
                if (File.Exists(executablePath))
                {
                    return new FileInfo(executablePath).LastWriteTime;
                }
            }
            catch
            {
            }
            return DateTime.MinValue;
        }
        /// <summary>
        /// Replaces the GetUserData stored procedure through the caller's command. The connection
        /// is closed and reopened first, which needs a connection string already set; the drop and
        /// create run as separate batches because CREATE PROCEDURE must start its batch. SQL errors
        /// are not caught and reach the caller.
        /// </summary>
        public static void CreateGetUserDataProcedure(SqlCommand command, bool hasWinkart1400)
        {

            command.Connection.Close();
            command.Connection.Open();
            // Returns without doing anything when the reopen did not leave the connection open.
            if (command.Connection.State != ConnectionState.Open) return;
            {
                var strCmd = new StringBuilder();
                strCmd.Append("IF OBJECT_ID ( '[dbo].[GetUserData]', 'P' ) IS NOT NULL ");
                strCmd.Append("DROP PROCEDURE [dbo].[GetUserData];");
                command.CommandText = strCmd.ToString();
                command.ExecuteNonQuery();
                strCmd.Length = 0;
                strCmd.Append("CREATE PROCEDURE [dbo].[GetUserData] ");
                strCmd.Append("@CardNumber bigInt,");
                strCmd.Append("@CardDateTime DateTime,");
                strCmd.Append("@CardSolarDate Char(10) ");
                strCmd.Append("AS ");
                strCmd.Append("BEGIN ");
                strCmd.Append("SET NOCOUNT ON;");
                strCmd.Append("DECLARE @sqlStr NVarChar(1000);");
                // The procedure builds its query as text so the database name can depend on the
                // card date, then runs it through EXEC.
                strCmd.Append("SET @sqlStr = 'Select A.PERNO UserNo, LTrim(RTrim(B.FirstName)) + '' '' + LTrim(RTrim(B.LastName)) UserName ,C.Pic UserPic, LTrim(RTrim(D.Name)) ExData1, E.EndDate JobEndDate ' +");
                // Chooses the yearly database: with a card date like '1403/05/10' and a current
                // database named WK, the flag reads characters 1-4 for WK_1403, otherwise
                // characters 3-4 for WK_03.
                if (hasWinkart1400)
                    strCmd.Append("' from ' + DB_NAME() + '_' + SUBSTRING(@CardSolarDate, 1, 4) + '.dbo.prjrule A ' +");
                else
                    strCmd.Append("' from ' + DB_NAME() + '_' + SUBSTRING(@CardSolarDate, 3, 2) + '.dbo.prjrule A ' +");
                strCmd.Append("' left outer join Person B on (Ltrim(Rtrim(B.PERNO))=Ltrim(Rtrim(A.PERNO)))' +");
                strCmd.Append("' left outer join PersonPics C on (Ltrim(Rtrim(C.PerNo))=Ltrim(Rtrim(a.PERNO)))' +");
                strCmd.Append("' left outer join Section D on (D.CODE=A.SECTION)' +");
                strCmd.Append("' left outer join JobInfo E on (Ltrim(Rtrim(E.PerNo))=Ltrim(Rtrim(a.PERNO)))' +");
                // A card matches on either KartNo or KartNo2, both trimmed; Str turns the number
                // into right-aligned text, and LTrim/RTrim strip that padding.
                strCmd.Append("' Where (Ltrim(Rtrim(A.KartNo))=''' + LTrim(RTrim(Str(@CardNumber))) + ''' OR Ltrim(Rtrim(A.KartNo2))=''' + LTrim(RTrim(Str(@CardNumber))) + ''') AND ' +");
                // Characters 6-10 of the card date, e.g. '05/10', are compared as text with
                // BeginDate and EndDate, so the range test orders correctly only for zero-padded
                // values in that layout.
                strCmd.Append("' A.BeginDate<=''' + SubString(@CardSolarDate,6,5) + ''' AND ' +");
                strCmd.Append("' A.EndDate>='''+ SubString(@CardSolarDate,6,5) + '''';");
                strCmd.Append("EXEC (@sqlStr);");
                strCmd.Append("END;");
                command.CommandText = strCmd.ToString();
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Replaces GetUserIOType, which reports the input/output type of one punch: IO_Type from
        /// ClockDmp rows at that person, date and minute, plus 1 when an IOInfo row in the yearly
        /// database begins at that moment and 2 when one ends then. UNION removes duplicates, so
        /// each type appears at most once.
        /// </summary>
        public static void CreateGetUserIoTypeProcedure(SqlCommand command, bool hasWinkart1400)
        {

            command.Connection.Close();
            command.Connection.Open();
            if (command.Connection.State != ConnectionState.Open) return;
            {
                var strCmd = new StringBuilder();
                strCmd.Append("IF OBJECT_ID ( '[dbo].[GetUserIOType]', 'P' ) IS NOT NULL ");
                strCmd.Append("DROP PROCEDURE [dbo].[GetUserIOType];");
                command.CommandText = strCmd.ToString();
                command.ExecuteNonQuery();
                strCmd.Length = 0;
                strCmd.Append("CREATE PROCEDURE [dbo].[GetUserIOType]");
                strCmd.Append("@PerNo Char(10),");
                strCmd.Append("@CardDateTime DateTime,");
                strCmd.Append("@CardSolarDate Char(10) ");
                strCmd.Append("AS ");
                strCmd.Append("BEGIN ");
                strCmd.Append("SET NOCOUNT ON;");
                strCmd.Append("DECLARE @sqlStr NVarChar(1000);");
                // With the flag the ClockDmp date is all 10 characters ('1403/05/10'), otherwise
                // the 8 characters from position 3 ('03/05/10'); the IOInfo dates always use
                // '05/10'.
                if (hasWinkart1400)
                    strCmd.Append("DECLARE @SDate1 Char(10);");
                else
                    strCmd.Append("DECLARE @SDate1 Char(8);");
                strCmd.Append("DECLARE @SDate2 Char(5);");
                strCmd.Append("DECLARE @STime Char(5);");
                if (hasWinkart1400)
                    strCmd.Append("SET @SDate1 = SubString(@CardSolarDate,1,10);");
                else
                    strCmd.Append("SET @SDate1 = SubString(@CardSolarDate,3,8);");
                strCmd.Append("SET @SDate2 = SubString(@CardSolarDate,6,5);");
                // Style 14 renders hh:mi:ss:mmm and the first 5 characters keep hours and minutes,
                // e.g. '14:07', so matching is to the minute.
                strCmd.Append("SET @STime = Substring(Convert(Char,@CardDateTime,14),1,5);");
                // Single quotes in @PerNo are doubled before being embedded, so a value containing
                // a quote stays inside the string literal of the dynamic query.
                strCmd.Append("SET @sqlStr = ' Select IO_Type From ClockDmp Where Ltrim(Rtrim(PerNo))=Ltrim(Rtrim(''' + REPLACE(@PerNo, '''', '''''') + ''')) ' + ");
                strCmd.Append("' AND ClockDate=''' + @SDate1 + ''' AND ClockTime=''' + @STime + '''' + ");
                strCmd.Append("' Union ' +");
                if (hasWinkart1400)
                    strCmd.Append("' Select 1 IO_Type From ' + DB_NAME() + '_' + SUBSTRING(@CardSolarDate, 1, 4) + '.dbo.IOInfo ' + ");
                else
                    strCmd.Append("' Select 1 IO_Type From ' + DB_NAME() + '_' + SUBSTRING(@CardSolarDate, 3, 2) + '.dbo.IOInfo ' + ");
                strCmd.Append("' Where Ltrim(Rtrim(PerNo))=Ltrim(Rtrim(''' + REPLACE(@PerNo, '''', '''''') + ''')) AND BeginDate=''' + @SDate2 + ''' AND BeginTime=''' + @STime + '''' + ");
                strCmd.Append("' Union ' +");
                if (hasWinkart1400)
                    strCmd.Append("' Select 2 IO_Type From ' + DB_NAME() + '_' + SUBSTRING(@CardSolarDate, 1, 4) + '.dbo.IOInfo ' + ");
                else
                    strCmd.Append("' Select 2 IO_Type From ' + DB_NAME() + '_' + SUBSTRING(@CardSolarDate, 3, 2) + '.dbo.IOInfo ' + ");
                strCmd.Append("' Where Ltrim(Rtrim(PerNo))=Ltrim(Rtrim(''' + REPLACE(@PerNo, '''', '''''') + ''')) AND EndDate=''' + @SDate2 + ''' AND EndTime=''' + @STime + ''''; ");
                strCmd.Append("exec(@sqlStr);");
                strCmd.Append("END;");
                command.CommandText = strCmd.ToString();
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Creates the WinKartPrsPics database with ARABIC_CI_AS collation when it does not exist,
        /// then the PrsPic table keyed by PerNo, one picture per person. Every error is swallowed,
        /// so the caller cannot tell whether either step ran.
        /// </summary>
        public static void CreateWinKartPersonnelImagesDatabase(SqlCommand command)
        {
            try
            {
                command.Connection.Close();
                command.Connection.Open();
                if (command.Connection.State != ConnectionState.Open) return;
                {
                    var strCmd = new StringBuilder();
                    strCmd.Append("IF DB_ID('WinKartPrsPics') IS NULL ");
                    strCmd.Append(" CREATE DATABASE WinKartPrsPics Collate ARABIC_CI_AS;");
                    command.CommandText = strCmd.ToString();
                    command.ExecuteNonQuery();
                    strCmd.Length = 0;
                    // The USE would fail to compile if the database did not exist yet, so it runs
                    // in a later batch than the CREATE DATABASE. It also switches this open
                    // connection's database, which is why the other setup methods here close and
                    // reopen the connection before their own work.
                    strCmd.Append("USE WinKartPrsPics;");
                    strCmd.Append("IF OBJECT_ID ( '[dbo].[PrsPic]', 'U' ) IS NULL ");
                    strCmd.Append("CREATE TABLE PrsPic(");
                    strCmd.Append("PerNo Char(10) NOT NULL,");
                    strCmd.Append("Pic varbinary(max),");
                    strCmd.Append("Primary Key(PerNo));");
                    command.CommandText = strCmd.ToString();
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception )
            {
            }
        }
       
        /// <summary>
        /// Recreates SP_GetSections, which lists CODE and NAME from Section ordered by CODE. Unlike
        /// the procedure builders around it, errors here are caught and dropped.
        /// </summary>
        public static void CreateWinKartSectionList(SqlCommand command)
        {
            try
            {
                StringBuilder strCmd = new StringBuilder();
                command.Connection.Close();
                command.Connection.Open();
                if (command.Connection.State == ConnectionState.Open)
                {
                    // The sysobjects check with type 'P' drops only a procedure of that name; the
                    // tab inside the text is plain whitespace to SQL.
                    strCmd.Append("IF EXISTS (SELECT name FROM   sysobjects WHERE  name = N'SP_GetSections' AND \t  type = 'P') DROP PROCEDURE SP_GetSections;");
                    command.CommandText = strCmd.ToString();
                    command.ExecuteNonQuery();
                    strCmd.Length = 0;
                    strCmd.Append("CREATE PROCEDURE [dbo].[SP_GetSections] AS  BEGIN SELECT CODE, NAME FROM Section ORDER BY CODE END;");
                    command.CommandText = strCmd.ToString();
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                string myName = ex.Message;
            }
        }
        /// <summary>
        /// Replaces Sp_GetWinService_FilterMonitoring, which returns the section code and user id
        /// rows linking a person's yearly rule row to WinService_UserList for one service user,
        /// when the card date falls inside the rule's date range. The yearly database is chosen
        /// from the card date exactly as in GetUserData.
        /// </summary>
        public static void CreateGetWinServiceFilterMonitoring(SqlCommand command, bool hasWinkart1400)
        {
            command.Connection.Close();
            command.Connection.Open();
            if (command.Connection.State != ConnectionState.Open) return;
            {
                var strCmd = new StringBuilder();
                strCmd.Append("IF OBJECT_ID ( '[dbo].[Sp_GetWinService_FilterMonitoring]', 'P' ) IS NOT NULL ");
                strCmd.Append("DROP PROCEDURE [dbo].[Sp_GetWinService_FilterMonitoring];");
                command.CommandText = strCmd.ToString();
                command.ExecuteNonQuery();
                strCmd.Length = 0;
                strCmd.Append("Create Procedure dbo.Sp_GetWinService_FilterMonitoring");
                strCmd.Append(" @WinServiceUserId int, ");
                strCmd.Append(" @PerNo char(10), ");
                strCmd.Append(" @CardSolarDate Char(10) ");
                strCmd.Append(" AS");
                strCmd.Append(" BEGIN ");
                strCmd.Append(" SET NOCOUNT ON;");
                strCmd.Append(" DECLARE @sqlStr NVarChar(1000);");
                strCmd.Append(" SET @sqlStr = '");
                strCmd.Append(" SELECT ");
                strCmd.Append(" dbo.WinService_UserList.SectionCode,dbo.WinService_UserList.WinServiceUserId");
                strCmd.Append(" FROM ");
                if (hasWinkart1400)
                    strCmd.Append(" '+ DB_NAME() + '_' + SUBSTRING(@CardSolarDate, 1, 4) + '.dbo.PrjRule AS Pj");
                else
                    strCmd.Append(" '+ DB_NAME() + '_' + SUBSTRING(@CardSolarDate, 3, 2) + '.dbo.PrjRule AS Pj");
                strCmd.Append(" INNER JOIN");
                // WinService_UserList is named only inside the dynamic text, so it is resolved
                // when the procedure runs; CreateWinkartWinServiceUserListTable must have created
                // it by then.
                strCmd.Append(" dbo.WinService_UserList ON Pj.SECTION = dbo.WinService_UserList.SectionCode ");
                strCmd.Append(" WHERE");
                strCmd.Append(" (Pj.BEGINDATE <= '''+ SubString(@CardSolarDate,6,5) + ''') \tAND ");
                strCmd.Append(" (Pj.ENDDATE >= ''' + SubString(@CardSolarDate,6,5) + ''')   AND ");
                strCmd.Append(" Ltrim(Rtrim(Pj.PERNO)) = Ltrim(Rtrim('''+ REPLACE(@PerNo, '''', '''''') +''')) AND ");
                // Str right-aligns the id in ten characters, and comparing that text with the int
                // column converts it back, so the padding does not affect the match.
                strCmd.Append(" (dbo.WinService_UserList.WinServiceUserId = ''' + str(@WinServiceUserId) +''')'");
                strCmd.Append(" EXEC (@sqlStr);");
                strCmd.Append("END;");
                command.CommandText = strCmd.ToString();
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Creates WinService_UserList only if absent, so existing rows survive; the composite key
        /// lets a user have many sections but rejects a repeated user and section pair.
        /// </summary>
        public static void CreateWinkartWinServiceUserListTable(SqlCommand command)
        {
            command.Connection.Close();
            command.Connection.Open();
            if (command.Connection.State != ConnectionState.Open) return;
            {
                var strCmd = new StringBuilder();
                strCmd.Append("IF OBJECT_ID ( '[dbo].[WinService_UserList]', 'U' ) IS NULL ");
                strCmd.Append(" CREATE TABLE WinService_UserList (");
                strCmd.Append(" WinServiceUserId int NOT NULL, ");
                strCmd.Append(" SectionCode char(30) NOT NULL, ");
                strCmd.Append("Primary Key(WinServiceUserId,SectionCode));");
                command.CommandText = strCmd.ToString();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Passes through to the data layer for the database server's clock rather than this
        /// machine's.
        /// </summary>
        public static DateTime GetServerDateTime()
        {
            return BRIRARIA.DataAccessLayer.Hardware.EOSDB.GetServerDateTimeDB();
        }
        /// <summary>
        /// Replaces SP_GetPersonInfo, which refills the global temp table ##MyTable with each
        /// person's name, card, section, work group and gender for rule rows valid today, then
        /// selects from it. The yearly database name is computed here in C# and written into the
        /// procedure as a literal, so the procedure keeps reading that year's database until this
        /// method runs again. Being global, ##MyTable is shared by every session, so concurrent
        /// runs drop and refill the same table.
        /// </summary>
        public static void CreateGetCards4Sending2Clocks(SqlCommand command, bool hasWinkart1400, string databaseName)
        {
            command.Connection.Close();
            command.Connection.Open();
            if (command.Connection.State != ConnectionState.Open) return;
            {
                var strCmd = new StringBuilder();
                strCmd.Append("IF EXISTS (SELECT name FROM   sysobjects WHERE  name = N'SP_GetPersonInfo' AND \t  type = 'P') DROP PROCEDURE SP_GetPersonInfo");
                command.CommandText = strCmd.ToString();
                command.ExecuteNonQuery();

                strCmd.Length = 0;
                // Everything appended from here on is the procedure body; there is no BEGIN/END
                // around it, so the body runs to the end of the batch.
                strCmd.Append("CREATE PROCEDURE SP_GetPersonInfo AS " + Environment.NewLine);
                strCmd.Append(" DECLARE @MDate as datetime");
                strCmd.Append(" DECLARE @SYear AS int");
                strCmd.Append(" DECLARE @SMonth AS int                         ");
                strCmd.Append(" DECLARE @SDay AS int                           ");
                strCmd.Append(" DECLARE @AllDays AS float                      ");
                strCmd.Append(" DECLARE @ShiftDays AS float                    ");
                strCmd.Append(" DECLARE @OneYear AS float                      ");
                strCmd.Append(" DECLARE @LeftDays AS float                     ");
                strCmd.Append(" DECLARE @YearDay AS int                        ");
                strCmd.Append(" DECLARE @Farsi_Date AS varchar(5)              ");
                // The month and day come from the SQL Server clock when the procedure runs, while
                // the database year below comes from the PC clock when it is created.
                strCmd.Append(" SET @MDate = GETDATE()                         ");
                strCmd.Append(" SET @ShiftDays = 466699 + 2                    ");
                strCmd.Append(" SET @OneYear = 365.24199                       ");
                strCmd.Append(" SET @SYear = 0                                 ");
                strCmd.Append(" SET @SMonth = 0                                ");
                strCmd.Append(" SET @SDay = 0                                  ");
                // Casting the datetime to real yields days since 1900-01-01 with the time as a
                // fraction; @ShiftDays moves that count before it is divided by @OneYear.
                strCmd.Append(" SET @AllDays = CAST(@Mdate As real)            ");
                strCmd.Append(" SET @AllDays = @AllDays + @ShiftDays           ");
                // Assigning the float quotient to the int @SYear truncates it, and @LeftDays is
                // what remains of the year; less than half a day moves to the next year.
                strCmd.Append(" SET @SYear = (@AllDays / @OneYear)             ");
                strCmd.Append(" SET @LeftDays = @AllDays - @SYear * @OneYear   ");
                strCmd.Append(" IF (@LeftDays < 0.5)                           ");
                strCmd.Append(" BEGIN                                          ");
                strCmd.Append("    SET @SYear = @SYear + 1");
                strCmd.Append("    SET @LeftDays = @AllDays - @SYear * @OneYear");
                strCmd.Append("  END");
                strCmd.Append("  SET @YearDay = @LeftDays  ");
                strCmd.Append("  IF (@LeftDays - @YearDay) >= 0.5 ");
                strCmd.Append("    SET @YearDay = @YearDay + 1");
                // @YearDay is int, so /31 is integer division: day 40 gives 1, not over 6, so the
                // month is 2 (remainder 9 is non-zero) and the day 40-31=9, giving '02/09'. Day
                // 220 gives 7, over 6, so 186 is removed leaving 34, the month becomes 6+1+1=8 and
                // the day 34-30=4, giving '08/04'.
                strCmd.Append("  IF ((@YearDay / 31) > 6)");
                strCmd.Append("  BEGIN");
                strCmd.Append("    SET @SMonth = 6");
                strCmd.Append("    SET @YearDay = @YearDay - (6 * 31)");
                strCmd.Append("    SET @SMonth = @SMonth + (@YearDay / 30)");
                strCmd.Append("    IF (@YearDay % 30) <> 0 ");
                strCmd.Append("      SET @SMonth = @SMonth + 1");
                strCmd.Append("    SET @YearDay = @YearDay - ((@SMonth - 7) * 30)");
                strCmd.Append("  END ");
                strCmd.Append("  ELSE");
                strCmd.Append("  BEGIN");
                strCmd.Append("    SET @SMonth = @YearDay / 31");
                strCmd.Append("    IF (@YearDay % 31) <> 0 ");
                strCmd.Append("      SET @SMonth = @SMonth + 1 ");
                strCmd.Append("    SET @YearDay = @YearDay -((@SMonth - 1) * 31)");
                strCmd.Append("  END");
                strCmd.Append("  SET @SDay = @YearDay  ");
                strCmd.Append("  BEGIN");
                // Builds 'MM/dd' text with each part zero-padded to two digits, the form compared
                // with BeginDate and EndDate at the end.
                strCmd.Append("  if(@SMonth<10)");
                strCmd.Append("\tSET @Farsi_Date = '0' + CAST (@SMonth   AS varchar(1)) + '/'");
                strCmd.Append("  else");
                strCmd.Append("\tSET @Farsi_Date = CAST (@SMonth   AS varchar(2)) + '/'");
                strCmd.Append("  END  ");
                strCmd.Append("    BEGIN");
                strCmd.Append("\t    if(@SDay<10)");
                strCmd.Append("\t\t\tSET @Farsi_Date =@Farsi_Date + '0' + CAST (@SDay   AS varchar(1)) ");
                strCmd.Append("\t    else");
                strCmd.Append("\t\t\tSET @Farsi_Date =@Farsi_Date + CAST (@SDay   AS varchar(2)) ");
                strCmd.Append("    END ");
                // Drops any previous ##MyTable so its columns always match the CREATE that
                // follows.
                strCmd.Append(" IF EXISTS (SELECT name ");
                strCmd.Append("   FROM   tempdb..sysobjects ");
                strCmd.Append("   WHERE  name = N'##MyTable' ");
                strCmd.Append("   AND \t  type = 'U')");
                strCmd.Append(" DROP TABLE ##MyTable");
                strCmd.Append(" CREATE TABLE ##MyTable (PerNo CHAR(10), FullName nvarCHAR(100), Section NVARCHAR(50), WorkGroup NVARCHAR(50), KartNo CHAR(10), Gender NVARCHAR(5), SectionId char(30), WorkGroupId  numeric(6, 0))");
                strCmd.Append(" INSERT INTO ##MyTable (PerNo, FullName, Section, WorkGroup, KartNo, Gender, SectionId, WorkGroupId)");
                // Missing section or work group codes become '1'; SEX values '1' and '2' map to
                // two fixed text literals, NULL to an empty string, and any other value to NULL
                // since the CASE has no ELSE.
                strCmd.Append(" SELECT P.PerNo,LTRIM(RTRIM(P.LastName)) + ' - ' + LTRIM(RTRIM(P.FirstName)), Ps.NAME, PW.NAME, Pj.KartNo, case when PerI.SEX is null then '' when PerI.SEX = '1' then 'آقا' when PerI.SEX = '2' then 'خانم' end as SEX, Case when ps.CODE is null then '1' else ltrim(ps.CODE) end AS SectionId, Case when PW.CODE is null then '1' else ltrim(PW.CODE) end AS WorkGroupId ");
                strCmd.Append(" FROM Person P");
                // Derives the yearly database suffix from the PC clock: before day 80 of the year
                // 1922 is subtracted, otherwise 1921, and a three-digit result keeps its last two
                // digits. Example: day 100 of 2024 gives 103, trimmed to 3; with the flag, 3 is
                // below 98 so it becomes "14" + "03" = 1403, while 98 or 99 become 1398 or 1399.
                int tempYear;
                var pcDateTime = DateTime.Now;
                {
                    if (pcDateTime.DayOfYear < 80)
                    {
                        tempYear = pcDateTime.Year - 1922;
                    }
                    else
                    {
                        tempYear = pcDateTime.Year - 1921;
                    }
                    if (tempYear.ToString().Length > 2)
                    {
                        tempYear = int.Parse(tempYear.ToString().Substring(1));
                    }

                    if (hasWinkart1400)
                    {
                        tempYear = tempYear >= 98 ? int.Parse("13" + tempYear.ToString("00")) : int.Parse("14" + tempYear.ToString("00"));
                    }
                }
                // Doubling ']' keeps the name inside the bracket-quoted identifier; a null name
                // becomes empty, giving a name like [_1403].
                var safeDatabaseName = (databaseName ?? string.Empty).Replace("]", "]]");
                strCmd.Append($" LEFT OUTER JOIN [{safeDatabaseName}_{tempYear}]..PrjRule Pj");
                strCmd.Append(" On (P.PerNo = Pj.PerNo)");
                strCmd.Append(" LEFT OUTER JOIN Section PS");
                strCmd.Append(" On (Pj.SECTION = Ps.CODE)");
                strCmd.Append(" LEFT OUTER JOIN WorkGrp PW");
                strCmd.Append(" On (Pj.WORKGROUP = PW.CODE)");
                strCmd.Append(" LEFT OUTER JOIN PerInfo PerI");
                strCmd.Append(" ON(P.PERNO = PerI.PERNO)");
                // The WHERE filters on Pj columns, so people without a matching rule row drop out
                // even though the join is LEFT OUTER.
                strCmd.Append(" Where Pj.BeginDate <= @Farsi_Date And Pj.EndDate >= @Farsi_Date");
                // ExecuteNonQuery below only creates the procedure; this SELECT is part of its
                // body and runs when the procedure is called.
                strCmd.Append(" SELECT PerNo,FullName,KartNo,Section,WorkGroup,Gender,SectionId, ltrim(WorkGroupId) as WorkGroupId FROM ##MyTable");
                command.CommandText = strCmd.ToString();
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Takes the first four characters of today's date in DateTimeUtils' yyyymmdd8 solar format
        /// as the year; if they do not parse, 0 is returned.
        /// </summary>
        public static int GetCurrentYear()
        {
            var yearStr = DateTimeUtils.ToPersianDateString(DateTime.Now, PersianDateFormat.yyyymmdd8, false).Substring(0, 4);
            int year = 0;
            int.TryParse(yearStr, out year);
            return year;
        }
        /// <summary>
        /// True when the stored last sync year is below the current year from GetCurrentYear, e.g.
        /// 1402 against 1403; a null object or any exception gives false.
        /// </summary>
        public static bool NeedWinkartDatabaseChange(WinKart winKart)
        {
            try
            {
                if (winKart != null)
                {
                    return winKart.LastWinkartDatabaseSyncYear < GetCurrentYear();
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Names for update columns the code reads and writes; several members are aliases of
        /// earlier values.
        /// </summary>
        public enum DownLoadTypeFromDB
        {
            UpdateVersion,
            ManagerUpdateData,
            ServiceUpdateData,
            HasPermissionUpdate,
            ServiceUpdated,
            ServiceVersion,
            DatabaseModifyDateTime,
            /// <summary>
            /// Members after an alias continue counting from it: Updateversion is 0, so Manager is
            /// 1 and equals ManagerUpdateData, and Service 2, HasPermission 3, Updated 4, XmlPath 5
            /// and Finding 6 repeat earlier values, while ServicePermission through
            /// UpdateServiceDone take 7 to 11. ToString on a shared value may print either name.
            /// </summary>
            Updateversion = UpdateVersion,
            Manager,
            Service,
            HasPermission,
            Updated,
            XmlPath,
            Finding,
            ServicePermission,
            ManagerModifyDateTime,
            ServerVersionNumber,
            UpdateManagerState,
            UpdateServiceDone,
            // The manager reads these columns by one name and writes them by the other.
            ManagerVersion = Updateversion,
            ManagerData = Manager,
            ServiceData = Service
        }
        #endregion

        /// <summary>
        /// Converts hex text two characters at a time: "0A1F" gives {0x0A, 0x1F}, and letters of
        /// either case parse. An odd length throws on the last Substring, and a non-hex pair throws
        /// FormatException.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }

        /// <summary>
        /// Finds "name=" case-insensitively and returns the text up to the next ';' or the end: in
        /// "Host=srv1;Port=5000" the token "port" gives "5000". A missing token gives an empty
        /// string. The first match anywhere wins, so "id" also matches inside "User Id=".
        /// </summary>
        public static string ExtractTokenData(string data, string tokenName)
        {
            tokenName = tokenName.ToLower(); tokenName += "=";
            int titleStartPos, titleContinuePos;
            titleStartPos = data.ToLower().IndexOf(tokenName.ToLower());

            if (titleStartPos == -1)
            {
                return string.Empty;
            }

            titleContinuePos = titleStartPos + tokenName.Length;
            // Positions found in the lower-cased copy are reused on the original text, which holds
            // as long as lower-casing keeps the length.
            int titleLastPartPos = data.IndexOf(";", titleContinuePos);
            if (titleLastPartPos == -1)
                titleLastPartPos = data.Length;

            return data.Substring(titleContinuePos, titleLastPartPos - titleContinuePos);
        }

        /// <summary>
        /// Resolves one service's settings from MultiServiceSettings and returns its port, or 0
        /// when no active entry exists, with name and IP then empty. Ids above 1 look up
        /// "WinService" plus the id, e.g. 3 gives WinService3, while 0 and 1 look up plain
        /// WinService. When that exact active entry is missing, the first active entry of any name
        /// is used.
        /// </summary>
        public static int GetServiceInfo(EOSDB brirariaDb, int serviceId, out string serviceName, out string ipAddress)
        {
            string myServiceId = string.Empty;
            if (serviceId > 1)
                myServiceId = serviceId.ToString();
            serviceName = string.Empty;
            // Matching is exact and case-sensitive; an entry whose ServiceName is null makes this
            // lookup throw.
            var mySettings = brirariaDb.MultiServiceSettings.Where(rec => rec != null && rec.ServiceName.Equals(string.Format("WinService{0}", myServiceId)) && rec.IsActive == true).FirstOrDefault();
            if (mySettings == null)
            {
                mySettings = brirariaDb.MultiServiceSettings.Where(rec => rec != null && rec.IsActive == true).FirstOrDefault();
            }
            serviceName = mySettings != null ? mySettings.ServiceName : string.Empty;
            ipAddress = mySettings != null ? mySettings.IpAddress : string.Empty;
            return mySettings != null ? mySettings.Port : 0;
        }

        /// <summary>
        /// Parses comma-separated channel items such as "C:1^T:30,C:2^T:45": the text after ':'
        /// left of '^' is the channel and the number after ':' right of '^' is its timeout, so that
        /// example sets channels one and two with 30 and 45. Text without any '^' gives an
        /// all-false struct. Channels other than 1 to 4 are ignored, a repeated channel keeps its
        /// last timeout, and an item missing '^' or ':' or with a non-numeric timeout throws.
        /// </summary>
        public static void ParsG4Items(string channel_Timeout, out G4ItemsStruct g4ItemsStruct)
        {
            g4ItemsStruct = new G4ItemsStruct();
            if (string.IsNullOrEmpty(channel_Timeout) ||
                !channel_Timeout.Contains("^"))
            {
                return;
            }
            foreach (var str in channel_Timeout.Split(new char[] { ',' }))
            {
                var myStr = str.Split(new char[] { '^' })[0].Split(new char[] { ':' })[1];
                int myVal = int.Parse(str.Split(new char[] { '^' })[1].Split(new char[] { ':' })[1]);
                switch (myStr)
                {
                    case "1":
                        {
                            g4ItemsStruct.G4Device_ChannelOne = true;
                            g4ItemsStruct.G4DeviceOne_Timeout = myVal;
                        }
                        break;
                    case "2":
                        {
                            g4ItemsStruct.G4Device_ChannelTwo = true;
                            g4ItemsStruct.G4DeviceTwo_Timeout = myVal;
                        }
                        break;
                    case "3":
                        {
                            g4ItemsStruct.G4Device_ChannelThree = true;
                            g4ItemsStruct.G4DeviceThree_Timeout = myVal;
                        }
                        break;
                    case "4":
                        {
                            g4ItemsStruct.G4Device_ChannelFour = true;
                            g4ItemsStruct.G4DeviceFour_Timeout = myVal;
                        }
                        break;
                }
            }
        }

        #region ServiceInfo
        /// <summary>
        /// Plain record for one service's settings; nothing here fills it.
        /// </summary>
        public struct ServiceItems
        {
            public int Id;
            public int Port;
            public string ServiceName;
            public string IpAddress;
            public bool IsActive;
            public string AliasName;
            public string ConnectionString;
            public string ClockPushData;
            public bool IsServiceValidIp;
        }
        #endregion

        /// <summary>
        /// Blocks the calling thread for 2 seconds per count: the default of 1,000,000 counts is
        /// 2,000,000 seconds, about 23 days.
        /// </summary>
        public static void WaitForTrace(long duration = 1000000L)
        {
            for (int iCount = 0; iCount < duration; iCount++)
            {
                Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// Returns false for every caller name.
        /// </summary>
        public static bool IsTestTime(string callFromMethod)
        {
            return false;
        }
        #region  TCP Ping

        /// <summary>
        /// Probes a TCP port by starting a connect and waiting at most 2 seconds; true only when
        /// EndConnect completes without error, so a refused connection, a timeout or text that is
        /// not an IPv4 address gives false.
        /// </summary>
        private static bool CheckForAliveStatus(string ipAddress, int port)
        {
            Socket socket = null;
            bool status = false;
            using (socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp))
            {
                try
                {
                    IAsyncResult result = socket.BeginConnect(IPAddress.Parse(ipAddress), port, null, null);
                    // On timeout the using block disposes the socket with the attempt still
                    // pending, which ends it.
                    if (result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(2)))
                    {
                        socket.EndConnect(result);
                        status = true;
                    }
                }
                catch (Exception e)
                {
                    var msg = e.Message;
                }
            }
            socket = null;
            return status;
        }
        private static object _deviceAlivingCheckLock = new object();
        /// <summary>
        /// Runs the probe under one shared lock, so checks are sequential and each caller can wait
        /// up to 2 seconds for every earlier probe still running.
        /// </summary>
        public static bool CheckDeviceOnlineStatus(string ipAddress, int port)
        {
            lock (_deviceAlivingCheckLock)
            {
                return CheckForAliveStatus(ipAddress, port);
            }
        }
        #endregion
        /// <summary>
        /// Directory of the manager executable, or of the Windows service's executable found
        /// through WMI by GetWindowsService.
        /// </summary>
        private string GetExePath(bool isManager)
        {
            if (isManager)
            {
                return Path.GetDirectoryName(Application.ExecutablePath);
            }
            else
            {
                var errMessage = string.Empty;
                return Path.GetDirectoryName(GetWindowsService("BRIRARIAHardwareWinService", out errMessage));
            }
        }

        /// <summary>
        /// Casts the mask and returns true when the bit for today's DayOfWeek is set: mask 6
        /// (Sunday 2 + Monday 4) is true on a Monday and false on a Tuesday. The holiday bit is not
        /// looked at here.
        /// </summary>
        private static bool TodayPcCheckActivityStatus(int pchCheckActiveDays)
        {
            var dayPermission = (PcCheckActiveDays)pchCheckActiveDays;
            if ((dayPermission & (PcCheckActiveDays.Saturday)) == PcCheckActiveDays.Saturday)
            {
                if (DateTime.Now.DayOfWeek == System.DayOfWeek.Saturday)
                {
                    return true;
                }
            }
            if ((dayPermission & (PcCheckActiveDays.Sunday)) == PcCheckActiveDays.Sunday)
            {
                if (DateTime.Now.DayOfWeek == System.DayOfWeek.Sunday)
                {
                    return true;
                }
            }
            if ((dayPermission & (PcCheckActiveDays.Monday)) == PcCheckActiveDays.Monday)
            {
                if (DateTime.Now.DayOfWeek == System.DayOfWeek.Monday)
                {
                    return true;
                }
            }
            if ((dayPermission & (PcCheckActiveDays.Tuesday)) == PcCheckActiveDays.Tuesday)
            {
                if (DateTime.Now.DayOfWeek == System.DayOfWeek.Tuesday)
                {
                    return true;
                }
            }
            if ((dayPermission & (PcCheckActiveDays.Wednesday)) == PcCheckActiveDays.Wednesday)
            {
                if (DateTime.Now.DayOfWeek == System.DayOfWeek.Wednesday)
                {
                    return true;
                }
            }
            if ((dayPermission & (PcCheckActiveDays.Thursday)) == PcCheckActiveDays.Thursday)
            {
                if (DateTime.Now.DayOfWeek == System.DayOfWeek.Thursday)
                {
                    return true;
                }
            }
            if ((dayPermission & (PcCheckActiveDays.Friday)) == PcCheckActiveDays.Friday)
            {
                if (DateTime.Now.DayOfWeek == System.DayOfWeek.Friday)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Re-encodes the image as JPEG into a new array; the stream is disposed only after ToArray
        /// has copied its contents.
        /// </summary>
        private static byte[] CopyImageToByteArray(Image theImage)
        {
            using (var memImage = new MemoryStream())
            {
                theImage.Save(memImage, ImageFormat.Jpeg);
                return memImage.ToArray();
            }
        }

        /// <summary>
        /// Rejects every key except digits, '.' and backspace (char 8) by marking it handled;
        /// pasted text does not pass through KeyPress.
        /// </summary>
        private static void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar != 8) && (e.KeyChar != '.') && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        private static void PingCompleted(object sender, PingCompletedEventArgs e)
        {
            Console.Write(e.Reply.Status);
        }
        #region PreparePath

        /// <summary>
        /// Appends a backslash unless the path already ends with one: "C:\App" becomes "C:\App\".
        /// An empty string makes Substring throw, and a null path throws as well.
        /// </summary>
        public static string PreparePath(string startupPath)
        {
            if (startupPath.Substring(startupPath.Length - 1, 1) != "\\")
            {
                return string.Concat(startupPath, "\\");
            }
            return startupPath;
        }
        #endregion

    }
}
