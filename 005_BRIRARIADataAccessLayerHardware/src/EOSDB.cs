/*
 * Maps the EOSDB database through LINQ to SQL, exposing each mapped table as a Table<T> field that
 * queries and changes go through. Both constructors can run CheckDatabaseStructure, but only while
 * the static DatabaseStructureChecked flag is false, so the flag is shared by every instance in
 * the process. Each construction also stores its connection string in a static field, so the most
 * recently built context decides that value for all instances.
 */
namespace BRIRARIA.DataAccessLayer.Hardware
{
    using System;
    using System.Linq.Expressions;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data.SqlClient;
    using System.ServiceProcess;

    [Database(Name = "EOSDB")]
    public partial class EOSDB : DataContext
    {
        /// <summary>
        /// Static and overwritten by every constructor call, so concurrent contexts on different
        /// connections leave only the last string here.
        /// </summary>
        private static string _ConnectionString;
        /// <summary>
        /// Process-wide switch that suppresses the structure check in later constructions while
        /// true; the public property can reset it to force another check.
        /// </summary>
        private static bool _databaseStructureChecked;

        #region System Constructor
        /// <summary>
        /// Defaults to 1; callers running as another service must set it after construction.
        /// </summary>
        public int ServiceId { get; set; } = 1;
        /// <summary>
        /// Per instance, so locking on it serializes only threads that share this same context.
        /// </summary>
        private object _HardwareInfoUpdateLock = new object();

        #region "ServiceDB"

        /// <summary>
        /// The DataContext base constructor fills public Table&lt;T&gt; fields like these for
        /// mapped entity types, so no assignment appears here.
        /// </summary>
        public Table<HardwareGroup> HardwareGroups;
        public Table<Hardware> Hardwares;
        public Table<Connection> Connections;
        public Table<ClockRecord> ClockRecords;
        public Table<User> Users;
        public Table<UserHardware> UserHardwares;

       public Table<ServiceExportApplication> ServiceExportApplications;
        public Table<ServiceExportApplicationHardware> ServiceExportApplicationHardwares;

        #endregion

        #region "Setting Tables"
        public Table<Settings> DBSettings;
        public Table<DBExport> DBExports;
        public Table<DBExportField> DBExportFields;

        public Table<HardwareReadSchedule> HardwareReadSchedules;
        public Table<HardwareParkingSetting> HardwareParkingSettings;
        public Table<WinKart> WinKarts;
        #endregion

        #region "Update Tables"
        public Table<TibboAddressBook> TibboAddressBooks;
        public Table<LogHistory> LogHistorys;
        public Table<FirmwareUpdateHistory> FirmwareUpdateHistories;
        public Table<HardwareUpdateType> HardwareUpdateTypes;
        public Table<HardwareUpdateSetting> HardwareUpdateSettings;
        public Table<HardwareUpdateSetting_Detail> HardwareUpdateSetting_Details;
        public Table<HardwareUpdateSetting_Detail_History> HardwareUpdateSetting_Detail_Histories;
        #endregion

        #region "VHT Tables"
        public Table<VirtualHardwareMap> VirtualHardwareMaps;
        #endregion

        #region "PersonItems"

        public Table<PersonItems> PersonItems;

        #endregion

        #region "SmsConfig"
        public Table<SmsConfig> SmsConfig;

        #endregion

        #region "Official Holiday"

        public Table<OfficialHoliday> OfficialHolidays;
        #endregion

        #region "MultiSetting in Mobile setting/Biometric Setting/Data Excepoting/GPRS Mode"
        public Table<MultiServiceSetting> MultiServiceSettings;

        #endregion

        #region "EClockDumpingTemp"
        public Table<EClockDumpingTemp> EClockDumpingTemp;
        #endregion

        #region send sms history
        public Table<SendSmsHistory> SendSmsHistory;
        #endregion

        #region "Hardware Update Platform"
        public Table<HardwareUpdatePlatform> HardwareUpdatePlatforms;
        #endregion

        public EOSDB(IDbConnection connection, bool checkDatabaseStructure = true)
            : base(connection)
        {
            // Runs before _ConnectionString is updated, and any exception from the check
            // propagates to the caller, unlike in the string overload.
            if (checkDatabaseStructure && !_databaseStructureChecked)
            {
                CheckDatabaseStructure();
            }
            _ConnectionString = connection.ConnectionString;
        }
        /// <summary>
        /// With logCommand set, the SQL that LINQ to SQL sends is written to the console.
        /// </summary>
        public EOSDB(string connectionString, bool checkDatabaseStructure = true, bool logCommand = false)
            : base(new SqlConnection(connectionString))
        {
            // Log is assigned before the structure check, so commands the context issues during
            // that check are printed too.
            if (logCommand)
            {
                Log = Console.Out;
            }
            if (checkDatabaseStructure && !_databaseStructureChecked)
            {
                // Any failure in the check is caught and its message discarded, so construction
                // still succeeds.
                try
                {
                    CheckDatabaseStructure();
                }
                catch (Exception e)
                {
                    string es = e.Message;
                }
            }
            _ConnectionString = connectionString;
        }
        #endregion
        readonly string _databaseName = "EOSDB";

        /// <summary>
        /// Ten four-character prefixes held as strings.
        /// </summary>
        private List<string> StEliteStartSerialRange = new List<string> { "1271", "1281", "1251", "1261", "1351", "1361", "1331", "1341", "1311", "1321" };

    #region "Multi Services Definitions"
    /// <summary>
    /// Static, so setting it affects the structure check for every EOSDB created afterwards in the
    /// process.
    /// </summary>
    public static bool DatabaseStructureChecked
    {
            get
            {
                return _databaseStructureChecked;
            }
            set
            {
                _databaseStructureChecked = value;
            }
        }

        /// <summary>
        /// Returns an expression tree rather than a delegate so LINQ to SQL can translate it into
        /// the query's WHERE clause. For myServiceId "3" it matches ServiceName exactly
        /// "WinService3"; with checkForActiveStatus true the row must also have IsActive equal to
        /// true.
        /// </summary>
        private static Expression<Func<MultiServiceSetting, bool>> Condition(string myServiceId, bool checkForActiveStatus)
        {
            if (checkForActiveStatus)
                return rec => rec.ServiceName.Equals(string.Format("WinService{0}", myServiceId)) && rec.IsActive == true;
            else
                return rec => rec.ServiceName.Equals(string.Format("WinService{0}", myServiceId));


        }

    #endregion
    }
}
