/*
 * Pairs a log message with its timestamp and renders both as one line of text, message first.
 */
using System;

namespace EClockWebSocketHelper.Log
{
    public class LogEntry
    {
        public string Message { get; set; }
        public DateTime DateTime { get; set; }

        public LogEntry(string message, DateTime dateTime)
        {
            Message = message;
            DateTime = dateTime;
        }

        public LogEntry(string message)
            : this(message, DateTime.Now)
        { }

        /// <summary>
        /// Yields "message - yyyy/MM/dd HH:mm:ss" with 24-hour time; each "/" becomes the current
        /// culture's date separator.
        /// </summary>
        public override string ToString()
        {
            return Message + " - " + DateTime.ToString("yyyy/MM/dd HH:mm:ss");
        }
    }
}
