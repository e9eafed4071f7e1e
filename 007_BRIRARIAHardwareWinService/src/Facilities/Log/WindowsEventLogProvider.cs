/*
 * Writes service log entries to the Windows Application event log under one named source, creating
 * the source when it does not exist yet. Every Log overload ends in Log(LogEntry, LogLevel), which
 * drops non-error entries while Logger.Enable is off and otherwise maps the level to an event
 * entry type under a lock. Logger holds that switch as a process-wide static, on by default.
 */
using System.Diagnostics;


namespace BRIRARIA.Hardware.WinService.Facilities.Log
{
    public class WindowsEventLogProvider : ILogProvider
    {
        private readonly object _lockObject = new object();

        private readonly EventLog _eventLog = new EventLog();

        public WindowsEventLogProvider(string eventSource)
        {
            // Creating an event source needs administrative rights, and this check lets later
            // starts skip the creation once the source exists.
            if (!EventLog.SourceExists(eventSource))
            {
                EventLog.CreateEventSource(eventSource, "Application");
            }
            _eventLog.Source = eventSource;
        }

        #region ILogProvider Members

        public void Log(LogEntry logEntry, LogLevel logLevel)
        {
            // One shared EventLog instance is used for every write, so calls are serialized.
            // With logging switched off (Logger.Enable), only errors are written.
            if (!Logger.Enable && logLevel != LogLevel.Error && logLevel != LogLevel.Fatal)
                return;
            lock (_lockObject)
            {
                // Error and Fatal become Error entries, Warning stays Warning, and Information and
                // Debug become Information; any other level falls through the switch and writes
                // nothing.
                switch (logLevel)
                {
                    case LogLevel.Error:
                    case LogLevel.Fatal:
                        _eventLog.WriteEntry(logEntry.ToString(), EventLogEntryType.Error);
                        break;

                    case LogLevel.Warning:
                        _eventLog.WriteEntry(logEntry.ToString(), EventLogEntryType.Warning);
                        break;
                    case LogLevel.Information:
                    case LogLevel.Debug:
                        _eventLog.WriteEntry(logEntry.ToString(), EventLogEntryType.Information);
                        break;
                };
            }
        }

        public void Log(LogEntry logEntry)
        {
            Log(logEntry, LogLevel.Information);
        }

        public void Log(string message, LogLevel logLevel)
        {
            Log(new LogEntry(message), logLevel);
        }

        public void Log(string message)
        {
            Log(message, LogLevel.Information);
        }

        #endregion
    }

    /// <summary>
    /// Switches the service's informational logging on and off (the EnableLog setting).
    /// </summary>
    public static class Logger
    {
        public static bool Enable { get; set; } = true;
    }
}
