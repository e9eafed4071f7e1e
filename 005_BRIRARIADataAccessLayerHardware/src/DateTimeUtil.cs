/*
 * Converts between text and DateTime. ParseDateTime tries a fixed list of slash-separated patterns
 * under the invariant culture, then falls back to the current culture's general parser, and
 * returns null for blank input or when neither succeeds. NowFormatedGregorian turns the DateTime
 * it is given into zero-padded year/month/day text, with an optional 24-hour time. Both methods
 * wrap any exception in a new Exception whose message carries the input.
 */
using System;
using System.Globalization;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    public class DateTimeUtil
    {
        /// <summary>
        /// One shared calendar, so the extracted parts are Gregorian whatever calendar the current
        /// culture uses.
        /// </summary>
        private static readonly GregorianCalendar _gregorian = new GregorianCalendar();

        public static DateTime? ParseDateTime(string input)
        {
            try
            {
                if (String.IsNullOrWhiteSpace(input))
                    return null;
                // Order matters, because exact matching takes the first pattern that fits. An
                // input starting 03/04 reads as month 3, day 4. An input starting 25/04 fails the
                // month-first patterns and is read day-first as day 25 of month 4.
                string[] formats = {"MM/dd/yyyy HH:mm:ss","MM/dd/yyyy","yyyy/MM/dd HH:mm:ss","yyyy/MM/dd","dd/MM/yyyy HH:mm:ss","dd/MM/yyyy"};

                DateTime parsedDate;
                try
                {
                    if (DateTime.TryParseExact(input, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                    {
                        return parsedDate;
                    }
                }
                catch (Exception)
                {
                    throw new Exception("A_TryParseExact : input : " + input + " - ");
                }
                try
                {
                    // The fallback depends on the host's culture settings, so text outside the
                    // listed patterns can parse differently from one machine to another.
                    if (DateTime.TryParse(input, CultureInfo.CurrentCulture, DateTimeStyles.None, out parsedDate))
                    {
                       return parsedDate;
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

                string dayTypeName = string.Empty;


                if (hasTime)
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0:0000}/{1:00}/{2:00} {3:00}:{4:00}:{5:00}", year, month, day, hour, minute, second);
                }
                else
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0:0000}/{1:00}/{2:00}", year, month, day);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("NowFormatedGregorian(dateTime, hasTime) -> dateTime :  {0} - Date : {1}/{2}/{3} {4}:{5}:{6} - error : {7}", dateTime, year, month, day, hour, minute, second, ex.Message));
            }
        }

    }
}
