using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BRIRARIA.Hardware.WinService
{
    /// <summary>
    /// The update packages stored in the database (table DBUpdates), read by the self-update.
    /// </summary>
    [Database(Name = "EOSDB")]
    internal class DataClassesHardwareDataContext : DataContext
    {
        private static readonly MappingSource MappingSource = new AttributeMappingSource();

        /// <summary>
        /// The service's database, set when the service loads its connection string.
        /// </summary>
        internal static string DefaultConnectionString { get; set; } = string.Empty;

        public DataClassesHardwareDataContext() : base(DefaultConnectionString, MappingSource)
        {
        }

        public Table<DBUpdate> DBUpdates => GetTable<DBUpdate>();
    }

    [Table(Name = "dbo.DBUpdates")]
    internal class DBUpdate
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, DbType = "int NOT NULL IDENTITY")]
        public int UpdateId { get; set; }

        [Column(DbType = "nvarchar(100)")]
        public string UpdateName { get; set; }

        [Column(DbType = "varbinary(MAX)", UpdateCheck = UpdateCheck.Never)]
        public Binary Update { get; set; }
    }
}
