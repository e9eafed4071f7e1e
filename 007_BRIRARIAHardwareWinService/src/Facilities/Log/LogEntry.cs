/*
 * Pairs a log message with a timestamp and formats both as a single line.
 */
using System;

namespace BRIRARIA.Hardware.WinService.Facilities.Log
{
    public class LogEntry
    {
        public LogEntry(string message, DateTime dateTime)
        {
            Message = message;
            DateTime = dateTime;
        }

        /// <summary>
        /// Stamps the entry with local time at construction, not UTC.
        /// </summary>
        public LogEntry(string message) : this(message, DateTime.Now)
        {
        }

        public string Message { get; set; }
        public DateTime DateTime { get; set; }

        public override string ToString()
        {
            return Message + " - " + DateTime.ToString("yyyy/MM/dd HH:mm:ss");
        }
    }
}
