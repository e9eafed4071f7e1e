/*
 * Contract for log sinks that accept entries or plain messages, with or without a severity level.
 */
namespace EClockWebSocketHelper.Log
{
    public interface ILogProvider
    {
        void Log(LogEntry logEntry, LogLevel logLevel);

        void Log(LogEntry logEntry);

        void Log(string message, LogLevel logLevel);

        void Log(string message);
    }
}
