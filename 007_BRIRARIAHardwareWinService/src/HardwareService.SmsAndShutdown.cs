/*
 * Keeps the database and connected clients in step with the service's devices, and shuts the
 * service down. Queued action items are dispatched by type to per-device handlers. SMS lists are
 * priced and billed through a license web service, each message is sent, and its outcome is
 * written back to the SendSmsHistory table. Socket and device events are not handled inline; they
 * become prioritized jobs on the shared _jobs queue, and broadcasts reach every user in
 * _serviceUsers through _listenerSocket. StopService clears the loop flags first and then releases
 * devices, listeners, the job queue and worker threads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Hardware.WinService.Facilities.Log;
using BRIRARIA.Utils;
using BRIRARIA.Utils.Service;

namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareService
    {
        /// <summary>
        /// Sets a device's Status and PersistUpdate time in the Hardware table. The lock serializes
        /// callers, so the commands of two updates never interleave. Any error is logged and
        /// swallowed, so callers get no signal of failure.
        /// </summary>
        private void RegisterIntoDB(SqlConnection connection, BRIRARIA.DataAccessLayer.Hardware.Hardware hardware)
        {
            lock (_registerIntoDBLock)
            {
                try
                {
                    using (var cmd = connection.CreateCommand())
                    {
                        cmd.CommandTimeout = 300;
                        cmd.CommandText = @"SELECT HardwareId FROM Hardware WHERE HardwareId = @HardwareId";
                        cmd.Parameters.AddWithValue("@HardwareId", hardware.HardwareId);
                        // If ExecuteReader returns null, the method returns before the UPDATE and
                        // the status is not written. When the row exists, HardwareId is read back
                        // into the object. When it does not, the value stays as passed and the
                        // later UPDATE matches no rows.
                        using (var sqlDataReader = ExecuteReader(cmd))
                        {
                            if (sqlDataReader == null) return;
                            if (sqlDataReader.Read())
                            {
                                hardware.HardwareId = sqlDataReader.GetInt32(sqlDataReader.GetOrdinal("HardwareId"));
                            }
                            sqlDataReader?.Close();
                        }
                    }

                    // The timestamp is this machine's local time at the moment of the call, and
                    // the write goes through the retrying helper below.
                    using (var cmd = connection.CreateCommand())
                    {
                            cmd.CommandTimeout = 300;
                            cmd.CommandText = @"UPDATE Hardware
                                                          SET 
                                                            Status = @Status,
                                                            PersistUpdate = @PersistUpdate
                                                          WHERE HardwareId = @HardwareId";

                            cmd.Parameters.AddWithValue("@Status", hardware.Status);
                            cmd.Parameters.AddWithValue("@PersistUpdate", DateTime.Now);
                            cmd.Parameters.AddWithValue("@HardwareId", hardware.HardwareId);

                        ExecuteNonQueryCommand(cmd);
                        cmd?.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    _logProvider?.Log("RegisterIntoDB - Error message: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs a non-query up to repeatCount times, sleeping 500 ms after each failure, and
        /// returns the row count from the first attempt that succeeds. If every attempt throws, the
        /// exceptions are dropped and 0 is returned, the same value as for a null command or an
        /// update that matched no rows. Example: with the default of 5, two failures and then a
        /// success cost about one second of waiting and return that success's count; five failures
        /// take about 2.5 seconds and return 0. A repeatCount of 0 or less runs nothing.
        /// </summary>
        private int ExecuteNonQueryCommand(SqlCommand command, int repeatCount = 5)
        {
            if (command == null) return 0;

            var result = 0;
            var idx = 0;

            while (idx < repeatCount)
            {
                try
                {
                    result = command.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    Thread.Sleep(500);
                    idx++;
                    continue;
                }

                break;
            }

            return result;
        }

        /// <summary>
        /// Dispatches each action item to its handler by HardwareInfoTypeAction, in list order, on
        /// a connection it opens from _appConnectionString for the length of the batch. It returns
        /// true once the whole list is done. The first exception from any item ends the loop, is
        /// logged and gives false, so later items are not run; a null Value in a SendValidCards
        /// item or a Value that Convert.ToDateTime rejects are two such cases. This version has no
        /// case for SendCardForClientele, so that action falls to the default and is only logged.
        /// </summary>
        public bool SetDatabaseHardwareChangeActionListMain(List<HardwareInfoTypeActionItems> hardwareInfoTypeActionItems)
        {
            try
            {
                using (var connection = new SqlConnection(_appConnectionString))
                {
                    connection.Open();

                    foreach (var item in hardwareInfoTypeActionItems)
                    {
                        switch (item.HardwareInfoTypeAction)
                        {
                            case HardwareInfoTypeAction.GetDateTime:
                                GetDateTimeManual(item.HardwareId);
                                break;
                            case HardwareInfoTypeAction.SetDateTime:
                                SetDateTimeManual(item.HardwareId, Convert.ToDateTime(item.Value));
                                break;
                            case HardwareInfoTypeAction.SetAutoRecorvery:
                                ActivateAutoRecoveryManual(item.HardwareId, item.Value);
                                break;
                            case HardwareInfoTypeAction.RangeDumpingAgain:
                                SetEClockDumpingRangeManual(item.HardwareId, item.Value);
                                break;
                            case HardwareInfoTypeAction.DisableHardware:
                                DisableHardwareManual(item.HardwareId);
                                break;
                            case HardwareInfoTypeAction.DayLightSavingStatus:
                                SetDaylightSavingManual(item.HardwareId, item.Value);
                                break;
                            case HardwareInfoTypeAction.ChangeHardwarePassword:
                                ResetSetupPasswordManual(item.HardwareId, item.Value);
                                break;
                            case HardwareInfoTypeAction.SetAutoAdjustDateTime:
                                // A null Value becomes 0 before conversion, and the item's
                                // HardwareId is not passed on for this action.
                                SetAutoAdjustDateTimeStateManual(Convert.ToInt32(item.Value ?? 0));
                                break;
                            case HardwareInfoTypeAction.SendValidCards:
                                StartSendingValidCards(item.Value.ToString());
                                break;
                            default:
                                _logProvider?.Log($"Unknown HardwareInfoTypeAction: {item.HardwareInfoTypeAction}");
                                break;
                        }
                    }

                    connection?.Close();
                    return true;

                }

            }
            catch (Exception ex)
            {
                _logProvider?.Log("UpdateDatabaseHardwareInfo - Error message : " + ex.Message +
                                  Environment.NewLine + " Inner error message : " + ex.InnerException?.Message);
                
                return false;
            }
        }

        /// <summary>
        /// Does the same dispatch as SetDatabaseHardwareChangeActionListMain, but on a caller-owned
        /// connection that is opened only if closed and is left open afterwards. It also adds a
        /// SendCardForClientele case. An error stops the batch and returns false in the same way.
        /// </summary>
        public bool SetDatabaseHardwareChangeActionList(List<HardwareInfoTypeActionItems> hardwareInfoTypeActionItems, SqlConnection connection)
        {
            try
            {
                    if (connection.State == ConnectionState.Closed) 
                        connection.Open();
                
                    foreach (var item in hardwareInfoTypeActionItems)
                    {
                        switch (item.HardwareInfoTypeAction)
                        {
                            case HardwareInfoTypeAction.GetDateTime:
                                GetDateTimeManual(item.HardwareId);
                                break;
                            case HardwareInfoTypeAction.SetDateTime:
                                SetDateTimeManual(item.HardwareId, Convert.ToDateTime(item.Value));
                                break;
                            case HardwareInfoTypeAction.SetAutoRecorvery:
                                ActivateAutoRecoveryManual(item.HardwareId, item.Value);
                                break;
                            case HardwareInfoTypeAction.RangeDumpingAgain:
                                SetEClockDumpingRangeManual(item.HardwareId, item.Value);
                                break;
                            case HardwareInfoTypeAction.DisableHardware:
                                DisableHardwareManual(item.HardwareId);
                                break;
                            case HardwareInfoTypeAction.DayLightSavingStatus:
                                SetDaylightSavingManual(item.HardwareId, item.Value);
                                break;
                            case HardwareInfoTypeAction.ChangeHardwarePassword:
                                ResetSetupPasswordManual(item.HardwareId, item.Value);
                                break;
                            case HardwareInfoTypeAction.SetAutoAdjustDateTime:
                                SetAutoAdjustDateTimeStateManual(Convert.ToInt32(item.Value ?? 0));
                                break;
                            case HardwareInfoTypeAction.SendValidCards:
                                StartSendingValidCards(item.Value.ToString());
                                break;
                            case HardwareInfoTypeAction.SendCardForClientele:
                                SendCardForClientele(item.HardwareId, item.Value);
                                break;
                            default:
                                _logProvider?.Log($"Unknown HardwareInfoTypeAction: {item.HardwareInfoTypeAction}");
                                break;
                        }
                    }

                return true;
            }
            catch (Exception ex)
            {
                _logProvider?.Log("UpdateDatabaseHardwareInfo - Error message : " + ex.Message +
                                  Environment.NewLine + " Inner error message : " + ex.InnerException?.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends queued SMS items through the license web service, bills each successful send, and
        /// records each item's outcome in SendSmsHistory on the given connection. Without web
        /// access nothing is sent, but true is still returned. It returns false when neither paid
        /// credit nor the free-send rules allow the batch, or when an exception escapes. An
        /// exception part-way through leaves the earlier items already sent and recorded.
        /// </summary>
        public bool SetSendingSmsPersonList(List<SmsInfoType> smsInfoTypeList, SqlConnection connection)
        {
            try
            {
                    if (connection.State == ConnectionState.Closed)
                        connection.Open();

                    if (Common.HasConnectionToWeb())
                    {
                        using (var lService = new Utils.LicenseService.LicenseService())
                        {
                            lService.Url = "http://activation.example/BrirariaLicenceService/LicenseService.asmx";

                            // These starting values are always replaced, since all three are out
                            // arguments that the service call must assign.
                            var rateForParsMobile = 120;
                            var expireDate = DateTime.MinValue;
                            var freeSmsCountBySectionType = -1;

                            var customerCreditRemain = lService.GetCustomerCreditRemainByCustomerCodeAndRateAndFreeSmsInfo(_applicationLock.CustomerCode_SMSSystem, out rateForParsMobile, out expireDate, out freeSmsCountBySectionType);
                            // The formatted credit is kept on _applicationLock, so a later
                            // GetALLCustomerItems call reports the fresh value when SMS permission
                            // is set.
                            _applicationLock.SMSCredit = CommonStatic.ToPersianNumber(customerCreditRemain.ToString("##,#0"));
                            SetALLCustomerItemsToDb();
                            // The first item's text stands in for the whole batch when sizing
                            // messages. An empty list gives a null item and the Mode lookup
                            // throws, so the method logs the error and returns false.
                            var smsTitleFinal = CalcSmsTitleFinal(smsInfoTypeList.FirstOrDefault());
                            // The number of message parts is the text length divided by 64,
                            // rounded up: 64 characters give 1, 130 give 2 + 1 = 3, and an empty
                            // text gives 0.
                            var messageCount = smsTitleFinal.Length/64 + (smsTitleFinal.Length%64 == 0 ? 0 : 1);

                            // Paid sending needs credit for every list entry at the per-part rate,
                            // so 10 entries of 3 parts at a rate of 120 need 3600. Each entry
                            // counts once here, even though up to three mobiles per entry may each
                            // be sent to and charged below.
                            var sendCondition = customerCreditRemain >= smsInfoTypeList.Count * messageCount * rateForParsMobile;
                            var sendFreeSmsCondition = false;

                            // When paid credit is short, a free-send allowance is checked instead.
                            // The shortfall is logged in either case, and the method returns false
                            // without sending anything only if the free rule also fails.
                            if (!sendCondition)
                            {
                                if (_applicationLock.SendSmsIsForSchool == true)
                                {
                                    // Each tier pairs a range of the allowed people count with a
                                    // cap on freeSmsCountBySectionType: up to 100 people allow
                                    // 5000, 101–250 allow 10000, 251–400 allow 15000, and 401 or
                                    // more allow 20000. Example: 200 people with a free count of
                                    // 9000 pass the second tier, while a free count of 12000 fails
                                    // every tier.
                                    sendFreeSmsCondition =
                                        (_applicationLock.SendSmsPeopleAllowCount <= 100 && freeSmsCountBySectionType <= 5000) ||
                                                (_applicationLock.SendSmsPeopleAllowCount >= 101 && _applicationLock.SendSmsPeopleAllowCount <= 250 && freeSmsCountBySectionType <= 10000) ||
                                                (_applicationLock.SendSmsPeopleAllowCount >= 251 && _applicationLock.SendSmsPeopleAllowCount <= 400 && freeSmsCountBySectionType <= 15000) ||
                                                (_applicationLock.SendSmsPeopleAllowCount >= 401 && freeSmsCountBySectionType <= 20000);
                                }
                                else
                                {
                                    // Outside the school case, free sending is allowed when no
                                    // expiry date came back (MinValue) or today is at most 15 days
                                    // past the expiry. An expiry on the 1st still allows sending
                                    // through the 16th.
                                    sendFreeSmsCondition = (expireDate == DateTime.MinValue) || (expireDate != DateTime.MinValue && DateTime.Today <= expireDate.AddDays(15));
                                }

                                if (!sendCondition) _logProvider?.Log($"Sending sms has problem - Not enough credit (Remain credit : {customerCreditRemain})...");
                                if (!sendFreeSmsCondition) return false;
                            }

                            var smsTitle = string.Empty;
                            var smsTitleFa = string.Empty;

                            // The description attached to free-transaction records depends on the
                            // school flag.
                            var lServiceSmsDescription = _applicationLock.SendSmsIsForSchool ? BRIRARIA_FREE_SMS_DESCRIPTION_SCHOOL : BRIRARIA_FREE_SMS_DESCRIPTION_OTHERS; 

                            foreach (var smsInfoType in smsInfoTypeList)
                            {
                                // Each item gets its own text here, but message counts and charges
                                // still use the messageCount computed from the first item.
                                smsTitle = CalcSmsTitleFinal(smsInfoType);
                                smsTitleFa = CommonStatic.ToPersianNumber(smsTitle);

                                // Up to three parent mobiles are tried independently, and an empty
                                // or null number is skipped. Each successful send is charged
                                // messageCount parts on its own.
                                var sendingSmsResult1 = false;
                                var sendingSmsResult2 = false;
                                var sendingSmsResult3 = false;
                                try
                                {
                                    if (!string.IsNullOrEmpty(smsInfoType.ParentMobile1))
                                    {
                                        sendingSmsResult1 = lService.SendSmsMessage(smsTitleFa, smsInfoType.ParentMobile1);
                                        if (sendingSmsResult1)
                                        {
                                            var senderCustomerCode = _applicationLock.CustomerCode_SMSSystem;
                                            // Free sends are charged to the BrirariaCustomerCode
                                            // account instead of the customer's own account. Each
                                            // one also records a free SMS transaction.
                                            if (sendFreeSmsCondition) senderCustomerCode = _applicationLock.BrirariaCustomerCode_SMSSystem;

                                            // A failed charge or free-transaction record is only
                                            // logged; the send has already happened and still
                                            // counts as a success.
                                            if (!lService.DecreaseChargeByMessageCount(senderCustomerCode, messageCount))
                                                _logProvider?.Log($"DecreaseChargeByMessageCount error for customer code : {senderCustomerCode} and person mobile : {smsInfoType.ParentMobile1}");

                                            if (sendFreeSmsCondition && !lService.SetFreeSmsTransactions(senderCustomerCode, messageCount, lServiceSmsDescription))
                                                _logProvider?.Log($"SetFreeSmsTransactions error for customer code : {senderCustomerCode} and person mobile : {smsInfoType.ParentMobile1}");
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(smsInfoType.ParentMobile2))
                                    {
                                        sendingSmsResult2 = lService.SendSmsMessage(smsTitleFa, smsInfoType.ParentMobile2);
                                        if (sendingSmsResult2)
                                        {
                                            var senderCustomerCode = _applicationLock.CustomerCode_SMSSystem;
                                            if (sendFreeSmsCondition) senderCustomerCode = _applicationLock.BrirariaCustomerCode_SMSSystem;

                                            if (!lService.DecreaseChargeByMessageCount(senderCustomerCode, messageCount))
                                                _logProvider?.Log($"DecreaseChargeByMessageCount error for customer code : {senderCustomerCode} and person mobile : {smsInfoType.ParentMobile2}");

                                            if (sendFreeSmsCondition && !lService.SetFreeSmsTransactions(senderCustomerCode, messageCount, lServiceSmsDescription))
                                                _logProvider?.Log($"SetFreeSmsTransactions error for customer code : {senderCustomerCode} and person mobile : {smsInfoType.ParentMobile2}");
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(smsInfoType.ParentMobile3))
                                    {
                                        sendingSmsResult3 = lService.SendSmsMessage(smsTitleFa, smsInfoType.ParentMobile3);
                                        if (sendingSmsResult3)
                                        {
                                            var senderCustomerCode = _applicationLock.CustomerCode_SMSSystem;
                                            if (sendFreeSmsCondition) senderCustomerCode = _applicationLock.BrirariaCustomerCode_SMSSystem;

                                            if (!lService.DecreaseChargeByMessageCount(senderCustomerCode, messageCount))
                                                _logProvider?.Log($"DecreaseChargeByMessageCount error for customer code : {senderCustomerCode} and person mobile : {smsInfoType.ParentMobile3}");

                                            if (sendFreeSmsCondition && !lService.SetFreeSmsTransactions(senderCustomerCode, messageCount, lServiceSmsDescription))
                                                _logProvider?.Log($"SetFreeSmsTransactions error for customer code : {senderCustomerCode} and person mobile : {smsInfoType.ParentMobile3}");
                                        }
                                    }
                                }
                                finally
                                {
                                    // Because this runs in finally, the history row is updated
                                    // even when a send or billing call throws. The item is marked
                                    // successful if any one of its mobiles got the message. The
                                    // exception then leaves the loop, so later items are neither
                                    // sent nor updated.
                                    var sendingSmsResult = sendingSmsResult1 || sendingSmsResult2 || sendingSmsResult3;
                                    SetSmsSendingResult(connection, smsInfoType, sendingSmsResult);
                                }
                            }
                        }
                    }
                    else
                    {
                        _logProvider?.Log("SetSendingSmsPersonList failed... sms sending need active internet!");
                    }
                return true;
            }
            catch (Exception ex)
            {
                _logProvider?.Log("SetSendingSmsPersonList - Error message : " + ex.Message +
                                  Environment.NewLine + " Inner error message : " + ex.InnerException?.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds the message text by filling placeholders in TitleInput or TitleOutput, chosen by
        /// the item's Mode. For either mode, the template format depends on whether TitleInput
        /// contains the marker phrase: with it, [Time], [Name] and [Date] are filled; without it,
        /// [Base], [Name] and [InputTime] are filled. A Mode matching neither value yields an empty
        /// string, and no customer name is appended then. A non-empty text gets a newline and
        /// _applicationLock.CustomerName added at the end.
        /// </summary>
        private string CalcSmsTitleFinal(SmsInfoType smsInfoType)
        {
            var smsTitleFinal = string.Empty;

            if (smsInfoType.Mode.Equals("ورود"))
            {
                if (Common.TitleInput.Contains("ثبت گردید."))
                {
                    smsTitleFinal = Common.TitleInput
                        .Replace("[Time]", smsInfoType.RecordDateTime.ToString("HH:mm"))
                        .Replace("[Name]", EditName(smsInfoType.FullName))
                        .Replace("[Date]", DateTimeUtils.ToPersianDateString(smsInfoType.RecordDateTime, PersianDateFormat.YearMonthDayWithSlash, false));
                }
                else
                {
                    smsTitleFinal = Common.TitleInput
                        .Replace("[Base]", smsInfoType.Section)
                        .Replace("[Name]", EditName(smsInfoType.FullName))
                        .Replace("[InputTime]", DateTimeUtils.ToPersianDateString(smsInfoType.RecordDateTime, PersianDateFormat.YearMonthDayWithSlash, true));
                }
            }
            else if (smsInfoType.Mode.Equals("خروج"))
            {
                if (Common.TitleInput.Contains("ثبت گردید."))
                {
                    smsTitleFinal = Common.TitleOutput
                        .Replace("[Time]", smsInfoType.RecordDateTime.ToString("HH:mm"))
                        .Replace("[Name]", EditName(smsInfoType.FullName))
                        .Replace("[Date]", DateTimeUtils.ToPersianDateString(smsInfoType.RecordDateTime, PersianDateFormat.YearMonthDayWithSlash, false));
                }
                else
                {
                    smsTitleFinal = Common.TitleOutput
                        .Replace("[Base]", smsInfoType.Section)
                        .Replace("[Name]", EditName(smsInfoType.FullName))
                        .Replace("[InputTime]", DateTimeUtils.ToPersianDateString(smsInfoType.RecordDateTime, PersianDateFormat.YearMonthDayWithSlash, true));
                }
            }
            if (!string.IsNullOrEmpty(smsTitleFinal))
                smsTitleFinal = smsTitleFinal + "\n" + _applicationLock.CustomerName;

            return smsTitleFinal;
        }

        /// <summary>
        /// Trims the name and, when it ends in either of the two listed letters, appends one more
        /// letter; any other name comes back only trimmed. An all-space name returns empty, and a
        /// null name throws from Trim before the try is reached.
        /// </summary>
        private string EditName(string fullName)
        {
            var result = fullName.Trim();
            if (string.IsNullOrEmpty(result))
                return string.Empty;

            try
            {
                var lastChar = result.Substring(result.Length - 1, 1);
                if (lastChar.Equals("آ") ||
                    lastChar.Equals("ا"))
                    return result + "ی";

                return result;
            }
            catch (Exception)
            {
                return result;
            }


        }

        /// <summary>
        /// Writes the outcome to the SendSmsHistory row matching both Id and PersonCode: the send
        /// time, a new SendingCount, and one of two status strings for success or failure. The new
        /// count is the item's own SendingCount plus one, not a fresh read of the stored row.
        /// </summary>
        private void SetSmsSendingResult(SqlConnection connection, SmsInfoType smsInfoType, bool result)
        {
            if (connection.State == ConnectionState.Closed)
                connection.Open();

            var sendSmsCommandText = "UPDATE  SendSmsHistory SET SendingTime = @SendingTime, SendingCount = @SendingCount, Status = @Status " +
                                        "WHERE(Id = @id) AND (PersonCode = @PersonCode)";
            using (var cmd = new SqlCommand(sendSmsCommandText, connection))
            {
                cmd.CommandTimeout = 300;
                cmd.Parameters.AddWithValue("@id", smsInfoType.Id);
                cmd.Parameters.AddWithValue("@PersonCode", smsInfoType.PersonCode);
                cmd.Parameters.AddWithValue("@SendingTime", DateTime.Now);
                cmd.Parameters.AddWithValue("@SendingCount", smsInfoType.SendingCount + 1);
                cmd.Parameters.AddWithValue("@Status", result ? "موفق" : "ناموفق");
                ExecuteNonQueryCommand(cmd);
                cmd?.Dispose();
            }

        }

        /// <summary>
        /// Stops the whole service once the current time reaches or passes TrialExpireDate; before
        /// that it does nothing.
        /// </summary>
        private void CheckTrial()
        {
            if (!(DateTime.Now.CompareTo(_applicationLock.TrialExpireDate) < 0))
            {
                _logProvider?.Log(
                    "** CheckTrial()-> Stop Service successfully **",
                    LogLevel.Information);

                StopService();
            }
        }



        /// <summary>
        /// Acts only when the bootstrap has at least one app server. Each server is stopped, then
        /// the bootstrap, and the two WebSocketLoader handlers are unsubscribed so their events no
        /// longer reach this instance. With no servers, the handlers stay subscribed. Errors are
        /// logged, not thrown.
        /// </summary>
        public void StopEClockWebSocket()
        {
            try
            {
                if (_bootstrap?.AppServers != null && _bootstrap.AppServers.Count() > 0)
                {
                    _bootstrap.AppServers.ToList().ForEach(n => n.Stop());
                    _bootstrap.Stop();
                    _bootstrap = null;
                    EClockWebSocketHelper.WebSocketLoader.GetEClockDateTime -= WebSocketLoader_GetEClockDateTime;
                    EClockWebSocketHelper.WebSocketLoader.SendWebSocketMessage -= WebSocketLoader_SendWebSocketMessage;
                }
            }
            catch (Exception ex)
            {
                _logProvider?.Log($"** StopEClockWebSocket()-> error : {ex.Message}",
                    LogLevel.Error);
            }
        }

        /// <summary>
        /// Shuts the service down in stages. Loop flags are cleared first so worker loops can see
        /// the stop. Devices, listeners, the job queue and helpers are released next, and threads
        /// still set are aborted last. If _serviceUsers is null, the method returns after clearing
        /// the flags and the IP validation and leaves everything else in place. Each device and
        /// most teardown steps run in their own try, so one failing piece does not stop the rest.
        /// </summary>
        public void StopService()
        {
            _continue = false;
            SetServiceIpValidation(false);
            _continueClient = false;
            _continueFace122Client = false;
            _continueClientModeFaceZ = false;

            if (_serviceUsers == null)
            {
                return;
            }

            if (_lorneNia != null)
                _lorneNia = null;

            if (_tcpListenerStFace_120_160 != null && _tcpListenerStFace_120_160.IsListening)
            {
                _tcpListenerStFace_120_160.Stop();
                _tcpListenerStFace_120_160 = null;
            }
            // Works on the head of HardwareThreads and removes it at the end of each pass, so the
            // loop ends when the list is empty. For each entry, a device of the StFaceZ hardware
            // type is disabled first. Then the thread is stopped, its gate controller is
            // disconnected and dropped, and its Hardware is disposed, with each step tolerating
            // its own failure.
            while (HardwareThreads?.Count > 0)
                {
                try
                {
                    if (HardwareThreads.First() != null && HardwareThreads.First().HardwareType == HardwareTypes.StFaceZ)
                        ((BrirariaClocks.StFaceZ)HardwareThreads.First().Hardware).SetDeviceEnable = false;
                }
                catch (Exception)
                {
                    //ignored
                }

                try
                {
                    _logProvider?.Log("** StopService() -> HardwareThreads[0].Stop() **", LogLevel.Information);
                    HardwareThreads.First()?.Stop();
                }
                catch (Exception ex)
                {
                    _logProvider?.Log("StopService() -> HardwareThreads stoping error : " + ex.Message, LogLevel.Error);
                }

                try
                {
                    if (HardwareThreads.First().GateControler != null)
                    {
                        HardwareThreads.First().GateControler.Disconnect();
                        HardwareThreads.First().GateControler = null;
                    }


                }
                catch (Exception exDisconnector)
                {
                    _logProvider?.Log("G4Device disconnecting error : " + exDisconnector.Message + "\r\n",
                        LogLevel.Error);
                }

                try
                {
                    HardwareThreads.First()?.Hardware.Dispose();
                }
                catch (Exception)
                {
                    //ignored
                }

                try
                {
                    HardwareThreads?.RemoveAt(0);
                }
                catch (Exception)
                {
                    //ignored
                }
            }

            _listenerSocket?.Stop();
            _clientListener?.Stop();
            // The worker gets up to five seconds to finish on its own before the job queue is
            // disposed; the Abort call further down handles it if it is still set.
            _workerThread?.Join(5000);
            _jobs?.Dispose();

            if (_serviceExportApplications != null)
            {
                foreach (var serviceExportApplication in _serviceExportApplications)
                {
                    serviceExportApplication?.Dispose();
                }
            }

            _serviceExportApplications?.Clear();
            _serviceExportApplications = null;

            _serviceUsers?.Clear();
            _serviceUsers = null;

            if (SupremaClientModeActivate)
            {
                try
                {
                    BrirariaClocks.BSSDK.BS_StopServerApp();
                }
                catch
                {
                    // ignore
                }
            }

            try
            {
                RemoveDeathClockFromList(true, HardwareTypes.Hysoon);
                RemoveDeathClockFromList(true, HardwareTypes.StFaceZ);
                RemoveDeathClockFromList(true, HardwareTypes.BioBridge8000);
            }
            catch
            {
                // ignore
            }

            if (_clientClockList != null) {
                if (_clientClockList.Count > 0) _clientClockList.Clear();
                // Setting Capacity to 0 after Clear releases the list's backing array rather than
                // only emptying it.
                _clientClockList.Capacity = 0;
            }

            if (recordList != null) {
                if (recordList.Count > 0) recordList.Clear();
                recordList.Capacity = 0;
            }

            if (ClientModeDeviceIPList != null) {
                if (ClientModeDeviceIPList.Count > 0) ClientModeDeviceIPList.Clear();
                ClientModeDeviceIPList.Capacity = 0;
            }

            if (_clientListenerThread != null) {
                _clientListenerThread.Abort();
                _clientListenerThread = null;
            }

            if (_clientListenerFace122Thread != null) {
                _clientListenerFace122Thread.Abort();
                _clientListenerFace122Thread = null;
            }
            
            if (_clientModeFaceListenerThread != null) {
                _clientModeFaceListenerThread.Abort();
                _clientModeFaceListenerThread = null;
            }

            _tcpListenerHysoon = null;
            
            if (_workerThread != null) {
                _workerThread.Abort();
                _workerThread = null;
            }
            
            if (_workerHardwareActionThread != null) {
                _workerHardwareActionThread.Abort();
                _workerHardwareActionThread = null;
            }

            if (_workerSendSmsThread != null) {
                _workerSendSmsThread.Abort();
                _workerSendSmsThread = null;
            }

            try
            {
                // The listener is closed before the thread is aborted, and the abort is tried only
                // while the thread is alive. Any error here is ignored.
                if (_listenerForClockToolsCommunicationThread != null)
                {
                    _listenerForClockTools?.Close();
                    if (_listenerForClockToolsCommunicationThread.IsAlive)
                        _listenerForClockToolsCommunicationThread.Abort();
                }
            }
            catch 
            {
                // ignore
            }

            if (VirdiActivate && _ucsAPI != null)
                DisposeVirdiServer();

            // Runs only when that client mode is on and a log server exists. The timer is stopped
            // and released before the log server is disposed, and then the stop event is waited on
            // and set.
            if (Face122ClientModeActivate && _logServer != null)
            {
                _timer.Enabled = false;
                _timer.Dispose();
                _timer = null;
                _logServer?.Dispose();
                _stopEvent?.WaitOne();
                _stopEvent?.Set();
            }

            if (EClockClientModeActivate)
            {
                StopEClockWebSocket();
                if (_clientListenerEClockThread != null)
                {
                    _clientListenerEClockThread.Abort();
                    _clientListenerEClockThread = null;
                }
            }

        }

        /// <summary>
        /// Maps a device state change to the priority its job gets on the queue. Connection
        /// changes, time reads, record reads and custom messages rank AboveNormal. Errors and the
        /// last-dumped-items request rank Normal. Model, firmware and every other state rank
        /// BelowNormal.
        /// </summary>
        private static ThreadPriority GetHardwareStateChangePriority(HardwareStateType hs)
        {
            switch (hs)
            {
                case HardwareStateType.Connected:
                case HardwareStateType.Disconnected:
                case HardwareStateType.GetDateTime:
                case HardwareStateType.GetRecord:
                case HardwareStateType.CustomMessage:
                    return ThreadPriority.AboveNormal;
                case HardwareStateType.Error:
                case HardwareStateType.GetCustomerLastDumpedItems:
                    return ThreadPriority.Normal;
                case HardwareStateType.GetModel:
                case HardwareStateType.GetFirmwareVersion:
                    return ThreadPriority.BelowNormal;
                default:
                    return ThreadPriority.BelowNormal;
            }
        }

        /// <summary>
        /// Does no work itself: the event is queued as a HardwareStateChanged job at the mapped
        /// priority. Nothing is queued if the args are null or _jobs is null.
        /// </summary>
        private void OnHardwareStateChanged(object sender, HardwareStateEventArgs e)
        {
            if (e == null)
                return;
          
            _jobs?.AddJob(new ServiceJob(GetHardwareStateChangePriority(e.HardwareStateType),
                ServiceJobKind.HardwareStateChanged, e));
        }

        /// <summary>
        /// Received commands are queued at Highest, the top priority used in these job submissions;
        /// device state changes never get it.
        /// </summary>
        private void listenerSocket_OnReceiveText(ReceiveTextEventArgs receiveTextEventArgs)
        {
            try
            {
                _jobs?.AddJob(new ServiceJob(ThreadPriority.Highest, ServiceJobKind.ReceivedCommand, receiveTextEventArgs));
            }
            catch (Exception ex)
            {
                _logProvider?.Log($"listenerSocket_OnReceiveText() -> \r\n {ex}", LogLevel.Error);
            }
         
        }

        private void listenerSocket_OnDisconnected(object socket)
        {
            try
            {
                _jobs?.AddJob(new ServiceJob(ThreadPriority.Highest, ServiceJobKind.ClientDisconnected, socket));
            }
            catch (Exception ex)
            {
                _logProvider?.Log($"listenerSocket_OnDisconnected() -> \r\n {ex}", LogLevel.Error);
            }
        }

        /// <summary>
        /// The argument is cast to string. When it is null or contains the forcibly-closed message,
        /// the != false test is true and nothing is logged; a disposed-object message is dropped as
        /// well. Any other text is logged as an error. A non-string argument makes the cast throw,
        /// and the catch logs that.
        /// </summary>
        private void listenerSocket_OnError(object socket)
        {
            try
            {
                if (((string) socket)?.Contains("An existing connection was forcibly closed by the remote host") !=
                    false) return;
                if (((string) socket)?.Contains("Cannot access a disposed object") == true) return;

                _logProvider?.Log("listenerSocket_OnError() --> \r\n " + (string) socket, LogLevel.Error);
            }
            catch (Exception ex)
            {
                _logProvider?.Log($"listenerSocket_OnError() -> \r\n {ex}", LogLevel.Error);
            }
        }

        /// <summary>
        /// Sends data to every connected user. Each send has its own try, so an unreachable user is
        /// logged with its id, name and active hardware list while the rest still receive the data.
        /// </summary>
        private void SendAllMonitors(string data)
        {
            foreach (var user in _serviceUsers)
            {
                try
                {
                    _listenerSocket?.Send(user.RemoteEndPoint, data);
                }
                catch (Exception ex)
                {
                    _logProvider?.Log($"SendAllMonitors() -> UserId : {user.UserData.UserId}, " +
                                       $"UserName : {user.UserData.UserName}," + "\r\n" +
                                       $"{string.Join(",", user.UserData.UserActiveHardwares)} \r\n error : {ex}", LogLevel.Error);
                }
            }
        }

        /// <summary>
        /// Marks the stored clock record matching the hardware id, record id and time by setting
        /// WinKartIISP1 to 1, and retries SubmitChanges up to five times, one second apart. If all
        /// five attempts fail, the change is dropped silently. First throws when no record matches,
        /// so that case ends in an exception to the caller.
        /// </summary>
        private void SetWinKartIISP1(BrirariaClocks.ClockRecord clockRecord, int hardwareId) {
            using (var context = new EOSDB(_appConnectionString, false)) {
                var record = context.ClockRecords.First(r =>
                    r.HardwareId == hardwareId && r.RecordId == clockRecord.ID &&
                    r.RecordDateTime == clockRecord.DateTime);

                if (record != null) {
                    record.WinKartIISP1 = 1;
                    var cnt = 0;
                    while (cnt < 5) {
                        try {
                            context.SubmitChanges();
                            break;
                        } catch (Exception) {
                        }

                        Thread.Sleep(1000);
                        cnt++;
                    }
                }
            }
        }

        private string GetStartupPath()
        {
            // The CodeBase URI is turned into a local path first, so no "file:" prefix is left.
            return System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
        }

        /// <summary>
        /// Builds one '&amp;'-separated string of licence details: clock count, customer name, the
        /// serial groups, the two output flags, SMS permission and customer code, the SMS credit
        /// only when permission is set, and two more flags at the end. Each group joins its serials
        /// with '^', and the five groups are joined with '^' too, in the order of the properties
        /// below. A group whose only serial is "-1" becomes empty: ["A","B"] gives "A^B", while
        /// ["-1"] gives "". Because the credit field is optional, the last two flags sit at
        /// different positions depending on the permission.
        /// </summary>
        private string GetALLCustomerItems()
        {
            var stVision = string.Empty;
            if (ApplicationLock.StVisionValidSerials != null && ApplicationLock.StVisionValidSerials.Count > 0)
                stVision = string.Join("^", ApplicationLock.StVisionValidSerials.ToArray());
            if (stVision.Equals(@"-1"))
                stVision = string.Empty;

            var stShine = string.Empty;
            if (ApplicationLock.StShineValidSerials != null && ApplicationLock.StShineValidSerials.Count > 0)
                stShine = string.Join("^", ApplicationLock.StShineValidSerials.ToArray());
            if (stShine.Equals(@"-1"))
                stShine = string.Empty;

            var faceZ = string.Empty;
            if (ApplicationLock.Stp_ValidSerials != null && ApplicationLock.Stp_ValidSerials.Count > 0)
                faceZ = string.Join("^", ApplicationLock.Stp_ValidSerials.ToArray());
            if (faceZ.Equals(@"-1"))
                faceZ = string.Empty;

            var face_120_160 = string.Empty;
            if (ApplicationLock.StFace_120_160_ValidSerials != null && ApplicationLock.StFace_120_160_ValidSerials.Count > 0)
                face_120_160 = string.Join("^", ApplicationLock.StFace_120_160_ValidSerials.ToArray());
            if (face_120_160.Equals(@"-1"))
                face_120_160 = string.Empty;

            var face_710_110 = string.Empty;
            if (ApplicationLock.StFace_710_110_ValidSerials != null && ApplicationLock.StFace_710_110_ValidSerials.Count > 0)
                face_710_110 = string.Join("^", ApplicationLock.StFace_710_110_ValidSerials.ToArray());
            if (face_710_110.Equals(@"-1"))
                face_710_110 = string.Empty;

            var result = $"{_applicationLock.NumberOfClock}&{_applicationLock.CustomerName}&" + stVision + "^" + stShine + "^" + face_120_160 + "^" + face_710_110 + "^" + faceZ + "&" +
                         $"{_applicationLock.HasSeltalinWebserviceOutput}&{_applicationLock.HasOtherCompanieshWebserviceOutput}&" +
                         $"{_applicationLock.SendSmsPermission}&{_applicationLock.CustomerCode_SMSSystem}" +
                         (_applicationLock.SendSmsPermission ? $"&{_applicationLock.SMSCredit}" : "");

            result = $"{result}&{_applicationLock.HasChargonOutput}&{_applicationLock.HasClienteleFeature}";

            return result;
        }

        /// <summary>
        /// Returns true the first time a hardware id is seen and records that id in
        /// _hardwareWithoutPing; later calls with the same id return false.
        /// </summary>
        private bool IsFirstTime(int hardwareId)
        {
            var hWithoutPing = _hardwareWithoutPing.Where(c => c == hardwareId).FirstOrDefault();
            if (hWithoutPing == 0)
            {
                _hardwareWithoutPing.Add(hardwareId);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Wraps the record's text form in a SocketRecord of type WinkartIISP and broadcasts it to
        /// every connected user.
        /// </summary>
        private void SendWinKartIISP(Utils.Service.WinKartIISPRecord winKartIISPRecord)
        {
            var data = new SocketRecord()
            {
                SocketRecordType = SocketRecordType.WinkartIISP,
                Data = winKartIISPRecord.ToString()
            };
            SendAllMonitors(data.ToString());
        }
    }
}
