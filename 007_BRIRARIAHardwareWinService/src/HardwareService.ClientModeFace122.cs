/*
 * Manages devices that connect to the service in client mode. It loads valid-card sending
 * schedules, flags started client-mode hardware threads as ready, starts any that are not yet
 * running, and turns a newly accepted face-device socket into a connected clock that is registered
 * by its serial number. OnPing fills TerminalItems with terminal ID, serial, IP and ports.
 * AddNewDeviceClientModeFace122 later reads TerminalItems to map a socket's IP and client port to
 * a device ID and port, and falls back to the database when no entry matches. The EOSDB lookups
 * each open their own context, and most of them run under _dbAccessLock.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Data.SqlClient;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using BRIRARIA.Utils;
using BRIRARIA.Hardware.WinService.Facilities.Log;
using BrirariaClocks;
using HardwareTypes = BRIRARIA.DataAccessLayer.Hardware.HardwareTypes;
using TCPIPConnection = BrirariaClocks.TCPIPConnection;

namespace BRIRARIA.Hardware.WinService {
    public partial class HardwareService {
        #region #:=> Private Methods

        /// <summary>
        /// Get Valid Card Sending List
        /// </summary>
        /// <returns></returns>
        private bool GetScheduleValidCardList() {
            // A null context from the factory returns false at once and leaves the existing
            // schedule list as it was.
            var dbContext = EntityContextModel.CreateBrirariaServiceModel(LoadAppConnectionString());
            if (dbContext == null) return false;
            try {
                // Joins schedules to hardware groups on the group ID. Only groups with
                // AutoSetDeviceDateTimeByServer true and IsForHardware false are kept, and each
                // row is projected to its group ID, three sending times and week days.
                var lst =
                    dbContext.SendValidCardSendingSchedules.Join(
                        dbContext.HardwareGroup,
                        sendValidCardSendingSchedules => sendValidCardSendingSchedules.SendingGroupId,
                        hardwareGroup => hardwareGroup.HardwareGroupId,
                        (sendValidCardSendingSchedules, hardwareGroup) =>
                            new {sendValidCardSendingSchedules, hardwareGroup}
                    ).Where(
                        h =>
                            h.sendValidCardSendingSchedules.SendingGroupId == h.hardwareGroup.HardwareGroupId &&
                            (h.hardwareGroup.AutoSetDeviceDateTimeByServer == true &&
                             h.hardwareGroup.IsForHardware == false)
                    ).Select(
                        n =>
                            new {
                                n.sendValidCardSendingSchedules.SendingGroupId,
                                n.sendValidCardSendingSchedules.SendingTime,
                                n.sendValidCardSendingSchedules.SendingTime2,
                                n.sendValidCardSendingSchedules.SendingTime3,
                                n.sendValidCardSendingSchedules.SendingWeekDays
                            }
                    ).ToList();
                // An empty result returns false and leaves the previous list in place. The early
                // return sits inside the try, so the finally block still disposes the context.
                if (lst?.Count == 0) return false;

                // The old list is cleared and then replaced, so the field only ever holds rows
                // from the latest successful query.
                if (_validCardSendingSchedulesList != null) {
                    _validCardSendingSchedulesList.Clear();
                    _validCardSendingSchedulesList = null;
                }

                _validCardSendingSchedulesList = new List<SendValidCardSendingSchedules>();
                lst.ForEach(n =>
                    _validCardSendingSchedulesList.Add(new SendValidCardSendingSchedules {
                        SendingGroupId = n.SendingGroupId,
                        SendingTime = n.SendingTime,
                        SendingTime2 = n.SendingTime2,
                        SendingTime3 = n.SendingTime3,
                        SendingWeekDays = n.SendingWeekDays
                    })
                );
            } catch (Exception ex) {
                // If an exception occurs after the list is rebuilt, the field may be partly
                // filled, and the final return reflects whatever was added.
                _logProvider?.Log($"GetScheduleValidCardList() -> error: {ex.Message}", LogLevel.Error);
            } finally {
                ((System.Data.Objects.ObjectContext) dbContext)?.Dispose();
                // This runs on every exit path, including the early return on an empty result.
                dbContext = null;
            }

            // Returns false when the list is null, because a null count compared with 0 is false.
            // Otherwise it returns true only when at least one schedule was loaded.
            return _validCardSendingSchedulesList?.Count > 0;
        }

        #region @:=> MyRegion

        /// <summary>
        /// Complete Starting Hardware Threads
        /// </summary>
        private bool CompleteStartingHardwareThreadsClientMode() {
            var nItems = 0;
            // Nothing in this method sets this to true, so the second loop always skips ESeyeClock
            // threads.
            var isProgramActivated = false;

            // The query is deferred and runs again at each foreach, so each loop filters
            // HardwareThreads as it stands at that moment.
            IEnumerable<HardwareThread> enumerableReadyToStart = HardwareThreads.Where(i => i.Started && !i.ReadyToStart && i.IsClientMode);

            try {
                // One connection serves all the updates. A failed update is written to that
                // thread's own log, and the loop moves on to the next thread.
                using (var connection = new SqlConnection(_appConnectionString)) {
                    connection.Open();
                    foreach (var hardwareThread in enumerableReadyToStart) {
                        try {
                            using (
                                var command = new SqlCommand("UPDATE Hardware SET ThreadStarted = 1 WHERE HardwareId = @HardwareId", connection)) {
                                command.Parameters.AddWithValue("@HardwareId",hardwareThread.HardwareId);
                                ExecuteNonQueryCommand(command, 5);
                            }
                        } catch (Exception ex) {
                            hardwareThread.LogHardwareThreadInFile($"Error updating hardware thread started: " + ex.Message);
                        }
                    }

                    connection?.Close();
                    connection?.Dispose();
                }

                // Threads are flagged ReadyToStart even when their database update failed in the
                // first loop.
                foreach (var hardwareThread in enumerableReadyToStart) {
                    if (hardwareThread.HardwareType == HardwareTypes.ESeyeClock &&
                            isProgramActivated == false) continue;
                    hardwareThread.ReadyToStart = true;
                    nItems++;
                }

                // The flag is true only when at least one thread was flagged. For example, if only
                // ESeyeClock threads are pending, nItems stays 0 and the flag becomes false.
                _completeStartingHardwareThreadsDone =  nItems > 0;

                return _completeStartingHardwareThreadsDone;
            } catch (Exception) {
            }

            // Reached when an exception, such as a failure to open the connection, is swallowed.
            // In that case _completeStartingHardwareThreadsDone keeps its previous value.
            return false;
        }

        /// <summary>
        /// Start Hardware Threads for Client Mode
        /// </summary>
        private bool StartHardwareThreadsClientMode() {
            var nItems = 0;
            if (HardwareThreads == null || HardwareThreads.Count == 0) return false;
            try {
                // Returns true when the started client-mode count equals the total client-mode
                // count. This includes the case where no thread is in client mode, since 0 == 0.
                if (HardwareThreads.Count > 0 && HardwareThreads.Where(i => i.Started == true && i.IsClientMode).Count() == HardwareThreads.Where(n => n.IsClientMode).ToList().Count) {
                    return true;
                }

                bool exitLoop = false;
                IEnumerable<HardwareThread> enum_hardwareThreads = HardwareThreads.Where(i => i.Started == false && i.IsClientMode);
                // ToList takes a snapshot first, so threads whose Started flag changes during
                // Start do not alter the iteration.
                enum_hardwareThreads.ToList().ForEach(
                    ht => {
                        // After an OutOfMemoryException, the remaining threads are skipped. Any
                        // other exception from Start leaves the lambda and reaches the outer
                        // catch, which returns false even if some threads have already started.
                        if (!exitLoop) {
                            try {
                                ht.Start();
                                nItems++;
                            } catch (OutOfMemoryException ex) {
                                _logProvider?.Log($"StartHardwareThreads Error : \r\n {ht.HardwareName}-{ex.Message}", LogLevel.Error);
                                exitLoop = true;
                            }
                        }
                    }
                );

                // True when at least one thread was started on this call.
                return nItems > 0;

            } catch (Exception) {
            }

            return false;
        }

        #endregion

        #region @:=> AddNewDeviceClientModeFace122

        /// <summary>
        /// Adds a new client mode face device for the connected socket.
        /// </summary>
        /// <param name="socket">The socket.</param>
        /// <returns>true when the connection was handled.</returns>
        private bool AddNewDeviceClientModeFace122(TcpClient socket) {
            const int sleepTime = 2000;

            // ht refers to this service instance. It is used below to refresh the hardware record
            // for the new clock.
            var ht = this;
            var serialNumber = string.Empty;

            try {
                _logProvider?.Log("AddNewDeviceClientModeFace122 : Start", LogLevel.Information);

                var mClient = socket;
                // Every branch below returns, except the _waitForDisableHardware branch. So the
                // loop only repeats while that flag is set, and it re-checks the socket every 2
                // seconds.
                while (_continue && _continueFace122Client) {
                    if (!mClient.Connected || !_continueFace122Client) {
                        _logProvider?.Log($"AddNewDeviceClientModeFace122 : \r\n clientSocket.Connected : {mClient.Connected}", LogLevel.Information);
                        return false;
                    }

                    var ip = string.Empty; int clientPort = 0;
                    try {
                        // Any failure while reading the remote endpoint leaves ip empty and
                        // clientPort at 0.
                        ip = mClient.Client.RemoteEndPoint?.ToString().ToIp() ?? string.Empty;
                    } catch {
                    }

                    try {
                        clientPort = mClient.Client.RemoteEndPoint?.ToString().ToPort() ?? 0;
                    } catch {
                    }

                    _logProvider?.Log($"AddNewDeviceClientModeFace122 -> Ip: {ip}, ClientPort : {clientPort}", LogLevel.Information);

                    // HasAlreadyHardwareThread returns false when a hardware thread already uses
                    // this IP. Such a socket returns true here without any clock being created. An
                    // empty ip makes that helper return true, so processing continues.
                    if (!HasAlreadyHardwareThread(ip)) {
                        _logProvider?.Log($"AddNewDeviceClientModeFace122 : \r\n HasAlreadyHardwareThread = false", LogLevel.Information);
                        return true;
                    }

                    if (_waitForDisableHardware) {
                        Thread.Sleep(2000);
                    } else if  (this.ClientClockLists.Any(n => ((StESeye)n.Clock).IpAddress.Equals(ip))) {
                        _logProvider?.Log($"AddNewDeviceClientModeFace122 : 1", LogLevel.Information);
                        Thread.Sleep(2000); // sleep 2 seconds before check
                        return false;
                    } else {
                        // The device ID comes from the TerminalItems entry that OnPing recorded
                        // for this IP and client port. When no entry matches, the ID is 0 and the
                        // database lookup by IP is used instead.
                        int deviceId =
                            this.TerminalItems.Where(n => n.IpAddress.Equals(ip) && n.ClientPort == clientPort).FirstOrDefault()?.TerminalId ?? 0;

                        if(deviceId == 0)
                            deviceId   = GetDeviceIdByIp(ip);

                        // The port is only taken from TerminalItems; it becomes 0 when no entry
                        // matches both the IP and the device ID.
                        var nport   = this.TerminalItems.Where(n => n.IpAddress.Equals(ip) && n.TerminalId == deviceId).FirstOrDefault()?.Port ?? 0;

                        var clock = CreateClientClock(HardwareTypes.ESeyeClockNew, mClient.Client, hardwareId: deviceId, port: nport);
                        if (clock != null) {
                            var tempClock = (StESeye)clock;

                            // Makes up to three connection attempts. A clock that is already
                            // connected passes through all three iterations without any call.
                            // After an exception the method waits 500 ms and tries again.
                            for (var i = 0; i < 3; i++) {
                                try {
                                    if (tempClock != null && !tempClock.Connected) {
                                        tempClock.Connect();

                                        _logProvider?.Log($"AddNewDeviceClientModeFace122 : 2", LogLevel.Information);
                                        break;
                                    }
                                } catch (Exception xe) {
                                    var errMessage = xe.Message;

                                    _logProvider?.Log(
                                        $"AddNewDeviceClientModeFace122 -> error : {errMessage}, " +
                                        $"{string.Format("clock.DeviceId : {0}, IP : {1}, clock.Port : {2}", tempClock.DeviceId, ((TCPIPConnection)tempClock.Connection).IP, tempClock.NetPort)}",
                                        LogLevel.Information);

                                    // Only this exact error text causes a Disconnect before the
                                    // next attempt.
                                    if (errMessage.Equals("Could not Connect to Device")) {
                                        tempClock.Disconnect();
                                    }

                                    Thread.Sleep(500);
                                    continue;
                                }
                            }

                            try {
                                if (tempClock.Connected) {
                                    // Makes up to three serial reads while connected, waiting 500
                                    // ms after each read that fails or returns an empty serial.
                                    // Exceptions from GetSerial are swallowed inside the loop.
                                    for (var i = 0; i < 3; i++) {
                                        try {
                                            serialNumber = tempClock.GetSerial();
                                            _logProvider?.Log($"AddNewDeviceClientModeFace122 : serialNumber {serialNumber}", LogLevel.Information);
                                            if (!string.IsNullOrEmpty(serialNumber)) {
                                                break;
                                            }
                                        } catch {
                                        }
                                        Thread.Sleep(500);
                                    }
                                }
                            } catch (Exception xe) {
                                serialNumber = string.Empty;
                                _logProvider?.Log($"AddNewDeviceClientModeFace122 : error B {xe}", LogLevel.Information);
                                // Disposed-object errors, and any error raised once
                                // _continueFace122Client is cleared, are only logged at
                                // Information level.
                                if (_continueFace122Client && !xe.Message.Contains("Cannot access a disposed object."))
                                    _logProvider?.Log($"WorkerClientListenerThreadMethod Error1 : \r\n {xe.Message}", LogLevel.Error);
                            }

                            _logProvider?.Log($"AddNewDeviceClientModeFace122 : 3 - Serial : {serialNumber ?? "-"}", LogLevel.Information);

                            // An empty serial, or the serial "0", means the clock is neither
                            // refreshed nor added to the list.
                            if (!string.IsNullOrEmpty(serialNumber) && !serialNumber.Equals("0")) {
                                _logProvider?.Log($"AddNewDeviceClientModeFace122 : 4 - Serial : {serialNumber}", LogLevel.Information);

                                // The clock joins the client list only when the hardware refresh
                                // for this serial reports success.
                                if (ht.RefreshHardwaresForClientModeDevice(tempClock, serialNumber,
                                    string.Empty, string.Empty, true)) {
                                    _logProvider?.Log($"AddNewDeviceClientModeFace122 : 5 - Serial : {serialNumber}", LogLevel.Information);
                                    AddClockToList(tempClock);
                                }
                            }

                        }

                        // Runs whether or not a clock was created or registered. It is followed by
                        // a cleanup of the ESeyeClockNew client list and a pause before returning.
                        StopClientHardwareThread(true, HardwareTypes.ESeyeClockNew);

                        // Remove the death clock from client mode hardware list
                        RemoveDeathClockFromList(false, HardwareTypes.ESeyeClockNew);

                        Thread.Sleep(sleepTime);

                        _logProvider?.Log($"AddNewDeviceClientModeFace122 : 6 - Serial : {serialNumber}", LogLevel.Information);

                        // Returns true even when no serial was read and nothing was registered.
                        return true;
                    }
                }
            } catch (Exception ex) {
                // Errors are logged only while client handling is still enabled, so exceptions
                // raised during shutdown are silent.
                if (_continueFace122Client) {
                    _logProvider?.Log($"WorkerClientListenerThreadMethod Error2 : \r\n {ex}", LogLevel.Error);
                }
            }
            return false;
        }

        #endregion
        /// <summary>
        /// Get Device Id By Ip
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        private int GetDeviceIdByIp(string ip) {
            // _dbAccessLock serializes these database lookups. Each call opens and disposes its
            // own EOSDB context.
            lock (_dbAccessLock) {
                using (var dc = new EOSDB(_appConnectionString, logCommand: false))
                    return dc.GetDeviceIdByIp(deviceIp: ip);
            }
        }

        /// <summary>
        /// Get Eseye Valid Keys
        /// </summary>
        private List<EClockWebSocketHelper.WebSocketLoader.EClockDevice> GetEClockHardwareValidSerial() {
            lock (_dbAccessLock) {
                try {
                    using (var dc = new EOSDB(_appConnectionString, logCommand: false) {
                        ServiceId = CommonService.ServiceId
                    }) {
                        // In unlimited mode the serial list is passed only when it has entries,
                        // otherwise null is passed. In any other mode the list is passed as it is.
                        List<string> aList = ApplicationLock.HasStFace_120_160_Unlimited
                            ? ApplicationLock.StFace_120_160_ValidSerials?.Count > 0
                                ? ApplicationLock.StFace_120_160_ValidSerials
                                : null
                            : ApplicationLock.StFace_120_160_ValidSerials;
                        List<EOSDB.EClockDevice> opt = dc.GetEClockValidSerial(nHardserial: aList);
                        // Database rows are mapped to the web-socket device type. The method
                        // returns null when no rows come back or when any exception is thrown.
                        if (opt != null && opt.Any())
                            return opt
                                .Select(serial => new EClockWebSocketHelper.WebSocketLoader.EClockDevice {
                                    DeviceSerial = serial.DeviceSerial, ServiceId = serial.ServiceId
                                })
                                .ToList();
                    }
                } catch (Exception) {
                    //ignore
                }

                return null;
            }
        }

        /// <summary>
        /// Get ESeye Hardware Type By Serial
        /// </summary>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        private HardwareTypes GetDeviceHardwareTypeBySerial(string serialNumber) {
            // Follows the same pattern as the IP lookup: the call runs under the lock with a
            // short-lived context.
            lock (_dbAccessLock) {
                using (var dc = new EOSDB(_appConnectionString, logCommand: false))
                    return dc.GetDeviceHardwareTypeBySerial(serialNumber: serialNumber);
            }
        }
        /// <summary>
        /// Get Device Port By Ip
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        private int GetDevicePortByIp(string ip) {
            lock (_dbAccessLock) {
                using (var dc = new EOSDB(_appConnectionString, logCommand: false))
                    return dc.GetDevicePortByIp(deviceIp: ip);
            }
        }

        /// <summary>
        /// Is Hardware ClientMode And Active
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        private bool IsHardwareClientModeAndActive(string ip) {
            // An empty IP returns true without any database query.
            if (string.IsNullOrEmpty(ip)) return true;

            using (var dc = new EOSDB(_appConnectionString, logCommand: false))
                return dc.IsClientRequesterAndActive(ip);
        }

        /// <summary>
        /// Returns false when a hardware thread's trimmed connection IP equals ip, and true
        /// otherwise. It also returns true for an empty ip, so callers read false as "already
        /// present".
        /// </summary>
        private bool HasAlreadyHardwareThread(string ip) {
            if (string.IsNullOrEmpty(ip)) return true;

            // The check assumes every thread's clock uses a TCPIPConnection. Only the stored IP is
            // trimmed, so ip must already be free of surrounding spaces to match.
            if (HardwareThreads.Any(n => ((TCPIPConnection)n.Clock.Connection).IP.Trim().Equals(ip))) return false;

            return true;
        }
        /// <summary>
        /// Is Hardware ClientMode And Active
        /// </summary>
        /// <param name="hardwareSerial"></param>
        /// <param name="hardwareCode"></param>
        /// <returns></returns>
        private bool IsHardwareClientModeAndActive(string hardwareSerial, int hardwareCode) {
            // An empty serial or a negative code gives false. A code of 0 still reaches the
            // database.
            if (string.IsNullOrEmpty(hardwareSerial) || hardwareCode < 0) return false;

            using (var dc = new EOSDB(_appConnectionString, logCommand: false))
                return dc.IsClientRequesterAndActive(hardwareSerial, hardwareCode);
        }

        /// <summary>
        /// Get Terminal Port
        /// </summary>
        /// <param name="hardwareSerial"></param>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        private int GetTerminalPort(string hardwareSerial, int deviceId) {
            // An empty serial or a device ID of 0 or less yields port 0 without a query.
            if (string.IsNullOrEmpty(hardwareSerial) || deviceId <= 0) return 0;

            using (var dc = new EOSDB(_appConnectionString, logCommand: false))
                return dc.GetTerminalPort(hardwareSerial, deviceId);
        }

        #endregion

        #region #:=> @ Client Mode


        /// <summary>
        /// On Ping
        /// </summary>
        /// <param name="terminalType"></param>
        /// <param name="terminalID"></param>
        /// <param name="serialNumber"></param>
        /// <param name="transactionID"></param>
        /// <param name="ClientIp"> </param>
        /// <param name="clientPort"> </param>
        public void OnPing(string terminalType, int terminalID, string serialNumber, int transactionID, string ClientIp, int clientPort) {
            // The serial is normalized through Common.GetNumericChars and trimmed. That normalized
            // form is what gets stored and compared in TerminalItems.
            string mySerialNumber = Common.GetNumericChars(serialNumber).ToString().Trim();
            // Entries are deduplicated by terminal ID plus serial. A known pair that pings again
            // from a new IP or client port keeps its original entry.
            if (!this.TerminalItems.Any(n => n.TerminalId == terminalID && n.SerialNumber == mySerialNumber)) {
                // The port comes from the database, and is 0 when the serial is empty or the
                // terminal ID is 0 or less.
                var hardwarePort = GetTerminalPort(mySerialNumber, terminalID);

                this.TerminalItems.Add(new TerminalItems {
                    IpAddress = ClientIp.Trim(), SerialNumber = mySerialNumber, TerminalId = terminalID, Port = hardwarePort, ClientPort = clientPort
                });

                _logProvider?.Log(
                    $"OnTimeLog : \r\n Timer Activated : {_timer.Enabled} - serial : {mySerialNumber} - Ip : {ClientIp.Trim()} - TerminalItems Count : {this.TerminalItems?.Count ?? 0}",
                    LogLevel.Information);
            }

            // Runs on every ping, so the timer stays enabled whenever at least one terminal is
            // recorded.
            _timer.Enabled = this.TerminalItems.Count > 0;
        }

        /// <summary>
        /// Gets or sets the crec client mode.
        /// </summary>
        /// <value>The crec client mode face.</value>
        private List<ClockRecordStruct> CrecClientModeFace {
            get {
                // The lock guards only reading the list reference, not later changes to the list's
                // contents.
                lock (Common._lastCRecordLock) {
                    return _crecFaceClientMode;
                }
            }
            set {
                // Swapping the reference under the same lock keeps the getter from seeing a
                // half-assigned value.
                lock (Common._lastCRecordLock) {
                    _crecFaceClientMode = value;
                }
            }
        }

        #endregion
    }
}
