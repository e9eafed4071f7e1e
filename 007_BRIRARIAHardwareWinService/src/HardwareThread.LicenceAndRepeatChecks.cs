/*
 * Runs the scheduled housekeeping, licence gating and record filtering for one hardware thread.
 * The time-driven methods compare the current local hour and minute with fixed values, so each
 * acts only while it is called during that minute: log compression on Friday at 00:00, status
 * reset at 00:00, PC-check setup at 00:01 and zip cleanup at 01:00. The serial and permission
 * checks return an UnauthorizedAccessException to deny dumping a device, or null to allow it, and
 * log the reason. The repeat-count, minute-query, special-card and IO-type helpers filter and
 * classify incoming clock records, SaveToExtraExport pushes a record to the extra export module,
 * and ProcessNewJobs runs one queued job per call.
 */
using Bootstrapper;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using BRIRARIA.Utils;
using BrirariaClocks;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using ClockRecord = BrirariaClocks.ClockRecord;

namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareThread : IHardwareThread, IHardwareThreadConfig 
    {
        #region Methods
        private void CompressHardwareLog()
        {
            // This shares its lock with DeleteMontlyCompressedHardwareLog, so compressing the log
            // and deleting old archives never run on the same folder at the same time.
            lock (_deleteAndCompressLogFileLock)
            {
                var now = System.DateTime.Now;
                string time = $"{now.Hour:00}{now.Minute:00}";
                // Example: Friday at 00:00 gives time "0000" and executeCode true. Friday at
                // 00:01, or any other day at 00:00, gives false.
                var executeCode = time.Equals("0000")
                                  && now.DayOfWeek == DayOfWeek.Friday;

                try
                {
                    if (executeCode)
                    {
                        var folderPath = $"{GetStartupPath()}\\" + "BRIRARIAWinServiceLog\\" ;
                        var filename = $"HardwareThreadLog{HardwareId}.txt";
                        var filePath = folderPath + filename;
                        // _HardwareLogCleaned stays at HardwareId after a successful compress, so
                        // later calls in the same minute skip the work. It goes back to 0 on the
                        // first call outside that minute.
                        if (File.Exists(filePath) && new FileInfo(filePath).Length > 0 && _HardwareLogCleaned == 0)
                        {
                            try
                            {
                                // Logging is finalized before the file is compressed and deleted,
                                // and it is restarted in the finally block. Logging resumes
                                // whether compression worked, failed or threw.
                                FinalizeLogs(true);
                                if (BRIRARIA.Utils.Common.FileCompress(filePath))
                                {
                                    // The log is deleted, and the run marked done, only when
                                    // FileCompress reports success. On a false result the file
                                    // stays and the next call in the same minute tries again.
                                    File.Delete(filePath);
                                    _HardwareLogCleaned = HardwareId;
                                }
                            }
                            catch (Exception ex)
                            {
                                LogHardwareThread($"CompressHardwareLog error : {ex.Message}");
                            }
                            finally
                            {
                                InitializeLogs(false);
                            }
                        }
                    }
                    else
                        _HardwareLogCleaned = 0;
                }
                catch (Exception ex)
                {
                    LogHardwareThread($"CompressHardwareLog = {ex.Message}");
                }
            }
        }

        private void ResetStatus()
        {
            lock (_resetStatusLock)
            {
                var now = System.DateTime.Now;
                string time = $"{now.Hour:00}{now.Minute:00}";
                // There is no once-per-minute guard here, so every call made during 00:00 sends
                // the "Reset" status update again.
                var executeCode = time.Equals("0000");

                try
                {
                    if (executeCode)
                    {
                        UpdateDatabaseHardwareInfo(HardwareInfoType.Status, "Reset");
                    }
                }
                catch (Exception ex)
                {
                    LogHardwareThread($"ResetStatus = {ex.Message}");
                }
            }
        }

        private void SetPcCheckActivationState()
        {
            lock (_setPcCheckStateLock)
            {
                // Only a live BrirariaClocks.Clock supports PC-check; any other device leaves the
                // state alone.
                if (!IsDeviceAlive || Clock == null || !(Clock is BrirariaClocks.Clock))
                    return;

                // PC-check setup runs at 00:01. At 23:59 SetPcCheckStatus is cleared, so the
                // Started and End log lines are written once per day, on the first call in the
                // 00:01 minute.
                var now = System.DateTime.Now;
                string time = $"{now.Hour:00}{now.Minute:00}";
                var executeCode = time.Equals("0001");

                if ($"{now.Hour:00}{now.Minute:00}".Equals("2359"))
                    SetPcCheckStatus = false;

                try
                {
                    if (executeCode)
                    {
                        if (!SetPcCheckStatus)
                            LogHardwareThread("SetPcCheckActivationState Started");

                        // Permission is refreshed before the state is pushed, because
                        // HasTodayPcCheckActivityPermission is read just below.
                        CheckPcCheckActivityPermission();
                        var clock = (BrirariaClocks.Clock)Clock;
                        // The model name is stripped of spaces, underscores and hyphens before the
                        // "STPRO" test, so a model written as "ST PRO" or "ST-PRO" matches too.
                        var HardwareMode = BRIRARIA.Utils.Common.TrimAll(HardwareModel, new List<string> { " ", "_", "-" }, true);

                        if (HardwareMode.Contains("STPRO"))
                            clock.SetPCCheckType(PCCheckType.DoublePcCheck);

                        // The device is enabled only when today's permission, a valid person
                        // method type and the clock's own PC-check mode all hold. The log line is
                        // written only when SetPCCheckState returns true.
                        if (clock.SetPCCheckState(HasTodayPcCheckActivityPermission && IsValidPersonMethodType && ((BrirariaClocks.Clock)Clock).InPcCheckMode))
                            LogHardwareThread("PCCheck " + (HasTodayPcCheckActivityPermission && IsValidPersonMethodType ? "Activated" : "Deactivated"));

                        if (!SetPcCheckStatus)
                        {
                            LogHardwareThread("SetPcCheckActivationState End");
                            SetPcCheckStatus = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHardwareThread($"SetPcCheckActivationState = {ex.Message}");
                }
            }
        }
        private void DeleteMontlyCompressedHardwareLog()
        {
            // This uses the same lock as CompressHardwareLog, so cleanup cannot delete files while
            // a new archive is being written.
            lock (_deleteAndCompressLogFileLock)
            {
                var now = System.DateTime.Now;
                string time = $"{now.Hour:00}{now.Minute:00}";
                var executeCode = time.Equals("0100");

                try
                {
                    if (executeCode)
                    {
                        var folderPath = $"{GetStartupPath()}\\" + "BRIRARIAWinServiceLog\\";
                        DirectoryInfo d = new DirectoryInfo(folderPath);
                        FileInfo[] Files = d.GetFiles("*.zip");

                        foreach (FileInfo file in Files)
                        {
                            if (File.Exists(file.FullName))
                            {
                                // Only calendar dates are compared and times are dropped. A zip
                                // created at 23:59 on a day 30 days ago gives exactly 30 and is
                                // deleted at 01:00 today.
                                var passDays = ((now.Date) - File.GetCreationTime(file.FullName).Date).TotalDays;

                                if (passDays >= 30)
                                {
                                    try
                                    {
                                        // A failed delete is swallowed, so one locked or protected
                                        // file does not stop the loop from handling the remaining
                                        // archives.
                                        File.Delete(file.FullName);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHardwareThread($"DeleteMontlyCompressedHardwareLog = {ex.Message}");
                }
            }
        }
        /// <summary>
        /// The caller gets a non-null exception to deny dumping, or null to allow it. Models whose
        /// name, after removing "_" and "-" and lowercasing, equals "stshine" or contains "stelite"
        /// are checked. All other models pass.
        /// </summary>
        private UnauthorizedAccessException CheckStShineSerials()
        {
            string newHardwareMode = BRIRARIA.Utils.Common.TrimAll(HardwareModel, new List<string> { "_", "-" }, false).ToLower();

            if (HardwareModel != null && (newHardwareMode.Equals("stshine") || newHardwareMode.Contains("stelite")))
            {
                // Not allowed to reading data if we couldn't reading serialNo from license (not installed license or no new update has been installed)
                if (!_hasDumpStShine)
                {
                    var ex1 = new UnauthorizedAccessException("Error in dumping StShine/StElite, Serial " + (HardwareSerial ?? "-") + " is not exist in License (Dongle)");
                    // When CheckSerialErrorLock is set, the denial is still returned but nothing
                    // is logged, which keeps repeated checks from filling the log.
                    if (CheckSerialErrorLock == false)
                        LogHardwareThread(ex1.Message);
                    return ex1;
                }

                // An empty valid-serial list does not deny: the device passes when the dump flag
                // is set and the licence lists no serials. A listed serial must match
                // HardwareSerial exactly, with no trimming or case folding.
                if (ApplicationLock.StShineValidSerials.Any() && ApplicationLock.StShineValidSerials.Any(item => item == HardwareSerial) == false)
                {
                    if (CheckSerialErrorLock == false)
                        LogHardwareThread("Device Serial No StShine/StElite: " + (HardwareSerial ?? "-"));

                    if (CheckSerialErrorLock == false)
                    {
                        if (!ApplicationLock.StShineValidSerials.Any())
                            LogHardwareThread("StShine_StElite_ValidSerials is empty");
                        else
                            LogHardwareThread("All Serial No from LockService are : ");
                    }

                    if (CheckSerialErrorLock == false)
                    {
                        foreach (var stShineValidSerial in ApplicationLock.StShineValidSerials)
                        {
                            LogHardwareThread(stShineValidSerial.ToString());
                        }
                    }

                    var ex1 = new UnauthorizedAccessException("Error in dumping StShine/StElite, Serial " + (HardwareSerial ?? "-") + " is not exist in License (Dongle)");
                    if (CheckSerialErrorLock == false)
                        LogHardwareThread(ex1.Message);
                    return ex1;
                }
            }

            return null;
        }

        private UnauthorizedAccessException CheckStpSerials()
        {
            // The match is any model whose lowercased name contains "st-p". Unlike the other
            // serial checks, this one logs every time and does not look at CheckSerialErrorLock.
            if (HardwareModel != null && HardwareModel.ToLower().Contains("st-p"))
            {
                // Not allowed to reading data if we couldn't reading serialNo from license (not installed license or no new update has been installed)
                if (!_hasDumpStp)
                {
                    var ex1 = new UnauthorizedAccessException("Error in dumping Stp, Serial " + (HardwareSerial ?? "-") + " is not exist in License (Dongle)");
                    LogHardwareThread(ex1.Message);
                    return ex1;
                }
                else if (ApplicationLock.Stp_ValidSerials.Any() && ApplicationLock.Stp_ValidSerials.Any(item => item == HardwareSerial) == false)
                {
                    {
                        LogHardwareThread("Device Serial No STP: " + HardwareSerial.ToString());

                        if (!ApplicationLock.Stp_ValidSerials.Any())
                            LogHardwareThread("StpValidSerials is empty");
                        else
                            LogHardwareThread("All Serial No from LockService are : ");

                        foreach (var stShineValidSerial in ApplicationLock.Stp_ValidSerials)
                        {
                            LogHardwareThread(stShineValidSerial.ToString());
                        }

                        var ex1 = new UnauthorizedAccessException("Error in dumping Stp , Serial " + (HardwareSerial ?? "-") + " is not exist in License (Dongle)");
                        LogHardwareThread(ex1.Message);
                        return ex1;
                    }
                }
            }

            return null;
        }
        
        private UnauthorizedAccessException CheckStFaces_710_110_Serials()
        {
            // Spaces, underscores, hyphens and slashes are removed first, so a name such as
            // "StFace 710/110" reduces to "StFace710110" and matches. The comparison is
            // case-insensitive and must equal the whole string.
            string newHardwareMode = BRIRARIA.Utils.Common.TrimAll(HardwareModel, new List<string> { " ", "_", "-", "/" }, false);
            bool HardwareModelContains = newHardwareMode.ToLower().Equals("stface") || newHardwareMode.ToLower().Equals("stface710110");
            string HardwareModelName = "StFace710 & StFace110"; 

            if (newHardwareMode != null && HardwareModelContains)
            {
                // Not allowed to reading data if we couldn't reading serialNo from license (not installed license or no new update has been installed)
                if (!_hasDumpFace_710_110)
                {
                    var ex1 = new UnauthorizedAccessException("Error in dumping " + HardwareModelName + ", Serial " + (HardwareSerial ?? "-") + " is not exist in License (Dongle)");
                    if (CheckSerialErrorLock == false)
                        LogHardwareThread(ex1.Message);
                    return ex1;
                }

                // A serial is accepted if any listed entry matches it after trimming, or if both
                // have the same digits-only numeric value. Example: the entry "SF0042" and a
                // device serial "42" both reduce to 42 and match. Empty entries are skipped for
                // the numeric test.
                if (ApplicationLock.StFace_710_110_ValidSerials.Any() && ApplicationLock.StFace_710_110_ValidSerials.Any(item => item.Trim() == HardwareSerial.Trim()) == false &&
                    //added for 4 digit
                    ApplicationLock.StFace_710_110_ValidSerials.Any(item => !string.IsNullOrEmpty(item) &&  Convert.ToInt64(GetNumericChars(item.Trim())).ToString() == Convert.ToInt64(GetNumericChars(HardwareSerial.Trim())).ToString()) == false
                    )
                {
                    if (CheckSerialErrorLock == false)
                        LogHardwareThread("Device Serial No " + HardwareModelName + ": " + HardwareSerial.ToString());

                    if (CheckSerialErrorLock == false)
                    {
                        if (!ApplicationLock.StFace_710_110_ValidSerials.Any())
                            LogHardwareThread(HardwareModelName + " ValidSerials is empty");
                        else
                            LogHardwareThread("All Serial No from LockService are : ");
                    }

                    if (CheckSerialErrorLock == false)
                    {
                        foreach (var stface_710_110_ValidSerial in ApplicationLock.StFace_710_110_ValidSerials)
                        {
                            LogHardwareThread(stface_710_110_ValidSerial.ToString());
                        }
                    }

                    var ex1 = new UnauthorizedAccessException("Error in dumping " + HardwareModelName + ", Serial " + (HardwareSerial ?? "-") + " is not exist in License (Dongle)");
                    if (CheckSerialErrorLock == false)
                        LogHardwareThread(ex1.Message);
                    return ex1;
                }
            }

            return null;
        }

        // added for 4 digit serial
        public static long GetNumericChars(string inputString)
        {
            // All non-digit characters are removed and the rest is parsed. Example: "AB-0123"
            // becomes "0123", which gives 123. An input with no digits, or with more digits than a
            // long can hold, fails TryParse and returns 0.
            long tempResult = 0;
            long.TryParse(System.Text.RegularExpressions.Regex.Replace(inputString, "[^\\d]", string.Empty), out tempResult);
            return tempResult;
        }

        private UnauthorizedAccessException CheckStFaces_120_160_Serials()
        {
            // Which models count is decided by HasStFaceZModels. The rest follows the same rules
            // as the 710/110 check, including the trimmed and numeric serial matching, and the
            // messages use the raw HardwareModel.
            if (HasStFaceZModels() == true)
            {
                // Not allowed to reading data if we couldn't reading serialNo from license (not installed license or no new update has been installed)
                if (!_hasDumpFace_120_160)
                {
                    var ex1 = new UnauthorizedAccessException("Error in dumping " + (HardwareModel ?? "-") + ", Serial " + (HardwareSerial ?? "-") + " is not exist in License (Dongle)");
                    if (CheckSerialErrorLock == false)
                        LogHardwareThread(ex1.Message);
                    return ex1;
                }
                else if (ApplicationLock.StFace_120_160_ValidSerials.Any() && ApplicationLock.StFace_120_160_ValidSerials.Any(item => item.Trim() == HardwareSerial.Trim()) == false &&
                    //added for 4 digit
                    ApplicationLock.StFace_120_160_ValidSerials.Any(item => !string.IsNullOrEmpty(item) && Convert.ToInt64(GetNumericChars(item.Trim())).ToString() == Convert.ToInt64(GetNumericChars(HardwareSerial.Trim())).ToString()) == false)
                {
                    if (CheckSerialErrorLock == false)
                        LogHardwareThread("Device Serial No " + HardwareModel + ": " + HardwareSerial.ToString());

                    if (CheckSerialErrorLock == false)
                    {
                        if (!ApplicationLock.StFace_120_160_ValidSerials.Any())
                            LogHardwareThread(HardwareModel + " ValidSerials is empty");
                        else
                            LogHardwareThread("All Serial No from LockService are : ");
                    }

                    if (CheckSerialErrorLock == false)
                    {
                        foreach (var StFace_120_160_ValidSerial in ApplicationLock.StFace_120_160_ValidSerials)
                        {
                            LogHardwareThread(StFace_120_160_ValidSerial.ToString());
                        }
                    }

                    var ex1 = new UnauthorizedAccessException("Error in dumping " + (HardwareModel ?? "-") + ", Serial " + (HardwareSerial ?? "-") + " is not exist in License (Dongle)");
                    if (CheckSerialErrorLock == false)
                        LogHardwareThread(ex1.Message);
                    return ex1;
                }
            }

            return null;
        }

        private UnauthorizedAccessException CheckVirdiLockPermission()
        {
            // Only spaces are removed, and the test is a case-insensitive "contains". No serial
            // list is consulted: the licence feature flag alone allows or denies the device.
            string newHardwareMode = BRIRARIA.Utils.Common.TrimAll(HardwareModel, new List<string> { " " }, false);

            if (newHardwareMode != null && newHardwareMode.ToLower().Contains("virdi"))
            {
                // Not allowed to reading data if couldn't reading serialNo from license (not installed license or no new update has been installed)
                if (!ApplicationLock.HasVirdiDumpingFeature)
                {
                    var ex1 = new UnauthorizedAccessException("Error in dumping virdi device, Lock permission is not exist in License (Dongle)");
                    LogHardwareThread(ex1.Message);
                    return ex1;
                }
            }
            return null;
        }
        
        private UnauthorizedAccessException CheckStVisionSerials()
        {
            // The whole lowercased model must equal "st-vision", so a name with extra characters
            // or spacing is not checked and passes. Serials must match exactly.
            if (HardwareModel != null && HardwareModel.ToLower().Equals("st-vision"))
            {
                // Not allowed to reading data if we couldn't reading serialNo from license (not installed license or no new update has been installed)
                if (!_hasDumpStVision)
                {
                    var ex1 = new UnauthorizedAccessException("Error in dumping StVision, Serial " + (HardwareSerial ?? "-") + " is not exist in License (Dongle)");
                    if (CheckSerialErrorLock == false)
                        LogHardwareThread(ex1.Message);
                    return ex1;
                }
                else if (ApplicationLock.StVisionValidSerials.Any() && ApplicationLock.StVisionValidSerials.Any(item => item == HardwareSerial) == false)
                {
                    if (CheckSerialErrorLock == false)
                        LogHardwareThread("Device Serial No StVision: " + HardwareSerial.ToString());

                    if (CheckSerialErrorLock == false)
                    {
                        if (!ApplicationLock.StVisionValidSerials.Any())
                            LogHardwareThread("StVisionValidSerials is empty");
                        else
                            LogHardwareThread("All Serial No from LockService are : ");
                    }

                    if (CheckSerialErrorLock == false)
                    {
                        foreach (var stVisionValidSerial in ApplicationLock.StVisionValidSerials)
                        {
                            LogHardwareThread(stVisionValidSerial.ToString());
                        }
                    }

                    var ex1 = new UnauthorizedAccessException("Error in dumping StVision, Serial " + (HardwareSerial ?? "-") + " is not exist in License (Dongle)");
                    if (CheckSerialErrorLock == false)
                        LogHardwareThread(ex1.Message);
                    return ex1;
                }
            }

            return null;
        }

        private bool IsValidForCheckRepeatCount(ClockRecord newCrec, ClockRecord lastReadClockRecord)
        {
            // The check is skipped, and the record accepted, when repeat checking is off or either
            // record is missing, for example on the first record read.
            if (_isCheckRepeatCount == false || lastReadClockRecord == null || newCrec == null)
                return true;

            // Seconds and smaller units are dropped from both times, so the gap is counted in
            // whole clock minutes and not in elapsed time.
            var dateTimeNew = new System.DateTime(newCrec.DateTime.Year, newCrec.DateTime.Month, newCrec.DateTime.Day,
                    newCrec.DateTime.Hour, newCrec.DateTime.Minute, 0);

            var dateTimeLast = new System.DateTime(lastReadClockRecord.DateTime.Year, lastReadClockRecord.DateTime.Month, lastReadClockRecord.DateTime.Day,
                    lastReadClockRecord.DateTime.Hour, lastReadClockRecord.DateTime.Minute, 0);

            var substractTime = (dateTimeNew - dateTimeLast).TotalMinutes;

            // Example: the last record at 08:10:45 and a new one at 08:12:05 become 08:10 and
            // 08:12, a gap of 2. With _checkRepeatCountValue 5 and the same ID, the new record is
            // dropped. A new record earlier than the last one gives a negative gap and is dropped
            // as well.
            if (newCrec.ID == lastReadClockRecord.ID && substractTime <= _checkRepeatCountValue)
            {
                LogHardwareThread($"Record : {newCrec.ToString()} ignored by check repeat count");
                return false;
            }

            return true;
        }

        private bool CheckMinuteEqual(ClockRecord crec, System.DateTime recordDateTime)
        {
            // crec is checked before the try block, so a null argument throws to the caller rather
            // than being logged and returning false.
            if (crec == null)
                throw new ArgumentNullException(nameof(crec));

            try
            {
                // Open a new SQL connection
                using (var connection = new SqlConnection(_connectionString))
                {
                    connection.Open();

                    // Define the query
                    var query = @"
                    SELECT COUNT(*)
                    FROM ClockRecord
                    WHERE RecordId = @RecordId
                    AND YEAR(RecordDateTime) = @Year
                    AND MONTH(RecordDateTime) = @Month
                    AND DAY(RecordDateTime) = @Day
                    AND DATEPART(HOUR, RecordDateTime) = @Hour
                    AND (@Minute - DATEPART(MINUTE, RecordDateTime)) = @DeviceRepeatCheckDuration";

                    using (var command = new SqlCommand(query, connection))
                    {
                        command.CommandTimeout = 300;
                        command.Parameters.AddWithValue("@RecordId", crec.ID);
                        command.Parameters.AddWithValue("@Year", recordDateTime.Year);
                        command.Parameters.AddWithValue("@Month", recordDateTime.Month);
                        command.Parameters.AddWithValue("@Day", recordDateTime.Day);
                        command.Parameters.AddWithValue("@Hour", recordDateTime.Hour);
                        command.Parameters.AddWithValue("@Minute", recordDateTime.Minute);
                        command.Parameters.AddWithValue("@DeviceRepeatCheckDuration", DeviceRepeatCheckDuration);

                        var tryCount = 0;

                        // The connection is opened once, and the query is tried up to five times
                        // with a MinSleepTime pause after each failure. After five failures the
                        // loop ends and the method returns false.
                        while (tryCount < 5)
                        {
                            try
                            {
                                var count = (int)command.ExecuteScalar();
                                return count > 0;
                            }
                            catch (Exception)
                            {
                                Thread.Sleep(MinSleepTime);
                            }

                            tryCount++;
                        }

                    }
                }
            }
            catch (SqlException ex)
            {
                LogHardwareThread("CheckMinuteEqual - SqlException: " + ex.Message + Environment.NewLine + "Inner error message: " + ex.InnerException?.Message);
            }
            catch (Exception ex)
            {
                LogHardwareThread("CheckMinuteEqual - Exception: " + ex.Message + Environment.NewLine + "Inner error message: " + ex.InnerException?.Message);
            }

            // Every failure path, whether it is a connection error, an exhausted retry or an
            // unexpected exception, returns false. A caller cannot tell it apart from finding no
            // match.
            return false;
        }

        private bool CheckMinuteLessThan(ClockRecord crec, System.DateTime recordDateTime)
        {
            if (crec == null)
                throw new ArgumentNullException(nameof(crec));

            try
            {
                // Open a new SQL connection
                using (var connection = new SqlConnection(_connectionString))
                {
                    connection.Open();

                    // Define the query
                    var query = @"
                    SELECT COUNT(*)
                    FROM ClockRecord
                    WHERE RecordId = @RecordId
                    AND YEAR(RecordDateTime) = @Year
                    AND MONTH(RecordDateTime) = @Month
                    AND DAY(RecordDateTime) = @Day
                    AND DATEPART(HOUR, RecordDateTime) = @Hour
                    AND (@Minute - DATEPART(MINUTE, RecordDateTime)) <= @DeviceRepeatCheckDuration";

                    using (var command = new SqlCommand(query, connection))
                    {
                        command.CommandTimeout = 300;
                        command.Parameters.AddWithValue("@RecordId", crec.ID);
                        command.Parameters.AddWithValue("@Year", recordDateTime.Year);
                        command.Parameters.AddWithValue("@Month", recordDateTime.Month);
                        command.Parameters.AddWithValue("@Day", recordDateTime.Day);
                        command.Parameters.AddWithValue("@Hour", recordDateTime.Hour);
                        command.Parameters.AddWithValue("@Minute", recordDateTime.Minute);
                        command.Parameters.AddWithValue("@DeviceRepeatCheckDuration", DeviceRepeatCheckDuration);

                        var tryCount = 0;

                        // The retry scheme is the same as in CheckMinuteEqual: five attempts on
                        // one open connection, then false.
                        while (tryCount < 5)
                        {
                            try
                            {
                                var count = (int)command.ExecuteScalar();
                                return count > 0;
                            }
                            catch (Exception)
                            {
                                Thread.Sleep(MinSleepTime);
                            }

                            tryCount++;
                        }

                    }
                }
            }
            catch (SqlException ex)
            {
                LogHardwareThread("CheckMinuteLessThan - SqlException: " + ex.Message + Environment.NewLine + "Inner error message: " + ex.InnerException?.Message);
            }
            catch (Exception ex)
            {
                LogHardwareThread("CheckMinuteLessThan - Exception: " + ex.Message + Environment.NewLine + "Inner error message: " + ex.InnerException?.Message);
            }

            return false;
        }

        private SpecialCard GetSpecialcardFromLocalList(ClockRecord newCrec)
        {
            if (_specialCardList == null || newCrec == null)
                return null;

            // The match is on the trimmed CardNumber against the record ID's decimal text, and the
            // first match wins. The method returns null when there is no match or no list has been
            // loaded.
            return _specialCardList.FirstOrDefault(item =>
                item.CardNumber.Trim().Equals(newCrec.ID.ToString()));
        }

        private IOType SetIoType(ClockRecord crec)
        {
            // The hardware's configured direction overrides the record: 0 gives auto-detect, 1
            // gives exit and 2 gives entry. Any other value keeps the record's own IOType, or
            // auto-detect when there is no record.
            switch (_hardwareInOutState)
            {
                case 0://Auto
                    return IOType.AutoDetect;
                case 1://Exit
                    return IOType.Exit;
                case 2://Entery
                    return IOType.Entry;
                default:
                    return crec?.IOType ?? IOType.AutoDetect;
            }
        }

        private void SaveToExtraExport(ClockRecord crec)
        {
            if (_hasExtraExport && _lorneNia != null)
            {
                bool retry;
                // The loop blocks the calling thread until the record is saved or Continue becomes
                // false. Between failed attempts it sleeps for MaxSleepTime.
                do 
                {
                    try
                    {
                        retry = false;
                        if (_hasExtraExport)
                        {
                            // The module is set up lazily on first use, with this thread as its
                            // configuration source. If setup fails, the failure is logged and
                            // SaveRecord is still attempted in the same pass.
                            if (!_lorneNia.IsInitialize)
                            {
                                _lorneNia.HardwareThreadConfig = this;
                                _lorneNia.InitialModule();
                                if (!_lorneNia.IsInitialize)
                                    LogHardwareThread("Extra export initialize failed");
                            }

                            var SchoolCode = GetSchoolCode();
                            LogHardwareThread($"ExtraExport for pelnerel school , SaveRecord started for schoolCode : {SchoolCode} and record : {crec} ");
                            int retryStausCode = _lorneNia.SaveRecord(crec, HardwareName);
                            //  1 for success
                            if (retryStausCode != 1)
                            {
                                retry = true;
                                // Any status other than 1 is turned into an exception, so a
                                // rejected save goes through the same catch, log and retry path as
                                // a thrown error.
                                throw new Exception("Web service return failed to save value for school code : " + SchoolCode);
                            }
                            LogHardwareThread($"ExtraExport ended and Record saved successfully{crec}");
                        }
                    }
                    catch (Exception ex)
                    {
                        retry = true;
                        LogHardwareThread("Log Record Error in SaveToExtraExport() for pelnerel school with code: {" +
                                            GetSchoolCode() +
                                            "}" +
                                            Environment.NewLine +
                                            ex);
                    }
                    // The sleep is skipped once Continue is false, so a stopping service leaves
                    // the loop at once instead of waiting out one more delay.
                    if (retry && Continue)
                        Thread.Sleep(MaxSleepTime);
                } while (retry && Continue);
            }
        }

        private string GetSchoolCode()
        {
            try
            {
                // The "SchoolCode" setting is read through the module's config link. It falls back
                // to "0" when the module, the link or the value is missing, or when reading
                // throws.
                return _lorneNia?.HardwareThreadConfig.GetHardwareThreadConfig("SchoolCode")?.ToString() ?? "0";
            }
            catch
            {}

            return "0";
        }

        private void ProcessNewJobs(Device clock)
        {
            // Only one job is taken per call, and the method returns when there is none. Job kinds
            // with no case are ignored.
            var newHardwareJob = _jobs.GetJob();
            if (newHardwareJob == null)
                return;

            switch (newHardwareJob.JobKind)
            {
                case HardwareJobKind.SetDateTime:
                    // The pattern reads as Clock is (EClocks_E500 or EClocks_E512), so the
                    // one-by-one path is used only for those two clock types when
                    // DumpClockOneByOne is set.
                    if (DumpClockOneByOne && Clock is EClocks_E500 or EClocks_E512)
                        ProcessSetDateTimeOneByOne(clock, newHardwareJob);
                    else
                        ProcessSetDateTime(clock, newHardwareJob);
                    break;

                case HardwareJobKind.GetDateTime:
                    // For those two clock types in client mode, the job is dropped whenever the
                    // device is alive, or when the date and time have not yet been read once. The
                    // one-by-one read sets _getDateTimeOnce after its first run.
                    if ((Clock is EClocks_E500 or EClocks_E512) && IsClientMode && (IsDeviceAlive || !_getDateTimeOnce))
                        return;

                    if (DumpClockOneByOne && Clock is EClocks_E500 or EClocks_E512)
                    {
                        ProcessGetDateTimeOneByOne(clock);
                        _getDateTimeOnce = true;
                    }
                    else
                        ProcessGetDateTime(clock);
                    break;

                case HardwareJobKind.GetModel:
                    if (DumpClockOneByOne && Clock is EClocks_E500 or EClocks_E512)
                        ProcessGetModelOneByOne(clock);
                    else
                        ProcessGetModel(clock);
                    break;

                case HardwareJobKind.GetFirmwareVersion:
                    // Firmware is queried only from a live device. After a query, the
                    // daylight-saving flag is updated from the firmware version when
                    // CheckDayLightSavingStatus is set.
                    if (!IsDeviceAlive)
                        return;

                    if (DumpClockOneByOne && Clock is EClocks_E500 or EClocks_E512)
                        ProcessGetFirmwareVersionOneByOne(clock);
                    else
                        ProcessGetFirmwareVersion(clock);

                    if (CheckDayLightSavingStatus)
                    {
                        ChangeDayLightSavingStatusInFirmwareVersion();
                        SetFirmWareVersionStatus();
                    }

                    break;

                case HardwareJobKind.RefreshDBExportManager:
                    RefreshDbExportManager();
                    break;

                case HardwareJobKind.SendValidCardsList:
                    SendCardsToClock(clock, newHardwareJob);
                    break;

                case HardwareJobKind.RefreshEtsTimeAtendanceManager:
                    RefreshEtsTimeAtendanceManager();
                    break;
                case HardwareJobKind.ActivateAutoRecovery:
                    ProcessActivateAutoRecovery(clock, newHardwareJob);
                    break;
                case HardwareJobKind.ResetSetupPassword:
                    ProcessResetSetupPassword(clock, newHardwareJob);
                    break;
                case HardwareJobKind.SetDaylightSaving:
                    ProcessSetDaylightSaving(clock, newHardwareJob);
                    break;

                case HardwareJobKind.SetDumpingAgain:
                    ProcessSetDumpingAgain(clock, newHardwareJob);
                    break;

                case HardwareJobKind.SendCardForClientele:
                    ProcessSendCardForClientele(clock, newHardwareJob);
                    break;
            }
        }

        #endregion Methods
    }
}
