/*
 * Carries out single device commands for a hardware thread: pushing card lists to clocks, reading
 * firmware version, model and date-time, setting the clock time, arming automatic recovery and
 * opening a terminal door. The command methods reach the device by casting the shared Device to
 * Hardware, Clock or its TCP connection type, and most retry up to the device's RetryCount. They
 * report through SendCustomMessage and LogHardwareThread and record results with
 * UpdateDatabaseHardwareInfo. The OneByOne wrappers run their method inside
 * Common.EClockConnectionLock, so those calls never overlap each other. Read methods fill shared
 * state such as HardwareModel, HardwareFirmwareVersion, DateTime, IsDeviceAlive and the SentOnce
 * flags, which later calls depend on; ProcessSetDateTime, for example, reads
 * HardwareFirmwareVersion and ends by calling ProcessGetDateTime.
 */
#region Using

using Bootstrapper;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using BRIRARIA.Utils;
using BRIRARIA.Utils.Service;
using BrirariaClocks;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Objects.DataClasses;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using EClockWebSocketHelper;
using UCSAPICOMLib;
using SendMessageResult = BRIRARIA.Utils.Service.SendMessageResult;
using System.ServiceModel;
using System.ServiceProcess;
using TCPIPConnection = BrirariaClocks.TCPIPConnection;
#pragma warning disable 660,661

#endregion

namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareThread : IHardwareThread, IHardwareThreadConfig
    {
        #region Properties

        /// <summary>
        /// Decides when a scheduled run should ask to be stopped. In until-complete mode it stops
        /// once the caller's counter of empty-clock reports passes 10, so the eleventh empty report
        /// triggers it; otherwise it stops once the current time is past _untilTime. On stop it
        /// raises OnHardwareStateChanged with StopMe, if anyone is subscribed, and clears
        /// _mustCheckForStopingThread.
        /// </summary>
        private void CheckHardwareScheduleState(bool isClockEmpty, ref int isClockEmptyCounter)
        {
            bool stop;
            if (_untilComplete)
            {
                // Non-empty reports leave the counter unchanged, so it counts empty reports in
                // total, not in a row.
                if (isClockEmpty)
                    isClockEmptyCounter++;
                stop = (isClockEmptyCounter > 10);
            }
            else
            {
                stop = (DateTime.Now > _untilTime);
            }

            if (!stop) return;

            if (OnHardwareStateChanged != null)
            {
                var retEvnet = new HardwareStateEventArgs(HardwareGroupId, HardwareGroupName, HardwareId,
                    _hardware.TRTAdress, HardwareName, HardwareType, DateTime,
                    HardwareStateType.StopMe, HardwareCode, null, false);
                OnHardwareStateChanged(this, retEvnet);
            }


            _mustCheckForStopingThread = false;
        }

        #endregion

        #region [- Methods -]

        #region Member for Processing Command To Hardware

        /// <summary>
        /// Sends the card list in hj.Data to a clock, choosing the path by clock type, protocol and
        /// model. StFace and StFaceZ clocks only get a not-supported message. HDLC clocks go to
        /// SendStShineValidCardList when their model names st-shine or st_shine. For other
        /// protocols a delete-list job is refused, while an add job is normalized, filtered,
        /// sorted, given an end entry and sent with retries, after which validity checking is
        /// switched on if the send succeeded.
        /// </summary>
        private void SendCardsToClock(BrirariaClocks.Device clock, HardwareJob hj)
        {
            SetMessageCulture();
            if (clock.GetType() == typeof(StFace) || clock.GetType() == typeof(StFaceZ))
            {
                if (hj.Status == (int)ActionState.AddCardList)
                    SendCustomMessage(Common.Message_DontSupportClockList);
                else
                    SendCustomMessage(Common.Message_DontSupportBlackList);
            }
            else
            {

                // The protocol name is lower-cased so the "hdlc" test matches any casing.
                var protocol = ((BrirariaClocks.Hardware)clock).Protocol.ToString().ToLower();

                if (protocol.Contains("hdlc"))
                {
                    string model = clock.GetModel().ToLower();
                    if (model.Contains("st-shine") || model.Contains("st_shine"))
                        SendStShineValidCardList(clock, hj);
                    else
                        SendCustomMessage(Common.Message_DontSupportClockList);
                }
                else if (hj.Status == (int)ActionState.DeleteCardList)
                {
                    LogHardwareThread(Common.Message_DontSupportBlackList);
                    SendCustomMessage(Common.Message_DontSupportBlackList);
                }
                else
                {
                    SendCustomMessage(Common.Message_SendingCard + System.Environment.NewLine);

                    // hj.Data must hold a List<string> here; a value of another type makes this
                    // cast throw out of the method.
                    var cards = (List<string>)hj.Data;

                    var validCards = new List<string>();
                    // Sharp models take ten-character cards and others eight; this flag drives the
                    // padding, the length limits and the appended end entry below.
                    var isSharpClock = clock.GetModel().ToLower().Contains("sharp");
                    for (int i = 0; i < cards.Count; i++)
                    {
                        // Example: " 12ab " becomes "000012AB" on a non-Sharp clock after trim,
                        // left-pad to 8 and upper-case, or "00000012AB" on a Sharp clock; either
                        // form is then skipped by the letter check below.
                        var card = isSharpClock ? cards[i].Trim().PadLeft(10, '0').ToUpper() : cards[i].Trim().PadLeft(8, '0').ToUpper();
                        // All-zero cards of either width are dropped. PadLeft never shortens a
                        // longer value, which is why the length check follows.
                        if (card.Equals("00000000") || card.Equals("0000000000"))
                            continue;
                        if (!isSharpClock)
                        {
                            // A non-Sharp card longer than 8 characters, such as "123456789", is
                            // reported, logged and followed by a MaxSleepTime pause before the
                            // next card. Sharp cards over 10 characters are not caught here but by
                            // the length filter below.
                            if (card.Length > 8)
                            {
                                SendCustomMessage(Common.Message_ErrorSendingCardToClockForCard.Replace("*", card));
                                LogHardwareThread(Common.Message_ErrorSendingCardToClock + System.Environment.NewLine +
                                                  "Card lenght is greater than 8 digit [ " + card + " ]" +
                                                  System.Environment.NewLine);
                                Thread.Sleep(MaxSleepTime);
                                continue;
                            }
                        }
                        // Cards holding any of the letters A to F are skipped without a message;
                        // other non-digit characters are left to the TryParse filter below.
                        if (card.Contains("A") || card.Contains("B") || card.Contains("C") || card.Contains("D") ||
                            card.Contains("E") || card.Contains("F"))
                            continue;
                        validCards.Add(card);
                    }

                    // Keeps only entries that parse as a whole number, then only those of one to
                    // eight characters, or up to ten characters for Sharp clocks.
                    var strCardList = validCards.Where(str => { long l; return long.TryParse(str, out l); }).Select(str => str).ToList();

                    validCards = strCardList.Where(str => str.Length > 0 && str.Length <= (isSharpClock ? 10 : 8)).Select(str => str).ToList();

                    // Sort uses the default string comparer; because every remaining entry is
                    // digits of one fixed width, the order matches numeric order.
                    validCards.Sort();
                    // The all-E entry of the clock's card width is appended after sorting, so it
                    // always stays last in the list passed to SendValidCards.
                    validCards.Add(isSharpClock ? "EEEEEEEEEE" : "EEEEEEEE");

                    var success = false;
                    // Up to RetryCount attempts. A false result logs and reports an error and
                    // retries at once, an exception does the same after a one-second pause, and
                    // the first true result ends the loop. A RetryCount of zero or less makes no
                    // attempt and leaves success false.
                    for (int i = 0; i < ((BrirariaClocks.Hardware)clock).RetryCount; i++)
                    {
                        try
                        {
                            // The logged list leaves out entries containing E, which after the
                            // filtering above is only the appended end entry.
                            string validCards2 =
                                string.Join(" , ",
                                            validCards.ToArray()
                                                      .Where(n => !n.ToString().Contains("E")));
                            LogHardwareThread("Cards list to send : " + validCards2 + System.Environment.NewLine);
                            if (!((Clock)clock).SendValidCards(validCards))
                            {
                                LogHardwareThread(Common.Message_ErrorSendingCardToClock + System.Environment.NewLine);
                                SendCustomMessage(Common.Message_ErrorSendingCardToClock);

                            }

                            else
                            {
                                success = true;
                                break;
                            }
                        }
                        catch (Exception e)
                        {
                            LogHardwareThread(
                                Common.Message_ErrorSendingCardToClock + " : " + System.Environment.NewLine + e);

                            SendCustomMessage(Common.Message_ErrorSendingCardToClock + " : " +
                                              System.Environment.NewLine + e);
                            Thread.Sleep(1000);
                        }


                    }
                    Thread.Sleep(1000);
                    // Validity checking is enabled only after a successful send; a failure inside
                    // SetValidityCheck is logged and reported as a card-send error.
                    try
                    {
                        if (success)
                        {

                            ((Clock)clock).SetValidityCheck(true);
                            Thread.Sleep(1000);
                            SendCustomMessage(Common.Message_SendingCardSuccessfully);
                        }
                        else
                        {
                            SendCustomMessage(Common.Message_ErrorSendingCardToClock);
                        }
                    }
                    catch (Exception e)
                    {
                        LogHardwareThread("SetValidityCheck() error ->" + System.Environment.NewLine + e);
                        SendCustomMessage(Common.Message_ErrorSendingCardToClock);
                        Thread.Sleep(1000);
                    }
                }
            }
        }

        /// <summary>
        /// Process StShine hardware state and new SendCard functienallity and task
        /// </summary>
        /// <param name="clock"></param>
        /// <param name="hj"></param>
        private void SendStShineValidCardList(BrirariaClocks.Device clock, HardwareJob hj)
        {
            var success = false;
            bool checkSuccess = true;
            bool firstRecordIsStatus = false;
            SendCustomMessage(Common.Message_SendingCard);
            var data = (List<string>)hj.Data;
            // An optional first entry containing addedstatuscode carries a flag after its colon:
            // "AddedStatusCode: 1" sets checkSuccess to true and any other value sets it false.
            // The entry is removed from the job's own list before the cards are parsed.
            if (data?.Count > 0 && data[0].ToLower().Contains("addedstatuscode"))
            {
                string strCheckSuccess = data[0].Split(':')[1].Trim();
                checkSuccess = strCheckSuccess.Equals("1");
                data.RemoveAt(0);
                firstRecordIsStatus = true;
            }

            // Only entries that parse as long are kept; unlike SendCardsToClock, no padding,
            // sorting or end entry is applied.
            var intCardList = data.Where(str => { long val; return long.TryParse(str, out val); }).Select(str => str).ToList();
            try
            {
                bool success2 = false;
                int i = 0;
                // ++i < 5 gives at most four tries of SetShineValidListStatus with hj.Status cast
                // to the list status type. Only an exception causes a retry, after 200 ms, so a
                // false result ends the loop at once and the cards are never sent.
                while (++i < 5)
                {
                    try
                    {
                        success2 = ((Clock)clock).SetShineValidListStatus((BrirariaClocks.Enum.ShineValidListStatusType)hj.Status);
                        break;
                    }
                    catch
                    {
                        Thread.Sleep(200);
                    }
                }
                if (success2)
                {
                    // The overload taking checkSuccess is used only when a status entry was
                    // present.
                    if (firstRecordIsStatus)
                        success = ((Clock)clock).SendShineValidCards(intCardList, checkSuccess);
                    else
                        success = ((Clock)clock).SendShineValidCards(intCardList);

                    LogHardwareThread(success ? Common.Message_SendingCardSuccessfully : Common.Message_ErrorSendingCardToClock);
                    SendCustomMessage(success ? Common.Message_SendingCardSuccessfully : Common.Message_ErrorSendingCardToClock);

                    // For scheduled jobs the first sending-schedule row with the job's GroupId
                    // gets the send outcome in SentStatus; SaveChanges runs even when no row
                    // matches. If the context is null the method returns before the three-second
                    // pause.
                    if (hj.IsScheduled)
                    {
                        var ent =
                            BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.EntityContextModel.CreateBrirariaServiceModel(
                                _connectionString);
                        {
                            if (ent == null) return;
                            var sendingSchedule = ent.SendValidCardSendingSchedules.FirstOrDefault(n => n.SendingGroupId == hj.GroupId);
                            if (sendingSchedule != null)
                                sendingSchedule.SentStatus = success;

                            ent.SaveChanges();

                            ent?.Dispose();
                            ent = null;
                        }
                    }

                    // This pause runs only after the list status was set successfully.
                    Thread.Sleep(1000 * 3);
                }
            }

            catch (Exception e)
            {
                // Exceptions from sending or from the database land here and are logged and
                // reported with the full exception text.
                LogHardwareThread(Common.Message_ErrorSendingCardToClock + " : " + System.Environment.NewLine + e);

                SendCustomMessage(Common.Message_ErrorSendingCardToClock + " : " + System.Environment.NewLine + e);
                Thread.Sleep(1000);
            }


        }

        /// <summary>
        /// Reads the firmware version into HardwareFirmwareVersion, but only while the clock
        /// answers HasPing on its address; two client-mode hardware types are skipped before any
        /// contact. Up to three reads are made one second apart, stopping at the first non-empty
        /// value, and virtual hardware always returns a fixed string. Type-specific fallbacks and a
        /// delayed extra read follow, and any exception leaves the version empty.
        /// </summary>
        private void ProcessGetFirmwareVersion(BrirariaClocks.Device clock)
        {

            // Lannetia clocks running in client mode are skipped, and the firmware version is left
            // unchanged.
            if ((_hardwareType == HardwareTypes.LannetiaMethaneWaterElectricityLiftClocks ||
                 _hardwareType == HardwareTypes.LannetiaMethaneWaterElectricityLiftTransportationClocks) && IsClientMode)
            {
                return;
            }

            // The defaults stay when the connection is not a TCP connection, because the cast
            // failure is swallowed; the ping check then runs against "--" and 1001.
            string clockIp = "--";
            int clockPort = 1001;
            try
            {
                clockIp = ((TCPIPConnection)((BrirariaClocks.Hardware)clock).Connection).IP;
                clockPort = ((TCPIPConnection)((BrirariaClocks.Hardware)clock).Connection).Port;

            }
            catch
            {
            }

            if (HasPing(clockIp, clockPort))
            {
                SentOnceFirmware = false;

                try
                {
                    for (int i = 0; i < 3; i++)
                    {
                        var tempFirmwareVersion = IsVirtual ? "Ver : 1.1.0" : clock.GetFirmwareVersion();
                        // The shared field is overwritten on every attempt, so after three empty
                        // reads it holds the last empty or null result.
                        HardwareFirmwareVersion = tempFirmwareVersion;
                        if (!string.IsNullOrEmpty(tempFirmwareVersion))
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                    // The NorpasDK480 type gets a fixed fallback version when no read returned
                    // one.
                    if (String.IsNullOrEmpty(HardwareFirmwareVersion))
                        if (HardwareType == HardwareTypes.NorpasDK480)
                            HardwareFirmwareVersion = "V1.31_120917";

                    // When StFaceZ models are present, a value that is empty or holds none of the
                    // expected marker substrings triggers one more read after five seconds, and
                    // that result is kept whatever it is.
                    if (HasStFaceZModels())
                    {
                        if (String.IsNullOrEmpty(HardwareFirmwareVersion) || !(HardwareFirmwareVersion.Contains("-") || HardwareFirmwareVersion.Contains("_") || HardwareFirmwareVersion.Contains("Ver") || HardwareFirmwareVersion.Contains("X\u0081N")))
                        {
                            Thread.Sleep(1000 * 5);
                            HardwareFirmwareVersion = clock.GetFirmwareVersion();
                        }
                    }


                }
                catch (Exception e)
                {
                    // Clearing the version here means SetFirmWareVersionStatus will skip the
                    // database write.
                    HardwareFirmwareVersion = string.Empty;
                    LogHardwareThread($"\n\r ProcessGetFirmwareVersion Error {e.Message} : \n InnerException : {e.InnerException?.Message}");
                }

            }
        }

        /// <summary>
        /// Runs the firmware read under Common.EClockConnectionLock so it never overlaps other
        /// calls holding that lock.
        /// </summary>
        private void ProcessGetFirmwareVersionOneByOne(BrirariaClocks.Device clock)
        {
            lock (BRIRARIA.Utils.Common.EClockConnectionLock)
            {
                ProcessGetFirmwareVersion(clock);
            }
        }

        /// <summary>
        /// An empty or null firmware version skips the database update.
        /// </summary>
        private void SetFirmWareVersionStatus()
        {
            if (!string.IsNullOrEmpty(HardwareFirmwareVersion))
                UpdateDatabaseHardwareInfo(HardwareInfoType.FirmwareVersion, HardwareFirmwareVersion);
        }

        /// <summary>
        /// Reads the clock model into HardwareModel after the same client-mode skip and ping check
        /// as the firmware read. For models containing SHINE it reads the reset time under
        /// _resetTimeLock to decide whether underscores in the model become hyphens. SentOnceModel
        /// is cleared when the ping succeeds and set after the write step, so the model is written
        /// once per reachable check.
        /// </summary>
        private void ProcessGetModel(BrirariaClocks.Device clock)
        {
            if ((_hardwareType == HardwareTypes.LannetiaMethaneWaterElectricityLiftClocks ||
                 _hardwareType == HardwareTypes.LannetiaMethaneWaterElectricityLiftTransportationClocks) && IsClientMode)
            {
                return;
            }
            string clockIp = "--";
            int clockPort = 1001;
            try
            {
                clockIp = ((TCPIPConnection)((BrirariaClocks.Hardware)clock).Connection).IP;
                clockPort = ((TCPIPConnection)((BrirariaClocks.Hardware)clock).Connection).Port;
            }
            catch
            {
            }
            if (HasPing(clockIp, clockPort))
            {
                SentOnceModel = false;

                try
                {
                    var tempHardwareModel = IsVirtual ? "DatabaseTable" : clock.GetModel();
                    HardwareModel = tempHardwareModel;
                }

                catch (Exception ex)
                {
                    // On failure the clock and message go to LoginStElite before the model is
                    // cleared to empty.
                    LoginStElite(clock, ex.Message);
                    LogHardwareThread("GetModel Error : " + System.Environment.NewLine + ex?.Message);
                    HardwareModel = string.Empty;
                }

                // Without subscribers to OnHardwareStateChanged the method returns here, so
                // neither the SHINE handling nor the database write below runs.
                if (OnHardwareStateChanged == null) return;

                {
                    bool doReset = false;
                    try
                    {
                        if (!string.IsNullOrEmpty(HardwareModel) && HardwareModel.ToUpper().Contains("SHINE"))
                        {
                            lock (_resetTimeLock)
                            {
                                // Example: a reset time whose hex text is "1A30" has "3" as its
                                // second-to-last character, so doReset is true and ST_SHINE
                                // becomes ST-SHINE; "1A05" gives "0" and keeps the name. Hex text
                                // of one or two digits never sets doReset.
                                string resetTime = ((Clock)clock).GetShineResetTime().ToString("X");

                                if (!string.IsNullOrEmpty(resetTime) && resetTime.Length > 2)
                                    doReset = !resetTime.Substring(resetTime.Length - 2, 1).Equals("0");
                            }

                            HardwareModel = doReset ? HardwareModel.ToString().Replace("_", "-") : HardwareModel;
                        }
                    }
                    catch (Exception ex)
                    {
                        string m = ex.Message;
                        LogHardwareThread($"ProcessGetModel Error : {ex } - InnerException : {ex.InnerException?.Message ?? "-"}\r\n");
                    }

                }
            }

            // This also runs when the ping failed, if the flag is still false, and the flag is set
            // even when the model was empty and nothing was written.
            if (!SentOnceModel)
            {
                if (!string.IsNullOrEmpty(HardwareModel))
                    UpdateDatabaseHardwareInfo(HardwareInfoType.Model);
                SentOnceModel = true;
            }
        }

        /// <summary>
        /// Process visible model hardware state and task
        /// </summary>
        /// <param name="clock"></param>
        private void ProcessGetModelOneByOne(BrirariaClocks.Device clock)
        {
            lock (BRIRARIA.Utils.Common.EClockConnectionLock)
            {
                ProcessGetModel(clock);
            }
        }

        /// <summary>
        /// Polls the clock's date and time to judge whether it is alive, then records DateTime and
        /// the connected state. If the clock answers the ping, up to RetryCount attempts read the
        /// time from the device, through the web socket helper for client-mode E500 or E512 clocks
        /// with that option, or from the PC clock where settings say so. Errors either rethrow,
        /// mark a disconnect and stop, or retry. Connected or disconnected state is then written,
        /// with SentOnceDisconneced and DateTimeErrorLog keeping the disconnect write and error
        /// logging to once per outage.
        /// </summary>
        private void ProcessGetDateTime(BrirariaClocks.Device clock)
        {

            string clockIp = "--";
            bool hasVirdiException = false;
            int clockPort = 1001;
            try
            {
                clockIp = ((TCPIPConnection)((BrirariaClocks.Hardware)clock).Connection).IP;
                clockPort = ((TCPIPConnection)((BrirariaClocks.Hardware)clock).Connection).Port;
            }
            catch
            {
            }
            if (HasPing(clockIp, clockPort))
            {
                SentOnceDate = false;
                for (int i = 0; i < ((BrirariaClocks.Hardware)clock).RetryCount; i++)
                {
                    try
                    {
                        // IsDeviceAlive is set true before each attempt; only a failed device read
                        // or a MinValue result sets it false. The web socket branch leaves it true
                        // and does not update DateTime here.
                        IsDeviceAlive = true;
                        DateTime resultClockDateTime = DateTime.MinValue;
                        // The device read is skipped for virtual hardware and for clock kinds
                        // whose settings ask for Windows time (StFaceZ; client-mode E512 or
                        // BioDevice; client-mode E500); those take the else branch using
                        // DateTime.Now.
                        if (!IsVirtual && !(BRIRARIA.Hardware.WinService.Properties.Settings.Default.ZkWindowsDateTime && clock is StFaceZ) && !(BRIRARIA.Hardware.WinService.Properties.Settings.Default.EClockE512WindowsDateTime && (clock is EClocks_E512 || clock is BioDevice) && IsClientMode) && !(BRIRARIA.Hardware.WinService.Properties.Settings.Default.EClockE500WindowsDateTime && clock is EClocks_E500 && IsClientMode))
                        {
                            if ((clock is EClocks_E500 && IsClientMode && EClockE500_WebSocketDateTime) || (clock is EClocks_E512 && IsClientMode && EClockE512_WebSocketDateTime))
                            {
                                WebSocketLoader.GetDateTime($"{HardwareSerial.Trim()}");
                            }
                            else
                            {
                                try
                                {
                                    resultClockDateTime = clock.GetDateTime();
                                    IsDeviceAlive = resultClockDateTime != DateTime.MinValue;
                                }
                                catch (Exception ex)
                                {
                                    IsDeviceAlive = false;
                                    // A failed read on a serial-protocol Clock falls back to
                                    // DateTime.Now, so the loop ends normally with IsDeviceAlive
                                    // false; any other failure is rethrown with its message into
                                    // the catch below.
                                    if (clock is Clock && ((BrirariaClocks.Hardware)clock).Protocol.ToString().Contains(ProtocolType.Serial.ToString()))
                                        resultClockDateTime = DateTime.Now;
                                    else
                                        throw new Exception(ex.Message);
                                }

                                if (resultClockDateTime != DateTime.MinValue)
                                    DateTime = FormatDateTimeByCulture(resultClockDateTime, false);

                                if (!IsVirtual && HardwareType != HardwareTypes.Virdi)
                                {
                                    // A completed read clears AllowDispose and _disconnected for
                                    // physical hardware other than the Virdi type.
                                    AllowDispose = false;
                                    _disconnected = false;
                                }
                            }
                        }
                        else
                        {
                            resultClockDateTime = DateTime.Now;
                            DateTime = FormatDateTimeByCulture(resultClockDateTime, false);

                            if (!IsVirtual && HardwareType != HardwareTypes.Virdi)
                            {
                                AllowDispose = false;
                                _disconnected = false;
                            }
                        }
                        SentOnceDisconneced = false;

                        // Both tick counters store when the last time read finished, in
                        // milliseconds since system start as given by Environment.TickCount.
                        _lastReadDateTimeTickCount = Environment.TickCount;
                        _lastReadDateTimeTickCountVirdi = Environment.TickCount;
                    }
                    catch (Exception ex)
                    {
                        // Messages are matched upper-cased with spaces removed, so "No connection"
                        // matches NOCONNECTION in HasCustomeException.
                        string tempErrorMessage = ex.Message.ToUpper().Replace(" ", string.Empty);
                        // An expired client socket leaves the method as ObjectDisposedException
                        // and skips all state updates below.
                        if (tempErrorMessage.Contains("EXPIREDCLIENTCREATEDSOCKET"))
                            throw new ObjectDisposedException("EXPIREDCLIENTCREATEDSOCKET");

                        if (!ex.Message.ToLower().Contains("success"))
                        {
                            // DateTimeErrorLog keeps repeated failures from logging again until a
                            // later good poll clears it.
                            if (!DateTimeErrorLog)
                            {
                                LogHardwareThread("GetDateTime Error : " + System.Environment.NewLine + ex + "\r\n RecordRawData:" + (ex.Data["RecordRawData"] ?? "-"));
                                LogHardwareThread("Error Mesaage *** : " + System.Environment.NewLine + ex.Message + System.Environment.NewLine);
                            }

                        }

                        // Authorization failures fill in serial and model if still unknown, report
                        // both in a message, pause three seconds and leave the method as
                        // UnauthorizedAccessException.
                        if (tempErrorMessage.Contains("AUTHORIZATIONFAILDFORDEVICE") || tempErrorMessage.Contains("ATTEMPTEDTOPERFORMANUNAUTHORIZEDOPERATION"))
                        {
                            GetSerialForUserReport(clock);
                            GetModelForUserReport(clock);
                            SendCustomMessage($"سریال {HardwareSerial ?? "-"} مربوط به دستگاه {HardwareModel ?? "-"} در فایل BrirariaClocks.dll موجود نیست");
                            Thread.Sleep(3000);
                            DateTimeErrorLog = true;

                            throw new UnauthorizedAccessException();
                        }

                        // Errors recognized by HasCustomeException mark a disconnect: the DNS name
                        // is re-resolved through DnsFlushCache and the retry loop stops. All other
                        // errors reach continue and are retried until RetryCount runs out.
                        if (HasCustomeException(tempErrorMessage))
                        {


                            if (!DateTimeErrorLog)
                                LogHardwareThread("Error Mesaage *** : Disconnected Manual \r\n Error : " + ex.Message);

                            DnsFlushCache(clock);
                            hasVirdiException = true;
                            DateTimeErrorLog = true;
                            break;
                        }
                        continue;
                    }
                    // Reaching this line means the attempt did not throw, so the loop ends after
                    // the first good attempt.
                    break;


                }
                // For VirdiAccessControl a non-zero VirdiDisconnectedTerminalId counts as a
                // disconnect even after a good read.
                if (HardwareType == HardwareTypes.VirdiAccessControl)
                {
                    if (VirdiDisconnectedTerminalId != 0)
                        hasVirdiException = true;
                }
            }
            else
            {
                // Convert.ToDateTime(null) yields DateTime.MinValue, so an unreachable clock
                // clears DateTime. Only a model equal to VIRDI, ignoring case, is then treated as
                // disconnected; other unreachable clocks keep IsDeviceAlive as it was.
                DateTime = Convert.ToDateTime(null);
                hasVirdiException = _hardwareModel != null && _hardwareModel.ToUpper().Equals("VIRDI");
            }



            if (OnHardwareStateChanged == null) return;
            bool clientMode = true;
            // A live device with no disconnect flag records its date-time and a connected state on
            // every poll and resets both once-flags.
            if (IsDeviceAlive && !hasVirdiException)
            {
                if (clientMode)
                    UpdateDatabaseHardwareInfo(HardwareInfoType.DateTime);

                UpdateDatabaseHardwareInfo(HardwareInfoType.Connected, clientMode);

                SentOnceDisconneced = false;
                DateTimeErrorLog = false;

            }

            // The disconnected state is written only once until a connected poll clears
            // SentOnceDisconneced. It also allows disposal for st-shine SentinelCsBis clocks,
            // marks Virdi hardware as disconnected and records Disconnected as the last PC-check
            // state.
            if (hasVirdiException)
            {
                if (!SentOnceDisconneced)
                {
                    UpdateDatabaseHardwareInfo(HardwareInfoType.Connected, false);
                    SentOnceDisconneced = true;
                }
                if (_hardwareType == HardwareTypes.SentinelCsBis &&
                    HardwareModel != null && (HardwareModel.ToLower().Contains("st_shine") || HardwareModel.ToLower().Contains("st-shine")))
                    AllowDispose = true;
                if (HardwareType == HardwareTypes.Virdi)
                    _disconnected = true;
                LastHardwareStatePcCheck = HardwareStateType.Disconnected;
            }
            else if (LastHardwareStatePcCheck == HardwareStateType.Disconnected && _hardwareType == HardwareTypes.SentinelCsBis &&
               ((Clock)_clock).InPcCheckMode)
            {
                // A SentinelCsBis clock in PC-check mode whose last PC-check state was
                // Disconnected is marked connected again; LastHardwareStatePcCheck itself is not
                // changed here.
                UpdateDatabaseHardwareInfo(HardwareInfoType.Connected, true);
                SentOnceDisconneced = false;
                DateTimeErrorLog = false;
            }




        }

        /// <summary>
        /// Returns true when the normalized message contains any listed connection or
        /// record-failure marker, or COULDNOTCONNECTTODEVICE; the chain of negations means true
        /// unless none match. Example: "ANEXISTINGCONNECTIONWASFORCIBLYCLOSEDBYTHEREMOTEHOST."
        /// gives true, while "TIMEOUT" alone gives false. The input must already be upper-cased
        /// with spaces removed, as ProcessGetDateTime prepares it.
        /// </summary>
        private bool HasCustomeException(string message)
        {
            return !(!message.Contains("NOSUCHHOSTISKNOWN") &&
                    !message.Contains("EXCEPTIONOFTYPE'EOSCLOCKS.INVALIDRECORDEXCEPTION'WASTHROWN") &&
                    !message.Contains("YEAR,MONTH,ANDDAYPARAMETERSDESCRIBEANUN-REPRESENTABLEDATETIME") &&
                    !message.Contains("INDEXWASOUTSIDETHEBOUNDSOFTHEARRAY") && !message.Contains("NOCONNECTION") &&
                    !message.Contains("CANNOTGETTHETIME") && (!message.Contains("ANEXISTINGCONNECTIONWASFORCIBLYCLOSEDBYTHEREMOTEHOST"))
                    && !message.Contains("ACONNECTIONATTEMPTFAILEDBECAUSETHECONNECTEDPARTYDIDNOTPROPERLYRESPONDAFTERAPERIODOFTIME") && !(message.Contains("CONNECT()->CAN'TCONNECTTODEVICE")) && !(message.Contains("DEVICEERROR"))) || message.Contains("COULDNOTCONNECTTODEVICE");
        }

        /// <summary>
        /// Re-resolves ClockDns; when that gives a non-empty address different from the
        /// connection's IP, it flushes the resolver cache, waits a second, replaces the
        /// connection's IP and logs old and new values. Any exception, including a non-TCP
        /// connection, is swallowed.
        /// </summary>
        private void DnsFlushCache(BrirariaClocks.Device clock)
        {
            try
            {
                var newIp = DnsHelper.ToIPAddress(ClockDns, false).Trim();

                if (!String.IsNullOrEmpty(newIp) && !(((TCPIPConnection)((BrirariaClocks.Hardware)clock).Connection).IP).Equals(newIp))
                {
                    DnsHelper.FlushMyCache();
                    Thread.Sleep(1000);
                    LogHardwareThread("DnsFlushCache -> Old Ip : " + ((TCPIPConnection)((BrirariaClocks.Hardware)clock).Connection).IP);
                    ((TCPIPConnection)((BrirariaClocks.Hardware)clock).Connection).IP = newIp;
                    LogHardwareThread("DnsFlushCache -> New Ip : " + newIp);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills HardwareModel from the clock only while it is null, swallowing errors;
        /// ProcessGetDateTime uses it to word its authorization report.
        /// </summary>
        private void GetModelForUserReport(BrirariaClocks.Device clock)
        {
            try
            {
                if (HardwareModel == null)
                    HardwareModel = clock?.GetModel();
            }
            catch { }
        }

        /// <summary>
        /// Fills HardwareSerial only while it is null, keeping the numeric characters of the device
        /// serial. On failure, an exception message that splits on ':' into exactly two parts
        /// supplies the serial from the second part, so "Serial: 12345" gives "12345".
        /// </summary>
        private void GetSerialForUserReport(BrirariaClocks.Device clock)
        {
            try
            {
                if (HardwareSerial == null)
                    HardwareSerial = Common.GetNumericChars(((BrirariaClocks.Hardware)clock)?.GetSerial()).ToString();
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    var output = ex.Message.Split(':');
                    if (output.Length == 2)
                        HardwareSerial = output[1].Trim();
                }
            }
        }

        /// <summary>
        /// Process visible datetime  hardware state and task
        /// </summary>
        /// <param name="clock"></param>
        private void ProcessGetDateTimeOneByOne(BrirariaClocks.Device clock)
        {
            lock (Common.EClockConnectionLock)
            {
                try
                {

                    ProcessGetDateTime(clock);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Sets the clock's date and time for a job, or automatically when hj is null, then rereads
        /// it. Jobs whose JobDateTime is two or more minutes from now are dropped, and automatic
        /// calls act only from 00:00 through 00:02:59. Each of up to RetryCount attempts stores the
        /// value in DateTime and sends it by the route the model and firmware select.
        /// </summary>
        private void ProcessSetDateTime(BrirariaClocks.Device clock, HardwareJob hj)
        {
            if (hj != null)
            {
                if (Math.Abs(hj.JobDateTime.Subtract(DateTime.Now).TotalMinutes) >= 2)
                    return;
            }
            // The empty culture name gives the invariant culture, so the string built below has a
            // fixed layout.
            var cultureInfo = new CultureInfo("");


            var dateTimeToSend = DateTime.Now;
            if (hj != null)
            {
                // hj.Data must be a DateTime. With SetDateTimeByServer on, a requested time more
                // than a minute from now is replaced by the server time, the flag is turned off
                // and the user is told; for example, 10:05 requested at 10:00 is replaced.
                dateTimeToSend = (DateTime)hj.Data;
                if (SetDateTimeByServer && Math.Abs((DateTime.Now - dateTimeToSend).TotalMinutes) > 1)
                {
                    dateTimeToSend = DateTime.Now;
                    SetDateTimeByServer = false;
                    SendCustomMessage("برای این دستگاه ، تاریخ و ساعت سرور، مبنای تنظیم قرار گرفت");
                }

            }
            else
            {
                if (dateTimeToSend.Hour != 0 || (dateTimeToSend.Hour == 0 && dateTimeToSend.Minute > 2))
                    return;
            }


            dateTimeToSend = FormatDateTimeByCulture(dateTimeToSend, false);

            for (int i = 0; i < ((BrirariaClocks.Hardware)clock).RetryCount; i++)
            {
                try
                {
                    // The value makes a round trip through an invariant-culture string and
                    // Convert.ToDateTime, and the result becomes both DateTime and the value sent.
                    var resultDateString = dateTimeToSend.ToString("yyyy/MM/dd HH:mm:ss tt", cultureInfo);

                    DateTime = Convert.ToDateTime(resultDateString);

                    // GetModel is called on every attempt. A model containing VIRDI is set through
                    // VirdiObject, skipped when that is null, and gets no success message.
                    if (clock.GetModel().ToUpper().Contains("VIRDI"))
                    {
                        VirdiObject?.SetTerminalTime((short)DateTime.Year, (byte)DateTime.Month, (byte)DateTime.Day, (byte)DateTime.Hour, (byte)DateTime.Minute, (byte)DateTime.Second);
                    }
                    else
                    {
                        var newFirmVersion = false;
                        // A firmware string with exactly one underscore splits into two parts; for
                        // E512 clocks the numeric characters of the second part set the
                        // new-firmware flag, so "ABC_290" gives 290, which is at least 281.
                        string[] firmwareVersion = HardwareFirmwareVersion?.Split('_');
                        if (firmwareVersion?.Length == 2)
                        {
                            var firmVersion = Common.GetNumericChars(firmwareVersion[1]);
                            if(clock is EClocks_E512)
                                newFirmVersion = firmVersion >= 281;
                        }

                        // Client-mode E500 clocks, and client-mode E512 clocks with new firmware
                        // or a TH900_EN V2 version, are set by serial through the web socket
                        // helper; all others through the device call.
                        if ((clock is EClocks_E500 || (clock is EClocks_E512 && (newFirmVersion || (HardwareFirmwareVersion != null && HardwareFirmwareVersion.Contains("TH900_EN V2")))) ) && IsClientMode)
                            WebSocketLoader.SetDateTime(HardwareSerial.Trim(), DateTime);
                        else
                            clock.SetDateTime(DateTime);

                        if (hj == null)
                            LogHardwareThread("Auto set dateTime for navy is successfull : " + System.Environment.NewLine);
                        else
                            SendCustomMessage("تنظیم تاریخ و ساعت با موفقیت انجام شد");
                    }
                }
                catch (Exception ex)
                {
                    // A failure logs, reports, waits a second and retries until RetryCount runs
                    // out; success ends the loop.
                    LogHardwareThread("SetDateTime Error : " + System.Environment.NewLine + ex);
                    SendCustomMessage("اشکال در تنظیم تاریخ و ساعت دستگاه...");
                    Thread.Sleep(1000);
                    continue;
                }
                break;
            }
            Thread.Sleep(1000);
            // ProcessGetDateTime is called directly, so any lock taken by the caller is still held
            // while it refreshes DateTime and the connected state.
            ProcessGetDateTime(clock);
        }

        private void ProcessSetDateTimeOneByOne(BrirariaClocks.Device clock, HardwareJob hj)
        {
            lock (Common.EClockConnectionLock)
            {
                ProcessSetDateTime(clock, hj);
            }
        }

        /// <summary>
        /// Arms the automatic reset on st-shine clocks by writing a reset time from GetRandomTime,
        /// passing 255 with its hour and minute. A null clock returns at once, a clock failing
        /// IsValidForCast gets a not-supported message, and other models return silently.
        /// HardwareModel must be non-null here because it is lower-cased without a check. Only
        /// exceptions are retried, up to RetryCount, one second apart.
        /// </summary>
        private void ProcessActivateAutoRecovery(BrirariaClocks.Device clock, HardwareJob hj)
        {
            if (clock == null) return;
            if (!IsValidForCast(clock))
            {
                SendCustomMessage(Common.Message_NotSupportAutoRecovery);
                return;
            }

            if (!HardwareModel.ToLower().Contains("st_shine") && !HardwareModel.ToLower().Contains("st-shine"))
                return;

            for (int i = 0; i < ((BrirariaClocks.Hardware)clock).RetryCount; i++)
            {
                try
                {
                    var randomTime = GetRandomTime();
                    var result = ((Clock)clock).SetShineResetTime(255, (byte)randomTime.Hour, (byte)randomTime.Minute);
                    // A false result is not retried; when the job's Data parses as a
                    // HardwareDataRecord, its hardware and group names are logged.
                    if (!result)
                    {
                        SendCustomMessage("AutoRecoveryFailed");
                        if (hj != null)
                        {
                            HardwareDataRecord hardwareDataRecord;
                            if (HardwareDataRecord.TryPars(hj.Data.ToString(), out hardwareDataRecord))
                            {
                                string m = String.Format(
                                                      "ActivateAutoRecovery Error in HardwareName : {0} And HardwareGroup : {1}",
                                                      hardwareDataRecord.HardwareName,
                                                      hardwareDataRecord.HardwareGroupName);
                                LogHardwareThread(m);
                            }
                        }
                    }
                    else
                        SendCustomMessage("AutoRecoverySuccesseded");
                }
                catch (Exception ex)
                {
                    LogHardwareThread("ProcessActivateAutoRecovery Error : " + System.Environment.NewLine + ex);
                    SendCustomMessage("AutoRecoveryFailed");
                    Thread.Sleep(1000);
                    continue;
                }
                break;
            }
            Thread.Sleep(1000);
        }

        /// <summary>
        /// Opens a door when the command list has at least three entries and the terminal found by
        /// HardwareGroupId, HardwareId and hj.Tag exists with type AccessControllerOut. The open
        /// time comes from the third entry, and a time that fails to parse or is zero sends nothing
        /// and reports nothing. Otherwise a message gives the first failing condition.
        /// </summary>
        private void ProcessActivateVirdiDoor(BrirariaClocks.Device clock, HardwareJob hj)
        {
            var command = (List<string>)hj.Data;
            // The terminal is looked up by group, hardware and the job tag; a missing key gives
            // null.
            var terminalKey = Tuple.Create(HardwareGroupId, HardwareId, hj.Tag);
            var currentTerminal = _currentTerminals != null && _currentTerminals.ContainsKey(terminalKey) ? _currentTerminals[terminalKey] : null;

            if (command != null && command.Count >= 3 && currentTerminal != null && currentTerminal.TermainalType == (int)DataAccessLayer.Hardware.Virdi.Contracts.VirdiTerminalType.AccessControllerOut)
            {
                uint openTime;
                uint.TryParse(command[2], out openTime);
                if (openTime != default(uint))
                {
                    (clock as BrirariaClocks.VirdiDevice).OpenDoor(hj.Tag, openTime);
                }
            }
            else
            {
                // The reason follows the order of the checks above: bad command, unknown terminal,
                // then wrong terminal type.
                var reason = "";
                if (command == null || command.Count < 3)
                    reason = "فرمان این ترمینال صحیح نمی باشد";
                else if (currentTerminal == null)
                    reason = "ترمینال مورد تظر در این لیست موجود نمی باشد";
                else if ((int)DataAccessLayer.Hardware.Virdi.Contracts.VirdiTerminalType.AccessControllerOut != currentTerminal.TermainalType)
                    reason = @"نوع ترمینال ،ترمینال بازکننده در خروج نمی باشد";
                SendCustomMessage(string.Format(Common.Message_VirdiOpenFaild, reason));

            }
        }
        #endregion

        #endregion
    }
}
