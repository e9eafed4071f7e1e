/*
 * Turns terminal state events into monitor messages and stops per-terminal worker threads.
 * HardwareStateChangedB copies a HardwareStateEventArgs into a HardwareDataRecord, picks a
 * SocketRecordType for the state, and updates the group's winkart entry from
 * _hardwareGroupsWinkart. It then serializes the record and passes it to SendAllMonitors. A StopMe
 * event first awaits StopHardwareThread, which looks up the thread by id in HardwareThreads,
 * clears Continue, and has StopHardware stop it and dispose its hardware. For client-mode StFaceZ
 * and StESeye terminals, it then removes the clock entry whose IP matches the thread's connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils.Service;
using BrirariaClocks;
using TCPIPConnection = BrirariaClocks.TCPIPConnection;


namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareService
    {
        #region Enums and Structs And Emum

        /// <summary>
        /// Pairs an action with the terminal it targets; Value is untyped, so its meaning depends
        /// on the chosen HardwareInfoTypeAction.
        /// </summary>
        public struct HardwareInfoTypeActionItems
        {
            public HardwareInfoTypeAction HardwareInfoTypeAction;
            public int HardwareId;
            public object Value;
        }

        private enum Face160_120_Keys
        {
            SN,Stamp,OpStamp,Table,PhotoStamp
        }

        public enum HardwareInfoTypeAction
        {
            GetDateTime,
            SetDateTime,
            DisableHardware,
            ChangeHardwarePassword,
            SetAutoRecorvery,
            DayLightSavingStatus,
            RangeDumpingAgain,
            SetAutoAdjustDateTime,
            SendValidCards,
            SendCardForClientele,
        }


        private enum ServiceJobKind
        {
            HardwareStateChanged,
            ReceivedCommand,
            ClientDisconnected,
            WinKartIISP
        }


        public enum DownLoadTypeFromDB
        {
            UpdateVersion,
            ManagerUpdateData,
            ServiceUpdateData,
            HasPermissionUpdate,
            ServiceUpdated,
            ServiceVersion,
            LockItems
        }

        /// <summary>
        /// Has the same signature as System.EventHandler.
        /// </summary>
        public delegate void MyEventHandler(object sender, EventArgs e);


        #endregion

        /// <summary>
        /// Maps one terminal state event onto a HardwareDataRecord, picks the socket record type
        /// for it and sends it to every monitor. It is async void, so callers cannot await it; every exception is caught and
        /// logged here, because an escaped one would reach the synchronization context unobserved.
        /// </summary>
        private async void HardwareStateChangedB(HardwareStateEventArgs e)
        {
            try
            {
                var ci = System.Globalization.CultureInfo.InvariantCulture;
                var socketRecord = new SocketRecord();
                var hardwareData = new HardwareDataRecord()
                {
                    HardwareGroupId = e.HardwareGroupId,
                    HardwareGroupName = e.HardwareGroupName,
                    HardwareId = e.HardwareId,
                    HardwareType = e.HardwareType,
                    HardwareCode = e.HardwareCode,
                    HardwareName = e.HardwareName,
                    DateTime = Convert.ToDateTime(e.DateTime.ToString("yyyy/MM/dd HH:mm:ss tt", ci), ci)
                };
                // If this lookup by group id fails, the exception goes to the catch below and no
                // monitor message is sent for the event.
                var winkartData = _hardwareGroupsWinkart[hardwareData.HardwareGroupId];

                switch (e.HardwareStateType)
                {
                    case HardwareStateType.Disconnected:
                        hardwareData.HardwareState = HardwareState.Disconnected;
                        socketRecord.SocketRecordType = SocketRecordType.SendHardwareStatus;
                        break;

                    case HardwareStateType.GetDateTime:
                        hardwareData.HardwareState = HardwareState.GetDateTime;
                        hardwareData.DateTime = Convert.ToDateTime(e.DateTime.ToString("yyyy/MM/dd HH:mm:ss tt", ci), ci);
                        socketRecord.SocketRecordType = SocketRecordType.SendHardwareStatus;
                        break;

                    case HardwareStateType.SetDateTime:
                        hardwareData.HardwareState = HardwareState.SetDateTime;
                        hardwareData.DateTime = Convert.ToDateTime(e.DateTime.ToString("yyyy/MM/dd HH:mm:ss tt", ci), ci);
                        socketRecord.SocketRecordType = SocketRecordType.SendHardwareStatus;
                        break;

                    case HardwareStateType.GetModel:
                        hardwareData.HardwareState = HardwareState.GetModel;
                        hardwareData.Model = (string)e.Data;
                        socketRecord.SocketRecordType = SocketRecordType.SendHardwareStatus;
                        break;

                    case HardwareStateType.GetFirmwareVersion:
                        hardwareData.HardwareState = HardwareState.GetFirmwareVersion;
                        hardwareData.FirmwareVersion = (string)e.Data;
                        socketRecord.SocketRecordType = SocketRecordType.SendHardwareStatus;
                        break;

                    case HardwareStateType.GetRecord:

                        // The tick count is stamped for every record, whatever the IISP setting.
                        winkartData.LastGetRecordTickCount = Environment.TickCount;

                        var recordData = (RecordData)e.Data;

                        hardwareData.HardwareState = HardwareState.GetRecord;
                        hardwareData.IsLimited = e.IsLimited;
                        socketRecord.SocketRecordType = SocketRecordType.SendHardwareStatus;

                        var iispRecord = string.Empty;
                        // NewRecordsReady is raised only when IISP processing is not Enabled, so
                        // with IISP on, this handler never flags new records.
                        if (winkartData.IISP != IntelligentIOStateProcessing.Enabled)
                        {
                            winkartData.LastGetRecordTickCount = Environment.TickCount;
                            winkartData.NewRecordsReady = true;
                        }

                        // Status concatenates a 6-character Result, the record ID padded to
                        // MaxRecordsOfEachPacket digits, and a 14-digit yyyyMMddHHmmss stamp. With
                        // a width of 8, Result "1" and ID 42 give "000001" + "00000042" + stamp.
                        // PadLeft never truncates, so longer values widen their field and shift
                        // every later position.
                        hardwareData.Status = recordData.Result.PadLeft(6, '0') +
                          recordData.Record.ID.ToString().PadLeft(MaxRecordsOfEachPacket, '0') +
                          recordData.Record.DateTime.ToString("yyyyMMddHHmmss");

                        break;

                    case HardwareStateType.Error:
                        hardwareData.HardwareState = HardwareState.Error;
                        hardwareData.Status = (string)e.Data;
                        // Errors use a separate socket record type, so monitors can tell them
                        // apart from ordinary status updates.
                        socketRecord.SocketRecordType = SocketRecordType.SendErrorClockConnection;
                        break;

                    case HardwareStateType.CustomMessage:
                        hardwareData.HardwareState = HardwareState.CustomMessage;
                        hardwareData.Status = (string)e.Data;
                        socketRecord.SocketRecordType = SocketRecordType.HardwareCustomMessage;
                        break;
                        

                    case HardwareStateType.GetCustomerLastDumpedItems:
                        hardwareData.HardwareState = HardwareState.DumpCallCustomer;
                        hardwareData.Status = (string)e.Data;
                        // The dumped-customer payload is kept both as Status and as
                        // LastDumpedRecord in the serialized record.
                        hardwareData.LastDumpedRecord = hardwareData.Status;
                        socketRecord.SocketRecordType = SocketRecordType.HardwareDumpedCustomer;
                        break;

                    case HardwareStateType.StopMe:

                        // The stop is awaited first, so monitors receive StopMe only after the
                        // thread has been stopped and its hardware disposed. The bool result is
                        // not used.
                        await StopHardwareThread(e.HardwareId);

                        hardwareData.HardwareState = HardwareState.StopMe;
                        socketRecord.SocketRecordType = SocketRecordType.StopMe;
                        break;

                    case HardwareStateType.Connected:
                        hardwareData.HardwareState = HardwareState.Connected;
                        socketRecord.SocketRecordType = SocketRecordType.SendHardwareStatus;
                        // A fresh connection counts as activity, so the tick count is reset and
                        // new records are flagged as ready.
                        winkartData.LastGetRecordTickCount = Environment.TickCount;
                        winkartData.NewRecordsReady = true;

                        if (HardwareThreads?.Count > 0)
                        {
                            var hardwareThread = HardwareThreads.Where(h => h != null && h.HardwareId == e.HardwareId).FirstOrDefault();
                            // PC-check mode is switched on only for Clock instances whose last
                            // recorded check state was Disconnected. The work runs on a pool
                            // thread, and its bool result sets the state to Connected or
                            // Disconnected, so later Connected events skip the call until a
                            // failure records Disconnected again.
                            if (hardwareThread != null && hardwareThread.LastHardwareStatePcCheck == HardwareStateType.Disconnected && hardwareThread.Clock is Clock)
                                await Task.Factory.StartNew(() => hardwareThread.LastHardwareStatePcCheck = SetDevicePcCheckMode(hardwareThread.Clock, true) ? HardwareStateType.Connected : HardwareStateType.Disconnected);
                        }
                        break;

                    default:
                        break;
                }

                // Every state, including ones that reach the default branch, is serialized and
                // broadcast. In the default case SocketRecordType is left at its initial value.
                socketRecord.Data = hardwareData.ToString();
                SendAllMonitors(socketRecord.ToString());
            }
            catch (Exception e1)
            {
                // Only the exception message is logged, at Information level; the stack trace is
                // not kept.
                _logProvider?.Log("HardwareStateChangedB : \r\n " + e1.Message, Facilities.Log.LogLevel.Information);
            }
        }

        /// <summary>
        /// Returns false when HardwareThreads is null or empty, or when no thread has this id.
        /// Otherwise it returns true, even if the client-list cleanup fails. An exception thrown
        /// before hasStop is reassigned also returns true, because hasStop starts as true.
        /// </summary>
        public async Task<bool> StopHardwareThread(int hardwareId)
        {
            var hasStop = true;
            try
            {
                if (HardwareThreads == null || HardwareThreads.Count == 0)
                    return false;

                var hardwareThread = HardwareThreads.Where(h => h != null && h.HardwareId == hardwareId).FirstOrDefault();
                hasStop = hardwareThread != null;
                if (!hasStop) return false;

                _logProvider?.Log("** StopHardwareThread() -> StopHardware(hardwareThread) **", Facilities.Log.LogLevel.Information);

                // Continue is cleared before StopHardware calls Stop and Dispose on the same
                // thread object.
                hardwareThread.Continue = false;
                await StopHardware(hardwareThread);

                try
                {
                    // Only this StFaceZ branch removes the thread from HardwareThreads; the
                    // StESeye branch leaves it in the list. Both branches cast the connection to
                    // TCPIPConnection and the list items to their clock type. A failed cast lands
                    // in the inner catch, and the removal is skipped.
                    if (hardwareThread.HardwareType == HardwareTypes.StFaceZ &&
                        hardwareThread.IsClientMode &&
                        ClientStFaceZClockList.Count > 0)
                    {
                        hardwareThread.AllowDispose = true;
                        var currentThreadIP =  ((TCPIPConnection)hardwareThread.Hardware.Connection).IP;
                        var clockItem = ClientStFaceZClockList.FirstOrDefault(item =>((StFaceZ)item.Clock).IpAddress.Equals(currentThreadIP));
                        // The entry is removed only when a match with a non-null Clock is found.
                        if (clockItem.Clock != null) ClientStFaceZClockList.Remove(clockItem);
                        HardwareThreads.Remove(hardwareThread);
                    }
                    else if (hardwareThread.HardwareType == HardwareTypes.StESeye &&
                        hardwareThread.IsClientMode &&
                        ClientClockLists.Count > 0)
                    {
                        hardwareThread.AllowDispose = true;
                        var currentThreadIP = ((TCPIPConnection)hardwareThread.Hardware.Connection).IP;
                        var clockItem = ClientClockLists.FirstOrDefault(item => ((StESeye)item.Clock).IpAddress.Equals(currentThreadIP));
                        if (clockItem.Clock != null) ClientClockLists.Remove(clockItem);
                    }
                }
                catch (Exception e)
                {
                    // The exception is swallowed, so a failed list cleanup does not change the
                    // returned value.
                    var msg= e.Message;
                }
            }
            catch
            {
                // ignored
            }

            return hasStop;
        }

        /// <summary>
        /// Stop and Dispose run in sequence on a pool thread, each in its own try, so Dispose still
        /// runs when Stop throws. The method returns true once that work finishes; false is
        /// returned only if awaiting the task itself throws.
        /// </summary>
        private static async Task<bool> StopHardware(HardwareThread hardwareThread)
        {
            try
            {
                await Task.Factory.StartNew(() =>
                 {
                     try
                     {
                         hardwareThread.Stop();
                     }
                     catch
                     {
                         // ignored
                     }

                     try
                     {
                         hardwareThread.Hardware.Dispose();
                     }
                     catch
                     {
                         // ignored
                     }
                 });

                return true;
            }
            catch (Exception e)
            {
                var msg = e.Message;
            }

            return false;
        }

        private async void WebApiRequestB(string remoteEndPoint, string data)
        {

        }
    }
}
