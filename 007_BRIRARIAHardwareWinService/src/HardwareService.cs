/*
 * Holds the hardware service's shared state (ports, flags, threads, timers and many lock objects)
 * and runs its self-update from the database. The full constructor sets the thread culture and
 * builds an optional SOAP client. It then loads the connection string, resolves the service folder
 * and reads client-mode items, and starts a one-minute timer when scheduled valid-card sending is
 * configured. For updating, UpdateDownloadedWinService compares the version in the first
 * DBSettings row with the running executable's file version. When newer, it writes the DBUpdates
 * zip blob into an Update folder, extracts it into Service_Extracted and, if the database grants
 * permission, launches the external updater. Launching the updater sets _isClosing, which makes
 * any later UpdateDownloadedWinService call return at once.
 */
using AutoMapper;
using Briraria.LockAdaptor;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Hardware.WinService.NavyWebservice;
using BRIRARIA.Utils;
using BRIRARIA.Utils.Service;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Contexts;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using UCSAPICOMLib;
using BrirariaClocks;
using BRIRARIA.Hardware.WinService.Facilities.Log;
using Common = BRIRARIA.Hardware.WinService.CommonService;
using SuperSocket.SocketBase;
using System.ServiceModel.Channels;
using ServiceExportApplication = BRIRARIA.Utils.Service.ServiceExportApplication;


namespace BRIRARIA.Hardware.WinService {
  public partial class HardwareService
    {
       #region Events
        public event MyEventHandler MyEvent;
        #endregion
        #region Constants
        private const string BRIRARIA_FREE_SMS_DESCRIPTION_SCHOOL = "(ارسال پیام کوتاه رایگان (مشتریان مدارس";
        private const string BRIRARIA_FREE_SMS_DESCRIPTION_OTHERS = "(ارسال پیام کوتاه رایگان (سایر مشتریان";
        private const int WinServiceWaitTimeOutByMinute = 5;
        private const int AutoSetDateTimeDuration = 14400000; //every 4 hours
        private const string Key_ConfigAutoUpdate = "AutoUpdateActivate";
        private const string Key_ConfigHasMultiService = "HasMultiService";
        /// <summary>
        /// 2,400,000 milliseconds is 40 minutes.
        /// </summary>
        private const int AutoUpdateIntervalMilliseconds = 2400000;
        private const string OkStr = "OK";
        private const string ErrorStr = "ERROR";

        private const string RecordSplitter = "<RS>";
        private const string CipherDataText = "BRIRARIAWinService";
        private const int MaxRecordsOfEachPacket = 10;
        private const int RunWinKartIdleTime = 30000;
        private const int ReadDateTimePeriod = 50000;
        private const int CheckDateTimeTickCount = 15000;
        #endregion
        #region Variables
        private DateTime _lastRunTime;
        private DateTime _lastRunTimeForEtsValidPersonUpdate;
        /// <summary>
        /// Set once by the constructors and never replaced.
        /// </summary>
        private readonly ApplicationLock _applicationLock;
        public System.Boolean DeviceRepeatCheck { get; set; } = true;
        public int DeviceRepeatCheckDuration { get; set; } = 0;
        private readonly ILogProvider _logProvider;
        private readonly System.ComponentModel.Composition.Hosting.CompositionContainer _container;

        private List<ServiceUser> _serviceUsers;
        private List<ServiceExportApplication> _serviceExportApplications;
        private ThreadSafeJobManager<ServiceJob> _jobs;
        private List<HardwareThread> _hardwareThreads;
        private List<int> _hardwareWithoutPing;
        private AsynchronousSocket _listenerSocket;
        private bool _continue;
        private bool _continueClient;
        private bool _continueFace122Client;
        private bool _continueClientModeFaceZ;

        private Thread _workerThread;
        private Thread _workerHardwareActionThread;
        private Thread _workerSendSmsThread;
        private Thread _clientListenerThread;
        private Thread _clientModeFaceListenerThread;
        private Thread _listenerForClockToolsCommunicationThread;
        private Thread _clientListenerFace122Thread;

        private int _lastReadDateTimeTickCount;
        private int _lastReadDateTimeTickCountWebSocket;
        private int _lastReadDateTimeTickCountForAutomaticAdjustDateTime;
        private int _nextRefreshTickCount;
        private int _nextRefreshTickCountForAutomaticAdjustDateTime;
        private bool _mustDoCheckDateTime;
        private bool _firstWinKartLoad;
        private bool _hasTodayPcCheckActivityPermission;
        private Thread _clientListenerEClockThread;

        private List<StFaceZClientModeItems> _clientModeDeviceIPList;

        private BrirariaClocks.DateType _DateType { get; set; }

        #region ZK Required Objects
        private BRIRARIA.DataAccessLayer.Hardware.EOSDB _brirariaDb = null;
        private List<string> _invalidSerial = new List<string>();
        private bool _completeStartingHardwareThreadsDone = false;
        private LorneNia.LorneNia _lorneNia = null;
        private List<string> _eclockValidSerial = new List<string>();
        private bool _forceClockSocket = false;
        private List<SendValidCardSendingSchedules> _validCardSendingSchedulesList = null;
        /// <summary>
        /// Three status slots, all false until code elsewhere sets them.
        /// </summary>
        private bool[] _validCardSendingStatus = new bool[3];
        /// <summary>
        /// With _endTime this spans from zero to three minutes: TimeSpan(0, 0, 0) here and
        /// TimeSpan(0, 3, 0) below.
        /// </summary>
        private TimeSpan _startTime = new TimeSpan(0, 0, 0);
        private TimeSpan _endTime = new TimeSpan(0, 3, 0);
        /// <summary>
        /// Set to true by CallUpdater; once true, UpdateDownloadedWinService returns false
        /// immediately, so no second update starts while the updater is running.
        /// </summary>
        private bool _isClosing = false;
        private DBExportManager _dbExportManager = null;
        private readonly Dictionary<int, WinKartData> _hardwareGroupsWinkart = new Dictionary<int, WinKartData>();
        private bool _isInDeleteMode = false;

        /// <summary>
        /// Default connection string used only until the full constructor replaces it via
        /// LoadAppConnectionString. If building the SOAP client throws first, that assignment is
        /// skipped and this default stays in effect.
        /// </summary>
        private string _appConnectionString = "Data Source=.;Persist Security Info=False;User ID=winservice;Password=YOUR_PASSWORD;Initial Catalog=EOSDB";
        /// <summary>
        /// Each of these lock objects guards one shared resource or step among the service's
        /// threads; a lock only serialises code that takes the same object.
        /// </summary>
        private object _face120_160_PostSocketLock = new object();
        private object _face120_160_PostSocketEClockLock = new object();

        private object _face120_160_GetSocketLock = new object();
        private object _formatDateTimeLock = new object();
        private object _registerIntoDBLock = new object();
        private object _sendOkLock = new object();
        private object _setPcCheckLock = new object();
        private object _addToListLock = new object();
        private object _dbAccessLock = new object();
        private object _addToListWebSocketLock = new object();
        private object _sendToThreadLock = new object();
        private object _findThreadLock = new object();
        private object _prepareRecordForThreadVirdi = new object();
        private object _prepareRecordForThreadEClockWebSocket = new object();

        private object _VirdiGetAccessLogEventLock = new object();
        private object _VirdiGetAccessRealLogEventLock = new object();
        private object _findVirdiThreadLock = new object();
        private object _findEClockThreadLock = new object();

        private object _clientStFaceZListLock = new object();
        private object _clientStFaceZConnectorLock = new object();
        private object _connectedProcBioDeviceLock = new object();
        private object _bioDeviceLock = new object();


        private object _hardwareThreadLock = new object();
        private object _getFace160PortLock = new object();
        private object _clientModeDeviceIPListLock = new object();
        private object _hysoonSocketLock = new object();
        private object _HardwareThreadFillRecordLock = new object();

        private object _clientSocketLock = new object();
        /// <summary>
        /// Starts as an empty list; ClientClockLists also recreates it if it has been set to null.
        /// </summary>
        private List<ClockList> _clientClockList = new List<ClockList>();
        /// <summary>
        /// Starts null; unlike _clientClockList it has no property that replaces null.
        /// </summary>
        private List<ClockList> _clientStFaceZClockList = null;
        
        private object _onTimeLog = new object();
        private object _clientModeDeviceListLock = new object();
        
        
        #endregion
        #region Face_120_160_Objects
        private TcpListener _tcpListenerHysoon = null;
        private TcpListener _clientListener = null;

        private HttpListener _tcpListenerStFace_120_160 = null;
        #endregion
        #region Zk_Objects
        private zkemkeeper.CZKEMClass _zkConnector = null;
        private int _deviceId = 1;
        #endregion
        #region Supremo_Objects
        private List<ClockRecordWithStatus> recordList = new List<ClockRecordWithStatus>();
        private string _deviceText = "Ok";
        #endregion
        #region Virdi_Object
        private UCSAPICOMLib.UCSAPI _ucsAPI = null;
        private List<VirdiDevice> _virdiDevices = new List<VirdiDevice>();
        private NavyWebservice.SomeServiceSoapClient _hs_ClientWS = null;


        #endregion
        #region Suprema_Object

        public UCBioBSPCOMLib.UCBioBSP ucBioBSP;
        private UCBioBSPCOMLib.IFPData _fpData;
        private UCBioBSPCOMLib.IDevice _device;
        private UCBioBSPCOMLib.IExtraction _extraction;
        private UCBioBSPCOMLib.IFastSearch _fastSearch;
        private UCBioBSPCOMLib.IMatching _matching;
        private UCSAPICOMLib.IAccessLogData _accessLogData;
        private UCSAPICOMLib.ITerminalOption _terminalOption;
        private UCSAPICOMLib.ITerminalUserData _terminalUserData;
        private UCSAPICOMLib.IServerAuthentication _serverAuthentication;
        private BrirariaClocks.BioDevice _bioDevice = null;
        private bool _virdiAfterDisconnect = false;
        private BSSDK.BS_DisconnectedProc fnCallbackDisconnected;
        private BSSDK.BS_ConnectionProc fnCallbackConnected;
        private BSSDK.BS_RequestStartProc fnCallbackRequestStart;
        private static bool _nTh = false;
        private bool _waitForDisableHardware = false;


        #endregion Suprema_Object

        #region Client_Object
        private string _windowsServicePath = string.Empty;
        private List<ClockRecordStruct> _crecFaceClientMode = null;
        private System.Timers.Timer _timer = null;
        private System.Timers.Timer _timerSendingScheduledValidCard = null;

        private object _clientListLock = new object();
        #endregion

        #region LogServer
        private BRIRARIA.Utils.LogServer _logServer;
        #endregion

        private object _TerminalItemsLock = new object();
        private List<TerminalItems> _terminalItems = null;
        /// <summary>
        /// One minute expressed in milliseconds, i.e. 60000.
        /// </summary>
        private int Face122TimeInterval = (int)TimeSpan.FromMinutes(1).TotalMilliseconds;

        /// <summary>
        /// Both accessors take _clientListLock, and the getter turns a null list into a new empty
        /// one, so callers never receive null. The lock covers only reading or swapping the
        /// reference; adding to or enumerating the returned list happens outside it.
        /// </summary>
        public List<ClockList> ClientClockLists
        {
            get
            {
                lock (_clientListLock)
                {
                    if (_clientClockList == null) _clientClockList = new List<ClockList>();
                    return _clientClockList;
                }
            }
            set
            {
                lock (_clientListLock)
                {
                    _clientClockList = value;
                }
            }
        }

        /// <summary>
        /// Same pattern as ClientClockLists, guarded by _TerminalItemsLock: a null backing list is
        /// replaced by an empty one before it is returned.
        /// </summary>
        private List<TerminalItems> TerminalItems
        {
            get
            {
                lock (_TerminalItemsLock)
                {
                    if (_terminalItems == null) _terminalItems = new List<TerminalItems>();
                    return _terminalItems;
                }
            }
            set
            {
                lock (_TerminalItemsLock)
                {
                    _terminalItems = value;
                }
            }
        }

        #region WebSocket

        private ManualResetEvent _stopEvent;
        private SuperSocket.SocketBase.IBootstrap _bootstrap;

        #endregion
        private Socket _listenerForClockTools = null;
        private List<string> _eClockTasks = new List<string>();

        #region variables of properties

        /// <summary>
        /// Default ports and activation flags for each listener mode; every activation flag starts
        /// false, so a mode stays off until something sets it.
        /// </summary>
        private int ServerModePort_StShine { get; set; } = 1002;
        private Boolean ServerModeActivate_StShine { get; set; } = false;
        private int HysoonPort { get; set; } = 7005;
        private Boolean HysoonActivate { get; set; } = false;
        private int VirdiPort { get; set; } = 9870;
        private Boolean VirdiActivate { get; set; } = false;
        private int ClockToolsConnectionPort { get; set; } = 12000;
        private Boolean ClockToolsConnectionActivate { get; set; } = false;
        private int FaceDetectionPort { get; set; } = 11000;
        private Boolean FaceDetectionPortActivate { get; set; } = false;
        private int SupremaClientModePort { get; set; } = 1480;
        private Boolean SupremaClientModeActivate { get; set; } = false;

        private int Face122ClientMode_Port { get; set; } = 5006;
        private Boolean Face122ClientModeActivate { get; set; } = false;
        public Boolean HasPingControl { get; set; } = false;
        private Boolean EClockClientModeActivate { get; set; } = false;
        private int EClockClientMode_Port { get; set; } = 7788;
        private int FaceZClientMode_Port { get; set; } = 8081;
        private Boolean FaceZClientModeActivate { get; set; } = false;
        #endregion variables of properties

        #endregion

        #region Methods and Functions

        #region Event Methods
        // Invoke the MyEvent event
        public void RaiseEvent()
        {

            // The null check avoids a NullReferenceException when no handler is attached; handlers
            // receive this instance and EventArgs.Empty.
            if (MyEvent != null)
            {
                MyEvent(this, EventArgs.Empty);
            }

        }
        #endregion

        /// <summary>
        /// Stores only the two dependencies; with this constructor alone the connection string
        /// stays at its default, _windowsServicePath stays empty and no timer is started.
        /// </summary>
        public HardwareService(ApplicationLock applicationLock, ILogProvider logProvider)
        {
            _applicationLock = applicationLock;
            _logProvider = logProvider;
        }
        /// <summary>
        /// Runs the two-argument constructor first, then the setup below, so _applicationLock and
        /// _logProvider are already set when the catch block logs.
        /// </summary>
        public HardwareService(ApplicationLock applicationLock, ILogProvider logProvider,System.ComponentModel.Composition.Hosting.CompositionContainer container) : this(applicationLock,
            logProvider)
        {
            _container = container;                        
                        
            // Compares the culture name in upper case, so "en-US" passes. Any other culture, for
            // example fa-IR, is swapped for the invariant culture on this thread only, which keeps
            // number and date parsing independent of the machine's locale.
            if (!Thread.CurrentThread.CurrentCulture.ToString().ToUpper().Equals("EN-US")) 
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;


            try
            {
                // The SOAP client is built only when an address is configured; otherwise
                // _hs_ClientWS remains null.
                if (!string.IsNullOrEmpty(CallWebServiceAfterDumpRecordAddress))
                {
                    _hs_ClientWS = new NavyWebservice.SomeServiceSoapClient(new BasicHttpBinding(),new EndpointAddress(CallWebServiceAfterDumpRecordAddress));
                }

                _appConnectionString = LoadAppConnectionString();
                // Set before any DataClassesHardwareDataContext is created with its parameterless
                // constructor, as UpdateManagerData and UpdateServiceData do.
                DataClassesHardwareDataContext.DefaultConnectionString = _appConnectionString;
                string Message = String.Empty;
                // The service is looked up under the base name plus the suffix from
                // CommonService.GetServiceId, so each numbered instance resolves its own
                // executable path.
                var windowsService = BRIRARIA.Utils.Common.GetWindowsService("BRIRARIAHardwareWinService" + CommonService.GetServiceId(BRIRARIA.Utils.Common.ServiceId), out Message);
                // Without a Windows service manager (Mono) the service's path is its own folder.
                _windowsServicePath = string.IsNullOrEmpty(windowsService) ? AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') : Path.GetDirectoryName(windowsService);
                // Any exception in this try block, from the SOAP client to this call, is logged
                // under the webservice message and skips every later step in the block.
                GetClientModeItems();
            }
            catch (Exception ex)
            {
                _logProvider?.Log(String.Format("Error in Initialize Webservice : {0}",ex.Message), LogLevel.Error);
            }
            // This runs whether or not the try block succeeded. The System.Timers.Timer raises
            // OnTimedSendScheduleValidCardEvent every 60000 ms (one minute) on a thread-pool
            // thread until stopped.
            if (GetScheduleValidCardList())
            {
                _timerSendingScheduledValidCard = new System.Timers.Timer();
                _timerSendingScheduledValidCard.Elapsed += OnTimedSendScheduleValidCardEvent;
                _timerSendingScheduledValidCard.Interval = 60000;
                _timerSendingScheduledValidCard.Start();
            }
        }
        /// <summary>
        /// Only the instance whose ServiceId is 1 writes the customer lock items, so several
        /// running instances do not each write them.
        /// </summary>
        public void SetALLCustomerItemsToDb()
        {
            if (BRIRARIA.Utils.Common.ServiceId == 1)
            {
                String CustomerItems = GetALLCustomerItems();
                SetUpdateItemsToDB(DownLoadTypeFromDB.LockItems, CustomerItems);
            }
        }
        /// <summary>
        /// Starts the update check only on instance 1, only when AutoUpdateActivate parses as true
        /// and HasMultiService does not. For example, values "True" and "false" start it, and a
        /// missing HasMultiService key also counts as false. The check runs on a separate task, so
        /// exceptions it throws later are not caught here.
        /// </summary>
        public void ServiceAutoUpdate()
        {
            if (BRIRARIA.Utils.Common.ServiceId == 1)
            {
                // A missing key reads as an empty string, which counts as off.
                bool.TryParse(GetConfigSavedValue(Key_ConfigAutoUpdate).ToString(), out bool BoolAutoUpdate);
                bool.TryParse(GetConfigSavedValue(Key_ConfigHasMultiService).ToString(), out bool BoolHasMultiService);

                try
                {
                    if (BoolAutoUpdate && !BoolHasMultiService)
                    {
                        _logProvider?.Log("ServiceAutoUpdate activated", LogLevel.Information);
                        // Records when this auto-update run started.
                        _lastRunTime = DateTime.Now;
                        Task.Factory.StartNew(() => CheckForUpdateExistance());
                    }
                }
                catch (Exception ex)
                {
                    _logProvider?.Log("ServiceAutoUpdate error : " + ex.Message, LogLevel.Error);
                }
            }

        }

        /// <summary>
        /// Does nothing when EtsValidPerson_Method is 0. Otherwise it records the start time and
        /// runs FillEtsValidPersonList on a background task; the catch covers only starting that
        /// task, not its work.
        /// </summary>
        public void FillEtsValidPerson()
        {
            if (BRIRARIA.Utils.Common.EtsValidPerson_Method == 0) return;
            try
            {
                _logProvider?.Log("FillEtsValidPersonList started", LogLevel.Information);
                _lastRunTimeForEtsValidPersonUpdate = DateTime.Now;
                Task.Factory.StartNew(() => FillEtsValidPersonList());
            }
            catch (Exception ex)
            {
                _logProvider?.Log("FillEtsValidPersonList error : " + ex.Message, LogLevel.Error);
            }
        }
        /// <summary>
        /// Only instance 1 stores the service executable's version in the database.
        /// </summary>
        public void SetServiceVersionInDb()
        {
            if (BRIRARIA.Utils.Common.ServiceId == 1)
            {
                Version ServiceVersion = GetCurrentAssemblyVersion(DownLoadTypeFromDB.ServiceUpdateData);
                SetUpdateItemsToDB(DownLoadTypeFromDB.ServiceVersion, ServiceVersion);
            }
        }
        /// <summary>
        /// Reads an appSettings value from the executable's own config file. It returns an empty
        /// string for a missing key, a missing section or any exception, never null, so callers can
        /// call ToString on the result directly.
        /// </summary>
        private object GetConfigSavedValue(string key)
        {
            try
            {
                System.Configuration.Configuration currentConfig =
                    System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);

                if (currentConfig != null && currentConfig.AppSettings != null)
                {
                    var KeyValue = currentConfig.AppSettings.Settings[key]?.Value ?? String.Empty;
                    return KeyValue;
                }
                return String.Empty;
            }
            catch (Exception ex)
            {
                var er = ex.Message;
                return String.Empty;
            }
        }

        /// <summary>
        /// Unlike the constructor, this looks up the service by its base name without a service-id
        /// suffix. It returns the folder of that executable, or an empty string on failure. An
        /// empty path with an empty message also returns empty without logging.
        /// </summary>
        private string GetExePath()
        {
            try
            {
                string message = String.Empty;
                var pathName = BRIRARIA.Utils.Common.GetWindowsService("BRIRARIAHardwareWinService", out message);

                if (!String.IsNullOrEmpty(pathName))
                    return Path.GetDirectoryName(pathName);

                // Without a Windows service manager (Mono) the service's path is its own folder.
                if (message.Contains("not implemented"))
                    return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');

                // Thrown into the local catch only so the lookup message is logged before the
                // empty string is returned.
                if (!String.IsNullOrEmpty(message))
                    throw new Exception("GetExePath() -> error : " + message);
            }
            catch (Exception ex)
            {
                _logProvider?.Log("GetExePath() -> error : " + ex.Message);
            }
            return String.Empty;
        }

        /// <summary>
        /// Returns the method names of the current call stack, innermost first, so the first entry
        /// is GetCallerStackList itself. If no frames are available, it returns a one-element list
        /// holding an empty string.
        /// </summary>
        public List<String> GetCallerStackList()
        {
            StackTrace st = new StackTrace();
            StackFrame[] frames = st.GetFrames();
            if (frames != null && frames.Count() > 0)
                return frames.ToList().Select(n => n.GetMethod().Name).ToList();
            else
                return new List<string> { string.Empty };
        }

        /// <summary>
        /// Reads the product version of either the service executable or the manager executable
        /// next to it and normalises it to four parts. On a lookup message or any error it returns
        /// 1401.0.0.0.
        /// </summary>
        private Version GetCurrentAssemblyVersion(DownLoadTypeFromDB type)
        {
            try
            {
                string message = String.Empty;
                string message2 = String.Empty;
                string pathName = string.Empty;

                // Only the service branch fills message2, so for the manager branch the check
                // below always passes and the path built from GetExePath is read directly.
                if (type == DownLoadTypeFromDB.ServiceUpdateData)
                    pathName = BRIRARIA.Utils.Common.GetWindowsService("BRIRARIAHardwareWinService", out message2);
                else if (type == DownLoadTypeFromDB.ManagerUpdateData)
                    pathName = GetExePath() + "\\BRIRARIAHardwareManager.exe";
                // Without a Windows service manager (Mono) the service is this program.
                if (message2.Contains("not implemented"))
                {
                    pathName = Assembly.GetExecutingAssembly().Location;
                    message2 = String.Empty;
                }


                if (String.IsNullOrEmpty(message2))
                {
                    FileVersionInfo fv = FileVersionInfo.GetVersionInfo(pathName);
                    // A three-part version gets ".0" appended, e.g. "1402.5.3" becomes 1402.5.3.0.
                    // Other part counts are passed through, and Version throws for fewer than two
                    // or more than four parts, which leads to the fallback below.
                    string[] array = fv.ProductVersion.ToString().Split('.');

                    return new Version(array.Length == 3 ? string.Join(".", array) + ".0" : string.Join(".", array));
                }
            }
            catch (Exception ex)
            {
                _logProvider?.Log("GetCurrentAssemblyVersion()-> error : " + ex.Message);
            }
            // Fallback when the version cannot be read. If the database version is also the
            // 1401.0.0.0 default, the two compare equal and no update is installed.
            return new Version("1401.0.0.0");
        }

        /// <summary>
        /// The first argument is the destination folder and the second the zip file. Existing files
        /// are overwritten silently; any exception is logged and reported as false.
        /// </summary>
        private bool ExtractZipFilesToSpecificPath(string localUpdateFullPath, string winServiceFullPath)
        {
            try
            {
                using (ZipFile zip = new ZipFile(winServiceFullPath))
                {
                    zip.ExtractAll(localUpdateFullPath, ExtractExistingFileAction.OverwriteSilently);
                }
                return true;
            }
            catch (Exception ex)
            {
                var exmsg = ex.Message;
                _logProvider?.Log("ExtractZipFilesToSpecificPath()-> error : " + exmsg);

            }
            return false;
        }

        /// <summary>
        /// Polls for the file at most three times: after the first and second failed checks it
        /// sleeps 3 seconds, and it stops on the third, so it waits up to 6 seconds. It returns
        /// silently even if the file never appears.
        /// </summary>
        private void WaitForFileCreation(string fileFullPath)
        {
            int failed = 0;

            while (!System.IO.File.Exists(fileFullPath) && (++failed) < 3)  // Wait for the file to be created
                Thread.Sleep(3000);
        }

        /// <summary>
        /// Returns false only when closing or when no executable folder is found; otherwise it
        /// returns true, even after a logged exception. Both version values pass through
        /// CommonStatic.VersionFormat before they are compared.
        /// </summary>
        private bool UpdateDownloadedWinService()
        {
            if (_isClosing) return false;
            string exePath = string.Empty;
            try
            {
                exePath = GetExePath();
                if (String.IsNullOrEmpty(exePath)) return false;

                var localUpdatePath = exePath + @"\Update";
                string localUpdateFullPath = localUpdatePath + @"\Service_Extracted";
                
                object dbVersion = GetUpdateItemsFromDB(DownLoadTypeFromDB.UpdateVersion);
                dbVersion = CommonStatic.VersionFormat(dbVersion.ToString());

                // Both folders are created up front so writing the zip and extracting it cannot
                // fail for a missing directory.
                if (!Directory.Exists(localUpdatePath)) Directory.CreateDirectory(localUpdatePath);
                if (!Directory.Exists(localUpdateFullPath)) Directory.CreateDirectory(localUpdateFullPath);

                var currentAssembly = GetCurrentAssemblyVersion(DownLoadTypeFromDB.ServiceUpdateData);
                currentAssembly = CommonStatic.VersionFormat(currentAssembly.ToString());

                Version current = new Version(dbVersion.ToString());
                // The zip name comes from the database version, e.g. 1402.1.0.0 gives
                // Service_1402_1_0_0.zip inside the Update folder.
                string winServiceZipFileName = "Service_" + dbVersion.ToString().Replace(".", "_") + ".zip";
                // Version compares part by part, so 1402.1.0.0 is newer than 1401.9.9.9 and an
                // equal version installs nothing.
                bool installUpdate = current > currentAssembly;
                string winServiceFullPath = localUpdatePath + "\\" + winServiceZipFileName;

                if (installUpdate)
                {
                    Boolean finished = false;
                    object oUpdate = GetUpdateItemsFromDB(DownLoadTypeFromDB.ServiceUpdateData);

                    // GetUpdateItemsFromDB returns null when no non-empty blob exists, so in that
                    // case nothing is written and only an existing zip of the same name is used.
                    if (oUpdate != null && (((byte[])oUpdate).Length) > 0)
                    {
                        File.WriteAllBytes(winServiceFullPath, (byte[])oUpdate);
                        WaitForFileCreation(winServiceFullPath);
                    }

                    // If no zip exists at all, finished is still set true and the permission check
                    // below proceeds with whatever is already in Service_Extracted.
                    bool fileExist = File.Exists(winServiceFullPath);
                    if (fileExist)
                    {
                        finished = ExtractZipFilesToSpecificPath(localUpdateFullPath, winServiceFullPath);

                        if (finished)
                        {
                            // Waits 3 seconds after a successful extraction before deleting the
                            // zip; after a failed extraction the zip is kept on disk.
                            Thread.Sleep(3000);
                            File.Delete(winServiceFullPath);
                        }
                    }
                    else
                        finished = true;

                    // The updater is launched only when UpdateHasPermission in the first settings
                    // row parses as true.
                    Boolean installUpdateHasPermission = (Boolean)GetUpdateItemsFromDB(DownLoadTypeFromDB.HasPermissionUpdate);
                    var Message = string.Empty;

                    if (installUpdateHasPermission)
                        CallUpdater();
                    
                }
                else
                {
                    // No newer version: with permission granted, the database is told the service
                    // is already updated.
                    Boolean installUpdateHasPermission = Convert.ToBoolean(GetUpdateItemsFromDB(DownLoadTypeFromDB.HasPermissionUpdate));
                    if (installUpdateHasPermission)
                        SetUpdateItemsToDB(DownLoadTypeFromDB.ServiceUpdated, true);
                }
            }
            catch (Exception ex)
            {
                _logProvider?.Log("UpdateDownloadedWinService() -> error : " + ex.Message);
            }
            return true;

        }

        /// <summary>
        /// Sets _isClosing before launching so no further update starts. The updater receives one
        /// argument string, "FromExe-false-" followed by the connection string, and is started from
        /// the service folder returned by GetExePath.
        /// </summary>
        private void CallUpdater()
        {
            _isClosing = true;
            var args = "FromExe-false-" + _appConnectionString;
            Process.Start(GetExePath() + @"\WinServiceUpdater.exe", args);
        }

        /// <summary>
        /// Opens its own EOSDB context for each call, and settings are read from the row with the
        /// lowest SetId. It returns a version string for UpdateVersion, a byte array for manager or
        /// service data, and a bool for the permission and updated flags. It returns null when no
        /// blob is found or for any other type.
        /// </summary>
        private Object GetUpdateItemsFromDB(DownLoadTypeFromDB type)
        {
            using (var brirariaDb = new EOSDB(_appConnectionString))
            {
                if (type == DownLoadTypeFromDB.UpdateVersion)
                {
                    var UpdateVersion = brirariaDb.DBSettings.Select(n => new { n.SetId, n.UpdateVersion }).OrderBy(n => n.SetId)
                        .FirstOrDefault()
                        .UpdateVersion;
                    // An empty stored version, or one that VersionFormat renders empty, is
                    // reported as 1401.0.0.0.
                    if (!String.IsNullOrEmpty(UpdateVersion))
                    {
                        UpdateVersion = CommonStatic.VersionFormat(UpdateVersion).ToString();
                        return !String.IsNullOrEmpty(UpdateVersion) ? UpdateVersion : "1401.0.0.0";
                    }
                    return "1401.0.0.0";
                }
                else if (type == DownLoadTypeFromDB.ManagerUpdateData)
                {
                    // The helper queries through its own DataClassesHardwareDataContext rather
                    // than through brirariaDb.
                    byte[] updateManagerData = UpdateManagerData(brirariaDb);
                    if (updateManagerData != null && (updateManagerData.Length) > 0)
                        return updateManagerData;
                }
                else if (type == DownLoadTypeFromDB.ServiceUpdateData)
                {
                    byte[] updateServiceData = UpdateServiceData(brirariaDb);
                    if (updateServiceData != null && (updateServiceData.Length) > 0)
                        return updateServiceData;
                }
                else if (type == DownLoadTypeFromDB.HasPermissionUpdate)
                {
                    bool result = false;

                    bool.TryParse(brirariaDb.DBSettings.Select(n => new { n.SetId, n.UpdateHasPermission }).OrderBy(n => n.SetId)
                        .FirstOrDefault()
                        .UpdateHasPermission.ToString(), out result);
                    return result;
                }
                else if (type == DownLoadTypeFromDB.ServiceUpdated)
                {
                    bool result = false;

                    bool.TryParse(brirariaDb.DBSettings.Select(n => new { n.SetId, n.UpdateServiceDone }).OrderBy(n => n.SetId)
                        .FirstOrDefault()
                        .UpdateServiceDone.ToString(), out result);
                    return result;
                }
            }
            return null;

        }

        /// <summary>
        /// Runs the query on a task and blocks until it finishes. It returns the bytes of the first
        /// update row whose trimmed name matches the manager zip name. Any exception, including one
        /// wrapped by Wait, is swallowed and yields null.
        /// </summary>
        private byte[] UpdateManagerData(EOSDB brirariaDb)
        {
            byte[] result = null;
            try
            {
                Task task = new Task(() =>
                {
                    DataClassesHardwareDataContext mySet = new DataClassesHardwareDataContext();
                    var items = mySet.DBUpdates.Select(n => new { n.Update, n.UpdateName, n.UpdateId }).Where(n => n.UpdateName.Trim().Equals("BRIRARIA Suprima Hardware Manager.zip")).ToList();
                    if (items != null)
                    {
                        result = items.First().Update.ToArray();
                        mySet.Dispose();
                    }
                });
                task.Start();
                task.Wait();
            }
            catch
            {

            }
            return result;
        }
        /// <summary>
        /// Same as UpdateManagerData but matches the service zip name. Its result is the blob that
        /// UpdateDownloadedWinService writes to disk and extracts.
        /// </summary>
        private byte[] UpdateServiceData(EOSDB brirariaDb)
        {
            byte[] result = null;
            try
            {
                Task task = new Task(() =>
                {
                    DataClassesHardwareDataContext mySet = new DataClassesHardwareDataContext();
                    var items = mySet.DBUpdates.Select(n => new { n.Update, n.UpdateName, n.UpdateId }).Where(n => n.UpdateName.Trim().Equals("Briraria Suprima Hardware WinService.zip")).ToList();
                    if (items != null)
                    {
                        result = items.First().Update.ToArray();
                        mySet.Dispose();
                    }
                });
                task.Start();
                task.Wait();
            }
            catch
            {

            }
            return result;
        }
        #endregion
    }
}
