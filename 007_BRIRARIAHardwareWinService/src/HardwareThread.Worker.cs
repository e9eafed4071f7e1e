/*
 * Holds the state of one device worker and runs its device loop. ClockWorkerThreadMethod connects
 * the device, checks its serial against the licence once per connection and handles queued jobs.
 * It then takes one record per turn, from the device or from the list a client-mode device pushes
 * into, and hands it to ProcessRecord. ProcessRecord sets the IO type, passes the record to each
 * configured output (records log, parking, main database and WinKart, DB export, ETS, web API,
 * extra export) and then reports it. Values read across threads sit behind properties that each
 * take their own lock object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using BRIRARIA.Utils;
using BrirariaClocks;
using UCSAPICOMLib;
using ClockRecord = BrirariaClocks.ClockRecord;

namespace BRIRARIA.Hardware.WinService
{
    /// <summary>
    /// The state of one device worker and its device loop (ClockWorkerThreadMethod): connect,
    /// check the serial against the licence, take queued jobs, read records and hand each one to
    /// the outputs (database, WinKart, parking, DB export, ETS, web API, extra export).
    /// </summary>
    public partial class HardwareThread
    {
        /// <summary>
        /// The Hardware row columns UpdateDatabaseHardwareInfo writes (EOSDB.HardwareInfoType plus
        /// NeedFirmwareUpdate).
        /// </summary>
        public enum HardwareInfoType
        {
            /// <summary>
            /// The numbers follow declaration order from 0, so DateTime is 0 and NeedFirmwareUpdate
            /// is 8; inserting a member renumbers every member after it.
            /// </summary>
            DateTime = 0,
            Model,
            FirmwareVersion,
            Connected,
            DisConnected,
            LastDumpedRecord,
            Status,
            ThreadStarted,
            NeedFirmwareUpdate
        }

        /// <summary>
        /// Raised on the worker's own thread, for example with Disconnected by SetDisconnected
        /// (once per outage) and with GetRecord by ProcessRecord (once per processed record).
        /// </summary>
        public event EventHandler<HardwareStateEventArgs> OnHardwareStateChanged;

        #region Constants

        /// <summary>
        /// Milliseconds of the loop's idle pause: used while the device is missing or disabled,
        /// between connect retries, while reading is blocked, after an error, and as the
        /// empty-clock wait when _waitForReadHardware is not positive.
        /// </summary>
        private const int MinSleepTime = 1000;
        private const int MaxSleepTime = 5000;
        private const int DumpVirtualRecordCount = 100;
        private const int ReadDateTimePeriod = 50000;
        private const int MustCheckPcCheckConnectionPeriod = 60000;

        /// <summary>
        /// The card id an St_Shine clock gives an unsuccessful punch; such records go to
        /// ClockRecordForUnsuccessful.
        /// </summary>
        private const long StShineHasErrorId = 0;

        #endregion

        #region Fields

        private string _connectionString;
        private string _connectionStringVirtual;
        /// <summary>
        /// _hardware is the device the worker was made for; _clock is the loop's device cast to
        /// BrirariaClocks.Clock, null for other device kinds, and the PC-check step in the loop
        /// needs it.
        /// </summary>
        private BrirariaClocks.Hardware _hardware;
        private BrirariaClocks.Clock _clock;
        private HardwareTypes _hardwareType;
        private string _hardwareModel = string.Empty;
        private string _hardwareSerial = string.Empty;
        private string _hardwareFirmwareVersion = string.Empty;
        private DateTime _dateTime = DateTime.MinValue;
        /// <summary>
        /// ProcessNewJobs takes work from this queue; the loop itself adds a Highest-priority
        /// GetDateTime job each time MustReadDateTime says one is due.
        /// </summary>
        private ThreadSafeJobManager<HardwareJob> _jobs;
        private Thread _workerThread;
        private CompositionContainer _container;
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        private System.Windows.Forms.Timer _WaitForClockToolsTimeOutTimer;

        private StreamWriter _hardwareThreadLog;
        /// <summary>
        /// SaveRecordToFile writes one line per record here under _insertIntoTableLock; the writers
        /// are opened through InitializeLogs and closed through FinalizeLogs.
        /// </summary>
        private StreamWriter _recordsLog;
        private StreamWriter _badRecordsLog;

        private DBExportManager _dbExportManager;
        private EtsTimeAttendanceExport.TimeAttendanceServiceManager _timeAttendaceServiceManager;
        private WebApiHelper.Dalnotro.WebApiHelper_Dalnotro _webApiHelper_Dalnotro;
        private BRIRARIA.WinKart.WinKart _winKart;
        private BRIRARIA.Parking.Parking _parking;
        private ClienteleSetting _ClienteleSetting;
        private List<SpecialCard> _specialCardList;
        private Dictionary<Tuple<int, int, object>, VirdiTerminal> _currentTerminals = null;

        private bool _started;
        private bool _isVirtual;
        private bool _isScheduled;
        private bool _untilComplete;
        private DateTime _untilTime;
        private DateType _dateType;
        private bool _methodeSetOnce;
        private bool _criticalErrorHappend;
        private bool _mustCheckForStopingThread;
        private bool _getDateTimeOnce;
        private bool _notUseRangeDumping;
        private bool _supportRangeDumping_Virid;
        private int _exportSource;
        private int _hardwareInOutState;
        private int _waitForReadHardware;
        private bool _isCheckRepeatCount;
        private int _checkRepeatCountValue;
        /// <summary>
        /// When set, the loop skips the IsRepeated check; the IsValidForCheckRepeatCount check
        /// against the previous record still runs.
        /// </summary>
        private bool _donotCheckRepeatReocrdsForThisGroup;
        private bool _getIoImagesInIdle;
        private ClockGetIoImagesState _getIoImagesState;
        /// <summary>
        /// ActivityScaduleDelete reports the scheduled delete as active only when this time text is
        /// set and the day below is above 0.
        /// </summary>
        private string _timeToDeletedRecords = string.Empty;
        private int _dayOfMonthToDeletedRecords;
        private string _stEliteLoginPassword = string.Empty;
        private bool _clockPcCheckModeActivated;
        private string _pcCheckFailMessage = string.Empty;
        private ClockRecord _pcCheckRecord;
        private ClockRecord _oldPcCheckRecord;
        private bool _usePcCheck;
        private bool _saveParkingToTimeAttendanceSystem;

        /// <summary>
        /// Copied from the device connection when the loop starts; both stay 0 when the device has
        /// no connection object.
        /// </summary>
        private int _defaultReadTimeout;
        private int _defaultWriteTimeout;
        private int _badRecordOccuredCount;
        private int _HardwareLogCleaned;
        private int _lastUpdatedHardwareId;
        private int _lastReadPcCheckTickCount;
        private int _lastReadDateTimeTickCount;
        private int _lastReadDateTimeTickCountVirdi;
        private int _lastReadRecordTickCount;
        /// <summary>
        /// Environment.TickCount of the last connect try. The value 0 means no try has been made
        /// since the worker was created, so the first try skips MustRetryConnectHardware and runs
        /// at once.
        /// </summary>
        private int _lastRetryConnectHardwareTickCount;

        private int _customerCodeSms;
        private string _customerName = string.Empty;
        private bool _isTrialVersion;
        private bool _hasLockSmsSendigPermission;
        private bool _hasDatabaseTableDumpingPermission;
        private int _databaseTableDumpingClockCount;
        private int _databaseTableDumpingPersonCount;
        private bool _hasDbOutput;
        private bool _hasWebserviceOutput;
        private bool _hasEtsTimeAttendanceOutput;
        private bool _haswinkartOutput;
        private bool _hasExtraExport;
        private bool _isChargonExportAcivate = true;
        private bool _hasDumpStShine;
        private bool _hasDumpStVision;
        private bool _hasDumpFace_120_160;
        private bool _hasDumpFace_710_110;
        private bool _hasDumpStp;

        private bool _allowDispose;
        /// <summary>
        /// Starts false, so the loop body runs only if Continue is set before the loop is entered.
        /// </summary>
        private bool _continue;
        private bool _isDeviceAlive;
        private bool _sentOnceDate;
        /// <summary>
        /// Lets SetDisconnected report each outage only once; ConnectDevice clears it after every
        /// successful connect.
        /// </summary>
        private bool _sentOnceDisconnected;
        private bool _sentOnceModel;
        private bool _sentOnceFirmware;
        private int _clockToolsExitWaitingTimeout;
        private bool _needClockToolsToConnect;
        private bool _dayLightSavingStatus;

        #endregion

        #region Properties

        public bool AllowDispose
        {
            get => _allowDispose;
            set => _allowDispose = value;
        }

        public bool Started => _started;

        /// <summary>
        /// Cleared to end the device loop and the retry loops that check it.
        /// </summary>
        public bool Continue
        {
            get => _continue;
            set => _continue = value;
        }

        /// <summary>
        /// The device the loop works with; for a client-mode device the service sets it, for the
        /// others the loop takes the worker's hardware.
        /// </summary>
        public Device Clock { get; set; }

        public BrirariaClocks.Hardware Hardware => _hardware;

        public BrirariaClocks.Clock ClockRelay
        {
            get => _clockRelay;
            set => _clockRelay = value;
        }

        /// <summary>
        /// This property and the similar ones below each take their own lock object, so a value
        /// written on one thread is read whole on another. Each lock covers a single read or write,
        /// so a read followed by a write is not atomic.
        /// </summary>
        public GateControler GateControler
        {
            get
            {
                lock (_gateControlerLock)
                    return _gateControler;
            }
            set
            {
                lock (_gateControlerLock)
                    _gateControler = value;
            }
        }

        public string GateControler_Channel_Timeout
        {
            get
            {
                lock (_gateControlerChannel_TiomeoutLock)
                    return _gateControlerChannel_Timeout;
            }
            set
            {
                lock (_gateControlerChannel_TiomeoutLock)
                    _gateControlerChannel_Timeout = value;
            }
        }

        public int HardwareId { get; set; }

        public int HardwareCode { get; set; }

        public string HardwareName { get; set; }

        public int HardwareGroupId { get; set; }

        public string HardwareGroupName { get; set; }

        public int DeviceId { get; set; }

        public HardwareTypes HardwareType => _hardwareType;

        /// <summary>
        /// Null is stored as empty text, as with the model and firmware version below, so readers
        /// can call string methods on the value.
        /// </summary>
        public string HardwareSerial
        {
            get
            {
                lock (_hardwareSerialLock)
                    return _hardwareSerial;
            }
            set
            {
                lock (_hardwareSerialLock)
                    _hardwareSerial = value ?? string.Empty;
            }
        }

        public string HardwareModel
        {
            get
            {
                lock (_hardwareModelLock)
                    return _hardwareModel;
            }
            set
            {
                lock (_hardwareModelLock)
                    _hardwareModel = value ?? string.Empty;
            }
        }

        /// <summary>
        /// ChangeDayLightSavingStatusInFirmwareVersion appends a [DS:On] or [DS:Off] tag to this
        /// text.
        /// </summary>
        public string HardwareFirmwareVersion
        {
            get
            {
                lock (_hardwareFirmwareVersionLock)
                    return _hardwareFirmwareVersion;
            }
            set
            {
                lock (_hardwareFirmwareVersionLock)
                    _hardwareFirmwareVersion = value ?? string.Empty;
            }
        }

        /// <summary>
        /// The clock's own time, as last read or set.
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                lock (_dateTimeLock)
                    return _dateTime;
            }
            set
            {
                lock (_dateTimeLock)
                    _dateTime = value;
            }
        }

        /// <summary>
        /// A client-mode worker takes records from CrecClientModeFace instead of reading the
        /// device. The loop never connects or disconnects it, and its records are not written to
        /// the records log.
        /// </summary>
        public bool IsClientMode { get; set; }

        /// <summary>
        /// The loop never connects or disconnects a virtual worker, and GetRecordSource marks its
        /// records with source 2 instead of 1.
        /// </summary>
        public bool IsVirtual
        {
            get => _isVirtual;
            set => _isVirtual = value;
        }

        public bool IsDisable { get; set; }

        public bool NotUseRangeDumping
        {
            get => _notUseRangeDumping;
            set => _notUseRangeDumping = value;
        }

        /// <summary>
        /// ConnectDevice sets this from the connection result; SetDisconnected and failed connects
        /// clear it.
        /// </summary>
        public bool IsDeviceAlive
        {
            get
            {
                lock (_isDeviceAliveLock)
                    return _isDeviceAlive;
            }
            set
            {
                lock (_isDeviceAliveLock)
                    _isDeviceAlive = value;
            }
        }

        public string LastError
        {
            get
            {
                lock (_lastErrorLock)
                    return _lastError;
            }
            set
            {
                lock (_lastErrorLock)
                    _lastError = value;
            }
        }

        /// <summary>
        /// Connected after ConnectDevice succeeds, Disconnected after SetDisconnected.
        /// </summary>
        public HardwareStateType LastHardwareState
        {
            get
            {
                lock (_lastHardwareStateLock)
                    return _lastHardwareState;
            }
            set
            {
                lock (_lastHardwareStateLock)
                    _lastHardwareState = value;
            }
        }

        public HardwareStateType LastHardwareStatePcCheck
        {
            get
            {
                lock (_lastHardwareStatePcCheckLock)
                    return _lastHardwarePcCheckState;
            }
            set
            {
                lock (_lastHardwareStatePcCheckLock)
                    _lastHardwarePcCheckState = value;
            }
        }

        /// <summary>
        /// Records pushed by a client-mode device, waiting for the device loop.
        /// </summary>
        public List<ClockRecord> CrecClientModeFace => _crecFaceClientMode;

        public EtsTimeAttendanceExport.TimeAttendanceServiceManager TimeAttendanceServiceManager
        {
            get => _timeAttendaceServiceManager;
            set => _timeAttendaceServiceManager = value;
        }

        public BRIRARIA.WinKart.WinKart WinKart => _winKart;

        public bool DumpClockOneByOne { get; set; }

        public int DumpingDurationBySecond { get; set; }

        public bool DeviceRepeatCheck { get; set; } = true;

        public int DeviceRepeatCheckDuration { get; set; }

        public bool HasTodayPcCheckActivityPermission
        {
            get
            {
                lock (_hasTodayPcCheckActivityPermissionLock)
                    return _hasTodayPcCheckActivityPermission;
            }
            set
            {
                lock (_hasTodayPcCheckActivityPermissionLock)
                    _hasTodayPcCheckActivityPermission = value;
            }
        }

        public bool HasSoftwareIOCheckPermission
        {
            get
            {
                lock (_hasSoftwareIOCheckLock)
                    return _hasSoftwareIOCheckPermission;
            }
            set
            {
                lock (_hasSoftwareIOCheckLock)
                    _hasSoftwareIOCheckPermission = value;
            }
        }

        /// <summary>
        /// CheckPcCheckActivityPermission recomputes this as HasSoftwareIOCheckPermission and
        /// HasTodayPcCheckActivityPermission both being true.
        /// </summary>
        public bool IsValidPersonMethodType
        {
            get
            {
                lock (_isValidPersonMethodTypeLock)
                    return _isValidPersonMethodType;
            }
            set
            {
                lock (_isValidPersonMethodTypeLock)
                    _isValidPersonMethodType = value;
            }
        }

        public bool SetDateTimeByServer
        {
            get
            {
                lock (_setDateTimeByServerLock)
                    return _setDateTimeByServer;
            }
            set
            {
                lock (_setDateTimeByServerLock)
                    _setDateTimeByServer = value;
            }
        }

        public bool SendingCardForClienteleInProgress
        {
            get
            {
                lock (_sendingCardForClienteleInProgressLock)
                    return _sendingCardForClienteleInProgress;
            }
            set
            {
                lock (_sendingCardForClienteleInProgressLock)
                    _sendingCardForClienteleInProgress = value;
            }
        }

        public int ClockToolsExitWaitingTimeout
        {
            get
            {
                lock (_clockToolsExitWaitingTimeoutLock)
                    return _clockToolsExitWaitingTimeout;
            }
            set
            {
                lock (_clockToolsExitWaitingTimeoutLock)
                    _clockToolsExitWaitingTimeout = value;
            }
        }

        public bool NeedClockToolsToConnect
        {
            get
            {
                lock (_needClockToolsToConnectLock)
                    return _needClockToolsToConnect;
            }
            set
            {
                lock (_needClockToolsToConnectLock)
                    _needClockToolsToConnect = value;
            }
        }

        public string ClockDns
        {
            get
            {
                lock (_clocDnsLock)
                    return _clockDns;
            }
            set
            {
                lock (_clocDnsLock)
                    _clockDns = value;
            }
        }

        private string _clockDns = string.Empty;

        public bool DaylightSavingStatus
        {
            get
            {
                lock (_dayLightSavingStatusLock)
                    return _dayLightSavingStatus;
            }
            set
            {
                lock (_dayLightSavingStatusLock)
                    _dayLightSavingStatus = value;
            }
        }

        /// <summary>
        /// Devices whose daylight-saving state can be read show it in their firmware version text.
        /// </summary>
        private bool CheckDayLightSavingStatus => Clock != null && IsValidForDayLightSaving(Clock);

        /// <summary>
        /// RefreshHardwares gives every worker it creates the same service-wide lock object here,
        /// so all those workers share that lock.
        /// </summary>
        public object FillDumpedRecordLock
        {
            get => _FillDumpedRecordLock;
            set => _FillDumpedRecordLock = value;
        }

        /// <summary>
        /// The last dump time an StFaceZ device reported, as text.
        /// </summary>
        public string LastStFaceZDumpedRecordItem { get; set; } = string.Empty;

        public bool GetIoImageState => _getIoImagesState != ClockGetIoImagesState.Disable;

        public UCSAPI VirdiObject
        {
            get
            {
                lock (_virdiObjectLock)
                    return _virdiObject;
            }
            set
            {
                lock (_virdiObjectLock)
                    _virdiObject = value;
            }
        }

        public int VirdiDisconnectedTerminalId
        {
            get
            {
                lock (_virdiDisconnectedTeminalIdLock)
                    return _virdiDisconnectedTerminalId;
            }
            set
            {
                lock (_virdiDisconnectedTeminalIdLock)
                    _virdiDisconnectedTerminalId = value;
            }
        }

        public bool Faces160_120_ActivateScaduleDelete { get; set; }

        private bool RegisterExtraLogs => Properties.Settings.Default.RegisterExtraLogs;

        private bool SentOnceDate
        {
            get { lock (_sentOnceDateLock) return _sentOnceDate; }
            set { lock (_sentOnceDateLock) _sentOnceDate = value; }
        }

        private bool SentOnceDisconneced
        {
            get { lock (_sentOnceDisconnectedLock) return _sentOnceDisconnected; }
            set { lock (_sentOnceDisconnectedLock) _sentOnceDisconnected = value; }
        }

        private bool SentOnceModel
        {
            get { lock (_sentOnceModelLock) return _sentOnceModel; }
            set { lock (_sentOnceModelLock) _sentOnceModel = value; }
        }

        private bool SentOnceFirmware
        {
            get { lock (_sentOnceFirmwareLock) return _sentOnceFirmware; }
            set { lock (_sentOnceFirmwareLock) _sentOnceFirmware = value; }
        }

        private bool CheckSerialErrorLock
        {
            get { lock (_checkSerialErrorLock) return _checkSerialErrorLog; }
            set { lock (_checkSerialErrorLock) _checkSerialErrorLog = value; }
        }

        private bool DateTimeErrorLog
        {
            get { lock (_dateTimeErrorLogLock) return _dateTimeErrorLog; }
            set { lock (_dateTimeErrorLogLock) _dateTimeErrorLog = value; }
        }

        private bool UpdateDatabaseHardwareInfoLog
        {
            get { lock (_updateDatabaseHardwareInfoLock) return _updateDatabaseHardwareInfoLog; }
            set { lock (_updateDatabaseHardwareInfoLock) _updateDatabaseHardwareInfoLog = value; }
        }

        private bool SaveRecordToBrirariaDbAndWinKartLock
        {
            get { lock (_saveRecordToBrirariaDbAndWinKartLock) return _saveRecordToBrirariaDbAndWinKartLockLog; }
            set { lock (_saveRecordToBrirariaDbAndWinKartLock) _saveRecordToBrirariaDbAndWinKartLockLog = value; }
        }

        private bool SetPcCheckStatus
        {
            get { lock (_setPcCheckStatusLock) return _setPcCheckStatus; }
            set { lock (_setPcCheckStatusLock) _setPcCheckStatus = value; }
        }

        #endregion

        #region Device loop

        /// <summary>
        /// The device loop. It runs until Continue is cleared: connect (every minute while the
        /// device is unreachable), read the serial and check it against the licence, take one
        /// queued job, then read one record and save it. A device whose serial the licence does
        /// not hold is not read.
        /// </summary>
        private void ClockWorkerThreadMethod()
        {
            // The loop thread uses the invariant culture, so the dates and numbers it formats or
            // parses do not depend on the machine's regional settings; SetMessageCulture changes
            // only the UI culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // The service sets Clock for a client-mode device; otherwise the worker's own hardware
            // is used. If that hardware is not a Device, Clock stays null and every turn only
            // sleeps.
            if (Clock == null)
                Clock = _hardware as Device;
            var clock = Clock;
            _clock = clock as BrirariaClocks.Clock;
            if (clock?.Connection != null)
            {
                _defaultReadTimeout = clock.Connection.ReadTimeout;
                _defaultWriteTimeout = clock.Connection.WriteTimeout;
            }

            // The clientele setting and the ThreadStarted mark are written once per loop start,
            // before any device work.
            LoadClienteleSetting();
            UpdateDatabaseHardwareInfo(HardwareInfoType.ThreadStarted, true);

            // Only records that pass the repeat checks become lastRecord, so each new record is
            // compared with the last accepted one.
            ClockRecord lastRecord = null;
            // Kept across turns and passed by reference to CheckHardwareScheduleState, which
            // updates it for scheduled workers.
            var isClockEmptyCounter = 0;
            // Cleared after each new connection, so the serial is read again after every
            // reconnect. Virtual and client-mode workers never reconnect in the loop and read it
            // once unless the read fails.
            var serialChecked = false;

            while (Continue)
            {
                try
                {
                    if (clock == null || IsDisable)
                    {
                        Thread.Sleep(MinSleepTime);
                        continue;
                    }

                    // Only real server-mode devices are connected here; virtual and client-mode
                    // workers go straight on to the serial and job steps.
                    if (!IsVirtual && !IsClientMode && !clock.Connected)
                    {
                        // After the first try, each turn sleeps until MustRetryConnectHardware
                        // reports that the next try is due. The first try, made while the tick
                        // count is still 0, runs at once.
                        if (_lastRetryConnectHardwareTickCount != 0 && !MustRetryConnectHardware())
                        {
                            Thread.Sleep(MinSleepTime);
                            continue;
                        }
                        // Stamped before connecting, so a slow or failing connect still counts as
                        // a try for the retry gate.
                        _lastRetryConnectHardwareTickCount = Environment.TickCount;
                        // A failed connect ends the turn without sleeping. ConnectDevice has
                        // already marked the device down, and the retry gate at the top of the
                        // next turn provides the pause.
                        if (!ConnectDevice(clock))
                            continue;
                        serialChecked = false;
                    }

                    if (!serialChecked)
                    {
                        // serialChecked is set once ProcessGetSerial returns, whatever it found,
                        // so the check is not redone every turn. If ProcessGetSerial throws, the
                        // flag stays false and the check runs again on a later turn.
                        ProcessGetSerial(clock);
                        serialChecked = true;
                    }

                    // Jobs run before the read guard below, so queued commands still run while
                    // that guard stops record reading.
                    ProcessNewJobs(clock);

                    // Stamping the tick count before queueing keeps the date job from being queued
                    // again on the next turn. Because it is queued after ProcessNewJobs, it runs
                    // in a later turn at Highest priority.
                    if (MustReadDateTime())
                    {
                        _lastReadDateTimeTickCount = Environment.TickCount;
                        _jobs.AddJob(new HardwareJob(ThreadPriority.Highest, HardwareJobKind.GetDateTime, null));
                    }

                    // The PC-check step runs only for BrirariaClocks.Clock devices that have that
                    // mode on.
                    if (_clockPcCheckModeActivated && _clock != null)
                        SetPcCheckActivationState();

                    // Records stay on a device whose serial the licence does not hold.
                    if (_DeviceHasSerialProblem || !HasDumpPeriod())
                    {
                        Thread.Sleep(MinSleepTime);
                        continue;
                    }

                    // Client-mode records come from the pushed list, oldest first; the others are
                    // read from the device.
                    var crec = IsClientMode ? TakeClientModeRecord() : GetRecordFromHardware(clock);
                    if (crec == null)
                    {
                        // A scheduled worker reports the empty read to CheckHardwareScheduleState
                        // with true; after a processed record it reports false.
                        if (_isScheduled)
                            CheckHardwareScheduleState(true, ref isClockEmptyCounter);
                        // An empty clock is read again after WaitForReadHardware, or at once when
                        // a job is queued.
                        _waitForEventAction.WaitOne(_waitForReadHardware > 0 ? _waitForReadHardware : MinSleepTime);
                        // Reset after the wait, so a signal that ended this wait does not also cut
                        // the next wait short.
                        _waitForEventAction.Reset();
                        continue;
                    }

                    _lastReadRecordTickCount = Environment.TickCount;
                    // A record is dropped if it fails IsValidForCheckRepeatCount against the last
                    // accepted record, or if IsRepeated finds it while the group keeps that check.
                    // A dropped record is not saved or reported and is not passed to the schedule
                    // check.
                    if (!IsValidForCheckRepeatCount(crec, lastRecord) || (!_donotCheckRepeatReocrdsForThisGroup && IsRepeated(crec)))
                        continue;
                    lastRecord = crec;
                    ProcessRecord(crec);

                    if (_isScheduled)
                        CheckHardwareScheduleState(false, ref isClockEmptyCounter);
                }
                catch (Exception ex)
                {
                    // Any error in a turn is recorded and logged. For a real device the connection
                    // is then dropped, with errors from Disconnect itself ignored, so the next
                    // turn reconnects and reads the serial again.
                    LastError = ex.Message;
                    LogHardwareThread("ClockWorkerThreadMethod error : " + ex);
                    if (!IsVirtual && !IsClientMode)
                    {
                        try
                        {
                            clock?.Disconnect();
                        }
                        catch
                        {
                        }
                        SetDisconnected(ex.Message);
                    }
                    // There is no sleep once Continue is cleared, so a stop request ends the loop
                    // without waiting another second.
                    if (Continue)
                        Thread.Sleep(MinSleepTime);
                }
            }
        }

        /// <summary>
        /// Connects the device; on success the state turns Connected and the clock's date, model
        /// and firmware are asked for, on failure it turns Disconnected (reported once).
        /// </summary>
        private bool ConnectDevice(Device clock)
        {
            try
            {
                // A failed connect can show either as an exception or as Connected being false
                // afterwards; both paths mark the device down through SetDisconnected and return
                // false.
                clock.Connect();
                IsDeviceAlive = clock.Connected;
            }
            catch (Exception ex)
            {
                IsDeviceAlive = false;
                SetDisconnected(ex.Message);
                return false;
            }

            if (!IsDeviceAlive)
            {
                SetDisconnected("Connection failed");
                return false;
            }

            LastHardwareState = HardwareStateType.Connected;
            // Cleared so that SetDisconnected reports the next outage again.
            SentOnceDisconneced = false;
            // The Connected column is written true here and false in SetDisconnected.
            UpdateDatabaseHardwareInfo(HardwareInfoType.Connected, true);
            SendHardwareConnectedState();
            LogHardwareThread("Connected");
            return true;
        }

        /// <summary>
        /// IsDeviceAlive and the state change on every call, but the log line, the database write
        /// and the event happen only on the first call after a connect. For example, ten failed
        /// retries during one outage produce a single report.
        /// </summary>
        private void SetDisconnected(string reason)
        {
            IsDeviceAlive = false;
            LastHardwareState = HardwareStateType.Disconnected;
            if (SentOnceDisconneced)
                return;
            SentOnceDisconneced = true;
            LogHardwareThread("Disconnected : " + reason);
            UpdateDatabaseHardwareInfo(HardwareInfoType.Connected, false);
            OnHardwareStateChanged?.Invoke(this, new HardwareStateEventArgs(HardwareGroupId, HardwareGroupName, HardwareId,
                _hardware.TRTAdress, HardwareName, HardwareType, DateTime, HardwareStateType.Disconnected, HardwareCode, reason));
        }

        /// <summary>
        /// The oldest record a client-mode device pushed, or null.
        /// </summary>
        private ClockRecord TakeClientModeRecord()
        {
            // The list itself is the lock, so any code that adds pushed records needs to lock the
            // same list object for the read and removal here to stay consistent.
            lock (_crecFaceClientMode)
            {
                if (_crecFaceClientMode.Count == 0)
                    return null;
                // Taking index 0 and then removing it gives first-in, first-out order when pushes
                // append to the end.
                var crec = _crecFaceClientMode[0];
                _crecFaceClientMode.RemoveAt(0);
                return crec;
            }
        }

        /// <summary>
        /// Hands one record to every output the worker has, then reports it.
        /// </summary>
        private void ProcessRecord(ClockRecord crec)
        {
            // The IO type is set first, so the records log and every output below see the same
            // value.
            crec.IOType = SetIoType(crec);
            if (!IsClientMode)
                SaveRecordToFile(crec);

            if (_parking != null)
                SaveRecordToParkingDb(crec);

            // The WinKart/database answer, empty when the record was saved, is passed to the DB
            // export and decides the result reported below.
            var mess = SaveRecordToBrirariaDbAndWinKart(crec);

            // The DB export, ETS and web API outputs catch their own errors, so a failure in one
            // of them does not stop the outputs after it or the report.
            SaveRecordToDbExportManager(crec, mess);
            SaveRecordToEtsTimeAttendance(crec);
            SaveRecordToChargonWebApi(crec);
            SaveToExtraExport(crec);

            SendHardwareGetRecordState(crec, mess);
            // Result is "1" when the answer is empty and "0" otherwise; for example, an answer of
            // "RPCARD" or an "Error,..." text gives "0".
            OnHardwareStateChanged?.Invoke(this, new HardwareStateEventArgs(HardwareGroupId, HardwareGroupName, HardwareId,
                _hardware.TRTAdress, HardwareName, HardwareType, DateTime, HardwareStateType.GetRecord, HardwareCode,
                new RecordData { Record = crec, Result = string.IsNullOrEmpty(mess) ? "1" : "0" }));
        }

        /// <summary>
        /// Runs under _dbExportManagerLock and skips when there is no manager or it is inactive.
        /// _saveRecordToDbExportManagerLockLog keeps a lasting failure from flooding the log: only
        /// the first failure after a success is logged, and the next success re-arms logging.
        /// </summary>
        private void SaveRecordToDbExportManager(ClockRecord crec, string winKartResult)
        {
            lock (_dbExportManagerLock)
            {
                if (_dbExportManager == null || !_dbExportManager.IsActive)
                    return;
                try
                {
                    _dbExportManager.SaveRecord(HardwareId, HardwareCode, crec, winKartResult);
                    _saveRecordToDbExportManagerLockLog = false;
                }
                catch (Exception ex)
                {
                    if (!_saveRecordToDbExportManagerLockLog)
                        LogHardwareThread("SaveRecordToDbExportManager error : " + ex.Message);
                    _saveRecordToDbExportManagerLockLog = true;
                }
            }
        }

        /// <summary>
        /// Follows the same log-once pattern as the DB export:
        /// _saveRecordToEtsTimeAttendanceLockLog is set by a failure and cleared by a success.
        /// </summary>
        private void SaveRecordToEtsTimeAttendance(ClockRecord crec)
        {
            lock (_EtsSaveRecordLock)
            {
                if (_timeAttendaceServiceManager == null)
                    return;
                try
                {
                    // The card id is sent as text and the IO type as its enum number.
                    var saved = _timeAttendaceServiceManager.SaveRecord(crec.ID.ToString(), crec.DateTime, (int)crec.IOType, HardwareCode, HardwareName);
                    if (HasEtsExtraLog)
                        LogHardwareThread($"ETS SaveRecord {crec.ID} {crec.DateTime:yyyy/MM/dd HH:mm:ss} : {saved}");
                    _saveRecordToEtsTimeAttendanceLockLog = false;
                }
                catch (Exception ex)
                {
                    if (!_saveRecordToEtsTimeAttendanceLockLog)
                        LogHardwareThread("SaveRecordToEtsTimeAttendance error : " + ex.Message);
                    _saveRecordToEtsTimeAttendanceLockLog = true;
                }
            }
        }

        private void SaveRecordToChargonWebApi(ClockRecord crec)
        {
            if (_webApiHelper_Dalnotro == null)
                return;
            try
            {
                // One record is sent per request, with its time in invariant yyyy-MM-dd HH:mm:ss
                // form.
                var model = new WebApiHelper.Dalnotro.ApiDataModel
                {
                    DataRecords = new List<WebApiHelper.Dalnotro.DataRecord>
                    {
                        new WebApiHelper.Dalnotro.DataRecord
                        {
                            CardNo = crec.ID.ToString(),
                            Time = crec.DateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                            DeviceCode = HardwareCode,
                            RecordRawData = crec.RawData,
                            IsMission = crec.IsMission,
                            IsLeave = crec.IsLeaveOfAbsence
                        }
                    }
                };
                // A token is requested before every record, and the record is sent only when that
                // call returns OK. Otherwise the logged status is the token call's.
                var status = _webApiHelper_Dalnotro.GetToken();
                if (status == System.Net.HttpStatusCode.OK)
                    status = _webApiHelper_Dalnotro.SendRecordDataToApi(model);
                if (RegisterExtraLogs)
                    LogHardwareThread($"Chargon web api SaveRecord {crec.ID} : {status}");
            }
            catch (Exception ex)
            {
                // Unlike the DB export and ETS outputs, every failure here is logged.
                LogHardwareThread("SaveRecordToChargonWebApi error : " + ex.Message);
            }
        }

        #endregion

        #region Record outputs

        /// <summary>
        /// Appends the record to the worker's records log; writeToALL also puts it in the worker
        /// log. A record already in the database (checkForDuplicate) is marked as a duplicate.
        /// </summary>
        private bool SaveRecordToFile(ClockRecord crec, bool writeToALL = false, bool checkForDuplicate = false)
        {
            if (crec == null)
                return false;
            try
            {
                // InitializeLogs(false) runs on every call, before the writer is used.
                InitializeLogs(false);
                // The line starts with the local write time, followed by the record's id, time, IO
                // type, serial and raw data. It ends in " Duplicate" when checkForDuplicate is
                // set.
                var line = $"{System.DateTime.Now:yyyy/MM/dd HH:mm:ss} ID={crec.ID} DateTime={crec.DateTime:yyyy/MM/dd HH:mm:ss} IO={crec.IOType} Serial={crec.HardwareSerial} Raw={crec.RawData}" + (checkForDuplicate ? " Duplicate" : string.Empty);
                lock (_insertIntoTableLock)
                {
                    // Writing and flushing under _insertIntoTableLock keeps lines whole, and
                    // flushing each line puts it in the file at once rather than when the writer
                    // closes.
                    _recordsLog?.WriteLine(line);
                    _recordsLog?.Flush();
                }
                if (writeToALL)
                    LogHardwareThread(line);
                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged and give false; they are never thrown.
                LogHardwareThread("SaveRecordToFile error : " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes the record into the group's WinKart database. Empty text means saved; otherwise
        /// the WinKart answer ("RPCARD" for a repeated card) or "Error,..." is returned.
        /// </summary>
        private string SaveRecordToWinKartDb(ClockRecord crec)
        {
            // Without WinKart, the record counts as saved.
            if (_winKart == null)
                return string.Empty;
            string errorLog, savedHardwareName;
            var code = HardwareCode.ToString();
            // The hardware code is cut to its first six characters before Convert.ToInt32. For
            // example, code 12345678 becomes 123456, while a negative code keeps its minus sign
            // among the six characters.
            if (code.Length > 6) code = code.Substring(0, 6);
            if (_winKart.SaveRecord(crec, HardwareId, _hardware.TRTAdress, Convert.ToInt32(code), _winKart.IntelligentIOStateProcessing,
                out errorLog, HardwareName, false, out savedHardwareName))
                return errorLog ?? string.Empty;

            // WinKart's LastError message is preferred over errorLog, both in the log and in the
            // returned text.
            LogHardwareThread("SaveRecordToWinKartDb error : " + (_winKart.LastError?.Message ?? errorLog));
            return "Error," + (_winKart.LastError?.Message ?? errorLog);
        }

        /// <summary>
        /// Stores the record's image in ClockRecordImages, linked to the inserted row.
        /// </summary>
        private void SaveRecordIoImage(SqlCommand sqlCommand, int clockRecordId, MemoryStream imageData, long recordId, bool isClock)
        {
            // Cleared first, so the flag is true only if this call's insert succeeded.
            _imagedInserted = false;
            try
            {
                // The caller's command is reused: its parameters are cleared and its text is
                // replaced, so the caller's previous command is gone after this call.
                sqlCommand.Parameters.Clear();
                sqlCommand.CommandText = "INSERT INTO ClockRecordImages (ClockRecordId, RecordId, Image) VALUES (@ClockRecordId, @RecordId, @Image)";
                sqlCommand.Parameters.AddWithValue("@ClockRecordId", clockRecordId);
                sqlCommand.Parameters.AddWithValue("@RecordId", recordId);
                // Size -1 makes the parameter varbinary(max), so the image bytes are sent whole.
                sqlCommand.Parameters.Add("@Image", SqlDbType.VarBinary, -1).Value = imageData.ToArray();
                sqlCommand.ExecuteNonQuery();
                _imagedInserted = true;
            }
            catch (Exception ex)
            {
                LogHardwareThread("SaveRecordIoImage error : " + ex.Message);
            }
        }

        /// <summary>
        /// 1 for a record read from a device, 2 for a virtual device's record.
        /// </summary>
        private int GetRecordSource(ClockRecord crec)
        {
            return IsVirtual ? 2 : 1;
        }

        private int GetRecordIoType(ClockRecord crec)
        {
            // A null record gives the number of IOType.None.
            return (int)(crec?.IOType ?? IOType.None);
        }

        private List<BRIRARIA.WinKart.IoApprovedlist> SetIoApprovedlist()
        {
            var ioApprovedlist = new List<BRIRARIA.WinKart.IoApprovedlist>();
            // A failure while reading is logged and whatever was copied so far is returned. The
            // result can be an empty or partial list but is never null.
            try
            {
                using (var dbContext = EntityContextModel.CreateBrirariaServiceModel(_connectionString))
                {
                    foreach (var item in dbContext.IOApprovedlists.ToList())
                        ioApprovedlist.Add(new BRIRARIA.WinKart.IoApprovedlist { Id = item.Id, KardNumber = item.CardNumber, PerNo = item.PerNo });
                }
            }
            catch (Exception ex)
            {
                LogHardwareThread("SetIoApprovedlist error : " + ex.Message);
            }
            return ioApprovedlist;
        }

        /// <summary>
        /// No client of the Mimezo web API is in the suite, so that output stays off.
        /// </summary>
        private void RefreshMimezoWebApi()
        {
            // The body runs only once: clearing the flag makes later calls return at once, so the
            // log line appears once per worker.
            if (!_hasWebserviceOutput || !_isMimezoExportAcivate)
                return;
            _isMimezoExportAcivate = false;
            LogHardwareThread("service doesnt have Mimezo web api output");
        }

        #endregion

        /// <summary>
        /// Closes the worker's log files (before the worker is dropped).
        /// </summary>
        public void DisposeLogFilesStream()
        {
            FinalizeLogs(false);
        }

        #region Checks

        /// <summary>
        /// The first licence serial check that refuses this device, or null; with throwError the
        /// refusal is thrown instead.
        /// </summary>
        private UnauthorizedAccessException CheckHardwareValidSerial(bool throwError)
        {
            // The ?? chain stops at the first check that returns a refusal, so the later checks do
            // not run. The order, StShine first and StVision last, decides which refusal is
            // reported.
            var result = CheckStShineSerials() ?? CheckStpSerials() ?? CheckStFaces_710_110_Serials() ??
                         CheckStFaces_120_160_Serials() ?? CheckVirdiLockPermission() ?? CheckStVisionSerials();
            if (result != null && throwError)
                throw result;
            return result;
        }

        private bool HasStFaceZModels()
        {
            // Upper-casing makes the model match case-insensitive; the 120/160 face type counts as
            // StFaceZ whatever its model text.
            var model = (HardwareModel ?? string.Empty).ToUpper();
            return model.Contains("STFACEZ") || model.Contains("ST-FACE-Z") || model.Contains("FACEZ") ||
                   _hardwareType == HardwareTypes.StFaceModel120_160;
        }

        private bool IsValidForCast(Device clock) => CastDevice(clock) != null;

        private bool IsValidForDayLightSaving(Device device) =>
            device is BrirariaClocks.Clock || device is StFaceZ || device is StFace;

        private bool IsValidForSetupPassword(Device clock) => clock is BrirariaClocks.Clock;

        /// <summary>
        /// Re-reads the PC-check activation days from the settings row.
        /// </summary>
        private void CheckPcCheckActivityPermission()
        {
            try
            {
                using (var db = new EOSDB(_connectionString, false))
                {
                    var cfg = db.GetApplicationSettings();
                    // Without a settings row, both flags keep their previous values.
                    if (cfg == null)
                        return;
                    HasTodayPcCheckActivityPermission = Common.CheckPcCheckActivityPermission(cfg.PcCheckActivationDays);
                    IsValidPersonMethodType = HasSoftwareIOCheckPermission && HasTodayPcCheckActivityPermission;
                }
            }
            catch (Exception ex)
            {
                LogHardwareThread("CheckPcCheckActivityPermission error : " + ex.Message);
            }
        }

        /// <summary>
        /// Puts the device's daylight-saving state in its firmware version text as "[DS:On]" or
        /// "[DS:Off]".
        /// </summary>
        private void ChangeDayLightSavingStatusInFirmwareVersion()
        {
            // StVision devices are recognised by VISION in their model text, and that result is
            // passed to GetDayLightSaving.
            var isForStVision = (HardwareModel ?? string.Empty).ToUpper().Contains("VISION");
            DaylightSavingStatus = GetDayLightSaving(Clock, isForStVision);
            // Old tags are removed before the new one is appended, so repeated calls keep a single
            // tag. For example, "V1.2 [DS:Off]" becomes "V1.2 [DS:On]" when the state turns on.
            var version = (HardwareFirmwareVersion ?? string.Empty).Replace("[DS:On]", string.Empty).Replace("[DS:Off]", string.Empty).Trim();
            HardwareFirmwareVersion = $"{version} [DS:{(DaylightSavingStatus ? "On" : "Off")}]";
        }

        /// <summary>
        /// Whether the StFace 120/160 scheduled record delete is set (a time and a day of month).
        /// </summary>
        private bool ActivityScaduleDelete(bool log)
        {
            // Both parts are needed: a time with day 0, or a day with no time, is inactive.
            var active = !string.IsNullOrEmpty(_timeToDeletedRecords) && _dayOfMonthToDeletedRecords > 0;
            if (log)
                LogHardwareThread("Schedule delete " + (active ? "active" : "inactive"));
            return active;
        }

        /// <summary>
        /// Marks the device as needing a firmware update when an active update setting lists it.
        /// </summary>
        private void GetHardwareUpdateSettingForFirmwareUpdate()
        {
            lock (_getHardwareUpdateSettingForFirmwareUpdateLock)
            {
                try
                {
                    using (var connection = new SqlConnection(_connectionString))
                    using (var command = new SqlCommand(
                        "SELECT COUNT(*) FROM HardwareUpdateSetting s INNER JOIN HardwareUpdateSetting_Detail d ON d.HardwareUpdateSetting_Id = s.Id " +
                        "WHERE d.HardwareId = @HardwareId AND s.Status = 1", connection))
                    {
                        command.Parameters.AddWithValue("@HardwareId", HardwareId);
                        connection.Open();
                        // Only a positive count writes the flag. A count of 0 writes nothing, so
                        // this call never clears a flag set earlier.
                        if (Convert.ToInt32(command.ExecuteScalar()) > 0)
                            UpdateDatabaseHardwareInfo(HardwareInfoType.NeedFirmwareUpdate, true);
                    }
                }
                catch (Exception ex)
                {
                    LogHardwareThread("GetHardwareUpdateSettingForFirmwareUpdate error : " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Loads the clientele setting of the worker's group (only with the clientele licence).
        /// </summary>
        private void LoadClienteleSetting()
        {
            if (!Common.HasClienteleFeature)
                return;
            lock (_getClienteleSettingLock)
            {
                try
                {
                    using (var connection = new SqlConnection(_connectionString))
                    using (var command = new SqlCommand(
                        "SELECT TOP 1 * FROM ClienteleSetting WHERE HardwareGroupId = @HardwareGroupId", connection))
                    {
                        command.Parameters.AddWithValue("@HardwareGroupId", HardwareGroupId);
                        connection.Open();
                        using (var reader = command.ExecuteReader())
                        {
                            // If the group has no row, _ClienteleSetting stays as it was.
                            if (!reader.Read())
                                return;
                            // Convert throws on a database NULL in the numeric and boolean
                            // columns; the catch then logs it, and the setting stays as it was.
                            _ClienteleSetting = new ClienteleSetting
                            {
                                Id = Convert.ToInt32(reader["Id"]),
                                HardwareGroupId = Convert.ToInt32(reader["HardwareGroupId"]),
                                MinValidCreatedCardValue = Convert.ToInt64(reader["MinValidCreatedCardValue"]),
                                MaxValidCreatedCardValue = Convert.ToInt64(reader["MaxValidCreatedCardValue"]),
                                CreatedCardCountLimit = Convert.ToInt32(reader["CreatedCardCountLimit"]),
                                ProviderAddress = Convert.ToString(reader["ProviderAddress"]),
                                SendToDeviceEveryDays = Convert.ToInt32(reader["SendToDeviceEveryDays"]),
                                SendToDeviceFromTime = Convert.ToString(reader["SendToDeviceFromTime"]),
                                Isactive = Convert.ToBoolean(reader["Isactive"])
                            };
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHardwareThread("LoadClienteleSetting error : " + ex.Message);
                }
            }
        }

        /// <summary>
        /// The number of cards the clientele provider reports as used.
        /// </summary>
        private int GetBalanceAsync()
        {
            try
            {
                // _ClienteleSetting must be loaded first; a null setting throws here and the error
                // comes back wrapped.
                var task = WebserviceHelper.WsHelper.GetBalanceAsync(_ClienteleSetting.ProviderAddress);
                // The wait is limited to 60 s, but if the task is still running after that,
                // reading Result blocks until it ends.
                task.Wait(60000);
                return task.Result;
            }
            catch (Exception ex)
            {
                // Every failure, including the AggregateException from a faulted task, is rethrown
                // as a plain Exception that carries only the message text.
                throw new Exception("GetBalanceAsync -> error : \r\n" + ex.Message);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Whether a TCP connection to the device's address and port can be opened (3 s).
        /// </summary>
        private bool HasPing(string hostNameOrAddress, int port)
        {
            // The lock lets one probe run at a time, so callers wait in turn, up to about 3 s
            // each.
            lock (_chekingPingLock)
            {
                try
                {
                    using (var client = new TcpClient())
                    {
                        var result = client.BeginConnect(hostNameOrAddress, port, null, null);
                        // Connected is checked as well because the wait handle is also signalled
                        // when the attempt fails.
                        var ok = result.AsyncWaitHandle.WaitOne(3000) && client.Connected;
                        // EndConnect is called only on success; otherwise the using block disposes
                        // the client with the attempt unfinished.
                        if (ok)
                            client.EndConnect(result);
                        return ok;
                    }
                }
                catch (Exception)
                {
                    // Any exception, such as a host name that cannot be resolved, counts as
                    // unreachable.
                    return false;
                }
            }
        }

        /// <summary>
        /// The messages sent to the manager are Persian.
        /// </summary>
        private void SetMessageCulture()
        {
            try
            {
                // Only the UI culture changes, so resource lookups turn Persian while formatting
                // keeps the invariant culture set at the loop start. An unknown culture leaves the
                // UI culture as it was.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("fa-IR");
            }
            catch (CultureNotFoundException)
            {
            }
        }

        /// <summary>
        /// The value to the second, through the invariant "yyyy-MM-dd HH:mm:ss" text (en-US when
        /// forceCultureToMiladi); the input is returned unchanged on failure.
        /// </summary>
        private DateTime FormatDateTimeByCulture(DateTime datetime, bool forceCultureToMiladi = false)
        {
            lock (_formatDateTimeLock)
            {
                try
                {
                    // The round trip through text drops fractions of a second, so 10:15:30.750
                    // becomes 10:15:30, and the result's Kind is Unspecified.
                    var text = datetime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    return DateTime.ParseExact(text, "yyyy-MM-dd HH:mm:ss",
                        forceCultureToMiladi ? new CultureInfo("en-US") : CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    LogHardwareThread("FormatDateTimeByCulture() -> Error : " + ex.Message);
                }
                return datetime;
            }
        }

        /// <summary>
        /// Tries five times, 500 ms apart; null when every try fails.
        /// </summary>
        private SqlDataReader ExecuteReader(SqlCommand command)
        {
            if (command == null)
                return null;
            // Makes five tries 500 ms apart. A command that fails every time costs about 2.5 s and
            // returns null without logging, so callers must check for null.
            for (var i = 0; i < 5; i++)
            {
                try
                {
                    return command.ExecuteReader();
                }
                catch (Exception)
                {
                    Thread.Sleep(500);
                }
            }
            return null;
        }

        /// <summary>
        /// Tries repeatCount times, 500 ms apart; the last failure is logged when logError is set.
        /// Returns the affected rows, 0 when every try fails.
        /// </summary>
        private int ExecuteNonQueryCommand(SqlCommand command, int repeatCount = 5, bool logError = true)
        {
            if (command == null)
                return 0;
            // With the default of 5, a lasting failure is logged once, on the fifth try, and 0 is
            // returned after about 2.5 s. A repeatCount of 0 or less returns 0 without running the
            // command.
            for (var i = 0; i < repeatCount; i++)
            {
                try
                {
                    // A success returns the row count at once, and that count can itself be 0, so
                    // 0 alone does not mean failure.
                    return command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    if (i == repeatCount - 1 && logError)
                        LogHardwareThread("ExecuteNonQueryCommand error : " + ex.Message);
                    Thread.Sleep(500);
                }
            }
            return 0;
        }

        #endregion

        /// <summary>
        /// A Virdi terminal known to the worker (its terminal type).
        /// </summary>
        public class VirdiTerminal
        {
            public int TermainalType { get; set; }
        }
    }
}
