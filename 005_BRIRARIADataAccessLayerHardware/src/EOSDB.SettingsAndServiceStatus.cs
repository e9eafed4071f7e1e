/*
 * Reads and writes application settings, user-to-service links and per-service run status, using
 * this LINQ to SQL context for the instance methods and raw ADO.NET commands on _ConnectionString
 * for most static ones. The static methods share two retry helpers, ExecuteReader and
 * ExecuteNonQueryCommand, which try a command up to five times with 500 ms pauses. Service status
 * works as a heartbeat kept in MultiServiceSetting. SetServiceStatus stores the status name and
 * stamps PersistUpdate with server time. GetServiceStatus reports Stopped for a Running entry
 * whose stamp is missing or at least 10 seconds old, and both methods take the same lock. Most
 * readers turn a failure into null, false, an empty list or DateTime.MinValue, while the two
 * status methods rethrow.
 */
namespace BRIRARIA.DataAccessLayer.Hardware
{
    using System;
    using System.Collections.Generic;
    using System.Data.Linq;
    using System.Data.SqlClient;
    using System.Linq;
    using System.ServiceProcess;
    using System.Threading;
    using BRIRARIA.DataAccessLayer.Hardware.Record;

    public partial class EOSDB : DataContext
    {
        /// <summary>
        /// Held by both GetServiceStatus and SetServiceStatus, so a status read and a status write
        /// in this process never overlap. A C# lock has no effect across separate processes or
        /// machines.
        /// </summary>
        private static object _getServiceStatusLock = new object();
        public struct EClockDevice
        {
            public string DeviceSerial { get; set; }
            public int ServiceId { get; set; }
        }
        /// <summary>
        /// Only DateTime is pinned to 0, and the others follow in order: Model is 1,
        /// FirmwareVersion 2 and so on up to ThreadStarted at 7. Inserting or reordering a member
        /// renumbers every member after it.
        /// </summary>
        public enum HardwareInfoType
        {
            DateTime = 0,
            Model,
            FirmwareVersion,
            Connected,
            DisConnected,
            LastDumpedRecord,
            Status,
            ThreadStarted
        }

        /// <summary>
        /// Returns the distinct MultiServiceSettingId of every hardware linked to userId through
        /// UserHardware. Ids are added as they are read, so if a row fails part way the catch keeps
        /// the ids gathered so far; for example, a NULL id cannot be read by GetInt32. A user with
        /// no hardware gives an empty list.
        /// </summary>
        public List<int> GetUserMultiServiceSettingIds(int userId)
        {
            List<int> listIds = new List<int>();
            try
            {
                using (SqlConnection con = new SqlConnection(_ConnectionString))
                {
                    con.Open();

                    using (SqlCommand sqlCommand = new SqlCommand("SELECT DISTINCT h.MultiServiceSettingId FROM UserHardware u JOIN Hardware h ON u.HardwareId = h.HardwareId " +
                                                                    "WHERE u.UserId = @UserId", con))
                    {
                        sqlCommand.Parameters.AddWithValue("@UserId", userId);
                        // Raises the timeout from the ADO.NET default of 30 seconds to 300.
                        sqlCommand.CommandTimeout = 300;  //Set To 5 Minutes

                        // Goes through the retry helper, which may make up to five attempts, with
                        // 500 ms sleeps between them, before it returns.
                        using (SqlDataReader dr1 = EOSDB.ExecuteReader(sqlCommand))
                        {
                            while (dr1.Read())
                            {
                                int intVal = dr1.GetInt32(0);
                                listIds.Add(intVal);
                            }
                        }
                    }

                    if (con != null)
                    {
                        con.Close();
                    }
                    if (con != null)
                    {
                        con.Dispose();
                    }
                }

            }
            catch (Exception ex)
            {
                string err = ex.Message;
            }

            return listIds;
        }

        /// <summary>
        /// Gives the same result as GetUserMultiServiceSettingIds, built as a LINQ to SQL query on
        /// this context. Distinct becomes part of the generated SQL, and nothing runs until ToList.
        /// Any database failure therefore lands in the catch and yields an empty list, never a
        /// partial one.
        /// </summary>
        public List<int> GetUserMultiServiceSettingIds1(int userId)
        {
            try
            {
                var ids = from u in UserHardwares
                          join h in Hardwares on u.HardwareId equals h.HardwareId
                          where u.UserId == userId
                          select h.MultiServiceSettingId;

                //Remove Duplicate IDs
                var distinctIds = ids.Distinct();

                return distinctIds?.ToList() ?? new List<int>();
            }
            catch
            {
                return new List<int>();
            }
        }

        /// <summary>
        /// Returns false when GetServiceUser finds no user for the id; otherwise it removes the
        /// user's hardware links and then the user, and returns true.
        /// </summary>
        public bool DeleteServiceUser(int serviceUserId)
        {
            var user = GetServiceUser(serviceUserId);
            if (user != null)
            {
                // DeleteOnSubmit only queues each link row; nothing reaches the database until
                // SubmitChanges.
                foreach (var item in user.UserHardwares)
                {
                    UserHardwares.DeleteOnSubmit(item);
                }
                // The link rows go in their own batch before the user is deleted, so no
                // UserHardware row still refers to the user at that point. If the second submit
                // fails, the links stay deleted.
                SubmitChanges();

                Users.DeleteOnSubmit(user);
                SubmitChanges();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Related To ClientDesktopViewer
        /// Get ServiceExportApplication By login and password
        /// </summary>
        public ServiceExportApplication GetServiceExportApplication(string login, string password, bool active)
        {
            try
            {
                // First throws when no row matches, and the catch turns that, like any other
                // failure, into null. Login and password must match exactly as stored, and
                // IsActive must equal the active argument.
                return ServiceExportApplications.First(sea => sea.IsActive == active && sea.Login == login && sea.Password == password);
            }
            catch
            {
                return null;
            }
        }
        public LightSetting GetApplicationSettings()
        {
            try
            {
                // Projects the listed columns of the row with the lowest SetId. An empty Settings
                // table gives null from FirstOrDefault, and that case falls through to the null
                // return below, as an exception does.
                LightSetting appSetting = DBSettings.Select(s => new LightSetting
                {
                    SetId = s.SetId,
                    DateType = s.DateType,
                    HasPingControl = s.HasPingControl,
                    IsServiceX64 = s.IsServiceX64,
                    LoggingEvents = s.LoggingEvents,
                    ParkingDBConnString = s.ParkingDBConnString,
                    ShowAllServicesManager = s.ShowAllServicesManager,
                    UserDataConnectionType = s.UserDataConnectionType,
                    UserDataConnString = s.UserDataConnString,
                    UserDataServiceEndPointIp = s.UserDataServiceEndPointIp,
                    UserDataServicePassword = s.UserDataServicePassword,
                    UserDataServicePort = s.UserDataServicePort,
                    UserDataServiceUserName = s.UserDataServiceUserName,
                    DeviceRepeatCheck = s.DeviceRepeatCheck,
                    DeviceRepeatCheckDuration = s.DeviceRepeatCheckDuration,
                    IoPicWinDelay = s.IoPicWinDelay,
                    PcCheckActivationDays = s.PcCheckActivationDays,
                    UserInfoInIoPicWin = s.UserInfoInIoPicWin,
                    ReadfromExcelFile_ExcelFullName = s.ReadfromExcelFile_ExcelFullName,
                    ReadfromExcelFile_ExcelSheetName = s.ReadfromExcelFile_ExcelSheetName,
                    ReadfromExcelFile_ImagePath = s.ReadfromExcelFile_ImagePath,
                    SendValidCardsJobsTitle = s.SendValidCardsJobsTitle,
                    ServiceVersion = s.ServiceVersion,
                    SetAutoAdjustDateTime = s.SetAutoAdjustDateTime,
                    UpdateVersion = s.UpdateVersion,
                    LockItems = s.LockItems
                }
                ).OrderBy(n => n.SetId).FirstOrDefault();
                if (appSetting != null)
                {
                    return appSetting;
                }
            }
            catch (Exception ex)
            {
                string err = ex.Message;
            }

            return null;
        }
        /// <summary>
        /// Copies every field except SetId from the projection into a new Settings object, the
        /// shape that SaveSetting writes.
        /// </summary>
        public Settings GetSetting(LightSetting appSettings, int settingId)
        {
            var dbSettings = new Settings
            {
                DateType = appSettings.DateType,
                UserDataConnString = appSettings.UserDataConnString,
                ParkingDBConnString = appSettings.ParkingDBConnString,
                UserDataConnectionType = appSettings.UserDataConnectionType,
                UserDataServiceEndPointIp = appSettings.UserDataServiceEndPointIp,
                UserDataServicePort = appSettings.UserDataServicePort,
                UserDataServiceUserName = appSettings.UserDataServiceUserName,
                ShowAllServicesManager = appSettings.ShowAllServicesManager,
                IsServiceX64 = appSettings.IsServiceX64,
                UserDataServicePassword = appSettings.UserDataServicePassword,
                LoggingEvents = appSettings.LoggingEvents,
                HasPingControl = appSettings.HasPingControl,
                DeviceRepeatCheck = appSettings.DeviceRepeatCheck,
                UserInfoInIoPicWin = appSettings.UserInfoInIoPicWin,
                DeviceRepeatCheckDuration = appSettings.DeviceRepeatCheckDuration,
                PcCheckActivationDays = appSettings.PcCheckActivationDays,
                IoPicWinDelay = appSettings.IoPicWinDelay,
                ReadfromExcelFile_ImagePath = appSettings.ReadfromExcelFile_ImagePath,
                ReadfromExcelFile_ExcelFullName = appSettings.ReadfromExcelFile_ExcelFullName,
                ReadfromExcelFile_ExcelSheetName = appSettings.ReadfromExcelFile_ExcelSheetName,
                UpdateVersion = appSettings.UpdateVersion,
                ServiceVersion = appSettings.ServiceVersion,
                SendValidCardsJobsTitle = appSettings.SendValidCardsJobsTitle,
                SetAutoAdjustDateTime = appSettings.SetAutoAdjustDateTime,
                LockItems = appSettings.LockItems
            };

            // Only a positive settingId is copied. A value of 0 or below leaves SetId as the new
            // Settings object holds it, and SaveSetting's WHERE SetId clause then updates only a
            // row with that id.
            if (settingId > 0)
            {
                dbSettings.SetId = settingId;
            }

            return dbSettings;
        }

        /// <summary>
        /// Updates the Settings row whose SetId matches, overwriting every listed column. It
        /// returns true once the command runs, even if no row matched, and false on any exception.
        /// Unlike the static status methods, it calls ExecuteNonQuery directly, with no retry.
        /// </summary>
        public bool SaveSetting(Settings appSettings)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(_ConnectionString))
                {
                    con.Open();

                    using (SqlCommand sqlCommand = new SqlCommand("UPDATE Settings SET DateType = @DateType, UserDataConnString = @UserDataConnString, " +
                                                                        "ParkingDBConnString = @ParkingDBConnString, UserDataConnectionType = @UserDataConnectionType, " +
                                                                        "UserDataServiceEndPointIp = @UserDataServiceEndPointIp, UserDataServicePort = @UserDataServicePort, " +
                                                                        "UserDataServiceUserName = @UserDataServiceUserName, UserDataServicePassword = @UserDataServicePassword, " +
                                                                        "LoggingEvents = @LoggingEvents, HasPingControl = @HasPingControl, DeviceRepeatCheck = @DeviceRepeatCheck, " +
                                                                        "UserInfoInIoPicWin = @UserInfoInIoPicWin, DeviceRepeatCheckDuration = @DeviceRepeatCheckDuration, " +
                                                                        "PcCheckActivationDays = @PcCheckActivationDays, IoPicWinDelay = @IoPicWinDelay, " +
                                                                        "ReadfromExcelFile_ImagePath = @ReadfromExcelFile_ImagePath, ReadfromExcelFile_ExcelFullName = @ReadfromExcelFile_ExcelFullName, " +
                                                                        "ReadfromExcelFile_ExcelSheetName = @ReadfromExcelFile_ExcelSheetName, UpdateVersion = @UpdateVersion, " +
                                                                        "ServiceVersion = @ServiceVersion, SendValidCardsJobsTitle = @SendValidCardsJobsTitle, " +
                                                                        "SetAutoAdjustDateTime = @SetAutoAdjustDateTime, ShowAllServicesManager = @ShowAllServicesManager, LockItems = @LockItems " +
                                                                        "WHERE SetId = @SetId", con))
                    {
                        sqlCommand.CommandTimeout = 300;  //Set To 5 Minutes

                        sqlCommand.Parameters.AddWithValue("@SetId", appSettings.SetId);
                        sqlCommand.Parameters.AddWithValue("@DateType", appSettings.DateType);
                        // A null string is written as an empty string here. Only the user-data
                        // service user name and password below are sent as DBNull.
                        sqlCommand.Parameters.AddWithValue("@UserDataConnString", appSettings.UserDataConnString ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@ParkingDBConnString", appSettings.ParkingDBConnString ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@UserDataConnectionType", appSettings.UserDataConnectionType);
                        sqlCommand.Parameters.AddWithValue("@UserDataServiceEndPointIp", appSettings.UserDataServiceEndPointIp ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@UserDataServicePort", appSettings.UserDataServicePort);
                        // The cast to object lets ?? combine a string with DBNull.Value. A
                        // parameter added with a plain null value is sent without a value, and SQL
                        // Server rejects the command.
                        sqlCommand.Parameters.AddWithValue("@UserDataServiceUserName", (object)appSettings.UserDataServiceUserName ?? DBNull.Value);
                        sqlCommand.Parameters.AddWithValue("@UserDataServicePassword", (object)appSettings.UserDataServicePassword ?? DBNull.Value);
                        sqlCommand.Parameters.AddWithValue("@LoggingEvents", appSettings.LoggingEvents);
                        sqlCommand.Parameters.AddWithValue("@HasPingControl", appSettings.HasPingControl);
                        sqlCommand.Parameters.AddWithValue("@DeviceRepeatCheck", appSettings.DeviceRepeatCheck);
                        sqlCommand.Parameters.AddWithValue("@UserInfoInIoPicWin", appSettings.UserInfoInIoPicWin);
                        sqlCommand.Parameters.AddWithValue("@DeviceRepeatCheckDuration", appSettings.DeviceRepeatCheckDuration);
                        sqlCommand.Parameters.AddWithValue("@PcCheckActivationDays", appSettings.PcCheckActivationDays);
                        sqlCommand.Parameters.AddWithValue("@IoPicWinDelay", appSettings.IoPicWinDelay);
                        sqlCommand.Parameters.AddWithValue("@ReadfromExcelFile_ImagePath", appSettings.ReadfromExcelFile_ImagePath ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@ReadfromExcelFile_ExcelFullName", appSettings.ReadfromExcelFile_ExcelFullName ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@ReadfromExcelFile_ExcelSheetName", appSettings.ReadfromExcelFile_ExcelSheetName ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@UpdateVersion", appSettings.UpdateVersion ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@ServiceVersion", appSettings.ServiceVersion ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@SendValidCardsJobsTitle", appSettings.SendValidCardsJobsTitle ?? string.Empty);
                        // A null SetAutoAdjustDateTime is stored as the string "-1", not as empty.
                        sqlCommand.Parameters.AddWithValue("@SetAutoAdjustDateTime", appSettings.SetAutoAdjustDateTime ?? "-1");
                        sqlCommand.Parameters.AddWithValue("@ShowAllServicesManager", appSettings.ShowAllServicesManager);
                        sqlCommand.Parameters.AddWithValue("@LockItems", appSettings.LockItems);

                        sqlCommand.ExecuteNonQuery();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                string err = ex.Message;
            }

            return false;
        }

        /// <summary>
        /// Returns the first Users row in whatever order the database yields it. An empty table
        /// makes First throw, which, like any query failure, gives null.
        /// </summary>
        public User GetUserSettings()
        {
            try
            {
                return Users.First();
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                return null;
            }
        }

        public MultiServiceSetting GetMultiServiceSetting(string serviceName)
        {
            try
            {
                // Both the stored ServiceName and the argument are trimmed, so " Svc1" matches
                // "Svc1 "; the comparison is otherwise exact. No match, a null serviceName or any
                // other failure gives null.
                return MultiServiceSettings.First(n => n.ServiceName.Trim().Equals(serviceName.Trim()));
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                return null;
            }
        }

        #region GENERAL SQL CLASS

        /// <summary>
        /// Calls ExecuteReader up to five times, sleeping 500 ms after each failure, and returns
        /// the first reader it gets. If all five attempts fail, it returns null after about 2.5 s
        /// of sleeping plus the time the attempts took, so callers must test for null. A null
        /// command also gives null.
        /// </summary>
        private static SqlDataReader ExecuteReader(SqlCommand command)
        {
            if (command == null)
                return null;

            SqlDataReader dataReader;
            for (int i = 0; i < 5; ++i)
            {
                try
                {
                    dataReader = command.ExecuteReader();
                }
                catch (Exception ex1)
                {
                    string err = ex1.Message;

                    Thread.Sleep(500);
                    continue;
                }
                return dataReader;
            }
            return null;
        }

        /// <summary>
        /// Runs the command up to repeatCount times, stops at the first success and returns its
        /// affected-row count. A null command, a repeatCount of 0 or less, or failure on every
        /// attempt all return 0. That looks the same as a command that matched no rows.
        /// </summary>
        private static int ExecuteNonQueryCommand(SqlCommand command, int repeatCount = 5)
        {
            if (command == null)
                return 0;

            int _returnVal = 0;

            for (int i = 0; i < repeatCount; ++i)
            {
                try
                {
                    _returnVal = command.ExecuteNonQuery();
                }
                catch (Exception ex1)
                {
                    string err = ex1.Message;
                    Thread.Sleep(500);
                    continue;
                }
                break;
            }
            return _returnVal;
        }
        #endregion

        /// <summary>
        /// Reading ServiceStatus From Db
        /// </summary>
        public static ServiceControllerStatus GetServiceStatus(int serviceId, ServiceControllerStatus status = ServiceControllerStatus.Paused, bool forceStopped = false)
        {
            lock (_getServiceStatusLock)
            {
                // The status argument seeds the result and also feeds the freshness test. Its
                // default, Paused, lets the first row decide when all services are read.
                var lastServiceStatus = status;
                try
                {
                    using (SqlConnection con = new SqlConnection(_ConnectionString))
                    {
                        con.Open();

                        //Reset Service Status If Nessesary
                        string query = serviceId > 0 ? "SELECT Status, PersistUpdate, Getdate() as ServerDateime FROM MultiServiceSetting WHERE Id = @ServiceId" :
                            "SELECT Status, PersistUpdate, Getdate() as ServerDateime FROM MultiServiceSetting";

                        // With serviceId above 0 only that service's row is read; otherwise every
                        // MultiServiceSetting row is. GetDate() comes from the server clock, so
                        // the freshness test never mixes client and server time. Enum.GetValues
                        // returns values in ascending order (Stopped, StartPending, StopPending,
                        // Running, …). FirstOrDefault(n => n != status) below is therefore
                        // Stopped, or StartPending when status is itself Stopped.
                        ServiceControllerStatus[] controllerStatus = (ServiceControllerStatus[])Enum.GetValues(typeof(ServiceControllerStatus));

                        using (SqlCommand sqlCommand = new SqlCommand(query, con))
                        {
                            sqlCommand.CommandTimeout = 300;  //Set To 5 Minutes
                            if (serviceId > 0)
                            {
                                sqlCommand.Parameters.AddWithValue("@ServiceId", serviceId);
                            }
                            using (var dr2 = ExecuteReader(sqlCommand))
                            {
                                if (dr2 != null)
                                {
                                    while (dr2.Read())
                                    {
                                        // A NULL server time or PersistUpdate becomes
                                        // DateTime.MinValue. Status is read with GetString, so a
                                        // NULL Status throws and is rethrown below.
                                        var dbServerDateTime = dr2.IsDBNull(dr2.GetOrdinal("ServerDateime")) ? DateTime.MinValue : dr2.GetDateTime(dr2.GetOrdinal("ServerDateime"));
                                        var serviceControllerStatus = GetServiceStatusByName(dr2.GetString(dr2.GetOrdinal("Status")));
                                        var persistUpdate = dr2.IsDBNull(dr2.GetOrdinal("PersistUpdate")) ? DateTime.MinValue : dr2.GetDateTime(dr2.GetOrdinal("PersistUpdate"));
                                        // Example: caller status Running, server time 12:00:15,
                                        // PersistUpdate 12:00:00. Since 12:00:00 <= 12:00:05, the
                                        // entry is stale and Stopped is returned at once. With
                                        // PersistUpdate 12:00:08 it is fresh, and the stored
                                        // status is used. forceStopped skips the test and always
                                        // returns Stopped when a row exists.
                                        if (forceStopped || ((status == ServiceControllerStatus.Running || serviceControllerStatus == ServiceControllerStatus.Running) &&
                                                             (persistUpdate == DateTime.MinValue || persistUpdate <= dbServerDateTime.AddSeconds(-10))))
                                        {
                                            if (con != null)
                                            {
                                                con.Close();
                                            }
                                            if (con != null)
                                            {
                                                con.Dispose();
                                            }

                                            return ServiceControllerStatus.Stopped;
                                        }
                                        else
                                        {
                                            // When all rows are read, they must agree. Example:
                                            // status Paused, with fresh rows Running then
                                            // StopPending. Row one adopts Running. Row two differs
                                            // from Running, so the result becomes Stopped, the
                                            // first enum value unlike Paused, and reading stops. A
                                            // negative serviceId also reads all rows but takes the
                                            // else branch, so the last row wins.
                                            if (serviceId == 0)
                                            {
                                                if (lastServiceStatus != ServiceControllerStatus.Paused && serviceControllerStatus != lastServiceStatus)
                                                {
                                                    lastServiceStatus = controllerStatus.FirstOrDefault(n => n != status);
                                                    break;
                                                }
                                                lastServiceStatus = serviceControllerStatus;
                                            }
                                            else
                                            {
                                                lastServiceStatus = serviceControllerStatus;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // The reader is null only after all five attempts failed. The
                                    // caller then gets a value guaranteed to differ from the
                                    // status it passed in.
                                    return controllerStatus.FirstOrDefault(n => n != status);
                                }
                            }
                        }

                        if (con != null)
                        {
                            con.Close();
                        }
                        if (con != null)
                        {
                            con.Dispose();
                        }
                        // If no row was read, the seed status comes back unchanged.
                        return lastServiceStatus;
                    }

                }
                catch (Exception ex)
                {
                    // Any failure, including a failed Open, reaches the caller as a plain
                    // Exception that carries only the original message.
                    throw new Exception(ex.Message);
                }
            }

        }

        /// <summary>
        /// Setting ServiceStatus In Db
        /// </summary>
        public static bool SetServiceStatus(int serviceId, ServiceControllerStatus status)
        {
            lock (_getServiceStatusLock)
            {
                // Writes the status and stamps PersistUpdate with the server's current time; with
                // serviceId 0 or below, every row is updated. GetServiceStatus treats a Running
                // entry as Stopped unless this stamp is under 10 seconds old, so the write works
                // as a heartbeat.
                try
                {
                    using (SqlConnection con = new SqlConnection(_ConnectionString))
                    {
                        con.Open();

                        using (SqlCommand sqlCommand = new SqlCommand(serviceId > 0 ?
                                "Update MultiServiceSetting Set Status = @Status, PersistUpdate = GetDate() FROM MultiServiceSetting WHERE Id = @ServiceId" :
                                "Update MultiServiceSetting Set Status = @Status, PersistUpdate = GetDate() FROM MultiServiceSetting", con))
                        {
                            sqlCommand.CommandTimeout = 300;  //Set To 5 Minutes
                            // ToString gives names such as Running or StopPending, which
                            // GetServiceStatusByName maps back. ContinuePending and PausePending
                            // have no case there and read back as Stopped.
                            sqlCommand.Parameters.AddWithValue("@Status", status.ToString());
                            if (serviceId > 0)
                            {
                                sqlCommand.Parameters.AddWithValue("@ServiceId", serviceId);
                            }
                            // The affected-row count is not checked, so true is returned even when
                            // every attempt fails or no row has the id. Only a failure outside the
                            // helper, such as in Open, reaches the catch and is rethrown.
                            ExecuteNonQueryCommand(sqlCommand, 5);
                        }

                        if (con != null)
                        {
                            con.Close();
                        }
                        if (con != null)
                        {
                            con.Dispose();
                        }
                        return true;
                    }

                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// ip of Service
        /// </summary>
        public static string GetServiceInfo(int serviceId, bool checkForActiveStatus = true)
        {
            try
            {
                using (EOSDB dc = new EOSDB(_ConnectionString, false))
                {
                    // Only ids above 1 become a filter value; 0, 1 and negative ids all pass an
                    // empty msId to Condition together with checkForActiveStatus.
                    var msId = string.Empty;
                    if (serviceId > 1)
                    {
                        msId = serviceId.ToString();
                    }

                    var info = dc.MultiServiceSettings.Where(Condition(msId, checkForActiveStatus)).FirstOrDefault();
                    if (info == null)
                    {
                        // If the first filter finds nothing, the first active row is used instead.
                        info = dc.MultiServiceSettings.Where(rec => rec.IsActive == true).FirstOrDefault();
                    }
                    // An empty string comes back when no row is found, when the row's IpAddress is
                    // null, or when any exception occurs.
                    return info?.IpAddress ?? string.Empty;
                }
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// query databases server for datetime value
        /// </summary>
        public static DateTime GetServerDateTimeDB()
        {
            // Returns the database server's current time. It returns DateTime.MinValue when
            // opening, querying or converting fails, or when the scalar is null. Callers test for
            // MinValue rather than catch.
            try
            {
                using (SqlConnection con = new SqlConnection(_ConnectionString))
                {
                    SqlCommand command = null;

                    try
                    {
                        con.Open();

                        command = con.CreateCommand();
                        command.CommandText = "Select GetDate()";
                        var serverNow = command.ExecuteScalar();

                        if (serverNow != null)
                        {
                            return Convert.ToDateTime(serverNow);
                        }
                        return DateTime.MinValue;
                    }
                    catch
                    {
                        return DateTime.MinValue;
                    }
                    finally
                    {

                        if (command != null)
                            command.Dispose();
                        if (con != null)
                            con.Dispose();

                    }
                }

            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// convert service status name read from database server
        /// </summary>
        private static ServiceControllerStatus GetServiceStatusByName(string statusName)
        {
            // Matching is case-insensitive through ToLower, so "RUNNING" and "running" both give
            // Running. Any other text, including "ContinuePending" and "PausePending", maps to
            // Stopped, and a null name throws.
            switch (statusName.ToLower())
            {
                case "running":
                    return ServiceControllerStatus.Running;
                case "stopped":
                    return ServiceControllerStatus.Stopped;
                case "paused":
                    return ServiceControllerStatus.Paused;
                case "startpending":
                    return ServiceControllerStatus.StartPending;
                case "stoppending":
                    return ServiceControllerStatus.StopPending;
                default:
                    return ServiceControllerStatus.Stopped;
            }
        }

        /// <summary>
        /// Including list of all official holidays
        /// </summary>
        public static List<OfficialHoliday> GetOfficialHolidays(bool OnlyManualAddedRows = false)
        {
            // Returns each holiday's date and AddedManual flag, limited to manually added rows
            // when OnlyManualAddedRows is true. The SELECT must keep the column order Date,
            // AddedManual to match GetDateTime(0) and GetBoolean(1).
            List<OfficialHoliday> holidays = new List<OfficialHoliday>();
            try
            {
                using (SqlConnection con = new SqlConnection(_ConnectionString))
                {
                    con.Open();

                    String query = "SELECT Date, AddedManual FROM OfficialHoliday";
                    if (OnlyManualAddedRows)
                    {
                        query += " WHERE AddedManual = 1";
                    }

                    using (SqlCommand sqlCommand = new SqlCommand(query, con))
                    {
                        using (SqlDataReader dr = EOSDB.ExecuteReader(sqlCommand))
                        {
                            // A null reader, after all retries, gives an empty list. Any
                            // exception, such as a NULL in either column, gives null, so callers
                            // must handle both results.
                            if (dr == null)
                                return holidays;

                            while (dr.Read())
                            {
                                holidays.Add(new OfficialHoliday { Date = dr.GetDateTime(0), AddedManual = dr.GetBoolean(1) });
                            }
                        }
                    }

                    if (con != null)
                    {
                        con.Close();
                    }
                    if (con != null)
                    {
                        con.Dispose();
                    }
                }
            }
            catch
            {
                return null;
            }
            return holidays;
        }
        #region WinkArt
        public WinKart GetWinKart(int hardwareGroupId)
        {
            try
            {
                // First throws when no WinKart has this HardwareGroupId, and the catch turns that
                // into null.
                return WinKarts.First(wk => wk.HardwareGroupId == hardwareGroupId);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Check Any WinKart Output
        /// </summary>
        /// <returns></returns>
        public bool HasWinkartOutput()
        {
            try
            {
                // True only when at least one WinKart row is active. An empty table or a query
                // failure gives false.
                return WinKarts?.Any(wk => wk.IsActive) == true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region AddressBook
        /// <summary>
        /// Model AddressBook
        /// Get AddressBook By ip
        /// </summary>
        public TibboAddressBook GetTibboAddressBook(string ip)
        {
            try
            {
                // Both sides are trimmed before comparing, so padding around the stored address is
                // ignored. No match or a null ip gives null.
                return TibboAddressBooks.First(tab => tab.TibboDSAddress.Trim() == ip.Trim());
            }
            catch
            {
                return null;
            }
        }
        #endregion
        /// <summary>
        /// To Add UserHardwares
        /// Check If There Is UserId And Hardware ID in UserHardwares
        /// </summary>
        public bool IsExitUserHardwares(int userId, int hardwareId)
        {
            // Any becomes an EXISTS query for the exact user and hardware pair. There is no
            // try/catch here, so database errors reach the caller.
            return UserHardwares.Any(item => item.UserId == userId && item.HardwareId == hardwareId);
        }

        /// <summary>
        /// Add User Activity
        /// </summary>
        public bool LogHistory(LogHistory logHistory)
        {
            // SubmitChanges commits every pending change on this context, not only this insert. A
            // null entry is refused with false, and database errors propagate.
            if (logHistory != null)
            {
                this.LogHistorys.InsertOnSubmit(logHistory);
                this.SubmitChanges();
                return true;
            }
            return false;
        }
    }
}
