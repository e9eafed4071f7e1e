// Stand-in for the ADODB COM interop library: only the connection object and its ConnectionString,
// which the manager's export form passes through the data-link dialog.
namespace ADODB
{
    public interface _Connection
    {
        string ConnectionString { get; set; }
    }

    public interface Connection : _Connection
    {
    }

    public class ConnectionClass : Connection
    {
        public string ConnectionString { get; set; } = string.Empty;
    }
}
