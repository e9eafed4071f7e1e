/*
 * Starts the hardware service and wires up its device listeners, database status upkeep and the
 * EClock WebSocket callbacks. StartService loads the connection string and settings, checks this
 * service's IP validation record, and quits the process if configuration fails. It then starts
 * background loops: one writes the service status and applies hardware change actions, another
 * sends SMS. Device families are started only when their flags allow. The loops share the
 * _continue flag and run until it is false; EClock WebSocket events are routed to the matching
 * EClock thread by serial number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Hardware.WinService.Facilities.Log;
using BRIRARIA.Utils;
using BrirariaClocks;
using BRIRARIA.Utils.Service;
using Microsoft.Win32;
using LorneNia;
using SuperSocket.SocketBase;
using SuperSocket.SocketBase.Config;
using SuperSocket.SocketEngine;
using BRIRARIA.Utils.LicenseService;
using EClockWebSocketHelper;
using BRIRARIA.DataAccessLayer;
using WebApiHelper;
using ServiceExportApplication = BRIRARIA.Utils.Service.ServiceExportApplication;

namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareService
    {
        void WebSocketLoader_SendWebSocketMessage(string serialNumber, string message)
        {
            // The serial is reduced to its numeric characters before lookup. The message is
            // dropped silently when no thread matches or the thread has not started.
            serialNumber = serialNumber.GetNumericChars().ToString().Trim();
            var thread = FindEClockThread(serialNumber);
            if (thread != null && thread.Started)
                thread.SetWebSocketMessage(message, 0);
        }

        private DateTime FormatDateTimeByCulture(DateTime datetime, bool forceCultureToMiladi = false)
        {
            // The lock serializes every call on _formatDateTimeLock, so concurrent callers also
            // keep their extra log lines together.
            lock (_formatDateTimeLock)
            {
                try
                {
                    if (RegisterExtraLogs)
                        _logProvider?.Log($"FormatDateTimeByCulture() ->  original datetime : {datetime} {Environment.NewLine}", LogLevel.Information);

                    // Round-tripping through the invariant "yyyy-MM-dd HH:mm:ss" text drops
                    // fractional seconds and the Kind. For example, 08:15:30.750 comes back as
                    // 08:15:30 with an unspecified Kind.
                    string formatedDateTime = datetime.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                    if (RegisterExtraLogs)
                        _logProvider?.Log("FormatDateTimeByCulture -> formatedDateTime : " + formatedDateTime + Environment.NewLine, LogLevel.Information);

                    DateTime datetimeResult = DateTime.ParseExact(formatedDateTime, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                    // The second parse, with an en-US culture, runs only when forceCultureToMiladi
                    // is set; otherwise the invariant result above is returned.
                    if (forceCultureToMiladi)
                    {

                        datetimeResult = DateTime.ParseExact(formatedDateTime, "yyyy-MM-dd HH:mm:ss",
                        forceCultureToMiladi ? new System.Globalization.CultureInfo("en-US") : System.Threading.Thread.CurrentThread.CurrentCulture);
                    }
                    if (RegisterExtraLogs)
                        _logProvider?.Log($"FormatDateTimeByCulture -> return DateTime  **** : {datetimeResult}{Environment.NewLine}", LogLevel.Information);

                    return datetimeResult;
                }
                catch (Exception ex)
                {
                    _logProvider?.Log("FormatDateTimeByCulture() -> Error : " + ex.Message + " - InnerException : " + ex.InnerException?.Message + " - " + Environment.NewLine, LogLevel.Information);
                }
                // Reached only after an exception. The input value is then returned unchanged.
                return datetime;
            }
        }

        public bool RegisterEClockWebSocketLogRecords(List<EClockDumpingTemp> logRecords)
        {
            var result = false;
            try
            {
                using (EOSDB _BrirariaDB = new EOSDB(_appConnectionString, false))
                {
                    var tryCount = 0;
                    // The insert and submit are tried up to five times, with a one-second pause
                    // after each failed attempt. The break on success skips the pause.
                    while (tryCount < 5)
                    {
                        try
                        {
                            _BrirariaDB.EClockDumpingTemp.InsertAllOnSubmit(logRecords);
                            _BrirariaDB.SubmitChanges();
                            break;
                        }
                        catch (Exception ex)
                        {
                            _logProvider?.Log("Error submitting EClock WebSocket logRecords : " + ex.Message, LogLevel.Error);
                        }
                        Thread.Sleep(1000);
                        tryCount++;
                    }
                    // The result becomes true only when one of the five attempts succeeded.
                    result = tryCount < 5;
                }
            }
            catch (Exception ex)
            {
                _logProvider?.Log("Error registering EClock WebSocket logRecords : " + ex.Message, LogLevel.Error);
            }
            return result;
        }

        public bool IsValidLockPeopleCountForSendSms()
        {
            var result = false;
            try
            {
                using (EOSDB _BrirariaDB = new EOSDB(_appConnectionString, false))
                {
                    // Counts people whose SmsPermission is true; a null PersonItems counts as
                    // zero.
                    var count = _BrirariaDB.PersonItems?.Where(n => n.SmsPermission == true)?.Count() ?? 0;
                    // The lock limit is nullable. When _applicationLock is null the comparison
                    // with null is false, so SMS is not allowed. With 40 permitted people and a
                    // limit of 50 the result is true.
                    return (count <= _applicationLock?.SendSmsPeopleAllowCount);
                }
            }
            catch (Exception ex)
            {
                // Any database error leaves the result false.
                _logProvider?.Log("Error GetSmsPeopleAllowCount : " + ex.Message, LogLevel.Error);
            }
            return result;
        }

        private void RemoveNoSendLog(string deviceSerial, SuperWebSocket.WebSocketSession webSession, int tryCount = 3)
        {

            // Builds a registration reply with nosendlog set to false and an empty cloudtime.
            var nosendlog = "{\"ret\":\"reg\",\"result\":true,\"nosendlog\":false,\"cloudtime\":\"" + "" + "\"}";
            // Tries up to tryCount times, 100 ms apart, to find a session for the device. A
            // session passed in is used at once; otherwise the loader is asked for one by serial.
            // Nothing is sent if no session turns up.
            for (int i = 0; i < tryCount; i++)
            {
                var session = webSession ?? EClockWebSocketHelper.WebSocketLoader.GetSessionByID(deviceSerial);
                if (session != null)
                {
                    session?.Send(nosendlog);
                    return;
                }
                Thread.Sleep(100);
            }
        }
        private void WebSocketLoader_GetEClockDateTime(string serialNumber, DateTime dateTime)
        {
            try
            {
                // The lock on _webSocketServer_GetTime_Lock serializes time reports from all
                // devices, so the database update below runs for one device at a time.
                lock (_webSocketServer_GetTime_Lock)
                {
                    serialNumber = serialNumber.GetNumericChars().ToString().Trim();
                    var thread = FindEClockThread(serialNumber);
                    if (thread == null || !thread.Started)
                        return;

                    // A value of DateTime.MinValue means no usable time, and the report is
                    // ignored.
                    if (dateTime > DateTime.MinValue)
                    {
                        thread.DateTime = dateTime;

                        // The reported time is stored on the thread even while the service is
                        // stopping. Only the database write is skipped when _continue is false.
                        if (!_continue)
                            return;
                        try
                        {
                            using (SqlConnection connection = new SqlConnection(_appConnectionString))
                            {
                                connection.Open();
                                try
                                {
                                    var command = "SELECT TOP 1 HardwareId FROM Hardware WHERE HardwareId = @HardwareId";
                                    var reader = new SqlCommand(command, connection);
                                    reader.CommandTimeout = 300;
                                    reader.Parameters.AddWithValue("@HardwareId", thread.HardwareId);
                                    BRIRARIA.DataAccessLayer.Hardware.Hardware hardware = null;
                                    using (SqlDataReader sqlReader = ExecuteReader(reader))
                                    {
                                        // ExecuteReader can return null, in which case nothing is
                                        // written.
                                        if (sqlReader == null)
                                            return;

                                        if (sqlReader.Read())
                                        {
                                            hardware = new BRIRARIA.DataAccessLayer.Hardware.Hardware();
                                            hardware.HardwareId = sqlReader.GetInt32(sqlReader.GetOrdinal("HardwareId"));
                                            hardware.IsConnected = true;
                                        }
                                    }
                                    // The UPDATE runs only if the hardware row exists. It marks
                                    // the row connected and stores the device-reported time.
                                    if (hardware != null)
                                    {
                                        command = "UPDATE Hardware SET IsConnected = @IsConnected, DateTime = @DateTime WHERE HardwareId = @HardwareId";
                                        reader = new SqlCommand(command, connection);
                                        reader.CommandTimeout = 300;
                                        reader.Parameters.AddWithValue("@IsConnected", hardware.IsConnected);
                                        reader.Parameters.AddWithValue("@HardwareId", hardware.HardwareId);
                                        reader.Parameters.AddWithValue("@DateTime", dateTime);
                                        ExecuteNonQueryCommand(reader, 5);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    _logProvider?.Log("WebSocketLoader_GetEClockDateTime - Error: " + ex.Message, LogLevel.Error);
                                }

                            }
                        }
                        catch (Exception ex) { _logProvider?.Log("WebSocketLoader_GetEClockDateTime - Exception: " + ex.Message, LogLevel.Error); }


                    }
                }
            }
            catch (Exception ex) { _logProvider?.Log("WebSocketLoader_GetEClockDateTime - Exception: " + ex.Message, LogLevel.Error); }
        }

        private void PrepareEClockWebSocket()
        {
            EClockWebSocketHelper.WebSocketLoader.RegisterExtraLog = RegisterExtraLogs;
            EClockWebSocketHelper.WebSocketLoader.HasNumericSerial = true;
            // The NoSendLogWebSocket setting counts as true only when its text is "true" in any
            // letter case; a missing setting gives false.
            EClockWebSocketHelper.WebSocketLoader.HasNoSendData = Properties.Settings.Default.NoSendLogWebSocket?.ToString().ToLower().Equals("true") ?? false;

            // The SuperSocket bootstrap is built from the "superSocket" configuration section. If
            // Initialize fails, no server starts and nothing is logged.
            var config = System.Configuration.ConfigurationManager.GetSection("superSocket");
            _bootstrap = BootstrapFactory.CreateBootstrap(config as IConfigurationSource);
            if (_bootstrap.Initialize())
            {
                _bootstrap.Start();
                // Each configured app server is handed to the WebSocket loader with the connection
                // string, and its running state is logged.
                _bootstrap.AppServers.ToList().ForEach(m =>
                {
                    EClockWebSocketHelper.WebSocketLoader.Setup(m, _appConnectionString, true);
                    if (m.State == ServerState.Running)
                        _logProvider?.Log($"{m.Name} has been started \r\n", BRIRARIA.Hardware.WinService.Facilities.Log.LogLevel.Information);
                    else
                        _logProvider?.Log($"{m.Name} failed to start \r\n", BRIRARIA.Hardware.WinService.Facilities.Log.LogLevel.Error);
                });
            }
        }

        private int InitialClientModeBioDevicesEvents()
        {
            bool bAddCrc = false;
            bool bUseTcpKeepAlive = true;
            int nPort = SupremaClientModePort;
            int nUseSSL = 32;

            try
            {
                // Waits three seconds before initializing the SDK. A non-zero result from
                // BS_InitSDK is treated as failure.
                Thread.Sleep(3000);
                if (BrirariaClocks.BSSDK.BS_InitSDK() != 0)
                {
                    _logProvider?.Log($"Suprema device sdk initialization failed Error : \r\n", LogLevel.Error);
                    throw new Exception();
                }

                // The callbacks are kept in fields, so the delegates stay referenced for as long
                // as the service object lives while the SDK holds them.
                fnCallbackConnected = ConnectedProc;
                BrirariaClocks.BSSDK.BS_SetConnectedCallback(fnCallbackConnected, bAddCrc, bUseTcpKeepAlive);

                fnCallbackDisconnected = DisconnectedProc;
                BrirariaClocks.BSSDK.BS_SetDisconnectedCallback(fnCallbackDisconnected, bAddCrc);

                fnCallbackRequestStart = RequestStartProc;
                BrirariaClocks.BSSDK.BS_SetRequestStartedCallback(fnCallbackRequestStart, bAddCrc, bUseTcpKeepAlive);


                BrirariaClocks.BSSDK.BS_SetSynchronousOperation(false);

                // Starts the SDK's server on the client-mode port. Zero means success; anything
                // else is turned into an exception and ends in the -315 result below.
                var resultInitSDK = BrirariaClocks.BSSDK.BS_StartServerApp(nPort, nUseSSL, "C:\\OpenSSL\\bin\\openssl.exe", "YOUR_SSL_PASSWORD", 100);

                if (resultInitSDK == 0)
                    _logProvider?.Log($"Suprema device initialized successfully : \r\n", LogLevel.Information);
                else
                    throw new Exception();
                return resultInitSDK;
            }
            catch (Exception ex)
            {
                _logProvider?.Log($"InitialClientModeBioDeviceEvents Error : \r\n {ex.Message}", LogLevel.Error);
            }
            // The single failure code for every path that throws, whether SDK init, server start
            // or something else.
            return -315;

        }

        private int DisconnectedProc(int handle, uint deviceID, int deviceType, int connectionType, int functionType, string ipAddress)
        {
            // Forwards the SDK disconnect callback to the public DisconnectedProcMethod, which
            // currently returns 0.
            return DisconnectedProcMethod(handle, deviceID, deviceType, connectionType, functionType, ipAddress);
        }

        int RequestStartProc(int handle, uint deviceID, int deviceType, int connectionType, int functionType, string ipAddress)
        {
            return 0;
        }

        public int DisconnectedProcMethod(int handle, uint deviceID, int deviceType, int connectionType, int functionType, string ipAddress)
        {
            return 0;
        }

        private void MonitoringThread(object state)
        {
            // Creates the Face122 log server with the time-log and ping handlers and sets up a
            // two-second timer. _stopEvent is signalled once setup is done.
            _continueFace122Client = true;
            _logServer = new LogServer(Face122ClientMode_Port, OnTimeLog, null, null, OnPing, null);
            _timer = new System.Timers.Timer();
            _timer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            _timer.Interval = 2000;
            _stopEvent?.Set();
            // Keeps this pool thread alive, polling every 500 ms, until _continueFace122Client is
            // cleared. The log server is then disposed.
            while (_continueFace122Client)
            {
                Thread.Sleep(500);
            }


            _logServer?.Dispose();
        }

        public void StartService()
        {
            if (string.IsNullOrEmpty(_appConnectionString))
                _appConnectionString = LoadAppConnectionString();
            // LorneNia is created only when an "Exports" folder sits beside the service binaries.
            if (Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Exports")))
                _lorneNia = new LorneNia.LorneNia();

            _serviceUsers = new List<ServiceUser>();
            _serviceExportApplications = new List<ServiceExportApplication>();
            _jobs = new ThreadSafeJobManager<ServiceJob>();

            HardwareThreads = new List<HardwareThread>();

            //Refresh WinKart
            RefreshWinKart();

            // A settings load failure sets _continue to false. The same result is written to the
            // database as this service's IP validation flag.
            var configurationHasBeenLoaded = LoadSettingItems();
            _continue = configurationHasBeenLoaded;
            SetServiceIpValidation(configurationHasBeenLoaded);

            if (!_continue)
            {
                _logProvider?.Log("BRIRARIAHardwareWinService" + CommonService.GetServiceId(BRIRARIA.Utils.Common.ServiceId) + " starting failed for Invalid service ip address [" + CommonService.ServiceIp + "]\r\n", LogLevel.Error);
                // Exits the process with code 0 when configuration could not be loaded, so nothing
                // below runs.
                System.Environment.Exit(0);
                return;
            }

            LoadSmsConfigItems();

            Logger.Enable = EnableLog;
            CreateListenerSocket();
            _hardwareWithoutPing = new List<int>();
            // _continue must be true before the worker loops start, because their do-while
            // conditions read it.
            _continue = true;
            _workerThread = new Thread(WorkerThreadMethod);
            _workerThread.Start();
            _workerHardwareActionThread = new Thread(CheckForHardwareAction);
            _workerHardwareActionThread.Start();

            // SMS sending needs, in order, a lock permission, web access, a positive
            // allowed-people count and a permitted count of people at or below that limit. Each
            // failed check only logs why.
            if (!_applicationLock.SendSmsPermission)
                _logProvider?.Log("ارسال پیام کوتاه بعلت عدم مجوز ارسال پیام کوتاه در قفل،امکان پذیر نیست\r\n", LogLevel.Information);
            else if (!BRIRARIA.Utils.Common.HasConnectionToWeb())
                _logProvider?.Log("ارسال پیام کوتاه بعلت عدم دسترسی به اینترنت،امکان پذیر نیست\r\n", LogLevel.Information);
            else if (_applicationLock.SendSmsPeopleAllowCount > 0)
                if (IsValidLockPeopleCountForSendSms())
                {
                    try
                    {
                        using (BRIRARIA.Utils.LicenseService.LicenseService licenseService = new BRIRARIA.Utils.LicenseService.LicenseService())
                        {
                            licenseService.Url = "http://activation.licensing.example/LicenceService/LicenseService.asmx";

                            var customerRate = 120;
                            var customerRateExpireDate = DateTime.MinValue;
                            var customerFreeSmsCount = -1;

                            // Fetches the remaining credit, rate, rate expiry and free SMS count
                            // for the lock's customer code. The credit is stored in Persian digits
                            // with thousands grouping before the customer items are saved.
                            var customerCredit = licenseService.GetCustomerCreditRemainByCustomerCodeAndRateAndFreeSmsInfo(
                              _applicationLock.CustomerCode_SMSSystem, out customerRate, out customerRateExpireDate, out customerFreeSmsCount);

                            _applicationLock.SMSCredit = customerCredit.ToString("##,#0").ToPersianNumber();
                            SetALLCustomerItemsToDb();
                        }
                    }
                    catch (Exception ex)
                    {
                        _logProvider?.Log("Sms webservice connection error\n\r " + ex.Message, LogLevel.Error);
                    }

                    // The SMS loop starts even if the credit lookup above failed, because that
                    // failure is only logged.
                    _workerSendSmsThread = new Thread(CheckForSendSmsPerson);
                    _workerSendSmsThread.Start();
                }
                else
                    _logProvider?.Log("ارسال پیام کوتاه بعلت بیشتر بودن تعداد پرسنل از تعداد پرسنل مجاز در قفل،امکان پذیر نیست\r\n", LogLevel.Information);

            if (SupremaClientModeActivate)
                InitialClientModeBioDevicesEvents();

            // The shared tryCount bounds both retry loops below by MaxRecordsOfEachPacket. With a
            // value of 5, the condition passes for tries 1 to 4, so at most four listener threads
            // are started.
            var tryCount = 0;
            if (ServerModeActivate_StShine)

                while (!_continueClient && (tryCount += 1) < MaxRecordsOfEachPacket)
                {
                    try
                    {
                        _clientListenerThread = new Thread(WorkerStShineClientModeListenerThread);
                        _clientListenerThread.Start(this);
                        // A new listener thread is started on each try, with a five-second wait
                        // whenever _continueClient is still false.
                        if (!_continueClient)
                            Thread.Sleep(5000);
                    }
                    catch (Exception ex) { _logProvider?.Log($"Start WorkerStShineClientModeListenerThread error On {ServerModePort_StShine} - error : {ex.Message}\r\n", BRIRARIA.Hardware.WinService.Facilities.Log.LogLevel.Error); }
                }

            // The Hysoon listener is created only once, with a backlog of 255. Accepting is
            // asynchronous through AcceptRecordHysoon.
            if (HysoonActivate && _tcpListenerHysoon == null)
            {
                Thread.Sleep(5000);

                _tcpListenerHysoon = new TcpListener(IPAddress.Any, HysoonPort);
                _tcpListenerHysoon.Start(255);
                Thread.Sleep(2000);
                _tcpListenerHysoon.BeginAcceptSocket(new AsyncCallback(AcceptRecordHysoon), null);
            }
            if (VirdiActivate)
                StartVirdiServer();

            if (ClockToolsConnectionActivate)
            {
                _listenerForClockToolsCommunicationThread = new Thread(WorkerForClockToolsCommunicationThread);
                _listenerForClockToolsCommunicationThread.Start(this);
                // In-progress clock-tools and card-sending statuses from before this start are
                // cleared once the communication thread is running.
                ClearClockToolsStatus();
            }

            if (FaceZClientModeActivate && _tcpListenerStFace_120_160 == null)
            {

                // An HTTP listener on all host names at the FaceZ port accepts anonymous requests,
                // handled asynchronously by ListenerCallback.
                _tcpListenerStFace_120_160 = new HttpListener();
                _tcpListenerStFace_120_160.Prefixes.Add(String.Format("http://*:{0}/", FaceZClientMode_Port));
                _tcpListenerStFace_120_160.AuthenticationSchemes = AuthenticationSchemes.Anonymous;
                _tcpListenerStFace_120_160.Start();
                _tcpListenerStFace_120_160.BeginGetContext(new AsyncCallback(ListenerCallback), _tcpListenerStFace_120_160);

                tryCount = 0;
                _continueClient = true;
                while (!_continueClientModeFaceZ && (tryCount += 1) < MaxRecordsOfEachPacket)
                {
                    try
                    {
                        _clientModeFaceListenerThread = new Thread(WorkerClientModeClockCreatorThread);
                        _clientModeFaceListenerThread.Start(this);
                        if (!_continueClientModeFaceZ)
                            Thread.Sleep(5000);
                    }
                    catch (Exception ex) { _logProvider?.Log($"Start WorkerClientListenerThread for StFaceZ error On {ServerModePort_StShine} - error : {ex.Message}\r\n", BRIRARIA.Hardware.WinService.Facilities.Log.LogLevel.Error); }
                }
            }

            if (Face122ClientModeActivate)
            {
                _continueFace122Client = true;
                _stopEvent = new ManualResetEvent(false);
                // _stopEvent is created before the monitoring work is queued, so MonitoringThread
                // can signal it once the log server is set up.
                ThreadPool.QueueUserWorkItem(new WaitCallback(MonitoringThread), this);
            }

            if (EClockClientModeActivate)
            {
                _logProvider?.Log($"Start WorkerEClockClientModeListenerThread On {EClockClientMode_Port} \r\n", LogLevel.Information);
                // The valid EClock serials are loaded before the WebSocket servers are prepared
                // and before the time and message events are subscribed.
                EClockWebSocketHelper.WebSocketLoader.EClockValidSerial = GetEClockHardwareValidSerial();
                PrepareEClockWebSocket();
                try
                {
                    EClockWebSocketHelper.WebSocketLoader.GetEClockDateTime += WebSocketLoader_GetEClockDateTime;
                    EClockWebSocketHelper.WebSocketLoader.SendWebSocketMessage += WebSocketLoader_SendWebSocketMessage;
                    _clientListenerEClockThread = new Thread(WorkerEClockClientModeListenerThread);
                    _clientListenerEClockThread.Start(this);
                }
                catch (Exception ex) { _logProvider?.Log($"Start WorkerEClockClientModeListenerThread error On {EClockClientMode_Port} - error : {ex.Message}\r\n", BRIRARIA.Hardware.WinService.Facilities.Log.LogLevel.Error); }
            }
        }

        private void ClearClockToolsStatus()
        {
            try
            {
                // Nothing is cleared without a connection string.
                if (string.IsNullOrEmpty(_appConnectionString)) return;
                using (SqlConnection connection = new SqlConnection(_appConnectionString))
                {
                    connection.Open();
                    try
                    {
                        // Selects this service's active hardware whose status shows clock-tools or
                        // card sending still in progress.
                        string sqlQuery = @"SELECT HardwareId FROM Hardware WHERE MultiServiceSettingId = @ServiceId AND IsActive = 1 AND (Status = 'ClockToolsInProgress' OR Status = 'SendCardsInProgress')";
                        SqlCommand command = new SqlCommand(sqlQuery, connection);
                        command.CommandTimeout = 300;
                        command.Parameters.AddWithValue("@ServiceId", CommonService.ServiceId);

                        // IDs are collected and the reader is closed before any write, because the
                        // same connection is reused by RegisterIntoDB. A null HardwareId becomes
                        // 0.
                        List<BRIRARIA.DataAccessLayer.Hardware.Hardware> _hardwaresList = new List<BRIRARIA.DataAccessLayer.Hardware.Hardware>();

                        using (SqlDataReader sqlReader = ExecuteReader(command))
                        {
                            if (sqlReader == null) return;
                            while (sqlReader.Read())
                            {
                                _hardwaresList.Add(new BRIRARIA.DataAccessLayer.Hardware.Hardware()
                                {
                                    HardwareId = sqlReader["HardwareId"] != DBNull.Value ?
                                        Convert.ToInt32(sqlReader["HardwareId"]) : 0,
                                    Status = string.Empty
                                });
                            }
                        }
                        // Each collected row is passed to RegisterIntoDB with an empty Status.
                        foreach (var _hardware in _hardwaresList)
                        {
                            RegisterIntoDB(connection, _hardware);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logProvider?.Log($"ClearClockToolsStatus - Error message: {ex.Message}", LogLevel.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                _logProvider?.Log($"ClearClockToolsStatus - Exception: {ex.Message}", LogLevel.Error);
            }
        }

        private void CheckForHardwareAction()
        {
            using (SqlConnection connection = new SqlConnection(_appConnectionString))
            {
                // Runs every three seconds until _continue is false. A closed connection is
                // reopened, so a dropped connection can recover on the next pass.
                do
                {
                    try
                    {
                        if (connection.State == ConnectionState.Closed)
                            connection.Open();

                        var serviceSatus = GetServiceStatus();

                        // The current Windows service status is written on every pass, even before
                        // the hardware threads are ready.
                        UpdateServiceStatus(serviceSatus.ToString(), connection);

                        if (!_completeStartingHardwareThreadsDone)
                        {
                            Thread.Sleep(3000);
                            // In a do-while, continue jumps to the _continue check. The loop still
                            // ends on shutdown while it waits for the hardware threads to finish
                            // starting.
                            continue;
                        }

                        // Pending hardware change actions are applied only when the list has at
                        // least one entry.
                        var hardwareChangeActionList = GetDatabaseHardwareChangeActionList(connection);
                        if (hardwareChangeActionList?.Count > 0)
                            SetDatabaseHardwareChangeActionList(hardwareChangeActionList, connection);


                    }
                    catch (Exception ex)
                    {
                        _logProvider?.Log("CheckForHardwareAction - error : " + ex.Message + "\r\n", LogLevel.Error);
                    }
                    Thread.Sleep(3000);
                }
                while (_continue);
            }

        }

        private void CheckForSendSmsPerson()
        {
            using (SqlConnection connection = new SqlConnection(_appConnectionString))
            {
                // Polls every three seconds for people to send SMS to while _continue is true.
                // Each error is logged and the loop carries on.
                do
                {
                    try
                    {
                        if (connection.State == ConnectionState.Closed)
                            connection.Open();
                        var smsList = GetSendingSmsPersonList(connection);
                        if (smsList?.Count > 0)
                            SetSendingSmsPersonList(smsList, connection);

                    }
                    catch (Exception ex)
                    {
                        _logProvider?.Log("CheckForSendSmsPerson - error : " + ex.Message + "\r\n", LogLevel.Error);
                    }
                    Thread.Sleep(3000);
                }
                while (_continue);
            }

        }

        /// <summary>
        /// Opens its own connection, unlike UpdateServiceStatus. Returns true only when a
        /// MultiServiceSetting row for this service was updated, and false on zero rows or any
        /// error.
        /// </summary>
        private bool UpdateServiceStatusMain(string status)
        {
            try
            {

                using (SqlConnection connection = new SqlConnection(_appConnectionString))
                {
                    try
                    {
                        connection.Open();
                        string sqlQuery = @"UPDATE MultiServiceSetting SET Status = @NewStatus, PersistUpdate = GetDate() WHERE Id = @ServiceId";
                        using (SqlCommand command = new SqlCommand(sqlQuery, connection))
                        {
                            command.CommandTimeout = 300;
                            command.Parameters.AddWithValue("@NewStatus", status);
                            command.Parameters.AddWithValue("@ServiceId", BRIRARIA.Utils.Common.ServiceId);

                            // PersistUpdate is set to the database server's own clock through
                            // GetDate().
                            var i = ExecuteNonQueryCommand(command, 5);
                            if (i > 0)
                                return true;
                        }
                    }
                    finally
                    {
                    }
                }
            }
            catch (SqlException ex)
            {
                _logProvider?.Log("UpdateServiceStatus - SqlException: " + ex.Message + Environment.NewLine + "Inner error message: " + ex.InnerException?.Message, LogLevel.Error);
            }
            catch (Exception ex)
            {
                _logProvider?.Log("UpdateServiceStatus - Exception: " + ex.Message + Environment.NewLine + "Inner error message: " + ex.InnerException?.Message, LogLevel.Error);
            }
            return false;
        }
        /// <summary>
        /// Reuses the caller's connection and reopens it if closed. Returns whether at least one
        /// row was updated; SQL and other errors are logged and give false.
        /// </summary>
        private bool UpdateServiceStatus(string status, SqlConnection connection)
        {
            try
            {
                if (connection.State == ConnectionState.Closed)
                    connection.Open();

                try
                {
                    string sqlQuery = @"UPDATE MultiServiceSetting SET Status = @NewStatus, PersistUpdate = GetDate() WHERE Id = @ServiceId";
                    using (SqlCommand command = new SqlCommand(sqlQuery, connection))
                    {
                        command.CommandTimeout = 300;
                        command.Parameters.AddWithValue("@NewStatus", status);
                        command.Parameters.AddWithValue("@ServiceId", BRIRARIA.Utils.Common.ServiceId);

                        var i = ExecuteNonQueryCommand(command, 5);
                        return i > 0;
                    }
                }
                finally
                {
                }
            }
            catch (SqlException ex)
            {
                _logProvider?.Log("UpdateServiceStatus - SqlException: " + ex.Message + Environment.NewLine + "Inner error message: " + ex.InnerException?.Message, LogLevel.Error);
            }
            catch (Exception ex)
            {
                _logProvider?.Log("UpdateServiceStatus - Exception: " + ex.Message + Environment.NewLine + "Inner error message: " + ex.InnerException?.Message, LogLevel.Error);
            }
            return false;
        }

        private ServiceControllerStatus GetServiceStatus()
        {
            try
            {
                // The Windows service name is "BRIRARIAHardware" followed by the configured
                // service name.
                using (ServiceController serviceController = new ServiceController("BRIRARIAHardware" + CommonService.ServiceName))
                {
                    // Reads the current state from the Windows service controller.
                    return serviceController.Status;
                }
            }
            catch (InvalidOperationException ex)
            {
                _logProvider?.Log("Service '" + CommonService.ServiceName + "' does not exist. Exception: " + ex.Message, LogLevel.Error);
            }
            catch (Exception ex)
            {
                _logProvider?.Log("An error occurred while trying to get the status of service '" + CommonService.ServiceName + "'. Exception: " + ex.Message, LogLevel.Error);
            }
            // Any failure, such as a missing service, is reported as Stopped.
            return ServiceControllerStatus.Stopped;
        }

        /// <summary>
        /// Stores hasValidDatabaseSetting as this service's IsServiceValidIp and also sets Status
        /// to 'Stopped', but only when the stored flag differs.
        /// </summary>
        private bool SetServiceIpValidation(bool hasValidDatabaseSetting)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(_appConnectionString))
                {
                    connection.Open();
                    var sqlQuery = @"SELECT TOP 1 Id, IsServiceValidIp FROM MultiServiceSetting WHERE Id = @ServiceId";
                    SqlCommand command = new SqlCommand(sqlQuery, connection);
                    command.CommandTimeout = 300;
                    command.Parameters.AddWithValue("@ServiceId", BRIRARIA.Utils.Common.ServiceId);
                    using (SqlDataReader sqlReader = ExecuteReader(command))
                    {
                        // A null reader or a missing row gives false without any write.
                        if (sqlReader == null)
                            return false;

                        if (sqlReader.Read())
                        {
                            var curentServiceId = sqlReader.GetInt32(sqlReader.GetOrdinal("Id"));
                            var curentHasValidDatabaseSetting = sqlReader.GetBoolean(sqlReader.GetOrdinal("IsServiceValidIp"));
                            if (curentHasValidDatabaseSetting != hasValidDatabaseSetting)
                            {
                                // The reader must be closed before the UPDATE runs on the same
                                // connection.
                                sqlReader.Close();
                                sqlQuery = @"UPDATE MultiServiceSetting SET Status = 'Stopped', IsServiceValidIp = @ValidIp WHERE Id = @ServiceId";
                                SqlCommand updateCommand = new SqlCommand(sqlQuery, connection);
                                updateCommand.CommandTimeout = 300;
                                updateCommand.Parameters.AddWithValue("@ValidIp", hasValidDatabaseSetting);
                                updateCommand.Parameters.AddWithValue("@ServiceId", curentServiceId);

                                // True means the flag changed. An equal flag, no row or an error
                                // all return false.
                                var updatedcount = ExecuteNonQueryCommand(updateCommand, 5);
                                if (updatedcount > 0)
                                    return true;
                            }
                        }
                        sqlReader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                _logProvider?.Log("SetServiceIpValidation() error: " + ex.Message, LogLevel.Error);
            }
            return false;
        }


    }
}
