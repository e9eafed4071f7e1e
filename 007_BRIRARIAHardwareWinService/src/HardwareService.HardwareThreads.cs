/*
 * Manages the service's per-device worker threads (HardwareThread): starting them, flagging
 * running ones to stop, and building new workers for devices that connect in client mode. When a
 * client device reports in, RefreshHardwaresForClientModeDevice reads the database, keeps the
 * active client-requester record with the same serial, and checks its schedule (CanStartHardware),
 * existing workers, licence and clock count. It then builds a worker through CreateHardwareThread
 * and adds it to the shared HardwareThreads list. For Suprema devices, ConnetedProcMethod waits
 * for a matching worker, attaches the SDK handle to its BioDevice clock and starts the SDK
 * request. The HardwareThreads list, the BioDevice field, the _continue flags and the
 * _applicationLock clock limit are state shared across these methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Threading;
using System.Threading.Tasks;
using System.Data;
using System.IO.Compression;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Windows.Forms;






using BrirariaClocks;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using BRIRARIA.DataAccessLayer.Hardware.Record;
using BRIRARIA.Hardware.WinService.Facilities.Log;
using BRIRARIA.Utils;
using BRIRARIA.Utils.Hardware;
using Ionic.Zip;
using LorneNia;
using Consts = BrirariaClocks.Consts;
using HardwareGroup = BRIRARIA.DataAccessLayer.Hardware.HardwareGroup;
using Thread = System.Threading.Thread;



namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareService
    {
        #region Methods

        /// <summary>
        ///     Callback function called when a new device has been connected.
        ///     In this case, hardware client mode is launched too.
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="deviceID"></param>
        /// <param name="deviceType"></param>
        /// <param name="connectionType"></param>
        /// <param name="functionType"></param>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        private int ConnetedProcMethod(int handle, UInt32 deviceID, int deviceType, int connectionType, int functionType, string ipAddress)
        {
            // A stopped service answers 0 at once. The same 0 is also what a successful
            // BS_StartRequest may return, so callers cannot tell the two apart from the value
            // alone.
            if (!_continue)
                return 0;
            // Any exception in the body, including a Clock that cannot be cast to BioDevice, falls
            // to the catch and yields -315.
            try
            {
                var loopCounter = 0;
                // While the list is null, this loop keeps sleeping without counting or checking
                // _continue. Once the list exists, it waits for a Suprema or Face122 worker for at
                // most 11 rounds of 5 seconds, which is about 55 seconds.
                while (HardwareThreads == null ||
                       (!HardwareThreads.Any(n => n.HardwareType == HardwareTypes.Suprema ||
                                                  n.HardwareType == HardwareTypes.Face122)
                        && ++loopCounter < 12 && _continue))
                {
                    Thread.Sleep(5000);
                }
                // The counter is reused for the second wait, so that wait also gets its own budget
                // of 12 attempts.
                loopCounter = 0;
                HardwareThread findRelatedHardwareThread = null;
                do
                {
                    // The loop sleeps 5 seconds only when no worker is found. A worker found with
                    // a null Clock is retried at once, up to 12 lookups in total.
                    findRelatedHardwareThread = FindRelatedThreadByDeviceId(deviceID);
                    if (findRelatedHardwareThread == null)
                        Thread.Sleep(5000);
                } while ((findRelatedHardwareThread == null || findRelatedHardwareThread.Clock == null) && ++loopCounter < 12 && _continue);

                // The handle is attached only to a BioDevice that is in client mode, currently
                // disconnected and not yet ready. SetBioDeviceProperties sets
                // IsReadyToWorkClientMode to true, so a repeated callback for the same device
                // skips this branch.
                if (findRelatedHardwareThread != null && ((BioDevice) findRelatedHardwareThread.Clock).IsClientMode &&
                    ((BioDevice)findRelatedHardwareThread.Clock).IsDisConnected && 
                    !((BioDevice) findRelatedHardwareThread.Clock).IsReadyToWorkClientMode)
                {
                    // Property setup must come before BS_StartRequest, so the device already holds
                    // the new handle and flags when the SDK request begins.
                    SetBioDeviceProperties(handle, deviceID, findRelatedHardwareThread);

                    // The SDK result is passed back to the caller of the callback. The 500 ms
                    // sleep delays that return after the request has been issued.
                    var result = BSSDK.BS_StartRequest(handle, deviceType, SupremaClientModePort);
                    Thread.Sleep(500);
                    return result;
                }
                    
            }
            catch
            {
                return -315;
            }
            // Reached when no worker matched or the device did not need a client-mode start. It
            // gives the same -315 as an exception.
            return -315;
        }

        private void SetBioDeviceProperties(int handle, UInt32 deviceID, HardwareThread hardwareThread)
        {
            // Overwrites the shared BioDevice field, so it always refers to the most recently
            // connected Suprema device's clock object.
            BioDevice = (BioDevice) hardwareThread.Clock;
            // Clears AutomaticDeleteRecords and marks the device connected and ready in client
            // mode. The ready flag is what stops ConnetedProcMethod from re-initialising the
            // device.
            BioDevice.AutomaticDeleteRecords = false;
            BioDevice.Handle = handle;
            BioDevice.DeviceId = deviceID;
            BioDevice.IsClientMode = true;
            BioDevice.IsReadyToWorkClientMode = true;
            BioDevice.ConnectedClientMode = true;
            BioDevice.IsDisConnected = false;
        }

        private bool StartHardwareThreads()
        {
            var nItems = 0;
            try
            {

                // With no workers configured, the method reports that nothing was started.
                if(HardwareThreads == null || HardwareThreads.Count == 0)
                return false;
                // If every worker has already been started, the call counts as success without
                // starting anything.
                if (HardwareThreads.Count > 0 && HardwareThreads.Where(i => i.Started).Count() == HardwareThreads.Count)
                {
                    return true;
                }


                var exitLoop = false;
                // Only workers not yet started are considered. ToList takes a snapshot, so changes
                // to the list during the loop do not affect this pass.
                var hwTreads = HardwareThreads.Where(i => !i.Started);
                hwTreads.ToList().ForEach(ht =>
                    {
                        if (!exitLoop)
                        {
                            try
                            {
                                // An OutOfMemoryException from one worker is logged and sets
                                // exitLoop, which skips all remaining workers. Workers already
                                // started in this pass stay counted.
                                ht.Start();
                                nItems++;
                            }
                            catch (OutOfMemoryException ex)
                            {
                                _logProvider?.Log($"StartHardwareThreads OutOfMemoryException Error : {Environment.NewLine} {ht.HardwareName}-{ex.Message}", LogLevel.Error);
                                exitLoop = true;
                            }
                        }
                    });
                // Returns true if at least one worker started in this call. Any other exception
                // from Start reaches the outer catch, which abandons the rest and returns false
                // even if some workers started.
                return nItems > 0;
                   
            }
            catch (Exception ex)
            {
                _logProvider?.Log($"StartHardwareThreads Error : {Environment.NewLine} {ex.Message}", LogLevel.Error);
            }
            return false;
        }

        private bool StopingHardwareThreads()
        {
            // Returns false when no non-null worker is running. A null list gives a null count, which
            // is not equal to 0, so the method goes on. The foreach below would then throw on the
            // null sequence.
            if (HardwareThreads?.Count(i => i != null && i.Started) == 0)
                return false;

            // Only running workers whose ReadyToStart is still true are counted. Running workers
            // already flagged are not counted and can make the result false.
            var nItems = 0;
            foreach (
                var ht in
                    HardwareThreads?.Where(i => i.Started && i.ReadyToStart))
            {
                    // Workers are not stopped or joined here; only ReadyToStart is cleared.
                    // Application.DoEvents then processes pending window messages before the next
                    // worker is handled.
                    ht.ReadyToStart = false;
                nItems++;
                Application.DoEvents();
            }
            return nItems > 0;
        }

        /// <summary>
        ///     Searching for just available device and sets these device(s) clock object property
        /// </summary>
        /// <param name="clock"></param>
        /// <param name="serialNumber"></param>
        /// <param name="model"></param>
        /// <param name="firmwareVersion"></param>
        /// <param name="isStShine"></param>
        private bool RefreshHardwaresForClientModeDevice(Device clock, string serialNumber = "", string model = "",
            string firmwareVersion = "", bool isStShine = true)
        {
            // Nothing is added while the service is in delete mode.
            if (_isInDeleteMode)
            {
                return false;
            }
            // The clock-count limit from _applicationLock must leave room for at least one more
            // worker. For example, a limit of 10 with 10 workers returns false before any database
            // access.
            if (_applicationLock.NumberOfClock <= HardwareThreads.Count || clock == null)
            {
                return false;
            }
            var result = false;


            var parkingDbConnectionString = string.Empty;

            var spicialCardList = new List<BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.SpecialCard>();

            // Special cards are loaded once per call and the same list is handed to each worker
            // created below.
            using (var context = BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.EntityContextModel.CreateBrirariaServiceModel(_appConnectionString))
            {
                spicialCardList = context.SpecialCards.ToList();
            }


            using (var db = new EOSDB(_appConnectionString, false))
            {
                var ls = db.GetApplicationSettings();
                if (ls != null)
                {
                    // The parking connection string is stored encrypted in application settings
                    // and is decrypted once for all parking workers created in this pass.
                    parkingDbConnectionString = Crypto.RijndaelDecrypt(ls.ParkingDBConnString, "ParkingDBConnString");
                }

                // Set when a read schedule's LastRunDateTime changes or a stored IP address is
                // updated. It decides whether SubmitChanges runs at the end.
                var parkingAppSettingUpdated = false;
                foreach (var hg in db.HardwareGroups)
                {
                    foreach (var hd in hg.Hardwares)
                    {
                        // When both client-mode listeners have been stopped, the scan is abandoned
                        // at once and any pending database changes are not submitted.
                        if (!_continueClient && !_continueFace122Client)
                            return false;
                        // Matching compares the stored serial with the trimmed incoming serial,
                        // and skips records that are inactive or not client requesters.
                        if (!hd.IsActive || !hd.IsClientRequester || hd.HardwareSerialNumber != serialNumber.Trim())
                            continue;

                        bool untilComplete = true;
                        bool isScheduled = false;

                        var untilTime = DateTime.Now;
                        // Skips hardware whose read schedule is not due. It may also set the
                        // schedule fields and the save flag that later feed CreateHardwareThread.
                        if (!CanStartHardware(hd, ref parkingAppSettingUpdated, ref isScheduled, ref untilComplete,
                            ref untilTime))
                            continue;

                        // A record that already has a worker only gets its hardware group
                        // refreshed. No second worker is created for it.
                        if (CheckAndUpdateHardwareAlreadyStart(hg, hd)) continue;


                        //Find license, if found start hardware thread
                        if (!HasHardwarePermission(hd.HardwareType))
                        {
                            continue;
                        }


                        // The licence limit is checked again inside the loop because each accepted
                        // device adds a worker to HardwareThreads.
                        if (_applicationLock.NumberOfClock <= HardwareThreads.Count)
                        {
                            return false;
                        }


                        var hdt = CreateHardwareThread(parkingDbConnectionString, hg, hd, isScheduled,
                            untilComplete, ref untilTime, spicialCardList, this.HasPingControl, clock, isStShine);

                        if (hdt != null)
                        {
                            // Compares the IP the clock actually connected from with the first
                            // stored connection's IP. The stored address is replaced only when no
                            // other connection record already uses the new IP, so two records
                            // never end up with the same address through this path.
                            var getIp = ((BrirariaClocks.TCPIPConnection) hdt.Hardware.Connection).IP;
                            var ipAddress = ((BRIRARIA.DataAccessLayer.Hardware.TCPIPConnection)hd.Connections[0]).IPAddress.Trim();
                            if (!ipAddress.Equals(getIp))
                            {
                                if (db.Connections.Any(n => n.IPAddress.Equals(getIp)) == false)
                                {
                                    ((BRIRARIA.DataAccessLayer.Hardware.TCPIPConnection)hd.Connections[0]).IPAddress = getIp;
                                    parkingAppSettingUpdated = true;
                                }
                            }

                            // All workers created here share one lock object for filling dumped
                            // records.
                            hdt.FillDumpedRecordLock = _HardwareThreadFillRecordLock;
                            // The connecting device and its reported serial, model and firmware
                            // are attached only when the new worker has no Clock of its own yet.
                            if (hdt.Clock == null)
                            {
                                hdt.Clock = clock;
                                if (hd.IsClientRequester)
                                {
                                    hdt.HardwareSerial = serialNumber;
                                    hdt.HardwareModel = model;
                                    hdt.HardwareFirmwareVersion = firmwareVersion;
                                    // The setting counts as enabled for "true" in any letter case.
                                    // Any other text disables it.
                                    hdt.EtsOutputTryForUnstableConnection =
                                        this.EtsOutputTryForUnstableConnection.ToUpper().Equals("TRUE");
                                    hdt.EClockE500_WebSocketDateTime = this.EClockE500_WebSocketDateTime;
                                    hdt.EClockE512_WebSocketDateTime = this.EClockE512_WebSocketDateTime;
                                    // Int32.Parse throws on a non-numeric setting, and nothing in
                                    // this method catches that exception.
                                    hdt.DeleteOldFirmwareStFace160RecordsMoreThan = Int32.Parse(this.DeleteOldFirmwareStFace160RecordsMoreThan);
                                    hdt.DaylightSavingStatus = false;
                                                                     
                                    // Model and firmware reported by the device are written back
                                    // to the database record.
                                    hdt?.UpdateDatabaseHardwareInfoManual(HardwareThread.HardwareInfoType.Model, model);
                                    hdt?.UpdateDatabaseHardwareInfoManual(HardwareThread.HardwareInfoType.FirmwareVersion,
                                        firmwareVersion);
                                }
                            }
                            var isValidClient = true;
                            // E500 and E512 clocks must present a serial known to the BRIRARIA ZK list.
                            // Other clock types are accepted as they are.
                            if (clock is EClocks_E500)
                                isValidClient = ((EClocks_E500)clock).IsValidBrirariaZkSerialNumber(serialNumber);
                            else if (clock is EClocks_E512)
                                isValidClient = ((EClocks_E512)clock).IsValidBrirariaZkSerialNumber(serialNumber);
                            // Only accepted clocks join HardwareThreads and so count against the
                            // licence limit. A rejected serial is logged once, and _invalidSerial
                            // suppresses repeat logs for the same serial.
                            if (isValidClient)
                                HardwareThreads.Add(hdt);
                            else
                            {
                                if (_invalidSerial.Any(n => n.Equals(hdt.HardwareSerial)) == false)
                                {
                                    _invalidSerial.Add(hdt.HardwareSerial);
                                    _logProvider?.Log(
                                        $@"WorkerClientListenerThreadMethod -> IsClientMode : {hdt.IsClientMode} - HardwareSerial : {
                                                hdt.HardwareSerial} not found in  Eosclocks",
                                        LogLevel.Error);
                                }
                            }
                            // Set whenever a worker was built, even if it was rejected by the
                            // serial check.
                            result = true;
                        }
                    }
                }

                // Saving is tried up to five times with a one-second pause between attempts. If
                // all five throw, the changes are dropped without being logged.
                if (parkingAppSettingUpdated)
                {
                    var counter = 0;
                    while (counter < 5)
                    {
                        try
                        {
                            db.SubmitChanges();
                            break;
                        }
                        catch (Exception)
                        {
                        }
                        Thread.Sleep(1000);
                        counter++;
                    }
                }
            }
            return result;
        }

        private string GetLocalIPv4(NetworkInterfaceType _type)
        {
            // Returns an empty string when no interface matches.
            var output = string.Empty;
            foreach (NetworkInterface item in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Only interfaces of the requested type that are up and have at least one gateway
                // are examined.
                if (item.NetworkInterfaceType == _type && item.OperationalStatus == OperationalStatus.Up)
                {
                    IPInterfaceProperties adapterProperties = item.GetIPProperties();

                    if (adapterProperties.GatewayAddresses.FirstOrDefault() != null)
                    {
                        foreach (UnicastIPAddressInformation ip in adapterProperties.UnicastAddresses)
                        {
                            if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                // Each IPv4 address found overwrites the previous one, so the
                                // result is the last IPv4 address of the last matching interface.
                                output = ip.Address.ToString();

                            }
                        }
                    }
                }
            }
            return output;
        }

        /// <summary>
        ///     Creates a HardwareThread with input parameters
        /// </summary>
        /// <param name="parkingDbConnectionString"></param>
        /// <param name="hg"></param>
        /// <param name="hd"></param>
        /// <param name="isScheduled"></param>
        /// <param name="untilComplete"></param>
        /// <param name="untilTime"></param>
        /// <param name="spicialCardList"></param>
        /// <param name="hasPingControl"></param>
        /// <param name="clock"></param>
        /// <param name="isStShine"></param>
        /// <param name="dateType"></param>
        /// <returns></returns>
        private HardwareThread CreateHardwareThread(string parkingDbConnectionString, HardwareGroup hg, BRIRARIA.DataAccessLayer.Hardware.Hardware hd,
            bool isScheduled, bool untilComplete, ref DateTime untilTime,
            List<BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.SpecialCard> spicialCardList,
            bool hasPingControl, 
            Device clock = null, bool isStShine = true, DateType dateType = DateType.Gregorian)
        {
            HardwareThread hdt;

            BrirariaClocks.Hardware ahd = null;
            // Without a supplied clock, the hardware object is built from the database record by
            // HardwareFactory. With one, the connected client device itself becomes the worker's
            // hardware.
            if (clock == null)
            {
                ahd = HardwareFactory.CreateHardware(hd);
            }
            else
                ahd = (BrirariaClocks.Hardware)clock;

            var getError = "";
            try
            {
                // Any error text the factory left behind is logged. Reading it is wrapped in its
                // own try so that logging cannot stop worker creation.
                getError = HardwareFactory.ErrorMessage;
                if (!string.IsNullOrEmpty(getError))
                    _logProvider?.Log(getError + "\r\n", LogLevel.Error);
            }
            catch (Exception)
            {
            }


            WinKartData hardwareGroupWinkart = null;
            // A failed factory build returns null, and RefreshHardwaresForClientModeDevice then
            // skips the record.
            if (ahd == null)
                return null;

#pragma warning disable 4014
            // PC-check setup runs in the background and is not awaited. It overlaps the rest of
            // this method, and its outcome is only logged inside SetDevicePcCheckMode.
            Task.Factory.StartNew(() => SetDevicePcCheckMode(ahd));
#pragma warning restore 4014
            // The third-party output container is passed only when the licence allows third-party
            // output. IsClientMode is always true when a clock was supplied. Otherwise it follows
            // IsClientRequester for FACE120, BIOSTATION and BIOLITENET types and is false for
            // every other type.
            hdt = new HardwareThread(hg, hd, ahd, _appConnectionString, isScheduled, untilComplete,
                untilTime, _applicationLock.HasThirdPartyOutput ? _container : null, spicialCardList, _applicationLock,
                dateType, _lorneNia)
            {
                IsClientMode = clock == null ? hd.HardwareType.ToString().ToUpper().Equals("FACE120") || 
                hd.HardwareType.ToString().ToUpper().Equals("BIOSTATION") ||
                hd.HardwareType.ToString().ToUpper().Equals("BIOLITENET")
                    ? hd.IsClientRequester
                    : false
                    : true
            };

            hdt.IsVirtual = hd.IsVirtual;
            hdt.NotUseRangeDumping = hd.NotUseRangeDumping;
            hdt.DeviceRepeatCheck = DeviceRepeatCheck;
            hdt.DeviceRepeatCheckDuration = DeviceRepeatCheckDuration;
            hdt.OnHardwareStateChanged += OnHardwareStateChanged;
            hdt.HasTodayPcCheckActivityPermission = _hasTodayPcCheckActivityPermission;
            hdt.HasSoftwareIOCheckPermission = hd.SoftwareIOControl;

            // Person validation is turned on only when both the hardware's software I/O control
            // and today's PC-check permission are present.
            hdt.IsValidPersonMethodType = hdt.HasSoftwareIOCheckPermission && hdt.HasTodayPcCheckActivityPermission;
            hardwareGroupWinkart = null;
            // If the group has WinKart data, it is pushed to the worker, and the group is marked
            // as having fresh records at the current tick count.
            if (_hardwareGroupsWinkart.ContainsKey(hg.HardwareGroupId))
                hardwareGroupWinkart = _hardwareGroupsWinkart[hg.HardwareGroupId];
            if (hardwareGroupWinkart != null)
            {
                hdt.UpdateWinKart(hardwareGroupWinkart.WinKart, hardwareGroupWinkart.IISP);
                hardwareGroupWinkart.LastGetRecordTickCount = Environment.TickCount;
                hardwareGroupWinkart.NewRecordsReady = true;
            }

            // Parking workers take their settings from the first ParkingSetting entry only.
            if (hd.HardwareType == HardwareTypes.Parking)
                hdt.UpdateParkingSettings(parkingDbConnectionString, hd.ParkingSetting[0].UsePCCheck,
                    hd.ParkingSetting[0].IOState, hd.ParkingSetting[0].EntranceType, hd.ParkingSetting[0].ExitType,
                    hd.ParkingSetting[0].PaymentRoleId);

            //set dns ip of clock for ets ip auto changing feature use
            try
            {
                // The DNS address comes from the first stored connection. A missing or non-TCP/IP
                // connection is logged, and ClockDns is then left unset.
                var tcpIp = (BRIRARIA.DataAccessLayer.Hardware.TCPIPConnection) hd.Connections[0];
                hdt.ClockDns = tcpIp.DnsAddress;
            }
            catch (Exception ids)
            {
                _logProvider?.Log($"ClockDns initializing error : {ids.Message}{Environment.NewLine}", LogLevel.Error);
            }
            // Hardware without a relay is returned here, without any relay connection attempt.
            if (hd.RelayType == DataAccessLayer.Hardware.RelayType.None)
            {
                return hdt;
            }

            // Relay setup runs on its own thread, but the Join below blocks until it finishes, so
            // the worker is always returned with its relay either connected or null.
            var t = new Thread(() =>
            {
                try
                {
                    bool ok = false;
                    if (hd.RelayType == DataAccessLayer.Hardware.RelayType.G4Device)
                    {
                        var tcpIp = (BRIRARIA.DataAccessLayer.Hardware.TCPIPConnection)hd.Connections[0];
                        // A G4 relay is set up only when the channel setting contains a caret.
                        // Otherwise ok stays false and a failure is logged.
                        if (!string.IsNullOrEmpty(tcpIp.G4Device_Channel) && tcpIp.G4Device_Channel.Contains("^"))
                        {

                            hdt.GateControler = new GateControler(tcpIp.G4Device_IpAdress.Trim(), 
                                tcpIp.G4Device_Port, 3000);
                            hdt.GateControler_Channel_Timeout = tcpIp.G4Device_Channel;
                            // A G4 board counts as ready when it prepares and returns a status.
                            // After one disconnect and retry, a still-failing controller is set to
                            // null and the worker runs without it.
                            ok = hdt.GateControler.PrepareBoard() && hdt.GateControler.GetBoardStatus() != null;
                            if (!ok)
                            {
                                hdt.GateControler.Disconnect();
                                ok = hdt.GateControler.PrepareBoard() && hdt.GateControler.GetBoardStatus() != null;
                                if (!ok)
                                    hdt.GateControler = null;
                            }
                        }
                    }
                    else if (hd.RelayType == DataAccessLayer.Hardware.RelayType.Deister)
                    {
                        var tcpIp = (BRIRARIA.DataAccessLayer.Hardware.TCPIPConnection)hd.Connections[0];
                        bool hasNetModule = true;
                        // The Deister address may carry a ":flag" suffix. A flag of "0" or no
                        // suffix means a network module is present; any other flag means none. For
                        // example, host:1 gives hasNetModule false, which selects Deister_Sp100.
                        // The suffix is also removed from the in-memory record.
                        var strArr = tcpIp.G4Device_IpAdress.Trim().Split(':');
                        if (strArr.Length == 2)
                        {
                            hasNetModule = strArr[1].Equals("0");
                            tcpIp.G4Device_IpAdress = strArr[0];
                        }

                        // The relay is built only if the address answers the online check.
                        // Otherwise ok stays false.
                        if (BRIRARIA.Utils.Common.CheckDeviceOnlineStatus(tcpIp.G4Device_IpAdress.Trim(), tcpIp.G4Device_Port))
                        {
                            BrirariaClocks.TCPIPConnection ipc = new BrirariaClocks.TCPIPConnection(tcpIp.G4Device_IpAdress.Trim(),
                                tcpIp.G4Device_Port, 10000, 3000)
                            {
                                NetworkModuleType = NetworkModuleType.CN01,
                                IsProtected = false,
                                Login = string.Empty,
                                Password = string.Empty
                            };

                            hdt.ClockRelay = new Clock(ipc, hasNetModule ? BrirariaClocks.ProtocolType.SubDeister_St2000 : BrirariaClocks.ProtocolType.Deister_Sp100, 1,
                                BrirariaClocks.ProtocolType.St_Shine);

                            // Same pattern as the G4 relay: one test, one retry after
                            // disconnecting, then the relay is set to null if both fail.
                            ok = hdt.ClockRelay.TestConnection(true);
                            if (!ok)
                            {
                                hdt.ClockRelay.Disconnect();
                                ok = hdt.ClockRelay.TestConnection(true);
                                if (!ok)
                                    hdt.ClockRelay = null;
                            }
                        }
                    }

                    if (ok)
                        _logProvider?.Log((hd.RelayType == DataAccessLayer.Hardware.RelayType.G4Device ? "G4Device " : "St2000/Pro/Shine for relay,") + "initializing successfully \r\n",
                            LogLevel.Information);
                    else
                        _logProvider?.Log((hd.RelayType == DataAccessLayer.Hardware.RelayType.G4Device ? "G4Device " : "St2000/Pro/Shine for relay,") + " initializing failed \r\n",
                           LogLevel.Error);
                }
                catch (Exception ex)
                {
                    _logProvider?.Log((hd.RelayType == DataAccessLayer.Hardware.RelayType.G4Device ? "G4Device " : "St2000/Pro/Shine for relay,") + " initializing error : " + ex.Message + "\r\n",
                        LogLevel.Error);
                }
            });
            t.Start();
            t.Join();
            return hdt;
        }

        private bool SetDevicePcCheckMode(BrirariaClocks.Hardware ahd, bool needRefresh = false)
        {
            // The lock serialises calls, because each created worker starts this method on its own
            // background task.
            lock (_setPcCheckLock)
            {
                var result = false;

                try
                {
                    // Non-Clock hardware and clocks not in PC-check mode return false with no
                    // device traffic.
                    if (ahd != null && ahd is Clock)
                    {
                        if (!((Clock)ahd).InPcCheckMode) return false;
                        // Settings are reloaded first only when a refresh is requested, so the
                        // permission flag below reflects current settings.
                        if (needRefresh)
                            LoadSettingItems();
                        System.Threading.Thread.Sleep(1000);
                        var device = (Clock)ahd;
                        
                        // Spaces, underscores and hyphens are stripped from the model name, so
                        // spellings such as "ST PRO" and "ST-PRO" both match STPRO.
                        var trimModelName =
                              BRIRARIA.Utils.Common.TrimAll(device.GetModel(),
                                  new List<string>() { " ", "_", "-" }, true);

                        if (trimModelName.Contains("STPRO"))
                            device.SetPCCheckType(PCCheckType.None);

                        // Because InPcCheckMode was checked above, the requested state effectively
                        // equals today's PC-check permission. A failed call is retried once after
                        // 500 ms.
                        result = device
                            .SetPCCheckState(_hasTodayPcCheckActivityPermission && ((Clock)ahd).InPcCheckMode);

                        if (!result)
                        {
                            System.Threading.Thread.Sleep(500);
                            result = device
                                .SetPCCheckState(_hasTodayPcCheckActivityPermission && ((Clock)ahd).InPcCheckMode);
                        }

                        
                        _logProvider?.Log(@"Set device pccheck mode " + (_hasTodayPcCheckActivityPermission ? "on" : "off") + (result ? " successfully" : " failed") +
                        " \r\n", result ? LogLevel.Information : LogLevel.Error);

                        return result;
                    }
                }
                catch (Exception ex)
                {
                    _logProvider?.Log(@"SetDevicePcCheckMode()-> error : " + ex.Message + "\r\n", LogLevel.Error);
                }
                return false;
            }
        }

        /// <summary>
        ///     If hardware that represented by <param name="hd"></param> is already started, this function
        ///     updates the hardware group of its thread when it has changed
        /// </summary>
        /// <param name="hg"></param>
        /// <param name="hd"></param>
        /// <returns></returns>
        private bool CheckAndUpdateHardwareAlreadyStart(HardwareGroup hg, BRIRARIA.DataAccessLayer.Hardware.Hardware hd)
        {
            // No existing workers means the hardware is not yet running.
            if (HardwareThreads?.Count == 0)
                return false;
            var result = false;

            // Null entries are removed from the shared list itself, not from a copy.
            HardwareThreads.RemoveAll(n => n == null);

            foreach (var ht in HardwareThreads)
            {
                // Workers are matched by HardwareId. The first match ends the search and returns
                // true whether or not its group changed.
                if (ht != null && ht.HardwareId == hd.HardwareId)
                {
                    if (ht.HardwareGroupId != hg.HardwareGroupId)
                    {

                        WinKartData hardwareGroupWinkart = null;
                        if (_hardwareGroupsWinkart != null &&
                            _hardwareGroupsWinkart.ContainsKey(hg.HardwareGroupId))
                            hardwareGroupWinkart = _hardwareGroupsWinkart[hg.HardwareGroupId];

                        // Without WinKart data for the new group, the worker is moved with no
                        // WinKart and intelligent I/O state processing disabled.
                        if (hardwareGroupWinkart != null)
                            ht.UpdateHardwareGroup(hg.HardwareGroupId, hg.HardwareGroupName, hardwareGroupWinkart.WinKart,
                                hardwareGroupWinkart.IISP);
                        else
                            ht.UpdateHardwareGroup(hg.HardwareGroupId, hg.HardwareGroupName, null,
                                IntelligentIOStateProcessing.Disable);
                    }

                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        ///     Do we need start this device or not ?
        /// </summary>
        /// <param name="hd"></param>
        /// <param name="mustSubmitChanges"></param>
        /// <param name="isScheduled"></param>
        /// <param name="untilComplete"></param>
        /// <param name="untilTime"></param>
        /// <returns></returns>
        private bool CanStartHardware(BRIRARIA.DataAccessLayer.Hardware.Hardware hd, ref bool mustSubmitChanges, ref bool isScheduled,
            ref bool untilComplete, ref DateTime untilTime)
        {
            var result = false;
            // Unscheduled hardware may always start. Scheduled hardware starts only when one of
            // its read schedules is due, and the first due schedule wins.
            if (hd.IsScheduled)
            {
                isScheduled = true;
                foreach (var item in hd.ReadSchedules)
                {
                    var schedule = BRIRARIA.Utils.Hardware.HardwareReadSchedule.CreateHardwareReadSchedule(item);
                    if (schedule.MustRunIt())
                    {
                        untilComplete = schedule.UntilComplete;

                        // For time-limited schedules, untilTime is today's base time plus
                        // Duration, read as hours from characters 0–1 and minutes from characters
                        // 3–4.
                        if (!untilComplete)
                        {
                            if (schedule.ScheduleType == ScheduleType.CurrentTime)
                            {
                                // A CurrentTime schedule counts from now, truncated to the minute.
                                // At 14:10:45 with Duration 02:30, untilTime becomes 16:40 today.
                                var untilHour = DateTime.Now.Hour;
                                var untilMinute = DateTime.Now.Minute;
                                untilTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                   untilHour, untilMinute, 0);
                                var durationHour = int.Parse(schedule.Duration.Substring(0, 2));
                                var durationMinute = int.Parse(schedule.Duration.Substring(3, 2));
                                untilTime = untilTime.AddHours(durationHour);
                                untilTime = untilTime.AddMinutes(durationMinute);
                            }
                            else
                            {
                                // Other schedule types count from their StartTime today. StartTime
                                // 08:00 with Duration 01:15 gives 09:15.
                                var startHour = int.Parse(schedule.StartTime.Substring(0, 2));
                                var startMinute = int.Parse(schedule.StartTime.Substring(3, 2));
                                untilTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                    startHour, startMinute, 0);
                                var durationHour = int.Parse(schedule.Duration.Substring(0, 2));
                                var durationMinute = int.Parse(schedule.Duration.Substring(3, 2));
                                untilTime = untilTime.AddHours(durationHour);
                                untilTime = untilTime.AddMinutes(durationMinute);
                            }
                        }
                       
                        // Recording the run time sets mustSubmitChanges, so the caller saves
                        // LastRunDateTime.
                        item.LastRunDateTime = DateTime.Now;
                        mustSubmitChanges = true;
                        result = true;
                        break;
                    }
                }
            }
            else
            {
                result = true;
            }
            // False when scheduled but no schedule is due. isScheduled stays true in that case.
            return result;
        }

        #endregion Methods
    }
}
