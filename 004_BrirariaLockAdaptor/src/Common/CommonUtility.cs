/*
 * Static helpers for dates, application-type grouping and version parsing. GetRandomDateInRange
 * reads fixed-position year/month/day strings and picks a day inside the range. GetCurrentDate
 * returns today's local date at midnight, and IsInClockToolsSecondRangeDate compares it with
 * ClockToolsBaseReleaseDate plus twelve months. IsEts and IsEtsEmployee test membership in fixed
 * sets of ApplicationType values, and NormalizeVersionString turns loose version tags into a
 * four-part Version. The only shared state is the static release-date property.
 */
namespace Briraria.LockAdaptor.Common
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Globalization;

    public class CommonUtility
    {
        public const string BeginDefaultRange = "2022/08/23";
        public const string EndDefaultRange = "2022/09/23";
        public const string EtsNoUpdateLimitationMinimumVersion = "2.1.6.00";
        /// <summary>
        /// The date is formatted to a string and parsed back with Convert.ToDateTime under the
        /// current culture, so the stored value is midnight of that day.
        /// </summary>
        public static DateTime ClockToolsBaseReleaseDate { get; protected set; } = Convert.ToDateTime(new DateTime(2022, 6, 16, 0, 0, 0).ToString("yyyy/MM/dd", CultureInfo.InvariantCulture));

        /// <summary>
        /// If either string is null or empty, the outputs stay 0/0/0. Fields are read by position
        /// (chars 0-3, 5-6 and 8-9), so any one-character separator works but unpadded months or
        /// days do not. Random.Next(diffDays) returns 0 to diffDays-1, so a 31-day range gives
        /// offsets 0 to 30 and never the end date itself. Equal dates give offset 0, and an end
        /// before the begin makes Next throw ArgumentOutOfRangeException.
        /// </summary>
        public static void GetRandomDateInRange(string beginRangeStr, string endRangeStr, out int outYear, out int outMonth, out int outDay)
        {
            outYear = 0;
            outMonth = 0;
            outDay = 0;

            if (string.IsNullOrEmpty(beginRangeStr) || string.IsNullOrEmpty(endRangeStr))
                return;

            int beginYear = int.Parse(beginRangeStr.Substring(0, 4));
            int beginMonth = int.Parse(beginRangeStr.Substring(5, 2));
            int beginDay = int.Parse(beginRangeStr.Substring(8, 2));
            int endYear = int.Parse(endRangeStr.Substring(0, 4));
            int endMonth = int.Parse(endRangeStr.Substring(5, 2));
            int endDay = int.Parse(endRangeStr.Substring(8, 2));
            DateTime beginDate = new DateTime(beginYear, beginMonth, beginDay, CultureInfo.InvariantCulture.Calendar);

            DateTime endDate = new DateTime(endYear, endMonth, endDay, CultureInfo.InvariantCulture.Calendar);

            int diffDays = (endDate - beginDate).Days;
            beginDate = beginDate.AddDays(new Random().Next(diffDays));

            outYear = beginDate.Year;
            outMonth = beginDate.Month;
            outDay = beginDate.Day;
        }

        /// <summary>
        /// Takes Date to drop the time, then round-trips through an invariant "yyyy/MM/dd 00:00:00"
        /// string parsed with the current culture, giving today at midnight local time.
        /// </summary>
        public static DateTime GetCurrentDate()
        {
            var now = DateTime.Now;
            now = now.Date;
            return Convert.ToDateTime(now.ToString("yyyy/MM/dd 00:00:00", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Returns true for the eight listed values: ETS, ETSWeb and the employee and
        /// time-attendance modules, services and web variants. Other ETS-named values, such as
        /// ETSPersonelPanel, ETSDashboard, ETSMessenger and ETSAI, return false.
        /// </summary>
        public static bool IsEts(ApplicationType applicationType)
        {
            return applicationType == ApplicationType.ETS
                   || applicationType == ApplicationType.ETSWeb
                   || applicationType == ApplicationType.ETSEmployee
                   || applicationType == ApplicationType.ETSTimeAttendance
                   || applicationType == ApplicationType.ETSEmployeeService
                   || applicationType == ApplicationType.ETSWebEmployee
                   || applicationType == ApplicationType.ETSTimeAttendanceService
                   || applicationType == ApplicationType.ETSWebTimeAttendance;
        }

        /// <summary>
        /// A subset of IsEts that covers only the three employee variants.
        /// </summary>
        public static bool IsEtsEmployee(ApplicationType applicationType)
        {
            return applicationType == ApplicationType.ETSEmployee
                || applicationType == ApplicationType.ETSWebEmployee
                || applicationType == ApplicationType.ETSEmployeeService;
        }
        /// <summary>
        /// Returns true while today is on or before ClockToolsBaseReleaseDate plus twelve months,
        /// and both are at midnight, so the boundary day itself still counts as inside.
        /// </summary>
        public static bool IsInClockToolsSecondRangeDate()
        {
            var secondStartRegisterDate = ClockToolsBaseReleaseDate.AddMonths(12);
            var currentDate = GetCurrentDate();
            return currentDate <= secondStartRegisterDate;
        }

        /// <summary>
        /// Null, empty or whitespace input gives 0.0.0.0. For all-digit input, the first three
        /// characters become major, minor and build, and the rest becomes the revision, padded to
        /// two characters when it is one digit. For example, "110001" gives major 1, minor 1, build
        /// 0 and revision "001", so the result is 1.1.0.1.
        /// </summary>
        public static Version NormalizeVersionString(string version)
        {
            if (string.IsNullOrWhiteSpace(version)) return new Version("0.0.0.0");

            if (version.All(char.IsDigit))
            {
                //this code is for "110001" : for situation we dont have a '.' in tag : all characters are digits
                var major = version.Length > 0 ? version[0].ToString() : "0";
                var minor = version.Length > 1 ? version[1].ToString() : "0";
                var build = version.Length > 2 ? version[2].ToString() : "0";
                var revision = version.Length > 3 ? version.Substring(3) : "0";
                if (revision.Length == 1)
                    revision = "0" + revision;

                return new Version(int.Parse(major), int.Parse(minor), int.Parse(build), int.Parse(revision));
            }

            var versionParts = version.Split('.');
            while (versionParts.Length < 4 && version.Length < 10)
                version += version.EndsWith(".") || version == "" ? "0" : ".0";// Probably 1.2 -> just a dot needs to be added to make it 1.2. then we can go ahead and append the second 0

            return new Version(string.Join(".", version.Split('.').Take(4)));
        }
    }
}
