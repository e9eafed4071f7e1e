/*
 * Runs a license-lock service: client requests become queued jobs handled one at a time on a
 * single worker thread. With Independent false, an AsynchronousSocket server's connect, disconnect
 * and receive events are queued; with it true, callers inject them through the public wrapper
 * methods. The worker keeps a shared list of connected applications under _applicationsLock,
 * checks licenses through LockControlIndependent and LicenseDataIndependent, and answers with a
 * LockRecord that is sent over the socket or stored in the LockRecord property. Timers move
 * long-idle applications to a backup list and later purge them. Start must run before any event
 * arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Briraria.LockAdaptor.Common;
using Briraria.LockAdaptor.Controls;
using Briraria.LockAdaptor.Independent.Controls;
using Briraria.LockAdaptor.Properties;
using Briraria.Logging;

namespace Briraria.LockAdaptor.Independent
{
    /// <summary>
    /// All service state lives in instance fields except the static Parkometer lock-data cache, so
    /// the worker thread, the socket callbacks and the two timer callbacks all touch the same
    /// lists; _applicationsLock and _listenerSocketLock are the only synchronisation objects.
    /// </summary>
    internal class LockManagerIndependent
    {
        #region --> private Fiels

        /// <summary>
        /// Copied into CheckLockInterval of every reply built here and substituted for the
        /// LOCKCHECKINTERVAL=0 placeholder in lock data, so "&lt;&gt;LOCKCHECKINTERVAL=0" is sent
        /// as "&lt;&gt;LOCKCHECKINTERVAL=60".
        /// </summary>
        private const int _UdCheckLockInterval = 60;// روزها

        private readonly ILogProvider _logProvider;

        /// <summary>
        /// Null until CreateListenerSocket runs and never created in Independent mode; SendToClient
        /// dereferences it inside its try block, so a send attempted while it is null is logged as
        /// an error rather than thrown.
        /// </summary>
        private AsynchronousSocket _listenerSocket;
        /// <summary>
        /// Taken only around sends in SendToClient, so replies are not interleaved on the socket;
        /// creating and deleting the socket does not take it.
        /// </summary>
        private readonly object _listenerSocketLock = new object();

        // ReSharper disable once FieldCanBeMadeReadOnly.Local
        private ThreadSafeJobManager<ServiceJob> _jobs;

        /// <summary>
        /// Gets one entry per connect event, keyed by the endpoint string, and loses it on
        /// disconnect or when the socket idle timer finds it stale. Entries carry the resolved
        /// application type, release date, instance-limit flag and the LockControlIndependent
        /// shared by all entries of one type.
        /// </summary>
        private readonly List<ApplicationDataIndependent> _applications = new List<ApplicationDataIndependent>();
        /// <summary>
        /// Receives entries evicted from _applications as idle so DoActiveLicense can still recover
        /// their release date; OnVerifyIdelAppTime purges it.
        /// </summary>
        private readonly List<ApplicationDataIndependent> _applicationsBackup = new List<ApplicationDataIndependent>();
        /// <summary>
        /// Guards both lists; taken by the worker and by both timer callbacks, which run on
        /// thread-pool threads.
        /// </summary>
        private readonly object _applicationsLock = new object();


        /// <summary>
        /// Loop flag for WorkerThreadMethod; Start sets it and Stop clears it, and the worker reads
        /// it without a lock on each iteration.
        /// </summary>
        private bool _continue;
        private Thread _workerThread;
        /// <summary>
        /// Set from the CustomerExtraData of the latest ApplicationVerifyAndGetLockData request and
        /// passed to each LockControlIndependent created afterwards; it is one value for the whole
        /// service, so the most recent such request decides it for every client.
        /// </summary>
        private bool _isNewVersion = false;

        /// <summary>
        /// Both timers are created lazily on the first connection and live until Stop disposes
        /// them.
        /// </summary>
        private Timer _verifyIdelSocketTimer;
        private Timer _verifyIdelAppTimer;

        private bool _deactivateCompleteIndependent = false;
        /// <summary>
        /// Static, so shared by every instance: holds the lock data from the last ParkometerService
        /// lock-data request that reached the IP check, which verify-only requests reuse because
        /// they never fetch lock data themselves.
        /// </summary>
        private static string _lockDataForParkometerService = string.Empty;

        #region CheckIdlesocke

        /// <summary>
        /// Scratch values written by the timer callbacks on each scan; they carry nothing from one
        /// run to the next.
        /// </summary>
        private TimeSpan _durationForCheckingIdelApp = new TimeSpan();
        private TimeSpan _durationForCheckingIdelAppBackup = new TimeSpan();

        /// <summary>
        /// Loop cursor shared by both idle callbacks; each resets it to 0 before walking its list.
        /// </summary>
        private int _idelAppIndex = 0;
        /// <summary>
        /// Idle threshold in minutes, clamped to at least 6: a setting of 4 gives 6, a setting of
        /// 10 stays 10.
        /// </summary>
        private readonly int _validIdelTimeForSocket = Settings.Default.validIdelTimeForSocket < 6 ? 6 : Settings.Default.validIdelTimeForSocket;
        /// <summary>
        /// Period of the socket idle timer in minutes; multiplied by 60000 it gives the 60000 ms
        /// timer period.
        /// </summary>
        private readonly int _timerIntervalForCheckIdelSocket = 1;
        /// <summary>
        /// Minutes an evicted entry may stay in the backup list, clamped to at least 60: a setting
        /// of 30 gives 60.
        /// </summary>
        private readonly int _validIdelTimeForAppBackup = Settings.Default.validIdelTimeForAppBackup < 60 ? 60 : Settings.Default.validIdelTimeForAppBackup;

        #endregion CheckIdlesocket

        #endregion

        #region --> public Properties

        /// <summary>
        /// Read when CreateListenerSocket builds the server, so a change applies only when the
        /// socket is recreated by Start or by error recovery.
        /// </summary>
        public int ServicePort { get; set; }
        /// <summary>
        /// Chooses the mode and must be set before Start: it decides whether a listener exists, how
        /// endpoints are matched (host part contained when true, whole string equal when false) and
        /// whether replies are sent or written into LockRecord.
        /// </summary>
        public bool Independent { get; set; }
        /// <summary>
        /// In Independent mode this is the result slot: verification results, deactivation data and
        /// computer IDs are written into it, so it must be non-null before those requests.
        /// ProcessReceivedCommand replaces it with the record DoVerifyAndSendLockData_Idependent
        /// returns, which is null when the caller's endpoint is not registered.
        /// </summary>
        public LockRecord LockRecord { get; set; }

        public bool DeactivateCompleteIndependent { get => _deactivateCompleteIndependent; set => _deactivateCompleteIndependent = value; }
        #endregion


        /// <summary>
        /// Only stores the logger; no thread, socket or timer exists until Start.
        /// </summary>
        public LockManagerIndependent(ILogProvider logProvider)
        {
            _logProvider = logProvider;
        }


        #region --> public Methods

        /// <summary>
        /// Creates a fresh job queue on every call, so anything queued before a restart is dropped,
        /// and builds the listener only in socket mode. The worker is a foreground thread, the
        /// Thread default, so it keeps the process alive until Stop ends it.
        /// </summary>
        public void Start()
        {
            _jobs = new ThreadSafeJobManager<ServiceJob>();
            if (!Independent) CreateListenerSocket();

            _continue = true;
            _workerThread = new Thread(WorkerThreadMethod);
            _workerThread.Start();

            _logProvider.Log(@"LockManager Started Successfully.", LogLevel.Info);
        }

        public void Stop()
        {
            // Clearing the flag first lets the worker leave its loop; Join then waits up to 5000
            // ms, which covers the 500 ms sleep plus a job in progress.
            _continue = false;

            try
            {
                _workerThread.Join(5000);

                // Independent mode also aborts the worker thread, while socket mode stops the
                // listener instead. Every failure in this block is swallowed so the timers below
                // are still disposed.
                if (Independent)
                {
                    _continue = false;
                    _workerThread.Abort();
                    _workerThread = null;
                }
                else _listenerSocket.Stop();
            }
            catch { }
            try
            {
                // Nulling each timer after Dispose lets StartForSocketCheckingIdelTime create new
                // ones on the first connection after a later Start.
                if (_verifyIdelSocketTimer != null)
                {
                    _verifyIdelSocketTimer.Dispose();
                    _verifyIdelSocketTimer = null;
                }
            }
            catch
            {

            }

            try
            {
                if (_verifyIdelAppTimer != null)
                {
                    _verifyIdelAppTimer.Dispose();
                    _verifyIdelAppTimer = null;
                }
            }
            catch
            {

            }

            _logProvider.Log(@"LockManager Stoped Successfully.", LogLevel.Info);
        }

        #endregion

        #region --> private Methods

        /// <summary>
        /// Removes any previous listener first so handlers are never attached twice, then starts a
        /// server-mode AsynchronousSocket on ServicePort with an empty IpAddress. Handlers are
        /// attached before Start so the first connections already raise queued jobs. Called from
        /// Start and from the error handler.
        /// </summary>
        private void CreateListenerSocket()
        {
            DeleteListenerSocket();
            // ReSharper disable once RedundantAssignment
            var port = ServicePort;

            _logProvider.Log(@"Creating ListenerSocket", LogLevel.Info);

            _listenerSocket = new AsynchronousSocket
            {
                IpAddress = string.Empty,
                Port = port,
                SocketMode = AsynchronousSocketMode.Server
            };

            _listenerSocket.OnConnected += ListenerSocketOnConnected;
            _listenerSocket.OnDisconnected += ListenerSocketOnDisconnected;
            _listenerSocket.OnReceiveText += ListenerSocketOnReceiveText;
            _listenerSocket.OnError += ListenerSocketOnError;

            _listenerSocket.Start();


            _logProvider.Log(string.Format(@"ListenerSocket Created Successfully Port:{0}", port), LogLevel.Info);
        }

        /// <summary>
        /// Does nothing when no listener exists. Handlers are detached before Stop so events raised
        /// while stopping neither queue jobs nor re-enter ListenerSocketOnError; a failing Stop is
        /// logged and the field is cleared anyway.
        /// </summary>
        private void DeleteListenerSocket()
        {
            if (_listenerSocket == null) return;
            _logProvider.Log(@"Deleting ListenerSocket", LogLevel.Info);

            _listenerSocket.OnConnected -= ListenerSocketOnConnected;
            _listenerSocket.OnDisconnected -= ListenerSocketOnDisconnected;
            _listenerSocket.OnReceiveText -= ListenerSocketOnReceiveText;
            _listenerSocket.OnError -= ListenerSocketOnError;
            try
            {
                _listenerSocket.Stop();
            }
            catch (Exception ex)
            {
                _logProvider.Log(string.Format("Deleteing ListenerSocket Error \r\n {0}", ex), LogLevel.Error);
            }
            _listenerSocket = null;

            _logProvider.Log(@"ListenerSocket Deleted Successfully", LogLevel.Info);
        }

        /// <summary>
        /// Runs on the socket's thread and only enqueues; the worker later casts the payload to
        /// string, so the socket must deliver the endpoint as a string.
        /// </summary>
        private void ListenerSocketOnConnected(object socket)
        {
            _jobs.AddJob(new ServiceJob(ThreadPriority.Highest, ServiceJobKind.ClientConnected, socket));
        }
        /// <summary>
        /// فقط برای در صورت فعال بودن اندیپندت
        /// </summary>
        public void ListenerSocketOnConnectedIndependent()
        {
            // Lets Independent callers register a client without a socket by using a fixed
            // loopback endpoint; because Independent lookups compare only the text before ':', the
            // port in it never affects matching.
            ListenerSocketOnConnected("127.0.0.1:49552");
        }
        /// <summary>
        /// Like the connect handler it only queues; the entry is removed later on the worker
        /// thread.
        /// </summary>
        private void ListenerSocketOnDisconnected(object socket)
        {
            _jobs.AddJob(new ServiceJob(ThreadPriority.Highest, ServiceJobKind.ClientDisconnected, socket));
        }

        /// <summary>
        /// The event args carry both the raw text and the sender's endpoint, which the worker uses
        /// to parse the request and to address the reply.
        /// </summary>
        private void ListenerSocketOnReceiveText(ReceiveTextEventArgs receiveTextEventArgs)
        {
            _jobs.AddJob(new ServiceJob(ThreadPriority.Highest, ServiceJobKind.ReceivedCommand, receiveTextEventArgs));
        }
        /// <summary>
        /// Independent entry point for requests. The args' RemoteEndPoint must contain ':', because
        /// Independent lookups take Substring up to IndexOf(':') and a missing colon makes that
        /// throw, which ProcessReceivedCommand catches and logs.
        /// </summary>
        public void ListenerSocketOnReceiveTextIdependent(ReceiveTextEventArgs receiveTextEventArgs)
        {
            ListenerSocketOnReceiveText(receiveTextEventArgs);
        }
        /// <summary>
        /// The payload is the error text as a string, and the cast throws otherwise. The listener
        /// is rebuilt when IsListenerSocketAlive reports it dead or the text contains "WSAStartup"
        /// after its first character; rebuilding deletes the old socket, reinitialises the socket
        /// layer and creates a new listener on the same ServicePort.
        /// </summary>
        private void ListenerSocketOnError(object socket)
        {
            string errMessage = string.Empty;
            var socketAddress = (string)socket;
            _logProvider.Log(string.Format(@"ListenerSocketOnError()->ListenerSocket Error \r\n {0}", socketAddress), LogLevel.Error);

            if (!_listenerSocket.IsListenerSocketAlive(out errMessage) ||
                (socketAddress.IndexOf("WSAStartup") > 0)) // بعد از روشن شدن شبکه سوکت باید ری ایت شود
            {
                DeleteListenerSocket();

                _logProvider.Log(@"ReInitializeSockets", LogLevel.Info);
                try
                {
                    // A failed reinitialisation is only logged; CreateListenerSocket is still
                    // attempted so the service keeps trying to listen.
                    AsynchronousSocket.ReInitializeSockets();
                }
                catch (Exception err)
                {
                    _logProvider.Log(string.Format("ReInitializeSockets Error \r\n {0}", err), LogLevel.Error);
                }

                _logProvider.Log(@"Restarting ListenerSocket", LogLevel.Info);
                CreateListenerSocket();
            }

            // Logs the message IsListenerSocketAlive returned; that call always runs because it is
            // the left operand of ||.
            _logProvider.Log(string.Format("LockManagerIndependment->ListenerSocketOnError()-> errMessage \r\n {0}", errMessage), LogLevel.Warn);
        }

        /// <summary>
        /// Single consumer of the job queue, so jobs never run in parallel and each one sees the
        /// applications list as earlier jobs left it. A null from GetJob means nothing to do; job
        /// kinds other than the three below are ignored.
        /// </summary>
        private void WorkerThreadMethod()
        {
            while (_continue)
            {
                var job = _jobs.GetJob();
                if (job != null)
                {
                    switch (job.JobKind)
                    {
                        case ServiceJobKind.ClientConnected:
                            ProcessNewApplicationConnected((string)job.Data);
                            break;
                        case ServiceJobKind.ClientDisconnected:
                            ProcessApplicationDisconnected((string)job.Data);
                            break;
                        case ServiceJobKind.ReceivedCommand:
                            ProcessReceivedCommand((ReceiveTextEventArgs)job.Data);
                            break;
                    }
                }
                // The sleep runs after every iteration, even one that handled a job, so at most
                // two jobs are processed per second: ten queued requests take about five seconds
                // to drain.
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Serialises the record with ToString and sends it under _listenerSocketLock; after a
        /// successful send the receiver's activity time is refreshed, so idle timing counts from
        /// the last reply. Any exception, including one from a missing listener, is logged and not
        /// rethrown, and the activity time is then left unchanged.
        /// </summary>
        private void SendToClient(string remoteEndPoint, LockRecord rec)
        {
            lock (_listenerSocketLock)
            {
                try
                {
                    _listenerSocket.Send(remoteEndPoint, rec.ToString());
                    UpdateCurrentActiveDuration(remoteEndPoint);
                }
                catch (Exception err)
                {
                    _logProvider.Log(string.Format("SendToClient Error : \r\n {0}", err), LogLevel.Error);
                }
            }
        }

        /// <summary>
        /// Stamps StartActivateTime with the current time on the matching entry; the idle timers
        /// measure age from that stamp. In Independent mode the stored host part must contain the
        /// caller's host part, so a stored "host:5000" matches a caller "host:6000"; otherwise the
        /// full strings must be equal. An empty list or no match changes nothing.
        /// </summary>
        private void UpdateCurrentActiveDuration(string remoteEndPoint)
        {
            if (_applications.Count == 0)
                return;

            ApplicationDataIndependent currentApp = null;
            if (Independent)
            {
                currentApp = _applications.FirstOrDefault(ap => ap.ApplicationEndPoint.Substring(0, ap.ApplicationEndPoint.IndexOf(':')).Contains(remoteEndPoint.Substring(0, remoteEndPoint.IndexOf(':'))));
            }
            else
                currentApp = _applications.FirstOrDefault(ap => ap.ApplicationEndPoint == remoteEndPoint);

            if (currentApp != null) currentApp.StartActivateTime = DateTime.Now;
        }

        /// <summary>
        /// Adds an entry even if one with the same endpoint already exists, so duplicates are
        /// possible and lookups then pick the first. The verify methods fill in the entry's type on
        /// its first request when it has none.
        /// </summary>
        private void ProcessNewApplicationConnected(string remoteEndPoint)
        {
            lock (_applicationsLock)
            {
                _applications.Add(new ApplicationDataIndependent(remoteEndPoint, DateTime.Now));

                StartForSocketCheckingIdelTime();
            }
            _logProvider.Log(string.Format(@"Client Connected : {0}", remoteEndPoint), LogLevel.Info);
        }

        /// <summary>
        /// Removes at most one entry, the first whose endpoint matches by the same rule as
        /// UpdateCurrentActiveDuration. A disconnect for an endpoint that is not listed, for
        /// example one already moved to the backup list as idle, removes nothing.
        /// </summary>
        private void ProcessApplicationDisconnected(string remoteEndPoint)
        {
            ApplicationDataIndependent currentApp = null;
            lock (_applicationsLock)
            {
                if (Independent)
                {
                    currentApp = _applications.FirstOrDefault(ap => ap.ApplicationEndPoint.Substring(0, ap.ApplicationEndPoint.IndexOf(':')).Contains(remoteEndPoint.Substring(0, remoteEndPoint.IndexOf(':'))));
                }
                else currentApp = _applications.FirstOrDefault(ap => ap.ApplicationEndPoint == remoteEndPoint);

                if (currentApp != null) _applications.Remove(currentApp);
            }
            // Used only for the log line: true means another entry with exactly this endpoint is
            // still listed, such as a duplicate from a repeated connect.
            var hasApplicationInList = _applications.Any((n) => n.ApplicationEndPoint.Equals(remoteEndPoint));
            _logProvider.Log(string.Format(@"Client Disconnected : {0}  Application Type = {1}, _applications Count : {2}, remoteEndPoint : {3}, hasAplicationInList : {4}", remoteEndPoint, currentApp != null ? currentApp.ApplicationType : ApplicationType.UnKnown, _applications?.Count ?? 0, remoteEndPoint, hasApplicationInList), LogLevel.Info);

        }

        #region CheckIdleSocket
        /// <summary>
        /// Called on every connect but creates each timer only once. The socket check first fires
        /// after one minute and then every minute; the backup check first fires after ten minutes
        /// (600000 ms) and then every ten.
        /// </summary>
        private void StartForSocketCheckingIdelTime()
        {
            //این تایمر بررسی میکند که آیا لاک به مدت زمان استفاده نکرده باشد، کانکشن ان را قطع میکند یعنی نا معتبر می کند
            if (_verifyIdelSocketTimer == null)
                _verifyIdelSocketTimer = new Timer(this.OnVerifyIdelSocketTime, null, _timerIntervalForCheckIdelSocket * 60000, _timerIntervalForCheckIdelSocket * 60000);

            //اینتایمر بررسی میکند که مدت زمان گذشته از آخرین استفاده ایدل را یک بار اعتبار بدهد
            if (_verifyIdelAppTimer == null)
                _verifyIdelAppTimer = new Timer(this.OnVerifyIdelAppTime, null, 10 * 60000, 10 * 60000);
        }

        /// <summary>
        /// Moves every entry whose age since StartActivateTime reaches the idle threshold into the
        /// backup list. Convert.ToInt32 rounds TotalMinutes to the nearest integer, halves to even,
        /// so with threshold 6 an entry idle 5 min 40 s (5.67, rounds to 6) is moved while one idle
        /// 5 min 20 s (5.33, rounds to 5) stays.
        /// </summary>
        private void OnVerifyIdelSocketTime(object state)
        {
            if (_applications.Count == 0)
                return;
            _idelAppIndex = 0;
            lock (_applicationsLock)
            {
                while (_idelAppIndex < _applications.Count)
                {
                    // TotalMinutes is fractional; the rounding in the test below decides the
                    // cut-off.
                    _durationForCheckingIdelApp = DateTime.Now - _applications[_idelAppIndex].StartActivateTime;
                    if (Convert.ToInt32(_durationForCheckingIdelApp.TotalMinutes) >= _validIdelTimeForSocket)
                    {
                        // The entry keeps its StartActivateTime in the backup list, which is what
                        // the backup purge measures; the index is not advanced because RemoveAt
                        // shifts the next entry into the same slot.
                        _applicationsBackup.Add(_applications[_idelAppIndex]);
                        _applications.RemoveAt(_idelAppIndex);
                    }
                    else
                        _idelAppIndex++;
                }
            }
        }
        /// <summary>
        /// Drops backup entries whose age since their last activity rounds to the backup threshold
        /// or more; nothing refreshes StartActivateTime once an entry is here. With thresholds 6
        /// and 60, an entry idle from minute 0 is moved at about minute 6 and purged at the first
        /// ten-minute tick after its age reaches 60 minutes.
        /// </summary>
        private void OnVerifyIdelAppTime(object state)
        {
            if (_applicationsBackup.Count == 0)
                return;
            _idelAppIndex = 0;
            lock (_applicationsLock)
            {
                while (_idelAppIndex < _applicationsBackup.Count)
                {
                    _durationForCheckingIdelAppBackup = DateTime.Now - _applicationsBackup[_idelAppIndex].StartActivateTime;
                    if (Convert.ToInt32(_durationForCheckingIdelAppBackup.TotalMinutes) >= _validIdelTimeForAppBackup)
                    {
                        _applicationsBackup.RemoveAt(_idelAppIndex);
                    }
                    else _idelAppIndex++;
                }
            }
        }
        #endregion
        #region 21_3_56_t
        /// <summary>
        /// Parses the text into a LockRecord; unparsable text is logged at Info and dropped without
        /// a reply. Valid records are dispatched by LockRecordType, other types are ignored, and
        /// any exception from a handler is logged with the sender and raw data, leaving the client
        /// without a reply.
        /// </summary>
        private void ProcessReceivedCommand(ReceiveTextEventArgs rt)
        {
            if (!LockRecord.TryPars(rt.Data, out LockRecord receivedRecord, string.Empty))
            {
                _logProvider.Log(string.Format(@"Invalid LockRecord From {0}  Data : \r\n {1}",
                    rt.RemoteEndPoint, rt.Data), LogLevel.Info);
                return;
            }

            try
            {
                switch (receivedRecord.LockRecordType)
                {
                    case LockRecordType.ApplicationVerifyAndGetLockData:
                        // Decides the new-version flag with case-insensitive comparisons: the two
                        // WinKartNew types accept either of two markers, all other types a single
                        // marker. A null CustomerExtraData throws on ToUpper and lands in the
                        // catch below.
                        if (receivedRecord.ApplicationType == ApplicationType.WinKartNew || receivedRecord.ApplicationType == ApplicationType.WinKartNewCalcService)
                            _isNewVersion = receivedRecord.CustomerExtraData.ToUpper().Equals("NEWVERSION1400") ||
                                           receivedRecord.CustomerExtraData.ToUpper().Equals("NEW") ;
                        else _isNewVersion = receivedRecord.CustomerExtraData.ToUpper().Equals("NEWVERSION");

                        // Independent mode forces the flag on and stores the returned record in
                        // LockRecord instead of sending anything.
                        if (Independent)
                        {
                            _isNewVersion = true;
                            LockRecord = DoVerifyAndSendLockData_Idependent(receivedRecord.ApplicationType, rt.RemoteEndPoint, true, receivedRecord.Data, out LockStatusIndependent lockstatus);
                        }
                        else DoVerifyAndSendLockData(receivedRecord.ApplicationType, rt.RemoteEndPoint, true, receivedRecord.Data, out LockStatusIndependent lockStatus);
                        break;
                    // Verify-only requests leave _isNewVersion as the last lock-data request set
                    // it.
                    case LockRecordType.ApplicationVerifyLock:
                        if (Independent)
                            LockRecord = DoVerifyAndSendLockData_Idependent(receivedRecord.ApplicationType, rt.RemoteEndPoint, false, receivedRecord.Data, out LockStatusIndependent vlockStatus);
                        else DoVerifyAndSendLockData(receivedRecord.ApplicationType, rt.RemoteEndPoint, false, receivedRecord.Data, out LockStatusIndependent lockStatus);
                        break;
                    case LockRecordType.ApplicationLicenseActiveRequest:
                        // Only the text before the first '<' or '>' is kept as activation data:
                        // "abc<x>" splits into "abc" and "x", so Data becomes "abc". Data made
                        // only of those characters gives an empty array, and val[0] then throws
                        // into the catch.
                        string[] val = receivedRecord.Data.Split(new[] { "<", ">" }, StringSplitOptions.RemoveEmptyEntries);
                        bool isNewVersionVal = false;
                        // This flag is local and, unlike the lock-data case, leaves _isNewVersion
                        // untouched.
                        if (receivedRecord.ApplicationType == ApplicationType.WinKartNew || receivedRecord.ApplicationType == ApplicationType.WinKartNewCalcService)
                            isNewVersionVal = receivedRecord.CustomerExtraData.ToUpper().Equals("NEWVERSION1400") ||
                                           receivedRecord.CustomerExtraData.ToUpper().Equals("NEW");
                        else isNewVersionVal = receivedRecord.CustomerExtraData.ToUpper().Equals("NEWVERSION");
                        receivedRecord.Data = val[0];

                        // Old-version requests from these three types get
                        // ApplicationLoadLockDataFailed and nothing is saved; this reply goes
                        // through SendToClient in both modes.
                        if ((receivedRecord.ApplicationType == ApplicationType.WinKartNew ||
                             receivedRecord.ApplicationType == ApplicationType.Restaurant ||
                             receivedRecord.ApplicationType == ApplicationType.Jalrenex) && !isNewVersionVal)
                        {
                            LockRecord rec = new LockRecord
                            {
                                ApplicationType = receivedRecord.ApplicationType,
                                LockRecordType = LockRecordType.ApplicationLoadLockDataFailed
                            };
                            SendToClient(rt.RemoteEndPoint, rec);
                        }
                        else
                            DoActiveLicense(receivedRecord.ApplicationType, receivedRecord.Data, rt.RemoteEndPoint);
                        break;
                    case LockRecordType.ApplicationGetComputerId:
                        DoGetComputerId(receivedRecord.ApplicationType, rt.RemoteEndPoint);
                        break;
                    case LockRecordType.ApplicationLicenseDeactiveRequest:
                        DoDeactiveLicense(receivedRecord.ApplicationType, rt.RemoteEndPoint, receivedRecord.Data);
                        break;
                    case LockRecordType.ApplicationLicenseChangeStateRequest:
                        DoChangeLicenseState(receivedRecord.ApplicationType, rt.RemoteEndPoint, receivedRecord.Data);
                        break;
                }
            }
            catch (Exception err)
            {
                _logProvider.Log(string.Format("ProcessReceivedCommand Error From {0}  Data : \r\n {1} \r\n {2}", rt.RemoteEndPoint, rt.Data, err), LogLevel.Error);
            }
        }
        #endregion

        #region 21_3_56_d
        /// <summary>
        /// Parses the version type as an int and casts it to VersionType, so "1" becomes
        /// (VersionType)1 and non-numeric text throws FormatException into ProcessReceivedCommand's
        /// catch with no reply. On success every entry of the type drops its cached LockControl, so
        /// the next verify builds a fresh control that reads the new state.
        /// </summary>
        private void DoChangeLicenseState(ApplicationType applicationType, string remoteEndPoint, string strversionType)
        {
            _logProvider.Log(string.Format(@"Change License State for {0} : \r\n ApplicationType = {1}", remoteEndPoint, applicationType), LogLevel.Info);
            var receivedRecord = new LockRecord { ApplicationType = applicationType };
            var versionType = (VersionType)int.Parse(strversionType);

            if (ChangeLicenseState(applicationType, versionType))
            {
                receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseChangeStateOk;

                lock (_applicationsLock)
                {
                    _applications.Where(ap => ap.ApplicationType == applicationType).ToList().ForEach((ap) => ap.LockControl = null);
                }
            }
            else
            {
                receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseChangeStateFailed;
                _logProvider.Log(string.Format(@"Set license State Error {0} : \r\n ", remoteEndPoint), LogLevel.Error);
            }
            //اگر اندیپندت باشد به سوکت این پیام ارسال نشود و فقط به طرف فعال کننده ایدل ارسال شود
            if (!Independent) SendToClient(remoteEndPoint, receivedRecord);
        }

        /// <summary>
        /// Passes the deactivation values to LicenseDataIndependent and, on success, clears the
        /// cached LockControl of every entry of that type for the same reason as after a state
        /// change. The reply carries _UdCheckLockInterval.
        /// </summary>
        private void DoDeactiveLicense(ApplicationType applicationType, string remoteEndPoint, string licensedataValues)
        {
            _logProvider.Log(string.Format(@"Deactive License for {0} : \r\n ApplicationType = {1}", remoteEndPoint, applicationType), LogLevel.Warn);
            var receivedRecord = new LockRecord { ApplicationType = applicationType, CheckLockInterval = _UdCheckLockInterval };

            if (SetDeactiveLicense(applicationType, licensedataValues))
            {
                receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseDeactivationOk;

                lock (_applicationsLock)
                {
                    _applications.Where(ap => ap.ApplicationType == applicationType).ToList()
                        .ForEach((ap) => ap.LockControl = null);
                }
            }
            else
            {
                receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseDeactivationFailed;
                _logProvider.Log(string.Format(@"Set Deactive license Error {0} : \r\n ", remoteEndPoint), LogLevel.Error);
            }
            //اگر اندیپندت باشد به سوکت این پیام ارسال نشود و فقط به طرف فعال کننده ایدل ارسال شود
            if (!Independent) SendToClient(remoteEndPoint, receivedRecord);
            else
            {
                // Copies the reply's Data into LockRecord, which therefore must already exist.
                LockRecord.Data = receivedRecord.Data;
            }
        }

        /// <summary>
        /// Serves both verify-with-lock-data and verify-only requests for the caller at
        /// remoteEndPoint: finds its entry, records type and release date on first use, enforces
        /// instance limits, maps the resulting LockStatusIndependent to a LockRecordType, then
        /// sends the reply or writes it into LockRecord. lockStatus stays UnknownError when the
        /// caller is unknown or hits an instance limit; DoActiveLicense reads it to decide whether
        /// to deactivate.
        /// </summary>
        private void DoVerifyAndSendLockData(ApplicationType applicationType, string remoteEndPoint, bool sendLockData, string releaseDate, out LockStatusIndependent lockStatus)
        {
            int remainDays = 0;
            int nTAMobileVersionRemain = 0;

            lockStatus = LockStatusIndependent.UnknownError;

            _logProvider.Log(string.Format(@"VerifyLock {0} for {1} : \r\n ApplicationType = {2}", sendLockData ? @"And SendLockData" : string.Empty, remoteEndPoint, applicationType), LogLevel.Warn);

            int currentAppTypeCount;
            ApplicationDataIndependent currentApp;

            lock (_applicationsLock)
            {
                if (Independent)
                {
                    currentApp = _applications.FirstOrDefault(ap => ap.ApplicationEndPoint.Substring(0, ap.ApplicationEndPoint.IndexOf(':')).Contains(remoteEndPoint.Substring(0, remoteEndPoint.IndexOf(':'))));
                }
                else currentApp = _applications.FirstOrDefault(ap => ap.ApplicationEndPoint == remoteEndPoint);

                // Type and release date are recorded only once per entry, so later requests from
                // the same endpoint with another type or release date do not change them.
                if (currentApp != null && !currentApp.ApplicationType.HasValue)
                {
                    currentApp.ApplicationType = applicationType;
                    currentApp.ReleaseDate = string.IsNullOrEmpty(releaseDate) ? string.Empty : releaseDate;
                }

                // Counted under the lock after the type is set, so the caller itself is included
                // when it is not flagged. With MaxApplicationInstanceCount 2 and three unflagged
                // entries of this type the count is 3 and the caller is flagged; later callers
                // then count 2 again.
                currentAppTypeCount = _applications.Count(ap => ap.ApplicationType == applicationType && !ap.IsMaxInstanceLimit);
            }
            // An unregistered caller gets no reply in either mode and LockRecord is left
            // untouched.
            if (currentApp == null) return;

            var receivedRecord = new LockRecord { ApplicationType = applicationType };
            receivedRecord.CheckLockInterval = _UdCheckLockInterval;

            // The flag is sticky: a flagged entry keeps getting ApplicationMaxInstanceLimit until
            // it disconnects or is evicted as idle.
            if (currentApp.IsMaxInstanceLimit)
            {
                receivedRecord.LockRecordType = LockRecordType.ApplicationMaxInstanceLimit;
            }
            else
            {
                // Reuses the control cached on the first entry of this type, or builds a new one
                // with the current _isNewVersion. Controls are cached only after an Ok status
                // further down, so until then every request builds a new control.
                LockControlIndependent control = _applications.FirstOrDefault(ap => ap.ApplicationType == applicationType).LockControl
                                 ?? new LockControlIndependent(applicationType, _logProvider, _isNewVersion);
                // The calc-service type allows one unflagged instance; a second is flagged unless
                // the customer name, with spaces removed, contains the fixed marker text.
                if (applicationType == ApplicationType.WinKartNewCalcService && (currentAppTypeCount > 1
                                                                               && !control.GetCustomerName().Replace(" ", "").Contains("مشترینمونه")))
                {
                    currentApp.IsMaxInstanceLimit = true;
                    receivedRecord.LockRecordType = LockRecordType.ApplicationMaxInstanceLimit;
                }
                else if (applicationType != ApplicationType.WinKartNewCalcService && (control.MaxApplicationInstanceCount > 0 &&
                                              currentAppTypeCount > control.MaxApplicationInstanceCount))
                {
                    // For the other types a MaxApplicationInstanceCount of 0 or less means no
                    // limit; with a limit of 2, a count of 3 flags the caller here.
                    currentApp.IsMaxInstanceLimit = true;
                    receivedRecord.LockRecordType = LockRecordType.ApplicationMaxInstanceLimit;
                }
                else
                {
                    if (sendLockData)
                    {
                        #region SEND_LOCK_DATA
                        string lockData;

                        bool haveUsagePermission = false;
                        bool taHasMobileVersion = false;
                        bool taHasManagersDashboardDecSystem = false;
                        bool taHasThirdPartyWebservice = false;
                        bool taHasLogging = false;
                        bool taUseBasicWorkday = false;
                        int taMobileUsers = 0;
                        string reservedItemsByte = string.Empty;
                        // Fetches the lock data and its status together; lockData is the text
                        // later edited and sent back.
                        LockStatusIndependent lockStatusTemp = control.GetLockData(out lockData, releaseDate);

                        // Only these three types get package days and the feature values derived
                        // below; on success other types receive lockData with just the interval
                        // substituted.
                        if (applicationType == ApplicationType.WinKartNew || applicationType == ApplicationType.ETSTimeAttendance ||
                            applicationType == ApplicationType.ETSWebTimeAttendance)
                        {
                            remainDays = control.GetPackageDaysRemain();

                            var lockType = control.GetLicenseLockType();
                            var versionType = control.GetLicenseVersionType();

                            haveUsagePermission = control.GetLicenseYearlyUsagePermission();

                            // For locks other than LicenseCheck the features come from the lock
                            // adaptor. If any call inside the try throws, all five of those values
                            // fall back to false or 0; the mobile-version flag is read before the
                            // try, so an error there is not caught here.
                            if (lockType != LockType.LicenseCheck)
                            {
                                taHasMobileVersion = control.GetLockAdaptor().TimeAttendanceHasMobileVersion();
                                try
                                {
                                    taHasManagersDashboardDecSystem = control.GetLockAdaptor().TimeAttendanceHasManagersDashboardDecSystem();
                                    taHasThirdPartyWebservice = control.GetLockAdaptor().TimeAttendanceHasThirdPartyWebservice();
                                    taHasLogging = control.GetLockAdaptor().TimeAttendanceHasLogging();
                                    taMobileUsers = control.GetLockAdaptor().TAMobileUsers();
                                    taUseBasicWorkday = control.GetLockAdaptor().UseTABasicWorkday();
                                }
                                catch
                                {
                                    taHasManagersDashboardDecSystem = false;
                                    taHasThirdPartyWebservice = false;
                                    taHasLogging = false;
                                    taMobileUsers = 0;
                                    taUseBasicWorkday = false;
                                }
                                nTAMobileVersionRemain = 0;
                            }
                            else
                            {
                                // For LicenseCheck locks each feature is read from lockData by a
                                // fresh LicenseDataIndependent, and when the package reports 0
                                // remaining days the count is taken from GetActiveDate instead.
                                int tempTAMobileVersionRemain = 0;
                                taHasMobileVersion = GetLicenseTAHasMobileVersion(applicationType, lockData, out tempTAMobileVersionRemain);
                                nTAMobileVersionRemain = tempTAMobileVersionRemain;
                                taHasManagersDashboardDecSystem = GetLicenseTAHasManagersDashboardDecSystem(applicationType, lockData);
                                taHasThirdPartyWebservice = GetLicenseTAHasThirsPartyWebservice(applicationType, lockData);
                                taHasLogging = GetLicenseTAHasLogging(applicationType, lockData);
                                taMobileUsers = GetLicenseTAMobileUsers(applicationType, lockData);
                                taUseBasicWorkday = GetLicenseUseTABasicWorkday(applicationType, lockData);

                                if (remainDays == 0) remainDays = GetActiveDate(applicationType, lockData);
                            }

                            // With yearly usage permission on an active LicenseCheck license, 0
                            // remaining days turns the status into PackageUsageDateExpired;
                            // otherwise the days replace the placeholder, so 45 days gives
                            // "<>PACKAGEDAYSREMAIN=45".
                            if (!string.IsNullOrEmpty(lockData) && haveUsagePermission && lockType == LockType.LicenseCheck && versionType == VersionType.Active)
                            {
                                if (remainDays != 0)
                                    receivedRecord.Data = lockData.Replace(@"<>PACKAGEDAYSREMAIN=0", @"<>PACKAGEDAYSREMAIN=" + remainDays);
                                else lockStatusTemp = LockStatusIndependent.PackageUsageDateExpired;
                            }

                            if (!string.IsNullOrEmpty(lockData) &&
                                (versionType == VersionType.Active || lockType != LockType.LicenseCheck))
                            {
                                // Takes the piece at index 18 of lockData split on '<' and '>',
                                // the text after its first '=', and splits it on '^'. Items 0 and
                                // 1 are kept and items 2 to 8 are overwritten, so a value
                                // a^b^c^d^e^f^g^h^i with only the mobile version enabled is
                                // rebuilt as
                                // "RESERVEDITEMSBYTE=a^b^True^0^False^False^False^0^False";
                                // booleans print as "True" or "False".
                                var splittedLockData = lockData.Split(new[] { "<", ">" }, StringSplitOptions.RemoveEmptyEntries)[18].Split(new[] { '=' })[1].Split(new[] { '^' });
                                if (splittedLockData.Length >= 3)
                                {
                                    splittedLockData[0] = splittedLockData[0].ToString();
                                    splittedLockData[1] = splittedLockData[1].ToString();
                                    splittedLockData[2] = taHasMobileVersion.ToString();
                                    splittedLockData[3] = nTAMobileVersionRemain.ToString();
                                    splittedLockData[4] = taHasManagersDashboardDecSystem.ToString();
                                    splittedLockData[5] = taHasThirdPartyWebservice.ToString();
                                    splittedLockData[6] = taHasLogging.ToString();
                                    splittedLockData[7] = taMobileUsers.ToString();
                                    splittedLockData[8] = taUseBasicWorkday.ToString();
                                    reservedItemsByte = @"RESERVEDITEMSBYTE=" + string.Join("^", splittedLockData);
                                    // String.Replace swaps every occurrence of that piece's text
                                    // in lockData for the rebuilt one.
                                    receivedRecord.Data = lockData.Replace(lockData.Split(new[] { "<", ">" }, StringSplitOptions.RemoveEmptyEntries)[18], reservedItemsByte);
                                }
                            }
                        }

                        // For ParkometerService a valid status still requires the caller's IP to
                        // equal SERVERIP in the lock data; the lock data is stored in the static
                        // field first so later verify-only requests can repeat the check.
                        switch (lockStatusTemp)
                        {
                            case LockStatusIndependent.Ok:
                            case LockStatusIndependent.ValidAmani:
                            case LockStatusIndependent.ValidTrial:
                                {
                                    bool checkParkometerServer = (applicationType == ApplicationType.ParkometerService);
                                    if (checkParkometerServer)
                                    {
                                        _lockDataForParkometerService = lockData;
                                        LockStatusIndependent checkParkometerServiceServerIpResul = CheckParkometerServiceServerIp(lockData, remoteEndPoint);
                                        if (checkParkometerServiceServerIpResul != LockStatusIndependent.Ok)
                                            lockStatusTemp = checkParkometerServiceServerIpResul;
                                    }
                                }
                                break;
                        }
                        // Reported after any downgrade, so DoActiveLicense sees
                        // ParkometerServerIpNotMatch rather than Ok for a ParkometerService caller
                        // on the wrong machine.
                        lockStatus = lockStatusTemp;

                        switch (lockStatusTemp)
                        {
                            case LockStatusIndependent.Ok:
                            case LockStatusIndependent.ValidAmani:
                                // Ok and ValidAmani both send lock data with the interval filled
                                // in; package days are filled in for the three enriched types only
                                // when usage permission was granted.
                                receivedRecord.LockRecordType = LockRecordType.ApplicationLockData;
                                receivedRecord.Data = lockData.Replace(@"<>LOCKCHECKINTERVAL=0", @"<>LOCKCHECKINTERVAL=" +
                                    receivedRecord.CheckLockInterval);

                                if ((applicationType == ApplicationType.WinKartNew || applicationType == ApplicationType.ETSTimeAttendance ||
                                    applicationType == ApplicationType.ETSWebTimeAttendance) && haveUsagePermission)
                                    receivedRecord.Data = receivedRecord.Data.Replace(@"<>PACKAGEDAYSREMAIN=0", @"<>PACKAGEDAYSREMAIN=" + remainDays);

                                // For the two ETS types with a rebuilt reserved-items piece, Data
                                // is rebuilt from lockData with that piece replaced.
                                if (!string.IsNullOrEmpty(lockData) &&
                                    (applicationType == ApplicationType.ETSTimeAttendance ||
                                    applicationType == ApplicationType.ETSWebTimeAttendance) && !string.IsNullOrEmpty(reservedItemsByte))
                                    receivedRecord.Data = lockData.Replace(lockData.Split(new[] { "<", ">" }, StringSplitOptions.RemoveEmptyEntries)[18], reservedItemsByte);

                                // Only Ok caches the control on entries of this type that have
                                // none, so ValidAmani callers keep building a new control per
                                // request.
                                if (lockStatusTemp == LockStatusIndependent.Ok)
                                {
                                    lock (_applicationsLock)
                                    {
                                        var tempControl = control;
                                        _applications.Where(ap =>
                                                ap.ApplicationType == applicationType &&
                                                ap.LockControl == null).ToList().ForEach((ap) => ap.LockControl = tempControl);
                                    }
                                }
                                break;
                            // Expired packages still receive the lock data with the remaining-days
                            // placeholder filled, along with an error log.
                            case LockStatusIndependent.PackageUsageDateExpired:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationPackageUsageDateExpired;
                                receivedRecord.Data = lockData.Replace(@"<>LOCKCHECKINTERVAL=0", @"<>LOCKCHECKINTERVAL=" +
                                    receivedRecord.CheckLockInterval);
                                receivedRecord.Data = lockData.Replace(@"<>PACKAGEDAYSREMAIN=0", @"<>PACKAGEDAYSREMAIN=" +
                                    remainDays);
                                _logProvider.Log(string.Format(@"Package Validation Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            // This case and the similar ones below set only the record type and
                            // log; Data keeps whatever the enrichment steps above wrote, if
                            // anything.
                            case LockStatusIndependent.TAMobileVersionExpired:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationTAMobileVersionExpired;
                                _logProvider.Log(string.Format(@"TimeAttendance Mobile Version Validation Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.ValidTrial:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseValidTrial;
                                receivedRecord.Data = lockData.Replace(@"<>LOCKCHECKINTERVAL=0", @"<>LOCKCHECKINTERVAL=" +
                                    receivedRecord.CheckLockInterval);
                                break;
                            case LockStatusIndependent.LicenseExpirydate:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseExpire;
                                receivedRecord.Data = lockData.Replace(@"<>LOCKCHECKINTERVAL=0", @"<>LOCKCHECKINTERVAL=" +
                                    receivedRecord.CheckLockInterval);
                                break;
                            case LockStatusIndependent.OutOfSupportDate:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationOutOfSupportDate;
                                receivedRecord.Data = lockData.Replace(@"<>LOCKCHECKINTERVAL=0", @"<>LOCKCHECKINTERVAL=" +
                                    receivedRecord.CheckLockInterval);
                                _logProvider.Log(string.Format(@"Not Support Date Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.LicenseDeactive:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseDeactive;
                                _logProvider.Log(string.Format(@"License Deactive Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.DeactiveCodeFound:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationDeactiveCodeFound;
                                _logProvider.Log(string.Format(@"Deactive code found{0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.LicenseCheckError:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseNotMatch;
                                _logProvider.Log(string.Format(@"License not match {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.ApplicationIsOld:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationIsOld;
                                _logProvider.Log(string.Format(@"Application is old. Please use new version Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.LicenseIsOld:
                                receivedRecord.LockRecordType = LockRecordType.LicenseIsOld;
                                _logProvider.Log(string.Format(@"License is old. Please active new license! Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.ConfigIsNotBelongsToCustomer:
                                receivedRecord.LockRecordType = LockRecordType.ConfigIsNotBelongsToCustomer;
                                _logProvider.Log(string.Format(@"Config file is not belongs to this customer. {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.IncompatibleCurrentApplicationVersionWithLockPermission:
                                receivedRecord.LockRecordType = LockRecordType.IncompatibleCurrentApplicationVersionWithLockPermission;
                                _logProvider.Log(string.Format(@"The current version of the app is not compatible with the lock. {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.WinKartNotCalcService:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationVerifyLockFailed;
                                _logProvider.Log(string.Format(@"Winkart license has not calc service item  {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            // Both branches send ApplicationVerifyLockFailed; only the log text
                            // depends on the application type.
                            case LockStatusIndependent.ParkometerServerIpNotMatch:
                                if (applicationType == ApplicationType.ParkometerService)
                                {
                                    receivedRecord.LockRecordType = LockRecordType.ApplicationVerifyLockFailed;
                                    _logProvider.Log(string.Format("Parkometer server ip not match {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                }
                                else
                                {
                                    receivedRecord.LockRecordType = LockRecordType.ApplicationVerifyLockFailed;
                                    _logProvider.Log(string.Format(@"GetAdaptorData Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                }
                                break;
                            // FindLockError maps to ApplicationAccessDenide; every other unlisted
                            // status, UnknownError included, maps to ApplicationVerifyLockFailed.
                            default:
                                receivedRecord.LockRecordType = lockStatusTemp == LockStatusIndependent.FindLockError ? LockRecordType.ApplicationAccessDenide : LockRecordType.ApplicationVerifyLockFailed;
                                _logProvider.Log(string.Format(@"GetAdaptorData Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                        }
                        #endregion
                    }

                    else
                    {
                        #region VERIFY_LOCK
                        // The verify-only path calls VerifyLock and produces a record type but no
                        // lock data.
                        LockStatusIndependent lockStatusTemp = control.VerifyLock(releaseDate);

                        switch (lockStatusTemp)
                        {
                            case LockStatusIndependent.Ok:
                            case LockStatusIndependent.ValidAmani:
                            case LockStatusIndependent.ValidTrial:
                                {
                                    bool checkParkometerServer = (applicationType == ApplicationType.ParkometerService);
                                    if (checkParkometerServer)
                                    {
                                        // Uses the lock data cached by the last lock-data request,
                                        // from any caller, that reached the Parkometer check,
                                        // because this path has none of its own.
                                        LockStatusIndependent checkParkometerServiceServerIpResul = CheckParkometerServiceServerIp(_lockDataForParkometerService, remoteEndPoint);
                                        if (checkParkometerServiceServerIpResul != LockStatusIndependent.Ok)
                                            lockStatusTemp = checkParkometerServiceServerIpResul;
                                    }
                                }
                                break;
                        }

                        lockStatus = lockStatusTemp;
                        // Mirrors the lock-data mapping with verify record types: Ok and
                        // ValidAmani both become ApplicationVerifyLockOk, and only Ok caches the
                        // control.
                        if (lockStatusTemp == LockStatusIndependent.Ok)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationVerifyLockOk;

                            lock (_applicationsLock)
                            {
                                var tempControl = control;
                                _applications.Where(ap =>
                                        ap.ApplicationType == applicationType &&
                                        ap.LockControl == null).ToList().ForEach((ap) => ap.LockControl = tempControl);
                            }
                        }
                        else if (lockStatusTemp == LockStatusIndependent.ValidAmani)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationVerifyLockOk;
                        }
                        else if (lockStatusTemp == LockStatusIndependent.ValidTrial)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseValidTrial;
                        }
                        else if (lockStatusTemp == LockStatusIndependent.LicenseExpirydate)
                            receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseExpire;
                        else if (lockStatusTemp == LockStatusIndependent.OutOfSupportDate)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationOutOfSupportDate;
                            _logProvider.Log(string.Format(@"Not Support Date Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else if (lockStatusTemp == LockStatusIndependent.ApplicationIsOld)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationIsOld;
                            _logProvider.Log(string.Format(@"Application is old. Please use new version Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else if (lockStatusTemp == LockStatusIndependent.LicenseIsOld)
                        {
                            receivedRecord.LockRecordType = LockRecordType.LicenseIsOld;
                            _logProvider.Log(string.Format(@"License is old. Please active new license! Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else if (lockStatusTemp == LockStatusIndependent.ConfigIsNotBelongsToCustomer)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ConfigIsNotBelongsToCustomer;
                            _logProvider.Log(string.Format(@"Config is not belongs to this customer. {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else if (lockStatusTemp == LockStatusIndependent.IncompatibleCurrentApplicationVersionWithLockPermission)
                        {
                            receivedRecord.LockRecordType = LockRecordType.IncompatibleCurrentApplicationVersionWithLockPermission;
                            _logProvider.Log(string.Format(@"The current version of the app is not compatible with the lock. {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else if (lockStatusTemp == LockStatusIndependent.LicenseDeactive)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseDeactive;
                            _logProvider.Log(string.Format(@"License Deactive Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else if (lockStatusTemp == LockStatusIndependent.DeactiveCodeFound)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationDeactiveCodeFound;
                            _logProvider.Log(string.Format(@"Deactive code found{0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else if (lockStatusTemp == LockStatusIndependent.LicenseCheckError)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseNotMatch;
                            _logProvider.Log(string.Format(@"License not match {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else if (lockStatusTemp == LockStatusIndependent.WinKartNotCalcService)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationVerifyLockFailed;
                            _logProvider.Log(string.Format(@"Winkart license has not calc service item  {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else if (lockStatusTemp == LockStatusIndependent.ParkometerServerIpNotMatch)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationVerifyLockFailed;
                            _logProvider.Log(string.Format(@"Parkometer server ip not match {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationVerifyLockFailed;
                            _logProvider.Log(string.Format(@"VerifyLock Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        #endregion
                    }
                }
            }
            //اگر اندیپندت باشد به سوکت این پیام ارسال نشود و فقط به طرف فعال کننده ایدل ارسال شود
            if (Independent)
            {
                // The type is set to ApplicationLockData whatever the outcome and only Data is
                // copied, so the Independent caller learns the outcome from Data and the
                // lockStatus out value.
                LockRecord.LockRecordType = LockRecordType.ApplicationLockData;
                LockRecord.Data = receivedRecord.Data;
            }
            else SendToClient(remoteEndPoint, receivedRecord);
        }
        /// <summary>
        /// Runs the same checks and status mapping as DoVerifyAndSendLockData but never sends or
        /// touches LockRecord: it returns the reply record, or null for an unregistered caller, and
        /// ProcessReceivedCommand stores that return value in LockRecord.
        /// </summary>
        private LockRecord DoVerifyAndSendLockData_Idependent(ApplicationType applicationType, string remoteEndPoint, bool sendLockData, string releaseDate, out LockStatusIndependent lockStatus)
        {
            int remainDays = 0;
            int nTAMobileVersionRemain = 0;

            lockStatus = LockStatusIndependent.UnknownError;

            _logProvider.Log(string.Format(@"VerifyLock {0} for {1} : \r\n ApplicationType = {2}", sendLockData ? @"And SendLockData" : string.Empty, remoteEndPoint, applicationType), LogLevel.Warn);

            int currentAppTypeCount;
            ApplicationDataIndependent currentApp;

            lock (_applicationsLock)
            {
                // ProcessReceivedCommand calls this private method only when Independent is true,
                // so this branch, matching by host part, is the one taken.
                if (Independent)
                {
                    currentApp = _applications.FirstOrDefault(ap => ap.ApplicationEndPoint.Substring(0, ap.ApplicationEndPoint.IndexOf(':')).Contains(remoteEndPoint.Substring(0, remoteEndPoint.IndexOf(':'))));
                }
                else currentApp = _applications.FirstOrDefault(ap => ap.ApplicationEndPoint == remoteEndPoint);

                if (currentApp != null && !currentApp.ApplicationType.HasValue)
                {
                    currentApp.ApplicationType = applicationType;
                    currentApp.ReleaseDate = string.IsNullOrEmpty(releaseDate) ? string.Empty : releaseDate;
                }

                currentAppTypeCount = _applications.Count(ap => ap.ApplicationType == applicationType && !ap.IsMaxInstanceLimit);
            }
            // A null here ends up as the new value of LockRecord in ProcessReceivedCommand.
            if (currentApp == null) return null;

            var receivedRecord = new LockRecord { ApplicationType = applicationType };
            receivedRecord.CheckLockInterval = _UdCheckLockInterval;

            if (currentApp.IsMaxInstanceLimit)
            {
                receivedRecord.LockRecordType = LockRecordType.ApplicationMaxInstanceLimit;
            }
            else
            {
                LockControlIndependent control = _applications.FirstOrDefault(ap => ap.ApplicationType == applicationType).LockControl
                                 ?? new LockControlIndependent(applicationType, _logProvider, _isNewVersion);
                if (applicationType == ApplicationType.WinKartNewCalcService && (currentAppTypeCount > 1
                                                                               && !control.GetCustomerName().Replace(" ", "").Contains("مشترینمونه")))
                {
                    currentApp.IsMaxInstanceLimit = true;
                    receivedRecord.LockRecordType = LockRecordType.ApplicationMaxInstanceLimit;
                }
                else if (applicationType != ApplicationType.WinKartNewCalcService && (control.MaxApplicationInstanceCount > 0 &&
                                              currentAppTypeCount > control.MaxApplicationInstanceCount))
                {
                    currentApp.IsMaxInstanceLimit = true;
                    receivedRecord.LockRecordType = LockRecordType.ApplicationMaxInstanceLimit;
                }
                else
                {
                    if (sendLockData)
                    {
                        #region SEND_LOCK_DATA
                        string lockData;

                        bool haveUsagePermission = false;
                        bool taHasMobileVersion = false;
                        bool taHasManagersDashboardDecSystem = false;
                        bool taHasThirdPartyWebservice = false;
                        bool taHasLogging = false;
                        bool taUseBasicWorkday = false;
                        int taMobileUsers = 0;
                        string reservedItemsByte = string.Empty;
                        LockStatusIndependent lockStatusTemp = control.GetLockData(out lockData, releaseDate);

                        if (applicationType == ApplicationType.WinKartNew || applicationType == ApplicationType.ETSTimeAttendance ||
                            applicationType == ApplicationType.ETSWebTimeAttendance)
                        {
                            remainDays = control.GetPackageDaysRemain();

                            var lockType = control.GetLicenseLockType();
                            var versionType = control.GetLicenseVersionType();

                            haveUsagePermission = control.GetLicenseYearlyUsagePermission();

                            if (lockType != LockType.LicenseCheck)
                            {
                                taHasMobileVersion = control.GetLockAdaptor().TimeAttendanceHasMobileVersion();
                                try
                                {
                                    taHasManagersDashboardDecSystem = control.GetLockAdaptor().TimeAttendanceHasManagersDashboardDecSystem();
                                    taHasThirdPartyWebservice = control.GetLockAdaptor().TimeAttendanceHasThirdPartyWebservice();
                                    taHasLogging = control.GetLockAdaptor().TimeAttendanceHasLogging();
                                    taMobileUsers = control.GetLockAdaptor().TAMobileUsers();
                                    taUseBasicWorkday = control.GetLockAdaptor().UseTABasicWorkday();
                                }
                                catch
                                {
                                    taHasManagersDashboardDecSystem = false;
                                    taHasThirdPartyWebservice = false;
                                    taHasLogging = false;
                                    taMobileUsers = 0;
                                    taUseBasicWorkday = false;
                                }
                                nTAMobileVersionRemain = 0;
                            }
                            else
                            {
                                int tempTAMobileVersionRemain = 0;
                                taHasMobileVersion = GetLicenseTAHasMobileVersion(applicationType, lockData, out tempTAMobileVersionRemain);
                                nTAMobileVersionRemain = tempTAMobileVersionRemain;
                                taHasManagersDashboardDecSystem = GetLicenseTAHasManagersDashboardDecSystem(applicationType, lockData);
                                taHasThirdPartyWebservice = GetLicenseTAHasThirsPartyWebservice(applicationType, lockData);
                                taHasLogging = GetLicenseTAHasLogging(applicationType, lockData);
                                taMobileUsers = GetLicenseTAMobileUsers(applicationType, lockData);
                                taUseBasicWorkday = GetLicenseUseTABasicWorkday(applicationType, lockData);

                                if (remainDays == 0) remainDays = GetActiveDate(applicationType, lockData);
                            }

                            if (!string.IsNullOrEmpty(lockData) && haveUsagePermission && lockType == LockType.LicenseCheck && versionType == VersionType.Active)
                            {
                                if (remainDays != 0)
                                    receivedRecord.Data = lockData.Replace(@"<>PACKAGEDAYSREMAIN=0", @"<>PACKAGEDAYSREMAIN=" + remainDays);
                                else lockStatusTemp = LockStatusIndependent.PackageUsageDateExpired;
                            }

                            if (!string.IsNullOrEmpty(lockData) &&
                                (versionType == VersionType.Active || lockType != LockType.LicenseCheck))
                            {
                                // Same rebuild of the reserved-items piece as in the socket path:
                                // index 18 of the '<'/'>' split, items 2 to 8 replaced by the
                                // feature values.
                                var splittedLockData = lockData.Split(new[] { "<", ">" }, StringSplitOptions.RemoveEmptyEntries)[18].Split(new[] { '=' })[1].Split(new[] { '^' });
                                if (splittedLockData.Length >= 3)
                                {
                                    splittedLockData[0] = splittedLockData[0].ToString();
                                    splittedLockData[1] = splittedLockData[1].ToString();
                                    splittedLockData[2] = taHasMobileVersion.ToString();
                                    splittedLockData[3] = nTAMobileVersionRemain.ToString();
                                    splittedLockData[4] = taHasManagersDashboardDecSystem.ToString();
                                    splittedLockData[5] = taHasThirdPartyWebservice.ToString();
                                    splittedLockData[6] = taHasLogging.ToString();
                                    splittedLockData[7] = taMobileUsers.ToString();
                                    splittedLockData[8] = taUseBasicWorkday.ToString();
                                    reservedItemsByte = @"RESERVEDITEMSBYTE=" + string.Join("^", splittedLockData);
                                    receivedRecord.Data = lockData.Replace(lockData.Split(new[] { "<", ">" }, StringSplitOptions.RemoveEmptyEntries)[18], reservedItemsByte);
                                }
                            }
                        }

                        switch (lockStatusTemp)
                        {
                            case LockStatusIndependent.Ok:
                            case LockStatusIndependent.ValidAmani:
                            case LockStatusIndependent.ValidTrial:
                                {
                                    bool checkParkometerServer = (applicationType == ApplicationType.ParkometerService);
                                    if (checkParkometerServer)
                                    {
                                        // Writes the shared static cache here too, so Independent
                                        // and socket requests read each other's Parkometer lock
                                        // data.
                                        _lockDataForParkometerService = lockData;
                                        LockStatusIndependent checkParkometerServiceServerIpResul = CheckParkometerServiceServerIp(lockData, remoteEndPoint);
                                        if (checkParkometerServiceServerIpResul != LockStatusIndependent.Ok)
                                            lockStatusTemp = checkParkometerServiceServerIpResul;
                                    }
                                }
                                break;
                        }
                        // Set after the Parkometer downgrade, so the out value carries the final
                        // status.
                        lockStatus = lockStatusTemp;

                        switch (lockStatusTemp)
                        {
                            case LockStatusIndependent.Ok:
                            case LockStatusIndependent.ValidAmani:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationLockData;
                                receivedRecord.Data = lockData.Replace(@"<>LOCKCHECKINTERVAL=0", @"<>LOCKCHECKINTERVAL=" +
                                    receivedRecord.CheckLockInterval);

                                if ((applicationType == ApplicationType.WinKartNew || applicationType == ApplicationType.ETSTimeAttendance ||
                                    applicationType == ApplicationType.ETSWebTimeAttendance) && haveUsagePermission)
                                    receivedRecord.Data = receivedRecord.Data.Replace(@"<>PACKAGEDAYSREMAIN=0", @"<>PACKAGEDAYSREMAIN=" + remainDays);

                                if (!string.IsNullOrEmpty(lockData) &&
                                    (applicationType == ApplicationType.ETSTimeAttendance ||
                                    applicationType == ApplicationType.ETSWebTimeAttendance) && !string.IsNullOrEmpty(reservedItemsByte))
                                    receivedRecord.Data = lockData.Replace(lockData.Split(new[] { "<", ">" }, StringSplitOptions.RemoveEmptyEntries)[18], reservedItemsByte);
                                // As in the socket path, only Ok stores the control on entries of
                                // this type that have none.
                                if (lockStatusTemp == LockStatusIndependent.Ok)
                                {
                                    lock (_applicationsLock)
                                    {
                                        var tempControl = control;
                                        _applications.Where(ap =>
                                                ap.ApplicationType == applicationType &&
                                                ap.LockControl == null).ToList().ForEach((ap) => ap.LockControl = tempControl);
                                    }
                                }
                                break;
                            case LockStatusIndependent.PackageUsageDateExpired:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationPackageUsageDateExpired;
                                receivedRecord.Data = lockData.Replace(@"<>LOCKCHECKINTERVAL=0", @"<>LOCKCHECKINTERVAL=" +
                                    receivedRecord.CheckLockInterval);
                                receivedRecord.Data = lockData.Replace(@"<>PACKAGEDAYSREMAIN=0", @"<>PACKAGEDAYSREMAIN=" +
                                    remainDays);
                                _logProvider.Log(string.Format(@"Package Validation Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.TAMobileVersionExpired:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationTAMobileVersionExpired;
                                _logProvider.Log(string.Format(@"TimeAttendance Mobile Version Validation Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.ValidTrial:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseValidTrial;
                                receivedRecord.Data = lockData.Replace(@"<>LOCKCHECKINTERVAL=0", @"<>LOCKCHECKINTERVAL=" +
                                    receivedRecord.CheckLockInterval);
                                break;
                            case LockStatusIndependent.LicenseExpirydate:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseExpire;
                                receivedRecord.Data = lockData.Replace(@"<>LOCKCHECKINTERVAL=0", @"<>LOCKCHECKINTERVAL=" +
                                    receivedRecord.CheckLockInterval);
                                break;
                            case LockStatusIndependent.OutOfSupportDate:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationOutOfSupportDate;
                                receivedRecord.Data = lockData.Replace(@"<>LOCKCHECKINTERVAL=0", @"<>LOCKCHECKINTERVAL=" +
                                    receivedRecord.CheckLockInterval);
                                _logProvider.Log(string.Format(@"Not Support Date Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.LicenseDeactive:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseDeactive;
                                _logProvider.Log(string.Format(@"License Deactive Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.DeactiveCodeFound:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationDeactiveCodeFound;
                                _logProvider.Log(string.Format(@"Deactive code found{0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.LicenseCheckError:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseNotMatch;
                                _logProvider.Log(string.Format(@"License not match {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.ApplicationIsOld:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationIsOld;
                                _logProvider.Log(string.Format(@"Application is old. Please use new version Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.LicenseIsOld:
                                receivedRecord.LockRecordType = LockRecordType.LicenseIsOld;
                                _logProvider.Log(string.Format(@"License is old. Please active new license! Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.ConfigIsNotBelongsToCustomer:
                                receivedRecord.LockRecordType = LockRecordType.ConfigIsNotBelongsToCustomer;
                                _logProvider.Log(string.Format(@"Config is not belongs to customer. {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.IncompatibleCurrentApplicationVersionWithLockPermission:
                                receivedRecord.LockRecordType = LockRecordType.IncompatibleCurrentApplicationVersionWithLockPermission;
                                _logProvider.Log(string.Format(@"The current version of the app is not compatible with the lock. {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.WinKartNotCalcService:
                                receivedRecord.LockRecordType = LockRecordType.ApplicationVerifyLockFailed;
                                _logProvider.Log(string.Format(@"Winkart license has not calc service item  {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                            case LockStatusIndependent.ParkometerServerIpNotMatch:
                                if (applicationType == ApplicationType.ParkometerService)
                                {
                                    receivedRecord.LockRecordType = LockRecordType.ApplicationVerifyLockFailed;
                                    _logProvider.Log(string.Format("Parkometer server ip not match {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                }
                                else
                                {
                                    receivedRecord.LockRecordType = LockRecordType.ApplicationVerifyLockFailed;
                                    _logProvider.Log(string.Format(@"GetAdaptorData Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                }
                                break;
                            default:
                                receivedRecord.LockRecordType = lockStatusTemp == LockStatusIndependent.FindLockError ? LockRecordType.ApplicationAccessDenide : LockRecordType.ApplicationVerifyLockFailed;
                                _logProvider.Log(string.Format(@"GetAdaptorData Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                                break;
                        }
                        #endregion
                    }

                    else
                    {
                        #region VERIFY_LOCK
                        // Verify-only path; as in DoVerifyAndSendLockData it leaves Data unset and
                        // reports only a record type.
                        LockStatusIndependent lockStatusTemp = control.VerifyLock(releaseDate);

                        switch (lockStatusTemp)
                        {
                            case LockStatusIndependent.Ok:
                            case LockStatusIndependent.ValidAmani:
                            case LockStatusIndependent.ValidTrial:
                                {
                                    bool checkParkometerServer = (applicationType == ApplicationType.ParkometerService);
                                    if (checkParkometerServer)
                                    {
                                        LockStatusIndependent checkParkometerServiceServerIpResul = CheckParkometerServiceServerIp(_lockDataForParkometerService, remoteEndPoint);
                                        if (checkParkometerServiceServerIpResul != LockStatusIndependent.Ok)
                                            lockStatusTemp = checkParkometerServiceServerIpResul;
                                    }
                                }
                                break;
                        }

                        lockStatus = lockStatusTemp;
                        // Same chain as the socket path; Ok and ValidAmani both map to
                        // ApplicationVerifyLockOk.
                        if (lockStatusTemp == LockStatusIndependent.Ok)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationVerifyLockOk;

                            lock (_applicationsLock)
                            {
                                var tempControl = control;
                                _applications.Where(ap =>
                                        ap.ApplicationType == applicationType &&
                                        ap.LockControl == null).ToList().ForEach((ap) => ap.LockControl = tempControl);
                            }
                        }
                        else if (lockStatusTemp == LockStatusIndependent.ValidAmani)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationVerifyLockOk;
                        }
                        else if (lockStatusTemp == LockStatusIndependent.ValidTrial)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseValidTrial;
                        }
                        else if (lockStatusTemp == LockStatusIndependent.LicenseExpirydate)
                            receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseExpire;
                        else if (lockStatusTemp == LockStatusIndependent.OutOfSupportDate)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationOutOfSupportDate;
                            _logProvider.Log(string.Format(@"Not Support Date Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else if (lockStatusTemp == LockStatusIndependent.ApplicationIsOld)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationIsOld;
                            _logProvider.Log(string.Format(@"Application is old. Please use new version Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else if (lockStatusTemp == LockStatusIndependent.LicenseIsOld)
                        {
                            receivedRecord.LockRecordType = LockRecordType.LicenseIsOld;
                            _logProvider.Log(string.Format(@"License is old. Please active new license! Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else if (lockStatusTemp == LockStatusIndependent.ConfigIsNotBelongsToCustomer)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ConfigIsNotBelongsToCustomer;
                            _logProvider.Log(string.Format(@"Config is not belongs to customer {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else if (lockStatusTemp == LockStatusIndependent.IncompatibleCurrentApplicationVersionWithLockPermission)
                        {
                            receivedRecord.LockRecordType = LockRecordType.IncompatibleCurrentApplicationVersionWithLockPermission;
                            _logProvider.Log(string.Format(@"The current version of the app is not compatible with the lock {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else if (lockStatusTemp == LockStatusIndependent.LicenseDeactive)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseDeactive;
                            _logProvider.Log(string.Format(@"License Deactive Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else if (lockStatusTemp == LockStatusIndependent.DeactiveCodeFound)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationDeactiveCodeFound;
                            _logProvider.Log(string.Format(@"Deactive code found{0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else if (lockStatusTemp == LockStatusIndependent.LicenseCheckError)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationLicenseNotMatch;
                            _logProvider.Log(string.Format(@"License not match {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else if (lockStatusTemp == LockStatusIndependent.WinKartNotCalcService)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationVerifyLockFailed;
                            _logProvider.Log(string.Format(@"Winkart license has not calc service item  {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else if (lockStatusTemp == LockStatusIndependent.ParkometerServerIpNotMatch)
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationVerifyLockFailed;
                            _logProvider.Log(string.Format(@"Parkometer server ip not match {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        else
                        {
                            receivedRecord.LockRecordType = LockRecordType.ApplicationVerifyLockFailed;
                            _logProvider.Log(string.Format(@"VerifyLock Error {0} : \r\n {1}", remoteEndPoint, lockStatusTemp), LogLevel.Error);
                        }
                        #endregion
                    }
                }
            }
            // The returned record always carries _UdCheckLockInterval and the mapped type; for a
            // flagged caller it carries nothing else.
            return receivedRecord;
        }
        #endregion
        #region both

        /// <summary>
        /// Each helper builds a fresh LicenseDataIndependent for the type and wraps lockData in a
        /// one-element list because the reader methods take a list; nothing is cached between
        /// calls. This one also returns the mobile version's remaining count, which becomes item 3
        /// of the reserved-items piece.
        /// </summary>
        private bool GetLicenseTAHasMobileVersion(ApplicationType applicationType, string lockData, out int nTAMobileVersionRemain)
        {
            List<string> dataForActive = new List<string>(1);
            LicenseDataIndependent licenseData = new LicenseDataIndependent(applicationType, _logProvider);

            dataForActive.Add(lockData);
            return licenseData.GetLicenseTAHasMobileVersion(dataForActive, out nTAMobileVersionRemain);
        }

        /// <summary>
        /// Same single-item wrapping; the result becomes item 4 of the reserved-items piece.
        /// </summary>
        private bool GetLicenseTAHasManagersDashboardDecSystem(ApplicationType applicationType, string lockData)
        {
            List<string> dataForActive = new List<string>(1);
            LicenseDataIndependent licenseData = new LicenseDataIndependent(applicationType, _logProvider);

            dataForActive.Add(lockData);
            return licenseData.GetLicenseTAHasManagersDashboardDecSystem(dataForActive);
        }

        /// <summary>
        /// Same wrapping; the result becomes item 5 of the reserved-items piece.
        /// </summary>
        private bool GetLicenseTAHasThirsPartyWebservice(ApplicationType applicationType, string lockData)
        {
            List<string> dataForActive = new List<string>(1);
            LicenseDataIndependent licenseData = new LicenseDataIndependent(applicationType, _logProvider);

            dataForActive.Add(lockData);
            return licenseData.GetLicenseTAHasThirsPartyWebservice(dataForActive);
        }

        /// <summary>
        /// Same wrapping; the result becomes item 6 of the reserved-items piece.
        /// </summary>
        private bool GetLicenseTAHasLogging(ApplicationType applicationType, string lockData)
        {
            List<string> dataForActive = new List<string>(1);
            LicenseDataIndependent licenseData = new LicenseDataIndependent(applicationType, _logProvider);

            dataForActive.Add(lockData);
            return licenseData.GetLicenseTAHasLogging(dataForActive);
        }

        /// <summary>
        /// Same wrapping; the count becomes item 7 of the reserved-items piece.
        /// </summary>
        private int GetLicenseTAMobileUsers(ApplicationType applicationType, string lockData)
        {
            List<string> dataForActive = new List<string>(1);
            LicenseDataIndependent licenseData = new LicenseDataIndependent(applicationType, _logProvider);

            dataForActive.Add(lockData);
            return licenseData.GetLicenseTAMobileUsers(dataForActive);
        }

        /// <summary>
        /// Same wrapping; the result becomes item 8 of the reserved-items piece.
        /// </summary>
        private bool GetLicenseUseTABasicWorkday(ApplicationType applicationType, string lockData)
        {
            List<string> dataForActive = new List<string>(1);
            LicenseDataIndependent licenseData = new LicenseDataIndependent(applicationType, _logProvider);

            dataForActive.Add(lockData);
            return licenseData.GetLicenseUseTABasicWorkday(dataForActive);
        }

        /// <summary>
        /// Used only when the package reports 0 remaining days; a 0 from GetActiveDateBySetupTime
        /// then turns the status into PackageUsageDateExpired for usage-permitted active licenses.
        /// </summary>
        private int GetActiveDate(ApplicationType applicationType, string lockData)
        {
            List<string> dataForActive = new List<string>(1);
            LicenseDataIndependent licenseData = new LicenseDataIndependent(applicationType, _logProvider);

            dataForActive.Add(lockData);
            return licenseData.GetActiveDateBySetupTime(dataForActive);
        }

        /// <summary>
        /// Saves activation data and, when that works, immediately runs the full lock-data
        /// verification for the same caller so it receives fresh lock data. Any status other than
        /// Ok or ValidAmani, ValidTrial included, then sets the license state to Deactive. A failed
        /// save is only logged and no reply is sent.
        /// </summary>
        private void DoActiveLicense(ApplicationType applicationType, string activationData, string remoteEndPoint)
        {
            _logProvider.Log(string.Format(@"Active License for {0} : \r\n ApplicationType = {1}", remoteEndPoint, applicationType), LogLevel.Warn);

            LockStatusIndependent result = SaveActivationData(applicationType, activationData);
            if (result == LockStatusIndependent.RegActivationDataOk)
            {
                string usnReleaseDate;
                // The default release date is today as a four-digit year, two-digit month and
                // two-digit day; in a .NET custom format '/' is replaced by the current culture's
                // date separator.
                DateTime currentDate = DateTime.Now.Date;
                usnReleaseDate = currentDate.ToString("yyyy/MM/dd");
                lock (_applicationsLock)
                {
                    // Dropping cached controls forces the verification below to build a control
                    // that reads the newly saved data.
                    _applications.Where(ap => ap.ApplicationType == applicationType).ToList()
                        .ForEach((ap) => ap.LockControl = null);
                    try
                    {
                        ApplicationDataIndependent currentApp = null;
                        // The release date comes from the live entry if one matches, else from a
                        // backup entry with the same type and exact endpoint, so a client evicted
                        // as idle still contributes its date. In Independent mode the live lookup
                        // ignores the type. Errors in this lookup are swallowed and today's date
                        // is kept.
                        if (Independent)
                        {
                            currentApp = _applications.FirstOrDefault(ap => ap.ApplicationEndPoint.Substring(0, ap.ApplicationEndPoint.IndexOf(':')).Contains(remoteEndPoint.Substring(0, remoteEndPoint.IndexOf(':'))));
                        }
                        else currentApp = _applications.FirstOrDefault(ap => ap.ApplicationType == applicationType && ap.ApplicationEndPoint == remoteEndPoint);

                        if (currentApp != null)
                        {
                            usnReleaseDate = currentApp.ReleaseDate;
                        }
                        else
                        {
                            currentApp = _applicationsBackup.FirstOrDefault(ap => ap.ApplicationType == applicationType && ap.ApplicationEndPoint == remoteEndPoint);
                            if (currentApp != null) usnReleaseDate = currentApp.ReleaseDate;
                        }
                    }
                    catch { }
                }
                LockStatusIndependent lockStatus;
                // Runs in both modes; in Independent mode it writes the outcome into LockRecord
                // instead of sending.
                DoVerifyAndSendLockData(applicationType, remoteEndPoint, true, usnReleaseDate, out lockStatus);
                if (lockStatus != LockStatusIndependent.Ok && (lockStatus != LockStatusIndependent.ValidAmani))
                    ChangeLicenseState(applicationType, VersionType.Deactive);
            }
            else _logProvider.Log(string.Format(@"SaveActivationData Error {0} : \r\n {1}", remoteEndPoint, result), LogLevel.Error);
        }

        /// <summary>
        /// Compares the caller's host with the SERVERIP value in lockData using exact string
        /// equality. A missing SERVERIP entry, a mismatch or any exception, such as one from a null
        /// lockData, all return ParkometerServerIpNotMatch; only equality returns Ok.
        /// </summary>
        private LockStatusIndependent CheckParkometerServiceServerIp(string lockData, string remoteEndPoint)
        {
            try
            {
                //پیدا کردن آی پی و پورت سیستمی که به لاک متصل است
                _logProvider.Log(string.Format("1- remoteEndPoint ip  \r\n  :{0} ", remoteEndPoint), LogLevel.Warn);
                // Keeps the text before the first ':', so "host:5000" gives "host".
                string remoteEndPointIp = remoteEndPoint.Split(':')[0];
                _logProvider.Log(string.Format("2- server Ip  \r\n  :{0} ", remoteEndPointIp), LogLevel.Warn);

                //پیدا کردن آی پی لاک برای مشتری
                string[] splitedLockdataIntoList = lockData.Split(new[] { "<", ">" }, StringSplitOptions.RemoveEmptyEntries);
                // Keeps only pieces with exactly one '=', so "SERVERIP=h" yields key SERVERIP and
                // value h while "SERVERIP=h=x" is skipped; the first matching piece wins.
                string[] parkometerServerIp = splitedLockdataIntoList.Select(item => item.Split('=')).Where(arrayTmp => arrayTmp.Length == 2).FirstOrDefault(item => item[0] == @"SERVERIP");


                if (parkometerServerIp != null)
                {
                    _logProvider.Log(string.Format("3- lockserver Ip  \r\n  :{0} ", parkometerServerIp[1]), LogLevel.Warn);

                    if (remoteEndPointIp.Equals(parkometerServerIp[1]))
                        return LockStatusIndependent.Ok;
                    _logProvider.Log(string.Format("Parkometer server ip not match \r\n parkometer server ip :{0} : \r\n Lock server ip :{1}",
                                       remoteEndPointIp, parkometerServerIp[1]), LogLevel.Error);
                }
                return LockStatusIndependent.ParkometerServerIpNotMatch;
            }
            catch (Exception ex)
            {
                _logProvider.Log(string.Format("Get parkometer server ip error  for {0} : \r\n {1}", remoteEndPoint, ex.Message), LogLevel.Error);
                return LockStatusIndependent.ParkometerServerIpNotMatch;
            }
        }

        /// <summary>
        /// Builds the reply with _UdCheckLockInterval; an empty ID gives
        /// ApplicationGetComputerIdFailad, otherwise Data and ComputerIdIdent both hold the
        /// "COMPUTERID=..." text. In Independent mode the same text, possibly empty, is written
        /// into LockRecord, which must already exist.
        /// </summary>
        private void DoGetComputerId(ApplicationType applicationType, string remoteEndPoint)
        {
            _logProvider.Log(string.Format(@"Get Id for {0} : \r\n ApplicationType = {1}", remoteEndPoint, applicationType), LogLevel.Info);
            var receivedRecord = new LockRecord { ApplicationType = applicationType, CheckLockInterval = _UdCheckLockInterval };

            string computerId = GetComputerId(applicationType);
            if (string.IsNullOrEmpty(computerId))
                receivedRecord.LockRecordType = LockRecordType.ApplicationGetComputerIdFailad;
            else
            {
                receivedRecord.LockRecordType = LockRecordType.ApplicationGetComputerIdOk;
                receivedRecord.Data = computerId;
                receivedRecord.ComputerIdIdent = computerId;
            }
            //اگر اندیپندت باشد به سوکت این پیام ارسال نشود و فقط به طرف فعال کننده ایدل ارسال شود
            if (Independent)
            {
                LockRecord.Data = computerId;
                LockRecord.ComputerIdIdent = computerId;
            }
            else SendToClient(remoteEndPoint, receivedRecord);
        }

        /// <summary>
        /// For Jalrenex the installed version string loses its dots and is parsed as an int, so
        /// "1.5.8" gives 158 and uses the Jalrenex-only routine while "1.5.7" gives 157 and uses
        /// the general one; a parse failure throws to the caller. A found value is prefixed with
        /// "COMPUTERID="; an empty or null value is returned unchanged so the caller's
        /// IsNullOrEmpty test catches it.
        /// </summary>
        private string GetComputerId(ApplicationType applicationType)
        {
            ComputerId computerId = new ComputerId(applicationType, _logProvider);

            if (applicationType == ApplicationType.Jalrenex && Convert.ToInt32(new SoftwareVersionIndependent().GetAppVersion(ApplicationType.Jalrenex).Replace(".", string.Empty)) >= 158)
                computerId.GetComputerId_JustForJalrenex();
            else computerId.GetComputerId();

            if (string.IsNullOrEmpty(computerId.ComputerIdValue))
            {
                _logProvider.Log(string.Format("خطا در درخواست بازیابی شناسه سیستم\r\n "), LogLevel.Error);
                return computerId.ComputerIdValue;
            }
            return string.Format(@"COMPUTERID={0}", computerId.ComputerIdValue);
        }



        /// <summary>
        /// Turns LicenseDataIndependent's bool into the RegActivationDataOk or
        /// RegActivationDataFailed status that DoActiveLicense tests.
        /// </summary>
        private LockStatusIndependent SaveActivationData(ApplicationType applicationType, string activationData)
        {
            LicenseDataIndependent licenseData = new LicenseDataIndependent(applicationType, _logProvider);
            return licenseData.SaveActivationData(activationData) ? LockStatusIndependent.RegActivationDataOk : LockStatusIndependent.RegActivationDataFailed;
        }

        /// <summary>
        /// Returns LicenseDataIndependent's own success flag, from which DoDeactiveLicense picks
        /// the reply type.
        /// </summary>
        private bool SetDeactiveLicense(ApplicationType applicationType, string licensedataValues)
        {
            LicenseDataIndependent licenseData = new LicenseDataIndependent(applicationType, _logProvider);
            return licenseData.DeactiveLicense(licensedataValues);
        }

        /// <summary>
        /// Used by DoChangeLicenseState and by DoActiveLicense, which forces Deactive when
        /// verification after activation does not end in Ok or ValidAmani.
        /// </summary>
        private bool ChangeLicenseState(ApplicationType applicationType, VersionType versionType)
        {
            LicenseDataIndependent licenseData = new LicenseDataIndependent(applicationType, _logProvider);
            return licenseData.ChangeLicenseState(versionType);
        }

        #endregion

        #endregion


    }
}
