/*
 * Persists this hardware thread's device state to SQL Server, rebuilds the export helpers, manages
 * the per-device log files, and decides through timers when to read, retry, dump or run scheduled
 * tasks. UpdateDatabaseHardwareInfo is the central writer. SendCustomMessage sends every status
 * message through it, and the status text can turn the write into an insert of dump records or a
 * purge of old ones. The log stream is opened by InitializeLogs, written by LogHardwareThread and
 * closed by FinalizeLogs; until it is opened, log calls write nothing. The timer methods compare
 * Environment.TickCount or DateTime.Now with "last" fields that callers keep.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime;
using System.Threading;
using System.Data;
using System.ComponentModel.Composition;
using System.ServiceModel;
using System.Windows.Forms;
using BrirariaClocks;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Hardware.WinService;
using BRIRARIA.Utils;
using ClockRecord = BrirariaClocks.ClockRecord;
using ConnectionType = BRIRARIA.Utils.ConnectionType;

namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareThread : Bootstrapper.IHardwareThread, Bootstrapper.IHardwareThreadConfig
    {
        /// <summary>
        /// Checks that the HardwareId row exists, then builds one statement for hardwareInfoType
        /// and runs it on the same connection. Returns false when the reader is null, the row is
        /// missing or anything throws; otherwise it returns true. The result of
        /// ExecuteNonQueryCommand is not checked. UpdateDatabaseHardwareInfoLog makes a run of
        /// failures produce one log entry; a successful call clears it.
        /// </summary>
        private bool UpdateDatabaseHardwareInfo(HardwareInfoType hardwareInfoType, object value = null)
        {
            // Serializes callers so the shared log flag and the read-then-write sequence on one
            // connection never interleave between threads.
            lock (_HardwareInfoUpdateLock)
            {
                try
                {
                    using (SqlConnection currentConnection = new SqlConnection(_connectionString))
                    {
                        currentConnection.Open();

                        var queryString = "SELECT HardwareId FROM Hardware WHERE HardwareId = @HardwareId";
                        using (var fetchDidCommand = new SqlCommand(queryString, currentConnection))
                        {
                            fetchDidCommand.CommandTimeout = 300;
                            fetchDidCommand.Parameters.AddWithValue("@HardwareId", this.HardwareId);

                            using (SqlDataReader dataReader = this.ExecuteReader(fetchDidCommand))
                            {
                                if (dataReader == null)
                                {
                                    fetchDidCommand?.Dispose();
                                    return false;
                                }

                                if (!dataReader.Read())
                                {
                                    // Only the first miss is logged. If the device row is deleted,
                                    // every later poll still returns false but adds no more log
                                    // lines until a call succeeds.
                                    if (!UpdateDatabaseHardwareInfoLog)
                                    {
                                        this.LogHardwareThread(string.Format("UpdateDatabaseHardwareInfo update failed -> Hardware device with Id : {0} not found", this.HardwareId));
                                        UpdateDatabaseHardwareInfoLog = true;
                                    }
                                    fetchDidCommand?.Dispose();
                                    return false;
                                }

                                var currentHardware = new BRIRARIA.DataAccessLayer.Hardware.Hardware()
                                {
                                    HardwareId = (int)dataReader["HardwareId"],
                                };
                                // The reader must be closed before the second command runs,
                                // because a SqlConnection allows only one open reader unless
                                // multiple active result sets are enabled.
                                dataReader?.Close();

                                // One timestamp is used for @PersistUpdate. The DateTime branch
                                // also writes it into PersistDateTimeUpdate.
                                currentHardware.PersistUpdate = DateTime.Now;

                                switch (hardwareInfoType)
                                {
                                    case HardwareInfoType.DateTime:
                                        currentHardware.DateTime = this.DateTime;
                                        queryString = "UPDATE Hardware SET DateTime = @DateTime , PersistUpdate = @PersistUpdate, PersistDateTimeUpdate = @PersistUpdate WHERE HardwareId = @HardwareId";
                                        break;

                                    case HardwareInfoType.Model:
                                        currentHardware.Model = this.HardwareModel;
                                        queryString = "UPDATE Hardware SET Model = @Model, PersistUpdate = @PersistUpdate WHERE HardwareId = @HardwareId";
                                        break;

                                    case HardwareInfoType.Connected:
                                        // Convert.ToBoolean accepts only "True"/"False" in any
                                        // case. A null value becomes "false". Any other text
                                        // throws FormatException, which the outer catch turns into
                                        // a false return.
                                        currentHardware.IsConnected = Convert.ToBoolean(value?.ToString() ?? "false");
                                        queryString = "UPDATE Hardware SET IsConnected = @IsConnected, PersistUpdate = @PersistUpdate WHERE HardwareId = @HardwareId";
                                        break;

                                    case HardwareInfoType.ThreadStarted:
                                        currentHardware.ThreadStarted = Convert.ToBoolean(value?.ToString() ?? "false");
                                        queryString = "UPDATE Hardware SET ThreadStarted = @ThreadStarted, PersistUpdate = @PersistUpdate WHERE HardwareId = @HardwareId";
                                        break;

                                    case HardwareInfoType.FirmwareVersion:
                                        currentHardware.FirmwareVersion = this.HardwareFirmwareVersion;
                                        queryString = "UPDATE Hardware SET FirmwareVersion = @FirmwareVersion, PersistUpdate = @PersistUpdate WHERE HardwareId = @HardwareId";
                                        break;

                                    case HardwareInfoType.LastDumpedRecord:
                                        currentHardware.LastDumpDateTime = this.LastStFaceZDumpedRecordItem;
                                        queryString = "UPDATE Hardware SET LastDumpDateTime = @LastDumpDateTime, PersistUpdate = @PersistUpdate WHERE HardwareId = @HardwareId";
                                        break;

                                    case HardwareInfoType.Status:
                                        // For Status, the message text picks the statement, not
                                        // just the column value.
                                        currentHardware.Status = value != null ? value.ToString() : string.Empty;

                                        // A status containing "newrecord" inserts one row per
                                        // active user who is linked to this hardware or has no
                                        // UserHardware row at all. The LEFT JOIN gives unlinked
                                        // users -1. For example, with hardware 5, users linked to
                                        // 5 and unlinked users get rows, but a user linked only to
                                        // 7 does not. A "reset" status deletes dump records older
                                        // than 24 hours for every hardware, with no HardwareId
                                        // filter.
                                        if (currentHardware.Status.ToLower().Contains("newrecord"))
                                            queryString =
                                                "INSERT INTO UserHardwareDumpRecords (UserId, HardwareRecord, HardwareId, StatusForClientele) " +
                                                "SELECT [User].UserId, @Record, @HardwareId, @StatusForClientele FROM [User] LEFT OUTER JOIN " +
                                                "UserHardware ON [User].UserId = UserHardware.UserId " +
                                                "WHERE ([User].IsActive = 1) AND ((ISNULL(UserHardware.HardwareId, -1) = @hardwareId) OR (ISNULL(UserHardware.HardwareId, -1) = -1))";
                                        else if (currentHardware.Status.ToLower().Contains("reset"))
                                            queryString =
                                                "DELETE FROM UserHardwareDumpRecords WHERE PersistDateTime < DATEADD(HOUR, -24, GETDATE())";
                                        else
                                            queryString = "UPDATE Hardware SET Status = @Status, PersistUpdate = @PersistUpdate WHERE HardwareId = @HardwareId";
                                        break;

                                    case HardwareInfoType.NeedFirmwareUpdate:
                                        currentHardware.NeedFirmwareUpdate = Convert.ToBoolean(value?.ToString() ?? "false");
                                        queryString = "UPDATE Hardware SET NeedFirmwareUpdate = @NeedFirmwareUpdate, PersistUpdate = @PersistUpdate WHERE HardwareId = @HardwareId";
                                        break;
                                }


                                using (var persistHardwareCommand = new SqlCommand(queryString, currentConnection))
                                {
                                    if (hardwareInfoType == HardwareInfoType.DateTime)
                                        persistHardwareCommand.Parameters.AddWithValue("@DateTime", currentHardware.DateTime);

                                    if (hardwareInfoType == HardwareInfoType.Model)
                                        persistHardwareCommand.Parameters.AddWithValue("@Model", currentHardware.Model ?? string.Empty);

                                    if (hardwareInfoType == HardwareInfoType.Connected)
                                        persistHardwareCommand.Parameters.AddWithValue("@IsConnected", currentHardware.IsConnected);

                                    if (hardwareInfoType == HardwareInfoType.ThreadStarted)
                                        persistHardwareCommand.Parameters.AddWithValue("@ThreadStarted", currentHardware.ThreadStarted);

                                    if (hardwareInfoType == HardwareInfoType.FirmwareVersion)
                                        persistHardwareCommand.Parameters.AddWithValue("@FirmwareVersion", value ?? currentHardware.FirmwareVersion ?? string.Empty);

                                    if (hardwareInfoType == HardwareInfoType.LastDumpedRecord)
                                        persistHardwareCommand.Parameters.AddWithValue("@LastDumpDateTime", currentHardware.LastDumpDateTime ?? string.Empty);

                                    if (hardwareInfoType == HardwareInfoType.Status)
                                    {
                                        // The raw value takes priority over the stored status.
                                        // Text longer than 255 characters is cut to its first 254,
                                        // so a 300-character message stores 254.
                                        var valueToSet = value ?? currentHardware.Status ?? string.Empty;
                                        if (valueToSet != null && valueToSet.ToString().Length > 255)
                                            valueToSet = valueToSet.ToString().Substring(0, 254);

                                        if (currentHardware.Status.ToLower().Contains("newrecord"))
                                        {
                                            // The first ten characters of the message are dropped.
                                            // A 25-character message stores its last 15. A message
                                            // shorter than ten characters throws, and the method
                                            // returns false.
                                            persistHardwareCommand.Parameters.AddWithValue("@Record", valueToSet.ToString().Substring(10));
                                            persistHardwareCommand.Parameters.AddWithValue("@StatusForClientele", _pcCheckResultForClientele);
                                        }
                                        else if (!currentHardware.Status.ToLower().Contains("reset"))
                                            persistHardwareCommand.Parameters.AddWithValue("@Status", valueToSet);


                                    }

                                    if (hardwareInfoType == HardwareInfoType.NeedFirmwareUpdate)
                                        persistHardwareCommand.Parameters.AddWithValue("@NeedFirmwareUpdate", currentHardware.NeedFirmwareUpdate);

                                    // The INSERT and DELETE texts do not reference @PersistUpdate,
                                    // so it is added only for the plain UPDATE statements.
                                    if (!currentHardware.Status.ToLower().Contains("newrecord") &&
                                        !currentHardware.Status.ToLower().Contains("reset"))
                                        persistHardwareCommand.Parameters.AddWithValue("@PersistUpdate", currentHardware.PersistUpdate);

                                    // The DELETE takes no parameters, so @HardwareId is skipped
                                    // only for reset.
                                    if (!currentHardware.Status.ToLower().Contains("reset"))
                                        persistHardwareCommand.Parameters.AddWithValue("@HardwareId", currentHardware.HardwareId);

                                    // Inserts and purges of dump records run under
                                    // _insertIntoTableLock, which serializes them with other
                                    // holders of that lock. Plain updates run outside it.
                                    if (currentHardware.Status.ToLower().Contains("newrecord") ||
                                        currentHardware.Status.ToLower().Contains("reset"))
                                    {
                                        lock (_insertIntoTableLock)
                                        {
                                            this.ExecuteNonQueryCommand(persistHardwareCommand, currentHardware.Status.ToLower().Contains("newrecord") ? 1 : 5, false);
                                        }
                                    }
                                    else
                                        this.ExecuteNonQueryCommand(persistHardwareCommand, currentHardware.Status.ToLower().Contains("newrecord") ? 2 : 5, true);
                                    persistHardwareCommand?.Dispose();
                                }
                            }
                            fetchDidCommand?.Dispose();
                        }
                        currentConnection?.Close();
                        currentConnection?.Dispose();

                        // Success re-arms failure logging, so the next failure is written again.
                        UpdateDatabaseHardwareInfoLog = false;
                    }
                    return true;
                }
                catch (Exception e)
                {
                    // Exceptions are logged once per run of failures, using the same flag as the
                    // missing-row case.
                    if (!UpdateDatabaseHardwareInfoLog)
                    {
                        this.LogHardwareThread("UpdateDatabaseHardwareInfo - Error message : " + e.Message + Environment.NewLine + " Inner error message : " + (e.InnerException != null ? e.InnerException.Message : null));
                        UpdateDatabaseHardwareInfoLog = true;
                    }

                    return false;
                }
            }
        }

        /// <summary>
        /// Writes every Hardware column from the passed object in one UPDATE, whereas
        /// UpdateDatabaseHardwareInfo writes one column. Errors are logged with their SQL error
        /// code where available and then rethrown, so callers see the failure.
        /// </summary>
        private void RegisterIntoDB(BRIRARIA.DataAccessLayer.Hardware.Hardware hardware)
        {
            using (var connection = new SqlConnection(this._connectionString))
            {
                var command = new SqlCommand
                {
                    Connection = connection,
                    CommandType = CommandType.Text,
                    CommandText =
                        "UPDATE Hardware SET DateTime = @DateTime, Model = @Model, IsConnected = @IsConnected, ThreadStarted = @ThreadStarted, FirmwareVersion = @FirmwareVersion, LastDumpDateTime = @LastDumpDateTime, Status = @Status, PersistUpdate = @PersistUpdate WHERE HardwareId = @HardwareId"
                };
                command.Parameters.AddWithValue("@DateTime", hardware.DateTime);
                command.Parameters.AddWithValue("@Model", hardware.Model);
                command.Parameters.AddWithValue("@IsConnected", hardware.IsConnected);
                command.Parameters.AddWithValue("@ThreadStarted", hardware.ThreadStarted);
                command.Parameters.AddWithValue("@FirmwareVersion", hardware.FirmwareVersion);
                command.Parameters.AddWithValue("@LastDumpDateTime", hardware.LastDumpDateTime);
                command.Parameters.AddWithValue("@Status", hardware.Status);
                command.Parameters.AddWithValue("@PersistUpdate", hardware.PersistUpdate);
                command.Parameters.AddWithValue("@HardwareId", hardware.HardwareId);

                try
                {
                    connection.Open();
                    command.ExecuteNonQuery();
                    command?.Dispose();
                }
                catch (SqlException sqlException)
                {
                    this.LogHardwareThread(string.Format("RegisterIntoDB - SQL Error message : {0}{1} SQL error code : {2}", sqlException.Message, Environment.NewLine, sqlException.ErrorCode));
                    throw;
                }
                catch (Exception exp)
                {
                    this.LogHardwareThread("RegisterIntoDB - Error message : " + exp.Message + Environment.NewLine + " Inner error message : " + (exp.InnerException != null ? exp.InnerException.Message : null));
                    throw;
                }
                finally
                {
                    // The finally block closes the connection on both success and failure; the
                    // using block then disposes it again.
                    connection?.Close();
                    connection?.Dispose();
                }
            }
        }
        /// <summary>
        /// Returns false when repeat checking is off, the record is null, or the check throws. A
        /// DeviceRepeatCheckDuration of 0 selects CheckMinuteEqual; any other value selects
        /// CheckMinuteLessThan. The lock keeps concurrent checks from overlapping.
        /// </summary>
        private bool IsRepeated(ClockRecord crec)
        {
            lock (_isRepeatLock)
            {
                if (!DeviceRepeatCheck || crec == null) return false;
                try
                {
                    // The record is cast to BrirariaClocks.Record. A ClockRecord of another type
                    // throws InvalidCastException, which is logged and yields false.
                    var dateTime = FormatDateTimeByCulture(((BrirariaClocks.Record)crec).DateTime, false);
                    if (DeviceRepeatCheckDuration == 0)
                        return CheckMinuteEqual(crec, dateTime);

                    return CheckMinuteLessThan(crec, dateTime);
                }
                catch (Exception e)
                {
                    LogHardwareThread("IsRepeated - Error message : " + e.Message + Environment.NewLine + " Inner error message : " + (e.InnerException != null ? e.InnerException.Message : null));
                }
                return false;
            }
        }

        /// <summary>
        /// Replaces the time-attendance manager with a new one for the current HardwareGroupId and
        /// loads its configuration from the database. It keeps the manager only when Initialize
        /// returns true and sets the field to null otherwise. If Load or Initialize throws, the
        /// exception is only logged and the field keeps the new instance.
        /// </summary>
        private void RefreshEtsTimeAtendanceManager()
        {
            if (!_hasEtsTimeAttendanceOutput) return;
            try
            {
                // The old instance is disposed before it is replaced, so its resources are
                // released and no two managers live at once.
                _timeAttendaceServiceManager?.Dispose();
                _timeAttendaceServiceManager = null;
                _timeAttendaceServiceManager =
                    new EtsTimeAttendanceExport.TimeAttendanceServiceManager()
                    { HardwareGroupsId = HardwareGroupId };
                _timeAttendaceServiceManager.Load(this._connectionString);
                var result = _timeAttendaceServiceManager.Initialize();
                if (!result)
                    _timeAttendaceServiceManager = null;
            }
            catch (Exception exp)
            {
                LogHardwareThread(exp.ToString());
            }
        }

        private void RefreshChargonWebApi()
        {
            // Runs only while web service output and the export flag are both set. The flag is
            // cleared below when the configuration is missing or inactive, so later calls return
            // here at once until other code sets it again.
            if (!_hasWebserviceOutput || !_isChargonExportAcivate) return;
            try
            {
                _webApiHelper_Dalnotro?.Dispose();
                _webApiHelper_Dalnotro = null;

                _webApiHelper_Dalnotro = new WebApiHelper.Dalnotro.WebApiHelper_Dalnotro()
                {
                    HardwareGroupsId = HardwareGroupId
                };
                _webApiHelper_Dalnotro.Load(this._connectionString);
                if (_webApiHelper_Dalnotro.WebApiConfig == null || !_webApiHelper_Dalnotro.WebApiConfig.IsActive)
                {
                    _isChargonExportAcivate = false;
                    _webApiHelper_Dalnotro.Dispose();
                    _webApiHelper_Dalnotro = null;
                }
            }
            catch (Exception exp)
            {
                LogHardwareThread(exp.ToString());
            }
        }

        /// <summary>
        /// Performs the same rebuild as RefreshEtsTimeAtendanceManager and returns the result. Each
        /// call disposes the previous instance, so a reference returned earlier is disposed by the
        /// next call. Returns null when output is disabled or Initialize fails.
        /// </summary>
        public EtsTimeAttendanceExport.TimeAttendanceServiceManager GetEtsTimeAtendanceManager()
        {
            if (!_hasEtsTimeAttendanceOutput) return null;
            try
            {
                _timeAttendaceServiceManager?.Dispose();
                _timeAttendaceServiceManager = null;
                _timeAttendaceServiceManager =
                    new EtsTimeAttendanceExport.TimeAttendanceServiceManager()
                    { HardwareGroupsId = HardwareGroupId };
                _timeAttendaceServiceManager.Load(this._connectionString);
                var result = _timeAttendaceServiceManager.Initialize();
                if (!result)
                    _timeAttendaceServiceManager = null;
            }
            catch (Exception exp)
            {
                LogHardwareThread(exp.ToString());
            }
            return _timeAttendaceServiceManager;
        }

        private void RefreshDbExportManager()
        {
            if (!_hasDbOutput) return;
            try
            {
                // The existing manager is reused unless it is absent or belongs to another
                // hardware group. Its configuration is reloaded on every call either way.
                if (_dbExportManager == null || _dbExportManager.HardwareGroupsId != HardwareGroupId)
                    _dbExportManager = new BRIRARIA.Utils.DBExportManager()
                    {
                        HardwareGroupsId = HardwareGroupId
                    };
                // Load config
                _dbExportManager.Load(_connectionString, ApplicationLock.HasReadFromExcelFile);
                if (IsVirtual)
                {
                    // Virtual devices load a second time with the extra true flag, after the
                    // normal load.
                    _dbExportManager.Load(_connectionString, ApplicationLock.HasReadFromExcelFile, true);
                }
                _dbExportManager.InitializeForSaveRecord(_connectionString);
                _dbExportManager.HasWebServiceOutput = _hasWebserviceOutput;
                _dbExportManager.IsValidPersonMethodType = IsValidPersonMethodType;
            }
            catch (Exception exp)
            {
                LogHardwareThread(exp.ToString());
            }
        }

        #region Log helpers

        private static string GetStartupPath()
        {
            // CodeBase is a URI, so it is converted to a local path before the directory part is
            // taken.
            return System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
        }

        /// <summary>
        /// Does nothing once _hardwareThreadLog exists; FinalizeLogs must run first to reopen.
        /// Files are named per device, so HardwareId 12 gives RecordsLog12.txt, BadRecordsLog12.txt
        /// and HardwareThreadLog12.txt. OnlyForHardwareLog opens only the thread log. Writers open
        /// in append mode, so existing content is kept.
        /// </summary>
        private void InitializeLogs(bool OnlyForHardwareLog = false)
        {
            if (_hardwareThreadLog != null) return;
            string logPath = GetStartupPath() + "\\BRIRARIAWinServiceLog\\";
            string recordsLogFileName = string.Format("RecordsLog{0}.txt", HardwareId);
            string badRecordsLogFileName = string.Format("BadRecordsLog{0}.txt", HardwareId);
            string hardwareThreadLogFileName = string.Format("HardwareThreadLog{0}.txt", HardwareId);

            // The folder is created with the platform's separators (Mono's IOMAP maps them for
            // file access, not for CreateDirectory).
            if (!System.IO.Directory.Exists(logPath))
                System.IO.Directory.CreateDirectory(logPath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
            // If the folder is still missing after the create attempt, logs go to the root of
            // drive C.
            if (!System.IO.Directory.Exists(logPath)) logPath = @"C:\";
            try
            {
                if (!OnlyForHardwareLog)
                {
                    //close and release log streams
                    _recordsLog?.Dispose();
                    // Waits DumpVirtualRecordCount milliseconds between releasing the old writer
                    // and opening the file again.
                    Thread.Sleep(DumpVirtualRecordCount);
                    _recordsLog = new System.IO.StreamWriter(logPath + recordsLogFileName, true);

                    _badRecordsLog?.Dispose();
                    Thread.Sleep(DumpVirtualRecordCount);
                    _badRecordsLog = new System.IO.StreamWriter(logPath + badRecordsLogFileName, true);
                }

                _hardwareThreadLog?.Dispose();
                Thread.Sleep(DumpVirtualRecordCount);
                _hardwareThreadLog = new System.IO.StreamWriter(logPath + hardwareThreadLogFileName, true);
            }
            catch (Exception exp)
            {
                // When opening fails, the names get a 14-digit yyyyMMddHHmmss suffix, so new files
                // are used instead of the old ones. The error is then written into the new thread
                // log. A failure here propagates to the caller.
                string timestamp = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                hardwareThreadLogFileName = string.Format("HardwareThreadLog{0}{1}.txt", HardwareId, timestamp);
                _hardwareThreadLog = new System.IO.StreamWriter(logPath + hardwareThreadLogFileName, true);
                // create new files
                if (!OnlyForHardwareLog)
                {
                    recordsLogFileName = string.Format("RecordsLog{0}{1}.txt", HardwareId, timestamp);
                    badRecordsLogFileName = string.Format("BadRecordsLog{0}{1}.txt", HardwareId, timestamp);

                    _recordsLog?.Dispose();
                    Thread.Sleep(DumpVirtualRecordCount);
                    _recordsLog = new System.IO.StreamWriter(logPath + recordsLogFileName, true);

                    _badRecordsLog?.Dispose();
                    Thread.Sleep(DumpVirtualRecordCount);
                    _badRecordsLog = new System.IO.StreamWriter(logPath + badRecordsLogFileName, true);
                }

                this.LogHardwareThread("*** InitializeLogs() End *** -> logPath : " + logPath + " \n\r hardwareThreadLogFileName : " + hardwareThreadLogFileName + " - error : " + exp.Message + " \n\r");
            }
        }

        /// <summary>
        /// Each stream is flushed, disposed and set to null in its own try block, so one failure
        /// does not stop the rest. Setting _hardwareThreadLog to null is what lets InitializeLogs
        /// open the files again. OnlyForHardwareLog skips only the _winKart log.
        /// </summary>
        private void FinalizeLogs(bool OnlyForHardwareLog = false)
        {
            //close and release log streams

            try
            {
                if (!OnlyForHardwareLog)
                {
                    _winKart?.WinkartLog?.Flush();
                    _winKart?.WinkartLog?.Dispose();

                    // If _winKart is null, this assignment throws NullReferenceException, which
                    // the empty catch swallows.
                    _winKart.WinkartLog = null;
                }
            }
            catch
            {
            }
            try
            {
                _badRecordsLog?.Flush();
                _badRecordsLog?.Dispose();
                _badRecordsLog = null;
            }
            catch { }
            try
            {
                if (_recordsLog != null)
                {
                    _recordsLog.Flush();
                    _recordsLog.Dispose();
                    _recordsLog = null;
                }
            }
            catch { }
            try
            {
                _hardwareThreadLog?.Flush();
                _hardwareThreadLog?.Dispose();
                _hardwareThreadLog = null;
            }
            catch { }
        }

        /// <summary>
        /// Writes a timestamp, the message and a separator, then flushes so the entry reaches disk
        /// right away. On the first entry of a new day a date banner is written first. Nothing is
        /// written while the stream is null.
        /// </summary>
        private void LogHardwareThread(string logMessage)
        {
            try
            {
                // Invariant culture fixes the first ten characters as yyyy/MM/dd. Both the stored
                // day and the day comparison depend on that.
                string now = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                if (ChangeDayCheckForNewTitle(now))
                {
                    _lastDateTimeForLog = now.Substring(0, 10);
                    _hardwareThreadLog?.WriteLine(" ");
                    _hardwareThreadLog?.WriteLine(" ");
                    _hardwareThreadLog?.WriteLine("---------------------  Today Logs : " + _lastDateTimeForLog + "  ----------------------");
                    _hardwareThreadLog?.WriteLine(" ");
                }
                _hardwareThreadLog?.WriteLine(now);
                _hardwareThreadLog?.WriteLine(logMessage);
                _hardwareThreadLog?.WriteLine("------------------------------------------------------");
                _hardwareThreadLog?.Flush();
            }
            catch (Exception exp)
            {
                // Write errors are reported into the same stream. If that write throws too, the
                // exception leaves the method.
                var exMsg = exp.Message;
                _hardwareThreadLog?.WriteLine("LogHardwareThread error : " + exMsg);
            }
        }

        /// <summary>
        /// Compares the stored day with the day prefix of currentDateTime, parsed with the current
        /// culture. A null stored value converts to DateTime.MinValue, so the first log entry gets
        /// a banner. Any parse failure returns false, so no banner is written.
        /// </summary>
        private bool ChangeDayCheckForNewTitle(string currentDateTime)
        {
            try
            {
                return
                    Convert.ToDateTime(_lastDateTimeForLog) <
                    Convert.ToDateTime(currentDateTime.Substring(0, 10));
            }
            catch
            {
                // ignored
            }

            return false;
        }

        #endregion

        private bool CanStartReadImages()
        {
            // this just for read images from st-face-z device

            var mustRead = false;  // to read records
            // TickCount is an int that wraps to negative after about 24.9 days. The second branch
            // handles that wrap: with last 2,147,480,000 and now -2,147,460,000, the unchecked
            // difference is 27,296 ms, which is below 60,000, so the result is false. Equal counts
            // also give false.
            var tickCount = System.Environment.TickCount;
            if (tickCount > this._lastReadRecordTickCount)// ok
                mustRead = (tickCount - this._lastReadRecordTickCount) >= 60000;
            else
                if (tickCount < this._lastReadRecordTickCount)// ?!
                mustRead = unchecked((uint)(tickCount - this._lastReadRecordTickCount)) >= 60000;
            return mustRead;
        }

        private bool MustRetryConnectHardware()
        {
            var mustRetry = false;  // for some like lockers,lan devices that not get records 
            // Uses the same 60-second wrap-aware test as CanStartReadImages, applied to the last
            // connect retry.
            var tickCount = System.Environment.TickCount;
            if (tickCount > this._lastRetryConnectHardwareTickCount)// ok
                mustRetry = (tickCount - this._lastRetryConnectHardwareTickCount) >= 60000;
            else
                if (tickCount < this._lastRetryConnectHardwareTickCount)// ?!
                mustRetry = unchecked((uint)(tickCount - this._lastRetryConnectHardwareTickCount)) >= 60000;
            return mustRetry;
        }

        private bool MustReadDateTimeHysoon()
        {
            // Always returns false.
            var mustReadDateTime = false;

            return mustReadDateTime;
        }

        private bool MustReadDateTimeVirdi()
        {
            var mustReadDateTimeVirdi = false;
            // Returns true at once when no read has happened yet or the device is not a face
            // clock. An eclock model in client mode also always reads.
            if (this._lastReadDateTimeTickCountVirdi == 0 || !this.HasFaceClock())
                return true;

            if (this.HardwareModel != null && this.HardwareModel.ToLower().Contains("eclock") && IsClientMode)
                return true;

            // Unlike the other timers, this one has no wrap branch. When TickCount is not greater
            // than the stored count, the result is false.
            var tickCountVirdi = System.Environment.TickCount;
            if (tickCountVirdi > this._lastReadDateTimeTickCountVirdi)// ok
                mustReadDateTimeVirdi = (tickCountVirdi - this._lastReadDateTimeTickCountVirdi) >= 60000;

            return mustReadDateTimeVirdi;
        }

        private bool MustReadDateTime()
        {
            var mustReadDateTime = false;
            // An unread clock (tick 0) or an unset DateTime forces a read. Otherwise the
            // wrap-aware elapsed test uses ReadDateTimePeriod milliseconds.
            if (this._lastReadDateTimeTickCount == 0 || this.DateTime == DateTime.MinValue)
                return true;

            var tickCount = System.Environment.TickCount;
            if (tickCount > this._lastReadDateTimeTickCount)// ok
                mustReadDateTime = (tickCount - this._lastReadDateTimeTickCount) >= ReadDateTimePeriod;
            else
                if (tickCount < this._lastReadDateTimeTickCount)// ?!
                mustReadDateTime = unchecked((uint)(tickCount - this._lastReadDateTimeTickCount)) >= ReadDateTimePeriod;
            return mustReadDateTime;
        }

        private bool HasDumpPeriod()
        {
            var repeat = false;
            try
            {
                // && binds tighter than ||. The condition is therefore (an active Excel-file
                // export manager) or a non-positive duration or an unset start time; any of these
                // returns true without waiting.
                if (_dbExportManager != null && _dbExportManager.ConnectionType == ConnectionType.ExcelFile &&
                    _dbExportManager.IsActive || DumpingDurationBySecond <= 0 || _fromTimeDumping == DateTime.MinValue)
                {
                    repeat = true;
                    return true;
                }
                var nowTime = DateTime.Now;
                // Whole elapsed seconds are compared with the duration. With 300 seconds, 299.7
                // elapsed floors to 299 and gives false; 300.2 floors to 300 and gives true.
                var totalSeconds = (nowTime - _fromTimeDumping).TotalSeconds;

                repeat = (Math.Floor(totalSeconds) >= DumpingDurationBySecond);
                if (!repeat)
                    repeat = false;
                return repeat;
            }
            finally
            {
                // Each true result restarts the window at the current time, including the
                // immediate cases above.
                if (repeat)
                    _fromTimeDumping = DateTime.Now;
            }
        }

        private bool HasFaceClock()
        {
            try
            {
                // Matches HYSOON or VIRDI anywhere in the model, ignoring case, or StFaceZ models
                // in client mode. Any exception yields false.
                return !string.IsNullOrEmpty(this.HardwareModel) && (this.HardwareModel.ToUpper().Contains("HYSOON") || this.HardwareModel.ToUpper().Contains("VIRDI") || (this.IsClientMode && this.HasStFaceZModels()));
            }
            catch
            {
                // ignored
            }

            return false;
        }

        private void SendCustomMessage(string msg, int delayTimeMs = 0)
        {
            // Sets the message culture, then stores msg as the Status, so "newrecord" and "reset"
            // messages become the dump-record insert or purge. The delay is held inside the lock,
            // so concurrent senders are spaced at least delayTimeMs apart. The update result is
            // ignored.
            lock (_sendCustomMessage)
            {
                this.SetMessageCulture();
                UpdateDatabaseHardwareInfo(HardwareInfoType.Status, msg);
                if (delayTimeMs > 0)
                    System.Threading.Thread.Sleep(delayTimeMs);
            }
        }

        public void SetWebSocketMessage(string msg, int delayTimeMs)
        {
            // Public entry point that delegates to SendCustomMessage.
            this.SendCustomMessage(msg, delayTimeMs);
        }

        private void SendLastStFaceZDumpedRecord()
        {
            try
            {
                // Raises a GetCustomerLastDumpedItems state event carrying
                // LastStFaceZDumpedRecordItem. Exceptions from handlers are logged and not
                // rethrown.
                HardwareStateEventArgs hardwareStateEvent = new HardwareStateEventArgs(this.HardwareGroupId, this.HardwareGroupName, this.HardwareId, this._hardware.TRTAdress, this.HardwareName, this.HardwareType, this.DateTime, HardwareStateType.GetCustomerLastDumpedItems, this.HardwareCode, this.LastStFaceZDumpedRecordItem, false);
                OnHardwareStateChanged(this, hardwareStateEvent);
            }
            catch (Exception exp)
            {
                this.LogHardwareThread("SendLastStFaceZDumpedRecord Error : " + Environment.NewLine + exp.Message);
            }
        }

        public bool CanExecuteTask(string startHourString, int repeatIntervalDays, DateTime lastRunScheduleDateTime)
        {
            // A non-positive interval or an unparsable start time never runs.
            if (repeatIntervalDays <= 0) return false;

            if (!TimeSpan.TryParse(startHourString, out TimeSpan startHour)) return false;

            // A known last run is moved back by SendToDeviceEveryDays days. An unknown one becomes
            // now, so its elapsed days floor to 0 and the task does not run, because the interval
            // is at least 1.
            if (lastRunScheduleDateTime != DateTime.MinValue)
                lastRunScheduleDateTime = lastRunScheduleDateTime.AddDays(_ClienteleSetting.SendToDeviceEveryDays * -1);
            else
                lastRunScheduleDateTime = System.DateTime.Now;
            var now = System.DateTime.Now;
            var currentScheduleDateTime = now.Date.Add(startHour);

            // Nothing runs before today's start time. With start 08:00, interval 2,
            // SendToDeviceEveryDays 1, a last run 1 day ago and now 10:00 after 08:00, the shifted
            // gap is just over 2 days, floors to 2, and the result is true.
            if (now < currentScheduleDateTime) return false;

            var totalDays = now - lastRunScheduleDateTime;
            return (Math.Floor(totalDays.TotalDays) >= repeatIntervalDays);

        }

        private DateTime GetNextRun(DateTime lastRunDate, int dayInterval, int hour)
        {
            // Adds the interval and sets the time to the given hour at minute zero. A last run on
            // day 10 at 17:30 with interval 3 and hour 8 gives day 13 at 08:00.
            DateTime nextRun = lastRunDate.AddDays(dayInterval);
            return new DateTime(nextRun.Year, nextRun.Month, nextRun.Day, hour, 0, 0);
        }
        private bool IsTaskTime(DateTime lastRunDate, int dayInterval, string hour)
        {
            // Only the first two characters are parsed as the hour, so "07:45" runs at 07:00. A
            // shorter or non-numeric string throws to the caller.
            DateTime nextRun = GetNextRun(lastRunDate, dayInterval, int.Parse(hour.Substring(0, 2)));
            return DateTime.Now >= nextRun;
        }

        private bool IsTimeMatch(string timeString)
        {
            TimeSpan targetTime;
            // Once today's time reaches the target, the result stays true until midnight. "14:30"
            // matches from 14:30 to 23:59. Unparsable text gives false.
            if (TimeSpan.TryParse(timeString, out targetTime))
            {
                TimeSpan now = DateTime.Now.TimeOfDay;
                return now.TotalMinutes >= targetTime.TotalMinutes;
            }
            return false;

        }

        private long GetPersonIdByCard(string card)
        {
            // The data access object is created on first use and reused afterwards.
            if (_brirariaDb == null)
                _brirariaDb = new BRIRARIA.DataAccessLayer.Hardware.EOSDB(this._connectionString);

            var personIdByCard = _brirariaDb.GetPersonIdByCard(card);
            // Falls back to the card text parsed as a number when no person is found. A
            // non-numeric card then throws FormatException to the caller.
            return personIdByCard != null ? Convert.ToInt64(personIdByCard) : long.Parse(card);
        }
    }
}
