/*
 * Receives attendance data from clock terminals and keeps their clocks in step with the server.
 * Face terminals call an HttpListener: ListenerCallback takes one request, sends GET to ProcessGet
 * (option replies and clock checks through ZkConnector) and every other method to ProcessPost,
 * then re-arms itself. ProcessPost parses dumped punches and photos into the shared recordList,
 * merging a photo with its punch by user ID and second. SendingToThread then saves ready entries
 * and queues them on the device's HardwareThread.CrecClientModeFace, and the final OK waits until
 * that queue holds no non-null records. Virdi event handlers keep _virdiDevices current, while
 * small helpers build ClockRecords, map type codes and query the database.
 */
using BRIRARIA.Utils;
using BrirariaClocks;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using Timer = System.Threading.Timer;
using System.Data.Linq;
using System.Windows.Forms;
using SuperWebSocket;
using SuperSocket.SocketBase;
using BRIRARIA.Hardware.WinService.Facilities.Log;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using ClockRecord = BrirariaClocks.ClockRecord;

namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareService
    {
        #region Consts & Members

        #endregion-------------------------------------------------
        #region Private Methods

        /// <summary>
        /// Returns null when there is no image or when CompressImage(250, 250) yields null or zero
        /// bytes, so callers must check for null before reading the stream.
        /// </summary>
        private MemoryStream GetImageMemoryStream(byte[] recordImage)
        {
            if (recordImage != null)
            {
                var byteArrayResized = recordImage.CompressImage(250, 250);
                if (byteArrayResized != null && byteArrayResized.Length > 0)
                    return new MemoryStream(byteArrayResized);
            }
            return null;
        }

        /// <summary>
        /// Builds the record from the shared _accessLogData fields rather than from rawData, which
        /// is only carried along. AuthMode 4 marks a mission and 5 a leave of absence, so
        /// GetRecType1 yields "02" for 4, "01" for 5 and "00" otherwise. IOType is Both, so
        /// RecType2 is always "00". The date text goes through Convert.ToDateTime, which parses
        /// with the current culture.
        /// </summary>
        private ClockRecord GetVirdiClockRecord(string rawData)
        {
            return new ClockRecord
            {
                ID = _accessLogData.UserID,
                DateTime = Convert.ToDateTime(_accessLogData.DateTime),
                RawData = rawData,
                IOType = IOType.Both,
                IsMission = _accessLogData.AuthMode == 4,
                IsLeaveOfAbsence = _accessLogData.AuthMode == 5,
                AbsenceType = 1,
                Sequence = 'A',
                RecType1 = GetRecType1(_accessLogData.AuthMode == 5, _accessLogData.AuthMode == 4),
                RecType2 = GetRecType2(IOType.Both)
            };
        }
        private void PrepareRecordForThreadFaceDetection(long userId, DateTime recordDatetime, HardwareThread hardwareThread)
        {
            // Raw row layout is "userId,code,id,id,dateTime", with HardwareId written twice. For
            // example, user 15 on hardware code F1 with id 7 gives "15,F1,7,7," followed by the
            // thread's DateTime text. That DateTime is the thread's value, not recordDatetime.
            string completeRow = String
                       .Format("{0},{1},{2},{3},",
                                userId, hardwareThread.HardwareCode, hardwareThread.HardwareId, hardwareThread.HardwareId) +
                                   String.Format("{0}", hardwareThread.DateTime);
            ClockRecord clockRecord = new FaceIdRecord
                                                            {
                                                                ID = userId,
                                                                DateTime = recordDatetime,
                                                                RawData = completeRow,
                                                                IOType = IOType.Both,
                                                                IsMission = false,
                                                                IsLeaveOfAbsence = false,
                                                                AbsenceType = 1,
                                                                Sequence = 'A',
                                                                RecType1 = GetRecType1(false, false),
                                                                RecType2 = GetRecType2(IOType.Both),
                                                                Card = false,
                                                                FingerPrint = false,
                                                                Camera = true
                                                            };
            // Same queue ProcessPost polls before answering a device, so a record added here also
            // delays that OK until the queue has no non-null entries.
            hardwareThread.CrecClientModeFace.Add(clockRecord);
        }

        /// <summary>
        /// Input maps to "02" and Output to "03". Both and any other value fall to "00".
        /// </summary>
        private string GetRecType2(IOType iOType)
        {
            if (iOType == IOType.Input) return "02";
            if (iOType == IOType.Output) return "03";
            return "00";
        }

        /// <summary>
        /// Leave of absence is checked first, so when both flags are true the result is "01", not
        /// "02".
        /// </summary>
        private string GetRecType1(bool isLeaveOfAbsence, bool isMission)
        {
            if (isLeaveOfAbsence) return "01";
            if (isMission) return "02";
            return "00";
        }

        /// <summary>
        /// Opens and disposes its own context on each call. It returns true if any row has the same
        /// hardware and record id and the same date, hour and minute.
        /// </summary>
        private bool ExistRecordInDB(int hardwareId, DateTime currentDateTime, long recordId)
        {
            using (var brirariaEntities = EntityContextModel.CreateBrirariaServiceModel(_appConnectionString))
            {
                // Seconds are not compared, so 08:15:02 and 08:15:59 count as the same time and
                // the second record is reported as existing.
                var clockRecord = brirariaEntities
                    .ClockRecord
                .Where(rec => rec != null
                 && rec.HardwareId == hardwareId
                 && rec.RecordDateTime.Year == currentDateTime.Year
                 && rec.RecordDateTime.Month == currentDateTime.Month
                 && rec.RecordDateTime.Day == currentDateTime.Day
                 && rec.RecordDateTime.Hour == currentDateTime.Hour
                 && rec.RecordDateTime.Minute == currentDateTime.Minute
                 && rec.RecordId == recordId)
                    .FirstOrDefault();
                var isExist = clockRecord != null;
                return isExist;
            }
        }

        #region ServiceInfo


        /// <summary>
        /// Looks up the port, name and IP of this service's settings row. It returns 0 and empty
        /// strings when no active row exists at all.
        /// </summary>
        private int GetServiceInfo(EOSDB brirariaDb, int serviceId, out string serviceName, out string ipAddress)
        {
            var myServiceId = string.Empty;
            // Ids 0 and 1 both map to the plain name "WinService"; id 3 maps to "WinService3".
            if (serviceId > 1) myServiceId = serviceId.ToString();

            serviceName = string.Empty;
            var service = brirariaDb
                .MultiServiceSettings
                .Where(rec => rec != null && rec.ServiceName.Equals(string.Format("WinService{0}", myServiceId)) && rec.IsActive == true)
                .FirstOrDefault();

            // With no active row under the expected name, the first active row of any name is used
            // instead, so another service's settings can be returned.
            if (service == null)
            {
                service = brirariaDb
                    .MultiServiceSettings
                    .Where(rec => rec != null && rec.IsActive == true)
                    .FirstOrDefault();
            }
            serviceName = service?.ServiceName ?? string.Empty;
            ipAddress = service?.IpAddress ?? string.Empty;
            return service?.Port ?? 0;
        }

        #endregion

        #region Virdi

        /// <summary>
        /// Records when each terminal last asked for the time, adding an unknown terminal on first
        /// contact, then answers with the server's local clock. Ids of 0 or below are ignored
        /// entirely.
        /// </summary>
        private void ucsAPI_EventGetTerminalTime(int TerminalID)
        {
            if (TerminalID > 0)
            {
                if (_virdiDevices.Count > 0
                    && _virdiDevices.Any(q => q.DeviceId == TerminalID))
                    _virdiDevices.FirstOrDefault(q => q.DeviceId == TerminalID).CurrentDateTime = DateTime.Now;
                else
                    _virdiDevices.Add(new VirdiDevice
                    {
                        DeviceId = TerminalID,
                        CurrentDateTime = DateTime.Now
                    });
                // Each part reads DateTime.Now separately, narrowed to the byte or short widths
                // the SetTerminalTime call takes.
                _ucsAPI.SetTerminalTime((short)DateTime.Now.Year,
                                    (byte)DateTime.Now.Month,
                                    (byte)DateTime.Now.Day,
                                    (byte)DateTime.Now.Hour,
                                    (byte)DateTime.Now.Minute,
                                    (byte)DateTime.Now.Second);
            }
        }

        /// <summary>
        /// Marks the terminal with status -1, adding it if unseen. Nothing is recorded once
        /// _continue is false, such as while the service is stopping.
        /// </summary>
        private void ucsAPI_EventTerminalDisconnected(int TerminalID)
        {
            if (TerminalID > 0 && _continue)
            {
                if (_virdiDevices.Count > 0
                    && _virdiDevices.Any(q => q.DeviceId == TerminalID))
                {
                    _virdiDevices.FirstOrDefault(q => q.DeviceId == TerminalID).StatusId = -1;
                }
                else
                    _virdiDevices.Add(new VirdiDevice
                    {
                        DeviceId = TerminalID,
                        StatusId = -1
                    });
            }

        }

        /// <summary>
        /// A known terminal only has its status reset to 0. A new one is added with its IP, and
        /// option and firmware requests are sent to it first.
        /// </summary>
        private void ucsAPI_EventTerminalConnected(int TerminalID, string TerminalIP)
        {
            if (TerminalID > 0 && _continue)
            {
                if (_virdiDevices.Count > 0
                    && _virdiDevices.Any(q => q.DeviceId == TerminalID))
                {
                    _virdiDevices.FirstOrDefault(q => q.DeviceId == TerminalID).StatusId = 0;
                }
                else
                {
                    // The terminal reports its address with the octets reversed, so they are
                    // turned back before storing.
                    string IpAddress = GetIPFromReverseFormat(TerminalIP);
                    // Sent only for terminals not yet in _virdiDevices, so a reconnect does not
                    // repeat these requests.
                    _terminalOption.GetOptionFromTerminal(0, TerminalID);
                    _ucsAPI.GetFirmwareVersionFromTerminal(0, TerminalID);
                    _virdiDevices.Add(new VirdiDevice
                    {
                        DeviceId = TerminalID,
                        StatusId = 0,
                        DeviceIP = IpAddress
                    });
                    _logProvider?.Log("Primary Information: " + $"TerminalID Is {TerminalID}  --> " +
                        $"TerminalIP OR Reversed TerminalIP IS {TerminalIP} --> " +
                        $"Total VirdiDevices Count = {_virdiDevices.Count} \r\n ", LogLevel.Information);
                }
            }
        }

        private string GetIPFromReverseFormat(string TerminalIP)
        {
            string[] arr = TerminalIP.Split('.');
            string IpAddress = arr[3] + "." + arr[2] + "." + arr[1] + "." + arr[0];
            return IpAddress;

        }

        /// <summary>
        /// Unlike the connect and disconnect handlers, this one does not check the id or _continue,
        /// so any reported id is added or updated with the raw TerminalStatus.
        /// </summary>
        private void ucsAPI_EventTerminalStatus(int ClientID, int TerminalID, int TerminalStatus, int DoorStatus, int CoverStatus)
        {
            if (_virdiDevices.Count > 0
                && _virdiDevices.Any(q => q.DeviceId == TerminalID))
            {
                _virdiDevices.FirstOrDefault(q => q.DeviceId == TerminalID).StatusId = TerminalStatus;
            }
            else
                _virdiDevices.Add(new VirdiDevice
                {
                    DeviceId = TerminalID,
                    StatusId = TerminalStatus
                });

        }

        #endregion

        #region Face_120_160
        /// <summary>
        /// Each completed request runs this once. BeginGetContext is only called again after the
        /// request has been handled, so this chain serves one request at a time, and a long wait
        /// inside ProcessPost holds off the next device.
        /// </summary>
        private void ListenerCallback(IAsyncResult result)
        {
            // If the listener is gone, stopped or the service is stopping, the failure is only
            // logged and the callback is not re-armed, which ends this accept chain.
            if (!(_tcpListenerStFace_120_160 != null && _tcpListenerStFace_120_160.IsListening) || !_continue)
            {
                _logProvider?.Log(
                    string.Format(
                        "ListenerCallback Error : \r\n _tcpListenerStFace_120_160 is null {0} , _tcpListenerStFace_120_160.IsListening : {1} \t _continue : {2}",
                        _tcpListenerStFace_120_160 == null, _tcpListenerStFace_120_160?.IsListening, _continue), LogLevel.Information);
            }
            else
            {
                HttpListenerContext context = null;
                try
                {
                    context = _tcpListenerStFace_120_160.EndGetContext(result);

                    // Every request is delayed by one second before it is handled.
                    Thread.Sleep(1000);

                    // Only GET goes to ProcessGet. POST and any other method, such as HEAD, are
                    // handled by ProcessPost.
                    if (context.Request.HttpMethod.ToLower() == "get")
                        ProcessGet(context);
                    else
                        ProcessPost(context);

                    context.Response.StatusCode = 200;
                    context.Response.StatusDescription = OkStr;
                    context.Response.Close();

                    // Re-arming happens on both the success path and in the catch below, so one
                    // failed request does not stop the listener while it is still listening.
                    _tcpListenerStFace_120_160.BeginGetContext(ListenerCallback, _tcpListenerStFace_120_160);
                }
                catch (Exception exp)
                {
                    // Logging is wrapped in its own try so that a failure while building the
                    // message cannot skip the re-arm step that follows.
                    try
                    {
                        if (_logProvider != null && context != null)
                            _logProvider?.Log(
                                string.Format("ListenerCallback Error : \r\n {0} \t {1}",
                                  context?.Request?.RemoteEndPoint?.Address?.ToString().Trim(), exp.Message), LogLevel.Error);
                    }
                    catch { }

                    try
                    {
                        if (_tcpListenerStFace_120_160 != null) _tcpListenerStFace_120_160.BeginGetContext(ListenerCallback, _tcpListenerStFace_120_160);
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// Remembers which IP each serial first reported from, under _clientModeDeviceListLock.
        /// HttpShowDateTime later searches this list by serial.
        /// </summary>
        private void AddDeviceToList(HttpListenerContext context, string deviceSerial)
        {
            lock (_clientModeDeviceListLock)
            {
                string deviceIP = string.Empty;
                // Keeps the text before any ':' of the remote address. For IPv4 that is the whole
                // address.
                var ips = context.Request.RemoteEndPoint.Address.ToString().Split(':');
                if (ips.Length > 0)
                {
                    deviceIP = ips[0].Trim();
                    // Entries are unique by IP only. A second serial from an already listed IP is
                    // neither added nor logged.
                    if (!ClientModeDeviceIPList.Any(item => item.IP.Trim().Equals(deviceIP.Trim())))
                    {
                        ClientModeDeviceIPList.Add(
                            new StFaceZClientModeItems
                            {
                                IP = deviceIP.Trim(),
                                DeviceSerial = deviceSerial.Trim()
                            });
                        _logProvider?.Log(
                           string.Format(
                               "ProcessGet()-> AddDeviceToList : \r\n DeviceIP : {0} \t DeviceSerial : {1}",
                               deviceIP, deviceSerial.Trim()), LogLevel.Information);
                    }

                }
            }
        }

        /// <summary>
        /// The lock serializes these lookups, each on its own EOSDB context that is disposed
        /// afterwards.
        /// </summary>
        private int GetHardwarePortBySerial(string deviceSerial)
        {
            lock (_getFace160PortLock)
            {
                using (EOSDB context = new EOSDB(_appConnectionString, false))
                {
                    return context.GetHardwarePortBySerial(deviceSerial);
                }
            }
        }

        /// <summary>
        /// Returns the query-string value whose key equals the enum name, ignoring case. It returns
        /// an empty string when the key is absent or appears more than once.
        /// </summary>
        private string GetContextItem(HttpListenerContext context, Face160_120_Keys key)
        {
            var result = string.Empty;
            var index = -1;
            string m;
            try
            {
                // Single() throws when there is no match or more than one, and the catch below
                // turns either case into an empty result.
                index = context
                    .Request
                    .QueryString
                    .AllKeys
                    .Select((name, i) => new
                    {
                        Index = i,
                        Value = name
                    })
                    .Where(p => p.Value.ToLower().Equals(key.ToString().ToLower()))
                    .Select(p => p.Index)
                    .Single();
            }
            catch (Exception exp)
            {
                m = exp.Message;
                return result;
            }

            if (index >= 0)
                result = context.Request.QueryString[index];

            return result;
        }

        /// <summary>
        /// Answers GETs under _face120_160_GetSocketLock. cdata and fdata receive the option text,
        /// getrequest triggers a clock check and receives a time-zone command, and any other path
        /// gets 404. The output stream is closed in finally on every path.
        /// </summary>
        private void ProcessGet(HttpListenerContext context)
        {
            if (!_continue) return;
            string serialNumber = string.Empty;


            lock (_face120_160_GetSocketLock)
            {
                try
                {

                    var path = context.Request.Url.AbsolutePath;
                    // Paths are compared in lower case, so "/IClock/CData" matches as well.
                    if (path.ToLower().Equals("/iclock/cdata") || path.ToLower().Equals("/iclock/fdata"))
                    {
                        try
                        {
                            serialNumber = GetContextItem(context, Face160_120_Keys.SN).GetNumericChars().ToString().Trim();

                            // Stamp and OpStamp are whole seconds from 1970/01/01 parsed as local
                            // time, not UTC. _deviceText is a shared field, overwritten on every
                            // such request.
                            _deviceText = string.Format("GET OPTION FROM: {0} Stamp={1} ", serialNumber, (long)((DateTime.Now - DateTime.Parse("1970/01/01")).TotalSeconds));
                            _deviceText += string.Format("OpStamp={0} ", (long)((DateTime.Now - DateTime.Parse("1970/01/01")).TotalSeconds));
                            _deviceText += "ErrorDelay=60 Delay=30 TransTimes=00:00;14:05 TransInterval=1 TransFlag = 1111000000 Realtime = 1 Encrypt = 0";

                            SendOk(ref context, _deviceText);
                            // A device is listed only after its reply has been written. If SendOk
                            // or AddDeviceToList throws, the status becomes 500.
                            AddDeviceToList(context, serialNumber);
                        }
                        catch (Exception)
                        {
                            context.Response.StatusCode = 500;
                        }

                    }
                    else if (path.ToLower().Equals("/iclock/getrequest") && context != null)
                    {
                        // The serial picks which port HttpShowDateTime uses, while the clock check
                        // connects to this request's remote IP.
                        serialNumber = GetContextItem(context, Face160_120_Keys.SN).GetNumericChars().ToString().Trim();

                        // Runs before the reply is written, so a device connection here delays the
                        // response.
                        HttpShowDateTime(context.Request.RemoteEndPoint.Address.ToString().Split(':')[0],
                                        serialNumber);

                        Byte[] ret = new Byte[16384];
                        // The command text is sent as ASCII bytes.
                        ret = System.Text.Encoding.ASCII.GetBytes("C:ID1:TimeZone=210");
                        context.Response.OutputStream.Write(ret, 0, ret.Length);
                        context.Response.OutputStream.Flush();
                        context.Response.StatusCode = 200;
                    }
                    else
                        context.Response.StatusCode = 404;

                }
                catch (Exception exp)
                {
                    if (context != null)
                        _logProvider?.Log(
                            string.Format("ProcessGet Error : \r\n {0} \t {1}",
                            context.Request.RemoteEndPoint.Address.ToString().Trim(), exp.Message), LogLevel.Error);
                }
                finally
                {
                    // Runs after both replies and errors. ListenerCallback still sets the status
                    // and closes the response afterwards.
                    context?.Response.OutputStream.Close();
                }
            }
        }

        /// <summary>
        /// Handles uploads under _face120_160_PostSocketLock. On cdata or fdata it finds the
        /// device's started client-mode HardwareThread by serial. It merges Stamp (punch) and
        /// PhotoStamp (photo) bodies into recordList, hands ready entries to the thread, and
        /// replies OK only once the thread's queue has no non-null records. Other paths get an
        /// immediate OK.
        /// </summary>
        private void ProcessPost(HttpListenerContext context)
        {
            if (!_continue || context == null) _logProvider?.Log(string.Format("ProcessPost Error , Context is null : {0} Or _continue : {1}",
                                                                context == null, _continue), LogLevel.Error);
            else
            {
                string serialNumber = string.Empty;
                lock (_face120_160_PostSocketLock)
                {
                    try
                    {
                        bool shouldAddRecord = false;

                        var path = context.Request.Url.AbsolutePath;
                        if (path.ToLower().Equals("/iclock/cdata") || path.ToLower().Equals("/iclock/fdata"))
                        {
                            try
                            {
                                // Unlike ProcessGet, the serial is not trimmed here; trimming
                                // happens inside the comparison below.
                                serialNumber = GetContextItem(context, Face160_120_Keys.SN).GetNumericChars().ToString();
                                var hardwareThread = HardwareThreads
                                    .Where(ht => ht != null && ht.HardwareSerial != null && ht.HardwareSerial.Trim().Equals(serialNumber.Trim())).FirstOrDefault();

                                // An unknown serial, a stopped thread, or a thread not in client
                                // mode gets 404 and nothing from the body is stored.
                                if (hardwareThread == null || !hardwareThread.Started || !hardwareThread.IsClientMode)
                                {
                                    context.Response.StatusCode = 404;
                                    // _nTh lets only one such rejected post in a row fall back to
                                    // ProcessGet for an option reply. It is shared by all devices
                                    // and cleared by the next accepted post.
                                    if (!_nTh)
                                    {
                                        _nTh = true;
                                        ProcessGet(context);
                                    }
                                    return;
                                }
                                else
                                    _logProvider?.Log(string.Format("ProcessPost() -> hardwareThread is null : {0} Or \t hardwareThread.Started : {1} \r\n",
                                        hardwareThread == null, hardwareThread?.Started ?? false), LogLevel.Information);

                                _nTh = false;

                                string stamp = string.Empty;

                                // A Stamp key marks a punch dump. Its absence (empty result) skips
                                // straight to the photo check.
                                stamp = GetContextItem(context, Face160_120_Keys.Stamp);
                                if (!string.IsNullOrEmpty(stamp))
                                {
                                    using (StreamReader sr = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding))
                                    {
                                        shouldAddRecord = true;
                                        var input = sr.ReadToEnd();
                                        // For each parsed punch, an entry still waiting to be
                                        // dumped with the same non-zero ID and the same time to
                                        // the second is updated in place instead of added. For
                                        // example, user 12 at 09:30:05 already waiting only has
                                        // its IOType replaced.
                                        List<Record> rawClockRecordList = ClockRecord.GetRecordFromStFaceDump(input);
                                        foreach (ClockRecord clockRecord in rawClockRecordList)
                                        {
                                            shouldAddRecord = true;
                                            // Iterates over a snapshot (ToList), so entries added
                                            // by AddToList in this loop are not compared against
                                            // later punches of the same body.
                                            foreach (var recordWithStatus in recordList.Where(c => c.isDumped == false).ToList())
                                            {
                                                if (recordWithStatus.clockRecord.ID != 0 && recordWithStatus.clockRecord.ID == clockRecord.ID &&
                                                     recordWithStatus.clockRecord.DateTime.ToString("yyyy/MM/dd HH:mm:ss") == clockRecord.DateTime.ToString("yyyy/MM/dd HH:mm:ss"))
                                                {
                                                    shouldAddRecord = false;
                                                    recordWithStatus.clockRecord.IOType = clockRecord.IOType;
                                                }
                                            }
                                            if (shouldAddRecord)
                                                AddToList(clockRecord);

                                        }

                                    }

                                    // The sweep runs only when SendingToThread reports true, which
                                    // reflects the last record it tried to save.
                                    if (SendingToThread(context, ref hardwareThread))
                                    {
                                        bool canContinue = false;
                                        if (recordList.Where(c => c.isDumped == true).Count() > 0)
                                        {
                                            // Walks backwards so that RemoveFromList does not
                                            // shift indexes not yet visited. Dumped entries with
                                            // ID 0, or without an image when the thread wants
                                            // images, stay in the list.
                                            for (int i = recordList.Count - 1; i >= 0; i--)
                                            {
                                                canContinue = recordList[i].isDumped && recordList[i].clockRecord.ID != 0;
                                                if (canContinue && hardwareThread.GetIoImageState) canContinue = recordList[i].clockRecord.ImageData != null;
                                                if (canContinue)
                                                    RemoveFromList(recordList[i]);
                                            }
                                        }
                                    }
                                }

                                // A PhotoStamp key marks an image upload, handled the same way as
                                // punches but attaching images instead.
                                stamp = GetContextItem(context, Face160_120_Keys.PhotoStamp);
                                if (!string.IsNullOrEmpty(stamp))
                                {
                                    string input = string.Empty;
                                    Record rawClockRecord = null;
                                    using (StreamReader sr = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding))
                                    {
                                        input = sr.ReadToEnd();
                                        // An empty body returns at once. The finally still closes
                                        // the stream, but no OK is written.
                                        if (string.IsNullOrEmpty(input)) return;
                                        try
                                        {
                                            // A parse failure clears input, which turns off both
                                            // the merge below and the hand-off to the thread.
                                            rawClockRecord = ClockRecord.GetImageRecordFromStFaceImageDump(input, sr.CurrentEncoding, false);
                                        }
                                        catch { input = string.Empty; }
                                        if (!string.IsNullOrEmpty(input) && rawClockRecord != null)
                                        {
                                            bool bAdded = false;
                                            // The image joins a waiting punch with the same
                                            // non-zero ID and second. When none matches, the image
                                            // record is added as its own entry, so a later punch
                                            // can still find it.
                                            foreach (var recordWithStatus in recordList.Where(c => c.isDumped == false).ToList())
                                            {
                                                if (recordWithStatus.clockRecord.ID != 0 && recordWithStatus.clockRecord.ID == rawClockRecord.ID &&
                                                         recordWithStatus.clockRecord.DateTime.ToString("yyyy/MM/dd HH:mm:ss") == rawClockRecord.DateTime.ToString("yyyy/MM/dd HH:mm:ss"))
                                                {
                                                    recordWithStatus.clockRecord.ImageData = (rawClockRecord as ClockRecord).ImageData;
                                                    bAdded = true;
                                                }
                                            }
                                            if (!bAdded)
                                                AddToList(rawClockRecord as ClockRecord);

                                        }
                                    }
                                    // Runs only when a photo was parsed, repeating the punch
                                    // branch's hand-off and backwards sweep.
                                    if (rawClockRecord != null && !string.IsNullOrEmpty(input) && SendingToThread(context, ref hardwareThread))
                                    {
                                        bool canContinue = false;
                                        if (recordList.Where(c => c.isDumped == true).Count() > 0)
                                        {
                                            for (int i = recordList.Count - 1; i >= 0; i--)
                                            {
                                                canContinue = recordList[i].isDumped && recordList[i].clockRecord.ID != 0;
                                                if (canContinue && hardwareThread.GetIoImageState) canContinue = recordList[i].clockRecord.ImageData != null;
                                                if (canContinue)
                                                    RemoveFromList(recordList[i]);
                                            }
                                        }
                                    }
                                }



                                // Holds the reply until the hardware thread has taken every
                                // non-null record from CrecClientModeFace, checking every three
                                // seconds. This includes records queued by
                                // PrepareRecordForThreadFaceDetection.
                                var waitAgain = true;
                                while (_continue && waitAgain)
                                {
                                    try
                                    {
                                        // The queue is read while another thread may change it. If
                                        // the read throws, the catch treats the queue as still
                                        // busy and the loop tries again.
                                        waitAgain = hardwareThread.CrecClientModeFace.Any(clock => clock != null);
                                    }
                                    catch
                                    {
                                        waitAgain = true;

                                    }
                                    if (waitAgain)
                                    {
                                        Thread.Sleep(3000);
                                        _logProvider?.Log(string.Format("ProcessPost Wait for consume record by thread: \r\n Item Count : {0}",
                                                 hardwareThread.CrecClientModeFace.Count(clock => clock != null)), LogLevel.Information);
                                    }
                                }
                                // If _continue turned false during the wait, waitAgain is still
                                // true, so no OK is sent and only the finally closes the stream.
                                if (!waitAgain)
                                {
                                    SendOk(ref context);
                                    hardwareThread.CrecClientModeFace.RemoveAll(clock => clock == null);
                                    _logProvider?.Log("ProcessPost SendOk successfully", LogLevel.Information);
                                }
                            }
                            catch (Exception exp)
                            {
                                if (context != null) context.Response.StatusCode = 500;
                                _logProvider?.Log(string.Format("ProcessPost Error 1 : {0}", exp.Message), LogLevel.Error);
                            }
                        }
                        else
                        {
                            // Any other POST path is acknowledged with "Ok", and the rejection
                            // flag _nTh is cleared.
                            if (context != null)
                            {
                                context.Response.StatusCode = 200;
                                SendOk(ref context);
                                _nTh = false;
                            }

                        }
                    }
                    catch (Exception exp)
                    {
                        var m = exp.Message;
                        if (context != null) context.Response.StatusCode = 500;
                        _logProvider?.Log(string.Format("ProcessPost Error 2 : {0}", m), LogLevel.Error);
                    }
                    finally
                    {
                        // Closes the output for every outcome, including the early returns above.
                        context?.Response.OutputStream.Close();
                    }
                }
            }
        }
        /// <summary>
        /// New entries always start with isDumped false, which makes them candidates for merging
        /// and for SendingToThread.
        /// </summary>
        private void AddToList(ClockRecord rec)
        {
            lock (_addToListLock)
            {
                ClockRecordWithStatus clockRecordWithStatus = new ClockRecordWithStatus
                {
                    clockRecord = rec,
                    isDumped = false
                };
                recordList.Add(clockRecordWithStatus);
            }
        }
        /// <summary>
        /// Takes the same lock as AddToList, so additions and removals do not overlap.
        /// </summary>
        private void RemoveFromList(ClockRecordWithStatus clockRecordWithStatus)
        {
            lock (_addToListLock)
            {
                recordList.Remove(clockRecordWithStatus);
            }
        }
        /// <summary>
        /// Works on a snapshot of entries not yet dumped. When the thread wants images, entries
        /// without ImageData are skipped and wait for their photo. Each saved record is queued and
        /// marked dumped. The result is whether the last attempted save succeeded, and it is false
        /// when nothing was attempted.
        /// </summary>
        private bool SendingToThread(HttpListenerContext context, ref HardwareThread hardwareThread)
        {
            bool canContinue = true;
            bool bSaved = false;
            try
            {
                // The snapshot holds the same entry objects, so setting isDumped below changes
                // recordList itself.
                var nonDumpedRecordList = recordList.Where(c => c.isDumped == false).ToList();
                for (int i = 0; i < nonDumpedRecordList.Count; i++)
                {
                    // canContinue is reassigned only when GetIoImageState is true. Otherwise it
                    // stays true and every pending entry is tried.
                    if (hardwareThread.GetIoImageState) canContinue = nonDumpedRecordList[i].clockRecord.ImageData != null;
                    if (canContinue)
                    {
                        ClockRecord clockRecord = nonDumpedRecordList[i].clockRecord;
                        // Only a successful save queues the record and marks it dumped. A failed
                        // one stays pending and is tried again on the device's next post.
                        bSaved = hardwareThread.SaveRecordToFileClientMode(clockRecord, false);
                        try
                        {
                            if (bSaved)
                            {
                                hardwareThread.CrecClientModeFace.Add(clockRecord);
                                nonDumpedRecordList[i].isDumped = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            _logProvider?.Log(string.Format("SendingToThread Error1 : \r\n {0} \t {1}",
                                context.Request.RemoteEndPoint.Address.ToString().Trim(), exp.Message), LogLevel.Error);
                            bSaved = false;
                        }
                    }
                }
            }
            catch (Exception exp2)
            {
                _logProvider?.Log(string.Format("SendingToThread Error2 : \r\n {0} \t {1}",
                                context.Request.RemoteEndPoint.Address.ToString().Trim(), exp2.Message), LogLevel.Error);
            }
            // The caller uses this flag to decide whether to sweep dumped entries out of
            // recordList.
            return bSaved;
        }
        /// <summary>
        /// Writes deviceText as ASCII under _sendOkLock, so replies from concurrent GET and POST
        /// handling are written one at a time. The default body is "Ok". A failed write only sets
        /// status 500.
        /// </summary>
        private void SendOk(ref HttpListenerContext context, string deviceText = "Ok")
        {
            lock (_sendOkLock)
            {
                Byte[] ret = new Byte[16384];
                try
                {
                    ret = System.Text.Encoding.ASCII.GetBytes(deviceText);
                    // The status already set goes out with the body (200 unless the caller set
                    // another); Mono's listener refuses a status set after the body.
                    context.Response.OutputStream.Write(ret, 0, ret.Length);
                    context.Response.OutputStream.Flush();
                }
                catch (Exception exp)
                {
                    string m = exp.Message;
                    // A 500 set here can only reach the device if the body was not already sent.
                    context.Response.StatusCode = 500;
                }
                ret = null;
            }
        }

        /// <summary>
        /// Compares the device clock with the server's and resets the device when they differ by
        /// two minutes or more, in either direction.
        /// </summary>
        private void HttpShowDateTime(string ip, string hardwareSerial)
        {
            int port = 0;
            try
            {
                // The serial match is exact and case-sensitive. A missing entry, or a Port that is
                // not positive, falls back to GetHardwarePortBySerial.
                var deviceIP = ClientModeDeviceIPList.FirstOrDefault(p => p.DeviceSerial.Equals(hardwareSerial));
                if (deviceIP != null && deviceIP.Port > 0) port = deviceIP.Port;
                else port = GetHardwarePortBySerial(hardwareSerial);

                DateTime time = GetDateTime(ip, port);
                // GetDateTime drops the device's seconds. Device 10:00:59 reads as 10:00:00, so at
                // server time 10:01:59 the gap is 1.98 minutes and no reset happens, while at
                // 10:02:00 it is 2.0 and the device is set.
                if (Math.Abs((DateTime.Now - time).TotalMinutes) >= 2)
                {
                    _logProvider?.Log(string.Format("HttpShowDateTime -> Port : {0} - Datetime : {1}", port, time), LogLevel.Information);

                    SetDateTime(ip, port, DateTime.Now);
                }
            }
            catch (Exception exp)
            {
                // InvalidRecordException is skipped because GetDateTime throws it after already
                // logging, or when the connection was refused.
                if (!(exp is InvalidRecordException)) _logProvider?.Log(
                        string.Format("HttpShowDateTime : {0} - Port : {1} - hardwareSerial : {2} - Ip : {3} - Method : {4}",
                                    exp.Message, port, hardwareSerial, ip, System.Reflection.MethodBase.GetCurrentMethod().Name),
                                    LogLevel.Error);
            }
        }

        /// <summary>
        /// Connects, reads the device clock for _deviceId and disconnects. It throws
        /// InvalidRecordException when the connection fails or the time cannot be read.
        /// </summary>
        private DateTime GetDateTime(string remotIp, int port)
        {
            try
            {
                if (ZkConnector.Connect_Net(remotIp, port))
                {
                    int year = 0, month = 0, day = 0, hour = 0, min = 0, sec = 0;
                    DateTime result;
                    System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;
                    if (ZkConnector.GetDeviceTime(_deviceId, ref year, ref month, ref day, ref hour, ref min, ref sec))
                    {
                        // Seconds are fixed at 0. The invariant culture's calendar is the
                        // Gregorian one, so the reported fields are taken as plain Gregorian
                        // values.
                        result = new DateTime(year, month, day, hour, min, 0, provider.Calendar);
                    }
                    else
                    {
                        // Thrown inside the try, so it is caught, logged, and replaced by the
                        // throw at the end of the method.
                        throw new InvalidRecordException("Can't get device DateTime");
                    }
                    ZkConnector.Disconnect();
                    return result;
                }
            }
            catch (Exception exp)
            {
                _logProvider?.Log(
                    string.Format("GetDateTime error : {0} - Port : {1} - RemotIp : {2}", exp.Message, port, remotIp), LogLevel.Error);
            }
            // Reached when Connect_Net returns false or any step above threw.
            throw new InvalidRecordException("Can't get device DateTime");
        }


        /// <summary>
        /// Returns true once the connection opened and the set and disconnect calls returned
        /// without throwing. A refused connection or an exception gives false.
        /// </summary>
        private bool SetDateTime(string remotIp, int port, DateTime dateTime)
        {
            try
            {
                if (ZkConnector.Connect_Net(remotIp, port))
                {
                    // Sends the full time including seconds, unlike GetDateTime, which reads it
                    // back without them.
                    ZkConnector.SetDeviceTime2(_deviceId, dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
                    ZkConnector.Disconnect();
                    return true;
                }
            }
            catch (Exception exp)
            {
                string m = exp.Message;
                _logProvider?.Log(
                    string.Format("SetDateTime error : {0} - Port : {1} - RemotIp : {2}", exp.Message, port, remotIp), LogLevel.Error);
            }
            return false;
        }
        #endregion

        #endregion
    }
}
