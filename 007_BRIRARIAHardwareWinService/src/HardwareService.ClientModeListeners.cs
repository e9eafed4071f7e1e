/*
 * Runs the service's client-mode device intake. Startup loaders copy application, service and SMS
 * settings from the database into shared Common and CommonService values. Several listeners accept
 * clock connections and feed their records into per-device hardware threads. The Hysoon path uses
 * an asynchronous accept callback that sends a request, parses one record, saves it through the
 * matching hardware thread and replies. The StShine paths block on a TcpListener, register each
 * clock by serial, then sweep out clocks and threads whose serial can no longer be read. The
 * EClock path polls web-socket registrations instead, rebuilding stale devices and appending
 * deduplicated dump records to the thread's CrecClientModeFace, with the _continue and
 * _continueClient flags stopping the listener loops.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.SqlClient;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.ServiceModel.PeerResolvers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AutoMapper;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using BRIRARIA.DataAccessLayer.Hardware.Record;
using BRIRARIA.Hardware.WinService.Facilities.Log;
using BRIRARIA.Utils;
using BrirariaClocks;
using Ionic.Zip;
using SuperSocket.SocketBase;
using SuperWebSocket;
using LorneNia;
using UCSAPICOMLib;
using Path = System.IO.Path;
using Task = System.Threading.Tasks.Task;
using EClockWebSocketHelper;
using static EClockWebSocketHelper.WebSocketLoader;
using System.Data.SqlClient;
using ClockRecord = BrirariaClocks.ClockRecord;
using SmsConfig = BRIRARIA.DataAccessLayer.Hardware.SmsConfig;
using TCPIPConnection = BrirariaClocks.TCPIPConnection;

namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareService
    {
        /// <summary>
        /// Loads setting at app startup
        /// </summary>
        private bool LoadSettingItems()
        {
            // Any failure, including a missing settings row, is logged together with the
            // connection string. It is followed by a five-second pause and reported as false
            // rather than thrown.
            try
            {
                // update app connection string
                _appConnectionString = LoadAppConnectionString();

                using (var brirariaDb = new EOSDB(_appConnectionString, false))
                {
                    LightSetting cfg = brirariaDb.GetApplicationSettings();

                    #region Load Setting
                    // A null settings row is turned into an exception so it takes the same logged,
                    // false-returning path as a database error.
                    if (cfg != null)
                    {
                        // The daily PC check permission is derived from the configured activation
                        // days by Common; the other settings are copied as they are.
                        _hasTodayPcCheckActivityPermission = Common.CheckPcCheckActivityPermission(cfg.PcCheckActivationDays);
                        HasPingControl = cfg.HasPingControl;
                        DeviceRepeatCheck = cfg.DeviceRepeatCheck;
                        DeviceRepeatCheckDuration = cfg.DeviceRepeatCheckDuration;
                        _DateType = cfg.DateType;
                    }
                    else
                        throw new Exception("Setting table is empty");
                    #endregion


                    #region get service info 

                    // Load service info
                    var serviceName = string.Empty;
                    var serviceIp = string.Empty;
                    // GetServiceInfo returns the port for the service identified by
                    // CommonService.ServiceId and hands back its name and IP through out
                    // parameters. The port is mirrored into Common.ServicePort so both holders
                    // agree.
                    CommonService.ServicePort = GetServiceInfo(brirariaDb, CommonService.ServiceId, out serviceName, out serviceIp);
                    CommonService.ServiceName = serviceName;
                    CommonService.ServiceIp = serviceIp;
                    Common.ServicePort = CommonService.ServicePort;

                    // This becomes the method's result, so true means the settings loaded and the
                    // configured service IP is one of this machine's addresses.
                    bool isLocalIp = Common.IsLocalIPAddress(serviceIp);

                    _logProvider?.Log($"Common.ServicePort:{Common.ServicePort},CommonService.ServicePort:{CommonService.ServicePort}-CommonService.ServiceIp:{CommonService.ServiceIp}", LogLevel.Information);

                    #endregion

                    return isLocalIp;
                }
            }
            catch (Exception e)
            {
                _logProvider?.Log($"LoadSettingItems() : {e.Message} , _appConnectionString {_appConnectionString}", LogLevel.Error);
                Thread.Sleep(5000);
            }
            return false;
        }

        /// <summary>
        /// Loads Sms Config Items at app startup
        /// </summary>
        private bool LoadSmsConfigItems()
        {
            // Without the SMS permission from the application lock nothing is read, and false is
            // returned just as on a failure.
            if (!_applicationLock.SendSmsPermission)
                return false;
            try
            {
                // update app connection string
                _appConnectionString = LoadAppConnectionString();

                using (var brirariaDb = new EOSDB(_appConnectionString, false))
                {
                    // Only the first SmsConfig row is used; any further rows are ignored.
                    SmsConfig sms = brirariaDb.SmsConfig.FirstOrDefault();

                    #region Load Setting
                    // An empty table is only logged. The Common SMS values keep whatever they held
                    // before, and the method still returns true.
                    if (sms != null)
                    {
                        Common.IsActiveInput = sms.IsActiveInput;
                        Common.IsActiveOutput = sms.IsActiveOutput;
                        Common.SendMaxDelay_Min = sms.SendMaxDelay_Min;
                        Common.TitleInput = sms.TitleInput;
                        Common.TitleOutput = sms.TitleOutput;
                        _logProvider?.Log(
                            $"SmsConfig Items -> IsActiveInput : {sms.IsActiveInput}, " +
                            $"IsActiveOutput : {sms.IsActiveOutput}, " +
                            $"SendMaxDelay_Min : {sms.SendMaxDelay_Min}", LogLevel.Information);

                    }
                    else
                        _logProvider?.Log($"SmsConfig table is empty", LogLevel.Information);
                    #endregion

                    return true;
                }
            }
            catch (Exception e)
            {
                _logProvider?.Log($"LoadSmsConfigItems() : {e.Message}", LogLevel.Error);
            }
            return false;
        }


        /// <summary>
        /// Counts what GetHardwares returns for this service with its first argument true; a null
        /// database or a null result both count as zero.
        /// </summary>
        private int GetHardwareCount(EOSDB brirariaDb)
        {
            if (brirariaDb == null)
                return 0;
            var hardwares = brirariaDb.GetHardwares(true, CommonService.ServiceId);
            return hardwares == null ? 0 : hardwares.Count();
        }

        /// <summary>
        /// Builds the RTLOG003 acknowledgement packet for a log id: the 8-byte name, two 4-byte
        /// lengths, the UTF-8 JSON body and a trailing zero byte. The first length counts
        /// everything after itself (4 for the second length, plus the body, plus 1 for the
        /// terminator, hence +5). The second length counts the body plus the terminator. For a
        /// 60-byte body the lengths are 65 and 61, and the packet is 8+4+4+60+1 = 77 bytes.
        /// </summary>
        private byte[] GetResultArrey(string Log_id)
        {
            byte[] retVal = new byte[0];
            byte[] bPacketName = Encoding.UTF8.GetBytes("RTLOG003");
            string jsonMessage;
            jsonMessage = "{"
                        + Environment.NewLine + "  \"log_id\": \"" + Log_id + "\"," + Environment.NewLine
                        + "  \"result\": \"OK\"," + Environment.NewLine
                        + "  \"mode\": \"nothing\"" + Environment.NewLine
                        + "}";
            byte[] bJsonMessage = Encoding.UTF8.GetBytes(jsonMessage);
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    #region RealTimeLog\Json
                    writer.Write(bPacketName, 0, bPacketName.Length);
                    // BitConverter writes each int in the machine's byte order, little-endian on
                    // typical Windows hardware.
                    writer.Write(BitConverter.GetBytes(bJsonMessage.Length + 5).ToArray());
                    writer.Write(BitConverter.GetBytes(bJsonMessage.Length + 1).ToArray());
                    writer.Write(bJsonMessage, 0, bJsonMessage.Length);
                    writer.Write((byte)0);//\0
                    #endregion RealTimeLog\Json
                }
                // ToArray runs after the writer's using block, so everything written is in the
                // stream; a MemoryStream still returns its contents after being closed.
                retVal = stream.ToArray();
            }
            return retVal;

        }

        /// <summary>
        /// Accept callback for the Hysoon listener. It handles one connection per call and then
        /// calls BeginAcceptSocket again itself, so a new accept is pending only after the current
        /// socket has been dealt with. The lock keeps callbacks from overlapping.
        /// </summary>
        private void AcceptRecordHysoon(IAsyncResult ar)
        {
            lock (_hysoonSocketLock)
            {
                bool isSuccess = false;
                Socket socket = _tcpListenerHysoon.EndAcceptSocket(ar);
                byte[] buff = new byte[1024];

                // A socket that is already disconnected is closed and the listener re-armed
                // without sending anything.
                if (socket != null && socket.Connected == false)
                {
                    socket?.Close();
                    _tcpListenerHysoon.BeginAcceptSocket(AcceptRecordHysoon, null);
                    return;
                }

                // Sends a fixed request frame, then blocks on Receive for the device's reply of at
                // most 1024 bytes.
                int result = socket.Send(Common.StringToByteArray("55aa00a900000000000000000000a80100"));

                int count = socket.Receive(buff);
                // A zero-byte read means the peer closed the connection; the else branch then
                // closes the socket and re-arms the listener.
                if (count != 0)
                {
                    // Trims the buffer to the bytes actually received so Parse sees no trailing
                    // zeros; for example, 37 received bytes leave a 37-byte array.
                    Array.Resize(ref buff, count);

                    try
                    {
                        try
                        {
                            var hysoonRecord = HysoonRecord.Parse(buff);

                            // Returning here still runs the outer finally, which closes the socket
                            // and re-arms the listener.
                            if (hysoonRecord == null || socket.Connected == false)
                                return;

                            // The device is matched to its hardware thread by comparing the
                            // thread's TCP/IP address with the socket's remote address, both
                            // trimmed. The cast assumes every thread's connection is a
                            // TCPIPConnection.
                            var hardwareThread = (from ht in HardwareThreads
                                                  where ht != null &&
                                                        ((TCPIPConnection)ht.Hardware.Connection).IP.Trim().Equals(((IPEndPoint)socket.RemoteEndPoint).Address.ToString().Trim())
                                                  select ht).FirstOrDefault();

                            // Records from an unknown IP, or for a thread that has not started,
                            // are read but dropped with no reply.
                            if (hardwareThread != null && hardwareThread.Started)
                            {
                                var record = GetClockRecord(hysoonRecord, true);

                                // The record is saved to file first. Only when that succeeds is it
                                // queued on the thread and acknowledged, so the device gets no OK
                                // for a record that was not stored.
                                isSuccess = hardwareThread.SaveRecordToFileClientMode(record, false);

                                // Add record
                                if (isSuccess)
                                {
                                    hardwareThread.CrecClientModeFace.Add(record);

                                    // send response
                                    result = socket.Send(Common.StringToByteArray(hysoonRecord.GetOkReply()));
                                }

                                try
                                {
                                    // The zero frame follows the OK reply only on success. A send
                                    // failure here is logged separately and does not stop the
                                    // cleanup.
                                    if (isSuccess)
                                        socket.Send(Common.StringToByteArray("00000000000000000000000000000000"));
                                }
                                catch (Exception ex)
                                {
                                    _logProvider?.Log($"AcceptRecord Error1 : \r\n {((IPEndPoint)socket.RemoteEndPoint).Address.ToString().Trim()} \t {ex.Message}", LogLevel.Error);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            _logProvider?.Log($"AcceptRecord Error2 : \r\n {((IPEndPoint)socket.RemoteEndPoint).Address.ToString().Trim()} \t {ex.Message}", LogLevel.Error);
                        }
                    }
                    finally
                    {
                        count = 0;
                        try
                        {

                            // Closes only a still-connected socket, then re-arms the listener, so
                            // accepting continues after both stored and dropped records.
                            if (socket != null && socket.Connected) socket.Close();

                            _tcpListenerHysoon.BeginAcceptSocket(AcceptRecordHysoon, null);

                        }
                        catch (Exception ex)
                        {
                            _logProvider?.Log($"AcceptRecord Error3 : \r\n {((IPEndPoint)socket.RemoteEndPoint).Address.ToString().Trim()} \t {ex.Message}", LogLevel.Error);
                        }

                    }
                }
                else
                {
                    socket.Close();
                    _tcpListenerHysoon.BeginAcceptSocket(AcceptRecordHysoon, null);
                }
            }
        }

        /// <summary>
        /// Restarts the UCS API server: stopping first lets this method be called again to restart
        /// it, then it is started with 9999 and VirdiPort. A positive ErrorCode afterwards counts
        /// as failure and is logged as four hex digits. A null _ucsAPI skips everything.
        /// </summary>
        private void ConnectVirdiDevices()
        {
            try
            {
                if (_ucsAPI == null)
                    return;
                _ucsAPI.ServerStop();
                _ucsAPI.ServerStart(9999, VirdiPort);
                if (_ucsAPI.ErrorCode > 0)
                {
                    _logProvider?.Log($"Can not run server on port: {VirdiPort}: \r\n {_ucsAPI.ErrorCode:X4}", LogLevel.Error);
                    return;
                }

                _logProvider?.Log($"Connect and run server on port: {VirdiPort}: \r\n {_ucsAPI.ErrorCode:X4}", LogLevel.Information);
            }
            catch (Exception ex)
            {
                _logProvider?.Log($"ActivateVirdiOperation Error : \r\n {ex.Message}", LogLevel.Error);
            }
        }

        /// <summary>
        /// Copies ID, DateTime and RawData into a new ClockRecord, with IOType always set to
        /// Access. With isHysoon true the record is cast to HysoonRecord, which throws
        /// InvalidCastException if it is a different Record type.
        /// </summary>
        private ClockRecord GetClockRecord(Record myRecord, bool isHysoon)
        {
            var rec = isHysoon ? (HysoonRecord)myRecord : myRecord;

            return new ClockRecord
            {
                ID = rec.ID,
                DateTime = rec.DateTime,
                RawData = rec.RawData,
                IOType = IOType.Access
            };
        }





        /// <summary>
        /// Older StShine listener. It blocks on AcceptTcpClient on ServerModePort_StShine for all
        /// interfaces, wraps each socket in a clock and registers it by serial. It then sweeps dead
        /// threads and clocks and pauses one second before the next accept. Any exception in the
        /// inner loop is logged only while still running, and it clears _continueClient. The
        /// finally stops the listener and nulls the field.
        /// </summary>
        private void WorkerStShineClientModeListenerThreadOld(object hs)
        {
            string serialNumber = string.Empty;

            try
            {
                _clientListener = new TcpListener(IPAddress.Any, ServerModePort_StShine);
                _clientListener.Start();

                _continueClient = true;

                while (_continue)
                {
                    try
                    {
                        while (_continueClient)
                        {
                            var client = _clientListener.AcceptTcpClient();

                            // A disconnected client, or one accepted while stopping, skips the
                            // sweep and the sleep and goes straight back to accepting.
                            if (client.Connected == false || !_continueClient)
                                continue;

                            var clock = CreateClientClock(client.Client);

                            if (clock != null)
                            {
                                try
                                {
                                    // A failed serial read leaves the serial empty, so the clock
                                    // is not registered; the error is logged only while the
                                    // listener is meant to be running.
                                    serialNumber = clock.GetSerial();
                                }
                                catch (Exception ex)
                                {
                                    serialNumber = string.Empty;

                                    if(_continueClient)
                                        _logProvider.Log($"WorkerClientListenerThreadMethod Error1 : \r\n {ex.Message}", LogLevel.Error);
                                }

                                if (string.IsNullOrEmpty(serialNumber) == false)
                                {
                                    // The clock is added to the client clock list only when
                                    // RefreshHardwaresForClientModeDevice accepts it for this
                                    // serial.
                                    if (((HardwareService)hs).RefreshHardwaresForClientModeDevice(clock, serialNumber, string.Empty, string.Empty, true))
                                        AddClockToList(clock);
                                }
                            }

                            // Now remove clock that is Dead
                            StopClientHardwareThreadOld();
                            RemoveDeathClockFromListOld(false);

                            Thread.Sleep(1000);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (_continueClient)
                            _logProvider.Log($"WorkerClientListenerThreadMethod Error2 : \r\n {ex}", LogLevel.Error);
                        _continueClient = false;
                    }
                }
            }
            catch (Exception)
            {
                _continueClient = false;
            }
            finally
            {
                _clientListener?.Stop();
                _clientListener = null;
            }
        }

        /// <summary>
        /// Walks the StShine list, or the StFaceZ list when isStShine is false, by index and reads
        /// each connected clock's serial through Common.GetNumericChars. Every clock whose serial
        /// is empty, unreadable or unavailable because it is disconnected is disposed and marked
        /// IsDeath. With removeALL true no serial is read, so every clock is disposed and marked.
        /// Marked entries are removed in one RemoveAll after the loop, so indices stay valid while
        /// it runs.
        /// </summary>
        private void RemoveDeathClockFromListOld(bool removeALL, bool isStShine = true)
        {
            int i = 0;
            string serialNumber = string.Empty;

            // The count is taken once before the loop; the list is not shortened inside it.
            var count = isStShine ? _clientClockList.Count : ClientStFaceZClockList.Count;

            while (i < count)
            {
                try
                {
                    if (!removeALL)
                    {
                        if (isStShine)
                        {
                            if (((BrirariaClocks.Hardware)_clientClockList[i].Clock).Connected)
                                serialNumber = ((BrirariaClocks.Hardware)_clientClockList[i].Clock).GetSerial();
                        }
                        else
                        {
                            if (((BrirariaClocks.Hardware)ClientStFaceZClockList[i].Clock).Connected)
                                serialNumber = ((BrirariaClocks.Hardware)ClientStFaceZClockList[i].Clock).GetSerial();
                        }

                        if (!string.IsNullOrEmpty(serialNumber))
                            serialNumber = Common.GetNumericChars(serialNumber).ToString();
                    }
                }
                catch (Exception ex)
                {
                    serialNumber = string.Empty;
                    _logProvider.Log($"RemoveDeathClockFromList , GetSerial Error : \r\n {ex.Message}", LogLevel.Error);
                }

                if (string.IsNullOrEmpty(serialNumber))
                {
                    // Dispose Clock = Disconnect from TCP
                    try
                    {
                        if (isStShine)
                            ((BrirariaClocks.Hardware)_clientClockList[i].Clock).Dispose();
                        else
                            ((BrirariaClocks.Hardware)ClientStFaceZClockList[i].Clock).Dispose();
                    }
                    catch (Exception ex)
                    {
                        _logProvider.Log($"RemoveDeathClockFromList , Dispose clock Error : \r\n {ex.Message}", LogLevel.Error);
                    }

                    // Set death
                    try
                    {
                        if (isStShine)
                        {
                            var cl = _clientClockList[i];
                            cl.IsDeath = true;
                            // The entry is copied, changed and stored back, so the flag is kept
                            // even if the element type is a struct.
                            _clientClockList[i] = cl;
                        }
                        else
                        {
                            var cl = ClientStFaceZClockList[i];
                            cl.IsDeath = true;
                            ClientStFaceZClockList[i] = cl;
                        }
                    }
                    catch (Exception ex)
                    {
                        _logProvider.Log($"RemoveDeathClockFromList , Set clock Error : \r\n {ex.Message}", LogLevel.Error);
                    }
                }

                // Reset for each entry so a serial read from the previous clock cannot keep the
                // next one alive.
                serialNumber = string.Empty;
                i++;
            }

            // Remove dead
            try
            {
                if (isStShine)
                {
                    if (_clientClockList.Count > 0)
                        _clientClockList.RemoveAll(n => n.IsDeath);
                }
                else
                {
                    if (ClientStFaceZClockList.Count > 0)
                        ClientStFaceZClockList.RemoveAll(n => n.IsDeath);
                }
            }
            catch (Exception ex)
            {
                _logProvider.Log($"RemoveDeathClockFromList , RemoveAll Error : \r\n {ex.Message}", LogLevel.Error);
            }
        }


        /// <summary>
        /// Stop and destroy old client(TCP) Clocks
        /// </summary>
        /// <returns>True if destroyed one at least</returns>
        private bool StopClientHardwareThreadOld(bool IsStShine = true)
        {
            bool IsChange = false;
            var serialNumber = string.Empty;
            bool hasAnyClock = false;
            // Runs under _clientSocketLock over client-mode StShine and StFaceZ threads, but acts
            // only on the type chosen by IsStShine. A thread is stopped and its hardware disposed
            // in three cases: it is already flagged AllowDispose, reading its serial throws (which
            // sets the flag), or the serial comes back empty because the device is disconnected.
            // Threads of the other type also end up with an empty serial, but the type checks skip
            // them.
            lock (_clientSocketLock)
            {
                // The query is lazy: the foreach below enumerates it while HardwareThreads is
                // unchanged, and RemoveAll runs only after the loop ends.
                var clientHardwares = HardwareThreads.Where(item => item.IsClientMode && (item.HardwareType == HardwareTypes.StShine || item.HardwareType == HardwareTypes.StFaceZ));

                foreach (var item in clientHardwares)
                {
                    serialNumber = string.Empty;
                    hasAnyClock = true;

                    // get serial
                    if (item.AllowDispose == false)
                    {
                        try
                        {
                            if (IsStShine)
                            {
                                if (item.HardwareType == HardwareTypes.StShine)
                                    if (((BrirariaClocks.Hardware)item.Hardware).Connected)
                                        serialNumber = ((BrirariaClocks.Hardware)item.Hardware).GetSerial();
                            }
                            else
                            {
                                if (item.HardwareType == HardwareTypes.StFaceZ)
                                    if (((BrirariaClocks.Hardware)item.Hardware).Connected)
                                        serialNumber = ((BrirariaClocks.Hardware)item.Hardware).GetSerial();
                            }

                            if (!string.IsNullOrEmpty(serialNumber))
                                serialNumber = Common.GetNumericChars(serialNumber).ToString();
                        }
                        catch (Exception ex)
                        {
                            item.AllowDispose = true;
                            _logProvider.Log($"StopClientHardwareThread GetSerial Error : \r\n {ex.Message}", LogLevel.Error);
                        }

                    }

                    if (item.AllowDispose || string.IsNullOrEmpty(serialNumber))
                    {
                        // destroy clock
                        try
                        {
                            if (IsStShine)
                            {
                                if (item.HardwareType == HardwareTypes.StShine)
                                {
                                    item?.Stop();
                                    // IsChange is set as soon as Stop is called, even if disposing
                                    // the hardware then fails.
                                    IsChange = true;
                                }
                            }
                            else
                            {
                                if (item.HardwareType == HardwareTypes.StFaceZ)
                                {
                                    item?.Stop();
                                    IsChange = true;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            _logProvider.Log($"StopClientHardwareThread Stop clock Error : \r\n {ex.Message} - HardwareType : {item?.HardwareType}", LogLevel.Error);
                        }

                        // Dispose Clock = Disconnect from TCP
                        try
                        {
                            if (IsStShine)
                            {
                                if (item.HardwareType == HardwareTypes.StShine)
                                {
                                    item.Hardware.Dispose();
                                    IsChange = true;
                                }
                            }
                            else
                            {
                                if (item.HardwareType == HardwareTypes.StFaceZ)
                                {
                                    item.Hardware.Dispose();
                                    IsChange = true;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            _logProvider.Log($"StopClientHardwareThread Dispose clock Error : \r\n {ex.Message} - HardwareType : {item?.HardwareType}", LogLevel.Error);
                        }
                    }
                }


                // Remove dead
                try
                {
                    // Removal runs only if something was stopped or disposed, and it then removes
                    // every thread with AllowDispose set, of either type. A thread stopped only
                    // for an empty serial stays in the list unless that flag is set.
                    if (hasAnyClock && IsChange)
                        if (HardwareThreads.Count > 0)
                            HardwareThreads.RemoveAll(n => n.AllowDispose);
                }
                catch (Exception ex)
                {
                    _logProvider.Log($"StopClientHardwareThread RemoveAll clock Error : \r\n {ex.Message}", LogLevel.Error);
                }
            }
            return IsChange;
        }



        /// <summary>
        /// Current StShine listener, which differs from the older one in several ways. The serial
        /// is read only from a connected clock, and a serial of "0" is rejected. Registration is
        /// followed by StartHardwareThreadsClientMode and, when that reports a start,
        /// CompleteStartingHardwareThreadsClientMode. The sweep uses the type-aware
        /// StopClientHardwareThread and RemoveDeathClockFromList, and the pause is two seconds. An
        /// exception inside the inner loop is logged but does not clear _continueClient.
        /// </summary>
        private void WorkerStShineClientModeListenerThread(object hs)
        {
            string serialNumber = string.Empty;

            try
            {
                _clientListener = new TcpListener(IPAddress.Any, ServerModePort_StShine);
                _clientListener?.Start();

                _continueClient = true;

                while (_continue)
                {
                    try
                    {
                        while (_continueClient)
                        {
                            var client = _clientListener.AcceptTcpClient();

                            if (client.Connected == false || !_continueClient)
                                continue;

                            var clock = CreateClientClock(client.Client);

                            if (clock != null)
                            {
                                try
                                {
                                    if (((BrirariaClocks.Hardware)clock).Connected)
                                        serialNumber = ((BrirariaClocks.Hardware)clock).GetSerial();
                                }
                                catch (Exception ex)
                                {
                                    serialNumber = string.Empty;

                                    // Disposed-object errors are not logged, and nothing is logged
                                    // once stopping has begun.
                                    if (_continueClient && !ex.Message.Contains("Cannot access a disposed object."))
                                        _logProvider?.Log($"WorkerClientListenerThreadMethod Error1 : \r\n {ex.Message}", LogLevel.Error);
                                }

                                if (!string.IsNullOrEmpty(serialNumber) && !serialNumber.Equals("0"))
                                {
                                    if (((HardwareService)hs).RefreshHardwaresForClientModeDevice(clock, serialNumber, string.Empty, string.Empty, true))
                                    {
                                        AddClockToList(clock);
                                        // Completing the start runs only if this call actually
                                        // started threads.
                                        bool started = StartHardwareThreadsClientMode();
                                        if(started)
                                            CompleteStartingHardwareThreadsClientMode();
                                    }
                                }
                            }

                            StopClientHardwareThread(true, HardwareTypes.StShine);
                            RemoveDeathClockFromList(false, HardwareTypes.StShine);

                            Thread.Sleep(2000);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (_continueClient)
                            _logProvider?.Log($"WorkerClientListenerThreadMethod Error2 : \r\n {ex}", LogLevel.Error);
                    }
                }
            }
            catch (Exception)
            {
                _continueClient = false;
            }
            finally
            {
                _clientListener?.Stop();
                _clientListener = null;
            }
        }

        /// <summary>
        /// Polling loop for EClock devices that connect over web sockets rather than through a
        /// TcpListener. Each pass takes the web-socket message lock and, when no registration
        /// change is in progress, hands this service's connected sessions to
        /// ProcessRegisteredDevices. It sleeps 500 ms while a registration change is pending and 3
        /// s otherwise, both outside the lock. Exceptions in the inner loop are logged while
        /// running; only one escaping the outer loop clears _continueClient and is logged as fatal.
        /// </summary>
        private void WorkerEClockClientModeListenerThread(object hs)
        {
            // Read once, so every pass filters by the service id in effect when the thread
            // started.
            var serviceId = CommonService.ServiceId;
            _continueClient = true;
            try
            {

                while (_continue)
                {
                    try
                    {
                        while (_continueClient)
                        {
                            var generalMessageShow = false;
                            lock (WebSocketLoader.WebSocketServer_NewMessageReceivedLock)
                            {
                                if (WebSocketLoader.RegisterDeviceChanging)
                                    generalMessageShow = true;
                                else if (WebSocketLoader.RegisteredDevices?.Any(n => n.Value != null && n.Key.ServiceId == serviceId) == true)
                                {
                                    var registeredDevices = WebSocketLoader.RegisteredDevices
                                        .Where(n => n.Value != null && n.Value.Connected && n.Key.ServiceId == serviceId)?.ToList();
                                    ProcessRegisteredDevices(hs, registeredDevices);
                                }
                            }
                            // Sleeping outside the lock lets the web-socket side take it between
                            // passes.
                            if (generalMessageShow)
                                Thread.Sleep(500);
                            else
                                Thread.Sleep(3000);
                        }
                    }
                    catch (Exception e)
                    {
                        if (_continueClient)
                            _logProvider?.Log("WorkerEClockClientModeListenerThread Error2: " + e, LogLevel.Error);
                    }
                }

            }
            catch (Exception e)
            {
                _continueClient = false;
                _logProvider?.Log("WorkerEClockClientModeListenerThread Fatal Error: " + e, LogLevel.Fatal);
            }
        }

        /// <summary>
        /// For each registered session of this service, the serial is normalized through
        /// Common.GetNumericChars. The code then makes sure a clock and hardware thread exist for
        /// it, or tears down a stale one, and pulls the device's dump records into its thread. Each
        /// device is handled in its own try, so one failing device does not stop the others. The
        /// loop ends early once _continueClient is cleared.
        /// </summary>
        private void ProcessRegisteredDevices(object hs, List<KeyValuePair<DeviceItems, WebSocketSession>> registeredDevices)
        {
            // Process each registered device
            foreach (var device in registeredDevices)
            {
                try
                {
                    // A null serial becomes an empty string, and a device whose normalized serial
                    // is empty is skipped.
                    var serialNumber = Common.GetNumericChars(device.Key.SerialNumber ?? "").ToString();

                    if (string.IsNullOrEmpty(serialNumber))
                    {
                        continue;
                    }

                    if (!_continueClient)
                    {
                        break;
                    }

                    bool is232Message = false;
                    // A device is treated as new when no client clock has a TCP/IP address equal
                    // to the session's remote address. The cast assumes every listed clock uses a
                    // TCPIPConnection.
                    if (_clientClockList.All(n => ((TCPIPConnection)((BrirariaClocks.Hardware)n.Clock).Connection).IP != device.Value.RemoteEndPoint.Address.ToString()))
                    {
                        CreateClockAndPrepareThread(hs, serialNumber, device);
                    }
                    else
                    {
                        // A known device is stale when its session is disconnected, it has been
                        // inactive for more than two minutes, or _forceClockSocket is set. For
                        // example, last active at 10:00 with the time now 10:03 gives 10:02 <
                        // 10:03, so it is stale. Its clock entries and every thread with this
                        // serial are removed, with ZkAtlanis and MiniTime threads releasing their
                        // log file streams first.
                        if (!device.Value.Connected || device.Value.LastActiveTime.AddMinutes(2) < DateTime.Now || _forceClockSocket)
                        {
                            _clientClockList.RemoveAll(n => n.HardWareSerial == serialNumber);
                            HardwareThreads?.Where(n => n != null && n.HardwareSerial == serialNumber && (n.HardwareType == HardwareTypes.ZkAtlanis || n.HardwareType == HardwareTypes.MiniTime)).ToList().ForEach(n => n.DisposeLogFilesStream());
                            HardwareThreads?.RemoveAll(n => n != null && n.HardwareSerial.Trim().Equals(serialNumber.Trim()));
                            // Marks the teardown so the missing-thread message below is not logged
                            // for this device.
                            is232Message = true;
                        }
                        else
                        {
                            // For a live device, the clock and thread are prepared again unless a
                            // thread for this serial already has a disconnected clock.
                            if (HardwareThreads?.Any(n => n != null && n.HardwareSerial == serialNumber && !((BrirariaClocks.Hardware)n.Clock).Connected) != true)
                            {
                                CreateClockAndPrepareThread(hs, serialNumber, device);
                            }

                        }
                    }
                    var ht = FindEClockThread(serialNumber);

                    if (ht != null)
                    {
                        // A null list is treated as no records.
                        var list = GetEClockDumpingRecords(ht, serialNumber);
                        var rec = new List<ClockRecord>();
                        if (list != null)
                        {
                            foreach (var item in list)
                            {
                                var deviceRecord = new DeviceRecords()
                                {
                                    DateTime = item.DateTime,
                                    Deliverd = false,
                                    HardwareSerial = Common.GetNumericChars(item.HardwareSerial).ToString(),
                                    Event = item.Event,
                                    IoType = (IOType)item.IoType,
                                    VerifyMode = item.VerifyMode,
                                    ID = item.RecordId,
                                    RecordImage = item.RecordImage,
                                    DumpingRangeFlag = item.DumpingRangeFlag
                                };

                                ClockRecord clockRecord = PrepareRecordForThreadEClockWebSocket(ht, deviceRecord);
                                // Duplicates within this batch (same ID, DateTime and
                                // HardwareSerial) are dropped; two dump entries for ID 15 at the
                                // same time from one serial yield one record. Records queued in
                                // earlier passes are not checked.
                                if (!rec.Any(m => m.ID == clockRecord.ID && m.DateTime == clockRecord.DateTime && m.HardwareSerial == clockRecord.HardwareSerial))
                                    rec.Add(clockRecord);
                            }
                        }

                        if (rec.Count > 0)
                            ht.CrecClientModeFace.AddRange(rec);

                        // Cleared as soon as one device with a thread has been processed, so later
                        // devices in the same pass are no longer forced.
                        _forceClockSocket = false;
                    }
                    else if (!is232Message)
                    {
                        _logProvider?.Log("FindEClockThread not found for serial: " + serialNumber, LogLevel.Information);
                    }
                }
                catch (Exception e)
                {
                    _logProvider?.Log($"ProcessRegisteredDevices Error for device [{device.Key.SerialNumber ?? "null"}]: {e}", LogLevel.Error);

                }

            }
        }
    }
}
