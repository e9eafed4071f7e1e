namespace Briraria.Logging
{
    /// <summary>
    /// Log sink handed to the lock classes. Each caller passes its own implementation.
    /// </summary>
    public interface ILogProvider
    {
        void Log(string message, LogLevel logLevel);
    }

    public enum LogLevel
    {
        Error,
        Warn,
        Info,
        High,
        Verbose
    }
}
