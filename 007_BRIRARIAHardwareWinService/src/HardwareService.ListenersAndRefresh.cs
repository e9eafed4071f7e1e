using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Hardware.WinService.Facilities.Log;
using BRIRARIA.Utils;
using BrirariaClocks;
using UCSAPICOMLib;
using HardwareGroup = BRIRARIA.DataAccessLayer.Hardware.HardwareGroup;

namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareService
    {
        /// <summary>
        /// The manager program's channel: a server socket on CommonService.ServicePort whose texts
        /// are queued as ReceivedCommand jobs.
        /// </summary>
        private void CreateListenerSocket()
        {
            _listenerSocket?.Stop();
            _listenerSocket = new AsynchronousSocket
            {
                IpAddress = string.Empty,
                Port = CommonService.ServicePort,
                SocketMode = AsynchronousSocketMode.Server
            };
            _listenerSocket.OnDisconnected += listenerSocket_OnDisconnected;
            _listenerSocket.OnReceiveText += listenerSocket_OnReceiveText;
            _listenerSocket.OnError += listenerSocket_OnError;
            _listenerSocket.Start();
            _logProvider?.Log($"ListenerSocket created on port {CommonService.ServicePort}\r\n", LogLevel.Information);
        }

        /// <summary>
        /// Brings the server-mode workers in line with the database: a worker is created and
        /// started for each active hardware of this service that has none (within the licence's
        /// clock count and hardware permissions), and the workers of hardware that is no longer
        /// active are stopped. The new list is then sent to the asking monitor, or to all.
        /// </summary>
        private void RefreshHardwares(string remoteEndPoint)
        {
            try
            {
                var parkingDbConnectionString = string.Empty;
                List<BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.SpecialCard> spicialCardList;
                using (var context = BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.EntityContextModel.CreateBrirariaServiceModel(_appConnectionString))
                {
                    spicialCardList = context.SpecialCards.ToList();
                }

                var activeHardwareIds = new List<int>();
                using (var db = new EOSDB(_appConnectionString, false))
                {
                    var ls = db.GetApplicationSettings();
                    if (ls != null)
                        parkingDbConnectionString = Crypto.RijndaelDecrypt(ls.ParkingDBConnString, "ParkingDBConnString");

                    var mustSubmitChanges = false;
                    var condition = GetHardwareCondition();
                    foreach (var hg in db.HardwareGroups)
                    {
                        foreach (var hd in hg.Hardwares.Where(condition))
                        {
                            if (!_continue)
                                return;
                            // Client-mode devices get their worker when they connect.
                            if (!hd.IsActive || hd.IsClientRequester)
                                continue;
                            activeHardwareIds.Add(hd.HardwareId);

                            var untilComplete = true;
                            var isScheduled = false;
                            var untilTime = DateTime.Now;
                            if (!CanStartHardware(hd, ref mustSubmitChanges, ref isScheduled, ref untilComplete, ref untilTime))
                                continue;
                            if (CheckAndUpdateHardwareAlreadyStart(hg, hd))
                                continue;
                            if (!HasHardwarePermission(hd.HardwareType))
                                continue;
                            if (_applicationLock.NumberOfClock <= HardwareThreads.Count)
                            {
                                _logProvider?.Log($"RefreshHardwares -> the licence allows {_applicationLock.NumberOfClock} clocks; {hd.HardwareName} is not started\r\n", LogLevel.Error);
                                break;
                            }

                            var hdt = CreateHardwareThread(parkingDbConnectionString, hg, hd, isScheduled, untilComplete,
                                ref untilTime, spicialCardList, HasPingControl, null, true, _DateType);
                            if (hdt == null)
                                continue;
                            hdt.FillDumpedRecordLock = _HardwareThreadFillRecordLock;
                            HardwareThreads.Add(hdt);
                        }
                    }

                    if (mustSubmitChanges)
                        db.SubmitChanges();
                }

                foreach (var stale in HardwareThreads.Where(n => n != null && !n.IsClientMode && !activeHardwareIds.Contains(n.HardwareId)).ToList())
                    StopHardwareThread(stale.HardwareId).Wait();

                StartHardwareThreads();
                _completeStartingHardwareThreadsDone = true;
                SendHardwareList(remoteEndPoint, string.IsNullOrEmpty(remoteEndPoint));
            }
            catch (Exception ex)
            {
                _logProvider?.Log("RefreshHardwares error : " + ex, LogLevel.Error);
            }
        }

        /// <summary>
        /// A worker's state change, sent to every connected monitor.
        /// </summary>
        private void ProcessHardwareStateChanged(HardwareStateEventArgs e)
        {
            if (e == null)
                return;
            HardwareStateChangedB(e);
        }

        /// <summary>
        /// The Virdi server: the UCS SDK listens on VirdiPort for its terminals.
        /// </summary>
        private void StartVirdiServer()
        {
            try
            {
                _ucsAPI = new UCSAPI();
                ConnectVirdiDevices();
            }
            catch (Exception ex)
            {
                _logProvider?.Log($"StartVirdiServer Error : \r\n {ex.Message}", LogLevel.Error);
            }
        }

        private void DisposeVirdiServer()
        {
            try
            {
                _ucsAPI?.ServerStop();
            }
            catch (Exception ex)
            {
                _logProvider?.Log($"DisposeVirdiServer Error : \r\n {ex.Message}", LogLevel.Error);
            }
            _ucsAPI = null;
        }

        /// <summary>
        /// Stops an StESeye device from taking punches (it is disconnected), off the caller's
        /// thread.
        /// </summary>
        private Task MakeTaskToStopCaptureStESeye(BrirariaClocks.Hardware hardware)
        {
            return Task.Factory.StartNew(() => ((StESeye)hardware).Disconnect());
        }
    }
}
