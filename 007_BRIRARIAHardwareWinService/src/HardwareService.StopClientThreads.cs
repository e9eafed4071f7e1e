/*
 * Routes socket commands to the worker threads that drive time-clock devices, and tears down
 * client connections to those devices. The date-time and disable commands walk the shared
 * HardwareThreads list. The date-time commands queue a HardwareJob through AddJob, and the disable
 * command flags each chosen thread and stops capture on its device directly. The
 * StopClientHardwareThread family probes each matching thread's device for a connection and a
 * serial number, flags unreachable ones with AllowDispose and stops them, and removes flagged
 * threads from HardwareThreads only after the loop. These stop methods hold
 * _face120_160_PostSocketLock or _face120_160_PostSocketEClockLock for the whole probe, stop and
 * remove sequence, so the lock stays held through their sleeps and retries.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Hardware.WinService.Facilities.Log;
using BRIRARIA.Utils;
using BRIRARIA.Utils.Service;
using BrirariaClocks;

#endregion

namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareService
    {
        /// <summary>
        /// Static, so one lock object is shared by every HardwareService instance in the process
        /// rather than one per instance.
        /// </summary>
        private static object _webSocketServer_GetTime_Lock = new object();
        /// <summary>
        /// Static flag that starts at false; being static, its value is shared across all
        /// instances.
        /// </summary>
        private static bool _virdiEventAdded = false;

        #region Socket Commands

        /// <summary>
        /// Queues one SetDateTime job. A hardwareId of 0 sends it to every thread. Any other value
        /// sends it only to the first thread whose HardwareId matches, because the loop breaks
        /// after that thread. If no thread matches, nothing is queued and no error is reported.
        /// </summary>
        private void SetDateTimeManual(int hardwareId, DateTime datetime)
        {
            // DateTime.MinValue is treated as no time given, so the method returns before any job
            // is built.
            if (datetime == DateTime.MinValue)
                return;

            var hardwareRecord = new HardwareDataRecord()
            {
                HardwareId = hardwareId,
                DateTime = datetime
            };

            // The job is built once, before the loop, and the same object is passed to each target
            // thread's AddJob, so every receiving thread gets this one instance. DateTime.Now is
            // also read only once, here.
            var setDateTimeHardwareJob = new HardwareJob(ThreadPriority.Highest, HardwareJobKind.SetDateTime, hardwareRecord.DateTime, DateTime.Now, 1);

            // Example: hardwareId 0 gives true and every thread in HardwareThreads gets the job;
            // hardwareId 7 gives false and only the first thread with HardwareId 7 gets it.
            var jobForAllHardware = hardwareRecord.HardwareId == 0;
            foreach (var hardwareThread in HardwareThreads)
            {
                if (jobForAllHardware)
                    hardwareThread.AddJob(setDateTimeHardwareJob);
                else if (hardwareRecord.HardwareId == hardwareThread.HardwareId)
                {
                    hardwareThread.AddJob(setDateTimeHardwareJob);
                    // Stopping at the first match means that if two threads share a HardwareId,
                    // only the earlier one in list order receives the job.
                    break;
                }
            }

        }
        /// <summary>
        /// Parses the socket payload with HardwareDataRecord.TryPars and queues a GetDateTime job,
        /// using the same 0-means-all rule as SetDateTimeManual. When parsing fails, nothing is
        /// queued and nothing is logged.
        /// </summary>
        private void GetDateTime(string remoteEndPoint, string data)
        {
            HardwareDataRecord hardwareRecord;
            if (HardwareDataRecord.TryPars(data, out hardwareRecord))
            {
                // The job carries null data, and as in SetDateTimeManual one instance is shared by
                // every thread that receives it.
                var getDateTimeHardwareJob = new HardwareJob(ThreadPriority.Highest, HardwareJobKind.GetDateTime, null);

                var jobForAllHardware = hardwareRecord.HardwareId == 0;
                foreach (var hardwareThread in HardwareThreads)
                {
                    if (jobForAllHardware)
                        hardwareThread.AddJob(getDateTimeHardwareJob);
                    else if (hardwareRecord.HardwareId == hardwareThread.HardwareId)
                    {
                        hardwareThread.AddJob(getDateTimeHardwareJob);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Queues a GetDateTime job for the first thread whose HardwareId equals hardwareId. Unlike
        /// GetDateTime, 0 has no special meaning here: it matches only a thread whose HardwareId is
        /// 0. With no match, nothing is queued.
        /// </summary>
        private void GetDateTimeManual(int hardwareId)
        {
            var getDateTimeHardwareJob = new HardwareJob(ThreadPriority.Highest, HardwareJobKind.GetDateTime, null);

            foreach (var hardwareThread in HardwareThreads)
            {
                if (hardwareThread.HardwareId == hardwareId)
                {
                    hardwareThread.AddJob(getDateTimeHardwareJob);
                    break;
                }
            }
        }

        /// <summary>
        /// Groups a sending group id, a week-day value and three time strings. As a struct it is
        /// copied on assignment, so changes made to a copy leave the original unchanged.
        /// </summary>
        private struct SendValidCardSendingSchedules
        {
            public int SendingGroupId { get; set; }
            public int SendingWeekDays { get; set; }
            public string SendingTime { get; set; }
            public string SendingTime2 { get; set; }
            public string SendingTime3 { get; set; }
        }

        /// <summary>
        /// Holds one user's identity, credentials, active flag and service permission value,
        /// together with the list of hardware ids attached to that user.
        /// </summary>
        private class UserData
        {
            public int UserId { get; set; }
            public UserType UserType { get; set; }
            public string UserName { get; set; }
            public string UserPass { get; set; }
            public bool IsActive { get; set; }
            public int UserServicePerms { get; set; }

            /// <summary>
            /// Delegates to User.HasServicePermission, passing this user's stored UserServicePerms
            /// along with the required permissions. Because of params, callers may pass any number
            /// of ids, including none.
            /// </summary>
            public bool HasServicePermission(params int[] requiredServicePermissions)
            {
                return User.HasServicePermission(UserServicePerms, requiredServicePermissions);
            }

            /// <summary>
            /// readonly fixes the list reference for the object's lifetime, but items can still be
            /// added and removed. Each UserData starts with its own empty list.
            /// </summary>
            public readonly List<int> UserActiveHardwares = new List<int>();
        }

        /// <summary>
        /// Pairs a user's data with the remote endpoint string that user is associated with.
        /// </summary>
        private class ServiceUser
        {
            public UserData UserData { get; set; }
            public string RemoteEndPoint { get; set; }
        }

        /// <summary>
        /// A unit of work made of a priority, a kind and an untyped payload. Implementing
        /// IThreadSafeJob lets it go wherever that interface is accepted. Consumers must cast Data
        /// to whatever type the JobKind implies.
        /// </summary>
        private class ServiceJob : IThreadSafeJob
        {
            public ThreadPriority Priority { get; set; }
            public ServiceJobKind JobKind { get; set; }
            public object Data { get; set; }

            public ServiceJob(ThreadPriority priority, ServiceJobKind jobKind, object data)
            {
                Priority = priority;
                JobKind = jobKind;
                Data = data;
            }
        }

        /// <summary>
        /// Public value type describing one SMS entry: a person, up to three parent mobile numbers,
        /// the sending count and the record time. Copies are independent, so updating a copy does
        /// not update the source.
        /// </summary>
        public struct SmsInfoType
        {
            public int Id { get; set; }
            public int SendingCount { get; set; }
            public long PersonCode { get; set; }
            public string ParentMobile1 { get; set; }
            public string ParentMobile2 { get; set; }
            public string ParentMobile3 { get; set; }
            public string Section { get; set; }
            public string FullName { get; set; }
            public string Mode { get; set; }
            public DateTime RecordDateTime { get; set; }
        }

        /// <summary>
        /// Handles threads of the given hardwareType whose IsClientMode equals onlyForClientMode.
        /// For each thread not already flagged, it checks the connection and, for all types except
        /// the two EClock types, reads a serial. A disconnected device, an empty or "0" serial, or
        /// an exception sets AllowDispose. Flagged threads of the five listed types are stopped and
        /// their Hardware is disposed. Returns true when at least one Stop or Dispose call finished
        /// without throwing, and only then removes flagged threads.
        /// </summary>
        private bool StopClientHardwareThread(bool onlyForClientMode, HardwareTypes hardwareType)
        {
            bool result = false;
            // Reset for every thread inside the loop, so a serial read from one device is never
            // carried over to the next.
            var connectedClockSerial = string.Empty;
            // Becomes true once any thread passes the filter. With no match, the removal step is
            // skipped.
            var hasAnyClock = false;

            // The lock spans probing, stopping and removal, so other code locking the same field
            // cannot interleave with this sequence. The Thread.Sleep retries below also run while
            // the lock is held.
            lock (_face120_160_PostSocketLock)
            {
                // The Where query enumerates HardwareThreads lazily, and changing a List during
                // enumeration throws. That is why removal happens after the loop rather than as
                // each thread is stopped.
                foreach (var hardwareThread in HardwareThreads.Where(item => item.IsClientMode == onlyForClientMode && item.HardwareType == hardwareType))
                {
                    connectedClockSerial = string.Empty;
                    hasAnyClock = true;
                    // A thread that is already flagged skips probing and goes straight to the stop
                    // step.
                    if (!hardwareThread.AllowDispose)
                    {
                        //Check clock connected first and Start GetSerial
                        try
                        {
                            // For ZKTime only the ZKTime branch is examined. Any other
                            // hardwareType goes through the inner chain, where each check on the
                            // thread's own type chooses which device cast to use.
                            if (hardwareType == HardwareTypes.ZKTime)
                            {
                                if (hardwareThread.HardwareType == HardwareTypes.ZKTime)
                                    if (((Clock)hardwareThread.Hardware).Connected)
                                    {
                                        // ZKTime retries only when the first read is null or
                                        // empty, after 2000 ms. A "0" answer is not retried here,
                                        // but it is cleared to empty further down, which flags the
                                        // thread.
                                        connectedClockSerial = ((Clock)hardwareThread.Hardware).GetSerial();
                                        if (string.IsNullOrEmpty(connectedClockSerial))
                                        {
                                            Thread.Sleep(2000);
                                            connectedClockSerial = ((Clock)hardwareThread.Hardware).GetSerial();
                                        }
                                    }
                                    else
                                        hardwareThread.AllowDispose = true;
                            }
                            else
                            {
                                //stface z
                                if (hardwareThread.HardwareType == HardwareTypes.StFaceZ)
                                {
                                    // Connected is read once for this log entry and read again for
                                    // the decision on the next line.
                                    _logProvider?.Log(string.Format("StopClientHardwareThread Connected : \r\n {0}", ((StFaceZ)hardwareThread.Hardware).Connected), LogLevel.Information);

                                    if (((StFaceZ)hardwareThread.Hardware).Connected)
                                    {
                                        connectedClockSerial = ((StFaceZ)hardwareThread.Hardware).GetSerial();
                                        // Example: the first read returns "0", the code sleeps
                                        // 1000 ms and reads again. If the second read also returns
                                        // "0", it is cleared below and the thread is flagged for
                                        // disposal.
                                        if (string.IsNullOrEmpty(connectedClockSerial) || connectedClockSerial.Equals("0"))
                                        {
                                            Thread.Sleep(1000);
                                            connectedClockSerial = ((StFaceZ)hardwareThread.Hardware).GetSerial();
                                        }
                                    }
                                    else
                                        hardwareThread.AllowDispose = true;
                                }
                                else if (hardwareThread.HardwareType == HardwareTypes.StESeye)
                                {
                                    // StESeye follows the same pattern as StFaceZ: one retry after
                                    // 1000 ms when the serial is empty or "0".
                                    _logProvider?.Log(string.Format("StopClientHardwareThread Connected : \r\n {0}", ((StESeye)hardwareThread.Hardware).Connected), LogLevel.Information);

                                    if (((StESeye)hardwareThread.Hardware).Connected)
                                    {
                                        connectedClockSerial = ((StESeye)hardwareThread.Hardware).GetSerial();
                                        if (string.IsNullOrEmpty(connectedClockSerial) || connectedClockSerial.Equals("0"))
                                        {
                                            Thread.Sleep(1000);
                                            connectedClockSerial = ((StESeye)hardwareThread.Hardware).GetSerial();
                                        }
                                    }
                                    else
                                        hardwareThread.AllowDispose = true;
                                }
                                else if (hardwareThread.HardwareType == HardwareTypes.EClock_E500)
                                {
                                    // For EClock_E500 and EClocks_E512 only the connection is
                                    // checked and no serial is read, so a connected device of
                                    // these types keeps AllowDispose false.
                                    _logProvider?.Log(string.Format("StopClientHardwareThread Connected : \r\n {0}", ((EClock_E500)hardwareThread.Hardware).Connected), LogLevel.Information);

                                    if (!((EClock_E500)hardwareThread.Hardware).Connected)
                                        hardwareThread.AllowDispose = true;
                                }
                                else if (hardwareThread.HardwareType == HardwareTypes.EClocks_E512)
                                {
                                    _logProvider?.Log(string.Format("StopClientHardwareThread Connected : \r\n {0}", ((EClock_E512)hardwareThread.Hardware).Connected), LogLevel.Information);

                                    if (!((EClock_E512)hardwareThread.Hardware).Connected)
                                        hardwareThread.AllowDispose = true;
                                }
                            }
                            // The serial check is skipped for the two EClock types. Otherwise
                            // their connectedClockSerial, which is never filled, would be empty
                            // and would flag every one of them whether connected or not.
                            if (hardwareThread.HardwareType != HardwareTypes.EClock_E500 && hardwareThread.HardwareType != HardwareTypes.EClocks_E512)
                            {
                                // A serial of "0" is treated the same as no serial. Example: "0"
                                // becomes empty and the thread is flagged, while any other
                                // non-empty value keeps the thread.
                                if (connectedClockSerial.Equals("0"))
                                    connectedClockSerial = string.Empty;
                                if (!string.IsNullOrEmpty(connectedClockSerial))
                                {
                                    connectedClockSerial = connectedClockSerial.GetNumericChars().ToString();
                                    // Keeps the thread: it is not stopped here and the later
                                    // RemoveAll does not match it.
                                    hardwareThread.AllowDispose = false;
                                }
                                else
                                    hardwareThread.AllowDispose = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception during probing, including a failed cast of Hardware,
                            // flags the thread, so it is stopped instead of kept.
                            hardwareThread.AllowDispose = true;
                            _logProvider?.Log(string.Format("StopClientHardwareThread GetSerial Error : \r\n {0} - hardwareType : {1}", ex.Message, hardwareType), LogLevel.Error);
                        }
                    }

                    if (hardwareThread.AllowDispose)
                    {
                        // A thread of a type outside this list can still be flagged by the serial
                        // check above when hardwareType names it. Such a thread is neither stopped
                        // nor disposed, which leaves result unchanged.
                        if (hardwareThread.HardwareType == HardwareTypes.ZKTime || hardwareThread.HardwareType == HardwareTypes.StFaceZ ||
                            hardwareThread.HardwareType == HardwareTypes.StESeye || hardwareThread.HardwareType == HardwareTypes.EClock_E500 ||
                            hardwareThread.HardwareType == HardwareTypes.EClocks_E512)
                        {
                            try
                            {
                                // Stop is called only when the thread has a Clock; the Dispose
                                // below runs either way.
                                if (hardwareThread.Clock != null)
                                {
                                    _logProvider?.Log("** StopClientHardwareThread() **", LogLevel.Information);
                                    hardwareThread.Stop();
                                    // result records that at least one teardown call completed,
                                    // and it gates the removal step after the loop.
                                    result = true;
                                }
                            }
                            catch (Exception)
                            {
                                //ignored
                            }

                            try
                            {
                                // Dispose runs even if Stop threw, because the two calls sit in
                                // separate try blocks.
                                hardwareThread.Hardware.Dispose();
                                result = true;
                            }
                            catch (Exception ex)
                            {
                                _logProvider.Log(string.Format("StopClientHardwareThread Dispose clock Error : \r\n {0} - HardwareType : {1}", ex.Message
                                    ,hardwareThread?.HardwareType), LogLevel.Error);
                            }
                        }
                    }
                }

                // Removal requires a Stop or Dispose to have succeeded. If every call threw,
                // flagged threads stay in HardwareThreads and are seen again on the next call with
                // AllowDispose already set. The predicate checks only type and AllowDispose, not
                // IsClientMode, so flagged threads of this type are removed in either mode.
                try
                {
                    //just removing dead clocks only
                    if (hasAnyClock && result && HardwareThreads.Count > 0)
                        HardwareThreads.RemoveAll(n => n.HardwareType == hardwareType && n.AllowDispose);
                }
                catch (Exception ex)
                {
                    _logProvider?.Log(string.Format("StopClientHardwareThread RemoveAll clock Error : \r\n {0} - hardwareType : {1}", ex.Message, hardwareType), LogLevel.Error);
                }
            }
            // True only when some thread was stopped or disposed without an exception. False also
            // covers the case where no thread matched.
            return result;
        }
        /// <summary>
        /// StFaceZ-only variant of StopClientHardwareThread. It uses the same probing, the same
        /// single 1000 ms retry and the same "0" handling. Flagged threads are only stopped, not
        /// disposed, and result becomes true only when Stop runs on a thread that has a Clock.
        /// </summary>
        private bool StopClientHardwareThreadStFaceZ(bool onlyForClientMode)
        {
            bool result = false;
            var connectedClockSerial = string.Empty;
            var hasAnyClock = false;
            // Fixing the type in one local lets the filter, the log messages and the RemoveAll
            // predicate share a single value.
            var hardwareType = HardwareTypes.StFaceZ;

            // Locks the same field as StopClientHardwareThread, so the two methods cannot run
            // their probe and removal at the same time.
            lock (_face120_160_PostSocketLock)
            {
                foreach (var hardwareThread in HardwareThreads.Where(item => item.IsClientMode == onlyForClientMode && item.HardwareType == hardwareType))
                {
                    connectedClockSerial = string.Empty;
                    hasAnyClock = true;
                    if (!hardwareThread.AllowDispose)
                    {
                        //Check clock connected first and Start GetSerial
                        try
                        {
                            _logProvider?.Log(string.Format("StopClientHardwareThread Connected : \r\n {0}", ((StFaceZ)hardwareThread.Hardware).Connected), LogLevel.Information);
                            if (((StFaceZ)hardwareThread.Hardware).Connected)
                            {
                                connectedClockSerial = ((StFaceZ)hardwareThread.Hardware).GetSerial();
                                if (string.IsNullOrEmpty(connectedClockSerial) || connectedClockSerial.Equals("0"))
                                {
                                    Thread.Sleep(1000);
                                    connectedClockSerial = ((StFaceZ)hardwareThread.Hardware).GetSerial();
                                }
                            }
                            else
                                hardwareThread.AllowDispose = true;

                            // Runs for connected and disconnected devices alike. A disconnected
                            // device leaves the serial empty, so the flag set above is set again
                            // here.
                            if (connectedClockSerial.Equals("0"))
                                connectedClockSerial = string.Empty;
                            if (!string.IsNullOrEmpty(connectedClockSerial))
                            {
                                connectedClockSerial = connectedClockSerial.GetNumericChars().ToString();
                                hardwareThread.AllowDispose = false;
                            }
                            else
                                hardwareThread.AllowDispose = true;
                        }
                        catch (Exception ex)
                        {
                            hardwareThread.AllowDispose = true;
                            _logProvider?.Log(string.Format("StopClientHardwareThread GetSerial Error : \r\n {0} - hardwareType : {1}", ex.Message, hardwareType), LogLevel.Error);
                        }
                    }

                    // This variant makes no Hardware.Dispose call after Stop; only Stop is
                    // attempted.
                    if (hardwareThread.AllowDispose)
                    {
                        try
                        {
                            if (hardwareThread.Clock != null)
                            {
                                _logProvider?.Log("** StopClientHardwareThread() **", LogLevel.Information);
                                hardwareThread.Stop();
                                // result is set only here, so a flagged thread without a Clock is
                                // not counted. If it is the only flagged thread, it is not
                                // removed.
                                result = true;
                            }
                        }
                        catch (Exception)
                        {
                            //ignored
                        }
                    }
                }


                // Same removal rule as the shared method: it runs only after a successful Stop and
                // matches on type and AllowDispose alone.
                try
                {
                    //just removing dead clocks only
                    if (hasAnyClock && result && HardwareThreads.Count > 0)
                        HardwareThreads.RemoveAll(n => n.HardwareType == hardwareType && n.AllowDispose);
                }
                catch (Exception ex)
                {
                    _logProvider?.Log(string.Format("StopClientHardwareThread RemoveAll clock Error : \r\n {0} - hardwareType : {1}", ex.Message, hardwareType), LogLevel.Error);
                }
            }
            return result;
        }
        /// <summary>
        /// EClock_E500 variant that probes like the StFaceZ one, including a serial read, and locks
        /// _face120_160_PostSocketEClockLock, the field it shares with the E512 variant.
        /// </summary>
        private bool StopClientHardwareThreadEClockE500(bool onlyForClientMode)
        {
            bool result = false;
            var connectedClockSerial = string.Empty;
            var hasAnyClock = false;

            var hardwareType = HardwareTypes.EClock_E500;

            lock (_face120_160_PostSocketEClockLock)
            {
                foreach (var hardwareThread in HardwareThreads.Where(item => item.IsClientMode == onlyForClientMode && item.HardwareType == hardwareType))
                {
                    connectedClockSerial = string.Empty;
                    hasAnyClock = true;
                    // This cast sits outside the try block, so an InvalidCastException here is not
                    // caught in this method. The lock statement still releases the lock as the
                    // exception propagates.
                    var clock451WayOfPunch = ((BrirariaClocks.EClocks_E500)hardwareThread.Hardware);
                    if (!hardwareThread.AllowDispose)
                    {
                        //Check clock connected first and Start GetSerial
                        try
                        {
                            _logProvider?.Log(string.Format("StopClientHardwareThreadEClockE500 Connected : \r\n {0}", clock451WayOfPunch.Connected), LogLevel.Information);
                            // Unlike the shared method, this variant reads a serial from E500
                            // devices. An E500 that is connected but still returns an empty or "0"
                            // serial after the retry is therefore flagged.
                            if (((BrirariaClocks.EClocks_E500)hardwareThread.Hardware).Connected)
                            {
                                connectedClockSerial = ((BrirariaClocks.EClocks_E500)hardwareThread.Hardware).GetSerial();
                                if (string.IsNullOrEmpty(connectedClockSerial) || connectedClockSerial.Equals("0"))
                                {
                                    Thread.Sleep(1000);
                                    connectedClockSerial = ((BrirariaClocks.EClocks_E500)hardwareThread.Hardware).GetSerial();
                                }
                            }
                            else
                                hardwareThread.AllowDispose = true;

                            if (connectedClockSerial.Equals("0"))
                                connectedClockSerial = string.Empty;
                            if (!string.IsNullOrEmpty(connectedClockSerial))
                            {
                                connectedClockSerial = connectedClockSerial.GetNumericChars().ToString();
                                hardwareThread.AllowDispose = false;
                            }
                            else
                                hardwareThread.AllowDispose = true;
                        }
                        catch (Exception ex)
                        {
                            hardwareThread.AllowDispose = true;
                            _logProvider?.Log(string.Format("StopClientHardwareThreadEClockE500 GetSerial Error : \r\n {0} - hardwareType : {1}", ex.Message, hardwareType), LogLevel.Error);
                        }
                    }

                    if (hardwareThread.AllowDispose)
                    {
                        try
                        {
                            // As in the StFaceZ variant, only Stop is attempted, and only a
                            // completed Stop sets result.
                            if (hardwareThread.Clock != null)
                            {
                                _logProvider?.Log("** StopClientHardwareThreadEClockE500() **", LogLevel.Information);
                                hardwareThread.Stop();
                                result = true;
                            }
                        }
                        catch (Exception)
                        {
                            //ignored
                        }
                    }
                }


                // Removal runs only after at least one successful Stop, matching flagged E500
                // threads in either client mode.
                try
                {
                    //just removing dead clocks only
                    if (hasAnyClock && result && HardwareThreads.Count > 0)
                        HardwareThreads.RemoveAll(n => n.HardwareType == hardwareType && n.AllowDispose);
                }
                catch (Exception ex)
                {
                    _logProvider?.Log(string.Format("StopClientHardwareThreadEClockE500 RemoveAll clock Error : \r\n {0} - hardwareType : {1}", ex.Message, hardwareType), LogLevel.Error);
                }
            }
            return result;
        }
        /// <summary>
        /// EClocks_E512 counterpart of the E500 variant. It has the same flow and locks the same
        /// field, so E500 and E512 teardown never run together.
        /// </summary>
        private bool StopClientHardwareThreadEClockE512(bool onlyForClientMode)
        {
            bool result = false;
            var connectedClockSerial = string.Empty;
            var hasAnyClock = false;

            var hardwareType = HardwareTypes.EClocks_E512;

            lock (_face120_160_PostSocketEClockLock)
            {
                foreach (var hardwareThread in HardwareThreads.Where(item => item.IsClientMode == onlyForClientMode && item.HardwareType == hardwareType))
                {
                    connectedClockSerial = string.Empty;
                    hasAnyClock = true;
                    // As in the E500 variant, this cast is outside the try block, so a failure
                    // here is not caught by the method's own handlers.
                    var clock451WayOfPunch = ((BrirariaClocks.EClocks_E512)hardwareThread.Hardware);
                    if (!hardwareThread.AllowDispose)
                    {
                        //Check clock connected first and Start GetSerial
                        try
                        {
                            _logProvider?.Log(string.Format("StopClientHardwareThread Connected : \r\n {0}", clock451WayOfPunch.Connected), LogLevel.Information);
                            if (((BrirariaClocks.EClocks_E512)hardwareThread.Hardware).Connected)
                            {
                                connectedClockSerial = ((BrirariaClocks.EClocks_E512)hardwareThread.Hardware).GetSerial();
                                if (string.IsNullOrEmpty(connectedClockSerial) || connectedClockSerial.Equals("0"))
                                {
                                    Thread.Sleep(1000);
                                    connectedClockSerial = ((BrirariaClocks.EClocks_E512)hardwareThread.Hardware).GetSerial();
                                }
                            }
                            else
                                hardwareThread.AllowDispose = true;

                            if (connectedClockSerial.Equals("0"))
                                connectedClockSerial = string.Empty;
                            if (!string.IsNullOrEmpty(connectedClockSerial))
                            {
                                connectedClockSerial = connectedClockSerial.GetNumericChars().ToString();
                                hardwareThread.AllowDispose = false;
                            }
                            else
                                hardwareThread.AllowDispose = true;
                        }
                        catch (Exception ex)
                        {
                            hardwareThread.AllowDispose = true;
                            _logProvider?.Log(string.Format("StopClientHardwareThreadEClockE512 GetSerial Error : \r\n {0} - hardwareType : {1}", ex.Message, hardwareType), LogLevel.Error);
                        }
                    }

                    if (hardwareThread.AllowDispose)
                    {
                        try
                        {
                            if (hardwareThread.Clock != null)
                            {
                                _logProvider?.Log("** StopClientHardwareThreadEClockE512() **", LogLevel.Information);
                                hardwareThread.Stop();
                                result = true;
                            }
                        }
                        catch (Exception)
                        {
                            //ignored
                        }
                    }
                }


                try
                {
                    //just removing dead clocks only
                    if (hasAnyClock && result && HardwareThreads.Count > 0)
                        HardwareThreads.RemoveAll(n => n.HardwareType == hardwareType && n.AllowDispose);
                }
                catch (Exception ex)
                {
                    _logProvider?.Log(string.Format("StopClientHardwareThreadEClockE512 RemoveAll clock Error : \r\n {0} - hardwareType : {1}", ex.Message, hardwareType), LogLevel.Error);
                }
            }
            return result;
        }
        /// <summary>
        /// Socket command entry point that parses the payload and awaits DisableHardwareManual.
        /// Being async void, it cannot be awaited, so the caller gets control back at the first
        /// await that does not complete synchronously. A failed parse does nothing.
        /// </summary>
        private async void DisableHardware(string remoteEndPoint, string data)
        {
            HardwareDataRecord hardwareRecord;
            if (HardwareDataRecord.TryPars(data, out hardwareRecord))
            {
                await DisableHardwareManual(hardwareRecord.HardwareId);
            }
        }
        /// <summary>
        /// A hardwareId of 0 flags every thread as disabled; otherwise only threads with a matching
        /// HardwareId are flagged. The capture-stop switch below runs only for the selected threads.
        /// </summary>
        private async Task DisableHardwareManual(int hardwareId)
        {
            // Unlike the date-time commands, the loop never breaks, so every thread with the
            // matching HardwareId is disabled, not only the first.
            var disableAll = hardwareId == 0;
            foreach (var hardwareThread in HardwareThreads)
            {
                var disable = false;
                if (disableAll)
                    disable = true;
                else if (hardwareId == hardwareThread.HardwareId)
                    disable = true;
                if (!disable)
                    continue;
                // Set before the device call, so threads whose type has no case, or whose device
                // is disconnected, still end up disabled.
                hardwareThread.IsDisable = true;

                //Check clock connected first and Start GetSerial
                try
                {
                    // Each case stops capture only on a connected device. Disconnected devices,
                    // and types without a case, are only flagged.
                    switch (hardwareThread.HardwareType)
                    {
                        case HardwareTypes.TheFirstEBioType:
                            if (((EClockRT2000Pro)hardwareThread.Hardware).Connected)
                                ((EClockRT2000Pro)hardwareThread.Hardware).StopCapture();
                            break;
                        // ZKTime is the exception: TurnOnOff is called without first checking the
                        // connection.
                        case HardwareTypes.ZKTime:
                            ((Clock)hardwareThread.Hardware).TurnOnOff();
                            break;
                        case HardwareTypes.StFaceZ:
                            if (((StFaceZ)hardwareThread.Hardware).Connected)
                            {
                                ((StFaceZ)hardwareThread.Hardware).StopCapture();
                            }
                            break;
                        case HardwareTypes.StESeye:
                            if (((StESeye)hardwareThread.Hardware).Connected)
                            {
                                // Because of the await, the remaining threads in the loop wait
                                // until this StESeye stop task completes.
                                await MakeTaskToStopCaptureStESeye(hardwareThread.Hardware);
                            }
                            break;
                        case HardwareTypes.EClock_E500:
                            if (((BrirariaClocks.EClock_E500)hardwareThread.Hardware).Connected)
                                ((BrirariaClocks.EClock_E500)hardwareThread.Hardware).StopCapture();
                            break;
                        case HardwareTypes.EClocks_E512:
                            if (((BrirariaClocks.EClock_E512)hardwareThread.Hardware).Connected)
                                ((BrirariaClocks.EClock_E512)hardwareThread.Hardware).StopCapture();
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // The log names the thread's own HardwareType, and the loop then continues
                    // with the next thread.
                    _logProvider?.Log(string.Format("DisableHardware StopCapture : \r\n {0} - hardwareType : {1}", ex.Message, hardwareThread.HardwareType), LogLevel.Error);
                    // When the stop fails, the thread is still marked disabled.
                    hardwareThread.IsDisable = true;
                }
            }
        }
        #endregion     
    }
}
