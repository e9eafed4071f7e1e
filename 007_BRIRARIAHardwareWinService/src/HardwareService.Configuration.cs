/*
 * Keeps the Windows service's configuration and shared state in step with the database, the
 * registry and the application settings file. It writes single update fields into the first
 * Settings row, and loads or saves the encrypted database connection string under HKLM. It runs
 * two polling loops: one starts update checks, and one refreshes the shared ETS valid-person list.
 * It also parses per-device client-mode switches and ports from a comma list, and rebuilds the
 * per-hardware-group WinKart data that it pushes to the hardware threads. Lock-guarded properties
 * expose the shared clock lists, the connector, the bio device and the thread list to other
 * threads.
 */
namespace BRIRARIA.Hardware.WinService
{
    #region using directives

    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using BRIRARIA.DataAccessLayer.Hardware;
    using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
    using BRIRARIA.Utils;
    using BRIRARIA.Utils.Service;
    using BrirariaClocks;
    using Facilities.Log;
    using global::BRIRARIA.Hardware.WinService.Properties;
    using Microsoft.Win32;
    using zkemkeeper;
    using Settings = BRIRARIA.Hardware.WinService.Properties.Settings;

    #endregion

    public partial class HardwareService
    {
        #region Custom Method SetUpdateItemsToDB

        /// <summary>
        /// Writes one field, chosen by type, into the Settings row with the lowest SetId. It first
        /// reads that SetId, then builds a parameterized UPDATE for the chosen column and reports
        /// true only when at least one row changed. A null item, an empty connection string, no
        /// Settings row, a reader that fails every retry, zero changed rows or any exception all
        /// give false, and exceptions are also logged.
        /// </summary>
        private bool SetUpdateItemsToDB(DownLoadTypeFromDB type, object updateItem)
        {
            // Without a connection string there is nothing to open, so the method gives up before
            // touching SQL.
            if (updateItem == null || string.IsNullOrEmpty(_appConnectionString)) 
                return false;

            try
            {
                using (var sqlConnection = new SqlConnection(_appConnectionString))
                {
                    sqlConnection.Open();

                    // TOP 1 with ORDER BY SetId picks the smallest SetId. On an empty table Read()
                    // returns false and the method falls through to return false.
                    var updateQuery = "SELECT TOP 1 SetId FROM Settings ORDER BY SetId";
                    var cmd = new SqlCommand(updateQuery, sqlConnection) { CommandTimeout = 300 };
                    // ExecuteReader retries and returns null after repeated failure, so the null
                    // check below stands in for a thrown exception.
                    using (var reader = ExecuteReader(cmd))
                    {
                        if (reader == null)
                            return false;

                        if (reader.Read())
                        {
                            var setId = reader.GetInt32(reader.GetOrdinal("SetId"));
                            string updateVersion = string.Empty;
                            string serviceVersion = string.Empty;
                            var hasPermissionUpdate = false;
                            byte[] updateManagerData = null;
                            byte[] updateServiceData = null;
                            var updateServiceDone = false;
                            string lockItems = null;
                            // Only the ServiceVersion branch uses this flag, and only when
                            // Common.ServiceId is 1. It records whether the running process is
                            // 64-bit.
                            var isServiceX64 = Environment.Is64BitProcess;

                            // Each case sets just its own local and swaps updateQuery for an
                            // UPDATE of one column. A type with no case keeps the SELECT text, and
                            // that text is then run as the "update".
                            switch (type)
                            {
                                // The item is normalized through CommonStatic.VersionFormat and
                                // stored as the resulting object's string form, not as the raw
                                // input text.
                                case DownLoadTypeFromDB.UpdateVersion:
                                    var newUpdateVersion = CommonStatic.VersionFormat(updateItem.ToString());
                                    updateVersion = newUpdateVersion.ToString();
                                    updateQuery = @"UPDATE Settings SET UpdateVersion = @UpdateVersion WHERE SetId = @SetId";
                                    break;

                                case DownLoadTypeFromDB.HasPermissionUpdate:
                                    // TryParse leaves the flag false when the item's text is not
                                    // "true" or "false" (case-insensitive), so unparsable input
                                    // writes false rather than failing.
                                    bool.TryParse(updateItem.ToString(), out hasPermissionUpdate);
                                    updateQuery = @"UPDATE Settings SET UpdateHasPermission =  @UpdateHasPermission WHERE SetId = @SetId";
                                    break;

                                case DownLoadTypeFromDB.ServiceVersion:
                                    var newServiceVersion = CommonStatic.VersionFormat(updateItem.ToString());
                                    serviceVersion = newServiceVersion.ToString();
                                    // Only service 1 also records its process bitness in
                                    // IsServiceX64. Other service ids update the version alone.
                                    if (Common.ServiceId == 1)
                                        updateQuery = @"UPDATE Settings SET ServiceVersion =  @ServiceVersion, IsServiceX64 = @IsServiceX64 WHERE SetId = @SetId";
                                    else
                                        updateQuery = @"UPDATE Settings SET ServiceVersion =  @ServiceVersion WHERE SetId = @SetId";

                                    break;

                                case DownLoadTypeFromDB.ManagerUpdateData:
                                    // A direct cast, so a non-byte[] item throws
                                    // InvalidCastException here, which the outer catch logs before
                                    // returning false.
                                    updateManagerData = (byte[])updateItem;
                                    updateQuery = @"UPDATE Settings SET UpdateManagerData =  @UpdateManagerData WHERE SetId = @SetId";
                                    break;

                                case DownLoadTypeFromDB.ServiceUpdateData:
                                    updateServiceData = (byte[])updateItem;
                                    updateQuery = @"UPDATE Settings SET UpdateServiceData =  @UpdateServiceData WHERE SetId = @SetId";
                                    break;

                                case DownLoadTypeFromDB.ServiceUpdated:
                                    bool.TryParse(updateItem.ToString(), out updateServiceDone);
                                    updateQuery = @"UPDATE Settings SET UpdateServiceDone =  @UpdateServiceDone WHERE SetId = @SetId";
                                    break;

                                case DownLoadTypeFromDB.LockItems:
                                    lockItems = updateItem.ToString();
                                    // Setting LockItems also resets SendValidCardsJobsTitle to an
                                    // empty string and SetAutoAdjustDateTime to -1 in the same
                                    // statement.
                                    updateQuery = @"UPDATE Settings SET LockItems =  @LockItems , SendValidCardsJobsTitle = '' , SetAutoAdjustDateTime = -1 WHERE SetId = @SetId";
                                    break;
                            }

                            // The reader must be closed before the UPDATE runs on the same
                            // connection. Without MARS, ADO.NET allows only one open reader per
                            // connection and would reject the second command.
                            reader.Close();
                            // @SetId is always added. Each later block adds only the parameter
                            // that the chosen query names, so the parameter set matches the SQL
                            // text.
                            var command = new SqlCommand(updateQuery, sqlConnection) { CommandTimeout = 300 };
                            command.Parameters.AddWithValue("@SetId", setId);
                            if (type == DownLoadTypeFromDB.UpdateVersion)
                                command.Parameters.AddWithValue("@UpdateVersion", (object)updateVersion ?? DBNull.Value);

                            if (type == DownLoadTypeFromDB.HasPermissionUpdate)
                                command.Parameters.AddWithValue("@UpdateHasPermission", hasPermissionUpdate);

                            if (type == DownLoadTypeFromDB.ServiceVersion)
                            {
                                command.Parameters.AddWithValue("@ServiceVersion", (object)serviceVersion ?? DBNull.Value);
                                if (Common.ServiceId == 1)
                                    command.Parameters.AddWithValue("@IsServiceX64", (object)isServiceX64 ?? DBNull.Value);
                            }

                            if (type == DownLoadTypeFromDB.ManagerUpdateData)
                                command.Parameters.AddWithValue("@UpdateManagerData", (object)updateManagerData ?? DBNull.Value);

                            if (type == DownLoadTypeFromDB.ServiceUpdateData)
                                command.Parameters.AddWithValue("@UpdateServiceData", (object)updateServiceData ?? DBNull.Value);

                            if (type == DownLoadTypeFromDB.ServiceUpdated)
                                command.Parameters.AddWithValue("@UpdateServiceDone", updateServiceDone);

                            if (type == DownLoadTypeFromDB.LockItems)
                                command.Parameters.AddWithValue("@LockItems", (object)lockItems ?? DBNull.Value);

                            // The second argument is passed through to ExecuteNonQueryCommand, and
                            // its result is treated as an affected-row count.
                            var recordChanged = ExecuteNonQueryCommand(command, 5);
                            if (recordChanged > 0)
                                return true;
                        }
                    }

                    sqlConnection?.Close();
                    sqlConnection?.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Both the message and the inner exception's message are logged, with "-" when
                // there is no inner exception.
                _logProvider?.Log("SetUpdateItemsToDB() -> error : " + ex.Message + "-Inner error : " + (ex.InnerException?.Message ?? "-"), LogLevel.Error);
            }

            return false;
        }

        /// <summary>
        /// Runs the command's reader with up to five attempts and a 500 ms pause after each
        /// failure, so a persistent error costs about 2.5 seconds. After that it returns null
        /// instead of throwing. A null command returns null at once.
        /// </summary>
        private SqlDataReader ExecuteReader(SqlCommand command)
        {
            if (command == null) 
                return null;

            // Any exception type counts as retryable, and the last exception is discarded rather
            // than logged.
            for (var i = 0; i < 5; i++)
            {
                try
                {
                    return command.ExecuteReader();
                }
                catch (Exception)
                {
                    Thread.Sleep(500);
                }
            }

            return null;
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// Background loop that calls UpdateDownloadedWinService once at start, then whenever
        /// AutoUpdateIntervalMilliseconds have passed since the last run. It wakes every 10
        /// seconds, so a run can start up to about 10 seconds after the interval ends.
        /// </summary>
        private void CheckForUpdateExistance()
        {
            var firstRun = true;

            try
            {
                while (!_isClosing)
                {
                    // _lastRunTime is set only after the update call returns, so the interval is
                    // measured from the end of the previous run, not its start.
                    var timeDiff = DateTime.Now.Subtract(_lastRunTime);

                    if (firstRun || timeDiff.TotalMilliseconds >= AutoUpdateIntervalMilliseconds)
                    {
                        UpdateDownloadedWinService();

                        _lastRunTime = DateTime.Now;
                        firstRun = false;
                    }

                    // Sleeping outside the if keeps the loop from spinning. It also means
                    // _isClosing is noticed within about 10 seconds.
                    Thread.Sleep(10000);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop for good. The method returns and update checks stop
                // until something starts it again.
                _logProvider?.Log("CheckForUpdateExistance() -> error : " + ex.Message);
            }
        }

        /// <summary>
        /// Background loop that refreshes _dbExportManager.EtsValidPersonListMain from the
        /// GetAllValidEmployeeRange web call. The first pass runs at once, and later passes run
        /// after Common.EtsValidPerson_UpdateListInterval_Min whole minutes, checked every 5
        /// seconds. It stops when _isClosing is set, on an early return, or on any exception, and
        /// in each case it resets the AutoMapper mapper.
        /// </summary>
        private void FillEtsValidPersonList()
        {
            var firstRun = true;

            try
            {
                while (!_isClosing)
                {
                    var timeDiff = DateTime.Now.Subtract(_lastRunTimeForEtsValidPersonUpdate);

                    // Floor compares whole minutes. With an interval of 5, 4.9 elapsed minutes
                    // floors to 4 and waits, while 5.0 floors to 5 and runs.
                    if (firstRun || Math.Floor(timeDiff.TotalMinutes) >= Common.EtsValidPerson_UpdateListInterval_Min)
                    {
                        // The export manager is created lazily on the first pass that needs it and
                        // then reused by later passes.
                        if (_dbExportManager == null)
                        {
                            _dbExportManager = new DBExportManager();
                            // When Load succeeds but leaves ConnectionString empty, the method
                            // returns, which ends the loop and runs the finally block. When Load
                            // returns false, the loop goes on to the web call with the manager as
                            // loaded.
                            if (_dbExportManager.Load(_appConnectionString, ApplicationLock.HasReadFromExcelFile, false))
                                if (string.IsNullOrEmpty(_dbExportManager.ConnectionString))
                                    return;
                        }

                        // The arguments passed are the current time and 6, as the web method's
                        // parameters. The raw result is converted by GetValidEmployeeRange.
                        object validEmployeeRanges = _dbExportManager.CallWebServiceObject(_dbExportManager.ConnectionString, "GetAllValidEmployeeRange", new object[] { DateTime.Now, 6 });
                        var emplist = GetValidEmployeeRange(validEmployeeRanges);
                        // Common.EtsValidPersonListLock guards the clear-and-refill, so other code
                        // that takes the same lock never sees a half-built list.
                        lock (Common.EtsValidPersonListLock)
                        {
                            // A null or empty result leaves the previous list in place, so a
                            // failed or empty fetch does not wipe out known valid persons.
                            if (emplist != null && emplist.Count > 0)
                            {
                                _dbExportManager.EtsValidPersonListMain.Clear();
                                Thread.Sleep(100);
                                _dbExportManager.EtsValidPersonListMain.AddRange(emplist);
                            }
                        }

                        firstRun = false;
                        _lastRunTimeForEtsValidPersonUpdate = DateTime.Now;
                    }

                    Thread.Sleep(5000);
                }
            }
            catch (Exception ex)
            {
                _logProvider?.Log("FillEtsValidPersonList() -> error : " + ex.Message);
            }
            finally
            {
                // The mapper is reset on every exit path, including the early return and
                // exceptions.
                AutoMapper.Mapper.Reset();
            }
        }

        /// <summary>
        /// Converts the web call result, expected to be an object array, into ValidEmployeeRange
        /// items through AutoMapper, one mapped item per element and in the same order. Null gives
        /// null. A non-array object throws InvalidCastException, which ends the caller's loop.
        /// </summary>
        private List<Common.ValidEmployeeRange> GetValidEmployeeRange(object myValidEmployeeRanges)
        {
            if (myValidEmployeeRanges == null)
                return null;

            var validEmployeeRanges = new List<Common.ValidEmployeeRange>();
            ((object[])myValidEmployeeRanges).ToList().ForEach(n =>
            {
                validEmployeeRanges.Add(AutoMapper.Mapper.Map<Common.ValidEmployeeRange>(n));
            });

            return validEmployeeRanges;
        }


        /// <summary>
        /// Reads the MultiServiceSettings row whose Id is CommonService.ServiceId and loads each
        /// device family's client or server mode switch and port from its comma-separated
        /// ClockPushDatas. The seven families are read in order. Any exception, such as a malformed
        /// bool or port, is logged and leaves the remaining families at their earlier values.
        /// </summary>
        private void GetClientModeItems()
        {
            try
            {
                using (var dbContext = new EOSDB(_appConnectionString, false))
                {
                    // When no row matches, or ClockPushDatas is empty, no property is changed.
                    var multiServiceSetting = dbContext.MultiServiceSettings.Where(n => n != null && n.Id == CommonService.ServiceId).FirstOrDefault();
                    if (multiServiceSetting != null && !string.IsNullOrEmpty(multiServiceSetting.ClockPushDatas))
                    {
                        var allClockPushDatas = multiServiceSetting.ClockPushDatas.Split(',');
                        if (allClockPushDatas.Length > 0)
                        {
                            var activated = false;
                            var port = 0;

                            // Each key is looked up on its own. A key absent from the list sets
                            // its pair to false and 0, overwriting whatever was there before.
                            ExtractClientModeItems(allClockPushDatas, "StShine", out activated, out port);
                            this.ServerModeActivate_StShine = activated;
                            this.ServerModePort_StShine = port;

                            ExtractClientModeItems(allClockPushDatas, "Supreama", out activated, out port);
                            this.SupremaClientModeActivate = activated;
                            this.SupremaClientModePort = port;

                            ExtractClientModeItems(allClockPushDatas, "Virdi", out activated, out port);
                            this.VirdiActivate = activated;
                            this.VirdiPort = port;

                            ExtractClientModeItems(allClockPushDatas, "ClockTools", out activated, out port);
                            this.ClockToolsConnectionActivate = activated;
                            this.ClockToolsConnectionPort = port;

                            ExtractClientModeItems(allClockPushDatas, "FaceZ", out activated, out port);
                            this.FaceZClientModeActivate = activated;
                            this.FaceZClientMode_Port = port;

                            ExtractClientModeItems(allClockPushDatas, "Face122", out activated, out port);
                            this.Face122ClientModeActivate = activated;
                            this.Face122ClientMode_Port = port;

                            ExtractClientModeItems(allClockPushDatas, "EClock", out activated, out port);
                            this.EClockClientModeActivate = activated;
                            this.EClockClientMode_Port = port;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logProvider?.Log("GetClientModeItems() -> error : " + ex.Message);
            }
        }

        /// <summary>
        /// Finds the first comma-list entry whose text contains key, ignoring case, and reads it as
        /// name:bool:port. For example "Virdi:true:5005" splits into three parts and gives
        /// activated true and port 5005. A missing entry, or one with fewer than three parts, gives
        /// false and 0.
        /// </summary>
        private void ExtractClientModeItems(string[] clockPushData, string key, out bool activated, out int port)
        {
            activated = false;
            port = 0;

            // Matching is by substring, not equality, so any entry that contains the key, even
            // within a longer name, counts as a match, and only the first such entry is used.
            var clockPushDataPerKey = clockPushData.Where(n => n != null && n.ToLower().Contains(key.ToLower())).FirstOrDefault();
            if (clockPushDataPerKey != null)
            {
                var items = clockPushDataPerKey.Split(':');
                if (items.Length > 2)
                {
                    // bool.Parse and int.Parse throw on bad text such as "yes" or "abc". The
                    // exception reaches GetClientModeItems, which logs it.
                    activated = bool.Parse(items[1]);
                    port = int.Parse(items[2]);
                }
            }
        }

        /// <summary>
        /// Builds the service's connection string from the encrypted DBConnectionString value under
        /// HKLM\SOFTWARE\BRIRARIA\BRIRARIAHardwareWinService. It decrypts the value and appends
        /// pooling and timeout options. A missing key at any level returns an empty string, and
        /// other errors are logged as Fatal and rethrown.
        /// </summary>
        private string LoadAppConnectionString()
        {
            RegistryKey newKey1 = null;
            RegistryKey newKey2 = null;
            RegistryKey newKey3 = null;

            try
            {
                // HKLM\SOFTWARE\BRIRARIA is tried first; under a 32-bit view the key may live
                // under Wow6432Node, so that path is tried next.
                newKey1 = Registry.LocalMachine.OpenSubKey("SOFTWARE", false);

                // Returning an empty string signals that no connection string is configured.
                // SetUpdateItemsToDB tests for this and returns false.
                if (newKey1 == null)
                    return string.Empty;

                newKey2 = newKey1.OpenSubKey("BRIRARIA", true);
                if (newKey2 == null)
                {
                    newKey2 = newKey1.OpenSubKey("Wow6432Node", true);
                    if (newKey2 == null)
                        return string.Empty;

                    newKey2 = newKey2.OpenSubKey("BRIRARIA", true);
                    if (newKey2 == null)
                        return string.Empty;
                }

                newKey3 = newKey2.OpenSubKey("BRIRARIAHardwareWinService", true);

                if (newKey3 == null)
                    return string.Empty;

                // A missing value defaults to an empty string, which is then passed to the decrypt
                // call.
                var returnConn = (string)newKey3.GetValue("DBConnectionString", string.Empty);
                // The key name passed to RijndaelDecrypt must match the one used by
                // SaveAppConnectionString's RijndaelEncrypt, or the stored value will not decrypt.
                var returnItem = Crypto.RijndaelDecrypt(returnConn, "BRIRARIAHardwareWinService");
                // Pool and timeout options are added every time the string is loaded, so the
                // stored value holds only the base connection string.
                return returnItem + ";Pooling=true;Min Pool Size=10;Max Pool Size=200;Connection Timeout=60;";
            }
            catch (Exception ex)
            {
                // Rethrowing after logging means a registry or decrypt failure reaches the caller
                // instead of producing an empty string.
                _logProvider?.Log(string.Format("Error in loading Connection String : {0}", ex.Message), Facilities.Log.LogLevel.Fatal);
                throw;
            }
            finally
            {
                // Keys are closed innermost first on every path, including the early returns.
                newKey3?.Close();
                newKey2?.Close();
                newKey1?.Close();
            }
        }

        /// <summary>
        /// Encrypts the connection string and stores it as DBConnectionString under
        /// HKLM\SOFTWARE\BRIRARIA\BRIRARIAHardwareWinService, creating any missing subkey. Writing
        /// to HKLM requires the process to have write access there.
        /// </summary>
        private void SaveAppConnectionString(string connString)
        {
            RegistryKey newKey1 = null;
            RegistryKey newKey2 = null;
            RegistryKey newKey3 = null;
            RegistryKey myKey = null;

            var sendConn = connString;
            // Encryption runs before the try, so an encryption failure propagates without the
            // Fatal log entry written below.
            sendConn = Crypto.RijndaelEncrypt(sendConn, "BRIRARIAHardwareWinService");

            try
            {
                newKey1 = Registry.LocalMachine.OpenSubKey("SOFTWARE", true);
                // If SOFTWARE cannot be opened, the method returns quietly and nothing is saved.
                if (newKey1 == null)
                    return;

                newKey2 = newKey1.OpenSubKey("BRIRARIA", true);
                // Saving always writes under SOFTWARE\BRIRARIA without the Wow6432Node fallback,
                // so on a 64-bit system it can write to a different place than the one
                // LoadAppConnectionString finds first.
                if (newKey2 == null)
                    newKey2 = newKey1.CreateSubKey("BRIRARIA");
                newKey3 = newKey2.OpenSubKey("BRIRARIAHardwareWinService", true);
                if (newKey3 == null)
                    newKey3 = newKey2.CreateSubKey("BRIRARIAHardwareWinService");

                // The encrypted text replaces any earlier value. LoadAppConnectionString later
                // decrypts it with the same key name.
                newKey3.SetValue("DBConnectionString", sendConn);
            }
            catch (Exception)
            {
                _logProvider?.Log("Error in saving Connection String", Facilities.Log.LogLevel.Fatal);
                // The exception message is not logged here, only a fixed text, and the original
                // exception is rethrown to the caller.
                throw;
            }
            finally
            {
                myKey?.Close();
                newKey3?.Close();
                newKey2?.Close();
                newKey1?.Close();
            }
        }

        #region Settings

        /// <summary>
        /// Persisted switch for logging. The setter also turns Logger.Enable on or off at once, so
        /// the change takes effect without a restart.
        /// </summary>
        private bool EnableLog
        {
            get => Settings.Default.EnableLog;
            set
            {
                Settings.Default.EnableLog = value;
                Logger.Enable = value;
                // Each setter in this region calls Save right after assigning, so a changed value
                // is written to the user settings file immediately.
                Settings.Default.Save();
            }
        }

        private string CallWebServiceAfterDumpRecordAddress
        {
            get => Settings.Default.CallWebServiceAfterDumpRecordAddress;
            set
            {
                Settings.Default.CallWebServiceAfterDumpRecordAddress = value.ToString();
                Settings.Default.Save();
            }
        }

        private bool EClockE500_WebSocketDateTime
        {
            get => Settings.Default.EClockE500_WebSocketDateTime;
            set
            {
                Settings.Default.EClockE500_WebSocketDateTime = value;
                Settings.Default.Save();
            }
        }

        private bool EClockE512_WebSocketDateTime
        {
            get => Settings.Default.EClockE512_WebSocketDateTime;
            set
            {
                Settings.Default.EClockE512_WebSocketDateTime = value;
                Settings.Default.Save();
            }
        }

        private string EtsOutputTryForUnstableConnection
        {
            get => Settings.Default.EtsOutputTryForUnstableConnection;
            set
            {
                Settings.Default.EtsOutputTryForUnstableConnection = value.ToString();
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Reads a threshold from the exe's appSettings with a default of "5000". When the key is
        /// missing, it adds the key with that default and saves the config file. Any configuration
        /// exception is swallowed and returns the default text unchanged, so this getter never
        /// throws.
        /// </summary>
        private string DeleteOldFirmwareStFace160RecordsMoreThan
        {
            get
            {
                var value = "5000";
                try
                {
                    var configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    if (configFile.AppSettings.Settings["DeleteOldFirmwareStFace160RecordsMoreThan"] == null)
                    {
                        configFile.AppSettings.Settings.Add("DeleteOldFirmwareStFace160RecordsMoreThan", value);
                        configFile.Save(ConfigurationSaveMode.Modified);
                        // RefreshSection is called after the file is saved so the next read can
                        // see the change.
                        ConfigurationManager.RefreshSection("applicationSettings");
                    }
                    else
                        value = configFile.AppSettings.Settings["DeleteOldFirmwareStFace160RecordsMoreThan"].Value;
                }
                catch
                {
                }

                return value;
            }
        }

        /// <summary>
        /// Stored as a string. The getter accepts any letter case of "true", and the setter writes
        /// bool.ToString(), which gives "True" or "False".
        /// </summary>
        private bool NavyWebServiceActivated
        {
            get => Settings.Default.NavyWebServiceActivated.ToUpper().Equals("TRUE");
            set
            {
                Settings.Default.NavyWebServiceActivated = value.ToString();
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Stored as a string and parsed on read. TryParse sets the result to 0 when the text is
        /// not a valid integer, so a blank or non-numeric setting reads as 0.
        /// </summary>
        private int NavyWebServiceDelayMinute
        {
            get
            {
                var parsed = MaxRecordsOfEachPacket;
                int.TryParse(Settings.Default.NavyWebServiceDelayMinute, out parsed);

                return parsed;
            }
            set
            {
                Settings.Default.NavyWebServiceDelayMinute = value.ToString();
                Settings.Default.Save();
            }
        }

        private string FaceDetectionConnectedClockIP
        {
            get
            {
                var returnValue = string.Empty;

                if (string.IsNullOrEmpty(Settings.Default.FaceDetectionConnectedClockIP) || Settings.Default.FaceDetectionConnectedClockIP.Equals("127.0.0.1"))
                    return string.Empty;
                return Settings.Default.FaceDetectionConnectedClockIP;
            }
            set
            {
                Settings.Default.FaceDetectionConnectedClockIP = value.ToString();
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// The enum is stored as its int value. The setter saves and then reloads, so
        /// Settings.Default holds exactly what was written.
        /// </summary>
        private AutomaticAdjustDateTime AutomaticAdjustDateTimeState
        {
            get => (AutomaticAdjustDateTime)Settings.Default.AutomaticAdjustDateTime;
            set
            {
                Settings.Default.AutomaticAdjustDateTime = (int)value;
                Settings.Default.Save();
                Settings.Default.Reload();
            }
        }


        #endregion

        #region Refresh ...
        /// <summary>
        /// Queues a single AboveNormal RefreshDBExportManager job on every hardware thread. The
        /// same job instance is added to each thread's queue. A null HardwareThreads list throws
        /// here, and the exception is logged.
        /// </summary>
        private void RefreshDbExportManager()
        {
            try
            {
                var hardwareJob = new HardwareJob(ThreadPriority.AboveNormal,
                                                  HardwareJobKind.RefreshDBExportManager, null, DateTime.Now, 1);

                foreach (var hardwareThread in HardwareThreads)
                    hardwareThread.AddJob(hardwareJob);
            }
            catch (Exception ex)
            {
                _logProvider?.Log("RefreshDbExportManager()-> error : " + ex.Message, LogLevel.Error);
            }
        }

        /// <summary>
        /// Does the same as RefreshDbExportManager but queues a RefreshEtsTimeAtendanceManager job,
        /// again one shared instance added to every thread.
        /// </summary>
        private void RefreshEtsTimeAtendanceManager()
        {
            try
            {
                var hardwareJob = new HardwareJob(ThreadPriority.AboveNormal,
                                                  HardwareJobKind.RefreshEtsTimeAtendanceManager, null, DateTime.Now, 1);

                foreach (var hardwareThread in HardwareThreads)
                    hardwareThread.AddJob(hardwareJob);
            }
            catch (Exception ex)
            {
                _logProvider?.Log("RefreshEtsTimeAtendanceManager()-> error : " + ex.Message, LogLevel.Error);
            }
        }

        #endregion

        #region RegisterExtraLogs ...

        private bool RegisterExtraLogs
        {
            get => Settings.Default.RegisterExtraLogs;
            set
            {
                Settings.Default.RegisterExtraLogs = value;
                Settings.Default.Save();
            }
        }

        #endregion

        #endregion

        #region zkemPart

        /// <summary>
        /// Lazily creates an empty list, so the getter never returns null. The lock covers only
        /// reading and replacing the reference. Callers that enumerate or change the returned list
        /// do so outside this lock.
        /// </summary>
        public List<ClockList> ClientStFaceZClockList
        {
            get
            {
                lock (_clientStFaceZListLock)
                {
                    if (_clientStFaceZClockList == null)
                        _clientStFaceZClockList = new List<ClockList>();

                    return _clientStFaceZClockList;
                }
            }

            set
            {
                lock (_clientStFaceZListLock)
                {
                    _clientStFaceZClockList = value;
                }
            }
        }

        /// <summary>
        /// Lazily creates one CZKEMClass connector, shared by all callers, under its own lock. The
        /// setter can replace it, including with null, which makes the next get create a new one.
        /// </summary>
        public CZKEMClass ZkConnector
        {
            get
            {
                lock (_clientStFaceZConnectorLock)
                {
                    if (_zkConnector == null)
                        _zkConnector = new CZKEMClass();

                    return _zkConnector;
                }
            }

            set
            {
                lock (_clientStFaceZConnectorLock)
                {
                    _zkConnector = value;
                }
            }
        }

        #endregion

        #region BioDevice Part

        /// <summary>
        /// Unlike the lazy properties, this can return null until something assigns a device. The
        /// lock only makes reading and writing the reference atomic.
        /// </summary>
        public BioDevice BioDevice
        {
            get
            {
                lock (_bioDeviceLock)
                {
                    return _bioDevice;
                }
            }

            set
            {
                lock (_bioDeviceLock)
                {
                    _bioDevice = value;
                }
            }
        }

        #endregion

        #region HardwareThreads

        /// <summary>
        /// Not lazily created, so it is null until assigned. The Refresh and WinKart methods
        /// iterate it without a null check.
        /// </summary>
        public List<HardwareThread> HardwareThreads
        {
            get
            {
                lock (_hardwareThreadLock)
                {
                    return _hardwareThreads;
                }
            }

            set
            {
                lock (_hardwareThreadLock)
                {
                    _hardwareThreads = value;
                }
            }
        }

        #endregion

        #region FaceZClientModeDeviceIPList

        /// <summary>
        /// Lazily creates the client-mode device list in the same way as ClientStFaceZClockList,
        /// with the same rule that the list's contents are not guarded by the lock.
        /// </summary>
        public List<StFaceZClientModeItems> ClientModeDeviceIPList
        {
            get
            {
                lock (_clientModeDeviceIPListLock)
                {
                    if (_clientModeDeviceIPList == null)
                        _clientModeDeviceIPList = new List<StFaceZClientModeItems>();

                    return _clientModeDeviceIPList;
                }
            }

            set
            {
                lock (_clientModeDeviceIPListLock)
                {
                    _clientModeDeviceIPList = value;
                }
            }
        }

        #endregion

        #region WinKart

        /// <summary>
        /// Rebuilds _hardwareGroupsWinkart with one WinKartData per hardware group and pushes each
        /// group's WinKart connection and processing level to the threads serving that group.
        /// _firstWinKartLoad is set only after every group succeeds. Any exception clears the whole
        /// dictionary and is logged.
        /// </summary>
        private void RefreshWinKart()
        {
            try
            {
                // The approved list is fetched once and shared by every group's WinKart.
                // SetIoApprovedlist does not return until a read succeeds.
                var ioApprovedlist = SetIoApprovedlist();
                using (var dbContext = new EOSDB(_appConnectionString, false))
                {
                    // ReSharper disable once LoopCanBeConvertedToQuery
                    foreach (var hardwareGroup in dbContext.HardwareGroups)
                    {
                        var winKartData = new WinKartData { HardwareGroupId = hardwareGroup.HardwareGroupId, HardwareGroupName = hardwareGroup.HardwareGroupName };
                        // A group with no WinKart rows keeps a WinKartData holding only its id and
                        // name, and its threads get no UpdateWinKart call.
                        if (hardwareGroup.WinKarts.Count() > 0)
                        {
                            // Only the group's first WinKart row is used, even when the group has
                            // more than one.
                            var winKart = hardwareGroup.WinKarts[0];
                            // Both the row's IsActive flag and the license's HasWinKartOutput must
                            // hold. Otherwise the else branch sends a null WinKart to the group's
                            // threads.
                            if (winKart.IsActive && _applicationLock.HasWinKartOutput)
                            {
                                winKartData.IISP = (IntelligentIOStateProcessing)winKart.IntelligentIOStateProcessing;
                                // The stored password is decrypted with the "WinKart" key name. A
                                // non-zero IISP value turns on the WinKart's intelligent
                                // processing flag.
                                winKartData.WinKart = new BRIRARIA.WinKart.WinKart(winKart.ServerName, (SQLServerLoginType)winKart.LoginType, winKart.Login, Crypto.RijndaelDecrypt(winKart.Password, "WinKart"), winKart.DatabaseName, (uint)winKartData.IISP != 0, winKart.IsActiveIOApproved, ioApprovedlist, RegisterExtraLogs);

                                // Only threads whose HardwareGroupId matches this group receive
                                // the new WinKart, so other groups are not affected.
                                foreach (var hardwareThread in HardwareThreads)
                                    if (hardwareThread.HardwareGroupId == hardwareGroup.HardwareGroupId)
                                        hardwareThread.UpdateWinKart(winKartData.WinKart, winKartData.IISP);

                                // Level2 and Level3 count as fully active. Level1 instead sets the
                                // first-active flag, and NewRecordsReady becomes true in either
                                // case.
                                winKartData.IsActive = (winKartData.IISP == IntelligentIOStateProcessing.Level2) || (winKartData.IISP == IntelligentIOStateProcessing.Level3);
                                if (winKartData.IISP == IntelligentIOStateProcessing.Level1)
                                    winKartData.IsIntelligentIOStateProcessingLevel1FirstActive = true;

                                // The tick count marks when records were last read, and later code
                                // can measure elapsed time from it.
                                winKartData.LastGetRecordTickCount = Environment.TickCount;
                                winKartData.NewRecordsReady = winKartData.IsActive || winKartData.IsIntelligentIOStateProcessingLevel1FirstActive;
                            }
                            else
                            {
                                // The cleared state is pushed to the matching threads so they stop
                                // using any earlier WinKart connection.
                                winKartData.WinKart = null;
                                winKartData.IsActive = false;
                                winKartData.IISP = 0;
                                foreach (var hardwareThread in HardwareThreads)
                                    if (hardwareThread.HardwareGroupId == hardwareGroup.HardwareGroupId)
                                        hardwareThread.UpdateWinKart(winKartData.WinKart, winKartData.IISP);
                            }
                        }

                        // This is an upsert: existing groups are replaced and new ones added.
                        // Groups removed from the database stay in the dictionary until an
                        // exception clears it.
                        if (_hardwareGroupsWinkart.ContainsKey(hardwareGroup.HardwareGroupId))
                            _hardwareGroupsWinkart[hardwareGroup.HardwareGroupId] = winKartData;
                        else
                            _hardwareGroupsWinkart.Add(hardwareGroup.HardwareGroupId, winKartData);
                    }

                    _firstWinKartLoad = true;
                }
            }
            catch (Exception ex)
            {
                // Clearing after a failure keeps stale or half-built group data from being used.
                _hardwareGroupsWinkart.Clear();
                _logProvider?.Log("RefreshWinKart()-> error : " + ex.Message + " - inner : " + ex.InnerException?.Message);
            }
        }

        /// <summary>
        /// Copies every IOApprovedlists row into WinKart IoApprovedlist items, mapping CardNumber
        /// to KardNumber. The loop does not exit until a database read succeeds.
        /// </summary>
        private List<BRIRARIA.WinKart.IoApprovedlist> SetIoApprovedlist()
        {
            var ioApprovedlist = new List<BRIRARIA.WinKart.IoApprovedlist>();

            var isGood = false;
            // The loop has no retry limit or delay. A failure logs twice, then calls
            // StopServiceManulally and tries again.
            while (!isGood)
            {
                try
                {
                    using (var dbContext = EntityContextModel.CreateBrirariaServiceModel(_appConnectionString))
                    {
                        var iOApprovedlists = dbContext.IOApprovedlists.ToList();
                        foreach (var item in iOApprovedlists)
                        {
                            var approved = new BRIRARIA.WinKart.IoApprovedlist
                                           {
                                               Id = item.Id,
                                               KardNumber = item.CardNumber,
                                               PerNo = item.PerNo
                                           };
                            ioApprovedlist.Add(approved);
                        }

                        isGood = true;
                    }
                }
                catch (Exception ex)
                {
                    _logProvider?.Log("SetIoApprovedlist()-> error : " + ex.Message + " - inner : " + ex.InnerException?.Message);
                    _logProvider?.Log("SqlServer problem,Unable connect to eosdb database, stop service manually");
                    // This kills processes named after this service, which can include the current
                    // process, so a lasting database outage ends the service.
                    StopServiceManulally();
                }
            }

            return ioApprovedlist;
        }

        /// <summary>
        /// Kills every process with this service's executable name. Any exception, such as access
        /// being denied or a process that has already exited, is silently ignored.
        /// </summary>
        private static void StopServiceManulally()
        {
            try
            {
                // Service 0 and 1 run as the plain process name, and later services add their id,
                // for example "BRIRARIAHardwareWinService3".
                var serviceSpecifier = (CommonService.ServiceId > 1) ? $"{CommonService.ServiceId}" : string.Empty;
                var mainProcess = $"BRIRARIAHardwareWinService" + serviceSpecifier;

                // After each kill there is a 2-second pause, so stopping N processes takes about
                // 2N seconds.
                foreach (var process in Process.GetProcessesByName(mainProcess))
                {
                    process.Kill();
                    Thread.Sleep(2000);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks the license's HardwareType bit flags for the given device family. Eleven families
        /// need the HardwareWinService flag, ClockTools needs its own flag, and any other family is
        /// refused.
        /// </summary>
        private bool HasHardwarePermission(HardwareTypes hardwareType)
        {
            switch (hardwareType)
            {
                case HardwareTypes.StFaceZ:
                case HardwareTypes.FingerTec:
                case HardwareTypes.StShine3:
                case HardwareTypes.AmanShine:
                case HardwareTypes.ZKTeco:
                case HardwareTypes.GWorld:
                case HardwareTypes.BioStarOrFuzeCor:
                case HardwareTypes.StPlusE:
                case HardwareTypes.Supreama_Service:
                case HardwareTypes.Virdi:
                case HardwareTypes.Ehsaas:
                    // Masking with the flag and comparing the result to the flag is true only when
                    // that bit is set, whatever other bits the license has.
                    return ((int)_applicationLock.HardwareType & (int)ApplicationLockHardwareTypes.HardwareWinService) ==
                           (int)ApplicationLockHardwareTypes.HardwareWinService;
                case HardwareTypes.ClockTools:
                    return ((int)_applicationLock.HardwareType & (int)ApplicationLockHardwareTypes.ClockTools) ==
                           (int)ApplicationLockHardwareTypes.ClockTools;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns the filter for which hardware rows this service instance handles. Service 0
        /// takes every row assigned to any service setting, meaning MultiServiceSettingId above 0,
        /// and any other service takes only rows whose id equals its ServiceId.
        /// </summary>
        private static Func<BRIRARIA.DataAccessLayer.Hardware.Hardware, bool> GetHardwareCondition()
        {
            // The lambdas read CommonService.ServiceId each time they run, not when they are
            // created, so they follow the current value.
            if (CommonService.ServiceId == 0)
                return n => n.MultiServiceSettingId > 0;
            else
                return n => n.MultiServiceSettingId == CommonService.ServiceId;
        }

        /// <summary>
        /// Calls ConnetedProcMethod under _connectedProcBioDeviceLock, so only one connection event
        /// is handled at a time. Its return value is passed back to the caller unchanged.
        /// </summary>
        private int ConnectedProc(int handle, uint deviceID, int deviceType, int connectionType, int functionType, string ipAddress)
        {
            lock (_connectedProcBioDeviceLock)
            {
                return ConnetedProcMethod(handle, deviceID, deviceType, connectionType, functionType, ipAddress);
            }
        }

        #endregion
    }
}
