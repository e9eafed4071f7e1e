/*
 * Runs device jobs for one hardware thread: resetting a clock's setup password, switching daylight
 * saving, re-downloading a log range and pushing visitor cards to an E500 device. Each Process
 * method takes the device and a HardwareJob whose Data text is parsed into a HardwareDataRecord,
 * and the HardwareSetupPassword field of that record carries the job's payload: a new password,
 * "TRUE"/"FALSE", a date range, or a command plus batch number. Device writes run under
 * per-operation lock objects, and most jobs retry up to the device's RetryCount. Outcomes are
 * reported through SendCustomMessage, LogHardwareThread and the hardware status in the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Threading;
using System.Threading.Tasks;
using System.Data.SqlClient;
using BRIRARIA.Utils;
using BrirariaClocks;
using Bootstrapper;
using System.ComponentModel.Composition;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils.Service;
using System.IO.Ports;
using System.Collections.Concurrent;
using SuperWebSocket;
using EClockWebSocketHelper;
using System.ServiceModel;
using Object = System.Object;

namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareThread :
    IHardwareThread, IHardwareThreadConfig
    {

    #region [- Change SetupPassword -]
    /// <summary>
    /// Resets the setup password of SHINE and ST-PRO clocks. Unsupported or null devices only get a
    /// "not supported" message and nothing is sent to the hardware.
    /// </summary>
    void ProcessResetSetupPassword(BrirariaClocks.Device clock, HardwareJob hj)
    {
        if (clock == null || !IsValidForSetupPassword(clock))
        {
            SendCustomMessage(BRIRARIA.Utils.Common.Message_NotSupportChangeSetupPassword);
        }
        else
        {
            BRIRARIA.Utils.Service.HardwareDataRecord hardwareDataRecord;
            // The new password arrives in hardwareDataRecord.HardwareSetupPassword. Only a null
            // record stops the job; the parse result itself is not checked.
            var isOK = BRIRARIA.Utils.Service.HardwareDataRecord.TryPars(hj.Data.ToString(), out hardwareDataRecord);
            // The model is upper-cased once here, so the Contains checks below and in
            // ForceResetSetupPassword match whatever case the device reports.
            var model = ((BrirariaClocks.Device)clock).GetModel().ToUpper();
            if (hardwareDataRecord == null) return;
            hardwareDataRecord.Model = model;
            // HardwareSerial must be non-empty because GetDailyPassword parses it as an Int64 to
            // derive the SHINE daily password.
            if ((!hardwareDataRecord.Model.Contains("SHINE") && !hardwareDataRecord.Model.Contains("ST-PRO")) ||
            String.IsNullOrEmpty(HardwareSerial)) return;
            // Outer retry: a failed attempt writes a failure status and loops again at once, a
            // thrown attempt waits one second first, and the first success breaks out. Each
            // attempt can itself try the device up to four times inside ForceResetSetupPassword.
            for (var i = 0; i < ((BrirariaClocks.Hardware)clock).RetryCount; i++)
            {
                try
                {
                    var isSuccessForChangeSetupPassword = ForceResetSetupPassword(clock, hardwareDataRecord);
                    if (!isSuccessForChangeSetupPassword)
                    {
                        LogHardwareThread(string.Format("Reset Setup Password Error in HardwareName : {0} And HardwareGroup : {1}",
                        hardwareDataRecord.HardwareName, hardwareDataRecord.HardwareGroupName));
                        // The failure is written as the hardware status in the database rather
                        // than sent as a socket message, unlike the daylight-saving job.
                        UpdateDatabaseHardwareInfo(HardwareInfoType.Status,
                        BRIRARIA.Utils.Common.Message_ResetSetupPasswordFailed);
                    }
                    else
                    {
                        LogHardwareThread(string.Format("Reset Setup Password Successfully in HardwareName : {0} And HardwareGroup : {1}",
                        hardwareDataRecord.HardwareName, hardwareDataRecord.HardwareGroupName));
                        UpdateDatabaseHardwareInfo(HardwareInfoType.Status,
                        BRIRARIA.Utils.Common.Message_ResetSetupPasswordSuccessfully);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    LogHardwareThread("Reset Setup Password Error : " + Environment.NewLine + ex);
                    UpdateDatabaseHardwareInfo(HardwareInfoType.Status,
                    String.Format("{0} : {1}{2}", BRIRARIA.Utils.Common.Message_ResetSetupPasswordFailed,
                    Environment.NewLine, ex));
                    Thread.Sleep(1000);
                }
            }
            // The pause runs after the loop whatever the outcome, which spaces this job from the
            // next command sent to the same device.
            Thread.Sleep(1000);
        }
    }
    #endregion
    #region [- Set Daylight Saving -]

    /// <summary>
    /// Switches daylight saving on a Clock, StFaceZ or StFace. The requested state is read from
    /// HardwareSetupPassword, where "TRUE" in any case means on and any other text means off.
    /// </summary>
    void ProcessSetDaylightSaving(BrirariaClocks.Device device, HardwareJob hj)
    {
        SetMessageCulture();
        if (device == null || !IsValidForDayLightSaving(device))
        {
            SendCustomMessage(BRIRARIA.Utils.Common.Message_NotSupportChangeDaylightSaving);
        }
        else
        {
            // CastDevice returns null for any type other than the three supported ones, so the job
            // ends quietly here if IsValidForDayLightSaving let another type through.
            var tempClocks = CastDevice(device);
            if (tempClocks == null) return;
            HardwareDataRecord hardwareDataRecord;
            if (!HardwareDataRecord.TryPars(hj.Data.ToString(), out hardwareDataRecord) || hardwareDataRecord == null) return;
            hardwareDataRecord.Model = tempClocks.GetModel().ToUpper();

            // Same retry pattern as the password reset: retry on a false result or an exception,
            // with a one-second pause only after an exception, and break on success.
            for (var i = 0; i < ((BrirariaClocks.Hardware)tempClocks).RetryCount; i++)
            {
                try
                {
                    var daylightSavingStatus = SetDaylightSaving(tempClocks, hardwareDataRecord);
                    if (!daylightSavingStatus)
                    {
                        LogHardwareThread(string.Format("Setting daylight saving error in hardwareName : {0} And HardwareGroup : {1}",
                        hardwareDataRecord.HardwareName, hardwareDataRecord.HardwareGroupName));
                        SendCustomMessage(BRIRARIA.Utils.Common.Message_SetDaylightSavingStatusFailed);
                    }
                    else
                    {
                        var state = hardwareDataRecord.HardwareSetupPassword.ToUpper().Equals("TRUE") ? "activated" : "deactivated";
                        LogHardwareThread(string.Format("Setting daylight saving in hardwareName : {0} And HardwareGroup : {1} is {2} successfully",
                        hardwareDataRecord.HardwareName, hardwareDataRecord.HardwareGroupName, state));
                        SendCustomMessage(BRIRARIA.Utils.Common.Message_SetDaylightSavingStatusSuccessfully);
                        // When daylight status is tracked, it is shown as a "[DS:On]" or
                        // "[DS:Off]" tag inside the firmware version text. A value such as "V2
                        // [DS:Off]" becomes "V2 [DS:On]" after switching on, and
                        // SetFirmWareVersionStatus then publishes the changed text.
                        if (CheckDayLightSavingStatus)
                        {
                            HardwareFirmwareVersion = hardwareDataRecord.HardwareSetupPassword.ToUpper().Equals("TRUE")
                            ? HardwareFirmwareVersion.Replace("[DS:Off]", "[DS:On]")
                            : HardwareFirmwareVersion.Replace("[DS:On]", "[DS:Off]");
                            SetFirmWareVersionStatus();
                        }
                        Thread.Sleep(2000);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    LogHardwareThread("Setting daylight saving error : " + Environment.NewLine + ex);
                    SendCustomMessage(BRIRARIA.Utils.Common.Message_SetDaylightSavingStatusFailed + " : " +
                    Environment.NewLine + ex);
                    Thread.Sleep(1000);
                }
            }
            Thread.Sleep(1000);
        }
    }

    /// <summary>
    /// Reads the current daylight-saving flag from whichever of the three device types is given. An
    /// exception or an unsupported type returns false, which callers cannot tell apart from "off".
    /// </summary>
    bool GetDayLightSaving(BrirariaClocks.Device device, bool isForStVision)
    {
        try
        {
            if (device is BrirariaClocks.Clock) return ((BrirariaClocks.Clock)device).GetDayLightSaving(isForStVision);
            if (device is StFaceZ) return ((StFaceZ)device).GetDayLightSaving();
            if (device is StFace) return ((StFace)device).GetDayLightSaving();
        }
        catch (Exception ex)
        {
            LogHardwareThread("GetDayLightSaving() -> error : " + Environment.NewLine + ex.Message);
        }
        return false;
    }

    /// <summary>
    /// Same read as GetDayLightSaving, but done while holding the shared EClockConnectionLock, so
    /// it cannot overlap other code that holds that lock for a device connection.
    /// </summary>
    bool GetDayLightSavingOneByOne(BrirariaClocks.Device device, bool isForStVision)
    {
        try
        {
            lock (BRIRARIA.Utils.Common.EClockConnectionLock)
            {
                if (device is BrirariaClocks.Clock) return ((BrirariaClocks.Clock)device).GetDayLightSaving(isForStVision);
                if (device is StFaceZ) return ((StFaceZ)device).GetDayLightSaving();
                if (device is StFace) return ((StFace)device).GetDayLightSaving();
            }
        }
        catch (Exception ex)
        {
            LogHardwareThread("GetDayLightSaving() -> error : " + Environment.NewLine + ex.Message);
        }
        return false;
    }

    /// <summary>
    /// Writes the flag to the matching device type and returns false for any other type. It has no
    /// catch, so device exceptions reach the retry loop in ProcessSetDaylightSaving.
    /// </summary>
    bool SetDayLightSaving(BrirariaClocks.Device device, bool daylightSavingStatus, bool isForStVision)
    {
        var result = false;
        if (device is BrirariaClocks.Clock) result = ((BrirariaClocks.Clock)device).SetDayLightSaving(daylightSavingStatus, isForStVision);
        else if (device is StFaceZ) result = ((StFaceZ)device).SetDayLightSaving(daylightSavingStatus);
        else if (device is StFace) result = ((StFace)device).SetDayLightSaving(daylightSavingStatus);
        return result;
    }

    /// <summary>
    /// Tries the password write up to four times: f is incremented before the comparison, so the
    /// loop runs with f = 1, 2, 3 and 4 and stops when f reaches 5 or on the first success. The
    /// lock keeps two threads from changing passwords at the same time.
    /// </summary>
    bool ForceResetSetupPassword(BrirariaClocks.Device clock, HardwareDataRecord hdr)
    {
        lock (_changeSetupPasswordLock)
        {
            var success = false;
            var f = 0;
            while (!success && (f += 1) < 5)
            {
                // SHINE clocks need the current daily password, derived from the device's clock
                // time and the serial number. A value of 0 means none could be derived, so that
                // pass sends nothing and the loop tries again.
                if (hdr.Model.ToUpper().Contains("SHINE"))
                {
                    var ss = GetDailyPassword(clock);
                    if (ss != 0)
                        success = ((BrirariaClocks.Clock)clock).SetShineSetupPassword(hdr.HardwareSetupPassword, ss);
                }
                else if (hdr.Model.ToUpper().Contains("ST-PRO"))
                    success = ((BrirariaClocks.Clock)clock).SetSetupPassword(hdr.HardwareSetupPassword);
            }
            return success;
        }
    }

    /// <summary>
    /// Converts the record into the requested on/off state and writes it only when needed. Returns
    /// true without writing when the device already reports the requested state.
    /// </summary>
    bool SetDaylightSaving(BrirariaClocks.Device device, HardwareDataRecord hdr)
    {
        lock (_changeDaylightSavingLock)
        {
            var daylightSavingStatus = (hdr.HardwareSetupPassword.ToUpper().Equals("TRUE"));

            // The exact model "ST-FACE 120" skips the read-before-write and is always written to.
            // The comparison is case-sensitive, which works because the caller has already
            // upper-cased Model.
            if (!hdr.Model.Equals("ST-FACE 120"))
            {
                // A model containing "VISION" is passed as isForStVision to both the read and the
                // write, so the Clock class can take its ST-VISION path.
                var previousStatus = GetDayLightSaving(device, (hdr.Model.ToUpper().Contains("VISION")));
                if (previousStatus == daylightSavingStatus)
                    return true;
            }
            return SetDayLightSaving(device, daylightSavingStatus, (hdr.Model.ToUpper().Contains("VISION")));
        }
    }

    /// <summary>
    /// Computes the SHINE setup daily password from the device's current time and the numeric
    /// HardwareSerial. Any result that is not positive becomes 0, which ForceResetSetupPassword
    /// treats as "no password".
    /// </summary>
    uint GetDailyPassword(BrirariaClocks.Device clock)
    {
        var shineClock = (BrirariaClocks.Clock)clock;
        var currentDeviceDateTime = shineClock.GetDateTime().ToString();
        // When the device uses the Shamsi calendar, its time is converted to a Shamsi date string
        // first, so the password is computed from the date the device itself shows.
        bool isForShamsi = (shineClock.GetCalendarType() == DateType.Shamsi);
        if (isForShamsi)
            currentDeviceDateTime = Common.GetShamsiDate(Convert.ToDateTime(currentDeviceDateTime), true).ToString();

        int year = 0;
        int month = 0;
        int day = 0;
        int hour = 0;
        int minute = 0;
        // The date parts start at 0, and GetDateTimeItems leaves them at 0 when the text is too
        // short to parse.
        GetDateTimeItems(currentDeviceDateTime.ToString(), ref year, ref month, ref day, ref hour, ref minute);
        var result = BRIRARIA.Utils.ResourceDLLReader.GetSetupDailyPassword(year, month, day, hour, minute, Int64.Parse(HardwareSerial));
        return (uint)(result > 0 ? (uint)result : 0);
    }

    #endregion
    #region [- Dumping Again -]

    /// <summary>
    /// Asks an E500 or E512 device to send its logs again for a date range. It can also cancel a
    /// pending re-download and clear that device's temporary dump rows. Any exception is logged,
    /// reported and followed by a one-second pause.
    /// </summary>
    void ProcessSetDumpingAgain(BrirariaClocks.Device device, HardwareJob hj)
    {
        try
        {
            SetMessageCulture();

            if ((device == null || CastDeviceForDumpingAgain(device) == null))
            {
                SendCustomMessage(BRIRARIA.Utils.Common.Message_NotSupportDumpingRangeAgain);
                return;
            }

            HardwareDataRecord hdr;
            BRIRARIA.Utils.Service.HardwareDataRecord.TryPars(hj.Data.ToString(), out hdr);

            // The payload has the form "from-to" or "from-to-cancel", split on '-'. A payload
            // without a '-' does nothing and sends no message.
            if (!String.IsNullOrEmpty(hdr.HardwareSetupPassword) && hdr.HardwareSetupPassword.Contains("-"))
            {
                // The cancel flag is static on WebSocketLoader and shared with the log download.
                // It is reset here so an earlier cancel does not block this request.
                WebSocketLoader.GetAllLogCanceled = false;
                var rangeItems = hdr.HardwareSetupPassword.Split('-');

                DateTime dtDowRangeFrom = DateTime.MinValue;
                DateTime dtDowRangeTo = DateTime.MinValue;

                var firstYearValue = 0;
                // A current culture with a solar calendar, together with a first year below 2000,
                // makes the range be read as Shamsi through the fa-IR culture. For example, a
                // first year of 1402 selects fa-IR, while a year of 2023 or a Gregorian current
                // culture selects en-US.
                var IsForShamsi = System.Globalization.CultureInfo.CurrentCulture.Calendar.AlgorithmType == System.Globalization.CalendarAlgorithmType.SolarCalendar;

                // Both ends are first normalised through the current culture into the yyyy/MM/dd
                // HH:mm:ss form, so the first four characters can be read as the year.
                rangeItems[0] = Convert.ToDateTime(rangeItems[0].Trim()).ToString("yyyy/MM/dd HH:mm:ss");
                rangeItems[1] = Convert.ToDateTime(rangeItems[1].Trim()).ToString("yyyy/MM/dd HH:mm:ss");

                int.TryParse(rangeItems[0].Trim().Substring(0, 4), out firstYearValue);
                var calendar = IsForShamsi && firstYearValue < 2000 ? new System.Globalization.CultureInfo("fa-IR") : new System.Globalization.CultureInfo("en-US");

                ChangeDateFormat(rangeItems, 0, calendar, ref dtDowRangeFrom);
                ChangeDateFormat(rangeItems, 1, calendar, ref dtDowRangeTo);

                // An optional third item is parsed as a boolean; "true" cancels instead of
                // starting a download.
                if (rangeItems.Length == 3)
                    WebSocketLoader.GetAllLogCanceled = Convert.ToBoolean(rangeItems[2]);
                if (WebSocketLoader.GetAllLogCanceled)
                {
                    SendCustomMessage(BRIRARIA.Utils.Common.Message_SetDumpingRangeAgainCanceled);
                    // The delete of pending rows runs on a background task, so the cancel reply
                    // does not wait for the database. DeleteDumpingRangeAgain uses its own lock to
                    // keep these deletes one at a time.
                    Task.Factory.StartNew(() => DeleteDumpingRangeAgain(hdr.HardwareSerialNumber));
                    return;
                }

                string err = String.Empty;
                // GetAllLog returns false on failure and fills err with the reason, which is
                // logged together with the range so it can be traced.
                if (!WebSocketLoader.GetAllLog(hdr.HardwareSerialNumber, dtDowRangeFrom, dtDowRangeTo, null, ref err))
                {

                    LogHardwareThread($"ProcessSetDumpingAgain, Sending failed -> HardwareSerial: {hdr.HardwareSerialNumber ?? "-"}" +
                     $"-fromDate: {dtDowRangeFrom} - endDate: {dtDowRangeTo}\r\nError: {err} ..." + Environment.NewLine);
                    SendCustomMessage(BRIRARIA.Utils.Common.Message_SetDumpingRangeAgainFailed);
                }
                else
                {
                    LogHardwareThread($"ProcessSetDumpingAgain, Sending OK -> HardwareSerial: {hdr.HardwareSerialNumber ?? "-"}" +
                    $"-fromDate: {dtDowRangeFrom.ToString("yyyy-MM-dd")} - endDate: {dtDowRangeTo.ToString("yyyy-MM-dd")}{Environment.NewLine}");
                    SendCustomMessage(BRIRARIA.Utils.Common.Message_SetDumpingRangeAgainSuccessfully);
                }
            }

        }
        catch (Exception ex)
        {
            LogHardwareThread("Set Device Dumping Again error : " + Environment.NewLine + ex);
            SendCustomMessage(BRIRARIA.Utils.Common.Message_SetDumpingRangeAgainToDeviceFailed + " : " +
            Environment.NewLine + ex);
            Thread.Sleep(1000);
        }
    }
    #endregion

    #region [- SendCardForClientele -]
    /// <summary>
    /// Issues visitor cards to an E500 device. It can generate a new random batch or resend an
    /// existing batch by number, and it removes cards already used ("burnt") from the device before
    /// refilling it up to CreatedCardCountLimit. It runs only when the visitor setting is active,
    /// belongs to this thread's hardware group, and the feature is enabled.
    /// </summary>
    void ProcessSendCardForClientele(BrirariaClocks.Device device, HardwareJob hj)
    {
        if (_ClienteleSetting == null || !_ClienteleSetting.Isactive
        || _ClienteleSetting.HardwareGroupId != HardwareGroupId || !BRIRARIA.Utils.Common.HasClienteleFeature
        )
            return;

        // The lock keeps card jobs from overlapping. SendingCardForClienteleInProgress stays true
        // for the whole job and is cleared in the finally block, even on an early return.
        lock (_getCheckForClienteleCardRemainLock)
        {
            SendingCardForClienteleInProgress = true;
            try
            {
                SetMessageCulture();

                if (device == null || !(device is BrirariaClocks.EClocks_E500))
                {
                    SendCustomMessage(BRIRARIA.Utils.Common.Message_NotSupportSendCardForClientele);
                    return;
                }

                HardwareDataRecord hardwareDataRecord;
                HardwareDataRecord.TryPars(hj.Data.ToString(), out hardwareDataRecord);

                // The payload is "GenerateNewCards-..." to create a batch, or any other first word
                // followed by "-batchNumber" to resend that batch. Anything without a '-' ends the
                // job quietly.
                if (!String.IsNullOrEmpty(hardwareDataRecord.HardwareSetupPassword) && hardwareDataRecord.HardwareSetupPassword.Contains("-"))
                {
                    var hardwareSetupPassword = hardwareDataRecord.HardwareSetupPassword.Split('-');

                    int lastBatchNumber = 0;
                    // The data-access object is created on first use and kept in _brirariaDb for
                    // later jobs on this thread.
                    _brirariaDb = _brirariaDb ?? new BRIRARIA.DataAccessLayer.Hardware.EOSDB(_connectionString, false);
                    var isGenerateNewCards = String.Equals(hardwareSetupPassword[0], "GenerateNewCards", StringComparison.OrdinalIgnoreCase);
                    if (!isGenerateNewCards) lastBatchNumber = Convert.ToInt32(hardwareSetupPassword[1]);

                    try
                    {
                        // For a resend, a batch already marked as sent to this hardware stops the
                        // job, so the same cards are not written twice.
                        if(lastBatchNumber > 0)
                        {
                            var sentToDevice = _brirariaDb.SentCardBatchToDeviceStatus(lastBatchNumber,this.HardwareId);
                            if(sentToDevice.HasValue && Convert.ToBoolean(sentToDevice.Value)){
                                SendCustomMessage("آخرین بسته کارتها قبلا به دستگاه ارسال شده است");
                                LogHardwareThread($"آخرین بسته کارتها قبلا به دستگاه ارسال شده است \r\nHardwareId: {this.HardwareId} \r\n");
                                Thread.Sleep(2000);
                                return;
                            }
                        }

                        // Burnt cards are fetched from the provider since the last saved date. If
                        // none has been saved yet, the last 365 days are used.
                        var lastSavedBurntCardsDate = _brirariaDb.GetLastSavedBurntCardsDate();
                        if(lastSavedBurntCardsDate== DateTime.MinValue)
                            lastSavedBurntCardsDate=DateTime.Now.AddDays(-365); 
                        
                        var burntList = GetBurntCard(lastSavedBurntCardsDate);
                        var usedCardsCount = GetBalanceAsync();
                        var burntResultList = new List<string>();
                        if (burntList != null)
                            burntResultList = ((string[])burntList).ToList();

                        // The count is -1 when the web call failed, which keeps the failure apart
                        // from an empty result of 0 in the branches below.
                        var burntResultListCount = burntList == null ? -1 : burntResultList.Count;

                        // used before but not sent to device yet
                        if (burntResultListCount > 0)
                        {
                            if (BulkInsertBurntCardsAsync(_brirariaDb, burntResultList) && burntResultList.Count > 0)
                            {
                                if (!DeleteUserFromDevice(burntResultList))
                                {
                                    SendCustomMessage(BRIRARIA.Utils.Common.Message_DeleteUserFromDeviceFailed);
                                    LogHardwareThread($"{BRIRARIA.Utils.Common.Message_DeleteUserFromDeviceFailed}-> burnt card count : {burntResultList.Count} \r\n HardwareId: {this.HardwareId} \r\n");
                                    Thread.Sleep(2000);
                                    return;
                                }
                            }
                        }// Not used yet but the batch is generated and not sent to apps
                        else if ((burntResultListCount == 0 || usedCardsCount == this._ClienteleSetting.CreatedCardCountLimit) &&  isGenerateNewCards)
                        {
                            LogHardwareThread($"ProcessSendCardForClientele -> HardwareId: {HardwareId} => \r\n ظرفیت کارتهای استفاده نشده این دستگاه تکمیل می باشد و نیاز به دریافت کارتهای جدید، ندارد");
                            SendCustomMessage("عدم نیاز به دریافت بسته کارت جدید...");
                            return;
                        }

                        // Cards needed = limit minus cards in use, when the burnt list loaded and
                        // some cards are in use; otherwise the full limit. For example, a limit of
                        // 100 with 30 in use gives 70 new cards, while a failed burnt-card call
                        // (-1) or 0 in use gives 100.
                        var todoGenerateCardsCount = (burntResultListCount >= 0 && usedCardsCount != 0)
                        ? this._ClienteleSetting.CreatedCardCountLimit - usedCardsCount
                        : this._ClienteleSetting.CreatedCardCountLimit;

                        var cards = new List<Tuple<long, int>>();
                        if (isGenerateNewCards) //برای مرحله تولید کارت بعدی است
                            cards = RandomGenerator.GenerateUniqueRandomNumbers(this._ClienteleSetting.MinValidCreatedCardValue
                            , this._ClienteleSetting.MaxValidCreatedCardValue, todoGenerateCardsCount);
                        else //ارسال مجدد بسته قبلی
                            cards = _brirariaDb.GetSentCardsByBatchNumber(lastBatchNumber);

                        // A generated batch must contain exactly the requested number of cards; a
                        // resent batch only has to be non-empty.
                        if (cards.Count > 0 && (!isGenerateNewCards || cards.Count == todoGenerateCardsCount))
                        {
                            if (isGenerateNewCards)
                            {
                                SendCustomMessage(BRIRARIA.Utils.Common.Message_CreatedBatchCards);
                                Thread.Sleep(2000);
                            }

                            // batchNumber is the resent batch for a resend; for a new batch
                            // InsertBulkCardsForClientele sets it. The history row below is then
                            // written under that batch.
                            int batchNumber = isGenerateNewCards ? 1 : lastBatchNumber;
                            var generateCardSuccessed = isGenerateNewCards ? _brirariaDb.InsertBulkCardsForClientele(cards, out batchNumber) : true;

                            if (generateCardSuccessed)
                            {
                                if (isGenerateNewCards)
                                {
                                    SendCustomMessage(BRIRARIA.Utils.Common.Message_CreatedBatchCardsInsertedToDBSuccessed);
                                    LogHardwareThread($"ProcessSendCardForClientele -> GenerateNewCards for {cards.Count} cards Successed -> HardwareId: {HardwareId}\r\n");
                                    Thread.Sleep(2000);
                                }
                                var sentResult = false;
                                // Cards are written only when Clock is an EClock_E500. Otherwise
                                // sentResult stays false and the history row below records the
                                // batch as not sent to the device.
                                if (cards.Count > 0)
                                {
                                    _brirariaDb.UpdateHardwareStatus(HardwareId, "SendCardsInProgress");
                                    LogHardwareThread($"Start sending cards to device for {cards.Count} -> HardwareId: {HardwareId}\r\n");
                                    if (Clock is BrirariaClocks.EClock_E500)
                                    {
                                        sentResult = SendCardsToDevice(cards);
                                        _brirariaDb.UpdateHardwareStatus(HardwareId, string.Empty);
                                        LogHardwareThread($"End sending cards to device for {cards.Count} cards {(sentResult ? "Successed" : "failed")} Successed -> HardwareId: {HardwareId}\r\n");
                                        SendCustomMessage("خاتمه ارسال لیست کارها به دستگاه");
                                        Thread.Sleep(2000);
                                    }
                                }
                                //update SentCardBatchLog set SentToDevice = sentResult
                                var sentCardHistoryResult = _brirariaDb.InsertOrUpdateSentCardHistory(HardwareId, batchNumber
                                , DateTime.Now, true, new Nullable<bool>(false), new Nullable<bool>(sentResult));

                                // Only a new batch that reached the device and was recorded in
                                // history is registered with the provider; a resend stops after
                                // the device write.
                                if (isGenerateNewCards && sentResult && sentCardHistoryResult)
                                {
                                    SendCustomMessage(BRIRARIA.Utils.Common.Message_StartToSendCardToApi);
                                    Thread.Sleep(2000);

                                    // Any positive count returned by the provider counts as
                                    // success.
                                    var sentCardStatus = RegisterQrCardsAsync(cards) > 0;

                                    sentCardHistoryResult = _brirariaDb.InsertOrUpdateSentCardHistory(HardwareId, batchNumber
                                    , DateTime.Now, true, new Nullable<bool>(sentCardStatus), new Nullable<bool>(sentResult));

                                    SendCustomMessage(sentCardStatus
                                    ? BRIRARIA.Utils.Common.Message_CreatedBatchCardsSentToApISucceed
                                    : BRIRARIA.Utils.Common.Message_CreatedBatchCardsSentToApIFailed, 2000);

                                    LogHardwareThread($"ProcessSendCardForClientele -> Send to clientele api for {cards.Count} cards {(sentCardStatus ? "Successed" : "failed")} -> HardwareId: {HardwareId}\r\n");
                                }
                            }// if (generateCardSuccessed)
                            else
                            {
                                SendCustomMessage(BRIRARIA.Utils.Common.Message_CreatedBatchCardsInsertedToDBFailed);
                                LogHardwareThread($"{BRIRARIA.Utils.Common.Message_CreatedBatchCardsInsertedToDBFailed}-> \r\n HardwareId: {HardwareId} \r\n");
                                Thread.Sleep(2000);
                            }
                        }
                        else
                        {
                            SendCustomMessage(BRIRARIA.Utils.Common.Message_CreatedBatchCardsFailed);
                            LogHardwareThread($"{BRIRARIA.Utils.Common.Message_CreatedBatchCardsFailed}-> \r\n HardwareId: {HardwareId} \r\n");
                            Thread.Sleep(2000);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHardwareThread($"ProcessSendCardForClientele failed -> HardwareId: {HardwareId}\r\nError: {ex.Message} ...\r\n");
                        SendCustomMessage("خطا در ارسال بسته کارت به سیستم ارباب رجوع");
                    }

                }

            }
            catch (Exception ex)
            {
                LogHardwareThread("SendCardForClientele error : " + Environment.NewLine + ex);
                SendCustomMessage("خطا در ارسال بسته کارت به سیستم ارباب رجوع");
                Thread.Sleep(1000);
            }
            finally
            {
                this.SendingCardForClienteleInProgress = false;
            }
        }
    }

    /// <summary>
    /// Sends the card numbers (Item2 of each tuple, as strings) to the provider address and returns
    /// the provider's count. Any exception is rethrown with only its message, and
    /// ProcessSendCardForClientele catches and reports it.
    /// </summary>
    long RegisterQrCardsAsync(List<Tuple<long, int>> cards)
    {
        try
        {
            var task = WebserviceHelper.WsHelper.RegisterQrCardsAsync(_ClienteleSetting.ProviderAddress, cards.Select(t => t.Item2.ToString()).ToList());
            // The wait is limited to 60 seconds, but reading Result afterwards still blocks until
            // the task finishes.
            task.Wait(60000);
            var result = task.Result;
            return result;
        }
        catch (Exception ex)
        {
            throw new Exception("RegisterQrCardsAsync -> error : \r\n" + ex.Message);
        }
    }

    /// <summary>
    /// Writes each card to the E500 as a user who verifies by face or RFID card, with Id and
    /// PersonalNumber set from Item1 and CardNumber from Item2. It connects first if needed and
    /// clears the hardware status in the finally block.
    /// </summary>
    bool SendCardsToDevice(List<Tuple<long, int>> cards)
    {
        int cnt = 0;
        try
        {
            if (!((BrirariaClocks.EClock)(Clock as BrirariaClocks.EClock_E500)).Connected)
                ((BrirariaClocks.Hardware)(Clock as BrirariaClocks.EClock_E500)).Connect();
            var success = false;
            foreach (var card in cards)
            {
                var userId = card.Item1;
                var cardNumber = card.Item2;
                // Cards with a user id of 0 or less are skipped. They are not counted in cnt, so
                // any such card in the list makes the method return false.
                if (userId <= 0)//داده تولید شده توسط نرم افزار است و به عنوان کاربر مجازی نمایش داده می شود که امکان حضور ندارد
                {
                    continue;
                }

                var userInfo = new StFaceFingerUserInfo
                {
                    Authority = FaceIdAuthority.User,
                    CardNumber = cardNumber.ToString(),
                    Id = userId,
                    Password = string.Empty,
                    Privilege = 0,
                    FaceImage = null,
                    FaceDataBytes = null,
                    PalmData = null,
                    UserName = $"{ "ارباب رجوع"} ({cardNumber})"
                };

                userInfo.PersonalNumber = userId.ToString();
                userInfo.VerifyStyle = ZkVerifyStyle.FaceOrRfIdCard;

                try
                {
                    success = ((BrirariaClocks.FaceFingerDevice)(Clock as BrirariaClocks.EClock_E500)).SetUserInfo(userInfo);
                    // DumpVirtualRecordCount is used as the pause in milliseconds between user
                    // writes, which spaces out the commands sent to the device.
                    Thread.Sleep(DumpVirtualRecordCount);
                    if (success) cnt++;
                }
                catch (Exception ex)
                {
                    var s = ex.Message;
                }
            }//foreach (var card in cards)
        }
        catch (Exception ex)
        {

        }
        finally
        {
            _brirariaDb?.UpdateHardwareStatus(HardwareId, string.Empty);
        }

        // Returns true only when every card in the list was written. For example, 70 cards with 69
        // successful writes returns false.
        return cards.Count == cnt;
    }

    /// <summary>
    /// Returns the provider's burnt-card result as an object, which the caller casts to string[].
    /// On any exception it logs and returns null, and the caller turns that into a count of -1.
    /// </summary>
    object GetBurntCard(DateTime lastSentDatetime)
    {
        try
        {
            var result = WebserviceHelper.WsHelper.GetBurntCards(_ClienteleSetting.ProviderAddress, lastSentDatetime);
            return result;
        }
        catch (Exception ex)
        {
            LogHardwareThread("GetBurntCard() -> error :" + Environment.NewLine + ex);
        }
        return null;
    }

    /// <summary>
    /// Waits up to 60 seconds for the bulk insert and returns whether it finished in that time. A
    /// faulted task makes Wait throw, and the caller's catch handles it.
    /// </summary>
    bool BulkInsertBurntCardsAsync(BRIRARIA.DataAccessLayer.Hardware.EOSDB brirariaDb, List<string> burntResultList)
    {
        var task = brirariaDb.BulkInsertBurntCardsAsync(burntResultList);
        var result = task.Wait(60000);
        return result;
    }

    /// <summary>
    /// Deletes each burnt card's user id from the E500 device. Returns true if at least one delete
    /// succeeded, and false for an empty list, a missing clock, another device type, or when no
    /// delete succeeded.
    /// </summary>
    bool DeleteUserFromDevice(List<string> burntResultList)
    {
        if (burntResultList.Count == 0 || Clock == null) return false;
        try
        {
            if (Clock is BrirariaClocks.EClocks_E500)
            {
                if (!((BrirariaClocks.EClock)(Clock as BrirariaClocks.EClocks_E500)).Connected)
                    ((BrirariaClocks.Hardware)(Clock as BrirariaClocks.EClocks_E500)).Connect();

                var status = false;
                foreach (var burnt in burntResultList)
                {
                    try
                    {
                        // Each entry is parsed as an Int64 user id. A bad entry or a device error
                        // is logged and the loop moves on to the next id.
                        if (!string.IsNullOrWhiteSpace(burnt) && ((BrirariaClocks.FaceFingerDevice)(Clock as BrirariaClocks.EClocks_E500)).DeleteUser(Convert.ToInt64(burnt)))
                            status = true;
                    }
                    catch (Exception ex)
                    {
                        LogHardwareThread("DeleteUserFromDevice() -> error :" + Environment.NewLine + ex);
                    }
                }
                return status;
            }
        }
        catch (Exception ex)
        {
            LogHardwareThread("DeleteUserFromDevice error : " + Environment.NewLine + ex.ToString());
        }
        return false;
    }

    #endregion

    #region [- Methods -]

    /// <summary>
    /// Returns the same device object when it is a Clock, StFaceZ or StFace, and null otherwise;
    /// callers use null to mean "not supported".
    /// </summary>
    BrirariaClocks.Device CastDevice(BrirariaClocks.Device device)
    {
        BrirariaClocks.Device tempClock = null;
        if (device is BrirariaClocks.Clock) tempClock = (BrirariaClocks.Clock)device;
        else if (device is StFaceZ) tempClock = (StFaceZ)device;
        else if (device is StFace) tempClock = (StFace)device;
        return tempClock;
    }

    /// <summary>
    /// Gives the same kind of result as CastDevice for the two device types that can re-download a
    /// log range, E500 and E512.
    /// </summary>
    BrirariaClocks.Device CastDeviceForDumpingAgain(BrirariaClocks.Device device)
    {
        BrirariaClocks.Device tempClock = null;
        if (device is EClocks_E500) tempClock = (BrirariaClocks.EClocks_E500)device;
        else if (device is EClocks_E512) tempClock = (BrirariaClocks.EClocks_E512)device;
        return tempClock;
    }

    /// <summary>
    /// Removes the temporary dump rows flagged as range re-downloads for one serial. It first reads
    /// their Id values, then deletes them in a single IN statement. The lock keeps two cancels from
    /// running at the same time.
    /// </summary>
    void DeleteDumpingRangeAgain(string hardwareSerialNumber)
    {
        lock (_deleteDumpiongAgainLock)
        {
            using (SqlConnection sqlConnection = new SqlConnection(_connectionString))
            {
                sqlConnection.Open();

                string sql = "SELECT Id FROM EClockDumpingTemp WHERE DumpingRangeFlag = 1 AND HardwareSerial = @HardwareSerial";
                var list = new List<long>();
                using (SqlCommand sqlCommand = new SqlCommand(sql, sqlConnection))
                {
                    sqlCommand.CommandTimeout = 300;
                    sqlCommand.Parameters.AddWithValue("@HardwareSerial", hardwareSerialNumber);
                    using (var reader = ExecuteReader(sqlCommand))
                    {
                        // A null reader is treated as "nothing to delete"; the using block
                        // disposes the connection on this return.
                        if (reader == null) return;
                        while (reader.Read())
                        {
                            list.Add(reader.GetInt64(0));
                        }
                    }
                }

                if (list.Count > 0)
                {
                    var sql2 = "DELETE FROM EClockDumpingTemp WHERE Id IN ({0})";
                    // The ids are Int64 values read from the table, so the joined list contains
                    // only digits and commas, for example "12,15,40".
                    var ids = string.Join(",", list);
                    sql2 = string.Format(sql2, ids);

                    try
                    {
                        using (SqlCommand sqlCommand = new SqlCommand(sql2, sqlConnection))
                        {
                            ExecuteNonQueryCommand(sqlCommand, 5, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHardwareThread("DeleteDumpingRangeAgain error : " + ex.Message + Environment.NewLine);
                    }

                }

                sqlConnection?.Close();
                sqlConnection?.Dispose();
            }
        }
    }

    /// <summary>
    /// Reads the date parts from fixed positions in the text: year 0-3, month 5-6, day 8-9, hour
    /// 13-14, minute 16-17. Text shorter than 16 characters after trimming leaves every value
    /// unchanged, which is 0 in GetDailyPassword.
    /// </summary>
    private void GetDateTimeItems(string currentDeviceDateTime, ref int year, ref int month, ref int day, ref int hour, ref int minute)
    {
        if (currentDeviceDateTime.Trim().Length < 16) return;
        year = int.Parse(currentDeviceDateTime.Substring(0, 4));
        month = int.Parse(currentDeviceDateTime.Substring(5, 2));
        day = int.Parse(currentDeviceDateTime.Substring(8, 2));
        hour = int.Parse(currentDeviceDateTime.Substring(13, 2));
        minute = int.Parse(currentDeviceDateTime.Substring(16, 2));
    }

    /// <summary>
    /// Parses one range item with the given culture by trying four patterns in order: dd/MM/yyyy,
    /// yyyy/MM/dd, yyyy-MM-dd and dd-MM-yyyy, each followed by HH:mm:ss. If none fits, it falls
    /// back to Convert.ToDateTime with the current culture, which may throw to the caller.
    /// </summary>
    private static void ChangeDateFormat(string[] rangeItems, int index, System.Globalization.CultureInfo calendar, ref DateTime date)
    {
        bool exCatch = false;
        try
        {
            date = DateTime.ParseExact(rangeItems[index], "dd/MM/yyyy HH:mm:ss"
            , calendar);
        }
        catch (FormatException) { exCatch = true; }

        if (exCatch)
        {
            try
            {
                // The caller has already put both items in yyyy/MM/dd HH:mm:ss form, so this
                // pattern is the one that normally matches, read in the calendar of the chosen
                // culture.
                date = DateTime.ParseExact(rangeItems[index], "yyyy/MM/dd HH:mm:ss"
                , calendar);
                exCatch = false;
            }
            catch (FormatException) { exCatch = true; }
        }
        if (exCatch)
        {
            try
            {
                date = DateTime.ParseExact(rangeItems[index], "yyyy-MM-dd HH:mm:ss"
                , calendar);
                exCatch = false;
            }
            catch (FormatException) { exCatch = true; }
        }

        if (exCatch)
        {
            try
            {
                date = DateTime.ParseExact(rangeItems[index], "dd-MM-yyyy HH:mm:ss"
                , calendar);
            }
            catch (FormatException) { date = Convert.ToDateTime(rangeItems[index]); }
        }

    }

    /// <summary>
    /// Picks a time today between 1:00 and 3:00 AM in whole minutes. random.Next(0, 120) returns 0
    /// to 119, so the latest possible time is 2:59; for example, 45 gives 1:45 AM.
    /// </summary>
    DateTime GetRandomTime()
    {
        DateTime from = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 0, 0);//set to 1:00 AM
        DateTime to = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 3, 0, 0);//set to 3:00 AM
        TimeSpan range = to - from;

        // A new Random is created on every call and seeded from the clock, so calls made very
        // close together can return the same time.
        Random random = new Random();
        TimeSpan randomTimeSpan = new TimeSpan(0, random.Next(0, (int)range.TotalMinutes), 0);

        DateTime randomDate = from + randomTimeSpan;
        return randomDate;
    }

    #endregion

    }
}
