/*
 * Keeps the service's client-mode time clocks connected and registered, reads buffered punch
 * records from SQL Server, and decides from tick counts when timed work is due. The background
 * loop in WorkerClientModeClockCreatorThread does the main work. Every pass it walks
 * ClientModeDeviceIPList and skips each IP whose StFaceZ still answers. For the others it builds a
 * fresh StFaceZ through the IP-based factory, connects it and registers it through
 * RefreshHardwaresForClientModeDevice, then prunes dead entries before sleeping. Web-socket EClock
 * devices go through CreateClockAndPrepareThread instead, and the Remove* methods mark failed
 * entries IsDeath, dispose them and drop them from the shared lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using BRIRARIA.Hardware.WinService.Facilities.Log;
using BRIRARIA.Utils;
using BrirariaClocks;
using Ionic.Zip;
using Microsoft.Win32;
using System.ServiceProcess;
using ClockRecord = BrirariaClocks.ClockRecord;
using Device = BrirariaClocks.Device;
using FaceFingerDevice = BrirariaClocks.FaceFingerDevice;
using BRIRARIA.Hardware.WinService.Properties;
using EClockDumpingTemp = BRIRARIA.DataAccessLayer.Hardware.EClockDumpingTemp;
using TCPIPConnection = BrirariaClocks.TCPIPConnection;

namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareService
    {
        #region ClockRecord
        /// <summary>
        /// Returns null, not an empty list, in two cases: when the serial already belongs to an
        /// entry in hardwareThread.CrecClientModeFace, and when ExecuteReader gives no reader.
        /// Otherwise it returns at most 50 rows for the serial, oldest DateTime first. After an
        /// exception it logs and returns whatever rows were read before the failure, which may be
        /// none.
        /// </summary>
        private List<EClockDumpingTemp> GetEClockDumpingRecords(HardwareThread hardwareThread, string hardwareSerial)
        {
            var records = new List<EClockDumpingTemp>();
            try
            {
                // Both sides are trimmed before comparing, so "123 " matches "123". A null
                // hardwareSerial makes Trim throw, which the catch turns into an empty list.
                if (hardwareThread.CrecClientModeFace != null && hardwareThread.CrecClientModeFace.Count > 0
                    && hardwareThread.CrecClientModeFace.Any(n => n != null && n.HardwareSerial != null && n.HardwareSerial.Trim().Equals(hardwareSerial.Trim())))
                    return null;
                using (var conn = new SqlConnection(_appConnectionString))
                {
                    conn.Open();
                    // TOP 50 with ORDER BY DateTime means each call reads the next oldest batch,
                    // so a large backlog is drained fifty rows per call.
                    var command = @"SELECT TOP 50 Id, RecordId, HardwareSerial, DateTime, Event, IoType, VerifyMode, RecordImage, DumpingRangeFlag 
                                         FROM EClockDumpingTemp WHERE HardwareSerial = @HardwareSerial ORDER BY DateTime";
                    using (var cmd = new SqlCommand(command, conn))
                    {
                        // The timeout is in seconds, so a slow query may block this call for up to
                        // five minutes.
                        cmd.CommandTimeout = 300;
                        // The table is filtered on the value that Common.GetNumericChars returns
                        // for the trimmed serial, not on the raw serial used in the face-mode
                        // check above.
                        cmd.Parameters.AddWithValue("@HardwareSerial", BRIRARIA.Utils.Common.GetNumericChars(hardwareSerial.Trim()));
                        using (var dataReader = ExecuteReader(cmd))
                        {
                            if (dataReader == null)
                                return null;
                            while (dataReader.Read())
                            {
                                // Event, IoType and VerifyMode read as 0 and RecordImage as null
                                // when the column is DBNull. The other columns are read without a
                                // null check, so a DBNull there throws and ends the read at that
                                // row. Every loaded record starts with Deliverd false.
                                records.Add(new EClockDumpingTemp()
                                {
                                    Id = dataReader.GetInt64(dataReader.GetOrdinal("Id")),
                                    RecordId = dataReader.GetInt64(dataReader.GetOrdinal("RecordId")),
                                    HardwareSerial = dataReader.GetString(dataReader.GetOrdinal("HardwareSerial")),
                                    DateTime = dataReader.GetDateTime(dataReader.GetOrdinal("DateTime")),
                                    Event = dataReader.IsDBNull(dataReader.GetOrdinal("Event")) ? 0 : dataReader.GetInt32(dataReader.GetOrdinal("Event")),
                                    IoType = dataReader.IsDBNull(dataReader.GetOrdinal("IoType")) ? 0 : dataReader.GetInt32(dataReader.GetOrdinal("IoType")),
                                    VerifyMode = dataReader.IsDBNull(dataReader.GetOrdinal("VerifyMode")) ? 0 : dataReader.GetInt32(dataReader.GetOrdinal("VerifyMode")),
                                    RecordImage = dataReader.IsDBNull(dataReader.GetOrdinal("RecordImage")) ? null : (byte[])dataReader["RecordImage"],
                                    DumpingRangeFlag = dataReader.GetBoolean(dataReader.GetOrdinal("DumpingRangeFlag")),
                                    Deliverd = false
                                });
                            }
                        }
                    }
                    conn?.Close();
                }
            }
            catch (Exception ex)
            {
                if (_logProvider != null)
                    _logProvider.Log("GetEClockDumpingRecords()-> error :  " + ex.Message + "\r\n");
            }
            return records;
        }

        private int? GetIDumpingItems(int v)
        {
            try
            {
            }
            catch (Exception)
            {
            }
            return 0;
        }
        #endregion

        /// <summary>
        /// Builds an E500 or E512 clock for a device that connected over a web socket and registers
        /// it. The address comes from the session, port and deviceId are looked up by IP, and the
        /// hardware type is looked up by serial. The method returns true on every path, so the
        /// result does not show whether registration happened.
        /// </summary>
        private bool CreateClockAndPrepareThread(object hs, string serialNumber, KeyValuePair<EClockWebSocketHelper.WebSocketLoader.DeviceItems, SuperWebSocket.WebSocketSession> device)
        {
            // The session is cast to the SuperSocket AppSession type only to read RemoteEndPoint,
            // which supplies the IP used for both lookups below.
            string ip = ((SuperSocket.SocketBase.AppSession<SuperWebSocket.WebSocketSession, SuperWebSocket.Protocol.IWebSocketFragment>)device.Value).RemoteEndPoint.Address.ToString();
            int port = GetDevicePortByIp(ip);
            int deviceId = GetDeviceIdByIp(ip);
            var hardwareType = GetDeviceHardwareTypeBySerial(serialNumber);

            EClock clock = null;
            // Any hardware type other than EClock500 or EClock512 leaves clock null, so nothing is
            // registered.
            if (hardwareType == HardwareTypes.EClock500)
                clock = CreateClientClock_EClock500(ip, port, deviceId);
            else if (hardwareType == HardwareTypes.EClock512)
                clock = CreateClientClock_EClock512(ip, port, deviceId);

            if (clock != null)
            {
                // A serial of "0" is treated like an empty one and skips registration.
                if (!string.IsNullOrEmpty(serialNumber) && !serialNumber.Equals("0"))
                {
                    if (((HardwareService)hs).RefreshHardwaresForClientModeDevice(clock, serialNumber, device.Key.Model, device.Key.FirmwareVersion, true))
                    {
                        // The clock is added only after RefreshHardwaresForClientModeDevice
                        // succeeds. The hardware threads are started after that, and completion
                        // runs only when starting them reported true.
                        AddClockToListEClock(clock, serialNumber);
                        var ret = StartHardwareThreadsClientMode();
                        if (ret) CompleteStartingHardwareThreadsClientMode();

                        _forceClockSocket = false;

                        // The valid-serial set handed to the web-socket loader is rebuilt after
                        // each successful registration.
                        EClockWebSocketHelper.WebSocketLoader.EClockValidSerial = GetEClockHardwareValidSerial();

                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs while _continue is true. A pass visits every configured IP, leaves alone a clock
        /// that is connected and returns a real date and time, and otherwise creates, connects and
        /// registers a new StFaceZ. Each pass ends with StopClientHardwareThreadStFaceZ(true), then
        /// pruning, then a sleep of 10 s plus any penalty.
        /// </summary>
        private void WorkerClientModeClockCreatorThread(object hs)
        {
            var port = 0;
            // Extra delay added to the 10 s sleep. It becomes ReadDateTimePeriod after a connect
            // exception or a failed registration and returns to 0 after a successful registration,
            // so a failing device slows the loop to 10000 + ReadDateTimePeriod ms.
            var readDateTimeExceptionTickCount = 0;

            try
            {
                _continueClientModeFaceZ = true;
                while (_continue)
                {
                    try
                    {
                        // With no devices configured the loop polls every 3 s and skips the stop,
                        // prune and long sleep.
                        if (ClientModeDeviceIPList.Count == 0)
                        {
                            Thread.Sleep(3000);
                            continue;
                        }

                        foreach (var item in ClientModeDeviceIPList)
                        {
                            // Every entry in ClientStFaceZClockList is cast to StFaceZ, so each
                            // entry must hold one. Matching is by trimmed IP.
                            var clockList = ClientStFaceZClockList.FirstOrDefault(hasIP => ((StFaceZ)hasIP.Clock).IpAddress.Trim().Equals(item.IP.Trim()));
                            _logProvider?.Log($"1->ClientStFaceZClockList count : {ClientStFaceZClockList.Count}, clockList.Clock is null : {clockList.Clock == null}");

                            if (clockList.Clock != null)
                            {
                                try
                                {
                                    _logProvider?.Log($"2->WorkerClientModeClockCreatorThread()-> Connected : {((StFaceZ)clockList.Clock).Connected}", LogLevel.Information);
                                    if (((StFaceZ)clockList.Clock).Connected)
                                    {
                                        var dT = ((StFaceZ)clockList.Clock).GetDateTime();
                                        // A connected clock that returns any value other than
                                        // DateTime.MinValue counts as alive and its IP is skipped.
                                        // A disconnected clock, a MinValue answer or an exception
                                        // falls through to recreating the clock.
                                        if (dT != DateTime.MinValue)
                                            continue;
                                    }
                                }
                                catch (Exception ex1)
                                {
                                    _logProvider?.Log($"3->WorkerClientModeClockCreatorThread GetDateTime Error : \r\n {ex1.Message}", LogLevel.Error);

                                }
                            }

                            // A stored Port above 0 is reused. Otherwise the port is looked up by
                            // serial and saved on item, so the next pass takes the first branch.
                            // Example: Port 0 with a lookup result of 4370 stores 4370 on item.
                            var dbItem = ClientModeDeviceIPList.FirstOrDefault(p => p.DeviceSerial.Trim().Equals(item.DeviceSerial.Trim()));
                            if (dbItem != null && dbItem.Port > 0)
                            {
                                port = dbItem.Port;
                                _logProvider?.Log($"4->WorkerClientModeClockCreatorThread()-> port1 : {port}", LogLevel.Information);
                            }
                            else
                            {
                                port = GetHardwarePortBySerial(item.DeviceSerial);
                                item.Port = port;
                                _logProvider?.Log($"5->WorkerClientModeClockCreatorThread()-> item.DeviceSerial: {item.DeviceSerial},  port : {item.Port}", LogLevel.Information);
                            }

                            _logProvider?.Log($"6-> IP:{item.IP.Trim()},Port:{port}", LogLevel.Information);

                            // This overload returns null for an IP shorter than 8 characters, and
                            // then the rest of this iteration is skipped.
                            var clock = CreateClientClock(item.IP.Trim(), port);

                            _logProvider?.Log($"7-> clock != null : {clock != null}", LogLevel.Information);
                            if (clock != null)
                            {

                                _logProvider?.Log($"8->", LogLevel.Information);
                                // Makes up to three attempts, and the loop ends at the first
                                // Connect that does not throw. A clock that is already connected
                                // goes through all three iterations without doing anything.
                                for (var i = 0; i < 3; i++)
                                {
                                    try
                                    {
                                        _logProvider?.Log($"WorkerClientModeClockCreatorThread before connect -> clock.Connected : {clock?.Connected}, clock.Ip : {clock.IpAddress}, clock.Port:{clock.NetPort}, clock.Connection :{clock.Connection?.ToString()}, deviceId : {_deviceId}",
                                            LogLevel.Information);
                                        if (clock != null && !clock.Connected)
                                        {
                                            clock.Connect();
                                            _logProvider?.Log($"WorkerClientModeClockCreatorThread -> clock.Connected , after connect : {clock?.Connected}", LogLevel.Information);
                                            break;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        _logProvider?.Log("WorkerClientModeClockCreatorThread Error1 : \r\n " + ex.Message + "- \r\n Inner : " + ex.InnerException?.Message, LogLevel.Error);
                                        readDateTimeExceptionTickCount = ReadDateTimePeriod;
                                    }
                                }

                                // Registration is attempted even if all three connect attempts
                                // threw. The outcome then rests entirely on
                                // RefreshHardwaresForClientModeDevice.
                                if (!string.IsNullOrEmpty(item.DeviceSerial))
                                {
                                    _logProvider?.Log("RefreshHardwaresForClientModeDevice started -> serialNumber: " + item.DeviceSerial, LogLevel.Information);

                                    if (((HardwareService)hs).RefreshHardwaresForClientModeDevice(clock, item.DeviceSerial, String.Empty, String.Empty, false))
                                    {
                                        // AddStFaceZToList first removes dead or disconnected
                                        // entries with the same IP, so this clock can take their
                                        // place.
                                        AddStFaceZToList(clock);
                                        var ret = StartHardwareThreadsClientMode();
                                        if (ret) CompleteStartingHardwareThreadsClientMode();
                                        _logProvider?.Log($"AddStFaceZToList thread created successfully: \r\n Port : {port}- ClientStFaceZClockList count: {ClientStFaceZClockList?.Count} ", LogLevel.Information);
                                        readDateTimeExceptionTickCount = 0;
                                    }
                                    else
                                    {
                                        // A clock that fails registration is disposed here,
                                        // because no list holds it. Errors from Dispose are
                                        // ignored.
                                        try
                                        {
                                            clock.Dispose();
                                            readDateTimeExceptionTickCount = ReadDateTimePeriod;
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }

                        // Stopping runs after every non-empty pass and before pruning, so the
                        // prune below sees clocks whose threads have already been told to stop.
                        StopClientHardwareThreadStFaceZ(true);

                        // With removeALL false, only clocks that are disconnected, throw, or
                        // return an empty serial are removed.
                        RemoveDeathClockFromListStFaceZ(false);

                        Thread.Sleep(10000 + readDateTimeExceptionTickCount);
                    }
                    catch (Exception ex)
                    {
                        // Only the first error is logged, because _continueClientModeFaceZ is
                        // cleared after it. The while loop still continues as long as _continue is
                        // true.
                        if (_continueClientModeFaceZ)
                            _logProvider?.Log($"WorkerClientListenerThreadMethod Error2 : \r\n {ex}", LogLevel.Error);
                        _continueClientModeFaceZ = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception reaching this catch ends the thread for good and clears the
                // client-mode flag.
                _continueClientModeFaceZ = false;
                var mes = ex.Message;
                _logProvider?.Log($"WorkerClientListenerThreadMethod Error3 : \r\n {mes}", LogLevel.Error);

            }
        }

        /// <summary>
        /// Thread entry point that only runs StartForClockToolsCommunicationServer; the hs argument
        /// is not used.
        /// </summary>
        private void WorkerForClockToolsCommunicationThread(object hs)
        {

            StartForClockToolsCommunicationServer();

        }

        /// <summary>
        /// Truncates a DateTime to the precision given by formatTime. It formats the value as
        /// "yyyy-MM-dd " plus formatTime and parses the text back. With the default, 10:15:30.750
        /// becomes 10:15:30, and with "HH:mm" it becomes 10:15:00. If formatting or parsing throws,
        /// the input is returned unchanged.
        /// </summary>
        private DateTime FormatDateTime(DateTime datetime, string formatTime = "HH:mm:ss")
        {
            // The calling thread's culture is switched to invariant and left that way, so
            // Convert.ToDateTime parses the invariant text. Any code that runs later on the same
            // thread also sees the invariant culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture; ;
            try
            {
                var temp = datetime.ToString("yyyy-MM-dd " + formatTime, CultureInfo.InvariantCulture);
                return Convert.ToDateTime(temp);
            }
            catch
            {
            }
            return datetime;
        }

        /// <summary>
        /// Adds with an empty serial and no duplicate check, so the same device can appear more
        /// than once.
        /// </summary>
        private void AddClockToList(Device clock)
        {
            if (clock == null)
                return;
            var myClock = new ClockList
            {
                Clock = clock,
                IsDeath = false,
                HardWareSerial = string.Empty,
            };
            _clientClockList.Add(myClock);
        }

        /// <summary>
        /// Adds the clock only if no entry already has this serial. When one does, the new clock is
        /// neither added nor disposed here.
        /// </summary>
        private void AddClockToListEClock(Device clock, string hardwareSerial)
        {
            if (clock == null)
                return;
            var myClock = new ClockList
            {
                Clock = clock,
                IsDeath = false,
                HardWareSerial = hardwareSerial,
            };
            if (!_clientClockList.Any(n => n.HardWareSerial == hardwareSerial))
                _clientClockList.Add(myClock);
        }

        /// <summary>
        /// Replaces stale entries for one IP. Every entry's Connection must be a TCPIPConnection
        /// for the casts to succeed.
        /// </summary>
        private void AddStFaceZToList(StFaceZ clock)
        {
            if (clock == null)
                return;
            var myClock = new ClockList
            {
                Clock = clock,
                IsDeath = false,
                HardWareSerial = string.Empty,
            };
            // Dead or disconnected entries with the same IP are removed here, so the Add check
            // below can then add the new clock.
            ClientStFaceZClockList.RemoveAll(n => ((TCPIPConnection)(n.Clock.Connection)).IP == ((TCPIPConnection)(((StFaceZ)myClock.Clock).Connection)).IP
                                                   && (n.IsDeath || (!n.IsDeath && !((TCPIPConnection)n.Clock.Connection).Connected)));

            // If a live, connected entry for the IP is still present, the new clock is not added
            // and is not disposed here.
            if (!ClientStFaceZClockList.Any(n => ((TCPIPConnection)(n.Clock.Connection)).IP == ((TCPIPConnection)(((StFaceZ)myClock.Clock).Connection)).IP))
                ClientStFaceZClockList.Add(myClock);
        }

        /// <summary>
        /// Marks entries dead and disposes them when they give no serial: disconnected, an empty
        /// serial, or an exception. With removeALL true every entry is marked dead. Dead entries
        /// are then removed in a single RemoveAll.
        /// </summary>
        private void RemoveDeathClockFromListStFaceZ(bool removeALL)
        {
            // serial is reset after every entry, so a serial from the previous entry never keeps a
            // disconnected clock alive.
            var serial = string.Empty;
            var currentIp = string.Empty;
            // The count is read once. That holds because the loop only replaces entries by index
            // and removes nothing until it has finished.
            var count = ClientStFaceZClockList?.Count ?? 0;
            if (count == 0)
                return;
            for (var i = 0; i < count; i++)
            {
                try
                {
                    if (!removeALL)
                    {
                        if (((StFaceZ)ClientStFaceZClockList[i].Clock).Connected)
                            serial = ((StFaceZ)ClientStFaceZClockList[i].Clock).GetSerial();
                        // The serial counts as live only when GetNumericChars turns it into a
                        // non-empty string.
                        if (!string.IsNullOrEmpty(serial))
                            serial = BRIRARIA.Utils.Common.GetNumericChars(serial).ToString();
                    }
                }
                catch (Exception ex)
                {
                    serial = string.Empty;
                    if (_logProvider != null)
                        _logProvider.Log(
                            $"RemoveDeathClockFromList , GetSerial Error : \r\n {ex.Message}",
                            LogLevel.Error);
                }
                if (string.IsNullOrEmpty(serial))
                {
                    try
                    {
                        var cl = ClientStFaceZClockList[i];
                        cl.IsDeath = true;
                        // currentIp is overwritten by each dead entry, so it ends up holding only
                        // the last dead entry's IP. Example: if two entries die, only the second
                        // one's IP is removed from ClientModeDeviceIPList.
                        currentIp = ((StFaceZ)cl.Clock).IpAddress.Trim();
                        // Writing cl back at index i keeps IsDeath in the list whether ClockList
                        // is a struct or a class.
                        ClientStFaceZClockList[i] = cl;
                        ((StFaceZ)cl.Clock)?.Dispose();
                    }
                    catch (Exception ex)
                    {
                        if (_logProvider != null)
                            _logProvider.Log(
                                $"RemoveDeathClockFromList , Dispose clock Error : \r\n {ex.Message}",
                                LogLevel.Error);
                    }
                }
                serial = string.Empty;
            }
            try
            {
                if (ClientStFaceZClockList?.Count > 0)
                    ClientStFaceZClockList.RemoveAll(n => n.IsDeath);
                // Removing the IP from the device list stops the creator loop from trying that
                // address again.
                if (ClientModeDeviceIPList.Count > 0 && !string.IsNullOrEmpty(currentIp))
                    ClientModeDeviceIPList.RemoveAll(n => n.IP.Trim().Equals(currentIp));
            }
            catch(Exception ex)
            {
                if (_logProvider != null)
                    _logProvider.Log(
                        $"RemoveDeathClockFromList , RemoveAll Error : \r\n {ex.Message}",
                        LogLevel.Error);
            }

        }

        /// <summary>
        /// Same body as RemoveDeathClockFromListStFaceZ: it works on ClientStFaceZClockList with
        /// StFaceZ casts and the same last-IP removal from ClientModeDeviceIPList.
        /// </summary>
        private void RemoveDeathClockFromListE500(bool removeALL)
        {
            var serial = string.Empty;
            var currentIp = string.Empty;
            var count = ClientStFaceZClockList?.Count ?? 0;
            if (count == 0)
                return;
            for (var i = 0; i < count; i++)
            {
                try
                {
                    if (!removeALL)
                    {
                        if (((StFaceZ)ClientStFaceZClockList[i].Clock).Connected)
                            serial = ((StFaceZ)ClientStFaceZClockList[i].Clock).GetSerial();
                        if (!string.IsNullOrEmpty(serial))
                            serial = BRIRARIA.Utils.Common.GetNumericChars(serial).ToString();
                    }
                }
                catch (Exception ex)
                {
                    serial = string.Empty;
                    if (_logProvider != null)
                        _logProvider.Log(
                            $"RemoveDeathClockFromList , GetSerial Error : \r\n {ex.Message}",
                            LogLevel.Error);
                }
                if (string.IsNullOrEmpty(serial))
                {
                    try
                    {
                        var cl = ClientStFaceZClockList[i];
                        cl.IsDeath = true;
                        currentIp = ((StFaceZ)cl.Clock).IpAddress.Trim();
                        ClientStFaceZClockList[i] = cl;
                        ((StFaceZ)cl.Clock)?.Dispose();
                    }
                    catch (Exception ex)
                    {
                        if (_logProvider != null)
                            _logProvider.Log(
                                $"RemoveDeathClockFromList , Dispose clock Error : \r\n {ex.Message}",
                                LogLevel.Error);
                    }
                }
                serial = string.Empty;
            }
            try
            {
                if (ClientStFaceZClockList?.Count > 0)
                    ClientStFaceZClockList.RemoveAll(n => n.IsDeath);
                if (ClientModeDeviceIPList.Count > 0 && !string.IsNullOrEmpty(currentIp))
                    ClientModeDeviceIPList.RemoveAll(n => n.IP.Trim().Equals(currentIp));
            }
            catch (Exception ex)
            {
                if (_logProvider != null)
                    _logProvider.Log(
                        $"RemoveDeathClockFromList , RemoveAll Error : \r\n {ex.Message}",
                        LogLevel.Error);
            }

        }

        /// <summary>
        /// Prunes ClientClockLists for a single hardware type, casting every entry to that type. An
        /// entry of another type makes the cast throw and is then marked dead. For a hardwareType
        /// outside the four handled ones, no entry is ever marked, so the list is unchanged.
        /// </summary>
        private void RemoveDeathClockFromList(bool removeALL, HardwareTypes hardwareType)
        {
            var serial = string.Empty;
            var count = ClientClockLists?.Count ?? 0;
            if (count == 0)
                return;
            for (var i = 0; i < count; i++)
            {
                try
                {
                    if (!removeALL)
                    {
                        // StESeye entries are checked through the FaceFingerDevice cast but read
                        // through the StESeye cast, so both casts must succeed.
                        if (hardwareType == HardwareTypes.LSeriesRevision1 && ((Clock)ClientClockLists[i].Clock).Connected)
                            serial = ((Clock)ClientClockLists[i].Clock)?.GetSerial();
                        else if (hardwareType == HardwareTypes.StESeye && ((FaceFingerDevice)ClientClockLists[i].Clock).Connected)
                            serial = ((StESeye)ClientClockLists[i].Clock)?.GetSerial();
                        else if (hardwareType == HardwareTypes.EClock500)
                            serial = ((EClock_E500)ClientClockLists[i].Clock).Connected ? "1111" : string.Empty;
                        else if (hardwareType == HardwareTypes.EClock512)
                            serial = ((EClock_E512)ClientClockLists[i].Clock).Connected ? "1111" : string.Empty;
                        // E500 and E512 clocks are not asked for a serial. When connected they get
                        // the fixed string "1111", so they pass this non-empty test.
                        if (!string.IsNullOrEmpty(serial))
                            serial = BRIRARIA.Utils.Common.GetNumericChars(serial).ToString();
                    }
                }
                catch (Exception ex)
                {
                    serial = string.Empty;
                    if (_logProvider != null)
                        _logProvider.Log(
                            $"RemoveDeathClockFromList , GetSerial Error : \r\n {ex.Message}",
                            LogLevel.Error);
                }
                // Each dispose sits in its own empty catch, so a failing Dispose still leaves the
                // entry marked dead and removable.
                if (string.IsNullOrEmpty(serial))
                {
                    try
                    {
                        if (hardwareType == HardwareTypes.LSeriesRevision1)
                        {
                            var cl = ClientClockLists[i];
                            cl.IsDeath = true;
                            _clientClockList[i] = cl;
                            try
                            {
                                ((Clock)cl.Clock)?.Dispose();
                            }
                            catch { }

                        }
                        else if (hardwareType == HardwareTypes.StESeye)
                        {
                            var cl = ClientClockLists[i];
                            cl.IsDeath = true;
                            ClientClockLists[i] = cl;
                            try
                            {
                                ((StESeye)cl.Clock)?.Dispose();
                            }
                            catch { }
                        }
                        else if (hardwareType == HardwareTypes.EClock500)
                        {
                            var cl = ClientClockLists[i];
                            cl.IsDeath = true;
                            ClientClockLists[i] = cl;
                            try
                            {
                                ((EClock_E500)cl.Clock)?.Dispose();
                            }
                            catch { }
                        }
                        else if (hardwareType == HardwareTypes.EClock512)
                        {
                            var cl = ClientClockLists[i];
                            cl.IsDeath = true;
                            ClientClockLists[i] = cl;
                            try
                            {
                                ((EClock_E512)cl.Clock)?.Dispose();
                            }
                            catch { }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (_logProvider != null)
                            _logProvider.Log(
                                $"RemoveDeathClockFromList , Dispose clock Error : \r\n {ex.Message}",
                                LogLevel.Error);
                    }
                }
                serial = string.Empty;
            }
            try
            {
                if (ClientClockLists?.Count > 0)
                    ClientClockLists.RemoveAll(n => n.IsDeath);
            }
            catch(Exception ex)
            {
                if (_logProvider != null)
                    _logProvider.Log(
                        $"RemoveDeathClockFromList , RemoveAll Error : \r\n {ex.Message}",
                        LogLevel.Error);
            }

        }

        /// <summary>
        /// Wraps a socket that is already connected. LSeriesRevision1 gets a Clock and StESeye gets
        /// an StESeye set up for client mode with the given id and port. A null or disconnected
        /// socket, or any other type, yields null.
        /// </summary>
        private Device CreateClientClock(HardwareTypes hardware, Socket clientSocket, int hardwareId = 1, int port = 0)
        {
            if (clientSocket == null)
                return null;
            TCPIPConnection conn = null;
            Device clock = null;
            if (clientSocket.Connected)
            {
                conn = new TCPIPConnection(clientSocket);
                conn.WaitBeforeRead = MaxRecordsOfEachPacket;
                if (hardware == HardwareTypes.LSeriesRevision1)
                    clock = new Clock(conn, BrirariaClocks.ProtocolType.Proprietary, 1, BrirariaClocks.ProtocolType.UDP);
                else if (hardware == HardwareTypes.StESeye)
                {
                    clock = new StESeye(conn, hardwareId);
                    ((StESeye)clock).NetPort = port;
                    ((StESeye)clock).IsClientMode = true;
                }
            }
            return clock;

        }

        /// <summary>
        /// Clock-only version of the socket factory above, with the same null and disconnected
        /// handling.
        /// </summary>
        private Clock CreateClientClock(Socket clientSocket)
        {
            if (clientSocket == null)
                return null;
            TCPIPConnection conn = null;
            Clock clock = null;
            if (clientSocket.Connected)
            {
                conn = new TCPIPConnection(clientSocket);
                conn.WaitBeforeRead = MaxRecordsOfEachPacket;
                clock = new Clock(conn, BrirariaClocks.ProtocolType.Proprietary, 1, BrirariaClocks.ProtocolType.UDP);
            }
            return clock;
        }

        private StFaceZ CreateClientClock(string ip, int port, int readTimeout = 10000, int writeTimeout = 3000)
        {
            if (string.IsNullOrEmpty(ip) || ip.Trim().Length < 7)
                return null;
            TCPIPConnection conn = null;
            StFaceZ clock = null;
            if (!string.IsNullOrEmpty(ip) && ip.Trim().Length > 7)
            {
                conn = new TCPIPConnection(ip, port, readTimeout, writeTimeout);
                conn.WaitBeforeRead = MaxRecordsOfEachPacket;
                clock = new StFaceZ(conn, _deviceId);
            }
            return clock;
        }

        /// <summary>
        /// Same IP length rules as the StFaceZ factory. This one builds an EClock_E500 with the
        /// deviceId passed in, and no connection is opened here.
        /// </summary>
        private EClocks_E500 CreateClientClock_EClock500(string ip, int port, int deviceId, int readTimeout = 10000, int writeTimeout = 3000)
        {
            if (string.IsNullOrEmpty(ip) || ip.Trim().Length < 7)
                return null;
            TCPIPConnection conn = null;
            EClocks_E500 clock = null;
            if (!string.IsNullOrEmpty(ip) && ip.Trim().Length > 7)
            {
                conn = new TCPIPConnection(ip, port, readTimeout, writeTimeout);
                conn.WaitBeforeRead = MaxRecordsOfEachPacket;
                clock = new EClock_E500(conn, 1, deviceId);
            }
            return clock;
        }

        /// <summary>
        /// Same IP length rules as the StFaceZ factory. This one builds an EClock_E512 with the
        /// deviceId passed in, and no connection is opened here.
        /// </summary>
        private EClocks_E512 CreateClientClock_EClock512(string ip, int port, int deviceId, int readTimeout = 10000, int writeTimeout = 3000)
        {
            if (string.IsNullOrEmpty(ip) || ip.Trim().Length < 7)
                return null;
            TCPIPConnection conn = null;
            EClocks_E512 clock = null;
            if (!string.IsNullOrEmpty(ip) && ip.Trim().Length > 7)
            {
                conn = new TCPIPConnection(ip, port, readTimeout, writeTimeout);
                conn.WaitBeforeRead = MaxRecordsOfEachPacket;
                clock = new EClock_E512(conn, 1, deviceId);
            }
            return clock;
        }

        private bool MustRefresh()
        {
            var must = false;
            var tkc = Environment.TickCount;
            // Environment.TickCount is a signed int that wraps after about 24.9 days of uptime;
            // when the current tick is below the stored one, the elapsed time is taken as the
            // wrapped difference of the two ticks. Example: last = 2147480000, now =
            // -2147480000 gives 7296 ms. If both ticks are equal, must stays false.
            if (tkc > _lastReadDateTimeTickCount)
                must = (tkc - _lastReadDateTimeTickCount) >= _nextRefreshTickCount;
            else if (tkc < _lastReadDateTimeTickCount)
                must = unchecked((uint)(tkc - _lastReadDateTimeTickCount)) >= _nextRefreshTickCount;

            // When the refresh is due, the next interval is set to the time left in the current
            // minute. At second 45 that is 15000 ms, and at second 0 it is 60000 ms. This method
            // does not update _lastReadDateTimeTickCount.
            if (must)
            {
                var secondDiff = 60 - DateTime.Now.Second;
                _nextRefreshTickCount = secondDiff * 1000;
            }
            return must;
        }

        /// <summary>
        /// Uses the same wrap-around elapsed test as MustRefresh, with its own pair of fields. When
        /// due, the interval is reset to the fixed AutoSetDateTimeDuration.
        /// </summary>
        private bool MustRefreshAutomaticAdjustDateTime()
        {
            var must = false;
            var tkc = Environment.TickCount;
            if (tkc > _lastReadDateTimeTickCountForAutomaticAdjustDateTime)
                must = (tkc - _lastReadDateTimeTickCountForAutomaticAdjustDateTime) >=
                       _nextRefreshTickCountForAutomaticAdjustDateTime;
            else if (tkc < _lastReadDateTimeTickCountForAutomaticAdjustDateTime)
                must =
                    unchecked((uint)(tkc - _lastReadDateTimeTickCountForAutomaticAdjustDateTime)) >=
                    _nextRefreshTickCountForAutomaticAdjustDateTime;

            if (must)
            {
                _nextRefreshTickCountForAutomaticAdjustDateTime = AutoSetDateTimeDuration;
            }
            return must;
        }

        /// <summary>
        /// Always false while _mustDoCheckDateTime is off. It shares _lastReadDateTimeTickCount
        /// with MustRefresh but compares with the constant CheckDateTimeTickCount and changes no
        /// state. Equal ticks give false.
        /// </summary>
        private bool MustCheckDateTime()
        {
            bool must = false;
            if (!_mustDoCheckDateTime)
                return false;
            int tkc = Environment.TickCount;
            if (tkc > _lastReadDateTimeTickCount)
                must = (tkc - _lastReadDateTimeTickCount) >= CheckDateTimeTickCount;
            else if (tkc < _lastReadDateTimeTickCount)
                must = unchecked((uint)(tkc - _lastReadDateTimeTickCount)) >= CheckDateTimeTickCount;
            return must;
        }

        /// <summary>
        /// False unless wkd.IsActive or its level-1 flag is set. Otherwise it is true once
        /// RunWinKartIdleTime ms have passed since wkd.LastGetRecordTickCount, using the same wrap
        /// handling as MustRefresh.
        /// </summary>
        private bool MustRunWinKart(WinKartData wkd)
        {
            if (!wkd.IsActive && !wkd.IsIntelligentIOStateProcessingLevel1FirstActive)
                return false;
            bool must = false;
            int tkc = Environment.TickCount;
            if (tkc > wkd.LastGetRecordTickCount)
                must = (tkc - wkd.LastGetRecordTickCount) >= RunWinKartIdleTime;
            else if (tkc < wkd.LastGetRecordTickCount)
                must = unchecked((uint)(tkc - wkd.LastGetRecordTickCount)) >= RunWinKartIdleTime;
            return must;
        }
    }
}
