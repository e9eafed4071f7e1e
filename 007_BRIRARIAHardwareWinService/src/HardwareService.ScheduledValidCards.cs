/*
 * Runs the service's timer-driven work. One tick adopts newly connected client-mode sockets as
 * devices and restarts the hardware threads. Another tick checks the valid-card sending schedules
 * and queues card lists onto hardware threads. Scheduled sends get the personnel list from
 * WinKart, or, when the group's filter is marked for ETS, from the time-attendance service, whose
 * comma-separated rows are parsed into person records; people are then filtered by section or
 * workgroup ids. StartSendingValidCards queues a stored, named job the same way. Both timer
 * handlers disable their timer on entry and re-enable it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Windows.Forms;
using System.Linq;
using System.Device.Location;
using System.IO.Ports;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using Bootstrapper;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using BRIRARIA.Hardware.WinService.Facilities.Log;
using BRIRARIA.Hardware.WinService.Properties;
using BRIRARIA.Utils;
using Microsoft.Win32;
using static BRIRARIA.Utils.Common;
using EtsTimeAttendanceExport;
using UCSAPICOMLib;
using UCBioBSPCOMLib;
using UMachine = zkemkeeper.CZKEM;
using System.Net.Sockets;
using System.Collections.Concurrent;
using Settings = BRIRARIA.Hardware.WinService.Properties.Settings;

namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareService
    {
        #region ReCheckClientModeSocket
        /// <summary>
        /// Tries each socket in the log server's list as a new client-mode device; if any were
        /// adopted, it starts the client-mode hardware threads and switches the timer to
        /// Face122TimeInterval.
        /// </summary>
        private void OnTimedEvent(Object sender, ElapsedEventArgs e)
        {
            _timer.Enabled = false;
            _timer.Stop();
            bool isNewSocketExist = false;
            var clientSockets = new List<TcpClient>();
            // Works on a copy so adopted slots can be set to null during the loop without touching
            // the server's own list.
            clientSockets.AddRange(_logServer?.SocketList);
            try
            {
                for (int i = 0; i < clientSockets.Count; i++)
                {
                    var client = clientSockets[i];
                    if (client != null)
                    {
                        if (AddNewDeviceClientModeFace122(client))
                        {
                            // Nulling the slot marks the socket as adopted; those entries are
                            // removed after the loop.
                            clientSockets[i] = null;
                            isNewSocketExist = true;
                        }
                    }
                }
                if (isNewSocketExist)
                {
                    clientSockets?.RemoveAll(q => q == null);
                    // The server's list is cleared only when every socket was adopted; if any
                    // remain, the server list is left as it was, adopted sockets included.
                    if (clientSockets.Count == 0)
                        _logServer.SocketList.Clear();
                    // Waits three seconds before starting the threads for the newly added devices.
                    Thread.Sleep(3000);
                    bool started = StartHardwareThreadsClientMode();
                    if (started)
                    {
                        CompleteStartingHardwareThreadsClientMode();
                        // The shorter Face122 interval only takes effect after the threads have
                        // started successfully.
                        _timer.Interval = Face122TimeInterval;
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors are dropped; the finally block still restarts the timer so the next tick
                // can retry.
                String err = exc.Message;
            }
            finally
            {
                _timer.Enabled = true;
                _timer.Start();
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Turns ETS workgroup rows into "field7,field4" strings. For example, "a,b,c,d,WG,x,y,12"
        /// gives "12,WG". Rows with fewer than five fields or a blank field 0 or field 4 are
        /// skipped. Any exception, including a kept row too short for item[7], makes the whole call
        /// return null rather than a partial list.
        /// </summary>
        private List<string> ParseToWorkgroupInfoResult(List<string> workgroupInfoList)
        {
            try
            {
                List<string> resultList = new List<string>();
                foreach (string itemstr in workgroupInfoList)
                {
                    var item = itemstr.Split(',');
                    if (item.Count() < 5 || string.IsNullOrEmpty(item[0].Trim()) || string.IsNullOrEmpty(item[4].Trim()))
                        continue;
                    resultList.Add(item[7] + "," + item[4]);
                }
                return resultList;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Maps comma-separated ETS card rows onto SP_GetPersonInfo_Result. It returns null if
        /// anything throws, and an empty list when no row qualifies.
        /// </summary>
        private List<SP_GetPersonInfo_Result> ParseToPersonInfoResult(List<string> validCardList)
        {
            try
            {
                List<SP_GetPersonInfo_Result> resultList = new List<SP_GetPersonInfo_Result>();
                foreach (string itemstr in validCardList)
                {
                    var item = itemstr.Split(',');
                    // Only fields 0 to 4 are required. Fields 5 to 7 are read with
                    // ElementAtOrDefault, so a five-field row leaves Gender, SectionId and
                    // WorkGroupId null.
                    if (item.Count() < 5)
                        continue;
                    resultList.Add(new SP_GetPersonInfo_Result
                    {
                        PerNo = item[0].Trim(),
                        FullName = item[1].Trim(),
                        KartNo = item[2].Trim(),
                        Section = item[3].Trim(),
                        WorkGroup = item[4].Trim(),
                        Gender = item.ElementAtOrDefault(5)?.Trim(),
                        SectionId = item.ElementAtOrDefault(6)?.Trim(),
                        WorkGroupId = item.ElementAtOrDefault(7)?.Trim()
                    });
                }
                return resultList;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// For each schedule whose weekday matches today, checks whether one of its up to three
        /// sending times passed less than two minutes ago. For each matching clock group it gets
        /// people, filters them and queues a SendValidCardsList job on the group's hardware thread.
        /// </summary>
        private void OnTimedSendScheduleValidCardEvent(object sender, ElapsedEventArgs e)
        {
            _timerSendingScheduledValidCard.Enabled = false;
            // With no schedules loaded, the timer is re-enabled and nothing else is done.
            if (_validCardSendingSchedulesList == null || _validCardSendingSchedulesList.Count == 0)
            {
                _timerSendingScheduledValidCard.Enabled = true;
                return;
            }
            var model = EntityContextModel.CreateBrirariaServiceModel(LoadAppConnectionString());
            int hardWareId = 0;
            var grouplessPeopleFlag = false;
            //Only one for SendingGroupId in all jobs
            var SendingGroupId = 0;
            // A null model also re-enables the timer before returning, because the finally block
            // below is not reached.
            if (model == null)
            {
                _timerSendingScheduledValidCard.Enabled = true;
                return;
            }
            try
            {
                TimeSpan t2 = TimeSpan.Zero;
                TimeSpan t3 = TimeSpan.Zero;
                long secondLastSentT2 = 0;
                long secondLastSentT3 = 0;
                List<SP_GetPersonInfo_Result> perPersonList = new List<SP_GetPersonInfo_Result>();
                List<SP_GetPersonInfo_Result> winKartPersonList = new List<SP_GetPersonInfo_Result>();
                List<SP_GetPersonInfo_Result> etsPersonList = new List<SP_GetPersonInfo_Result>();
                List<string> validCardList = new List<string>();
                // The person lists are declared outside the loop, so WinKart or ETS is queried at
                // most once per tick and the result is reused by later schedules.
                foreach (var item in _validCardSendingSchedulesList)
                {
                    // SendingTime is expected as "HH:mm"; appending ":00" makes it parseable. For
                    // example, "08:30" becomes 08:30:00.
                    var t1 = TimeSpan.Parse(item.SendingTime + ":00");
                    var currentTime = DateTime.Now.TimeOfDay;
                    t2 = TimeSpan.Zero;
                    t3 = TimeSpan.Zero;
                    secondLastSentT2 = 0;
                    secondLastSentT3 = 0;
                    // Seconds elapsed since the sending time today. With t1 = 08:30:00 and a tick
                    // at 08:31:10, this gives 70; a tick at 08:29:00 gives -60.
                    var secondLastSentT1 = (long)(currentTime - t1).TotalSeconds;
                    if (!string.IsNullOrEmpty(item.SendingTime2))
                        t2 = TimeSpan.Parse(item.SendingTime2 + ":00");
                    if (!string.IsNullOrEmpty(item.SendingTime3))
                        t3 = TimeSpan.Parse(item.SendingTime3 + ":00");
                    // An optional time of "00:00" parses to TimeSpan.Zero and so is treated the
                    // same as an unset time.
                    if (t2 != TimeSpan.Zero)
                        secondLastSentT2 = (long)(currentTime - t2).TotalSeconds;
                    if (t3 != TimeSpan.Zero)
                        secondLastSentT3 = (long)(currentTime - t3).TotalSeconds;
                    // A send fires only when some time is strictly between 0 and 120 seconds old.
                    // The 70-second example fires; the -60 one does not.
                    if (IsTodayScheduled(item.SendingWeekDays) && ((secondLastSentT1 > 0 && secondLastSentT1 < 120) || (secondLastSentT2 > 0 && secondLastSentT2 < 120) || (secondLastSentT3 > 0 && secondLastSentT3 < 120)))
                    {
                        hardWareId = 0;
                        grouplessPeopleFlag = false;
                        SendingGroupId = item.SendingGroupId;
                        // All clock-group rows are loaded and then filtered in memory by the
                        // schedule's group id.
                        foreach (var m in model.SendValidCardClockGroups.ToList().Where(m => m.ClockGroupId == SendingGroupId))
                        {
                            if (m != null)
                            {
                                hardWareId = m.HardwareId;
                                grouplessPeopleFlag = m.GrouplessPeopleAllow;
                            }
                            else continue;
                            var sendValidCardPeopleFilter = model.SendValidCardPeopleFilters.Where(filter => filter != null && filter.PeopleGroupId == SendingGroupId)
                                .Select(n => new { n.FilterOrgChart, n.FilterGender, n.IsForEts }).FirstOrDefault();
                            var hasEts = sendValidCardPeopleFilter != null && sendValidCardPeopleFilter.IsForEts;
                            var hardwareThread = GetHardwareThread(hasEts);
                            // This break leaves only the clock-group loop for this schedule; the
                            // remaining schedules are still checked.
                            if (hardwareThread == null || sendValidCardPeopleFilter == null)
                                break;
                            if (!hasEts)
                            {
                                // WinKart is only asked when no WinKart list has been cached yet
                                // this tick. An error text is logged, and an empty or null result
                                // skips the group.
                                if (winKartPersonList == null || winKartPersonList.Count == 0)
                                {
                                    var errStr = String.Empty;
                                    winKartPersonList = hardwareThread.WinKart?.GetPersonnelList(out errStr);
                                    if (!String.IsNullOrEmpty(errStr))
                                        _logProvider?.Log("WinKart GetPersonnelList error : " + errStr, LogLevel.Error);
                                    if (winKartPersonList == null || winKartPersonList.Count == 0)
                                    {
                                        break;
                                    }
                                }
                                perPersonList = winKartPersonList;
                            }
                            else
                            {
                                if (validCardList == null || validCardList.Count == 0)
                                {
                                    // Up to five attempts. A null result (no manager) stops at
                                    // once. An empty list throws so that it counts as a failure
                                    // and is retried with a freshly chosen thread.
                                    for (int i = 0; i < 5; i++)
                                    {
                                        try
                                        {
                                            validCardList = hardwareThread.TimeAttendanceServiceManager?.GetValidCardList(Settings.Default.DefaultRegionId);
                                            if (validCardList == null)
                                                break;
                                            if (validCardList.Count == 0)
                                                throw new Exception();
                                            if (validCardList.Count > 0)
                                            {
                                                etsPersonList = ParseToPersonInfoResult(validCardList);
                                                break;
                                            }
                                        }
                                        catch (Exception exc)
                                        {
                                            // Only the first failure is logged, so the log gets
                                            // one line per group instead of five.
                                            if (i == 0)
                                                _logProvider?.Log("Ets GetValidCardList error : " + exc.Message, LogLevel.Error);
                                            hardwareThread = GetHardwareThread(hasEts);
                                            if (hardwareThread == null)
                                                Thread.Sleep(10000);
                                        }
                                    }
                                    if (validCardList == null || validCardList.Count == 0)
                                    {
                                        break;
                                    }
                                }
                                perPersonList = etsPersonList;
                            }
                            // FilterOrgChart is read as a three-character prefix followed by
                            // comma-separated ids. For example, "ra*12,15" filters on WorkGroupId
                            // in {"12","15"}; any other prefix filters on SectionId.
                            string filterType = "oc";
                            if (sendValidCardPeopleFilter.FilterOrgChart.Split('*')[0].ToLower().Equals("ra"))
                                filterType = "ra";
                            string orgChartIdListStr = sendValidCardPeopleFilter.FilterOrgChart.Substring(3);
                            var orgChartIdList = orgChartIdListStr.Split(',');
                            if (orgChartIdList?.Length == 0 || perPersonList?.Count == 0)
                            {
                                break;
                            }
                            var sendPerPersonNoList = filterType.Equals("oc") ? perPersonList.Where(n => orgChartIdList.Contains(n.SectionId)).Select(n => n.PerNo).ToList() :
                                perPersonList.Where(n => orgChartIdList.Contains(n.WorkGroupId)).Select(n => n.PerNo).ToList();
                            if (orgChartIdList.Length == 0)
                            {
                                break;
                            }
                            // When the group allows groupless people, everyone with an empty
                            // SectionId is added to the list being sent.
                            if (grouplessPeopleFlag)
                            {
                                var grouplessPerPersonNoList = perPersonList.Where(n => string.IsNullOrEmpty(n.SectionId)).Select(n => n.PerNo).ToList();
                                if (grouplessPerPersonNoList != null && grouplessPerPersonNoList.Count > 0 && sendPerPersonNoList != null)
                                    sendPerPersonNoList.AddRange(grouplessPerPersonNoList);
                            }
                            if (hardWareId != 0 && sendPerPersonNoList != null && sendPerPersonNoList.Count > 0)
                            {
                                // The job carries the schedule's group id so that it can be linked
                                // to its schedule row.
                                var newHardwareJob = new HardwareJob(ThreadPriority.Highest, HardwareJobKind.SendValidCardsList, sendPerPersonNoList, DateTime.Now, true, item.SendingGroupId, 1);
                                foreach (var thread in HardwareThreads)
                                {
                                    if (thread.HardwareId.Equals(hardWareId))
                                    {
                                        thread.AddJob(newHardwareJob);
                                        // LastSentDateTime and SentStatus are set only if
                                        // LastSentDateTime is still empty. Later sends leave the
                                        // row unchanged here.
                                        var data = model.SendValidCardSendingSchedules.FirstOrDefault(n => n.SendingGroupId == SendingGroupId);
                                        if (data != null && !data.LastSentDateTime.HasValue)
                                        {
                                            data.LastSentDateTime = DateTime.Now;
                                            data.SentStatus = false;
                                            model.SaveChanges();
                                        }
                                    }
                                }
                                _logProvider?.Log("Schedule valid card list recived for hardwareId : " + hardWareId, LogLevel.Information);
                                // Pauses five seconds after each dispatched group before handling
                                // the next one.
                                Thread.Sleep(5000);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // A failure anywhere abandons the rest of this tick's schedules. Other exceptions
                // are not raised again.
                _logProvider?.Log("OnTimedSendScheduleValidCardEvent error : " + exc.Message, LogLevel.Error);
            }
            finally
            {
                // The timer is re-enabled and the per-tick model is disposed whether the tick
                // succeeded or not.
                _timerSendingScheduledValidCard.Enabled = true;
                model?.Dispose();
                model = null;
            }
        }

        /// <summary>
        /// Picks the thread used to fetch people: the first thread for WinKart, or a thread whose
        /// ETS connection test passes.
        /// </summary>
        private HardwareThread GetHardwareThread(bool hasEts)
        {
            HardwareThread hardwareThread = null;
            // This is null when HardwareThreads is empty, which the caller treats as a reason to
            // skip.
            if (!hasEts)
                hardwareThread = HardwareThreads.FirstOrDefault();
            else
                while (hardwareThread == null)
                {
                    // For ETS, this keeps sweeping all threads every five seconds and does not
                    // return until one connects, so the timer callback blocks meanwhile.
                    foreach (var thread in HardwareThreads)
                    {
                        try
                        {
                            if (thread.TimeAttendanceServiceManager == null)
                                throw new Exception();
                            if (thread.TimeAttendanceServiceManager.TestConnection(true))
                            {
                                hardwareThread = thread;
                                break;
                            }

                        }
                        catch (Exception exc)
                        {
                            // A missing manager or a failed test replaces the thread's manager
                            // before the next thread or the next sweep is tried.
                            thread.TimeAttendanceServiceManager = thread.GetEtsTimeAtendanceManager();
                        }
                    }
                    if (hardwareThread == null)
                        Thread.Sleep(5000);
                }
            return hardwareThread;
        }

        /// <summary>
        /// Returns one of two label texts for values 1 and 0, choosing the ETS spelling or the
        /// other spelling through hasEts. Any other value gives an empty string.
        /// </summary>
        private string GetGender(int filterGender, bool hasEts)
        {
            if (filterGender == 1)
                return hasEts ? "زن" : "خانم";
            else if (filterGender == 0)
                return hasEts ? "مرد" : "آقا";
            return string.Empty;
        }

        /// <summary>
        /// Loads the stored send job whose Name equals data and queues its card numbers on every
        /// hardware thread listed in the job's clocks.
        /// </summary>
        private void StartSendingValidCards(string data)
        {
            var model = EntityContextModel.CreateBrirariaServiceModel(LoadAppConnectionString());
            var commands = model.SendValidCardsJobs.Where(jobItem => jobItem.Name == data).ToList();
            if (commands.Count == 0)
            {
                _logProvider?.Log("Service cannot find valid cards", LogLevel.Information);
                return;
            }
            // Uses the first matching job in query order. Both navigation collections are loaded
            // explicitly before they are read.
            var latestJob = commands[0];
            latestJob.SendJobsCardsList.Load();
            latestJob.SendJobsCLocksList.Load();
            var sendJobsCardsList = latestJob.SendJobsCardsList.Select(q => q.CardNumber).ToList();
            if (sendJobsCardsList?.Count > 0)
            {
                // A non-negative AddedStatusCode is sent as a marker line ahead of the cards. For
                // example, code 2 makes the first element "AddedStatusCode:2". An empty card list
                // gets no marker.
                if (latestJob.AddedStatusCode >= 0)
                    sendJobsCardsList.Insert(0, $"AddedStatusCode:{latestJob.AddedStatusCode}");
            }
            // The same job instance is queued on every matching thread. CreateOn falls back to the
            // current time when it is missing.
            var myJob = new HardwareJob(ThreadPriority.Highest, HardwareJobKind.SendValidCardsList, sendJobsCardsList, latestJob.CreateOn ?? DateTime.Now, latestJob.Status);
            foreach (var thread in HardwareThreads)
            {
                var hwid = thread.HardwareId;
                if (latestJob.SendJobsCLocksList.Any(clock => clock.HardwareId == hwid))
                    thread.AddJob(myJob);
            }
            _logProvider?.Log("send valid card list recived" + data, LogLevel.Information);
        }
        /// <summary>
        /// Treats weekDays as a WeekDays flag set and checks only the flag for the current day. For
        /// example, a mask holding the Saturday and Monday flags returns true on a Monday and false
        /// on a Tuesday.
        /// </summary>
        private bool IsTodayScheduled(int weekDays)
        {
            // A mask of 0 means no days are selected, so nothing is scheduled.
            if (weekDays == 0)
                return false;

            var weekDaysEnum = (Utils.Common.WeekDays)weekDays;
            if ((weekDaysEnum & Utils.Common.WeekDays.Saturday) == Utils.Common.WeekDays.Saturday && DateTime.Now.DayOfWeek == DayOfWeek.Saturday)
                return true;
            else if ((weekDaysEnum & Utils.Common.WeekDays.Sunday) == Utils.Common.WeekDays.Sunday && DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                return true;
            else if ((weekDaysEnum & Utils.Common.WeekDays.Monday) == Utils.Common.WeekDays.Monday && DateTime.Now.DayOfWeek == DayOfWeek.Monday)
                return true;
            else if ((weekDaysEnum & Utils.Common.WeekDays.Tuesday) == Utils.Common.WeekDays.Tuesday && DateTime.Now.DayOfWeek == DayOfWeek.Tuesday)
                return true;
            else if ((weekDaysEnum & Utils.Common.WeekDays.Wednesday) == Utils.Common.WeekDays.Wednesday && DateTime.Now.DayOfWeek == DayOfWeek.Wednesday)
                return true;
            else if ((weekDaysEnum & Utils.Common.WeekDays.Thursday) == Utils.Common.WeekDays.Thursday && DateTime.Now.DayOfWeek == DayOfWeek.Thursday)
                return true;
            else if ((weekDaysEnum & Utils.Common.WeekDays.Friday) == Utils.Common.WeekDays.Friday && DateTime.Now.DayOfWeek == DayOfWeek.Friday)
                return true;

            return false;
        }
        #endregion
    }
}
