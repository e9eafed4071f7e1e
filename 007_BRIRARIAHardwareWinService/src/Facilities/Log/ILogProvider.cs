/*
 * Declares a logging contract that takes a LogEntry or a plain string, each with or without a
 * LogLevel.
 */
namespace BRIRARIA.Hardware.WinService.Facilities.Log
{
    public interface ILogProvider
    {
        void Log(LogEntry logEntry, LogLevel logLevel);
        void Log(LogEntry logEntry);
        void Log(string message, LogLevel logLevel);
        void Log(string message);
    }

    public enum LogLevel
    {
        Fatal,
        Error,
        Warning,
        Information,
        Debug
    }
}
