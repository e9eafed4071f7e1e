// Stand-in for the WinKart export library (the maker's library is not in the tree): it writes the
// clock records it is given into the WinKart database through SqlClient, table WinKartRecords, and
// reads its personnel (table Personnel).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using BrirariaClocks;
using SP_GetPersonInfo_Result = BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.SP_GetPersonInfo_Result;

namespace BRIRARIA.Utils
{
    /// <summary>
    /// How the WinKart database is logged into (stored as an int in the WinKart settings row).
    /// </summary>
    public enum SQLServerLoginType
    {
        WindowsAuthentication,
        SQLServerAuthentication
    }
}

namespace BRIRARIA.WinKart
{
    using BRIRARIA.Utils;

    /// <summary>
    /// A card whose entries and exits are approved.
    /// </summary>
    public class IoApprovedlist
    {
        public long Id { get; set; }
        public string KardNumber { get; set; }
        public string PerNo { get; set; }
    }

    public class WinKart
    {
        private readonly string _connectionString;
        private readonly bool _isActiveIoApproved;
        private readonly List<IoApprovedlist> _ioApprovedlist;
        private readonly bool _registerExtraLogs;
        private SqlConnection _savingConnection;

        public WinKart(string serverName, SQLServerLoginType loginType, string login, string password, string databaseName,
            bool intelligentIOStateProcessing, bool isActiveIoApproved, List<IoApprovedlist> ioApprovedlist,
            bool registerExtraLogs = false)
        {
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = serverName,
                InitialCatalog = databaseName,
                IntegratedSecurity = loginType == SQLServerLoginType.WindowsAuthentication
            };
            if (loginType == SQLServerLoginType.SQLServerAuthentication)
            {
                builder.UserID = login;
                builder.Password = password;
            }
            _connectionString = builder.ConnectionString;
            DBServerName = serverName;
            DBLoginType = loginType;
            DBLogin = login;
            DBPassword = password;
            DBName = databaseName;
            IntelligentIOStateProcessing = intelligentIOStateProcessing;
            _isActiveIoApproved = isActiveIoApproved;
            IsActiveIoApproved = isActiveIoApproved;
            _ioApprovedlist = ioApprovedlist ?? new List<IoApprovedlist>();
            _registerExtraLogs = registerExtraLogs;
        }

        public bool IntelligentIOStateProcessing { get; }

        public string DBServerName { get; }
        public SQLServerLoginType DBLoginType { get; }
        public string DBLogin { get; }
        public string DBPassword { get; }
        public string DBName { get; }
        public bool IsActiveIoApproved { get; }

        public string StartupPath { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

        public int HardwareId { get; set; }

        public StreamWriter WinkartLog { get; set; }

        public Exception LastError { get; private set; }

        /// <summary>
        /// Opens one connection that the following SaveRecord calls share.
        /// </summary>
        public void BeginSavingRecords()
        {
            EndSavingRecords();
            _savingConnection = new SqlConnection(_connectionString);
            _savingConnection.Open();
        }

        public void EndSavingRecords()
        {
            _savingConnection?.Dispose();
            _savingConnection = null;
        }

        /// <summary>
        /// Cards WinKart treats specially (no attendance), from table SpecialCards.
        /// </summary>
        public IList<long> GetSpecialCards()
        {
            var cards = new List<long>();
            using (var connection = new SqlConnection(_connectionString))
            using (var command = new SqlCommand("SELECT CardNo FROM SpecialCards", connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        cards.Add(Convert.ToInt64(reader[0]));
            }
            return cards;
        }

        /// <summary>
        /// The personnel of the WinKart database (table Personnel), for the valid-card lists; null
        /// with the error text when it cannot be read.
        /// </summary>
        public List<SP_GetPersonInfo_Result> GetPersonnelList(out string error)
        {
            error = string.Empty;
            try
            {
                var list = new List<SP_GetPersonInfo_Result>();
                using (var connection = new SqlConnection(_connectionString))
                using (var command = new SqlCommand(
                    "SELECT PerNo, FullName, KartNo, Section, WorkGroup, Gender, SectionId, WorkGroupId FROM Personnel", connection))
                {
                    connection.Open();
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                            list.Add(new SP_GetPersonInfo_Result
                            {
                                PerNo = Convert.ToString(reader["PerNo"]),
                                FullName = Convert.ToString(reader["FullName"]),
                                KartNo = Convert.ToString(reader["KartNo"]),
                                Section = Convert.ToString(reader["Section"]),
                                WorkGroup = Convert.ToString(reader["WorkGroup"]),
                                Gender = Convert.ToString(reader["Gender"]),
                                SectionId = Convert.ToString(reader["SectionId"]),
                                WorkGroupId = Convert.ToString(reader["WorkGroupId"])
                            });
                }
                return list;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Writes one record. The direction is kept only with intelligent IO processing on, and with
        /// IO approval on only for the approved cards; otherwise it is 0 (let WinKart decide).
        /// errorLog is "RPCARD" when the same card and time is already stored.
        /// </summary>
        public bool SaveRecord(ClockRecord crec, int hardwareId, int hardwareAddress, int hardwareCode, bool isIntelligent,
            out string errorLog, string hardwareName, bool checkIoInfo, out string savedHardwareName)
        {
            errorLog = string.Empty;
            savedHardwareName = hardwareName;
            LastError = null;
            var ownConnection = _savingConnection == null;
            var connection = _savingConnection ?? new SqlConnection(_connectionString);
            try
            {
                if (ownConnection)
                    connection.Open();
                var cardNo = crec.ID.ToString();
                var ioType = 0;
                if (IntelligentIOStateProcessing || checkIoInfo)
                {
                    if (!_isActiveIoApproved || _ioApprovedlist.Any(n => n.KardNumber == cardNo))
                        ioType = (int)crec.IOType;
                }

                using (var check = new SqlCommand(
                    "SELECT COUNT(*) FROM WinKartRecords WHERE CardNo = @CardNo AND RecordDateTime = @RecordDateTime", connection))
                {
                    check.Parameters.AddWithValue("@CardNo", cardNo);
                    check.Parameters.AddWithValue("@RecordDateTime", crec.DateTime);
                    if (Convert.ToInt32(check.ExecuteScalar()) > 0)
                    {
                        errorLog = "RPCARD";
                        return true;
                    }
                }

                using (var insert = new SqlCommand(
                    "INSERT INTO WinKartRecords (CardNo, RecordDateTime, IoType, HardwareId, HardwareAddress, HardwareCode, HardwareName) " +
                    "VALUES (@CardNo, @RecordDateTime, @IoType, @HardwareId, @HardwareAddress, @HardwareCode, @HardwareName)", connection))
                {
                    insert.Parameters.AddWithValue("@CardNo", cardNo);
                    insert.Parameters.AddWithValue("@RecordDateTime", crec.DateTime);
                    insert.Parameters.AddWithValue("@IoType", ioType);
                    insert.Parameters.AddWithValue("@HardwareId", hardwareId);
                    insert.Parameters.AddWithValue("@HardwareAddress", hardwareAddress);
                    insert.Parameters.AddWithValue("@HardwareCode", hardwareCode);
                    insert.Parameters.AddWithValue("@HardwareName", hardwareName ?? string.Empty);
                    insert.ExecuteNonQuery();
                }
                if (_registerExtraLogs)
                    WinkartLog?.WriteLine($"{DateTime.Now:yyyy/MM/dd HH:mm:ss} card {cardNo} {crec.DateTime:yyyy/MM/dd HH:mm:ss} io {ioType} saved");
                return true;
            }
            catch (Exception ex)
            {
                LastError = ex;
                errorLog = ex.Message;
                WinkartLog?.WriteLine($"{DateTime.Now:yyyy/MM/dd HH:mm:ss} save error: {ex.Message}");
                return false;
            }
            finally
            {
                if (ownConnection)
                    connection.Dispose();
            }
        }
    }
}
