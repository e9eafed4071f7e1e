namespace BRIRARIA.Utils
{
    /// <summary>
    /// Settings for one database connection and the SQL script run against it. ConnectionTimeout
    /// is in seconds and starts at 30, as the export form's field does.
    /// </summary>
    public class DatabaseScriptItems
    {
        public int ConnectionType { get; set; }
        public bool IsActive { get; set; }
        public string ConnectionString { get; set; } = string.Empty;
        public int ConnectionTimeout { get; set; } = 30;
        public string SqlScript { get; set; } = string.Empty;
    }
}
