/*
 * Formats dates as zero-padded year/month/day strings through a cached GregorianCalendar, parses
 * date strings against fixed formats with a current-culture fallback, and checks whether a number
 * of whole days has passed since a date. Formatting uses the invariant culture so digits and
 * separators stay the same whatever the machine's locale. Each formatter pads the year to four
 * digits and the other parts to two, so month 3 and day 5 appear as 03 and 05.
 */
using System;
using System.Globalization;

namespace BRIRARIA.HardwareManager
{
    public static class DateUtil
    {
        /// <summary>
        /// Caching Gregorian Calendar instance
        /// </summary>
        private static readonly GregorianCalendar _gregorian = new GregorianCalendar();

        public static string NowFormatedGregorian(bool hasTime = false)
        {
            // DateTime.Now is read once so every part comes from the same instant.
            var now = DateTime.Now;
            var year = _gregorian.GetYear(now);
            var month = _gregorian.GetMonth(now);
            var day = _gregorian.GetDayOfMonth(now);
            // GetHour gives a 0 to 23 value, so the time part is in 24-hour form.
            var hour = _gregorian.GetHour(now);
            var minute = _gregorian.GetMinute(now);
            var second = _gregorian.GetSecond(now);
            var weekDayName = string.Empty;

            return hasTime
                ? string.Format(CultureInfo.InvariantCulture, "{0:0000}/{1:00}/{2:00} {3:00}:{4:00}:{5:00}", year, month, day, hour, minute, second)
                : string.Format(CultureInfo.InvariantCulture, "{0:0000}/{1:00}/{2:00}", year, month, day);
        }

        /// <summary>
        /// Gives the same output as the parameterless overload for a supplied value; the DateTime
        /// is used as it is, with no time-zone conversion.
        /// </summary>
        public static string NowFormatedGregorian(DateTime dateTime, bool hasTime = false)
        {
            var year = _gregorian.GetYear(dateTime);
            var month = _gregorian.GetMonth(dateTime);
            var day = _gregorian.GetDayOfMonth(dateTime);
            var hour = _gregorian.GetHour(dateTime);
            var minute = _gregorian.GetMinute(dateTime);
            var second = _gregorian.GetSecond(dateTime);
            var weekDayName = string.Empty;

            return hasTime
                ? string.Format(CultureInfo.InvariantCulture, "{0:0000}/{1:00}/{2:00} {3:00}:{4:00}:{5:00}", year, month, day, hour, minute, second)
                : string.Format(CultureInfo.InvariantCulture, "{0:0000}/{1:00}/{2:00}", year, month, day);
        }

        public static DateTime? ParseDateTime(string input)
        {
            // Null, empty or whitespace-only input returns null before any parsing.
            if (string.IsNullOrWhiteSpace(input))
                return null;
            // TryParseExact accepts input matching any of these formats, and month-first wins for
            // ambiguous values; a day-first form only matches when the first field cannot be a
            // month, as when it is 25.
            string[] formats = {
                 "MM/dd/yyyy HH:mm:ss",
                 "MM/dd/yyyy",

                 "yyyy/MM/dd HH:mm:ss",
                 "yyyy/MM/dd",

                 "dd/MM/yyyy HH:mm:ss",
                 "dd/MM/yyyy",
                 };

            DateTime dt;
            if (DateTime.TryParseExact(input, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
            {
                return dt;
            }

            // Other forms fall back to the machine's current culture, so their result depends on
            // its locale.
            if (DateTime.TryParse(input, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt))
            {
                return dt;
            }
            // Null means neither the exact formats nor the culture parse accepted the input.
            return null;
        }


        public static bool DaysPassed(DateTime startDate,int days=30)
        {
            // Time of day is dropped from both dates so the comparison is in whole days.
            var persianDate = new DateTime(_gregorian.GetYear(startDate), _gregorian.GetMonth(startDate), _gregorian.GetDayOfMonth(startDate));
            var comparedDate = _gregorian.AddDays(persianDate, days);
            var now = new DateTime(_gregorian.GetYear(DateTime.Now), _gregorian.GetMonth(DateTime.Now), _gregorian.GetDayOfMonth(DateTime.Now));
            // With the default 30, a start at 23:00 on day 1 returns true from 00:00 on day 31.
            return now >= comparedDate;
        }

    }//End of DateUtil.
}//End of namespace.
