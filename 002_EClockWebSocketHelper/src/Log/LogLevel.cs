/*
 * Severity levels from most to least severe; Fatal is 0 and Debug is 4.
 */
namespace EClockWebSocketHelper.Log
{
    public enum LogLevel
    {
        Fatal,
        Error,
        Warning,
        Information,
        Debug
    }
}
