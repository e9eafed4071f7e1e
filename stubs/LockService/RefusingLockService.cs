// Stand-in for the lock service that the programs ask for their licence through Dongle. The real
// service and its key are not on these machines; this one answers every LockRecord request with
// the refusal of its kind and never hands out lock data, a computer id or an activation.
using System;
using Briraria.LockAdaptor.Common;
using Briraria.LockAdaptor.Controls;

namespace LockService
{
    public class RefusingLockService : IDisposable
    {
        private readonly AsynchronousSocket _socket;

        public RefusingLockService(string ipAddress, int port)
        {
            _socket = new AsynchronousSocket { IpAddress = ipAddress, Port = port, SocketMode = AsynchronousSocketMode.Server };
            _socket.OnReceiveText += OnReceiveText;
        }

        public event Action<string> OnLog;

        public void Start()
        {
            _socket.Start();
        }

        public void Dispose()
        {
            _socket.Stop();
        }

        /// <summary>
        /// The refusal sent for a request; null for a record that is no request.
        /// </summary>
        public static LockRecordType? RefusalFor(LockRecordType request)
        {
            switch (request)
            {
                case LockRecordType.ApplicationVerifyAndGetLockData:
                case LockRecordType.ApplicationVerifyLock:
                    return LockRecordType.ApplicationVerifyLockFailed;
                case LockRecordType.ApplicationLicenseActiveRequest:
                    return LockRecordType.ApplicationLoadLockDataFailed;
                case LockRecordType.ApplicationLicenseDeactiveRequest:
                    return LockRecordType.ApplicationLicenseDeactivationFailed;
                case LockRecordType.ApplicationLicenseChangeStateRequest:
                    return LockRecordType.ApplicationLicenseChangeStateFailed;
                case LockRecordType.ApplicationGetComputerId:
                    return LockRecordType.ApplicationGetComputerIdFailad;
                default:
                    return null;
            }
        }

        private void OnReceiveText(ReceiveTextEventArgs e)
        {
            LockRecord request;
            if (!LockRecord.TryPars(e.Data, out request))
            {
                OnLog?.Invoke(string.Format("{0}: not a lock record, ignored", e.RemoteEndPoint));
                return;
            }

            var refusal = RefusalFor(request.LockRecordType);
            if (refusal == null)
            {
                OnLog?.Invoke(string.Format("{0}: {1} {2} is no request, ignored", e.RemoteEndPoint, request.ApplicationType, request.LockRecordType));
                return;
            }

            var answer = new LockRecord { ApplicationType = request.ApplicationType, LockRecordType = refusal.Value };
            try
            {
                _socket.Send(e.RemoteEndPoint, answer.ToString());
                OnLog?.Invoke(string.Format("{0}: {1} {2} -> {3}", e.RemoteEndPoint, request.ApplicationType, request.LockRecordType, refusal.Value));
            }
            catch (Exception ex)
            {
                OnLog?.Invoke(string.Format("{0}: answer not sent: {1}", e.RemoteEndPoint, ex.Message));
            }
        }
    }
}
