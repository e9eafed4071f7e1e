/*
 * Runs a blocking request-and-answer exchange with the lock service over one AsynchronousSocket
 * client connection. Request lets one call in at a time, opens the connection on first use and
 * clears leftover answers. It then sends a LockRecord and waits until the read thread queues a
 * line or the timeout runs out. VerifyAndGetLockData and VerifyLock turn the parsed answer into a
 * DongleErrorType and report failures through OnDongleError. A disconnect clears the socket so the
 * next request reconnects; after Dispose every request returns ConnectionError.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Briraria.LockAdaptor.Common;
using Briraria.LockAdaptor.Controls;

namespace Briraria.LockAdaptor
{
    /// <summary>
    /// Unknown (0) is never a success; only NoError means the lock service granted the licence.
    /// </summary>
    public enum DongleErrorType
    {
        Unknown = 0,
        /// <summary>
        /// The only success value; callers must compare against it rather than against zero, which
        /// is Unknown.
        /// </summary>
        NoError,
        ConnectionError,
        Timeout,
        InvalidResponse,
        InvalidLockData,
        VerifyLockFailed,
        MaxInstanceLimit,
        AccessDenied,
        LoadLockDataFailed,
        LicenseValidTrial,
        LicenseExpired,
        OutOfSupportDate,
        LicenseDeactive,
        DeactiveCodeFound,
        LicenseNotMatch,
        PackageUsageDateExpired,
        TAMobileVersionExpired,
        ApplicationIsOld,
        LicenseIsOld,
        ConfigIsNotBelongsToCustomer,
        IncompatibleApplicationVersion
    }

    public class DongleErrorEventArgs : EventArgs
    {
        public DongleErrorEventArgs(DongleErrorType dongleErrorType, string errorMessage)
        {
            DongleErrorType = dongleErrorType;
            ErrorMessage = errorMessage;
        }

        public DongleErrorType DongleErrorType { get; private set; }

        public string ErrorMessage { get; private set; }
    }

    /// <summary>
    /// Client of the lock service. It keeps one TCP connection to host:port for its lifetime
    /// (the service counts instances by connection), sends LockRecord messages (the release date
    /// as data, "&lt;NEWVERSION&gt;" after the record for new versions) and waits up to the
    /// timeout (milliseconds) for the answer. NoError is given only for the service's lock data
    /// (VerifyAndGetLockData) or its VerifyLockOk (VerifyLock), and lock data counts only when
    /// the adaptor built from it verifies with the product's key. Every other answer, a timeout
    /// or a broken connection is an error, and also raised through OnDongleError.
    /// </summary>
    public class Dongle : IDisposable
    {
        /// <summary>
        /// Serializes requests so that a queued answer is always read by the request that caused
        /// it.
        /// </summary>
        private readonly object _requestLock = new object();
        /// <summary>
        /// Filled on the socket's read thread and locked on itself, apart from _requestLock.
        /// </summary>
        private readonly Queue<string> _answers = new Queue<string>();
        /// <summary>
        /// Set on each received line and on disconnect; because it resets itself, the wait loop
        /// rechecks the queue after every wake-up.
        /// </summary>
        private readonly AutoResetEvent _answerArrived = new AutoResetEvent(false);
        /// <summary>
        /// Null while there is no connection; the read thread's disconnect handler can clear it
        /// during a wait.
        /// </summary>
        private AsynchronousSocket _socket;
        private bool _disposed;

        /// <summary>
        /// Opens no connection; the first request connects. timeOut, in milliseconds, bounds both
        /// the connect and each answer wait.
        /// </summary>
        public Dongle(ApplicationType applicationType, string host, int port, int timeOut, DateTime releaseDate, string version = "", bool isNewVersion = false)
        {
            ApplicationType = applicationType;
            Host = host;
            Port = port;
            TimeOut = timeOut;
            ReleaseDate = releaseDate;
            Version = version;
            IsNewVersion = isNewVersion;
        }

        public event Action<DongleErrorEventArgs> OnDongleError;

        public ApplicationType ApplicationType { get; private set; }
        public string Host { get; private set; }
        public int Port { get; private set; }
        public int TimeOut { get; private set; }
        public DateTime ReleaseDate { get; private set; }
        public string Version { get; private set; }
        public bool IsNewVersion { get; private set; }

        /// <summary>
        /// Days between checks, as the service last sent them.
        /// </summary>
        public int CheckLockInterval { get; private set; }

        /// <summary>
        /// Succeeds only with an ApplicationLockData answer whose adaptor is created and IsSigned.
        /// lockAdaptor stays null on every other outcome, and each failure is also raised through
        /// OnDongleError.
        /// </summary>
        public DongleErrorType VerifyAndGetLockData(out LockAdaptor lockAdaptor)
        {
            lockAdaptor = null;
            LockRecord answer;
            var result = Request(LockRecordType.ApplicationVerifyAndGetLockData, out answer);
            if (result == DongleErrorType.NoError)
            {
                if (answer.LockRecordType != LockRecordType.ApplicationLockData)
                    result = answer.LockRecordType == LockRecordType.ApplicationVerifyLockOk
                        ? DongleErrorType.InvalidLockData
                        : ToDongleError(answer.LockRecordType);
                else
                {
                    // An ApplicationType with no adaptor gives null and ends as InvalidLockData.
                    var adaptor = CreateAdaptor(answer.Data);
                    if (adaptor == null || !adaptor.IsSigned)
                        result = DongleErrorType.InvalidLockData;
                    else
                        lockAdaptor = adaptor;
                }
            }
            if (result != DongleErrorType.NoError)
                RaiseError(result, "VerifyAndGetLockData : " + result);
            return result;
        }

        public DongleErrorType VerifyLock()
        {
            LockRecord answer;
            var result = Request(LockRecordType.ApplicationVerifyLock, out answer);
            if (result == DongleErrorType.NoError && answer.LockRecordType != LockRecordType.ApplicationVerifyLockOk)
                result = ToDongleError(answer.LockRecordType);
            if (result != DongleErrorType.NoError)
                RaiseError(result, "VerifyLock : " + result);
            return result;
        }

        public void Dispose()
        {
            // Set first so a request still waiting on the lock returns ConnectionError.
            // CloseSocket detaches the handlers before stopping, so the closing connection raises
            // no error event.
            _disposed = true;
            CloseSocket();
        }

        private DongleErrorType Request(LockRecordType recordType, out LockRecord answer)
        {
            answer = null;
            lock (_requestLock)
            {
                // Holds the lock for the whole exchange, waiting included, so a second caller
                // blocks for up to the full timeout.
                if (_disposed) return DongleErrorType.ConnectionError;
                try
                {
                    // Connection failures, including the TimeoutException from the client connect,
                    // reach the catch below and become ConnectionError.
                    if (_socket == null) OpenSocket();
                    // Drops lines left from an earlier request that timed out, so they cannot be
                    // taken as this request's answer.
                    lock (_answers) _answers.Clear();

                    var record = new LockRecord
                    {
                        ApplicationType = ApplicationType,
                        LockRecordType = recordType,
                        Data = ReleaseDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture)
                    };
                    // An empty end point sends to the server in client mode. Any line break in the
                    // record is stripped by the socket, which ends the message with its own.
                    _socket.Send(string.Empty, record.ToString() + (IsNewVersion ? "<NEWVERSION>" : string.Empty));
                }
                catch (Exception)
                {
                    // Drops the connection so the next request opens a fresh one.
                    CloseSocket();
                    return DongleErrorType.ConnectionError;
                }

                string text = null;
                // The deadline is fixed once, so wake-ups without data do not extend it. With
                // TimeOut 3000, all waiting together stops 3 s after this line; a negative value
                // waits not at all.
                var waitUntil = DateTime.Now.AddMilliseconds(Math.Max(0, TimeOut));
                while (text == null)
                {
                    lock (_answers)
                        if (_answers.Count > 0) text = _answers.Dequeue();
                    if (text != null) break;
                    // The disconnect handler cleared the socket, so no answer can come.
                    if (_socket == null) return DongleErrorType.ConnectionError;
                    var left = waitUntil - DateTime.Now;
                    if (left <= TimeSpan.Zero || !_answerArrived.WaitOne(left))
                    {
                        // A line queued just as the wait ran out is still taken instead of
                        // reporting a timeout.
                        lock (_answers)
                            if (_answers.Count > 0) { text = _answers.Dequeue(); break; }
                        return _socket == null ? DongleErrorType.ConnectionError : DongleErrorType.Timeout;
                    }
                }

                // Only the first queued line is used. An unparsable line or one for another
                // ApplicationType gives InvalidResponse.
                if (!LockRecord.TryPars(text, out answer) || answer.ApplicationType != ApplicationType)
                {
                    answer = null;
                    return DongleErrorType.InvalidResponse;
                }
                // A zero or negative interval in the answer keeps the previous value.
                if (answer.CheckLockInterval > 0) CheckLockInterval = answer.CheckLockInterval;
                return DongleErrorType.NoError;
            }
        }

        private void OpenSocket()
        {
            // The connect wait is at least 1 ms even when TimeOut is zero or negative.
            var socket = new AsynchronousSocket
            {
                IpAddress = Host,
                Port = Port,
                SocketMode = AsynchronousSocketMode.Client,
                ConnectTimeout = Math.Max(1, TimeOut)
            };
            // Handlers are attached before Start because the client's read thread begins inside
            // Start and could otherwise deliver a line with no handler.
            socket.OnReceiveText += SocketOnReceiveText;
            socket.OnDisconnected += SocketOnDisconnected;
            socket.Start();
            // Assigned only after Start returns, so a failed connect leaves _socket null.
            _socket = socket;
        }

        private void CloseSocket()
        {
            // The field is cleared before stopping, so Request and the handlers see no connection
            // while the socket closes.
            var socket = _socket;
            _socket = null;
            if (socket == null) return;
            socket.OnReceiveText -= SocketOnReceiveText;
            socket.OnDisconnected -= SocketOnDisconnected;
            try { socket.Stop(); } catch { }
        }

        private void SocketOnReceiveText(ReceiveTextEventArgs receiveTextEventArgs)
        {
            lock (_answers) _answers.Enqueue(receiveTextEventArgs.Data);
            // Wakes the waiting request; an arrival with nobody waiting leaves the event set, and
            // the next wait returns at once and finds the queue empty or cleared.
            _answerArrived.Set();
        }

        private void SocketOnDisconnected(object endPoint)
        {
            // Runs on the read thread; the wait loop sees the null socket after the Set and
            // returns ConnectionError.
            _socket = null;
            _answerArrived.Set();
            // After Dispose a closing connection is not reported.
            if (!_disposed)
                RaiseError(DongleErrorType.ConnectionError, string.Format("Connection to lock service {0}:{1} closed", Host, Port));
        }

        private void RaiseError(DongleErrorType errorType, string message)
        {
            // Handler exceptions are swallowed so the caller still gets the original error value.
            try
            {
                OnDongleError?.Invoke(new DongleErrorEventArgs(errorType, message));
            }
            catch
            {
                // A failing handler must not turn a refusal into something else.
            }
        }

        /// <summary>
        /// Only the listed application types get an adaptor; any other type returns null.
        /// </summary>
        private LockAdaptor CreateAdaptor(string data)
        {
            switch (ApplicationType)
            {
                case ApplicationType.WinService:
                case ApplicationType.WinServiceApp:
                    return new WinServiceLockAdaptor(data);
                case ApplicationType.WinKartNew:
                case ApplicationType.WinKartNewCalcService:
                    return new WinKartNewLockAdaptor(data);
                case ApplicationType.WebKart:
                    return new WebKartLockAdaptor(data);
                case ApplicationType.SmsService:
                    return new SmsServiceLockAdaptor(data);
                case ApplicationType.Restaurant:
                    return new RestaurantLockAdaptor(data);
                case ApplicationType.Parking:
                    return new ParkingLockAdaptor(data);
                case ApplicationType.Jalrenex:
                    return new JalrenexLockAdaptor(data);
                case ApplicationType.WinPay:
                    return new WinPayLockAdaptor(data);
                case ApplicationType.School:
                    return new SchoolLockAdaptor(data);
                case ApplicationType.PublicSystems:
                    return new PublicSystemsLockAdaptor(data);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Answer kinds without a case, including ApplicationLockData and the request kinds, map to
        /// InvalidResponse.
        /// </summary>
        private static DongleErrorType ToDongleError(LockRecordType recordType)
        {
            switch (recordType)
            {
                case LockRecordType.ApplicationVerifyLockFailed: return DongleErrorType.VerifyLockFailed;
                case LockRecordType.ApplicationMaxInstanceLimit: return DongleErrorType.MaxInstanceLimit;
                case LockRecordType.ApplicationAccessDenide: return DongleErrorType.AccessDenied;
                case LockRecordType.ApplicationLoadLockDataFailed: return DongleErrorType.LoadLockDataFailed;
                case LockRecordType.ApplicationLicenseValidTrial: return DongleErrorType.LicenseValidTrial;
                case LockRecordType.ApplicationLicenseExpire: return DongleErrorType.LicenseExpired;
                case LockRecordType.ApplicationOutOfSupportDate: return DongleErrorType.OutOfSupportDate;
                case LockRecordType.ApplicationLicenseDeactive: return DongleErrorType.LicenseDeactive;
                case LockRecordType.ApplicationDeactiveCodeFound: return DongleErrorType.DeactiveCodeFound;
                case LockRecordType.ApplicationLicenseNotMatch: return DongleErrorType.LicenseNotMatch;
                case LockRecordType.ApplicationPackageUsageDateExpired: return DongleErrorType.PackageUsageDateExpired;
                case LockRecordType.ApplicationTAMobileVersionExpired: return DongleErrorType.TAMobileVersionExpired;
                case LockRecordType.ApplicationIsOld: return DongleErrorType.ApplicationIsOld;
                case LockRecordType.LicenseIsOld: return DongleErrorType.LicenseIsOld;
                case LockRecordType.ConfigIsNotBelongsToCustomer: return DongleErrorType.ConfigIsNotBelongsToCustomer;
                case LockRecordType.IncompatibleCurrentApplicationVersionWithLockPermission: return DongleErrorType.IncompatibleApplicationVersion;
                default: return DongleErrorType.InvalidResponse;
            }
        }
    }
}
