/*
 * Holds the state of one worker for one clock device. The constructor copies settings from the
 * hardware group, the hardware record and the licence object into fields and does no device I/O.
 * Start refreshes the export managers, queues three high-priority jobs and launches a dedicated
 * thread running ClockWorkerThreadMethod. AddJob queues further work and signals a wait handle so
 * that thread wakes. Stop reverses Start: it ends the loop, unblocks and disconnects the device,
 * releases the shared modules and writes a reset status to the database. A 60-second WinForms
 * timer counts down how long the worker waits for clock tools before giving up.
 */
using Bootstrapper;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using BRIRARIA.Hardware.WinService.Properties;
using BRIRARIA.Hardware.WinService.NavyWebservice;
using BRIRARIA.Parking;
using BRIRARIA.Utils;
using BRIRARIA.WinKart;
using BrirariaClocks;
using EtsTimeAttendanceExport;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using UCSAPICOMLib;
using WebApiHelper.Dalnotro;
using HardwareGroup = BRIRARIA.DataAccessLayer.Hardware.HardwareGroup;
using Settings = BRIRARIA.Hardware.WinService.Properties.Settings;


namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareThread : IHardwareThread, IHardwareThreadConfig
    {
        #region Fields

        /// <summary>
        /// Public settable flag; Start and the constructor clear the private _readyToStart field,
        /// not this property.
        /// </summary>
        public bool ReadyToStart { get; set; } = false;
        public string HardwareTypeForTransferTemplate { get; set; } = string.Empty;
        public bool NavyWebServiceActivated { get; set; } = false;
        public int NavyWebServiceDelayMinute { get; set; } = 1;
        public bool EtsOutputTryForUnstableConnection { get; set; } = false;

        public bool EClockE500_WebSocketDateTime { get; set; } = true;
        public bool EClockE512_WebSocketDateTime { get; set; } = false;

        public int DeleteOldFirmwareStFace160RecordsMoreThan { get; set; } = 5000;

        /// <summary>
        /// Read and written under _sendingCardForClienteleInProgressLock, declared further down.
        /// </summary>
        private bool _sendingCardForClienteleInProgress = false;
        /// <summary>
        /// DateTime.MinValue means no dumping start time has been set yet.
        /// </summary>
        private DateTime _fromTimeDumping = DateTime.MinValue;

        #region Logging
        /// <summary>
        /// Both states start as Connected, so a freshly built thread reports itself connected until
        /// a check says otherwise.
        /// </summary>
        private HardwareStateType _lastHardwareState = HardwareStateType.Connected;
        private HardwareStateType _lastHardwarePcCheckState = HardwareStateType.Connected;
        private ProtocolType _protocolType = ProtocolType.ENTERPRISE;
        private string _loginPassword = string.Empty;
        /// <summary>
        /// With InvariantCulture the "/" in the format stays a literal slash, so the stored day
        /// string has the same layout on any machine culture.
        /// </summary>
        private string _lastDateTimeForLog = DateTime.Now.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
        private bool _isFirmWareUpdateRunning = false;
        /// <summary>
        /// These one-shot log flags each pair with a like-named lock object below, so a repeating
        /// condition can be logged once instead of on every pass.
        /// </summary>
        private bool _dateTimeErrorLog = false;
        private bool _ExistSerialInLockLog = false;
        private bool _updateDatabaseHardwareInfoLog = false;
        private bool _updateDeviceFirmwareLog = false;
        private bool _dumpingNoRecordLog = false;
        private bool _dumpingWithRangeLog = false;
        private bool _checkSerialErrorLog = false;
        private bool _saveRecordToDbExportManagerInactiveLockLog = false;
        private bool _saveRecordToMimezoInactiveLockLog = false;
        private bool _saveRecordToMimezoLockLog = false;
        /// <summary>
        /// Created unsignaled. AddJob sets it to wake a waiting loop, and as a manual-reset event
        /// it stays signaled until something resets it.
        /// </summary>
        private ManualResetEvent _waitForEventAction = new ManualResetEvent(false);
        /// <summary>
        /// Each of these objects is only a monitor for lock statements. In this part, _parkingLock
        /// guards the parking fields replaced by UpdateParkingSettings, and _winKartLock guards the
        /// _winKart replacement in UpdateHardwareGroup.
        /// </summary>
        private object _parkingLock = new object();
        private object _UpdateClockLock = new object();
        private object _insertIntoTableLock = new object();
        private object _winKartLock = new object();
        private object _registerPersonLock = new object();
        private object _eclockTempDbAccessLock = new object();
        private object _dbExportManagerLock = new object();
        private object _dateTimeLock = new Object();
        private object _isDeviceAliveLock = new object();
        private object _lastHardwareStateLock = new object();
        private object _lastHardwareStatePcCheckLock = new object();
        private object _chekingPingLock = new object();
        private object _needClockToolsToConnectLock = new object();
        private object _clockToolsExitWaitingTimeoutLock = new object();
        private object _lockServiceProblemLock = new object();
        private object _deleteDumpiongAgainLock = new object();
        private object _callWebServiceLock = new object();
        private object _deleteAndCompressLogFileLock = new object();
        private object _HardwareInfoUpdateLock = new object();
        private object _sendCustomMessage = new object();
        private object _sendDeleteForStSaceZ = new object();
        private object _sendDeleteForStSace = new object();
        private object _sendDeleteForEClock = new object();
        private object _sendDeleteForFace122 = new object();
        private object _updateHardwareStatusForFirmwareUpdate_HistoryLock = new object();
        private object _gateControlerLock = new object();
        private object _gateControlerChannel_TiomeoutLock = new object();
        private object _gateControlerTimeoutLock = new object();
        private object _isFirmWareUpdateRunningLock = new object();
        private object _dateTimeErrorLogLock = new object();
        private object _ExistSerialInLockLogLock = new object();
        private object _updateDatabaseHardwareInfoLock = new object();
        private object _updateDeviceFirmwareLock = new object();
        private object _dumpingNoRecordLogLock = new object();
        private object _dumpingWithRangeLogLock = new object();
        private object _checkSerialErrorLock = new object();
        private object _resetStatusLock = new object();
        private object _setPcCheckStateLock = new object();
        private object _resetTimeLock = new object();
        private object _registerIntoDBLock = new object();
        private object _virdiTeminalIdLock = new object();
        private object _hasTodayPcCheckActivityPermissionLock = new object();
        private object _hasSoftwareIOCheckLock = new object();
        private object _isValidPersonMethodTypeLock = new object();
        private object _changeSetupPasswordLock = new object();
        private object _changeDaylightSavingLock = new object();
        private object _formatDateTimeLock = new object();
        private object _isRepeatLock = new object();
        private object _virdiDisconnectedTeminalIdLock = new object();
        private object _virdiObjectLock = new object();
        private object _saveRecordToDbExportManagerInactiveLock = new object();
        private object _EtsSaveRecordLock = new object();
        private object _MimezoSaveRecordLock = new object();
        private object _saveRecordToMimezoInactiveLock = new object();
        private object _saveRecordToMimezoLock = new object();
        private object _hardwareModelLock = new object();
        private object _dayLightSavingStatusLock = new object();
        private object _sentOnceDateLock = new object();
        private object _sentOnceDisconnectedLock = new object();
        private object _supportRangeDumpingViridLock = new object();
        private object _getIoImagesStateLock = new object();
        private object _sentOnceModelLock = new object();
        private object _sentOnceFirmwareLock = new object();
        private object _hardwareSerialLock = new object();
        private object _lastErrorLock = new object();
        private object _hardwareFirmwareVersionLock = new object();
        private object _badRecordOccurredLock = new object();
        private object _sendSmsErrorLogLock = new object();
        /// <summary>
        /// Gate controller and relay clock start null until something assigns them.
        /// </summary>
        private GateControler _gateControler = null;
        private BrirariaClocks.Clock _clockRelay = null;
        private string _gateControlerChannel_Timeout = string.Empty;
        /// <summary>
        /// MinValue marks that no scheduled run has happened yet; access pairs with
        /// _lastRunScheduleDateTimeLock.
        /// </summary>
        private DateTime _lastRunScheduleDateTime = DateTime.MinValue;
        private object _lastRunScheduleDateTimeLock = new object();
        private bool _readyToStart = false;
        private EOSDB _brirariaDb = null;
        private FaceIdRecord _lastDumpedRecord = null;
        /// <summary>
        /// Replaced by a fresh empty list in the constructor, so the null here never survives
        /// construction.
        /// </summary>
        private List<BrirariaClocks.ClockRecord> _crecFaceClientMode = null;
        private UCSAPI _virdiObject = null;
        private SomeServiceSoapClient _ht_ClientWS = null;
        private List<HardwareCodeMaptable> _virtualDeviceTable = new List<HardwareCodeMaptable>();
        private bool _setDateTimeByServer = false;
        private DateTime _lastModifiedExcelFile = DateTime.MinValue;
        private List<PersonItem> _peopleItemsList = null;
        private DateTime _currentDateTime = DateTime.MinValue;
        /// <summary>
        /// Application.StartupPath is the folder of the executable that started the process, not
        /// the current working directory.
        /// </summary>
        private string _windowsServicePath = Application.StartupPath;
        private LorneNia.LorneNia _lorneNia = null;
        private bool _DeviceHasSerialProblem = false;
        private bool _imagedInserted = false;
        private bool _isRepeatedRecord = false;
        private bool _virdiStarted = false;
        private bool _hasTodayPcCheckActivityPermission = false;
        private bool _hasSoftwareIOCheckPermission = false;
        private bool _isValidPersonMethodType = false;
        private string _pcCheckResultForClientele = string.Empty;
        private bool _disconnected = false;
        private bool _isFace160 = false;
        private bool _face160HasException = false;
        private int _counter = 0;
        private int _face160HasExceptionTryNth = 0;
        private int _virdiDisconnectedTerminalId = 0;
        private int _warningLimitCardCount = -1;
        private string _lastError = string.Empty;
        private bool _sendSmsErrorLog = false;
        private bool _badRecordOccurredLockLog = false;
        private object _saveRecordToEtsTimeAttendanceInactiveLock = new object();
        private bool _saveRecordToEtsTimeAttendanceInactiveLockLog = false;
        private object _saveRecordToEtsTimeAttendanceLock = new object();
        private bool _saveRecordToEtsTimeAttendanceLockLog = false;
        private object _getCheckForClienteleCardRemainLock = new object();
        private object _getClienteleSettingLock = new object();
        private object _getHardwareUpdatePlatformLock = new object();
        private object _sendingCardForClienteleInProgressLock = new object();

        private bool _setPcCheckStatus = false;
        private bool _isMimezoExportAcivate = true;
        private object _setPcCheckStatusLock = new object();
        private bool _saveRecordToBrirariaDbAndWinKartLockLog = false;
        private object _saveRecordToBrirariaDbAndWinKartLock = new object();
        private bool _saveRecordToDbExportManagerLockLog = false;
        private object _setDateTimeByServerLock = new object();
        private object _FillDumpedRecordLock = null;
        private object _getHardwareUpdateSettingForFirmwareUpdateLock = new object();

        private object _clocDnsLock = new object();
        private object _saveRecordToDbExportManagerLock = new object();

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Only copies configuration into fields and registers with the optional shared LorneNia
        /// module. The device itself is not opened here. The last step reads the firmware-update
        /// settings.
        /// </summary>
        public HardwareThread(HardwareGroup hg, BRIRARIA.DataAccessLayer.Hardware.Hardware hd, BrirariaClocks.Hardware hardware,
            string connectionString, bool isScheduled, bool untilComplete,
            DateTime untilTime, CompositionContainer compositionContainer, List<SpecialCard> spicialCardList,
            ApplicationLock applicationLock, DateType dateType, LorneNia.LorneNia lorneNia = null)
        {
            _lorneNia = lorneNia;
            // The people list exists only when the static Excel-reading flag is set; otherwise it
            // stays null.
            if (ApplicationLock.HasReadFromExcelFile)
                _peopleItemsList = new List<PersonItem>();

            _donotCheckRepeatReocrdsForThisGroup = hg.DonotCheckForRepeatRecords;
            // The timer ticks every 60000 ms and starts disabled. Removing the handler before
            // adding it keeps exactly one subscription. A WinForms timer raises Tick through the
            // message loop of the thread that created it.
            _WaitForClockToolsTimeOutTimer = new System.Windows.Forms.Timer();
            _WaitForClockToolsTimeOutTimer.Interval = 60000; //60 seconds
            _WaitForClockToolsTimeOutTimer.Tick -= OnTimerEvent;
            _WaitForClockToolsTimeOutTimer.Tick += OnTimerEvent;
            _WaitForClockToolsTimeOutTimer.Enabled = false;
            // Culture is set per thread, so this affects the thread running the constructor, not
            // the worker thread created later in Start.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            _exportSource = hd.ExportSource;
            _readyToStart = false;
            _methodeSetOnce = false;
            _connectionStringVirtual = string.Empty;
            _dateType = dateType;

            HardwareGroupId = hg.HardwareGroupId;
            HardwareGroupName = hg.HardwareGroupName;
            HardwareId = hd.HardwareId;
            // Read before the PC-check branch below, which may override it.
            _getIoImagesState = hd.GetIoImagesState;

            // _stEliteLoginPassword is turned into an empty string when null, while _loginPassword
            // on the next lines keeps a possible null.
            _stEliteLoginPassword = hd.LoginPassword ?? string.Empty;
            _clockPcCheckModeActivated = hd.IsInPcCheckMode;
            _protocolType = hd.ProtocolType;
            _loginPassword = hd.LoginPassword;
            // In PC-check mode a cancellation source is created and image fetching is forced to
            // Disable, overriding the value read from the record above.
            if (_clockPcCheckModeActivated)
            {
                _cancellationTokenSource = new CancellationTokenSource();
                _pcCheckFailMessage = hd.PcCheckFailMessage;
                _getIoImagesState = ClockGetIoImagesState.Disable;
            }
            HardwareName = hd.HardwareName;
            _hardware = hardware;
            _hardwareType = hd.HardwareType;
            AllowDispose = false;
            IsClientMode = false;

            // Any exception while reading the code leaves HardwareCode at 0 instead of failing
            // construction.
            try
            {
                HardwareCode = hd.HardwareCode;
            }
            catch
            {
                HardwareCode = 0;
            }
            try
            {
                // A non-zero DeviceId wins; otherwise a positive HardwareCode is used; otherwise
                // the original value, which is 0. Examples: DeviceId 3 gives 3; DeviceId 0 with
                // HardwareCode 7 gives 7; both 0 gives 0.
                DeviceId = (hd.DeviceId != 0 ? hd.DeviceId :
                   hd.HardwareCode > 0 ? hd.HardwareCode : hd.DeviceId);
            }
            catch
            {
                DeviceId = 0;
            }

            // These two guards fall back to false on any exception.
            try
            {
                _isVirtual = hd.IsVirtual;
            }
            catch
            {
                _isVirtual = false;
            }
            try
            {
                _notUseRangeDumping = hd.NotUseRangeDumping;
            }
            catch
            {
                _notUseRangeDumping = false;
            }

            // The job queue must exist before Start, which enqueues into it.
            _jobs = new ThreadSafeJobManager<HardwareJob>();
            _connectionString = connectionString;
            _isScheduled = isScheduled;
            _untilComplete = untilComplete;
            _untilTime = untilTime;

            _customerCodeSms = applicationLock.CustomerCode_SMSSystem;
            _customerName = applicationLock.CustomerName;
            _hasLockSmsSendigPermission = applicationLock.SendSmsPermission;
            _hasDatabaseTableDumpingPermission = applicationLock.HasDatabaseTableDumpingPermission;
            _databaseTableDumpingClockCount = applicationLock.DatabaseTableDumpingClockCount;
            _databaseTableDumpingPersonCount = applicationLock.DatabaseTableDumpingPersonCount;

            _hasDbOutput = applicationLock.HasDbOutput;
            _hasWebserviceOutput = applicationLock.HasOtherCompanieshWebserviceOutput;
            _hasEtsTimeAttendanceOutput = applicationLock.HasEtsTimeAttendanceOutput;
            _haswinkartOutput = applicationLock.HasWinKartOutput;
            _getIoImagesInIdle = hd.GetIoImagesInIdle;
            _container = compositionContainer;
            _hardwareInOutState = hd.InOutState;
            _isCheckRepeatCount = hd.IsCheckRepeatCount;
            _checkRepeatCountValue = hd.CheckRepeatCountValue;
            // Reads only the first connection, so the record needs at least one connection; an
            // empty list throws out of the constructor because this line is not guarded.
            _waitForReadHardware = hd.Connections[0].WaitForReadHardware;
            // Colons are stripped from the time text, so "03:30" is stored as "0330".
            _timeToDeletedRecords = hd.Face120_160DeleteRecTime.Replace(":", string.Empty);
            _dayOfMonthToDeletedRecords = hd.Face120_160DeleteRecDayOfMonth;
            _supportRangeDumping_Virid = hd.SupportDumpingWithRange;

            _specialCardList = spicialCardList;
            _HardwareLogCleaned = 0;
            _badRecordOccuredCount = 0;
            _started = false;
            _crecFaceClientMode = new List<BrirariaClocks.ClockRecord>();
            _hasDumpStShine = applicationLock.HasDumpStShine;
            _hasDumpStVision = applicationLock.HasDumpStVision;
            _hasDumpFace_120_160 = applicationLock.HasDumpStFace_120_160;
            _hasDumpFace_710_110 = applicationLock.HasDumpStFace_710_110;
            _hasDumpStp = applicationLock.HasDumpSTP;
            _isTrialVersion = applicationLock.IsTrialVersion;
            // The result of ActivityScaduleDelete(false) is converted to bool. Any exception is
            // swallowed and leaves the property at its prior value.
            try
            {
                Faces160_120_ActivateScaduleDelete = Convert.ToBoolean(ActivityScaduleDelete(false));
            }
            catch { }
            try
            {
                // Extra export is on exactly when a composition container was passed. Registration
                // with LorneNia happens only when that module also exists.
                _hasExtraExport = (_container != null);

                if (_lorneNia != null && _hasExtraExport)
                {
                    _lorneNia.AddHardwareThreadToList(this);
                    _hasExtraExport = true;
                    LogHardwareThread($"GetExportedValue Successfuly , Result : {_hasExtraExport}{Environment.NewLine}");
                }
            }
            catch (Exception ex)
            {
                // On failure extra export is switched off. The error is logged only if an Exports
                // folder exists under the startup path.
                _hasExtraExport = false;
                if (Directory.Exists(Common.PreparePath(Application.StartupPath) + "Exports"))
                    LogHardwareThread($"GetExportedValue failed , Result : {ex.Message}{Environment.NewLine}");
            }

            GetHardwareUpdateSettingForFirmwareUpdate();
        }

        /// <summary>
        /// Each 60-second tick decrements the countdown. Only the tick after it reaches 0 stops the
        /// timer and clears NeedClockToolsToConnect. For example, a value of 2 takes three ticks,
        /// about three minutes from enabling, and a negative value is reset to 0 on the first tick.
        /// </summary>
        private void OnTimerEvent(object sender, EventArgs e)
        {
            if (ClockToolsExitWaitingTimeout > 0)
                ClockToolsExitWaitingTimeout--;
            else
            {
                ClockToolsExitWaitingTimeout = 0;
                if (_WaitForClockToolsTimeOutTimer != null)
                    _WaitForClockToolsTimeOutTimer.Enabled = false;
                NeedClockToolsToConnect = false;
            }
        }
        #endregion

        private void FillClockSerials(ApplicationLock applicationLock)
        {
        }

        /// <summary>
        /// Returns a restart point for reading records: the time of this hardware's most recently
        /// inserted record up to 23:59:00 today, minus two days. Returns DateTime.MinValue when no
        /// such record exists. Database errors are logged and retried after MaxSleepTime with no
        /// limit, so the method returns only on success or on an empty result.
        /// </summary>
        public DateTime FillVirdiLastRecordDB()
        {
            var tempHardwareId = HardwareId;
            var reRead = false;
            // Builds today at 23:59:00 by formatting the current date and parsing it back, which
            // drops the current time of day.
            var tempCureentdate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd 23:59:00", CultureInfo.InvariantCulture));
            tempCureentdate = FormatDateTimeByCulture(tempCureentdate, false);

            while (reRead == false)
            {
                try
                {
                    using (var tempDb = EntityContextModel.CreateBrirariaServiceModel(_connectionString))
                    {
                        var clockRecord = tempDb.ClockRecord.Where(rec=>
                            rec.HardwareId == tempHardwareId && 
                            rec.RecordDateTime <= tempCureentdate);
                        // Count, Max and the single-row fetch are separate database queries inside
                        // the same context.
                        if (clockRecord != null && clockRecord.Count() > 0)
                        {
                            long lastClockRecordId = 0;
                            // The highest ClockRecordId is the last inserted row, which need not
                            // be the one with the latest RecordDateTime.
                            lastClockRecordId = clockRecord.Max(rec => rec.ClockRecordId);

                            var selectedClockRecord = tempDb.ClockRecord.Where(rec=>
                                rec.ClockRecordId == lastClockRecordId).SingleOrDefault();
                            LogHardwareThread($"FillVirdiLastRecordDB clockRecord {selectedClockRecord.RecordDateTime} - {Environment.NewLine}");

                            // Example: a last record at 10:15 on day D yields 10:15 on day D-2 as
                            // the returned value.
                            selectedClockRecord.RecordDateTime = selectedClockRecord.RecordDateTime.AddDays(-2);
                            return selectedClockRecord.RecordDateTime; 
                        }
                        else
                            reRead = true;
                    }
                }
                catch (Exception ex)
                {
                    LogHardwareThread($"FillVirdiLastRecordDB error ...  {Environment.NewLine} {ex.Message}");
                    Thread.Sleep(MaxSleepTime);
                }

            }

            return DateTime.MinValue;
        }






        #region Interface Implementation
        /// <summary>
        /// Exposes the thread's own logger through the interface.
        /// </summary>
        public void LogHardwareThreadInFile(string logMessage)
        {
            LogHardwareThread(logMessage);
        }
        /// <summary>
        /// Under _winKartLock this builds a new WinKart from the connection fields of the one
        /// passed in. A group id of -1 leaves the current group unchanged, and a null WinKart
        /// clears the output.
        /// </summary>
        public void UpdateHardwareGroup(int hardwareGroupId, string hardwareGroupName, BRIRARIA.WinKart.WinKart winKart, IntelligentIOStateProcessing winKartIisp)
        {
            if (winKart != null)
            {
                lock (_winKartLock)
                {
                    if (hardwareGroupId != -1)
                    {
                        HardwareGroupId = hardwareGroupId;
                        HardwareGroupName = hardwareGroupName;
                    }
                    // I/O processing counts as active for both ActiveEntranceExit and ActiveIo;
                    // any other state gives false.
                    var isActiveIo = winKartIisp == IntelligentIOStateProcessing.ActiveEntranceExit ||
                                     winKartIisp == IntelligentIOStateProcessing.ActiveIo;
                    var ioItemList = new List<IoApprovedlist>();
                    // The approved I/O list is filled only when approval is active; otherwise an
                    // empty list is passed.
                    if (winKart.IsActiveIoApproved)
                        ioItemList = SetIoApprovedlist();

                    _winKart = new BRIRARIA.WinKart.WinKart(winKart.DBServerName, winKart.DBLoginType, winKart.DBLogin, winKart.DBPassword, winKart.DBName, isActiveIo, winKart.IsActiveIoApproved, ioItemList, RegisterExtraLogs);
                    _winKart.StartupPath = GetStartupPath();
                    _winKart.HardwareId = HardwareId;
                }
            }
            else
            {
                lock (_winKartLock)
                {
                    _winKart = null;
                }
            }
        }

        /// <summary>
        /// Passes -1 so only the WinKart output is rebuilt and the hardware group stays as it is.
        /// </summary>
        public void UpdateWinKart(BRIRARIA.WinKart.WinKart winKart, IntelligentIOStateProcessing winKartIisp)
        {
            UpdateHardwareGroup(-1, string.Empty, winKart, winKartIisp);
        }

        /// <summary>
        /// If the Parking constructor throws, parking is disabled by setting it to null, but the
        /// new usePcCheck value has already been stored.
        /// </summary>
        public void UpdateParkingSettings(string connectionString, bool usePcCheck, ParkingIOState ioState, ParkingEntranceType entranceType, ParkingExitType exitType, int paymentRoleId)
        {
            lock (_parkingLock)
            {
                try
                {
                    _usePcCheck = usePcCheck;
                    _parking = new BRIRARIA.Parking.Parking(connectionString, ioState, entranceType, exitType,
                        paymentRoleId);
                }
                catch
                {
                    _parking = null;
                }
            }
        }

        /// <summary>
        /// Order matters. Continue is set before the thread exists so its loop runs. Logs are
        /// opened before the refreshes that may log. The three Highest-priority jobs are queued
        /// before the thread starts, so reading the date/time, model and firmware are the first
        /// jobs it can take.
        /// </summary>
        public void Start()
        {
            Continue = true;
            InitializeLogs(false);
            RefreshDbExportManager();
            RefreshEtsTimeAtendanceManager();
            RefreshChargonWebApi();
            RefreshMimezoWebApi();
            _workerThread = new Thread(ClockWorkerThreadMethod);
            _jobs.AddJob(new HardwareJob(ThreadPriority.Highest, HardwareJobKind.GetDateTime, null));
            _jobs.AddJob(new HardwareJob(ThreadPriority.Highest, HardwareJobKind.GetModel, null));
            _jobs.AddJob(new HardwareJob(ThreadPriority.Highest, HardwareJobKind.GetFirmwareVersion, null));

            _workerThread.Start();

            LogHardwareThread("Started OK!");
            LogHardwareThread(_hasExtraExport ? "service have third party export" : "service doesnt have third party export");
            if (_timeAttendaceServiceManager != null && !string.IsNullOrEmpty(_timeAttendaceServiceManager.ServiceEndpointInfo))
                LogHardwareThread(_timeAttendaceServiceManager.ServiceEndpointInfo);
            else
                LogHardwareThread("service doesnt have EtsTimeAttendance output");
            // _started becomes true only after the worker thread has been started and the startup
            // messages logged.
            _lastUpdatedHardwareId = 0;
            _started = true;
            _readyToStart = false;
        }

        /// <summary>
        /// Clears the run flags first, then aborts any blocking read so the worker can see them. It
        /// waits at most MinSleepTime for the thread to end. If the thread does not end in time, a
        /// critical error is flagged and a StFaceZ device is switched back to enabled. Disconnect
        /// errors are ignored.
        /// </summary>
        public void Stop()
        {
            _started = false;
            Continue = false;

            _hardware?.AbortRead();

            if (_workerThread != null && !_workerThread.Join(MinSleepTime))
            {
                _criticalErrorHappend = true;
                try
                {
                    if (HardwareType == HardwareTypes.StFaceModel120_160)
                        ((StFaceZ)_hardware).SetDeviceEnable = true;
                }
                catch { }
            }

            try
            {
                _hardware?.Disconnect();
            }
            catch { }

            _workerThread = null;


            // With a null _lorneNia the lifted comparisons are false, so both blocks are skipped.
            // The shared module is finalized only when this removal leaves its thread list empty.
            if (_lorneNia?.HardwareThreadList.Count > 0)
            {
                _lorneNia?.RemoveHardwareThreadFromList(this);
            }

            if (_lorneNia?.HardwareThreadList.Count == 0)
            {
                _lorneNia?.FinilizeModule();
            }
                
            // Both helpers are disposed and nulled so a repeated Stop skips them.
            if (_brirariaDb != null)
            {
                _brirariaDb.Dispose();
                _brirariaDb = null;
            }

            if (_webApiHelper_Dalnotro != null)
            {
                _webApiHelper_Dalnotro.Dispose();
                _webApiHelper_Dalnotro = null;
            }

            // Resets this hardware's connected, thread, firmware and status entries in the
            // database; a failure here does not stop shutdown.
            try
            {
                UpdateDatabaseHardwareInfo(HardwareInfoType.Connected, false);
                UpdateDatabaseHardwareInfo(HardwareInfoType.ThreadStarted, false);
                UpdateDatabaseHardwareInfo(HardwareInfoType.NeedFirmwareUpdate, false);
                UpdateDatabaseHardwareInfo(HardwareInfoType.Status, string.Empty);
            }
            catch (Exception)
            {
            }

            LogHardwareThread("Stoped OK!");
            // Logs are closed only after the final message is written.
            FinalizeLogs(false);

            // The timer is disabled before disposal so no further tick clears
            // NeedClockToolsToConnect.
            if (_WaitForClockToolsTimeOutTimer != null)
            {
                _WaitForClockToolsTimeOutTimer.Enabled = false;
                _WaitForClockToolsTimeOutTimer.Dispose();
                _WaitForClockToolsTimeOutTimer = null;
            }
        }

        public void AddJob(HardwareJob hardwareJob)
        {
            // The job is queued before the signal, so a loop woken by the signal finds it.
            _jobs.AddJob(hardwareJob);
            // Wakes the device loop if it waits between reads of an empty clock.
            _waitForEventAction.Set();
        }

        public int GetHardwareState()
        {
            // Any state other than Connected maps to 0.
            return LastHardwareState == HardwareStateType.Connected ? 1 : 0;
        }

        public object GetHardwareThreadConfig(string key)
        {
            // Reads an application setting by name through the settings indexer, which throws
            // SettingsPropertyNotFoundException for an unknown key. The value is logged before it
            // is returned.
            var value = BRIRARIA.Hardware.WinService.Properties.Settings.Default[key];
            LogHardwareThread($"GetHardwareThreadConfig : Setting Key : {key} , setting value :{value}");
            return value;
        }

        public bool SaveRecordToFileClientMode(BrirariaClocks.ClockRecord crec, bool writeToALL = false, bool checkForDuplicate = false)
        {
            // Passes straight through to SaveRecordToFile with the same duplicate and write-all
            // options.
            return SaveRecordToFile(crec, writeToALL, checkForDuplicate);
        }

        public bool UpdateDatabaseHardwareInfoManual(HardwareInfoType hardwareInfoType, object value = null)
        {
            // Exposes the private database status update so callers can set a single info entry.
            return UpdateDatabaseHardwareInfo(hardwareInfoType, value);
        }

        #endregion


        //Ets start section
        public bool HasEtsExtraLog { get; set; } = Settings.Default.ExtraLogForETS;

        //Ets end section
    }
}
