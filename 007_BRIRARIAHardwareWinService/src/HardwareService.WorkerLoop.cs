/*
 * Runs the service's background work. A worker loop dispatches one queued service job per pass,
 * and every 200 passes it refreshes hardware, may correct device clocks and starts WinKart record
 * processing. WinKart processing runs on its own thread for each hardware group. It reads clock
 * records from the database, saves each through the group's WinKart object and marks the rows in
 * batched UPDATE statements, reporting progress back through the same job queue. Clock correction
 * either pushes server time or picks the connected device whose clock agrees most with the others.
 * Two further methods read pending hardware commands and SMS notifications, turning requests into
 * items and resetting the flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Threading;
using System.Transactions;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Hardware.WinService.Facilities.Log;
using EtsTimeAttendanceExport;
using BrirariaClocks;
using BRIRARIA.Utils;
using BRIRARIA.Utils.Service;
using AutoMapper;

namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareService
    {
        /// <summary>
        /// Starts a background pass for one hardware group only when new records have been flagged
        /// and no pass is already running for it. Otherwise it just stamps LastGetRecordTickCount
        /// with the current tick count and returns.
        /// </summary>
        private void RunWinKartIntelligentIoStateProcessing(WinKartData wkd)
        {
            if (!wkd.NewRecordsReady || wkd.IsInIntelligentIOStateProcessing)
            {
                wkd.LastGetRecordTickCount = Environment.TickCount;
                return;
            }
            // The busy flag is set here, before the thread starts, so the next worker-loop tick
            // cannot start a second pass for the same group; WinKartThreadMethod clears it in its
            // finally block. NewRecordsReady is consumed now, so records arriving during the pass
            // need a new flag to trigger another run.
            wkd.IsInIntelligentIOStateProcessing = true;
            wkd.NewRecordsReady = false;
            wkd.IsIntelligentIOStateProcessingLevel1FirstActive = false;
            // The WinKartData instance is handed to the thread as its start argument and stays
            // shared with the worker loop while the pass runs.
            var thr = new Thread(WinKartThreadMethod);
            thr.Start(wkd);
        }

        /// <summary>
        /// Thread body for one WinKart pass: loads the group's pending clock records, saves them
        /// one by one, marks handled rows in ClockRecord, and enqueues WinKartIISP progress jobs
        /// that the worker loop forwards through SendWinKartIISP.
        /// </summary>
        private void WinKartThreadMethod(object data)
        {
            var wkd = (WinKartData)data;
            // The cancel flag is reset at the start, so a cancel set before the thread began has
            // no effect; the loop checks it after each record.
            wkd.Canceled = false;
            // One progress record is reused for every job this pass enqueues; only IISPState
            // changes between them.
            var wikd = new WinKartIISPRecord
            {
                HardwareGroupId = wkd.HardwareGroupId,
                HardwareGroupName = wkd.HardwareGroupName
            };
            try
            {
                // Without a WinKart object the pass does no work but still reports 100 percent
                // from the finally block.
                if (wkd.WinKart != null)
                {
                    var clockRecords = new List<DbClockRecord>();
                    using (var conIn = new SqlConnection(_appConnectionString))
                    {
                        conIn.Open();
                        var cmdIn = conIn.CreateCommand();
                        // Level1 reads only rows not yet marked WinKartIISP1. Higher levels read
                        // every row of the group from the earliest one whose WinKartIISP2 is 0
                        // onward, so marked rows after that point are read again. If no row has
                        // WinKartIISP2 = 0, the subquery yields NULL and no rows come back.
                        if (wkd.IISP == IntelligentIOStateProcessing.Level1)
                        {
                            cmdIn.CommandText = "Select ClockRecordId,HardwareId," +
                                                "HardwareAddress,HardwareCode,RecordDateTime,RecordRawData " +
                                                "From ClockRecord Where HardwareGroupId=@HardwareGroupId and " +
                                                "WinKartIISP1=0 Order By RecordDateTime";
                        }
                        else
                        {
                            cmdIn.CommandText = "Select ClockRecordId,HardwareId," +
                                                "HardwareAddress,HardwareCode,RecordDateTime,RecordRawData " +
                                                "From ClockRecord Where HardwareGroupId=@HardwareGroupId and " +
                                                "RecordDateTime>=(Select Min(RecordDateTime) From ClockRecord " +
                                                "Where HardwareGroupId=@HardwareGroupId and WinKartIISP2=0) " +
                                                "Order By RecordDateTime";
                        }
                        cmdIn.Parameters.AddWithValue("@HardwareGroupId", wkd.HardwareGroupId);
                        // All rows are read into memory and this connection is closed before
                        // saving starts, so it is not held open during the per-record work.
                        using (var drIn = cmdIn.ExecuteReader())
                        {
                            if (drIn.HasRows)
                            {
                                while (drIn.Read())
                                {
                                    var clockRecord = new DbClockRecord
                                    {
                                        ClockRecordId = drIn.GetInt32(0),
                                        HardwareId = drIn.GetInt32(1),
                                        HardwareAddress = drIn.GetInt32(2),
                                        HardwareCode = drIn.GetInt32(3),
                                        RecordDateTime = drIn.GetDateTime(4),
                                        RecordRawData = drIn.GetString(5)
                                    };
                                    clockRecords.Add(clockRecord);
                                }
                            }
                        }
                    }
                    if (clockRecords.Count > 0)
                    {
                        var percent = 0;
                        // BeginSavingRecords and EndSavingRecords bracket the whole record loop on
                        // the same WinKart object.
                        wkd.WinKart.BeginSavingRecords();
                        // State for batching the mark updates: q1 collects single ids for an IN
                        // list, q2 collects BETWEEN ranges for runs of consecutive ids, and
                        // clRecountToIISP2 counts only the ids in q1. cr1EndId holds the first id
                        // of the open run and crIdLast the id seen last, both -1 when no run is
                        // open.
                        var clRecountToIISP2 = 0;
                        var cr1EndId = -1;
                        var crIdLast = -1;
                        var extraFieldIISP2 = string.Empty;
                        // From Level2 up the same update also sets WinKartIISP2, so one statement
                        // marks rows for both queries.
                        if (wkd.IISP >= IntelligentIOStateProcessing.Level2)
                            extraFieldIISP2 = ",WinKartIISP2=1";
                        var q1 = new StringBuilder();
                        var q2 = new StringBuilder();
                        q1.Append("(");
                        for (var i = 0; i < clockRecords.Count; i++)
                        {
                            try
                            {
                                // Parsing first tries the raw text with the stored record time. If
                                // that throws, the text is turned back into bytes with code page
                                // 1252 and tried as an HDLC frame. If that also fails, the text
                                // parse runs once more, so its exception reaches the catch below,
                                // is logged, and the loop moves on.
                                BrirariaClocks.ClockRecord record;
                                try
                                {
                                    record = BrirariaClocks.ClockRecord.Parse(clockRecords[i].RecordRawData,
                                        clockRecords[i].RecordDateTime, DateType.GeorgianShamsi, true);
                                }
                                catch
                                {
                                    var defaultEncoding = Encoding.GetEncoding(1252);
                                    var originalBytes = defaultEncoding.GetBytes(clockRecords[i].RecordRawData);
                                    if (!BrirariaClocks.ClockRecord.TryParseHdlc(originalBytes, out record, false))
                                    {
                                        record = BrirariaClocks.ClockRecord.Parse(clockRecords[i].RecordRawData,
                                            clockRecords[i].RecordDateTime, DateType.GeorgianShamsi, true);
                                    }
                                }
                                string saveMessage;
                                var error = string.Empty;
                                // A false return logs WinKart.LastError; the out message and error
                                // values are not used.
                                if (!wkd.WinKart.SaveRecord(record, clockRecords[i].HardwareId,
                                        clockRecords[i].HardwareAddress, clockRecords[i].HardwareCode, true, out saveMessage, string.Empty, false, out error))
                                {
                                    _logProvider?.Log(string.Format("WinKart IIS SaveRecord Error : \r\n {0}",
                                                wkd.WinKart.LastError),
                                            Facilities.Log.LogLevel.Error);
                                }
                            }
                            catch (Exception ex)
                            {
                                _logProvider?.Log(string.Format("WinKart IIS SaveRecord Error : \r\n {0}", ex),
                                        Facilities.Log.LogLevel.Error);
                            }
                            // Whether the save succeeded or not, the record's id goes into the
                            // batch below, so records that failed to save are marked too.
                            if (cr1EndId == -1)
                                cr1EndId = crIdLast = clockRecords[i].ClockRecordId;
                            else
                            {
                                // Example with ids 10, 11, 12, 20: 11 and 12 match the expected id
                                // and extend the run; at 20 the expected id is 13, so the range
                                // 10..12 goes to q2 and 20 goes to q1 alone. A break closes the
                                // run without opening a new one, so the following id starts fresh.
                                crIdLast++;
                                // The last record also closes the run even when it continues it:
                                // ids 10, 11, 12 ending the list give the range 10..11 plus 12 in
                                // q1.
                                if (crIdLast != clockRecords[i].ClockRecordId || i + 1 >= clockRecords.Count)
                                {
                                    // A difference of 1 means the run held only its first id, so
                                    // that id and the current one are written as two list entries,
                                    // e.g. ids 10 then 15 give "10,15" in q1 and add 2 to the
                                    // count.
                                    if (crIdLast - cr1EndId == 1)
                                    {
                                        if (clRecountToIISP2 > 0)
                                            q1.Append(",");
                                        q1.Append($"{cr1EndId},{clockRecords[i].ClockRecordId}");
                                        cr1EndId = crIdLast = -1;
                                        clRecountToIISP2 += 2;
                                    }
                                    else
                                    {
                                        if (q2.Length != 0) q2.Append(" OR ");
                                        // The range ends at crIdLast - 1, the last id that
                                        // matched, because crIdLast was already advanced past it
                                        // by the increment above.
                                        q2.Append("ClockRecordId Between " + cr1EndId + " AND " + (crIdLast - 1));
                                        if (clRecountToIISP2 > 0)
                                            q1.Append(",");
                                        q1.Append(clockRecords[i].ClockRecordId);
                                        clRecountToIISP2++;
                                        cr1EndId = crIdLast = -1;
                                    }
                                }
                            }
                            // The batch is written when the service is stopping, the pass is
                            // canceled, q1 holds at least 500 ids, or the last record has been
                            // handled; BETWEEN ranges do not count toward the 500. Writing before
                            // the break below keeps the marks of every record handled so far.
                            if (!_continue || wkd.Canceled || clRecountToIISP2 >= 500 || i + 1 >= clockRecords.Count)
                            {
                                // A run still open here was consecutive up to the current id,
                                // which crIdLast then equals, so it becomes a closed range ending
                                // at the current record.
                                if (cr1EndId != -1)
                                {
                                    if (q2.Length != 0) q2.Append(" OR ");
                                    q2.Append("ClockRecordId Between " + cr1EndId + " AND " + crIdLast);
                                }
                                // When q1 holds no ids the resulting "()" is simply not used in
                                // the statement below.
                                q1.Append(")");
                                using (var conIn = new SqlConnection(_appConnectionString))
                                {
                                    conIn.Open();
                                    var cmdIn = conIn.CreateCommand();
                                    cmdIn.CommandText = "Update ClockRecord " +
                                                        "Set WinKartIISP1=1" + extraFieldIISP2;
                                    // The WHERE clause is built from whichever of the IN list and
                                    // the BETWEEN ranges has content. An open run is added to
                                    // the BETWEEN ranges above, so one of them always has content.
                                    if (clRecountToIISP2 > 0)
                                    {
                                        cmdIn.CommandText += " Where ClockRecordId in" + q1;
                                        if (q2.Length > 0)
                                            cmdIn.CommandText += " OR " + q2;
                                    }
                                    else if (q2.Length > 0)
                                        cmdIn.CommandText += " Where " + q2;
                                    ExecuteNonQueryCommand(cmdIn, 5);
                                }

                                // After the write the batch state is emptied and q1 reopened with
                                // "(" so the next batch starts clean; an open run was already
                                // written as a range above.
                                clRecountToIISP2 = 0;
                                q1.Length = 0;
                                q1.Append("(");
                                cr1EndId = crIdLast = -1;
                                q2.Length = 0;
                            }
                            // Progress uses integer division on the zero-based index: with 400
                            // records, indexes 0 to 3 give 0 and index 4 gives 1. Inside the loop
                            // it reaches at most 99; 100 is sent from the finally block.
                            var newPercent = i * 100 / clockRecords.Count;
                            // A job is queued on each change of whole percent, or whenever
                            // SendState has been set to ask for the current value; SendState is
                            // cleared here.
                            if (percent != newPercent || wkd.SendState)
                            {
                                wkd.SendState = false;
                                wikd.IISPState = newPercent;
                                _jobs.AddJob(new ServiceJob(ThreadPriority.AboveNormal, ServiceJobKind.WinKartIISP,
                                    wikd));
                                percent = newPercent;
                            }
                            if (!_continue || wkd.Canceled)
                            {
                                break;
                            }
                            // Each record is followed by a pause of MaxRecordsOfEachPacket
                            // milliseconds.
                            Thread.Sleep(MaxRecordsOfEachPacket);
                        }
                        wkd.WinKart.EndSavingRecords();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception outside the per-record handler ends the pass and is logged with
                // its full text; the finally block still runs.
                _logProvider?.Log(string.Format("WinKart IIS SaveRecord Error : \r\n {0}", ex),
                        Facilities.Log.LogLevel.Error);
            }

            finally
            {
                // The final 100 percent job and the clearing of the busy flag happen on every exit
                // path, so RunWinKartIntelligentIoStateProcessing can start a new pass on a later
                // tick.
                wikd.IISPState = 100;
                _jobs.AddJob(new ServiceJob(ThreadPriority.AboveNormal, ServiceJobKind.WinKartIISP, wikd));
                wkd.IsInIntelligentIOStateProcessing = false;
            }
        }

        /// <summary>
        /// Queues SetDateTime jobs on hardware threads whose clocks are off by more than one
        /// minute. The reference time comes either from the server or from the device clocks
        /// themselves. First it clears the request flag set by the worker loop after a hardware
        /// refresh.
        /// </summary>
        private void CheckDateTime()
        {
            _mustDoCheckDateTime = false;

            // In Server mode one job carrying DateTime.Now is shared by every thread that needs
            // it. A thread qualifies only if its group, read from the database for each thread,
            // has AutoSetDeviceDateTimeByServer set, and its last known DateTime differs from
            // server time by more than one minute either way.
            if (AutomaticAdjustDateTimeState == AutomaticAdjustDateTime.Server)
            {
                var date = DateTime.Now;
                var job = new HardwareJob(ThreadPriority.Highest, HardwareJobKind.SetDateTime, date, date, 1);

                foreach (var th in HardwareThreads)
                {
                    var gr = HasAutoSetDateTimeByServerPermission(th.HardwareGroupId);
                    if (gr != null && (gr.AutoSetDeviceDateTimeByServer &&
                        Math.Abs(th.DateTime.Subtract(date).TotalMinutes) > 1))
                    {
                        // SetDateTimeByServer is set on the thread before the job is queued.
                        th.SetDateTimeByServer = true;
                        th.AddJob(job);
                    }
                }
            }
            else
            {
                // Otherwise the reference is the device clock that agrees best with the others.
                // minuteDifferences holds, for each pair of devices, the absolute difference in
                // minutes, and its extra last column holds each device's row total. Only threads
                // whose LastHardwareState is Connected take part; their DateTime is copied into
                // dates.
                var hardCount = HardwareThreads.Count;
                var dates = new DateTime[hardCount];
                var flags = new bool[hardCount];
                var minuteDifferences = new double[hardCount, hardCount + 1];

                for (var i = 0; i < hardCount; i++)
                    if (HardwareThreads[i].LastHardwareState == HardwareStateType.Connected)
                    {
                        flags[i] = true;
                        dates[i] = HardwareThreads[i].DateTime;
                    }
                    else
                        flags[i] = false;

                // Two passes over the same readings: the first removes outlying clocks using the
                // average total, the second recomputes totals among the remaining devices and
                // picks the smallest.
                for (var passCount = 0; passCount < 2; passCount++)
                {
                    for (var h1Index = 0; h1Index < hardCount; h1Index++)
                    {
                        if (flags[h1Index])
                        {
                            var sum = 0D;
                            for (var h2Index = 0; h2Index < hardCount; h2Index++)
                            {
                                // A device not taking part contributes 0 to every other row, so it
                                // adds nothing to any total; its own row is not computed.
                                if (h1Index == h2Index || !flags[h2Index])
                                    minuteDifferences[h1Index, h2Index] = 0;
                                else
                                {
                                    minuteDifferences[h1Index, h2Index] = Math.Abs(dates[h1Index].Subtract(dates[h2Index])
                                        .TotalMinutes);
                                    sum += minuteDifferences[h1Index, h2Index];
                                }
                            }

                            minuteDifferences[h1Index, hardCount] = sum;
                        }
                    }

                    if (passCount == 0)
                    {
                        var avg = 0D;
                        for (var h1Index = 0; h1Index < hardCount; h1Index++)
                            if (flags[h1Index])
                                avg += minuteDifferences[h1Index, hardCount];

                        // The sum is divided by the count of connected devices. For example,
                        // totals 4, 6 and 20 give an average of 10, which keeps the first two.
                        avg /= flags.Count(f => f);
                        for (var h1Index = 0; h1Index < hardCount; h1Index++)
                            if (flags[h1Index])
                                flags[h1Index] = minuteDifferences[h1Index, hardCount] <= avg;
                    }
                    else
                    {
                        // Example with clocks at 10:00, 10:02 and 10:20: first-pass totals are 22,
                        // 20 and 38, the average is about 26.7, so 10:20 is dropped. Second-pass
                        // totals are 2 and 2. Only a strictly smaller total replaces the minimum,
                        // so the first of the tied devices is chosen.
                        var minIndex = -1;
                        var min = double.MaxValue;
                        for (var h1Index = 0; h1Index < hardCount; h1Index++)
                            if (flags[h1Index] && minuteDifferences[h1Index, hardCount] < min)
                            {
                                min = minuteDifferences[h1Index, hardCount];
                                minIndex = h1Index;
                            }

                        // minIndex stays -1 when no device is connected, and then no job is
                        // queued.
                        if (minIndex != -1)
                        {
                            // The job carries the chosen device's clock reading and the current
                            // server time. It is queued on every other thread, connected or not,
                            // whose entry in dates differs from the chosen reading by more than
                            // one minute.
                            var job = new HardwareJob(ThreadPriority.Highest, HardwareJobKind.SetDateTime,
                                dates[minIndex], DateTime.Now, 1);
                            for (var i = 0; i < HardwareThreads.Count; i++)
                                if (i != minIndex && Math.Abs(dates[minIndex].Subtract(dates[i]).TotalMinutes) > 1)
                                    HardwareThreads[i].AddJob(job);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the group row itself rather than a yes/no answer, read through a new EOSDB
        /// instance that is disposed after the read; CheckDateTime treats null as no permission and
        /// checks AutoSetDeviceDateTimeByServer itself.
        /// </summary>
        private BRIRARIA.DataAccessLayer.Hardware.HardwareGroup HasAutoSetDateTimeByServerPermission(int hardwareGroupId)
        {
            using (var db = new EOSDB(_appConnectionString, false))
            {

                return db.GetHardwareGroup(hardwareGroupId);
            }

        }
        /// <summary>
        /// Main loop of the service thread, running until _continue is cleared. Each pass takes at
        /// most one job from _jobs and dispatches it by kind. Every 200 passes it first does
        /// housekeeping. count starts at 100, so the first housekeeping happens on the 101st pass.
        /// </summary>
        private void WorkerThreadMethod()
        {
            var count = 100;
            while (_continue)
            {
                try
                {
                    if (count >= 200)
                    {
                        count = 0;
                        // Housekeeping errors are caught here, so the job dispatch below still
                        // runs in the same pass.
                        try
                        {
                            if (_applicationLock?.IsTrialVersion == true) CheckTrial();
                            if (MustRefresh())
                            {
                                // On each refresh RefreshWinKart runs before RefreshHardwares,
                                // except while _firstWinKartLoad is set.
                                if (!_firstWinKartLoad)
                                    RefreshWinKart();
                                _lastReadDateTimeTickCount = Environment.TickCount;
                                RefreshHardwares(string.Empty);
                                // Raises the request flag for a clock check; CheckDateTime clears
                                // it again.
                                _mustDoCheckDateTime = true;
                            }

                            // A clock check needs automatic adjustment enabled and both timing
                            // checks to pass; the tick count is stored before CheckDateTime runs,
                            // and each check is logged with the service id.
                            if (AutomaticAdjustDateTimeState !=
                                AutomaticAdjustDateTime.NoAdjust
                                && MustCheckDateTime()
                                && MustRefreshAutomaticAdjustDateTime())
                            {
                                _lastReadDateTimeTickCountForAutomaticAdjustDateTime = Environment.TickCount;
                                CheckDateTime();
                                _logProvider?.Log($"CheckDateTime()-> ServiceId : {CommonService.ServiceId}", Facilities.Log.LogLevel.Information);
                            }

                            // Each group chosen by MustRunWinKart goes to
                            // RunWinKartIntelligentIoStateProcessing, which itself declines when
                            // no new records are ready or a pass is still running.
                            var wkds = _hardwareGroupsWinkart.Values.Where(MustRunWinKart);
                            foreach (var wkd in wkds)
                            {
                                RunWinKartIntelligentIoStateProcessing(wkd);
                            }
                         
                        }
                        catch (Exception ex)
                        {
                            _logProvider?.Log(
                                    string.Format("Hardware Service Error1 : \r\n {0}", ex.Message),
                                    Facilities.Log.LogLevel.Error);
                        }
                    }

                    count++;
                    // Jobs of kinds not listed in the switch are taken off the queue and dropped.
                    // Each job's data is cast to the type its kind implies, and a cast that fails
                    // throws into the outer catch.
                    var j = _jobs.GetJob();
                    if (j != null)
                    {
                        switch (j.JobKind)
                        {
                            case ServiceJobKind.HardwareStateChanged:
                                ProcessHardwareStateChanged((HardwareStateEventArgs)j.Data);
                                break;
                            case ServiceJobKind.ReceivedCommand:
                                ProcessReceivedCommand((ReceiveTextEventArgs)j.Data);
                                break;
                            case ServiceJobKind.ClientDisconnected:
                                Logout((string)j.Data);
                                break;
                            case ServiceJobKind.WinKartIISP:
                                SendWinKartIISP((WinKartIISPRecord)j.Data);
                                break;
                        }
                        // The 5 ms pause follows only a handled job.
                        Thread.Sleep(5);
                    }
                }
                catch (Exception ex)
                {
                    // This outer catch keeps the loop alive after any error, logging only the
                    // message.
                    _logProvider?.Log(
                            string.Format("Hardware Service Error2 : \r\n {0}",
                                ex.Message), Facilities.Log.LogLevel.Error);
                }
            }
        }

        /// <summary>
        /// Collects pending hardware actions for this service from the HardwareCommand and Hardware
        /// tables. Each request column that is set becomes an action item and is written back to
        /// its idle value, so it is not picked up again. The caller's connection is opened if
        /// closed and left open. On any exception the message is logged and the items gathered so
        /// far are returned.
        /// </summary>
        public List<HardwareInfoTypeActionItems> GetDatabaseHardwareChangeActionList(SqlConnection connection)
        {
            var items = new List<HardwareInfoTypeActionItems>();
            var table = new DataTable();
            try
            {
                if (connection.State == ConnectionState.Closed)
                    connection.Open();

                #region Get HardwareCommand

                // بازیابی فرمان‌های در انتظار برای HardwareCommand
                var commandText = @"SELECT SendValidCardsJobsTitle, SetAutoAdjustDateTime, MultiServiceSettingId FROM HardwareCommand " +
                                  "WHERE  (MultiServiceSettingId = @ServiceId) AND (PersistUpdate >= DATEADD(MINUTE, -5, GETDATE())) " +
                                  "AND ((SendValidCardsJobsTitle IS NOT NULL) AND (SendValidCardsJobsTitle <> '') OR " +
                                  "(SetAutoAdjustDateTime IS NOT NULL) AND (SetAutoAdjustDateTime <> '-1'))";

                // Only HardwareCommand rows for this service touched in the last five minutes,
                // with a non-empty card-sending title or an auto-adjust value other than '-1', are
                // read, and only the first of them is used.
                using (var hwCmdCommand = new SqlCommand(commandText, connection))
                {
                    hwCmdCommand.CommandTimeout = 300;
                    hwCmdCommand.Parameters.AddWithValue("@ServiceId", Common.ServiceId);

                    using (var hwCmdReader = hwCmdCommand.ExecuteReader())
                    {
                        if (hwCmdReader.Read())
                        {
                            var sendValidCardsJobsTitle = hwCmdReader["SendValidCardsJobsTitle"] as string;
                            var setAutoAdjustDateTime = hwCmdReader["SetAutoAdjustDateTime"] as string;
                            // Both columns hold "value*hardwareId"; a value that does not split
                            // into exactly two parts stays as it is. The card-sending request
                            // wins. When it is set, the auto-adjust request is written back
                            // unchanged and handled on a later call. For example "Title*12" gives
                            // a SendValidCards item for hardware 12 with value "Title".
                            if (!string.IsNullOrEmpty(sendValidCardsJobsTitle))
                            {
                                var parts = sendValidCardsJobsTitle.Split('*');
                                if (parts.Length == 2)
                                {
                                    // A hardware id that is not a number makes int.Parse throw
                                    // before the write-back, so the request stays set and the
                                    // Hardware section is skipped.
                                    items.Add(new HardwareInfoTypeActionItems
                                    {
                                        HardwareInfoTypeAction = HardwareInfoTypeAction.SendValidCards,
                                        HardwareId = int.Parse(parts[1]),
                                        Value = parts[0]
                                    });
                                    // Clearing the local variable is what the update below writes
                                    // back for this column.
                                    sendValidCardsJobsTitle = string.Empty;
                                }
                            }
                            else if (setAutoAdjustDateTime != "-1")
                            {
                                var parts = setAutoAdjustDateTime.Split('*');
                                if (parts.Length == 2)
                                {
                                    items.Add(new HardwareInfoTypeActionItems
                                    {
                                        HardwareInfoTypeAction = HardwareInfoTypeAction.SetAutoAdjustDateTime,
                                        HardwareId = int.Parse(parts[1]),
                                        Value = parts[0]
                                    });
                                    // "-1" is the idle value that the query above filters out.
                                    setAutoAdjustDateTime = "-1";
                                }
                            }

                            // The write-back runs even when nothing was consumed, then writing the
                            // values back unchanged. It covers every HardwareCommand row with the
                            // service id read from this row.
                            var updateCommandText = @"UPDATE HardwareCommand SET SendValidCardsJobsTitle = @SendValidCardsJobsTitle, SetAutoAdjustDateTime = @SetAutoAdjustDateTime 
                                                          WHERE MultiServiceSettingId = @ServiceId";

                            using (var updateCommand = new SqlCommand(updateCommandText, connection))
                            {
                                updateCommand.CommandTimeout = 300;
                                updateCommand.Parameters.AddWithValue("@SendValidCardsJobsTitle", sendValidCardsJobsTitle);
                                updateCommand.Parameters.AddWithValue("@SetAutoAdjustDateTime", setAutoAdjustDateTime);
                                updateCommand.Parameters.AddWithValue("@ServiceId", hwCmdReader.GetInt32(hwCmdReader.GetOrdinal("MultiServiceSettingId")));
                                // The reader is closed before the update runs, because an open
                                // data reader on a connection blocks other commands on it.
                                hwCmdReader.Close();
                                ExecuteNonQueryCommand(updateCommand, 5);
                            }
                        }
                    }
                }

                #endregion

                #region Get Hardware

                // بازیابی سخت‌افزارهای در انتظار
                var hardwareCommandText = @"DECLARE @TenMinutesAgo DATETIME = DATEADD(MINUTE, -10, GETDATE());                    
                                    SELECT
                                        HardwareId,
                                        DateTime,
                                        FirmwareVersion,
                                        Model,
                                        GetDateTimeAction,
                                        SetDateTimeAction,
                                        ChangeHardwarePasswordAction,
                                        DaylighSavingStatusAction,
                                        RangeDumpingValueAction,
                                        DisableHardwareAction,
                                        SetAutoRecorveryAction,
                    SendCardForClientele
                                    FROM
                                        Hardware
                                    WHERE
                                        IsActive = 1
                                        AND PersistUpdate >= @TenMinutesAgo
                                        AND MultiServiceSettingId = @ServiceId
                                        AND(
                                            GetDateTimeAction = 1
                                            OR(SetDateTimeAction IS NOT NULL AND SetDateTimeAction != @SqlMinDate)
                                            OR(ChangeHardwarePasswordAction IS NOT NULL AND ChangeHardwarePasswordAction != '-1')
                                            OR(DaylighSavingStatusAction IS NOT NULL AND DaylighSavingStatusAction != '-1')
                                            OR(SetAutoRecorveryAction IS NOT NULL AND SetAutoRecorveryAction != '' AND SetAutoRecorveryAction != '0')
                                            OR(RangeDumpingValueAction IS NOT NULL AND RangeDumpingValueAction != '')
                                            OR DisableHardwareAction = 1 
                                            OR SendCardForClientele != ''
                                        );";

                // Returns active hardware of this service updated in the last ten minutes with at
                // least one pending action. @SqlMinDate is 1753-01-01, the smallest SQL Server
                // datetime, treated as the empty marker for SetDateTimeAction.
                using (var hwCommand = new SqlCommand(hardwareCommandText, connection))
                {
                    hwCommand.CommandTimeout = 300;
                    hwCommand.Parameters.AddWithValue("@ServiceId", CommonService.ServiceId);
                    hwCommand.Parameters.AddWithValue("@SqlMinDate", new DateTime(1753, 1, 1));

                    using (var hwReader = hwCommand.ExecuteReader())
                    {
                        // All rows are loaded into the DataTable before any update is executed.
                        table.Load(hwReader);
                        if (table?.Rows.Count > 0)
                        {
                            // Updates are collected while scanning rows and run afterwards, one
                            // command per cleared column, so a row with three pending actions
                            // yields three items and three updates. Assignments to row only change
                            // the in-memory table.
                            var updateCommandTexts = new List<string>();
                            var updateParameters = new List<SqlParameter[]>();

                            foreach (DataRow row in table.Rows)
                            {
                                var hardwareId = (int)row["HardwareId"];

                                // Each column has its own idle value: false for the two flags,
                                // NULL for SetDateTimeAction, "0" for SetAutoRecorveryAction, "-1"
                                // for the password and daylight-saving columns, and an empty
                                // string for the range and card columns. Items for one row follow
                                // this fixed order.
                                if ((bool)row["GetDateTimeAction"])
                                {
                                    items.Add(new HardwareInfoTypeActionItems()
                                    {
                                        HardwareInfoTypeAction = HardwareInfoTypeAction.GetDateTime,
                                        HardwareId = hardwareId,
                                        Value = null
                                    });
                                    row["GetDateTimeAction"] = false;
                                    updateCommandTexts.Add("UPDATE Hardware SET GetDateTimeAction = @GetDateTimeAction WHERE HardwareId = @HardwareId");
                                    updateParameters.Add(new[] {
                                        new SqlParameter("@GetDateTimeAction", false),
                                        new SqlParameter("@HardwareId", hardwareId)
                                    });
                                }

                                if (row["SetDateTimeAction"] != DBNull.Value && (DateTime)row["SetDateTimeAction"] != DateTime.MinValue)
                                {
                                    items.Add(new HardwareInfoTypeActionItems()
                                    {
                                        HardwareInfoTypeAction = HardwareInfoTypeAction.SetDateTime,
                                        HardwareId = hardwareId,
                                        Value = (DateTime)row["SetDateTimeAction"]
                                    });
                                    row["SetDateTimeAction"] = DBNull.Value;
                                    updateCommandTexts.Add("UPDATE Hardware SET SetDateTimeAction = @SetDateTimeAction WHERE HardwareId = @HardwareId");
                                    updateParameters.Add(new[] {
                                        new SqlParameter("@SetDateTimeAction", DBNull.Value),
                                        new SqlParameter("@HardwareId", hardwareId)
                                    });
                                }

                                if (row["SetAutoRecorveryAction"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)row["SetAutoRecorveryAction"]) && (string)row["SetAutoRecorveryAction"] != "0")
                                {
                                    items.Add(new HardwareInfoTypeActionItems()
                                    {
                                        HardwareInfoTypeAction = HardwareInfoTypeAction.SetAutoRecorvery,
                                        HardwareId = hardwareId,
                                        Value = (string)row["SetAutoRecorveryAction"]
                                    });
                                    row["SetAutoRecorveryAction"] = "0";
                                    updateCommandTexts.Add("UPDATE Hardware SET SetAutoRecorveryAction = @SetAutoRecorveryAction WHERE HardwareId = @HardwareId");
                                    updateParameters.Add(new[] {
                                        new SqlParameter("@SetAutoRecorveryAction", "0"),
                                        new SqlParameter("@HardwareId", hardwareId)
                                    });
                                }

                                if (row["ChangeHardwarePasswordAction"] != DBNull.Value && (string)row["ChangeHardwarePasswordAction"] != "-1")
                                {
                                    items.Add(new HardwareInfoTypeActionItems()
                                    {
                                        HardwareInfoTypeAction = HardwareInfoTypeAction.ChangeHardwarePassword,
                                        HardwareId = hardwareId,
                                        Value = (string)row["ChangeHardwarePasswordAction"]
                                    });
                                    row["ChangeHardwarePasswordAction"] = "-1";
                                    updateCommandTexts.Add("UPDATE Hardware SET ChangeHardwarePasswordAction = @ChangeHardwarePasswordAction WHERE HardwareId = @HardwareId");
                                    updateParameters.Add(new[] {
                                        new SqlParameter("@ChangeHardwarePasswordAction", "-1"),
                                        new SqlParameter("@HardwareId", hardwareId)
                                    });
                                }

                                if (row["DaylighSavingStatusAction"] != DBNull.Value && (string)row["DaylighSavingStatusAction"] != "-1")
                                {
                                    items.Add(new HardwareInfoTypeActionItems()
                                    {
                                        HardwareInfoTypeAction = HardwareInfoTypeAction.DayLightSavingStatus,
                                        HardwareId = hardwareId,
                                        Value = (string)row["DaylighSavingStatusAction"]
                                    });
                                    row["DaylighSavingStatusAction"] = "-1";
                                    updateCommandTexts.Add("UPDATE Hardware SET DaylighSavingStatusAction = @DaylighSavingStatusAction WHERE HardwareId = @HardwareId");
                                    updateParameters.Add(new[] {
                                        new SqlParameter("@DaylighSavingStatusAction", "-1"),
                                        new SqlParameter("@HardwareId", hardwareId)
                                    });
                                }

                                if (row["RangeDumpingValueAction"] != DBNull.Value && (string)row["RangeDumpingValueAction"] != string.Empty)
                                {
                                    items.Add(new HardwareInfoTypeActionItems()
                                    {
                                        HardwareInfoTypeAction = HardwareInfoTypeAction.RangeDumpingAgain,
                                        HardwareId = hardwareId,
                                        Value = (string)row["RangeDumpingValueAction"]
                                    });
                                    row["RangeDumpingValueAction"] = string.Empty;
                                    updateCommandTexts.Add("UPDATE Hardware SET RangeDumpingValueAction = @RangeDumpingValueAction WHERE HardwareId = @HardwareId");
                                    updateParameters.Add(new[] {
                                        new SqlParameter("@RangeDumpingValueAction", string.Empty),
                                        new SqlParameter("@HardwareId", hardwareId)
                                    });
                                }

                                if ((bool)row["DisableHardwareAction"])
                                {
                                    items.Add(new HardwareInfoTypeActionItems()
                                    {
                                        HardwareInfoTypeAction = HardwareInfoTypeAction.DisableHardware,
                                        HardwareId = hardwareId,
                                        Value = null
                                    });
                                    row["DisableHardwareAction"] = false;
                                    updateCommandTexts.Add("UPDATE Hardware SET DisableHardwareAction = @DisableHardwareAction WHERE HardwareId = @HardwareId");
                                    updateParameters.Add(new[] {
                                        new SqlParameter("@DisableHardwareAction", false),
                                        new SqlParameter("@HardwareId", hardwareId)
                                    });
                                }
                                if (row["SendCardForClientele"] != DBNull.Value && (string)row["SendCardForClientele"] != string.Empty)
                                {
                                    items.Add(new HardwareInfoTypeActionItems()
                                    {
                                        HardwareInfoTypeAction = HardwareInfoTypeAction.SendCardForClientele,
                                        HardwareId = hardwareId,
                                        Value = (string)row["SendCardForClientele"]
                                    });
                                    row["SendCardForClientele"] = string.Empty;
                                    updateCommandTexts.Add("UPDATE Hardware SET SendCardForClientele = @SendCardForClientele WHERE HardwareId = @HardwareId");
                                    updateParameters.Add(new[] {
                                        new SqlParameter("@SendCardForClientele", string.Empty),
                                        new SqlParameter("@HardwareId", hardwareId)
                                    });
                                }
                            }

                            // Updates run one by one with no transaction; a failure jumps to the
                            // catch below, leaving later columns set while the items already built
                            // are still returned.
                            for (var i = 0; i < updateCommandTexts.Count; i++)
                            {
                                using (var updateCommand = new SqlCommand(updateCommandTexts[i], connection))
                                {
                                    updateCommand.CommandTimeout = 300;
                                    updateCommand.Parameters.AddRange(updateParameters[i]);
                                    ExecuteNonQueryCommand(updateCommand, 5);
                                }
                            }
                        }
                    }
                }

                #endregion
            }
            catch (OutOfMemoryException memoryException)
            {
                // Each handler logs only the message and falls through to return the items
                // collected before the error.
                _logProvider?.Log("GetDatabaseHardwareChangeActionList - OutOfMemoryException: " +
                                  memoryException.Message);
            }
            catch (SqlException sqlException)
            {
                _logProvider?.Log("GetDatabaseHardwareChangeActionList - SqlException: " + sqlException.Message);
            }
            catch (Exception exception)
            {
                _logProvider?.Log("GetDatabaseHardwareChangeActionList - Exception: " + exception.Message);
            }
            finally
            {
                table?.Dispose();
                table = null;
            }

            return items;
        }
     
        /// <summary>
        /// Reads SMS notifications still to be sent. These are history rows with an empty or the
        /// Persian failure status, recorded within the last Common.SendMaxDelay_Min minutes. Each
        /// person must have SMS permission and at least one parent mobile number exactly 11
        /// characters long. The connection is opened if closed and left open.
        /// </summary>
        public List<SmsInfoType> GetSendingSmsPersonList(SqlConnection connection)
        {
            var sms = new List<SmsInfoType>();
            try
            {
                if (connection.State == ConnectionState.Closed)
                    connection.Open();
                const string commandText =
                    "SELECT SendSmsHistory.Id,SendSmsHistory.PersonCode, PersonItems.ParentMobile1, PersonItems.ParentMobile2, " +
                    "PersonItems.ParentMobile3, " +
                    "PersonItems.Section, PersonItems.FirstName, PersonItems.LastName, SendSmsHistory.RecordDateTime, " +
                    "SendSmsHistory.Mode, SendSmsHistory.SendingCount " +
                    "FROM SendSmsHistory INNER JOIN " +
                    "PersonItems ON SendSmsHistory.PersonCode = PersonItems.PersonCode " +
                    "WHERE(SendSmsHistory.Status = N'' OR SendSmsHistory.Status = N'ناموفق') " +
                    "AND (SendSmsHistory.RecordDateTime > DATEADD(minute, @Delay, GETDATE())) AND(PersonItems.SmsPermission = 1) " +
                    "AND (LEN(ISNULL(PersonItems.ParentMobile1, '')) = 11 OR LEN(ISNULL(PersonItems.ParentMobile2, '')) = 11 OR LEN(ISNULL(PersonItems.ParentMobile3, '')) = 11)";

                using (var command = new SqlCommand(commandText, connection))
                {
                    command.CommandTimeout = 300;
                    // The delay is negated so DATEADD moves back from now: with SendMaxDelay_Min
                    // of 30, @Delay is -30 and only records newer than 30 minutes ago qualify.
                    command.Parameters.AddWithValue("@Delay", Common.SendMaxDelay_Min * -1);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // NULL columns become 0, an empty string or DateTime.MinValue.
                            // FullName is the first and last name joined by a space, which stays
                            // even when both are missing.
                            sms.Add(new SmsInfoType()
                            {
                                Id = reader["Id"] != DBNull.Value ? Convert.ToInt32(reader["Id"]) : 0,
                                PersonCode = reader["PersonCode"] != DBNull.Value ? Convert.ToInt64(reader["PersonCode"]) : 0,
                                FullName = (reader["FirstName"] != DBNull.Value ? reader["FirstName"].ToString() : string.Empty) + " " + (reader["LastName"] != DBNull.Value ? reader["LastName"].ToString() : string.Empty),
                                ParentMobile1 = reader["ParentMobile1"] != DBNull.Value ? reader["ParentMobile1"].ToString() : string.Empty,
                                ParentMobile2 = reader["ParentMobile2"] != DBNull.Value ? reader["ParentMobile2"].ToString() : string.Empty,
                                ParentMobile3 = reader["ParentMobile3"] != DBNull.Value ? reader["ParentMobile3"].ToString() : string.Empty,
                                Section = reader["Section"] != DBNull.Value ? reader["Section"].ToString() : string.Empty,
                                RecordDateTime = reader["RecordDateTime"] != DBNull.Value ? Convert.ToDateTime(reader["RecordDateTime"]) : DateTime.MinValue,
                                Mode = reader["Mode"] != DBNull.Value ? reader["Mode"].ToString() : string.Empty,
                                SendingCount = reader["SendingCount"] != DBNull.Value ? Convert.ToInt32(reader["SendingCount"]) : 0
                            });
                        }
                    }
                }
            }
            catch (OutOfMemoryException memoryException)
            {
                // Errors are logged by message only, and the rows read before the error are
                // returned.
                _logProvider?.Log("GetSendingSmsPersonList - OutOfMemoryException: " + memoryException.Message);
            }
            catch (SqlException sqlException)
            {
                _logProvider?.Log("GetSendingSmsPersonList - SqlException: " + sqlException.Message);
            }
            catch (Exception exception)
            {
                _logProvider?.Log("GetSendingSmsPersonList - Exception: " + exception.Message);
            }

            return sms;
        }
    }
}
