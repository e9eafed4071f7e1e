/*
 * Handles text commands that monitor clients and export applications send over the listener
 * socket. ProcessReceivedCommand parses each message into a SocketRecord and dispatches it in two
 * stages. Login, logout and record-streaming requests are handled first, without a token. Other
 * commands run only when the record's CipherData matches the token derived from the sender's
 * logged-in user. The handlers share _serviceUsers and _serviceExportApplications, both keyed by
 * remote endpoint, so a client must log in before its token or records can be found. Hardware
 * operations are queued as Highest-priority HardwareJobs on the matching HardwareThreads, and
 * results are replied to one endpoint or broadcast to all monitors.
 */
using BRIRARIA.Hardware.WinService.Facilities.Log;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;
using BRIRARIA.Utils.Service;
using System;
using System.ComponentModel.Composition;
using System.Text;
using System.Threading;
using Briraria.LockAdaptor;
using ServiceExportApplication = BRIRARIA.Utils.Service.ServiceExportApplication;
using UserType = BRIRARIA.DataAccessLayer.Hardware.UserType;
using DateType = BrirariaClocks.DateType;
using System.Linq;
using System.Data;
using Ionic.Zip;
using System.Windows.Forms;
using AutoMapper;

#pragma warning disable 1591

namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareService
    {
        #region private methods

        /// <summary>
        /// Derives the session token expected from a monitor. The shared CipherDataText is
        /// encrypted with that user's user name, so each user name yields its own token. Takes the
        /// first _serviceUsers entry whose RemoteEndPoint matches. When none matches it throws, and
        /// ProcessReceivedCommand treats that as a sender without a session.
        /// </summary>
        private string GetCipherData(string remoteEndPoint)
        {
            foreach (var serviceUser in _serviceUsers)
            {
                if (serviceUser.RemoteEndPoint == remoteEndPoint)
                    return Crypto.RijndaelEncrypt(CipherDataText, serviceUser.UserData.UserName);
            }
            throw new Exception("Invalid CipherData : " + remoteEndPoint);
        }

        /// <summary>
        /// Entry point for every received message. The first switch handles commands allowed before
        /// the token check and returns from the method. Commands that fall through reach the token
        /// comparison, and only a matching token lets the second switch run. Any exception thrown
        /// by a handler, such as a parse error on bad data, is logged with the record type and
        /// swallowed, so one bad message does not stop processing of later ones.
        /// </summary>
        private void ProcessReceivedCommand(ReceiveTextEventArgs rt)
        {
            // Declared outside the try so the catch block can still report the record type; the
            // log uses sr? and prints "-" when no record was produced.
            SocketRecord sr = null;
            try
            {
                // Messages that do not parse are dropped with no reply and no log entry.
                if (SocketRecord.TryPars(rt.Data, out sr))
                {
                    switch (sr.SocketRecordType)
                    {
                        // Export-application login and record requests are matched against
                        // _serviceExportApplications by endpoint, not by token, so these cases
                        // must stay in the first switch.
                        case SocketRecordType.ExportApplicationLogin:
                            CheckForExportApplicationLogin(rt.RemoteEndPoint, sr.Data);
                            return;
                        case SocketRecordType.GetRecord:
                            ProcessGetRecord(rt.RemoteEndPoint);
                            return;
                        case SocketRecordType.RequestSetStartDateTime:
                            ProcessSetStartEndDateTime(rt.RemoteEndPoint, sr.Data, true);
                            return;
                        case SocketRecordType.RequestSetEndDateTime:
                            ProcessSetStartEndDateTime(rt.RemoteEndPoint, sr.Data, false);
                            return;
                        case SocketRecordType.Login:
                            CheckForLogin(rt.RemoteEndPoint, sr.Data);
                            return;
                        case SocketRecordType.GetServiceLogPath:
                            GetServiceLogPath(rt.RemoteEndPoint, sr.Data);
                            return;
                        case SocketRecordType.GetCustomerItems:
                            GetCustomerItems(rt.RemoteEndPoint, sr.Data);
                            return;
                        case SocketRecordType.Logout:
                            Logout(rt.RemoteEndPoint);
                            return;
                        case SocketRecordType.ChangeDbConnection:
                            // These two commands bypass the token check but still require the
                            // sender's endpoint to belong to a logged-in service user; from any
                            // other sender they are ignored silently.
                            if (!_serviceUsers.Any(u => u.RemoteEndPoint == rt.RemoteEndPoint)) return;
                            SaveAppConnectionString(sr.Data);
                            _logProvider?.Log("change connString ended", LogLevel.Information);
                            return;
                        case SocketRecordType.SendValidCards:
                            if (!_serviceUsers.Any(u => u.RemoteEndPoint == rt.RemoteEndPoint)) return;
                            StartSendingValidCards(sr.Data);
                            _logProvider?.Log("sending valid cards started", LogLevel.Information);
                            return;
                        // This case uses break instead of return, so control continues to the
                        // token check after the list is refreshed; the second switch has no case
                        // for this type, so nothing further runs for it.
                        case SocketRecordType.scheduleValidCardList:
                            GetScheduleValidCardList();
                            _logProvider?.Log("Schedule valid card list updated", LogLevel.Information);
                            break;
                    }

                    string cipherData;
                    try
                    {
                        cipherData = GetCipherData(rt.RemoteEndPoint);
                    }
                    catch
                    {
                        return; // remote socket is removed
                    }
                    // Exact string comparison; a missing or mismatched token drops the command
                    // without any reply.
                    if (sr.CipherData == cipherData)
                    {
                        switch (sr.SocketRecordType)
                        {
                            case SocketRecordType.RequestHardwareList:
                                SendHardwareList(rt.RemoteEndPoint, false);
                                break;
                            case SocketRecordType.RequestSetDateTime:
                                SetDateTime(rt.RemoteEndPoint, sr.Data);
                                break;
                            case SocketRecordType.RequestGetDateTime:
                                GetDateTime(rt.RemoteEndPoint, sr.Data);
                                break;
                            case SocketRecordType.RequestDisableHardware:
                                DisableHardware(rt.RemoteEndPoint, sr.Data);
                                break;
                            case SocketRecordType.RefreshHardwares:
                                RefreshHardwares(rt.RemoteEndPoint);
                                break;
                            case SocketRecordType.RequestActiveExportApplicationList:
                                SendActiveExportApplicationList(rt.RemoteEndPoint, false);
                                break;
                            case SocketRecordType.RequestServiceSetting:
                                SendServiceSettings(rt.RemoteEndPoint, false);
                                break;
                            case SocketRecordType.RequestEnableEventLog:
                                UpdateLogState(rt.RemoteEndPoint, sr.Data);
                                break;
                            case SocketRecordType.UpdateEtsTimeAttendanceExportManager:
                                RefreshDbExportManager();
                                break;
                            case SocketRecordType.RefreshWinKart:
                                RefreshWinKart();
                                break;
                            case SocketRecordType.RequestSetAutoAdjustDateTime:
                                SetAutoAdjustDateTimeState(rt.RemoteEndPoint, sr.Data);
                                break;
                            case SocketRecordType.CancelWinKartIISP:
                                CancelWinKartIISP(rt.RemoteEndPoint, sr.Data);
                                break;
                            case SocketRecordType.RequestUserHardwareList:
                                SendUserHardwareList(rt.RemoteEndPoint);
                                break;
                            case SocketRecordType.RefreshRangDateExportManager:
                                RefreshEtsTimeAtendanceManager();
                                break;
                            case SocketRecordType.ActivateAutoRecovery:
                                ActivateAutoRecovery(rt.RemoteEndPoint, sr.Data);
                                break;
                            case SocketRecordType.ResetSetupPassword:
                                ResetSetupPassword(rt.RemoteEndPoint, sr.Data);
                                break;
                            case SocketRecordType.SetDaylightSaving:
                                SetDaylightSaving(rt.RemoteEndPoint, sr.Data);
                                break;
                            case SocketRecordType.GetServiceLogPath:
                                GetServiceLogPath(rt.RemoteEndPoint, sr.Data);
                                break;
                            case SocketRecordType.GetCustomerItems:
                                GetCustomerItems(rt.RemoteEndPoint, sr.Data);
                                break;
                            case SocketRecordType.SetEClockDumpingRangeManual:
                                SetEClockDumpingRange(rt.RemoteEndPoint, sr.Data);
                                break;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logProvider?.Log($@"ProcessReceivedCommand()-> error : {ex.Message} - sc.SocketRecordType : {sr?.SocketRecordType.ToString() ?? "-"}");
            }
        }
        /// <summary>
        /// Replies with the hardware ids the sender may see. For ServiceClerk and SupportAdmin
        /// users every id is followed by ';', so ids 3 and 7 give "3;7;". Any other user type gets
        /// "NoLimit". When no user has this endpoint the reply still goes out, with empty Data.
        /// </summary>
        private void SendUserHardwareList(string remoteEndPoint)
        {
            string haredwareIds = string.Empty;
            foreach (var serviceUser in _serviceUsers)
            {
                if (serviceUser.RemoteEndPoint == remoteEndPoint)
                {
                    if (serviceUser.UserData.UserType == UserType.ServiceClerk || serviceUser.UserData.UserType == UserType.SupportAdmin)
                    {
                        // Aggregate is seeded with the current empty string, so every id, the last
                        // included, ends with a semicolon.
                        haredwareIds = serviceUser.UserData.UserActiveHardwares.Aggregate(haredwareIds, (current, t) => current + t + ";");
                    }
                    else haredwareIds = "NoLimit";
                    // Only the first user found at this endpoint decides the reply.
                    break;
                }
            }
            var rt = new SocketRecord
            {
                SocketRecordType = SocketRecordType.ResponseUserHardwareList,
                Data = haredwareIds
            };
            _listenerSocket.Send(remoteEndPoint, rt.ToString());
        }
        /// <summary>
        /// Marks the first WinKart hardware group whose HardwareGroupId matches the parsed record
        /// as Canceled. No reply is sent, and unparseable data or an unknown group id changes
        /// nothing.
        /// </summary>
        private void CancelWinKartIISP(string remoteEndPoint, string data)
        {
            WinKartIISPRecord wikr;
            if (WinKartIISPRecord.TryPars(data, out wikr))
            {
                foreach (var value in _hardwareGroupsWinkart.Values)
                {
                    if (value.HardwareGroupId != wikr.HardwareGroupId) continue;
                    value.Canceled = true;
                    break;
                }
            }
        }
        /// <summary>
        /// Authenticates an export application against the database. On success it creates a
        /// ServiceExportApplication bound to the sender's endpoint, registers it, replies OkStr and
        /// then broadcasts the new active-application list to all monitors. Otherwise it replies
        /// ErrorStr. When the login data does not parse, nothing is sent at all.
        /// </summary>
        private void CheckForExportApplicationLogin(string remoteEndPoint, string data)
        {
            UserLoginRecord ulr;
            if (UserLoginRecord.TryPars(data, out ulr))
            {
                {
                    using (var db = new EOSDB(_appConnectionString))
                    {
                        var sea = db.GetServiceExportApplication(ulr.UserName, ulr.UserPass, true);
                        // The loop clears sea when an application with the same ApplicationId is
                        // already registered, so the ErrorStr branch covers both bad credentials
                        // and a duplicate login.
                        foreach (var item in _serviceExportApplications)
                        {
                            if (sea != null && item.ApplicationId == sea.ApplicationId) // 'بر اي يک برنامه فقط يکبار ميتوانند لاگين شوند
                                sea = null;
                        }
                        {
                            var sr = new SocketRecord { SocketRecordType = SocketRecordType.ExportApplicationLogin };
                            if (sea != null)
                            {
                                // A null StartDateTime from the database becomes DateTime.MinValue
                                // on the new instance.
                                var s = new ServiceExportApplication(sea.ApplicationId, _appConnectionString)
                                {
                                    ApplicationName = sea.ApplicationName,
                                    DateType = sea.DateType,
                                    StartDateTimeIsActive = sea.StartDateTimeIsActive,
                                    StartDateTime = sea.StartDateTime ?? DateTime.MinValue,
                                    RemoteEndPoint = remoteEndPoint
                                };
                                // Initialize runs before the instance is added, so the list that
                                // ProcessGetRecord and Logout search only ever holds initialized
                                // applications.
                                s.Initialize();
                                _serviceExportApplications.Add(s);
                                sr.Data = OkStr;
                            }
                            else sr.Data = ErrorStr;
                            _listenerSocket.Send(remoteEndPoint, sr.ToString());
                            // The broadcast is sent after the login reply and only on success, so
                            // every monitor's list includes the new application.
                            if (sea != null) SendActiveExportApplicationList(string.Empty, true);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sends one packet of up to MaxRecordsOfEachPacket clock records to the export application
        /// at this endpoint. The first GetRecord failure inside a packet triggers one ReloadData
        /// and a retry; after that reload any further failure ends the packet. Each record is
        /// fixed-width fields followed by RecordSplitter. An endpoint with no registered
        /// application gets no reply.
        /// </summary>
        private void ProcessGetRecord(string remoteEndPoint)
        {
            foreach (var item in _serviceExportApplications)
            {
                if (item.RemoteEndPoint == remoteEndPoint)
                {
                    ClockRecordData crd;
                    var sr = new SocketRecord { SocketRecordType = SocketRecordType.ResponseGetRecord };
                    var isFirst = true;
                    var sb = new StringBuilder();
                    var count = 0;
                    for (int i = 0; i < MaxRecordsOfEachPacket; i++)
                    {
                        if (!item.GetRecord(out crd))
                        {
                            // isFirst stays true until a reload has produced a record, so the
                            // reload happens at the first failure whether or not earlier records
                            // were already taken.
                            if (isFirst)
                            {
                                item.ReloadData();
                                if (!item.GetRecord(out crd))
                                {
                                    break;
                                }
                                else
                                    isFirst = false;
                            }
                            else
                            {
                                break;
                            }
                        }
                        sb.Append(crd.Id.ToString().PadLeft(MaxRecordsOfEachPacket, '0'));
                        // Address is zero-padded to 4 digits and code to 6, so address 12 becomes
                        // "0012" and code 345 becomes "000345"; these widths fix each field's
                        // offset for the receiver.
                        sb.Append(crd.HardwareAddress.ToString().PadLeft(4, '0'));
                        sb.Append(crd.HardwareCode.ToString().PadLeft(6, '0'));
                        // Gregorian applications get a 12-character yyyyMMddHHmm stamp. The others
                        // get the Persian date as YYYYMMDD followed by HHmm, also 12 characters,
                        // so the record layout keeps the same width.
                        if (item.DateType == DateType.Miladi)
                            sb.Append(crd.DateTime.ToString("yyyyMMddHHmm"));
                        else
                        {
                            sb.Append(crd.DateTime.ToPersianDateString(PersianDateFormat.YYYYMMDD));
                            sb.Append(crd.DateTime.ToString("HHmm"));
                        }
                        sb.Append(crd.RawData);
                        sb.Append(RecordSplitter);
                        count += 1;
                    }
                    // A packet with no records changes the type to NoRecord, which tells the
                    // client the source is exhausted for now; Data is then empty.
                    if (count == 0) sr.SocketRecordType = SocketRecordType.NoRecord;
                    sr.Data = sb.ToString();
                    _listenerSocket.Send(remoteEndPoint, sr.ToString());
                    sb.Clear();
                    sb = null;
                    // Only the first application registered at this endpoint is served.
                    break;
                }
            }
        }
        /// <summary>
        /// Data starts with a flag character; '1' means a 12-digit stamp follows, laid out as year
        /// (4 digits) then month, day, hour and minute (2 digits each), read at offsets 1, 5, 7, 9
        /// and 11. Any other flag keeps DateTime.Now and passes false, so the flag, not the value,
        /// tells the application whether a bound is set. Empty data throws, and the caller logs it.
        /// </summary>
        private void ProcessSetStartEndDateTime(string remoteEndPoint, string data, bool isStartTime)
        {
            var hasDateTime = data[0] == '1';
            var dateTime = DateTime.Now;
            if (hasDateTime)
            {
                var year = int.Parse(data.Substring(1, 4));
                var month = int.Parse(data.Substring(5, 2));
                var day = int.Parse(data.Substring(7, 2));
                var hour = int.Parse(data.Substring(9, 2));
                var minute = int.Parse(data.Substring(11, 2));
                dateTime = new DateTime(year, month, day, hour, minute, 0);
            }
            // There is no break, so every export application registered at this endpoint receives
            // the new bound.
            foreach (var item in _serviceExportApplications)
            {
                if (item.RemoteEndPoint != remoteEndPoint) continue;
                if (isStartTime)
                    item.SetStartDateTime(hasDateTime, dateTime);
                else
                    item.SetEndDateTime(hasDateTime, dateTime);
            }
        }
        /// <summary>
        /// Replies to the sender with GetStartupPath() under the same record type the request used.
        /// </summary>
        private void GetServiceLogPath(string remoteEndPoint, string data)
        {
            var sr = new SocketRecord()
            {
                SocketRecordType = SocketRecordType.GetServiceLogPath,
                Data = GetStartupPath()
            };
            _listenerSocket.Send(remoteEndPoint, sr.ToString());
        }
        /// <summary>
        /// Replies to the sender with GetALLCustomerItems() under the same record type the request
        /// used.
        /// </summary>
        private void GetCustomerItems(string remoteEndPoint, string data)
        {
            var sr = new SocketRecord()
            {
                SocketRecordType = SocketRecordType.GetCustomerItems,
                Data = GetALLCustomerItems()
            };
            _listenerSocket.Send(remoteEndPoint, sr.ToString());
        }
        /// <summary>
        /// Logs in a monitor user. Before any credential check, it refuses with ErrorStr when the
        /// number of logged-in users has reached the licensed clerk count; for example, with
        /// NumberOfClerk 3 and three users present, a fourth login fails. On valid credentials it
        /// registers a ServiceUser keyed by the sender's endpoint. Login data that does not parse
        /// gets no reply.
        /// </summary>
        private void CheckForLogin(string remoteEndPoint, string data)
        {
            if (_applicationLock.NumberOfClerk <= _serviceUsers.Count)
            {
                var sr = new SocketRecord() { SocketRecordType = SocketRecordType.Login, Data = ErrorStr };
                _listenerSocket.Send(remoteEndPoint, sr.ToString());
                return;
            }
            UserLoginRecord ulr;
            if (UserLoginRecord.TryPars(data, out ulr))
            {
                using (var db = new EOSDB(_appConnectionString))
                {
                    var su = db.GetServiceUser(ulr.UserName, ulr.UserPass);

                    var sr = new SocketRecord { SocketRecordType = SocketRecordType.Login };
                    if (su != null)
                    {
                        var serviceUser = new ServiceUser
                        {
                            UserData = new UserData
                            {
                                UserId = su.UserId,
                                UserType = su.UserType,
                                UserName = su.UserName,
                                UserPass = su.UserPass,
                                UserServicePerms = su.UserServicePerms,
                                IsActive = su.IsActive
                            },
                            RemoteEndPoint = remoteEndPoint
                        };
                        // Only these two user types get a hardware list, which matches
                        // SendUserHardwareList reporting every other type as "NoLimit".
                        if (serviceUser.UserData.UserType == UserType.ServiceClerk ||
                            serviceUser.UserData.UserType == UserType.SupportAdmin)
                        {
                            foreach (var value in su.UserHardwares)
                            {
                                serviceUser.UserData.UserActiveHardwares.Add(value.HardwareId);
                            }
                        }
                        // Adding the user here makes GetCipherData, UserHasPerms and the endpoint
                        // checks in ProcessReceivedCommand recognise this endpoint from now on.
                        _serviceUsers.Add(serviceUser);
                        sr.Data = OkStr;
                    }
                    else
                        sr.Data = ErrorStr;
                    _listenerSocket.Send(remoteEndPoint, sr.ToString());
                }
            }
        }
        /// <summary>
        /// Ends the session at this endpoint. The first matching service user is removed. Only when
        /// no service user matched does it remove the first matching export application: it is
        /// disposed, removed, and the updated list is broadcast to all monitors.
        /// </summary>
        private void Logout(string remoteEndPoint)
        {
            bool isServiceUser = false;
            for (int i = 0; i < _serviceUsers.Count; i++)
            {
                if (_serviceUsers[i].RemoteEndPoint == remoteEndPoint)
                {
                    _serviceUsers.RemoveAt(i);
                    isServiceUser = true;
                    break;
                }
            }
            if (!isServiceUser)
            {
                for (int i = 0; i < _serviceExportApplications.Count; i++)
                {
                    if (_serviceExportApplications[i].RemoteEndPoint == remoteEndPoint)
                    {
                        _serviceExportApplications[i].Dispose();
                        _serviceExportApplications.RemoveAt(i);
                        SendActiveExportApplicationList(string.Empty, true);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the permission check of the first user at this endpoint; with no such user
        /// FirstOrDefault over booleans yields false, so unknown senders have no permissions.
        /// </summary>
        private bool UserHasPerms(string remoteEndPoint, int perm)
        {
            var su = (from t in _serviceUsers
                      where t.RemoteEndPoint == remoteEndPoint
                      select t.UserData.HasServicePermission(perm)).FirstOrDefault();

            return (su);
        }
        /// <summary>
        /// Builds a HardwareDataRecord from every HardwareThread and terminates each with
        /// "&lt;EHDR&gt;". The result goes to one endpoint, or to every monitor when
        /// allServiceMonitors is true. A failure while building or sending is logged, and in every
        /// case each WinKart group's SendState is then set to true.
        /// </summary>
        private void SendHardwareList(string remoteEndPoint, bool allServiceMonitors)
        {
            var sb = new StringBuilder();
            try
            {
                foreach (var hdr in HardwareThreads.Select(hardwareThread => new HardwareDataRecord
                {
                    HardwareGroupId = hardwareThread.HardwareGroupId,
                    HardwareGroupName = hardwareThread.HardwareGroupName,
                    HardwareId = hardwareThread.HardwareId,
                    HardwareState =
                         hardwareThread.LastHardwareState == HardwareStateType.Disconnected
                             ? BRIRARIA.Utils.Service.HardwareState.Offline
                             : BRIRARIA.Utils.Service.HardwareState.Online, //' اين مشکل داشت در ارسال

                    HardwareType = hardwareThread.HardwareType,
                    HardwareName = hardwareThread.HardwareName,
                    HardwareCode = hardwareThread.HardwareCode,
                    Model = hardwareThread.HardwareModel ?? string.Empty,
                    FirmwareVersion = hardwareThread.HardwareFirmwareVersion ?? string.Empty,

                    DateTime = hardwareThread.DateTime.FormatDateTimeByCulture(),
                    LastError = hardwareThread.LastError,
                    Status = string.Empty,
                    HardwareIP = GetIP(hardwareThread),
                    LastDumpedRecord = hardwareThread.LastStFaceZDumpedRecordItem,
                    IsVirtual = hardwareThread.IsVirtual,
                    NotUseRangeDumping = hardwareThread.NotUseRangeDumping,
                    HardwareSerialNumber = hardwareThread.HardwareSerial
                }))
                {
                    sb.Append($@"{hdr}{"<EHDR>"}");
                }
                var rt = new SocketRecord
                {
                    SocketRecordType = SocketRecordType.ResponseHardwareList,
                    Data = sb.ToString()
                };
                // For a broadcast, remoteEndPoint is not used.
                if (allServiceMonitors)
                    SendAllMonitors(rt.ToString());
                else _listenerSocket?.Send(remoteEndPoint, rt.ToString());
            }
            catch (Exception ex)
            {
                _logProvider?.Log(@"SendHardwareList -> error : " + ex.Message);
            }

            // This runs after the try/catch, so the WinKart groups are flagged even when building
            // or sending the list failed.
            foreach (var value in _hardwareGroupsWinkart.Values)
            {
                value.SendState = true;
            }

            try
            {
                sb.Length = 0;
                sb.Clear();
                sb = null;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns the trimmed IP of a TCP/IP connection. The cast or member access throws for
        /// other connection kinds or missing objects, and the empty catch turns that into an empty
        /// string.
        /// </summary>
        private string GetIP(HardwareThread hardwareThread)
        {
            var ip = string.Empty;
            try
            {
                ip = ((BrirariaClocks.TCPIPConnection)hardwareThread.Hardware.Connection).IP.Trim();
            }
            catch
            {
            }
            return ip;
        }
        /// <summary>
        /// Returns LastError only when the thread exists and the text is non-empty and under 100
        /// characters; in every other case it returns an empty string.
        /// </summary>
        private string GetLastError(HardwareThread hardwareThread)
        {
            if (hardwareThread != null && !string.IsNullOrEmpty(hardwareThread.LastError) &&
                hardwareThread.LastError.Length < 100)
                return hardwareThread.LastError;
            return string.Empty;
        }
        /// <summary>
        /// Sends the names of all registered export applications, each followed by "\x01", so
        /// applications A and B give "A\x01B\x01" and an empty list sends empty Data. Login and
        /// Logout call it in broadcast mode so every monitor stays in step.
        /// </summary>
        private void SendActiveExportApplicationList(string remoteEndPoint, bool allServiceMonitors)
        {
            var sb = new StringBuilder();
            foreach (var item in _serviceExportApplications)
                sb.Append($@"{item.ApplicationName}{"\x01"}");
            var sr = new SocketRecord()
            {
                SocketRecordType = SocketRecordType.ResponseActiveExportApplicationList,
                Data = sb.ToString()
            };
            if (allServiceMonitors)
                SendAllMonitors(sr.ToString());
            else _listenerSocket?.Send(remoteEndPoint, sr.ToString());
            sb?.Clear();
            sb = null;
        }

        /// <summary>
        /// Sends the settings every client must share: the auto-adjust state, whether logging is
        /// on, and whether the licence has monitoring.
        /// </summary>
        private void SendServiceSettings(string remoteEndPoint, bool allServiceMonitors)
        {
            var sr = new SocketRecord() { SocketRecordType = SocketRecordType.ResponseServiceSetting };
            //اطلاعاتي که همه ي کلاينتها بايد داشته باشند
            var ssr = new ServiceSettingsRecord
            {
                AutomaticAdjustDateTime = AutomaticAdjustDateTimeState,
                EnableLog = EnableLog,
                HasMonitoring = _applicationLock.HasMonitoring
            };
            sr.Data = ssr.ToString();
            if (allServiceMonitors)
                SendAllMonitors(sr.ToString());
            else _listenerSocket?.Send(remoteEndPoint, sr.ToString());
        }
        /// <summary>
        /// bool.Parse accepts "True" or "False" in any letter case; other text throws, and the
        /// caller logs it. The new state is then broadcast so every monitor shows the change, not
        /// only the sender.
        /// </summary>
        private void UpdateLogState(string remoteEndPoint, string data)
        {
            EnableLog = bool.Parse(data);
            SendServiceSettings(string.Empty, true);
        }
        /// <summary>
        /// Casts the parsed integer straight to the enum. Unlike UpdateLogState it does not
        /// broadcast the new settings, and non-numeric data throws to the caller.
        /// </summary>
        private void SetAutoAdjustDateTimeState(string remoteEndPoint, string data)
        {
            AutomaticAdjustDateTimeState = (AutomaticAdjustDateTime)(int.Parse(data));
        }
        /// <summary>
        /// A value of 1 selects ModifyAndSetDateTime; any other value, 0 or otherwise, selects
        /// Disable.
        /// </summary>
        private void SetAutoAdjustDateTimeStateManual(int data)
        {
            AutomaticAdjustDateTimeState = data == 1
                ? AutomaticAdjustDateTime.ModifyAndSetDateTime
                : AutomaticAdjustDateTime.Disable;
        }
        /// <summary>
        /// Queues a Highest-priority ActivateAutoRecovery job carrying the parsed record onto the
        /// first HardwareThread with the same HardwareId. Unparseable data or an unknown id queues
        /// nothing and sends no reply.
        /// </summary>
        private void ActivateAutoRecovery(string remoteEndPoint, string data)
        {
            HardwareDataRecord hdr;
            if (HardwareDataRecord.TryPars(data, out hdr))
            {
                var hj = new HardwareJob(ThreadPriority.Highest, HardwareJobKind.ActivateAutoRecovery, hdr, DateTime.Now, 1);
                foreach (var item in HardwareThreads)
                {
                    if (hdr.HardwareId != item.HardwareId) continue;
                    item.AddJob(hj);
                    break;
                }
            }
        }
        /// <summary>
        /// Manual form of ActivateAutoRecovery that takes the hardware id directly. The value is
        /// split on '&lt;' and '&gt;', with empty pieces dropped, and exactly three pieces are
        /// required. They map in order to setup password, hardware name and group name, so
        /// "S&lt;N&gt;&lt;G&gt;" yields password S, name N and group G.
        /// </summary>
        private void ActivateAutoRecoveryManual(int hardwareId, object value)
        {
            //' شماره سريال دستگاه<سربرگ گروه><سربرگ نام دستگاه>
            // 'برا اي سريالهاي فروشگاهي ، شماره سريال دستگاه را با خط تير از هم جدا مي کنيم
            var arg = value?.ToString()
                .Split(new[] { "<", ">" }, StringSplitOptions.RemoveEmptyEntries);

            if (arg != null && arg.Length != 3) return;
            var hdr = new HardwareDataRecord()
            {
                HardwareId = hardwareId,
                HardwareSetupPassword = arg[0],
                HardwareName = arg[1],
                HardwareGroupName = arg[2]
            };

            var hj = new HardwareJob(ThreadPriority.Highest, HardwareJobKind.ActivateAutoRecovery, hdr, DateTime.Now, 1);
            foreach (var item in HardwareThreads)
            {
                if (hdr.HardwareId != item.HardwareId) continue;
                item.AddJob(hj);
                break;
            }
        }
        /// <summary>
        /// Same pattern as ActivateAutoRecovery with the ResetSetupPassword job kind: parse the
        /// record, then queue the job onto the first thread whose id matches.
        /// </summary>
        private void ResetSetupPassword(string remoteEndPoint, string data)
        {
            HardwareDataRecord hdr;
            if (HardwareDataRecord.TryPars(data, out hdr))
            {
                var hj = new HardwareJob(ThreadPriority.Highest, HardwareJobKind.ResetSetupPassword, hdr, DateTime.Now, 1);
                foreach (var item in HardwareThreads)
                {
                    if (hdr.HardwareId != item.HardwareId) continue;
                    item.AddJob(hj);
                    break;
                }
            }
        }
        /// <summary>
        /// Accepts two or three '&lt;'/'&gt;' separated pieces. With three, the pieces are setup
        /// password, name and group. With two, they are name and group and the password is empty,
        /// so "N&lt;G&gt;" gives name N, group G and password "". Any other count returns without
        /// queuing.
        /// </summary>
        private void ResetSetupPasswordManual(int hardwareId, object value)
        {
            //' شماره سريال دستگاه<سربرگ گروه><سربرگ نام دستگاه>
            // 'برا اي سريالهاي فروشگاهي ، شماره سريال دستگاه را با خط تير از هم جدا مي کنيم
            var arg = value?.ToString().Split(new[] { "<", ">" }, StringSplitOptions.RemoveEmptyEntries);

            if (arg != null && (arg.Length > 3 || arg.Length < 2)) return;
            var hardwareName = arg.Length == 3 ? arg[1] : arg[0];
            var hardwareGroupName = arg.Length == 3 ? arg[2] : arg[1];
            var hardwareSetupPassword = arg.Length == 3 ? arg[0] : string.Empty;
            var hdr = new HardwareDataRecord()
            {
                HardwareId = hardwareId,
                HardwareSetupPassword = hardwareSetupPassword,
                HardwareName = hardwareName,
                HardwareGroupName = hardwareGroupName
            };

            var hj = new HardwareJob(ThreadPriority.Highest, HardwareJobKind.ResetSetupPassword, hdr, DateTime.Now, 1);
            foreach (var item in HardwareThreads)
            {
                if (hdr.HardwareId != item.HardwareId) continue;
                item.AddJob(hj);
                break;
            }
        }
        /// <summary>
        /// Same pattern as ActivateAutoRecovery, queuing a SetDaylightSaving job on the first
        /// thread whose HardwareId matches.
        /// </summary>
        private void SetDaylightSaving(string remoteEndPoint, string data)
        {
            HardwareDataRecord hdr;
            if (HardwareDataRecord.TryPars(data, out hdr))
            {
                var hj = new HardwareJob(ThreadPriority.Highest, HardwareJobKind.SetDaylightSaving, hdr, DateTime.Now, 1);
                foreach (var item in HardwareThreads)
                {
                    if (hdr.HardwareId != item.HardwareId) continue;
                    item.AddJob(hj);
                    break;
                }
            }
        }
        /// <summary>
        /// Requires exactly three pieces, mapped the same way as in ActivateAutoRecoveryManual, and
        /// queues a SetDaylightSaving job for the given hardware id.
        /// </summary>
        private void SetDaylightSavingManual(int hardwareId, object value)
        {
            //' شماره سريال دستگاه<سربرگ گروه><سربرگ نام دستگاه>
            // 'برا اي سريالهاي فروشگاهي ، شماره سريال دستگاه را با خط تير از هم جدا مي کنيم
            var arg = value?.ToString().Split(new[] { "<", ">" }, StringSplitOptions.RemoveEmptyEntries);

            if (arg != null && arg.Length != 3) return;
            var hdr = new HardwareDataRecord()
            {
                HardwareId = hardwareId,
                HardwareSetupPassword = arg[0],
                HardwareName = arg[1],
                HardwareGroupName = arg[2]
            };

            var hj = new HardwareJob(ThreadPriority.Highest, HardwareJobKind.SetDaylightSaving, hdr, DateTime.Now, 1);
            foreach (var item in HardwareThreads)
            {
                if (hdr.HardwareId != item.HardwareId) continue;
                item.AddJob(hj);
                break;
            }
        }
        /// <summary>
        /// Requires four '&lt;'/'&gt;' separated pieces. The first three are joined with '-' into
        /// HardwareSetupPassword and the fourth, trimmed, becomes the serial number, so
        /// "a&lt;b&gt;&lt;c&gt;&lt;d &gt;" gives "a-b-c" and "d". It queues a SetDumpingAgain job,
        /// and the log lines trace parsing and dispatch.
        /// </summary>
        private void SetEClockDumpingRangeManual(int hardwareId, object value)
        {
            _logProvider?.Log("** SetEClockDumpingRange() started", LogLevel.Information);


            var arg = value?.ToString().Split(new[] { "<", ">" }, StringSplitOptions.RemoveEmptyEntries);

            if (arg != null && arg.Length != 4) return;
            var hdr = new HardwareDataRecord()
            {
                HardwareId = hardwareId,
                HardwareSetupPassword = arg[0] + "-" + arg[1] + "-" + arg[2],
                HardwareSerialNumber = arg[3].Trim()
            };
            _logProvider?.Log($"** SetEClockDumpingRange() parsed -> HardwareId:{hdr.HardwareId} - HardwareThreads is null : {HardwareThreads == null} - HardwareThreads count : {HardwareThreads?.Count ?? 0}", LogLevel.Information);
            var hj = new HardwareJob(ThreadPriority.Highest, HardwareJobKind.SetDumpingAgain, hdr, DateTime.Now, 1);
            foreach (var item in HardwareThreads)
            {
                if (hdr.HardwareId != item.HardwareId) continue;
                item.AddJob(hj);
                _logProvider?.Log($"** SetEClockDumpingRange sent (HardwareId:{hdr?.HardwareId ?? 0})\r\n", LogLevel.Information);
                break;
            }
            _logProvider?.Log("** SetEClockDumpingRange() ended", LogLevel.Information);
        }
        /// <summary>
        /// Requires two pieces, joined with '-' into HardwareSetupPassword, so "a&lt;b&gt;" gives
        /// "a-b", with an empty serial number. It then queues a SendCardForClientele job on the
        /// first thread whose HardwareId matches.
        /// </summary>
        private void SendCardForClientele(int hardwareId, object value)
        {
            _logProvider?.Log("** SendCardForClientele() started", LogLevel.Information);


            var arg = value?.ToString().Split(new[] { "<", ">" }, StringSplitOptions.RemoveEmptyEntries);

            if (arg != null && arg.Length != 2) return;
            var hdr = new HardwareDataRecord()
            {
                HardwareId = hardwareId,
                HardwareSetupPassword = arg[0] + "-" + arg[1],
                HardwareSerialNumber = string.Empty
            };
            _logProvider?.Log($"** SendCardForClientele() parsed -> HardwareId:{hdr.HardwareId} - HardwareThreads is null : {HardwareThreads == null} - HardwareThreads count : {HardwareThreads?.Count ?? 0}", LogLevel.Information);
            var hj = new HardwareJob(ThreadPriority.Highest, HardwareJobKind.SendCardForClientele, hdr, DateTime.Now, 1);
            foreach (var item in HardwareThreads)
            {
                if (hdr.HardwareId != item.HardwareId) continue;
                item.AddJob(hj);
                _logProvider?.Log($"** SendCardForClientele sent (HardwareId:{hdr?.HardwareId ?? 0})\r\n", LogLevel.Information);
                break;
            }
            _logProvider?.Log("** SendCardForClientele() ended", LogLevel.Information);
        }
        /// <summary>
        /// Socket-driven counterpart of SetEClockDumpingRangeManual. It parses a full
        /// HardwareDataRecord instead of a delimited string and queues SetDumpingAgain; the "ended"
        /// log line is written only when parsing succeeded.
        /// </summary>
        private void SetEClockDumpingRange(string remoteEndPoint, string data)
        {
            _logProvider?.Log("** SetEClockDumpingRange() started", LogLevel.Information);

            HardwareDataRecord hdr;
            if (HardwareDataRecord.TryPars(data, out hdr))
            {
                _logProvider?.Log($"** SetEClockDumpingRange() parsed -> hdr.HardwareId:{hdr.HardwareId} - HardwareThreads is null : {HardwareThreads == null} - HardwareThreads count : {HardwareThreads?.Count ?? 0}", LogLevel.Information);
                var hj = new HardwareJob(ThreadPriority.Highest, HardwareJobKind.SetDumpingAgain, hdr, DateTime.Now, 1);
                foreach (var item in HardwareThreads)
                {
                    if (hdr.HardwareId != item.HardwareId) continue;
                    item.AddJob(hj);
                    _logProvider?.Log($"** SetEClockDumpingRange sent (HardwareId:{hdr?.HardwareId ?? 0})\r\n", LogLevel.Information);
                    break;
                }
                _logProvider?.Log("** SetEClockDumpingRange() ended", LogLevel.Information);
            }
        }
        /// <summary>
        /// Queues a SetDateTime job whose payload is only the record's DateTime value. A HardwareId
        /// of 0 adds the same job instance to every thread. Any other id adds it to the first
        /// thread with that id only.
        /// </summary>
        private void SetDateTime(string remoteEndPoint, string data)
        {
            HardwareDataRecord hdr;
            if (HardwareDataRecord.TryPars(data, out hdr))
            {
                var hj = new HardwareJob(ThreadPriority.Highest, HardwareJobKind.SetDateTime, hdr.DateTime, DateTime.Now, 1);
                var isAll = hdr.HardwareId == 0;
                foreach (var item in HardwareThreads)
                {
                    if (isAll) item.AddJob(hj);
                    else if (hdr.HardwareId == item.HardwareId)
                    {
                        item.AddJob(hj);
                        break;
                    }
                }
            }
        }
        #endregion
    }
}
