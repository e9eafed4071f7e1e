/*
 * Formatting, parsing and elapsed-day checks for Gregorian dates. Both NowFormatedGregorian
 * overloads read year through second from a shared GregorianCalendar and print them zero-padded as
 * "yyyy/MM/dd", with "HH:mm:ss" added on request, under the invariant culture, so the output does
 * not depend on the machine's locale. ParseDateTime tries a fixed list of formats before falling
 * back to current-culture parsing, and DaysPassed compares whole days against today. Errors are
 * rethrown as plain Exceptions whose message carries the input values.
 */
namespace Briraria.LockAdaptor.Common
{
    using System;


    using System.Globalization;

    public static class DateUtil
    {
        /// <summary>
        /// The single calendar every method uses to split dates into fields and to add days.
        /// </summary>
        private static readonly GregorianCalendar _gregorian = new GregorianCalendar();

        /// <summary>
        /// این متد تاریخ جاری سیستم را بر میگرداند
        /// </summary>
        /// <param name="hasTime">اگر پارامتر ارسال نشود تاریخ بدون قسمت زمان فرمت می شود</param>
        /// <returns>تاریخ با فرمت یوزر</returns>
        public static string NowFormatedGregorian(bool hasTime = false)
        {
            // Local time is read once, so all six fields come from the same instant.
            DateTime dt = DateTime.Now;
            int year = 0, month = 0, day = 0, hour = 0, minute = 0, second = 0;

            try
            {
                year = _gregorian.GetYear(dt);
                month = _gregorian.GetMonth(dt);
                day = _gregorian.GetDayOfMonth(dt);
                hour = _gregorian.GetHour(dt);
                minute = _gregorian.GetMinute(dt);
                second = _gregorian.GetSecond(dt);

                string formatedDate = string.Empty;

                // Hour 9, minute 5 and second 7 print as "09:05:07"; a one-digit month or day is
                // padded the same way.
                if (hasTime)
                    return string.Format(CultureInfo.InvariantCulture, "{0:0000}/{1:00}/{2:00} {3:00}:{4:00}:{5:00}", year, month, day, hour, minute, second);
                else
                    return string.Format(CultureInfo.InvariantCulture, "{0:0000}/{1:00}/{2:00}", year, month, day);
            }
            catch (Exception ex)
            {
                // The message shows the fields read before the failure, with zeros for the rest.
                throw new Exception(string.Format("NowFormatedGregorian(hasTime) -> Date : {0}/{1}/{2} {3}:{4}:{5} - error : {6}", year, month, day, hour, minute, second, ex.Message));
            }
        }

        /// <summary>
        /// Same output as the parameterless overload but for a given value. DateTimeKind is
        /// ignored, so a UTC value is printed as UTC, not converted to local time.
        /// </summary>
        public static string NowFormatedGregorian(DateTime dateTime, bool hasTime = false)
        {
            int year = 0, month = 0, day = 0, hour = 0, minute = 0, second = 0;

            try
            {
                year = _gregorian.GetYear(dateTime);
                month = _gregorian.GetMonth(dateTime);
                day = _gregorian.GetDayOfMonth(dateTime);
                hour = _gregorian.GetHour(dateTime);
                minute = _gregorian.GetMinute(dateTime);
                second = _gregorian.GetSecond(dateTime);

                string formatedDate = string.Empty;

                if (hasTime)
                    return string.Format(CultureInfo.InvariantCulture, "{0:0000}/{1:00}/{2:00} {3:00}:{4:00}:{5:00}", year, month, day, hour, minute, second);
                else
                    return string.Format(CultureInfo.InvariantCulture, "{0:0000}/{1:00}/{2:00}", year, month, day);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("NowFormatedGregorian(dateTime, hasTime) -> dateTime :  {0} - Date : {1}/{2}/{3} {4}:{5}:{6} - error : {7}", dateTime, year, month, day, hour, minute, second, ex.Message));
            }
        }

        /// <summary>
        /// Formats are tried in order, so text whose first two fields are both 12 or less, such as
        /// 05/06/yyyy, is read month-first and never reaches the dd/MM formats. Day-first applies
        /// only when the first field is above 12. Whitespace-only input, or text that no parse
        /// accepts, returns null.
        /// </summary>
        public static DateTime? ParseDateTime(string input)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(input))
                    return null;

                DateTime result;

                string[] formats = { "MM/dd/yyyy HH:mm:ss", "MM/dd/yyyy", "yyyy/MM/dd HH:mm:ss", "yyyy/MM/dd", "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy" };

                try
                {
                    // The exact formats need a two-digit month and day and a four-digit year;
                    // anything else falls through to the culture parse.
                    if (DateTime.TryParseExact(input, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                    {
                        return result;
                    }
                }
                catch (Exception)
                {
                    throw new Exception("A_TryParseExact : input : " + input + " - ");
                }

                try
                {
                    // This fallback uses the machine's current culture, so the same text can give
                    // different dates on differently configured machines.
                    if (DateTime.TryParse(input, CultureInfo.CurrentCulture, DateTimeStyles.None, out result))
                    {
                        return result;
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
            return null;
        }

        public static bool DaysPassed(DateTime startDate, int days = 30)
        {
            // Holds startDate cut to midnight; the time of day is dropped.
            DateTime beginDateMinusOneDay = new DateTime(_gregorian.GetYear(startDate), _gregorian.GetMonth(startDate), _gregorian.GetDayOfMonth(startDate));

            DateTime endDate = _gregorian.AddDays(beginDateMinusOneDay, days);
            DateTime now = new DateTime(_gregorian.GetYear(DateTime.Now), _gregorian.GetMonth(DateTime.Now), _gregorian.GetDayOfMonth(DateTime.Now));

            // Only whole days are compared. With days = 30 and a start on day 1 at 23:00, the
            // result becomes true from day 31 at 00:00; with days = 0 it is true from the start
            // day itself.
            return now >= endDate;
        }
    }
}
