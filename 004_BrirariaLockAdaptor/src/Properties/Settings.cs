namespace Briraria.LockAdaptor.Properties
{
    /// <summary>
    /// Settings of the lock service: idle minutes after which a silent client's socket, and then
    /// its backup entry, are dropped.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSetting]
        [global::System.Configuration.DefaultSettingValue("6")]
        public int validIdelTimeForSocket
        {
            get { return (int)this["validIdelTimeForSocket"]; }
        }

        [global::System.Configuration.ApplicationScopedSetting]
        [global::System.Configuration.DefaultSettingValue("60")]
        public int validIdelTimeForAppBackup
        {
            get { return (int)this["validIdelTimeForAppBackup"]; }
        }
    }
}
