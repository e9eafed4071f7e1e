/*
 * Reads and writes service users, clocks, export applications and the clientele card tables, and
 * probes the schema, through the DataContext's mapped tables and plain SqlCommand calls on
 * _ConnectionString. Most methods catch their own errors and answer null, false, an empty list or
 * DateTime.MinValue, so a caller often cannot tell "none" from "failed". For clientele,
 * InsertBulkCardsForClientele numbers a new card batch and GetSentCardsByBatchNumber reads it
 * back. InsertOrUpdateSentCardHistory records per clock whether the batch reached the API and the
 * device, which GetLastSentStatusByHardwareId and SentCardBatchToDeviceStatus read. Reported burnt
 * cards get a time stamp that GetLastSavedBurntCardsDate reads.
 */
namespace BRIRARIA.DataAccessLayer.Hardware
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Linq;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Threading.Tasks;
    using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;

    /// <summary>
    /// Users, hardware lists, export applications, schema probes and the clientele card tables
    /// (ClienteleSetting, ClienteleSentCards, ClienteleSentCardsHistory,
    /// ClienteleRecievedBurntCards) as the manager and the service read and write them.
    /// </summary>
    public partial class EOSDB : DataContext
    {
        #region Users
        public User GetServiceUser(int serviceUserId)
        {
            try
            {
                // First throws when no user has the id, and the catch turns that, like any
                // database error, into null.
                return Users.First(u => u.UserId == serviceUserId);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The user whose name and stored (encrypted) password match, or null.
        /// </summary>
        public User GetServiceUser(string userName, string userPass)
        {
            try
            {
                // The password is compared as passed, inside the query, so the caller must give it
                // in the form the table stores.
                return Users.FirstOrDefault(u => u.UserName == userName && u.UserPass == userPass);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Every user when allServices is set, otherwise the users of this ServiceId.
        /// </summary>
        public IQueryable<User> GetServiceUsers(bool allServices)
        {
            // The query is deferred: it runs, and can throw, only when the caller enumerates it,
            // outside this method. ServiceId is the class's own member, not a parameter.
            return allServices ? Users.OrderBy(u => u.UserId) : Users.Where(u => u.MultiServiceSettingId == ServiceId).OrderBy(u => u.UserId);
        }
        #endregion

        #region Hardwares
        /// <summary>
        /// Hardwares of one service (serviceId 0 means all services). Virtual hardwares, the ones
        /// made at run time for virtual maps, are left out unless includeDynamicHws is set.
        /// </summary>
        public List<Hardware> GetHardwares(bool includeDynamicHws = false, int serviceId = 0)
        {
            try
            {
                // Both flags are tested inside the query. Example: serviceId 2 with
                // includeDynamicHws false returns only rows with MultiServiceSettingId 2 and
                // IsVirtual false, and serviceId 0 drops the service test. On failure the result
                // is null, not an empty list.
                return Hardwares.Where(h => (serviceId == 0 || h.MultiServiceSettingId == serviceId) && (includeDynamicHws || !h.IsVirtual))
                    .OrderBy(h => h.HardwareId).ToList();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// All hardware groups for -1, otherwise the group with that id.
        /// </summary>
        public List<HardwareGroup> GetHardwareGroups(int hardwareGroupId)
        {
            try
            {
                // -1 turns the id test off, so every group comes back in id order; any other id
                // yields at most the rows with that id.
                return HardwareGroups.Where(hg => hardwareGroupId == -1 || hg.HardwareGroupId == hardwareGroupId)
                    .OrderBy(hg => hg.HardwareGroupId).ToList();
            }
            catch
            {
                // A failure gives an empty list, the same as no match.
                return new List<HardwareGroup>();
            }
        }

        /// <summary>
        /// The clocks of one type and service that can follow a source clock in a firmware update:
        /// every row of vwHardware but the source itself and the serials stored in
        /// InvalidZKSerialsForUpdate.
        /// </summary>
        public List<vwHardware> LoadHardware(int hardwareType, int sourceHardwareId, int serviceId)
        {
            // There is no try here, so connection and query errors reach the caller.
            var hardwares = new List<vwHardware>();
            using (SqlConnection con = new SqlConnection(_ConnectionString))
            using (SqlCommand sqlCommand = new SqlCommand("SELECT HardwareId, HardwareGroupId, HardwareName, HardwareSerialNumber, HardwareType, ProtocolType, Address, HardwareCode, " +
                                                          "IsActive, IsScheduled, GetIoImagesState, GetIoImagesInIdle, InOutState, IsCheckRepeatCount, CheckRepeatCountValue, " +
                                                          "HardwareGroupName, FirmwareVersion, LoginPassword, MultiServiceSettingId, UpdateSign FROM vwHardware " +
                                                          "WHERE HardwareType = @HardwareType AND HardwareId <> @HardwareId AND MultiServiceSettingId = @ServiceId " +
                                                          "AND HardwareSerialNumber NOT IN (SELECT Serials FROM InvalidZKSerialsForUpdate) ORDER BY HardwareId", con))
            {
                sqlCommand.Parameters.AddWithValue("@HardwareType", hardwareType);
                sqlCommand.Parameters.AddWithValue("@HardwareId", sourceHardwareId);
                sqlCommand.Parameters.AddWithValue("@ServiceId", serviceId);
                con.Open();
                using (SqlDataReader dr = sqlCommand.ExecuteReader())
                {
                    // text turns a NULL string column into null. The ordinals below follow the
                    // SELECT list, so changing the list's order breaks the mapping.
                    // MultiServiceSettingId is the only number read with a null test.
                    Func<int, string> text = i => dr.IsDBNull(i) ? null : dr.GetString(i);
                    while (dr.Read())
                    {
                        hardwares.Add(new vwHardware
                        {
                            HardwareId = dr.GetInt32(0),
                            HardwareGroupId = dr.GetInt32(1),
                            HardwareName = text(2),
                            HardwareSerialNumber = text(3),
                            HardwareType = dr.GetInt32(4),
                            ProtocolType = dr.GetInt32(5),
                            Address = dr.GetInt32(6),
                            HardwareCode = dr.GetInt32(7),
                            IsActive = dr.GetInt32(8),
                            IsScheduled = dr.GetInt32(9),
                            GetIoImagesState = dr.GetInt32(10),
                            GetIoImagesInIdle = dr.GetInt32(11),
                            InOutState = dr.GetInt32(12),
                            IsCheckRepeatCount = dr.GetInt32(13),
                            CheckRepeatCountValue = dr.GetInt32(14),
                            HardwareGroupName = text(15),
                            FirmwareVersion = text(16),
                            LoginPassword = text(17),
                            MultiServiceSettingId = dr.IsDBNull(18) ? (int?)null : dr.GetInt32(18),
                            UpdateSign = text(19)
                        });
                    }
                }
            }
            return hardwares;
        }

        public bool UpdateHardwareStatus(int hardwareId, string status)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(_ConnectionString))
                using (SqlCommand sqlCommand = new SqlCommand("UPDATE Hardware SET Status = @Status WHERE HardwareId = @HardwareId", con))
                {
                    // A null status is written as an empty string. The result is true only when a
                    // row with that HardwareId was updated; an unknown id gives false.
                    sqlCommand.Parameters.AddWithValue("@Status", status ?? string.Empty);
                    sqlCommand.Parameters.AddWithValue("@HardwareId", hardwareId);
                    con.Open();
                    return ExecuteNonQueryCommand(sqlCommand) > 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed open, gives false.
                string err = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Id and status of every hardware of the service, read on the caller's connection; the
        /// service polls it to see which clocks a clock tool or a card send holds.
        /// </summary>
        public List<Hardware> GetHardwaresForClockToolsInProgress(int serviceId, SqlConnection connection)
        {
            var hardwares = new List<Hardware>();
            try
            {
                // The connection belongs to the caller. It is opened here only when not open, and
                // it is neither closed nor disposed here, so it stays open after the call.
                if (connection.State != ConnectionState.Open)
                    connection.Open();
                using (SqlCommand sqlCommand = new SqlCommand("SELECT HardwareId, Status FROM Hardware WHERE MultiServiceSettingId = @ServiceId", connection))
                {
                    sqlCommand.Parameters.AddWithValue("@ServiceId", serviceId);
                    // ExecuteReader is the class's own helper and may give null. A using over null
                    // disposes nothing, and the loop's null test then leaves the list empty.
                    using (SqlDataReader dr = ExecuteReader(sqlCommand))
                    {
                        while (dr != null && dr.Read())
                        {
                            // A NULL Status becomes null; only HardwareId and Status are filled on
                            // each Hardware.
                            hardwares.Add(new Hardware { HardwareId = dr.GetInt32(0), Status = dr.IsDBNull(1) ? null : dr.GetString(1) });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                // A failure gives null, while a service with no clocks gives an empty list.
                return null;
            }
            return hardwares;
        }

        /// <summary>
        /// Adds the serials not yet stored to InvalidZKSerialsForUpdate; true when all are stored.
        /// </summary>
        public bool SetInvalidSerialNumbersToDatabase(List<string> serialNumbers)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(_ConnectionString))
                {
                    con.Open();
                    // Serials are trimmed, blanks dropped and repeats merged: [" A1", "A1", ""]
                    // makes one insert of "A1". Each serial uses its own command with no
                    // transaction, so serials stored before an error stay stored while the method
                    // returns false. A null entry throws in Trim and ends the same way.
                    foreach (var serial in serialNumbers.Select(s => s.Trim()).Where(s => s.Length > 0).Distinct())
                    {
                        // IF NOT EXISTS keeps one row per serial, so a second call with the same
                        // serials adds nothing.
                        using (SqlCommand sqlCommand = new SqlCommand("IF NOT EXISTS (SELECT Serials FROM InvalidZKSerialsForUpdate WHERE Serials = @Serials) " +
                                                                      "INSERT INTO InvalidZKSerialsForUpdate (Serials) VALUES (@Serials)", con))
                        {
                            sqlCommand.Parameters.AddWithValue("@Serials", serial);
                            sqlCommand.ExecuteNonQuery();
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                return false;
            }
        }
        #endregion

        #region Schema probes
        /// <summary>
        /// True when the database has the table or view (empty column name) or the column of it;
        /// false when it lacks it or the probe fails.
        /// </summary>
        public bool CheckColumnInViewOfTable(string tableOrViewName, string columnName)
        {
            try
            {
                // DataContext.ExecuteQuery sends {0} and {1} as SQL parameters.
                // INFORMATION_SCHEMA.TABLES lists views as well as tables, and the name is matched
                // without a schema, so a match in any schema counts.
                int count = string.IsNullOrEmpty(columnName)
                    ? ExecuteQuery<int>("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = {0}", tableOrViewName).First()
                    : ExecuteQuery<int>("SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = {0} AND COLUMN_NAME = {1}", tableOrViewName, columnName).First();
                return count > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// True when the database has the function; false when it lacks it or the probe fails.
        /// </summary>
        public bool CheckFunctionExists(string functionName)
        {
            try
            {
                // INFORMATION_SCHEMA.ROUTINES lists stored procedures as well, so a procedure of
                // that name also gives true.
                return ExecuteQuery<int>("SELECT COUNT(*) FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_NAME = {0}", functionName).First() > 0;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region ServiceExportApplication
        public ServiceExportApplication GetServiceExportApplication(int applicationId)
        {
            try
            {
                // First throws when no application has the id; that, like any other error, gives
                // null.
                return ServiceExportApplications.First(sea => sea.ApplicationId == applicationId);
            }
            catch
            {
                return null;
            }
        }

        public bool DeleteServiceExportApplication(int applicationId)
        {
            // Returns false only when the application is not found. Errors from SubmitChanges are
            // not caught and reach the caller.
            var application = GetServiceExportApplication(applicationId);
            if (application != null)
            {
                // The hardware rows are deleted and saved in their own SubmitChanges before the
                // application row is deleted. The two saves are separate, so a failure in the
                // second leaves the application without its hardware rows.
                foreach (var item in application.ApplicationHardwares)
                {
                    ServiceExportApplicationHardwares.DeleteOnSubmit(item);
                }
                SubmitChanges();

                ServiceExportApplications.DeleteOnSubmit(application);
                SubmitChanges();
                return true;
            }
            return false;
        }
        #endregion

        #region Clientele
        public ClienteleSetting GetClienteleSettingByGroupId(int hardwareGroupId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(_ConnectionString))
                using (SqlCommand sqlCommand = new SqlCommand("SELECT Id, HardwareGroupId, MinValidCreatedCardValue, MaxValidCreatedCardValue, CreatedCardCountLimit, ProviderAddress, " +
                                                              "SendToDeviceEveryHours, SendToDeviceFromTime, IsActive FROM ClienteleSetting WHERE HardwareGroupId = @HardwareGroupId", con))
                {
                    sqlCommand.Parameters.AddWithValue("@HardwareGroupId", hardwareGroupId);
                    con.Open();
                    using (SqlDataReader dr = ExecuteReader(sqlCommand))
                    {
                        // Only the first row is read. Column 6, SendToDeviceEveryHours, goes into
                        // the SendToDeviceEveryDays property, matching how
                        // InsertOrUpdateClienteleSetting writes it.
                        if (dr != null && dr.Read())
                        {
                            return new ClienteleSetting
                            {
                                Id = dr.GetInt32(0),
                                HardwareGroupId = dr.GetInt32(1),
                                MinValidCreatedCardValue = dr.GetInt64(2),
                                MaxValidCreatedCardValue = dr.GetInt64(3),
                                CreatedCardCountLimit = dr.GetInt32(4),
                                ProviderAddress = dr.GetString(5),
                                SendToDeviceEveryDays = dr.GetInt32(6),
                                SendToDeviceFromTime = dr.IsDBNull(7) ? null : dr.GetString(7),
                                Isactive = dr.GetBoolean(8)
                            };
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string err = ex.Message;
            }
            // Null both when the group has no row and when the read fails.
            return null;
        }

        /// <summary>
        /// Updates the setting row of the group, or adds one when the group has none. The send
        /// period is kept in the SendToDeviceEveryHours column.
        /// </summary>
        public bool InsertOrUpdateClienteleSetting(ClienteleSetting setting)
        {
            try
            {
                // The IF EXISTS … ELSE INSERT batch runs as one command. ExecuteNonQuery reports
                // the rows the chosen branch touched, so true means a row was updated or added.
                using (SqlConnection con = new SqlConnection(_ConnectionString))
                using (SqlCommand sqlCommand = new SqlCommand("IF EXISTS (SELECT Id FROM ClienteleSetting WHERE HardwareGroupId = @HardwareGroupId) " +
                                                              "UPDATE ClienteleSetting SET MinValidCreatedCardValue = @Min, MaxValidCreatedCardValue = @Max, CreatedCardCountLimit = @Limit, " +
                                                              "ProviderAddress = @ProviderAddress, SendToDeviceEveryHours = @Every, SendToDeviceFromTime = @FromTime, IsActive = @IsActive " +
                                                              "WHERE HardwareGroupId = @HardwareGroupId " +
                                                              "ELSE INSERT INTO ClienteleSetting (HardwareGroupId, MinValidCreatedCardValue, MaxValidCreatedCardValue, CreatedCardCountLimit, " +
                                                              "ProviderAddress, SendToDeviceEveryHours, SendToDeviceFromTime, IsActive) " +
                                                              "VALUES (@HardwareGroupId, @Min, @Max, @Limit, @ProviderAddress, @Every, @FromTime, @IsActive)", con))
                {
                    sqlCommand.Parameters.AddWithValue("@HardwareGroupId", setting.HardwareGroupId);
                    sqlCommand.Parameters.AddWithValue("@Min", setting.MinValidCreatedCardValue);
                    sqlCommand.Parameters.AddWithValue("@Max", setting.MaxValidCreatedCardValue);
                    sqlCommand.Parameters.AddWithValue("@Limit", setting.CreatedCardCountLimit);
                    sqlCommand.Parameters.AddWithValue("@ProviderAddress", setting.ProviderAddress ?? string.Empty);
                    sqlCommand.Parameters.AddWithValue("@Every", setting.SendToDeviceEveryDays);
                    // AddWithValue with a plain null would leave the parameter without a value and
                    // the command would fail, so a null time is sent as DBNull.Value. The cast to
                    // object lets ?? join string and DBNull.
                    sqlCommand.Parameters.AddWithValue("@FromTime", (object)setting.SendToDeviceFromTime ?? DBNull.Value);
                    sqlCommand.Parameters.AddWithValue("@IsActive", setting.Isactive);
                    con.Open();
                    return sqlCommand.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Reads the last history row of the hardware (hardwareId -1: of any hardware). Returns
        /// false when there is none or the read fails; historyIsExists tells the same.
        /// </summary>
        public bool GetLastSentStatusByHardwareId(int hardwareId, out bool historyIsExists, out bool devicesIsSend, out int batchNumber)
        {
            // The out values are set before the try, so a missing row or a failure leaves false,
            // false and batch 1.
            historyIsExists = false;
            devicesIsSend = false;
            batchNumber = 1;
            try
            {
                using (SqlConnection con = new SqlConnection(_ConnectionString))
                using (SqlCommand sqlCommand = new SqlCommand(hardwareId == -1
                    ? "SELECT TOP (1) BatchNumber, SentToDeviceResult FROM ClienteleSentCardsHistory ORDER BY Id DESC"
                    : "SELECT TOP (1) BatchNumber, SentToDeviceResult FROM ClienteleSentCardsHistory WHERE HardwareId = @HardwareId ORDER BY Id DESC", con))
                {
                    if (hardwareId != -1)
                        sqlCommand.Parameters.AddWithValue("@HardwareId", hardwareId);
                    con.Open();
                    using (SqlDataReader dr = ExecuteReader(sqlCommand))
                    {
                        if (dr != null && dr.Read())
                        {
                            historyIsExists = true;
                            batchNumber = dr.GetInt32(0);
                            devicesIsSend = dr.GetBoolean(1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string err = ex.Message;
            }
            return historyIsExists;
        }

        /// <summary>
        /// Whether the batch reached the hardware, from its history row; null when there is none.
        /// </summary>
        public bool? SentCardBatchToDeviceStatus(int batchNumber, int hardwareId)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(_ConnectionString))
                using (SqlCommand sqlCommand = new SqlCommand("SELECT TOP (1) SentToDeviceResult FROM ClienteleSentCardsHistory " +
                                                              "WHERE BatchNumber = @BatchNumber AND HardwareId = @HardwareId ORDER BY Id DESC", con))
                {
                    sqlCommand.Parameters.AddWithValue("@BatchNumber", batchNumber);
                    sqlCommand.Parameters.AddWithValue("@HardwareId", hardwareId);
                    con.Open();
                    var value = sqlCommand.ExecuteScalar();
                    // ExecuteScalar gives null when no row matches and DBNull when the stored
                    // result is NULL. Both, like a failure, come back as null, so a caller cannot
                    // tell them apart.
                    return value == null || value == DBNull.Value ? (bool?)null : Convert.ToBoolean(value);
                }
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Writes the history row of the batch on the hardware: adds it, or updates the one there.
        /// A null result leaves that result as it was (false on a new row).
        /// </summary>
        public bool InsertOrUpdateSentCardHistory(int hardwareId, int batchNumber, DateTime sentDateTime, bool isSentManual, bool? sentToApiResult, bool? sentToDeviceResult)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(_ConnectionString))
                {
                    con.Open();
                    long id = 0;
                    // These defaults stay false when no row is found, so on a new row a null
                    // argument writes false.
                    bool apiResult = false, deviceResult = false;
                    using (SqlCommand sqlCommand = new SqlCommand("SELECT TOP (1) Id, SentToApiResult, SentToDeviceResult FROM ClienteleSentCardsHistory " +
                                                                  "WHERE HardwareId = @HardwareId AND BatchNumber = @BatchNumber ORDER BY Id DESC", con))
                    {
                        sqlCommand.Parameters.AddWithValue("@HardwareId", hardwareId);
                        sqlCommand.Parameters.AddWithValue("@BatchNumber", batchNumber);
                        // This read and the write below share one open connection.
                        using (SqlDataReader dr = sqlCommand.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                id = dr.GetInt64(0);
                                apiResult = dr.GetBoolean(1);
                                deviceResult = dr.GetBoolean(2);
                            }
                        }
                    }

                    // id > 0 means a row was found and selects the UPDATE. Both texts get every
                    // parameter, and the one that does not use @Id or @HardwareId leaves it
                    // unused. Example: a row holds Api true, Device false; a call with
                    // sentToApiResult null and sentToDeviceResult true updates it to Api true,
                    // Device true.
                    using (SqlCommand sqlCommand = new SqlCommand(id > 0
                        ? "UPDATE ClienteleSentCardsHistory SET SentDateTime = @SentDateTime, IsSentManual = @IsSentManual, SentToApiResult = @Api, SentToDeviceResult = @Device WHERE Id = @Id"
                        : "INSERT INTO ClienteleSentCardsHistory (HardwareId, BatchNumber, SentDateTime, IsSentManual, SentToApiResult, SentToDeviceResult) " +
                          "VALUES (@HardwareId, @BatchNumber, @SentDateTime, @IsSentManual, @Api, @Device)", con))
                    {
                        sqlCommand.Parameters.AddWithValue("@Id", id);
                        sqlCommand.Parameters.AddWithValue("@HardwareId", hardwareId);
                        sqlCommand.Parameters.AddWithValue("@BatchNumber", batchNumber);
                        sqlCommand.Parameters.AddWithValue("@SentDateTime", sentDateTime);
                        sqlCommand.Parameters.AddWithValue("@IsSentManual", isSentManual);
                        sqlCommand.Parameters.AddWithValue("@Api", sentToApiResult ?? apiResult);
                        sqlCommand.Parameters.AddWithValue("@Device", sentToDeviceResult ?? deviceResult);
                        // True when the UPDATE or INSERT touched a row.
                        return sqlCommand.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Stores the cards (person id, card number) as a new batch in ClienteleSentCards; the
        /// batch number is one past the highest there.
        /// </summary>
        public bool InsertBulkCardsForClientele(List<Tuple<long, int>> cards, out int batchNumber)
        {
            // The out value is set first, so on failure it holds 1 or the number already computed.
            batchNumber = 1;
            try
            {
                using (SqlConnection con = new SqlConnection(_ConnectionString))
                {
                    con.Open();
                    using (SqlCommand sqlCommand = new SqlCommand("SELECT MAX(BatchNumber) FROM ClienteleSentCards", con))
                    {
                        var last = sqlCommand.ExecuteScalar();
                        // MAX over an empty table gives DBNull, so the first batch is 1; a highest
                        // batch of 7 gives 8.
                        batchNumber = last == null || last == DBNull.Value ? 1 : Convert.ToInt32(last) + 1;
                    }

                    // The column names equal the destination column names and are mapped by name
                    // below. Person id and card go in as text, and every row of the batch gets the
                    // same time stamp.
                    DataTable dataTable = new DataTable();
                    dataTable.Columns.Add("PersonId", typeof(string));
                    dataTable.Columns.Add("Card", typeof(string));
                    dataTable.Columns.Add("BatchNumber", typeof(int));
                    dataTable.Columns.Add("PersisInsert", typeof(DateTime));
                    var now = DateTime.Now;
                    foreach (var card in cards)
                    {
                        dataTable.Rows.Add(card.Item1.ToString(), card.Item2.ToString(), batchNumber, now);
                    }

                    // An empty list writes nothing but still returns true, so the next call
                    // computes the same batch number again.
                    using (SqlBulkCopy sqlBulkCopy = new SqlBulkCopy(con))
                    {
                        sqlBulkCopy.DestinationTableName = "dbo.ClienteleSentCards";
                        foreach (DataColumn column in dataTable.Columns)
                            sqlBulkCopy.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                        sqlBulkCopy.WriteToServer(dataTable);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The cards (person id, card number) of a batch; batchNumber -1 means the last batch.
        /// </summary>
        public List<Tuple<long, int>> GetSentCardsByBatchNumber(int batchNumber)
        {
            var cards = new List<Tuple<long, int>>();
            try
            {
                using (SqlConnection con = new SqlConnection(_ConnectionString))
                using (SqlCommand sqlCommand = new SqlCommand(batchNumber == -1
                    ? "SELECT PersonId, Card FROM ClienteleSentCards WHERE BatchNumber = (SELECT MAX(BatchNumber) FROM ClienteleSentCards) ORDER BY Id"
                    : "SELECT PersonId, Card FROM ClienteleSentCards WHERE BatchNumber = @BatchNumber ORDER BY Id", con))
                {
                    if (batchNumber != -1)
                        sqlCommand.Parameters.AddWithValue("@BatchNumber", batchNumber);
                    con.Open();
                    using (SqlDataReader dr = ExecuteReader(sqlCommand))
                    {
                        while (dr != null && dr.Read())
                        {
                            // Stored text is converted back to numbers. A value that does not
                            // convert throws, and the cards read before it are returned.
                            cards.Add(Tuple.Create(Convert.ToInt64(dr.GetString(0)), Convert.ToInt32(dr.GetString(1))));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string err = ex.Message;
            }
            // A failure returns what was read so far, possibly an empty list.
            return cards;
        }

        /// <summary>
        /// When burnt cards were last stored; DateTime.MinValue when none are.
        /// </summary>
        public DateTime GetLastSavedBurntCardsDate()
        {
            try
            {
                using (SqlConnection con = new SqlConnection(_ConnectionString))
                using (SqlCommand sqlCommand = new SqlCommand("SELECT MAX(RecievedDateTime) FROM ClienteleRecievedBurntCards", con))
                {
                    con.Open();
                    var value = sqlCommand.ExecuteScalar();
                    // MAX over an empty table gives DBNull, which, like a failure, becomes
                    // DateTime.MinValue.
                    return value == null || value == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(value);
                }
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Stores the burnt cards the provider reported, stamped with the current time.
        /// </summary>
        public Task<bool> BulkInsertBurntCardsAsync(List<string> burntCards)
        {
            // Task.Run runs the work on a pool thread. Errors are caught inside and give a false
            // result rather than a faulted task; a null list throws at the foreach and also gives
            // false.
            return Task.Run(() =>
            {
                try
                {
                    DataTable dataTable = new DataTable();
                    dataTable.Columns.Add("Card", typeof(string));
                    dataTable.Columns.Add("RecievedDateTime", typeof(DateTime));
                    // All cards of one call share this time stamp, and GetLastSavedBurntCardsDate
                    // later reads the latest one.
                    var now = DateTime.Now;
                    foreach (var card in burntCards)
                    {
                        dataTable.Rows.Add(card, now);
                    }

                    using (SqlConnection con = new SqlConnection(_ConnectionString))
                    {
                        con.Open();
                        using (SqlBulkCopy sqlBulkCopy = new SqlBulkCopy(con))
                        {
                            sqlBulkCopy.DestinationTableName = "dbo.ClienteleRecievedBurntCards";
                            // Only Card and RecievedDateTime are mapped, each to the destination
                            // column of the same name.
                            sqlBulkCopy.ColumnMappings.Add("Card", "Card");
                            sqlBulkCopy.ColumnMappings.Add("RecievedDateTime", "RecievedDateTime");
                            sqlBulkCopy.WriteToServer(dataTable);
                        }
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    string err = ex.Message;
                    return false;
                }
            });
        }
        #endregion
    }
}
