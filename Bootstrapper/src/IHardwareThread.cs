namespace Bootstrapper
{
    /// <summary>
    /// A device worker of the hardware service, as the export modules see it.
    /// </summary>
    public interface IHardwareThread
    {
        void LogHardwareThreadInFile(string logMessage);

        int GetHardwareState();
    }

    /// <summary>
    /// Gives export modules the service settings they need, by setting name.
    /// </summary>
    public interface IHardwareThreadConfig
    {
        object GetHardwareThreadConfig(string key);
    }
}
