/*
 * Polls the database for changes to the hardware shown in the monitor's grid and turns new device
 * records into grid updates and raised record events. CheckForHardwareChangedItems runs one pass:
 * it refreshes the cached hardware id list when NeedUpdateHardwareIds is set, loads those ids into
 * a session temp table, reads recently persisted hardware state, writes it into matching rows of
 * _dtHardwares, then reads each device's unsent dump records, hands each to HandleNewRecordStatus
 * and marks them sent. The pass stops early whenever _isInGettingHardwareList is set, so updates
 * never run during a grid reload. Reads and non-query commands go through small retry helpers that
 * sleep 500 ms between attempts. Failures are mostly logged through Common.Log or swallowed rather
 * than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BRIRARIA.Components;
using BRIRARIA.DataAccessLayer.Hardware;
using BrirariaClocks;

namespace BRIRARIA.Utils.Service
{
    using Hardware = BRIRARIA.DataAccessLayer.Hardware.Hardware;

    public partial class BRIRARIAWinServiceHardwareMonitor : UserControl
    {
        /// <summary>
        /// Matches a hardware entity to a user-hardware link by HardwareId and keeps it only if it
        /// is active and its thread has started. When Common.ServiceId is positive it must also
        /// belong to that service setting; otherwise any service passes.
        /// </summary>
        private bool ConditionSelectedHardware(UserHardware uh, Hardware h)
        {
            var serviceId = Common.ServiceId;
            if (serviceId > 0)
            {
                return h.HardwareId == uh.HardwareId &&
                       h.IsActive &&
                       h.ThreadStarted &&
                       h.MultiServiceSettingId == serviceId;
            }

            return h.HardwareId == uh.HardwareId &&
                   h.IsActive &&
                   h.ThreadStarted;
        }

        /// <summary>
        /// Applies the same active, started and service test as the overload above, but matches the
        /// link on the user's id instead of the hardware id. This overload does not compare h with
        /// uh.
        /// </summary>
        private bool ConditionSelectedHardware(User user, UserHardware uh, Hardware h)
        {
            var serviceId = Common.ServiceId;
            if (serviceId > 0)
            {
                return uh.UserId == user.UserId &&
                       h.IsActive &&
                       h.ThreadStarted &&
                       h.MultiServiceSettingId == serviceId;
            }

            return uh.UserId == user.UserId &&
                   h.IsActive && h.ThreadStarted;
        }

        /// <summary>
        /// Returns an expression tree rather than a delegate, so a LINQ provider can translate it
        /// into a query filter. The lambda captures the local serviceId, so a later change to
        /// Common.ServiceId does not alter an expression already built. With ServiceId 0 or less,
        /// hardware of any service setting passes.
        /// </summary>
        private System.Linq.Expressions.Expression<Func<Hardware, bool>> ConditionAllHardware()
        {
            var serviceId = Common.ServiceId;
            if (serviceId > 0)
            {
                return h => h.IsActive == true &&
                h.ThreadStarted == true &&
                h.MultiServiceSettingId == serviceId;
            }

            return h => h.IsActive == true &&
            h.ThreadStarted == true;
        }

        /// <summary>
        /// Prepares MyTempTable for one user. If the table exists, only that user's rows are
        /// deleted and other users' rows stay; otherwise it is created with UserId and Id columns.
        /// The name has no # and is looked up without a tempdb prefix, so this is an ordinary table
        /// that outlives the connection. Errors are logged, not thrown, so the caller cannot tell
        /// whether the table is ready.
        /// </summary>
        public void CreateOrTruncateTemporaryTable(int userId)
        {
            try
            {
                using (var connection = new SqlConnection(ApplicationConnectionStr))
                {
                    connection.Open();

                    using (var cmd = new SqlCommand(@"
                    IF OBJECT_ID('MyTempTable') IS NOT NULL
                    BEGIN
                        DELETE FROM MyTempTable WHERE UserId = @UserId;
                    END
                    ELSE
                    BEGIN
                        CREATE TABLE MyTempTable (UserId INT, Id INT);
                    END", connection))
                    {
                        // Zero lets the command run with no time limit.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@UserId", userId);
                        // Makes up to five tries with 500 ms pauses; a failure after the last try
                        // is silent, not raised.
                        ExecuteNonQueryCommand(cmd, 5);
                    }

                    connection?.Close();
                    connection?.Dispose();
                }
            }
            catch (SqlException ex)
            {
                Common.Log("SqlException: " + ex.Message, $"CreateOrTruncateTemporaryTable for userId : {userId}");
            }
            catch (Exception ex)
            {
                Common.Log("Exception: " + ex.Message, $"CreateOrTruncateTemporaryTable for userId : {userId}");
            }
        }

        /// <summary>
        /// Bulk-loads one (userId, id) row per entry of ids into MyTempTable, and an empty list
        /// writes no rows. SqlBulkCopy without column mappings matches columns by position, so the
        /// UserId-then-Id order here must match the table created by
        /// CreateOrTruncateTemporaryTable. Duplicate ids are inserted as they are, and a null list
        /// throws into the logging catch.
        /// </summary>
        public void InsertDataToTemporaryTable(int userId, List<int> ids)
        {
            try
            {
                using (var connection = new SqlConnection(ApplicationConnectionStr))
                {
                    connection.Open();
                    var dataTable = new DataTable();
                    dataTable.Columns.Add("UserId", typeof(int));
                    dataTable.Columns.Add("Id", typeof(int));

                    foreach (var id in ids)
                    {
                        dataTable.Rows.Add(userId, id);
                    }
                    using (var bulkCopy = new SqlBulkCopy(connection))
                    {
                        bulkCopy.DestinationTableName = "MyTempTable";
                        bulkCopy.WriteToServer(dataTable);
                    }

                    connection?.Close();
                    connection?.Dispose();
                }
            }
            catch (SqlException e)
            {
                Common.Log("SqlException: " + e.Message, $"InsertDataToTemporaryTable for userId : {userId}");
            }
            catch (Exception e)
            {
                Common.Log("Exception: " + e.Message, $"InsertDataToTemporaryTable for userId : {userId}");
            }
        }

        /// <summary>
        /// When true, HandleNewRecordStatus still refreshes the row's display, but it neither
        /// remembers the record nor raises the record event.
        /// </summary>
        public bool IsCancel { set; get; }

        /// <summary>
        /// Builds the rows that are bulk-copied into #HardwareIdList. The HardwareId-then-UserId
        /// column order matches that temp table's definition, which matters because the bulk copy
        /// maps columns by position.
        /// </summary>
        private DataTable CreateDataTable(List<int> ids, int userId)
        {
            var dt = new DataTable();
            dt.Columns.Add("HardwareId", typeof(int));
            dt.Columns.Add("UserId", typeof(int));
            foreach (var id in ids)
            {
                dt.Rows.Add(id, userId);
            }
            return dt;
        }

        /// <summary>
        /// Checks that a raw record is fresh. The fourth hyphen-separated part is parsed as a
        /// date-time with the thread's current culture, and the record passes only if that moment
        /// is at most five minutes before now. For example, a record stamped 3 minutes ago passes
        /// and one stamped 6 minutes ago fails. A stamp in the future gives a negative difference
        /// and also passes. Fewer than four parts or an unparsable stamp returns false.
        /// </summary>
        private bool IsDateTimeValid(string data)
        {
            var items = data.Split('-');
            if (items.Length < 4) return false;

            DateTime utcDateTime;
            if (!DateTime.TryParse(items[3], out utcDateTime)) return false;

            return (DateTime.Now - utcDateTime).TotalMinutes <= 5;
        }

        /// <summary>
        /// Runs one polling pass for the user and returns true when the pass finishes or there is
        /// no hardware. It returns false when a grid reload is in progress, the connection is null,
        /// a reader cannot be opened or an exception is caught. The caller owns the connection: it
        /// is opened here if closed but never closed, and the #HardwareIdList temp table lives on
        /// it between passes.
        /// </summary>
        public bool CheckForHardwareChangedItems(User user, bool isShowingIos, SqlConnection connection)
        {
            if (_isInGettingHardwareList || connection == null) return false;
            try
            {
                if (connection.State == ConnectionState.Closed)
                {
                    connection.Open();
                }

                SqlCommand command = null;
                var query = string.Empty;
                var serviceId = Common.ServiceId;
                // The id list is re-read only when flagged; otherwise the cached _hardwareIdsList
                // from an earlier pass is reused.
                if (NeedUpdateHardwareIds)
                {
                    var idsList = new List<int>();

                    // Admins see every active hardware of the current service, or of any service
                    // with a positive setting id when ServiceId is not set. Other users see only
                    // active hardware linked to them through UserHardware.
                    if (user.UserType == UserType.Admin)
                    {
                        var condition = serviceId > 0
                            ? "h.MultiServiceSettingId = @ServiceId"
                            : "h.MultiServiceSettingId > 0";

                        query = $@"SELECT h.HardwareId FROM Hardware h WHERE h.IsActive = 1 AND {condition} ";
                        command = new SqlCommand(query, connection);

                        if (serviceId > 0)
                        {
                            command.Parameters.AddWithValue("@ServiceId", serviceId);
                        }
                    }
                    else
                    {
                        query = @"SELECT uh.HardwareId " +
                                "FROM dbo.UserHardware AS uh INNER JOIN dbo.Hardware AS h ON uh.HardwareId = h.HardwareId " +
                                "WHERE uh.UserId = @UserId AND h.IsActive = 1 ";
                        command = new SqlCommand(query, connection);
                        command.Parameters.AddWithValue("@UserId", user.UserId);
                    }

                    command.CommandTimeout = 300;
                    // The using-declared reader lives until this block ends, so it is closed
                    // before the same connection runs the temp-table commands below. If every try
                    // fails, the pass returns false and NeedUpdateHardwareIds stays set, so the
                    // next pass reads the list again.
                    using var reader = ExecuteReader(command);
                    if (reader == null) return false;
                    while (reader.Read())
                    {
                        idsList.Add(reader.GetInt32(0));
                    }

                    // The cache is replaced as a whole, and the flag is cleared only after a
                    // complete read.
                    _hardwareIdsList.Clear();
                    _hardwareIdsList.AddRange(idsList);
                    _idsListString = string.Join(",", _hardwareIdsList);
                    NeedUpdateHardwareIds = false;
                }

                // With no hardware, the grid is emptied and the pass counts as successful.
                if (_hardwareIdsList.Count == 0)
                {
                    _dtHardwares?.Rows.Clear();
                    command?.Dispose();
                    return true;
                }

                // This check is repeated because a grid reload may have started while the id list
                // was being read.
                if (_isInGettingHardwareList)
                {
                    command?.Dispose();
                    return false;
                }

                // create a temporary table
                using (var cmdTemp = new SqlCommand(@"IF OBJECT_ID('tempdb..#HardwareIdList') IS NULL CREATE TABLE #HardwareIdList (HardwareId INT, UserId INT)", connection))
                {
                    cmdTemp.ExecuteNonQuery();
                }

                // #HardwareIdList survives on the session between passes, so this user's old rows
                // are removed before the current ids are loaded. Rows of other users on the same
                // connection remain.
                using (var deleteCmd = new SqlCommand(@"IF OBJECT_ID('tempdb..#HardwareIdList') IS NOT NULL DELETE FROM #HardwareIdList WHERE UserId = @UserId", connection))
                {
                    deleteCmd.Parameters.AddWithValue("@UserId", user.UserId);
                    deleteCmd.ExecuteNonQuery();
                }

                using (var bulkCopy = new SqlBulkCopy(connection))
                {
                    bulkCopy.DestinationTableName = "#HardwareIdList";
                    var dataTable = CreateDataTable(_hardwareIdsList, user.UserId);
                    bulkCopy.WriteToServer(dataTable);
                }

                // Only hardware whose PersistUpdate falls within the last five minutes of server
                // time is returned, so idle devices are skipped. GETDATE() is selected so that
                // later age checks use the server clock.
                query = @"SELECT h.HardwareId, h.IsActive, h.DateTime, h.IsConnected, h.Status, h.NeedFirmwareUpdate, GETDATE() as ServerDateTime , h.PersistDateTimeUpdate " +
                        "FROM Hardware h " +
                        "INNER JOIN #HardwareIdList hil ON h.HardwareId = hil.HardwareId " +
                        "WHERE h.IsActive = 1 " +
                        "AND h.PersistUpdate >= DATEADD(MINUTE, -5, GETDATE())";
                // Admins are not filtered by user, so they get every hardware listed in the temp
                // table, including rows loaded for other users on this connection.
                if (user.UserType != UserType.Admin)
                {
                    query += " AND hil.UserId = @UserId";
                }

                command = new SqlCommand(query, connection);
                command.CommandTimeout = 300;

                if (user.UserType != UserType.Admin)
                {
                    command.Parameters.AddWithValue("@UserId", user.UserId);
                }

                var hardwaresInfo = new Dictionary<int, HardwareInfo>();
                using (var reader = ExecuteReader(command))
                {
                    if (reader == null) return false;

                    while (reader.Read())
                    {
                        // Dictionary.Add throws on a repeated HardwareId, and the outer catch
                        // turns that into a false return.
                        hardwaresInfo.Add(reader.GetInt32(0), GetHardwareInfoItems(reader));
                    }
                }

                // This flag is set while a status is processed and is not reset between hardware,
                // so once true it stays true for the rest of the pass.
                var repeatStatusMessageResult = false;
                foreach (var hardwareInfo in hardwaresInfo)
                {
                    // Stops the pass as soon as a grid reload starts or the grid is empty, so rows
                    // are never written while the table is being rebuilt.
                    if (_isInGettingHardwareList || _dtHardwares.Rows.Count == 0) return false;

                    var hardwareId = hardwareInfo.Key;
                    var hardware = hardwareInfo.Value;

                    // Update each row
                    var row = _dtHardwares.Select($"HardwareId = {hardwareId}").FirstOrDefault();

                    // Hardware that is not shown in the grid is skipped after the same short pause
                    // used between rows.
                    if (row == null)
                    {
                        Thread.Sleep(30);
                        continue;
                    }

                    if (hardware.IsActive == false)
                    {
                        // Remove row
                        _dtHardwares.Rows.Remove(row);
                        continue;
                    }

                    // The cell is updated only if it already holds a value. hardware.DateTime is
                    // MinValue when the database value is null or PersistDateTimeUpdate is more
                    // than 60 seconds before server time. Years before 2000 are shown in a fixed
                    // year-first format instead of through FormatDateTime.
                    if (!row.IsNull("DateTime") && hardware.DateTime != DateTime.MinValue)
                    {
                        var clockDateTime = Convert.ToDateTime(hardware.DateTime, CultureInfo.InvariantCulture);
                        var isValid = int.Parse(clockDateTime.ToString("yyyy")) >= 2000;
                        row["DateTime"] = isValid ? FormatDateTime(hardware.DateTime) : hardware.DateTime.ToString("yyyy/MM/dd HH:mm");
                    }

                    if (!row.IsNull("IsConnected"))
                    {
                        row["IsConnected"] = hardware.IsConnected;
                    }

                    // Status is never null here, because GetHardwareInfoItems maps a database null
                    // to an empty string. This flag shortens the repeat interval further down.
                    var isRepeatStatusMessageRequired = hardware.Status.ToLower().Contains("reset setup password");

                    // An empty database status overwrites the cell only when the cell is not
                    // showing Common.StartUpdateHardwareMessage. The cell then shows the
                    // firmware-update notice or is cleared.
                    if (string.IsNullOrEmpty(hardware.Status) &&
                        !row.IsNull("Status") &&
                        !row["Status"].ToString().Equals(Common.StartUpdateHardwareMessage))
                    {
                        row["Status"] = hardware.NeedFirmwareUpdate ? DaldeTixResource.DeviceNeedsFirmwareUpdate : string.Empty;
                    }

                    // A non-empty status is shown translated. Except for the two in-progress tool
                    // statuses, it also arms the periodic reset below.
                    if (!row.IsNull("Status") && !string.IsNullOrEmpty(hardware.Status))
                    {
                        row["Status"] = TranslateCustomMessage(hardware.Status);

                        repeatStatusMessageResult = !hardware.Status.Equals("ClockToolsInProgress") &&
                                                    !hardware.Status.Equals("SendCardsInProgress");
                    }

                    // While a clock tool, card sending or firmware update is running or has just
                    // reported its result, this hardware's dump records stay unread and unsent
                    // until a later pass.
                    if (!hardware.Status.Equals("ClockToolsInProgress") &&
                        !hardware.Status.Equals("SendCardsInProgress") &&
                        !hardware.Status.Equals("StartUpdatingHardwareFirmware") &&
                        !hardware.Status.Equals("FinishUpdatingHardwareFirmware-Status:OK") &&
                        !hardware.Status.Equals("FinishUpdatingHardwareFirmware-Status:Failed..."))
                    {
                        // The shared id list is cleared for each hardware, so only this hardware's
                        // records are marked sent.
                        _usedRecordsIds?.Clear();
                        // Only unsent records of this user and hardware are read, oldest persisted
                        // first, so they reach HandleNewRecordStatus in arrival order.
                        query = @"SELECT [Id], [HardwareRecord], StatusForClientele " +
                                "FROM UserHardwareDumpRecords " +
                                "WHERE UserId = @UserId AND HardwareId = @HardwareId AND SENT = 0 " +
                                "Order By PersistDateTime";

                        command = new SqlCommand(query, connection);

                        command.Parameters.AddWithValue("@UserId", user.UserId);
                        command.Parameters.AddWithValue("@HardwareId", hardwareId);

                        using (var reader = ExecuteReader(command))
                        {
                            if (reader == null) return false;

                            while (reader.Read())
                            {
                                var record = reader["HardwareRecord"] != DBNull.Value ? reader["HardwareRecord"].ToString().Trim() : string.Empty;
                                var statusForClientele = reader["StatusForClientele"] != DBNull.Value ? reader["StatusForClientele"].ToString().Trim() : string.Empty;
                                // A null Id is stored as -1 and is still passed to the sent
                                // update.
                                var recordId = reader["Id"] != DBNull.Value ? Convert.ToInt64(reader["Id"]) : -1;
                                _usedRecordsIds.Add(recordId);

                                if (!string.IsNullOrEmpty(record))
                                {
                                    // Each record is handled on a worker thread with the culture
                                    // set, but the loop waits for it so records are still
                                    // processed one after another.
                                    Task.Factory.StartNew(() =>
                                    {
                                        SetCultureInfo();

                                        HandleNewRecordStatus(row, record, isShowingIos, statusForClientele);
                                        Thread.Sleep(20);
                                    }).Wait();
                                }
                            }

                            // Every record read in this pass is marked sent, including ones with
                            // an empty body.
                            if (_usedRecordsIds?.Count > 0)
                            {
                                // UpdateSentRecordStatus opens its own connection, so it can run
                                // while the reader above still holds this one.
                                UpdateSentRecordStatus(_usedRecordsIds, connection.ConnectionString);

                                // For example, a CustomerItems value with seven '&' separators
                                // splits into eight parts and triggers the manual customer-items
                                // processing; fewer parts skip it.
                                if (CustomerItems?.Split('&').Length >= 8)
                                {
                                    ProcessGetCustomerItemsManual();
                                }
                            }
                        }
                    }

                    if (repeatStatusMessageResult)
                    {
                        // For example, a status containing "reset setup password" in any case
                        // repeats after 5 seconds, and any other status after 15. If server time
                        // is 16 seconds past _lastUpdateTime, Hardware.Status is reset to an empty
                        // string and the timer restarts; at 10 seconds nothing happens.
                        // _lastUpdateTime is one field for all hardware, so a reset on one device
                        // restarts the wait for the others.
                        var repeatSeconds = isRepeatStatusMessageRequired ? 5 : 15;
                        // Check persist time
                        var difference = (hardwareInfo.Value?.ServerDateTime ?? DateTime.Now) - _lastUpdateTime;
                        var totalSeconds = difference.TotalSeconds;
                        if (totalSeconds >= repeatSeconds)
                        {
                            ResetHardwareChangedItems(hardwareId, connection);
                            _lastUpdateTime = DateTime.Now;
                        }
                    }

                    // Each processed or missing row adds a 30 ms pause to the pass.
                    Thread.Sleep(30);
                }

                command?.Dispose();

                return true;
            }
            catch (Exception error)
            {
                Common.Log(error.Message, "CheckForHardwareChangedItems()");
                return false;
            }
        }

        /// <summary>
        /// Marks the given UserHardwareDumpRecords ids as sent in one update. The ids are
        /// bulk-copied into #IdTemp on a new connection built from ApplicationConnectionStr and
        /// matched by the UPDATE. For example, ids 5, 9 and -1 give three temp rows: rows 5 and 9
        /// get Sent = 1, and -1 matches nothing. On error the failure is logged and the records
        /// stay unsent, so a later pass reads them again.
        /// </summary>
        public void UpdateSentRecordStatus(List<long> ids, string connectionString)
        {
            try
            {
                var dt = new DataTable();
                dt.Columns.Add("Id", typeof(int));

                foreach (var id in ids)
                {
                    dt.Rows.Add(id);
                }

                using (var connection = new SqlConnection(ApplicationConnectionStr))
                {
                    connection.Open();

                    using (var cmdTemp = new SqlCommand(@"IF OBJECT_ID('tempdb..#IdTemp') IS NULL CREATE TABLE #IdTemp (Id INT)", connection))
                    {
                        cmdTemp.ExecuteNonQuery();
                    }

                    using (var bulkCopy = new SqlBulkCopy(connection))
                    {
                        bulkCopy.DestinationTableName = "#IdTemp";
                        bulkCopy.WriteToServer(dt);
                    }

                    using (var updateCmd = new SqlCommand(@"UPDATE UserHardwareDumpRecords SET Sent = 1 WHERE Id IN (SELECT Id FROM #IdTemp);", connection))
                    {
                        updateCmd.ExecuteNonQuery();
                    }

                    // Empties #IdTemp after the update so its ids do not linger in the session.
                    using (var deleteCmd = new SqlCommand(@"DELETE FROM #idtemp WHERE Id IN (SELECT Id FROM #IdTemp)", connection))
                    {
                        deleteCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception error)
            {
                Common.Log(error.Message, "UpdateSentRecordStatus()");
            }
        }

        /// <summary>
        /// Maps one row of the recent-hardware query to a HardwareInfo. DateTime is kept only if
        /// PersistDateTimeUpdate is at most 60 seconds before server time: for example, 40 seconds
        /// keeps it and 75 seconds gives MinValue. A null PersistDateTimeUpdate counts as MinValue
        /// and so fails the check. A null Status becomes an empty string, while IsConnected and
        /// NeedFirmwareUpdate are read directly, so a null in either throws.
        /// </summary>
        private static HardwareInfo GetHardwareInfoItems(SqlDataReader reader)
        {
            var persistDateTimeUpdate = reader.IsDBNull(reader.GetOrdinal("PersistDateTimeUpdate")) ? DateTime.MinValue : reader.GetDateTime(reader.GetOrdinal("PersistDateTimeUpdate"));
            var serverDateTime = reader.IsDBNull(reader.GetOrdinal("ServerDateTime")) ? DateTime.MinValue : reader.GetDateTime(reader.GetOrdinal("ServerDateTime"));
            var validDateTimeUpdate = (serverDateTime - persistDateTimeUpdate).TotalSeconds <= 60;

            return new HardwareInfo
            {
                IsActive = reader.GetOrdinal("IsActive") == 1,
                DateTime = reader.IsDBNull(reader.GetOrdinal("DateTime")) || !validDateTimeUpdate ? DateTime.MinValue : reader.GetDateTime(reader.GetOrdinal("DateTime")),
                IsConnected = reader.GetBoolean(reader.GetOrdinal("IsConnected")),
                Status = reader.IsDBNull(reader.GetOrdinal("Status")) ? string.Empty : reader.GetString(reader.GetOrdinal("Status")),
                NeedFirmwareUpdate = reader.GetBoolean(reader.GetOrdinal("NeedFirmwareUpdate")),
                ServerDateTime = serverDateTime
            };
        }

        /// <summary>
        /// Opens a reader with up to five attempts, sleeping 500 ms after each failure. It returns
        /// null when the command is null or every attempt fails, and each exception is discarded.
        /// The caller must dispose the returned reader, and unless the connection allows multiple
        /// active result sets, no other command can use the connection while the reader is open.
        /// </summary>
        private SqlDataReader ExecuteReader(SqlCommand command)
        {
            if (command == null) return null;
            var repeatCount = 5;
            SqlDataReader sqlDataReader;
            for (var i = 0; i < repeatCount; i++)
            {
                try
                {
                    sqlDataReader = command.ExecuteReader();
                }
                catch (System.Exception)
                {
                    Thread.Sleep(500);
                    continue;
                }

                return sqlDataReader;
            }

            return null;
        }

        /// <summary>
        /// Runs a non-query up to repeatCount times, stops at the first success and returns that
        /// attempt's affected-row count. It returns 0 for a null command, when every attempt fails,
        /// or when the statement touched no rows, so callers cannot tell these cases apart. For
        /// example, with repeatCount 5 and a persistent error, it sleeps 5 × 500 ms and returns 0;
        /// a repeatCount of 0 or less runs nothing.
        /// </summary>
        private int ExecuteNonQueryCommand(SqlCommand command, int repeatCount = 5)
        {
            if (command == null) return 0;
            var result = 0;
            for (var i = 0; i < repeatCount; i++)
            {
                try
                {
                    result = command.ExecuteNonQuery();
                }
                catch (System.Exception error)
                {
                    var _ = error.Message;
                    Thread.Sleep(500);
                    continue;
                }

                break;
            }

            return result;
        }

        /// <summary>
        /// Applies one dump record to its grid row and, when the record is new, stores it and
        /// raises the record event. The record text must split on '-' into exactly four parts: a
        /// code type, a boolean limit flag, a numeric id and a date-time without hyphens; any other
        /// count leaves the row values unchanged. It returns false only for a null row or one
        /// missing its identity columns, and true otherwise, including when parsing throws and the
        /// error is logged.
        /// </summary>
        private bool HandleNewRecordStatus(DataRow row, string status, bool isShowingIos, string statusForClientele = "")
        {
            try
            {
                if (row == null || row.IsNull("HardwareId")) return false;

                row.BeginEdit();
                const int idIndex = 2;
                const int dateTimeIndex = 3;
                var codeType = "000000";
                var isLimited = false;
                var items = status.Split('-');

                if (items.Length == 4)
                {
                    codeType = items[0].Trim();
                    // Convert.ToBoolean accepts only "True" or "False", ignoring case; anything
                    // else throws into the outer catch.
                    isLimited = Convert.ToBoolean(items[1].Trim());
                    // This parse uses the invariant culture, while IsDateTimeValid parses the same
                    // text with the thread's current culture.
                    var recordDateTime = Convert.ToDateTime(items[dateTimeIndex], CultureInfo.InvariantCulture);
                    // Years before 2000 are shown in a fixed hour-first format instead of through
                    // FormatDateTime.
                    var isValid = int.Parse(recordDateTime.ToString("yyyy")) >= 2000;

                    if (!row.IsNull("Status")) row["Status"] = $"{DaldeTixResource.CardNumberStr}:{items[idIndex]} {DaldeTixResource.DateTimeStr}:{(isValid ? FormatDateTime(recordDateTime) : recordDateTime.ToString("HH:mm yyyy/MM/dd"))}";

                    row["LastDumpedItem"] = "[ " + items[idIndex] + " ] " + (isValid ? FormatDateTime(recordDateTime) : recordDateTime.ToString("HH:mm yyyy/MM/dd"));

                    // Ping and grid errors are swallowed, so a display problem does not stop the
                    // record from being handled.
                    try
                    {
                        if (HasPingControl && !row.IsNull("LastDumpedItem"))
                        {
                            // The grid row is found by the DataRow's position in its table, which
                            // relies on the grid listing rows in table order. A failed ping paints
                            // the row pink and shows the no-ping text. A good ping restores the
                            // window colour and clears only that text.
                            if (!row.IsNull("HardwareIP") && !ChekingIPPing(row["HardwareIP"].ToString().Trim()))
                            {
                                hardwares.Rows[row.Table.Rows.IndexOf(row)].DefaultCellStyle.BackColor =
                                    System.Drawing.Color.LightPink;
                                row["status"] = DaldeTixResource.NoPingStr;
                            }
                            else
                            {
                                var rowIndex = row.Table.Rows.IndexOf(row); // پیدا کردن موقعیت ردیف
                                if (rowIndex >= 0)
                                {
                                    hardwares.Rows[rowIndex].DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;

                                    if (!row.IsNull("status") && row["status"].ToString().Equals(DaldeTixResource.NoPingStr))
                                        row["status"] = string.Empty;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // ignored
                    }

                    // These columns feed the event arguments; if one is missing, the method
                    // returns false after the display has already been updated.
                    if (row.IsNull("HardwareId") || row.IsNull("HardwareType") || row.IsNull("HardwareName") || row.IsNull("HardwareCode")) return false;

                    var eventArgs = new BRIRARIAWinServiceGetRecordEventArgs
                    {
                        HardwareId = Convert.ToInt32(row["HardwareId"].ToString().Trim()),
                        HardwareType = GetHardwareType(row["HardwareType"].ToString()),
                        HardwareName = row["HardwareName"].ToString(),
                        HardwareCode = Convert.ToInt32(row["HardwareCode"].ToString().Trim()),
                        Id = Convert.ToInt64(items[idIndex]),
                        DateTime = recordDateTime,
                        IsLimited = isLimited,
                        StatusForClientele = statusForClientele
                    };

                    // A record is handled only once. IsCancel must be false, its Id and DateTime
                    // pair must not already be in RecordItemsList, and its timestamp must be at
                    // most five minutes old. Duplicate and stale records still update the row
                    // display above but raise no event.
                    if (!IsCancel &&
                        !RecordItemsList.Any(n => n.Id == eventArgs.Id && n.DateTime == eventArgs.DateTime) &&
                        IsDateTimeValid(status))
                    {
                        RecordItemsList.Add(new RecordItems
                        {
                            Id = eventArgs.Id,
                            DateTime = eventArgs.DateTime,
                            ServiceId = Common.ServiceId
                        });

                        var hardwareType = GetHardwareType(row["HardwareType"].ToString());
                        switch (hardwareType)
                        {
                            // For these reader types, the code type is SPCARD, RPCARD or six
                            // characters. The first two digits give the direction. Next comes
                            // either E or F with a digit for the vacation or mission type, or two
                            // other characters followed by two digits, where 01 means vacation and
                            // 02 means mission. For example, "020001" gives IN with IsVacation and
                            // type 0, and "01F300" gives OUT with mission type 3. A code shorter
                            // than six characters throws into the outer catch.
                            case HardwareTypes.CardReader or HardwareTypes.FP_Tiny_Blue or HardwareTypes.FP_Tiny_IC or HardwareTypes.FP_Comm_Blue
                                or HardwareTypes.FS80 or HardwareTypes.FS80H or HardwareTypes.iFace102 or HardwareTypes.iFace402
                                or HardwareTypes.WSE2 or HardwareTypes.OW500:
                                switch (codeType)
                                {
                                    case "SPCARD":
                                        eventArgs.IsSpecialCard = true;
                                        break;
                                    case "RPCARD":
                                        eventArgs.IsRepeatedCard = true;
                                        break;
                                    default:
                                        eventArgs.IsSpecialCard = false;

                                        // Code 03 and any code not listed map to NONE; non-numeric
                                        // first characters make int.Parse throw into the outer
                                        // catch.
                                        switch (int.Parse(codeType.Substring(0, 2)))
                                        {
                                            case 0:
                                                eventArgs.IOType = IOType.UNKNOWN;
                                                break;
                                            case 1:
                                                eventArgs.IOType = IOType.OUT;
                                                break;
                                            case 2:
                                                eventArgs.IOType = IOType.IN;
                                                break;
                                            case 4:
                                                eventArgs.IOType = IOType.TERM_OUT;
                                                break;
                                            case 5:
                                                eventArgs.IOType = IOType.TERM_READ;
                                                break;
                                            case 6:
                                                eventArgs.IOType = IOType.TOUCH;
                                                break;
                                            default:
                                                eventArgs.IOType = IOType.NONE;
                                                break;
                                        }

                                        var act = codeType.Substring(2, 2);
                                        if (act[0] == 'E' || act[0] == 'F')
                                        {
                                            switch (act[0])
                                            {
                                                case 'E':
                                                    eventArgs.IsVacation = true;
                                                    eventArgs.IsMission = false;
                                                    break;
                                                case 'F':
                                                    eventArgs.IsMission = true;
                                                    eventArgs.IsVacation = false;
                                                    break;
                                            }

                                            eventArgs.MissionVacationType = int.Parse(act[1].ToString());
                                        }
                                        else
                                        {
                                            switch (int.Parse(codeType.Substring(4, 2)))
                                            {
                                                case 1:
                                                    eventArgs.IsVacation = true;
                                                    eventArgs.IsMission = false;
                                                    break;
                                                case 2:
                                                    eventArgs.IsMission = true;
                                                    eventArgs.IsVacation = false;
                                                    break;
                                            }

                                            eventArgs.MissionVacationType = 0;
                                        }

                                        break;
                                }

                                break;

                            // For this unit, the first digit is the direction (1 out, 2 in,
                            // anything else unknown) and the second is the door state, where 1
                            // sets IsAllowedIO. For example, "21" gives IN and allowed, and "13"
                            // gives OUT and not allowed. Other hardware types leave direction and
                            // flags at their defaults.
                            case HardwareTypes.SmartAccessUnit1:
                                switch (int.Parse(codeType.Substring(0, 1)))
                                {
                                    case 1:
                                        eventArgs.IOType = IOType.OUT;
                                        break;
                                    case 2:
                                        eventArgs.IOType = IOType.IN;
                                        break;
                                    default:
                                        eventArgs.IOType = IOType.UNKNOWN;
                                        break;
                                }

                                var doorState = int.Parse(codeType.Substring(1, 1));
                                eventArgs.IsAllowedIO = doorState == 1;

                                break;
                        }

                        // The record stays in RecordItemsList even when isShowingIos is false;
                        // only the event is skipped.
                        if (isShowingIos)
                        {
                            OnHardwareMonitorWinServiceGetRecordManual(this, eventArgs);
                        }
                    }

                    // Ends the edit and accepts the row's changes, so the table no longer holds
                    // them as pending.
                    row?.EndEdit();
                    row?.AcceptChanges();
                }
            }
            catch (System.Exception error)
            {
                Common.Log(error.Message, "HandleNewRecordStatus()");
            }

            return true;
        }

        /// <summary>
        /// Unlike ConditionAllHardware, this filter ignores ThreadStarted. With serviceId 0 or less
        /// it still requires a positive MultiServiceSettingId, so hardware without a service
        /// setting is excluded.
        /// </summary>
        private static System.Linq.Expressions.Expression<Func<Hardware, bool>> Condition(int serviceId)
        {
            if (serviceId > 0)
            {
                return h => h.IsActive == true && h.MultiServiceSettingId == serviceId;
            }

            return h => h.IsActive == true && h.MultiServiceSettingId > 0;
        }

        /// <summary>
        /// Writes status, empty by default, to Hardware.Status for one hardware;
        /// CheckForHardwareChangedItems uses this to clear a shown status after its repeat
        /// interval. It returns true only when a row was updated. A non-positive id or a null
        /// connection returns false without touching the database. The caller's connection is
        /// opened if closed and left open.
        /// </summary>
        public bool ResetHardwareChangedItems(int hardwareId, SqlConnection connection, string status = "")
        {
            if (hardwareId <= 0 || connection == null)
            {
                return false;
            }

            try
            {
                if (connection.State == ConnectionState.Closed)
                {
                    connection.Open();
                }

                var query = @"UPDATE Hardware SET Status = @Status WHERE HardwareId = @HardwareId";
                try
                {
                    using (var command = new SqlCommand(query, connection))
                    {
                        command.CommandTimeout = 0;
                        command.Parameters.AddWithValue("@Status", status);
                        command.Parameters.AddWithValue("@HardwareId", hardwareId);
                        // A count of 0 covers both a missing HardwareId and five failed attempts;
                        // either way the method ends with false.
                        if (ExecuteNonQueryCommand(command, 5) > 0)
                        {
                            return true;
                        }
                    }
                }
                catch (SqlException e)
                {
                    Common.Log(e.Message, $"ResetHardwareChangedItems({hardwareId})");
                }
                catch (System.Exception ex)
                {
                    Common.Log(ex.Message, $"ResetHardwareChangedItems({hardwareId})");
                }
            }
            catch (Exception error)
            {
                Common.Log(error.Message, $"ResetHardwareChangedItems({hardwareId})");
            }

            return false;
        }
    }
}
