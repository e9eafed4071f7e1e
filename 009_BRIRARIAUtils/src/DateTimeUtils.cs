using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using BRIRARIA.DataAccessLayer.Hardware;
using BrirariaClocks;

namespace BRIRARIA.Utils
{
    /// <summary>
    /// Layouts of a Persian (solar) date: yyyymmdd8 and YYYYMMDD "14020105", Short "02/01/05",
    /// YearMonthDayWithSlash "1402/01/05", yyyy_MM_dd "1402-01-05".
    /// </summary>
    public enum PersianDateFormat
    {
        yyyymmdd8,
        YYYYMMDD,
        Short,
        YearMonthDayWithSlash,
        yyyy_MM_dd
    }

    public static class DateTimeUtils
    {
        private static readonly PersianCalendar Persian = new PersianCalendar();

        /// <summary>
        /// The Persian date of dateTime in the given layout; with hasTime, " HH:mm" follows.
        /// </summary>
        public static string ToPersianDateString(this DateTime dateTime, PersianDateFormat format = PersianDateFormat.YearMonthDayWithSlash, bool hasTime = false)
        {
            var year = Persian.GetYear(dateTime);
            var month = Persian.GetMonth(dateTime);
            var day = Persian.GetDayOfMonth(dateTime);
            string date;
            switch (format)
            {
                case PersianDateFormat.yyyymmdd8:
                case PersianDateFormat.YYYYMMDD:
                    date = $"{year:0000}{month:00}{day:00}";
                    break;
                case PersianDateFormat.Short:
                    date = $"{year % 100:00}/{month:00}/{day:00}";
                    break;
                case PersianDateFormat.yyyy_MM_dd:
                    date = $"{year:0000}-{month:00}-{day:00}";
                    break;
                default:
                    date = $"{year:0000}/{month:00}/{day:00}";
                    break;
            }
            return hasTime ? date + " " + dateTime.ToString("HH:mm", CultureInfo.InvariantCulture) : date;
        }

        /// <summary>
        /// Reads a Persian date ("1402/01/05", "1402-01-05" or "14020105") and a time "HH:mm" into a
        /// DateTime. Text that is not such a date throws.
        /// </summary>
        public static DateTime PersianToDateTime(this string persianDate, string time = "00:00")
        {
            var digits = new string(persianDate.Where(char.IsDigit).ToArray());
            var parts = persianDate.Split(new[] { '/', '-', '_' }, StringSplitOptions.RemoveEmptyEntries);
            int year, month, day;
            if (parts.Length == 3)
            {
                year = int.Parse(parts[0].Trim());
                month = int.Parse(parts[1].Trim());
                day = int.Parse(parts[2].Trim());
            }
            else if (digits.Length == 8)
            {
                year = int.Parse(digits.Substring(0, 4));
                month = int.Parse(digits.Substring(4, 2));
                day = int.Parse(digits.Substring(6, 2));
            }
            else
            {
                throw new FormatException("Invalid Persian date: " + persianDate);
            }
            var timeParts = (time ?? "00:00").Split(':');
            var hour = int.Parse(timeParts[0]);
            var minute = timeParts.Length > 1 ? int.Parse(timeParts[1]) : 0;
            return Persian.ToDateTime(year, month, day, hour, minute, 0, 0);
        }

        /// <summary>
        /// The Gregorian date as "yyyy/MM/dd", with " HH:mm:ss" when hasTime.
        /// </summary>
        public static string GetGregorianDateTime(DateTime dateTime, bool hasTime = true)
        {
            return dateTime.ToString(hasTime ? "yyyy/MM/dd HH:mm:ss" : "yyyy/MM/dd", CultureInfo.InvariantCulture);
        }

        public static DateTime SubtractMinutes(DateTime dateTime, int minutes)
        {
            return dateTime.AddMinutes(-minutes);
        }

        public static string GetShamsiDate(this DateTime dateTime, bool hasTimeItem = true)
        {
            return Common.GetShamsiDate(dateTime, hasTimeItem);
        }

        public static string GetShamsiDateShort(this DateTime dateTime, bool hasTimeItem = true)
        {
            return Common.GetShamsiDateShort(dateTime, hasTimeItem);
        }
    }

    /// <summary>
    /// Extensions on text used by the manager, the service and the socket servers.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>"10.0.0.5:4370" gives "10.0.0.5".</summary>
        public static string ToIp(this string endPoint)
        {
            var index = endPoint.LastIndexOf(':');
            return (index < 0 ? endPoint : endPoint.Substring(0, index)).Trim('[', ']');
        }

        /// <summary>"10.0.0.5:4370" gives 4370; no port gives 0.</summary>
        public static int ToPort(this string endPoint)
        {
            var index = endPoint.LastIndexOf(':');
            int port;
            return index >= 0 && int.TryParse(endPoint.Substring(index + 1), out port) ? port : 0;
        }

        public static string TrimAll(this string str, List<string> charToTrim, bool toUpperResult = false)
        {
            return Common.TrimAll(str, charToTrim, toUpperResult);
        }

        /// <summary>Appends slash unless the text already ends with it: "/" (an address) unless told.</summary>
        public static string SlashAtTheEnd(this string path, string slash = "/")
        {
            return path.EndsWith(slash) ? path : path + slash;
        }

        public static Version VersionFormat(this string version)
        {
            return CommonStatic.VersionFormat(version);
        }

        public static Image ByteArrayToImage(this byte[] bytes)
        {
            return Common.ByteArrayToImage(bytes);
        }
    }

    public static class CommonStatic
    {
        /// <summary>
        /// A version text as a four-part Version: blanks are dropped and missing parts are 0, so
        /// " 1401.2 " gives 1401.2.0.0. Text without a number (Settings.UpdateVersion's default '')
        /// gives 1401.0.0.0, the callers' "no version".
        /// </summary>
        public static Version VersionFormat(string version)
        {
            var parts = version.Replace(" ", string.Empty).Split('.').Where(p => p.Length > 0).Select(int.Parse).ToList();
            if (parts.Count == 0)
                return new Version(1401, 0, 0, 0);
            while (parts.Count < 4)
                parts.Add(0);
            return new Version(parts[0], parts[1], parts[2], parts[3]);
        }

        /// <summary>Arabic Yeh and Kaf become the Persian letters.</summary>
        public static string PersianChar(string text)
        {
            return text?.Replace('\u064A', '\u06CC').Replace('\u0643', '\u06A9');
        }

        /// <summary>Latin digits become Persian digits.</summary>
        public static string ToPersianNumber(this string text)
        {
            if (text == null) return null;
            var sb = new StringBuilder(text.Length);
            foreach (var ch in text)
                sb.Append(ch >= '0' && ch <= '9' ? (char)('\u06F0' + (ch - '0')) : ch);
            return sb.ToString();
        }
    }

    public static class DnsHelper
    {
        [DllImport("dnsapi.dll", EntryPoint = "DnsFlushResolverCache")]
        private static extern uint DnsFlushResolverCache();

        /// <summary>
        /// The first IPv4 address of a host name, or an empty text when it does not resolve.
        /// flushCache first empties the system resolver cache.
        /// </summary>
        public static string ToIPAddress(string dnsAddress, bool flushCache = true)
        {
            if (string.IsNullOrWhiteSpace(dnsAddress))
                return string.Empty;
            try
            {
                if (flushCache)
                    FlushMyCache();
                var address = Dns.GetHostAddresses(dnsAddress.Trim())
                    .FirstOrDefault(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                return address?.ToString() ?? string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// True when the address is this machine's: a loopback address or one of its interfaces.
        /// </summary>
        public static bool IsServer(string ipAddress)
        {
            IPAddress address;
            if (!IPAddress.TryParse(ToIPAddressOrSelf(ipAddress), out address))
                return false;
            if (IPAddress.IsLoopback(address))
                return true;
            return NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Any(u => u.Address.Equals(address));
        }

        /// <summary>
        /// Empties the Windows resolver cache; where there is none (no dnsapi.dll) nothing is done.
        /// </summary>
        public static void FlushMyCache()
        {
            try
            {
                DnsFlushResolverCache();
            }
            catch (DllNotFoundException) { }
            catch (EntryPointNotFoundException) { }
        }

        private static string ToIPAddressOrSelf(string host)
        {
            IPAddress address;
            return IPAddress.TryParse(host ?? string.Empty, out address) ? host : ToIPAddress(host, false);
        }
    }

    /// <summary>
    /// Display names of the enums shown in the manager's lists.
    /// </summary>
    public static class BRIRARIATypesToString
    {
        /// <summary>
        /// The name declared first for the value: an alias shares it, and ToString may give either.
        /// </summary>
        public static string HardwareTypesToString(HardwareTypes hardwareTypes)
        {
            return typeof(HardwareTypes).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                .FirstOrDefault(f => (HardwareTypes) f.GetValue(null) == hardwareTypes)?.Name ?? hardwareTypes.ToString();
        }

        public static string DateTypeToString(DateType dateType)
        {
            return dateType == DateType.Miladi ? "Gregorian" : dateType == DateType.Shamsi ? "Persian" : dateType.ToString();
        }

        public static string ScheduleTypeToString(ScheduleType scheduleType)
        {
            return SplitWords(scheduleType.ToString());
        }

        public static string UserTypeToString(UserType userType)
        {
            return SplitWords(userType.ToString());
        }

        /// <summary>0 gives the first month of the year.</summary>
        public static string MonthToString(int month)
        {
            return CultureInfo.InvariantCulture.DateTimeFormat.MonthNames[month];
        }

        public static string DBExportFieldsTypeToString(DBExportFieldsType type)
        {
            return SplitWords(type.ToString());
        }

        public static string DBExportTimeFormatToString(DBExportTimeFormat format)
        {
            switch (format)
            {
                case DBExportTimeFormat.Normal24: return "HHmm";
                case DBExportTimeFormat.HH: return "HH";
                case DBExportTimeFormat.MM: return "mm";
                default: return "Minutes";
            }
        }

        public static string DBExportDateFormatToString(DBExportDateFormat format)
        {
            return format == DBExportDateFormat.Custom ? "Custom" : format.ToString();
        }

        public static string DBExportSpecialDataTypeToString(DBExportSpecialDataType type)
        {
            return SplitWords(type.ToString());
        }

        private static string SplitWords(string name)
        {
            var sb = new StringBuilder();
            for (var i = 0; i < name.Length; i++)
            {
                if (i > 0 && char.IsUpper(name[i]) && char.IsLower(name[i - 1]))
                    sb.Append(' ');
                sb.Append(name[i]);
            }
            return sb.ToString();
        }
    }
}
