/*
 * Reads a device's serial number, pulls records from the device, and stores them in SQL tables and
 * the parking module. ProcessGetSerial reads and retries the serial, writes it to the Hardware row
 * and validates it. GetRecordFromHardware gets one record from the virtual table, a PC-check queue
 * or the device, shrinks large images and widens timeouts after bad packets.
 * SaveRecordToBrirariaDbAndWinKart inserts that record under _winKartLock, retrying until it
 * succeeds or hits a duplicate key, then forwards it to WinKart, while the parking methods go
 * through _parking under _parkingLock. The OneByOne wrappers serialize device access through
 * Common.EClockConnectionLock, and flags such as CheckSerialErrorLock, _DeviceHasSerialProblem and
 * _counter persist between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Bootstrapper;
using BRIRARIA.WinKart;
using BrirariaClocks;
using AutoMapper;
using Timer = System.Threading.Timer;
using System.Security.Cryptography;
using BRIRARIA.DataAccessLayer;
using System.Runtime.Remoting.Messaging;
using ClockRecord = BrirariaClocks.ClockRecord;
using TCPIPConnection = BrirariaClocks.TCPIPConnection;


namespace BRIRARIA.Hardware.WinService
{
    public partial class HardwareThread
    {
        #region Get Serial

        /// <summary>
        /// Leaves HardwareSerial holding the digits of the device serial, a fixed string for
        /// special cases, or empty after a failure. CheckSerialErrorLock makes each run of failures
        /// log only once, and a valid serial clears it again.
        /// </summary>
        private void ProcessGetSerial(Device clock)
        {
            // For these RFID types in client mode the method returns at once, so HardwareSerial
            // keeps whatever value it already had.
            if ((_hardwareType == HardwareTypes.RFID_433 || _hardwareType == HardwareTypes.RFID_433_10) && IsClientMode)
                return;

            // A virtual device gets a fixed serial and never touches a connection.
            if (IsVirtual)
            {
                HardwareSerial = "84337420";
            }
            else
            {
                try
                {
                    // These defaults remain when Connection is not a TCPIPConnection, because the
                    // failed cast is swallowed below; HasPing then receives "--" and port 1001.
                    string hostNameOrAddress = "--";
                    int port = 1001;

                    try
                    {
                        hostNameOrAddress = ((TCPIPConnection)clock.Connection).IP;
                        port = ((TCPIPConnection)clock.Connection).Port;
                    }
                    catch { }

                    // With no ping the method returns without touching HardwareSerial or any error
                    // flag.
                    if (!HasPing(hostNameOrAddress, port)) return;

                    // The uppercased, trimmed model is used by the retry and logging checks. The
                    // TrimAll form with "-" and "_" is used only by the model test just below.
                    string hardwaremodel = HardwareModel.ToUpper().Trim();
                    string hardwareModel = hardwaremodel.TrimAll(new List<string> { "-", "_" }, false);

                    // Models matching these substrings get a fixed serial and return early, so
                    // neither the database registration nor the validity check runs for them.
                    if (hardwaremodel != null && (hardwareModel.Contains("STPRO") || hardwareModel.Contains("VIRDI")))
                    {
                        HardwareSerial = "84336420";

                        return;
                    }

                    // serialReadCount is pre-incremented inside the loop condition, so after the
                    // first read up to four more reads follow at 2 s intervals. That makes five
                    // reads and at most 8 s of sleeping, and only while the value is empty or a
                    // single character.
                    int serialReadCount = 0;
                    string getSerial = string.Empty;

                    try
                    {
                        getSerial = clock.GetSerial();

                        // Models containing either of the first two substrings are read once with
                        // no retry.
                        while (!hardwaremodel.Contains("VIRDI")
                               && !hardwaremodel.Contains("R2")
                               && (string.IsNullOrEmpty(getSerial) || getSerial.Trim().Length <= 1)
                               && (++serialReadCount) < 5)
                        {
                            Thread.Sleep(2000);
                            getSerial = clock.GetSerial();
                        }
                    }
                    catch (Exception ex)
                    {
                        // For a Clock using the UDP protocol a read failure falls back to a fixed
                        // serial. Every other failure is rethrown carrying only its message, which
                        // sends it to the outer catch.
                        if (clock is Clock && clock.Protocol.ToString().Contains(ProtocolType.UDP.ToString()))
                            getSerial = "84337122";
                        else
                            throw new Exception(ex.Message);
                    }

                    // Only the numeric characters of the raw value are kept, and a null read
                    // becomes an empty string first.
                    HardwareSerial = (getSerial ?? string.Empty).GetNumericChars().ToString().Trim();

                    if (!hardwaremodel.Contains("VIRDI")
                        || (hardwaremodel.Contains("VIRDI") && RegisterExtraLogs))
                        if (!CheckSerialErrorLock)
                            LogHardwareThread(string.Concat("ProcessGetSerial() -> HardwareSerial : " + HardwareSerial));

                    // The length test uses the raw getSerial, not the filtered HardwareSerial. A
                    // raw value of "A7" passes this test even though it leaves only "7" as the
                    // serial.
                    if (getSerial.Trim().Length > 1)
                    {
                        // The serial is stored first, and validation only runs afterwards.
                        RegisterDeviceSerialInDatabase();
                        _DeviceHasSerialProblem = false;

                        if (RegisterExtraLogs) LogHardwareThread(string.Concat("CheckHardwareValidSerial Start"));

                        // CheckHardwareValidSerial reports a problem by returning an exception
                        // instead of throwing it. A non-null result marks the device and is thrown
                        // here, so the outer catch empties HardwareSerial.
                        UnauthorizedAccessException checkHardwareValidSerial = CheckHardwareValidSerial(false);
                        if (checkHardwareValidSerial != null)
                        {
                            _DeviceHasSerialProblem = true;
                            throw checkHardwareValidSerial;
                        }
                        if (RegisterExtraLogs) LogHardwareThread(string.Concat("CheckHardwareValidSerial End"));

                        // Clearing the lock lets the next failure be logged again.
                        CheckSerialErrorLock = false;
                    }
                    else if (getSerial.Equals("0")) HardwareSerial = "00";
                    else HardwareSerial = string.Empty;
                }
                catch (Exception ex)
                {
                    // Only the first failure after a success is logged. The message is chosen by
                    // whether the device was already flagged or the error text contains the
                    // lookup-failure phrase, and that phrase also flags the device.
                    if (!CheckSerialErrorLock)
                    {
                        if (_DeviceHasSerialProblem)
                            LogHardwareThread(string.Concat("CheckHardwareValidSerial -> Device has serial problem in lock service : " + ex.Message));
                        else if (ex.Message.ToLower().Contains("not found in eosclocks"))
                        {
                            LogHardwareThread(ex.Message);
                            _DeviceHasSerialProblem = true;
                        }
                        else LogHardwareThread("ProcessGetSerial Error : " + ex.Message);

                        CheckSerialErrorLock = true;
                    }
                    // Every failure goes through LoginStElite, which only acts when the message
                    // asks for a login.
                    LoginStElite(clock, ex.Message);

                    HardwareSerial = string.Empty;
                }
            }
        }

        /// <summary>
        /// Holds Common.EClockConnectionLock for the whole read, so serial reads run one at a time
        /// with the other OneByOne calls that share that lock.
        /// </summary>
        private void ProcessGetSerialOneByOne(Device clock)
        {
            lock (Common.EClockConnectionLock)
            {
                ProcessGetSerial(clock);
            }
        }
        
        /// <summary>
        /// Writes HardwareSerial into this device's Hardware row, but only when the stored serial
        /// is blank or shorter than 8 characters, so a full stored serial is never overwritten.
        /// RFID_433 types and an empty serial or connection string skip the write.
        /// </summary>
        private void RegisterDeviceSerialInDatabase()
        {
            try
            {
                if (!string.IsNullOrEmpty(HardwareSerial) && !string.IsNullOrEmpty(_connectionString) && _hardwareType != HardwareTypes.RFID_433
                    && _hardwareType != HardwareTypes.RFID_433_10)
                {
                    using (EOSDB brirariaDb = new EOSDB(_connectionString, false)) //NOSONAR
                    {
                        DataAccessLayer.Hardware.Hardware selectedHardware =
                            brirariaDb.Hardwares.Where(h => h.HardwareId == HardwareId).FirstOrDefault();

                        if (selectedHardware != null && (selectedHardware.HardwareSerialNumber.Trim().Equals(string.Empty) || selectedHardware.HardwareSerialNumber.Trim().Length < 8))
                        {
                            // Makes up to five SubmitChanges attempts 1 s apart. Per-attempt
                            // errors are swallowed, and a success breaks out before the sleep.
                            for (int i = 0; i < 5; i++)
                            {
                                try
                                {
                                    selectedHardware.HardwareSerialNumber = HardwareSerial;
                                    brirariaDb.SubmitChanges();
                                    break;
                                }
                                catch (Exception) { }
                                Thread.Sleep(1000);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the retry loop, such as a failed context or query, are logged and
                // not rethrown.
                string mess = ex.Message;
                LogHardwareThread("RegisterDeviceSerialInDatabase error : " + mess);
            }
        }
        #endregion

        #region SaveRecordToParkingDb
        /// <summary>
        /// Returns the result text the parking module gives back, or an empty string when _parking
        /// is null.
        /// </summary>
        private string SaveRecordToParkingDb(ClockRecord crec)
        {
            string res = string.Empty;
            bool error = true;

            // This loop has no attempt limit and only ends once the parking module accepts the
            // record, or at once when there is no parking module.
            do
            {
                try
                {
                    lock (_parkingLock)
                    {
                        if (_parking != null)
                        {                           
                            _parking.SaveRecord(crec.ID, crec.DateTime, HardwareCode, out res);
                            error = false;
                        }
                    }
                    // error stays true only when _parking was null, and that case breaks out with
                    // an empty result instead of looping.
                    if (error) break;
                }
                catch (Exception ex)
                {
                    error = true;
                    LogHardwareThread("parking SaveRecord Error :" + Environment.NewLine + ex);

                    // After a failure it waits 50 rounds of DumpVirtualRecordCount milliseconds
                    // each, for example 5 s when that value is 100. Application.DoEvents processes
                    // pending Windows messages between the rounds.
                    for (int i = 0; i < 50; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(DumpVirtualRecordCount);
                    }
                }
            }
            while (error);

            return res;
        }

        /// <summary>
        /// Zeroes the whole underlying buffer, whose size is the stream capacity and not just its
        /// length, then resets position and length. The same MemoryStream can then be reused empty.
        /// </summary>
        private void Clear(ref MemoryStream source)
        {
            byte[] buffer = source.GetBuffer();
            Array.Clear(buffer, 0, buffer.Length);
            source.Position = 0;
            source.SetLength(0);
        }
        #endregion

        #region GetRecordFromHardware
        /// <summary>
        /// Awaits GetPcCheckRecord, which has no await of its own and so completes synchronously.
        /// </summary>
        private async Task<Record> StartPcCheckTemplate()
        {
            Record clockRecord = await GetPcCheckRecord();
            return clockRecord;
        }

        /// <summary>
        /// Returns the newest pending PC-check item, which is the last element, and ignores earlier
        /// ones. It returns null when cancellation was requested or the queue is empty.
        /// </summary>
        private async Task<Record> GetPcCheckRecord()
        {
            if (_cancellationTokenSource.IsCancellationRequested) return null;
            PCCheckRecord[] backItems = _clock.GetPCCheck();
            if (backItems.Length > 0)
                return backItems[backItems.Length - 1];
            return null;
        }

        private ClockRecord StartPcCheckTemplateStPro()
        {
            ClockRecord clockRecord = GetPcCheckRecordStPro();
            return clockRecord;
        }

        /// <summary>
        /// Does the same as GetPcCheckRecord but reads through a cast to Clock, without a Task.
        /// </summary>
        private ClockRecord GetPcCheckRecordStPro()
        {
            if (_cancellationTokenSource.IsCancellationRequested) return null;
            PCCheckRecord[] backItems = ((Clock)_clock).GetPCCheck();
            if (backItems.Length > 0)
                return backItems[backItems.Length - 1];
            return null;
        }

        /// <summary>
        /// Makes up to three attempts to get one record and returns the first non-null one, or
        /// null. Each attempt picks a single source: the virtual table, the PC-check queue of a
        /// Clock, or the device's normal record read.
        /// </summary>
        private ClockRecord GetRecordFromHardware(Device clock)
        {
            ClockRecord crec = null;
            // The IP only labels log lines, and a non-TCP connection leaves "--".
            string hostNameOrAddress = "--";

            try
            {
                hostNameOrAddress = ((TCPIPConnection)clock.Connection).IP;
            }
            catch { }

            for (int i = 0; i < 3; i++)
            {
                try
                {
                    if (IsVirtual)
                    {
                        // When Continue is false a virtual device stops at once with null.
                        if (!Continue) return null;
                        crec = (ClockRecord)_dbExportManager.GetRecordVirtual(DumpVirtualRecordCount);
                        // Each virtual record can change the shared HardwareCode before it is
                        // saved.
                        ChangeHardwareCodeByVirtualTableData(crec);
                    }
                    else if (clock is Clock && _clockPcCheckModeActivated && HasSoftwareIOCheckPermission && HasTodayPcCheckActivityPermission)
                    {
                        if (_cancellationTokenSource.IsCancellationRequested) return null;
                        // Only models whose trimmed name contains STSHINE or STPRO read the
                        // PC-check queue. Any other model leaves crec null and leaves the loop at
                        // the next check.
                        string trimedHardwareModel = this.HardwareModel.TrimAll(new List<string> { " ", "_", "-" }, true);
                        if (trimedHardwareModel.Contains("STSHINE"))
                            crec = StartPcCheckTemplate().Result as ClockRecord;
                        else if (trimedHardwareModel.Contains("STPRO"))
                            crec = StartPcCheckTemplateStPro();
                        // A null PC-check result means nothing is queued, so the loop stops
                        // instead of retrying.
                        if (crec == null)
                            break;
                    }
                    else
                        crec = (ClockRecord)clock.GetRecord();

                    if (crec != null)
                    {
                        // An image over 9000 bytes is compressed to 200×200 and written back into
                        // the record's own stream from position 0. The stream is then cut to the
                        // new length, so callers keep the same stream object.
                        if (crec.ImageData?.Length > 9000L)
                        {
                            if (RegisterExtraLogs)
                                LogHardwareThread(
                                    $"GetRecordFromHardware -> Image length : {crec.ImageData?.Length}{Environment.NewLine}");

                            byte[] smallerImage = Common.CompressImage(crec.ImageData.ToArray(), 200, 200);

                            if (smallerImage != null)
                            {
                                MemoryStream resizedImageStream = Common.ByteArrayToMemoryStream(smallerImage);
                                if (resizedImageStream != null)
                                {
                                    crec.ImageData.Position = 0;
                                    resizedImageStream.WriteTo(crec.ImageData);
                                    crec.ImageData.SetLength(resizedImageStream.Length);
                                }
                            }
                        }

                        // A good record resets the bad-record count and restores timeouts that
                        // earlier failures may have doubled.
                        _badRecordOccuredCount = 0;
                        clock.Connection.ReadTimeout = _defaultReadTimeout;
                        clock.Connection.WriteTimeout = _defaultWriteTimeout;
                        break;
                    }
                }
                catch (InvalidDataInRecordException ivdiex)
                {
                    // Timeouts are doubled only while they still equal the defaults. For example,
                    // 3000 becomes 6000 on the first bad packet and stays 6000 on later ones.
                    if (_defaultReadTimeout == clock.Connection.ReadTimeout)
                        clock.Connection.ReadTimeout *= 2;
                    if (_defaultWriteTimeout == clock.Connection.WriteTimeout)
                        clock.Connection.WriteTimeout *= 2;
                    _badRecordOccuredCount++;

                    // The raw packet bytes carried in the exception's Data are appended, with
                    // time, model and IP, to the bad-records log, and the log is flushed at once.
                    string packageRawData = ivdiex.Data["RecordRawData"].ToString();
                    if (!string.IsNullOrEmpty(packageRawData))
                    {
                        _badRecordsLog.WriteLine(
                            $"GetRecordFromHardware(Device clock) : CurrentDateTime = {DateTime.Now.ToString("yyyy/MM/dd HH:mm")} , PacketRawDate = {packageRawData}, Model = {clock.GetModel()} , IP = {hostNameOrAddress}");
                        _badRecordsLog.Flush();
                    }
                }
                catch (InvalidRecordException irex)
                {
                    // The same as the case above. Here the packet is logged before the timeouts
                    // are widened, and the loop then tries again.
                    _badRecordOccuredCount++;

                    string packageRawData = irex.Data["RecordRawData"].ToString();
                    
                    if (!string.IsNullOrEmpty(packageRawData))
                    {
                        _badRecordsLog.WriteLine(
                            $"GetRecordFromHardware(Device clock) : CurrentDateTime = {DateTime.Now.ToString("yyyy/MM/dd HH:mm")} , PacketRawDate = {packageRawData}, Model = {clock.GetModel()} , IP = {hostNameOrAddress}");
                        _badRecordsLog.Flush();
                    }

                    if (_defaultReadTimeout == clock.Connection.ReadTimeout)
                        clock.Connection.ReadTimeout *= 2;
                    if (_defaultWriteTimeout == clock.Connection.WriteTimeout)
                        clock.Connection.WriteTimeout *= 2;
                }
                catch (Exception ex)
                {
                    // Any other error may trigger a re-login when the message asks for one. It is
                    // logged and the next attempt follows.
                    LoginStElite(clock, ex.Message);
                    _badRecordsLog.WriteLine($"GetRecordFromHardware(Device clock) : CurrentDateTime = {DateTime.Now.ToString("yyyy/MM/dd HH:mm")} , Model = {HardwareModel} , IP = {hostNameOrAddress} , Error = {ex.Message}");
                    _badRecordsLog.Flush();
                }
            }

            return crec;
        }
        
        /// <summary>
        /// For a virtual record, a non-empty UserName is parsed as an integer into HardwareCode,
        /// and the result is then passed through the map table. A non-numeric UserName throws, and
        /// GetRecordFromHardware's general catch logs that.
        /// </summary>
        private void ChangeHardwareCodeByVirtualTableData(ClockRecord crec)
        {
            if (!string.IsNullOrEmpty(((FaceIdRecord)crec).UserName))
                HardwareCode = Convert.ToInt32(((FaceIdRecord)crec).UserName);

            HardwareCode = GetHardwareCodeFromMapTable(HardwareCode); //NOSONAR
        }

        /// <summary>
        /// Translates a service-side device code into its mapped code. For example, a row with
        /// WinServiceDeviceId 5 and EtsDeviceId 12 turns input 5 into 12, while a mapped value of 0
        /// keeps the input unchanged.
        /// </summary>
        private int GetHardwareCodeFromMapTable(int hardwareCode)
        {
            int ret;

            // The table is loaded from the database only while it is empty. If VirtualHardwareMaps
            // has no rows, the query runs again on every call.
            if (_virtualDeviceTable.Count == 0)
            {
                using (EOSDB brirariaDb = new EOSDB(_connectionString, false)) //NOSONAR
                {
                    FillHardwareCodeMapTable(brirariaDb);
                }
            }

            ret = _virtualDeviceTable.FirstOrDefault(n => n.WinServiceDeviceId == hardwareCode).EtsDeviceId;

            if (ret != 0)
                hardwareCode = ret;

            return hardwareCode;
        }

        /// <summary>
        /// Appends every VirtualHardwareMaps row to _virtualDeviceTable. Only the two ID columns
        /// are fetched, and existing entries are not cleared first.
        /// </summary>
        private void FillHardwareCodeMapTable(EOSDB brirariaDb)
        {
            var res = brirariaDb.VirtualHardwareMaps.Select(n => new {
                n.EtsDeviceId,
                n.WinServiceDeviceId
            }).ToList();

            foreach (var r in res)
            {
                var newMapTable = new HardwareCodeMaptable()
                {
                    EtsDeviceId = r.EtsDeviceId,
                    WinServiceDeviceId = r.WinServiceDeviceId,
                };

                _virtualDeviceTable.Add(newMapTable);
            }
        }

        /// <summary>
        /// Acts only when the error text, with spaces removed and lowercased, contains
        /// "neededlogin", and the device is a Clock whose model contains the checked substring.
        /// </summary>
        private void LoginStElite(Device clock, string errMessage)
        {
            if (errMessage.TrimAll(new List<string> { " " }, false).ToLower().Contains("neededlogin"))
            {
                if (clock is Clock && HardwareModel != null && HardwareModel.ToLower().Contains("st_elite"))
                {
                    // The stored password is decrypted each time, using the key string given here.
                    string loginPass = Crypto.RijndaelDecrypt(_stEliteLoginPassword, "LoginPassword");
                    bool loginSuccess = ((Clock)clock).StzLogin(loginPass);

                    // After a failed login it logs out, waits 1 s and makes one more login
                    // attempt.
                    if (!loginSuccess)
                    {
                        ((Clock) clock).StzLogOut();
                        Thread.Sleep(1000);
                        loginSuccess = ((Clock) clock).StzLogin(loginPass);
                    }
                }
            }
        }

        /// <summary>
        /// Runs GetRecordFromHardware while holding Common.EClockConnectionLock, so device reads do
        /// not overlap with other OneByOne calls.
        /// </summary>
        private ClockRecord GetRecordFromHardwareOneByOne(Device clock)
        {
            lock (Common.EClockConnectionLock)
            {
                try
                {
                    return GetRecordFromHardware(clock);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Raises OnHardwareStateChanged with a Connected state, the device identity fields and the
        /// current DateTime. Without subscribers it does nothing.
        /// </summary>
        private void SendHardwareConnectedState()
        {
            if (OnHardwareStateChanged == null) return;

            var state = new HardwareStateEventArgs(
                HardwareGroupId, HardwareGroupName, HardwareId, _hardware.TRTAdress, HardwareName, HardwareType,
                DateTime,
                HardwareStateType.Connected,
                HardwareCode, null, false);

            OnHardwareStateChanged(this, state);
        }
        #endregion

        #region ReadParkingRecords
        /// <summary>
        /// Returns whether the caller should go on to read a normal record. The newest PC-check
        /// item is passed to parking, its result is sent back to the clock, and accepted items
        /// advance the clock's queue.
        /// </summary>
        private bool ReadParkingPcCheckRecords(Clock clock, ref ClockRecord oldRec)
        {
            bool needNextRecord = true;
            PCCheckRecord[] backItems = clock.GetPCCheck();
            // Only a non-empty queue counts as activity. An empty one leads to a connection probe
            // once the check period has passed.
            if (backItems.Length > 0)
            {
                _lastReadPcCheckTickCount = Environment.TickCount;

                PCCheckRecord crec = backItems[backItems.Length - 1];
                // The same item as last time is not saved again, and the caller still gets true.
                if (crec.Equals(_oldPcCheckRecord))
                    return true;

                lock (_parkingLock)
                {
                    if (_parking != null)
                    {
                        try
                        {
                            string result, message, detailResult;
                            bool ret = _parking.SaveRecord(crec.ID, crec.DateTime, HardwareCode, out result, out message, out detailResult);
                            // The clock is told the outcome whether parking accepted the record or
                            // not.
                            clock.SetPCCheck(ret, result, message);

                            // This is set after SetPCCheck even when parking rejected the item, so
                            // that item is not resent. If SaveRecord throws, it is not set, and
                            // the next call tries the item again.
                            _oldPcCheckRecord = crec;
                            if (ret)
                            {
                                // Only accepted items advance the clock's queue, after a 1 s
                                // pause.
                                Thread.Sleep(1000);
                                clock.NextRecord();
                            }
                            // When accepted records also go to time attendance, the item is kept
                            // in _pcCheckRecord and false is returned so the caller handles it.
                            // Otherwise it is handed back through oldRec.
                            if (ret && _saveParkingToTimeAttendanceSystem)
                            {
                                _pcCheckRecord = crec;
                                needNextRecord = false;
                            }
                            else
                            {
                                _pcCheckRecord = null;
                                oldRec = crec;
                            }

                            SendHardwareGetRecordState(crec, detailResult);
                        }
                        catch (Exception ex)
                        {
                            LogHardwareThread($"Parking Error 1 : {Environment.NewLine}{ex}");
                        }
                    }
                }
            }
            else if (MustCheckPcCheckConnection())
            {
                CheckPcCheckConnection(clock);
            }

            return needNextRecord;
        }

        /// <summary>
        /// Runs ReadParkingPcCheckRecords while holding Common.EClockConnectionLock.
        /// </summary>
        private bool ReadParkingPcCheckRecordsOneByOne(Clock clock, ref ClockRecord oldRec)
        {
            lock (Common.EClockConnectionLock)
            {
                try
                {
                    return ReadParkingPcCheckRecords(clock, ref oldRec);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Calls IsEmpty only as a round trip to the device and ignores its result, then restarts
        /// the check period.
        /// </summary>
        private void CheckPcCheckConnection(Clock clock)
        {
            clock.IsEmpty();
            _lastReadPcCheckTickCount = Environment.TickCount;
        }

        private bool MustCheckPcCheckConnection()
        {
            // Returns true once at least MustCheckPcCheckConnectionPeriod ms have passed since the
            // last PC-check activity. For example, a last count of 10000, a current count of 25000
            // and a period of 10000 give 15000, so a check is due.
            bool mustCheck = false;
            int currTickCount = Environment.TickCount;

            // Environment.TickCount wraps around after int.MaxValue. If the current count is below
            // the last one, the elapsed time is counted across the wrap. For example, a last count
            // of int.MaxValue − 1000 and a current count of int.MinValue + 500 give 1501 ms. Equal counts never
            // trigger a check.
            if (currTickCount > _lastReadPcCheckTickCount)
                mustCheck = (currTickCount - _lastReadPcCheckTickCount >= MustCheckPcCheckConnectionPeriod);
            else if (currTickCount < _lastReadPcCheckTickCount)
                mustCheck = unchecked((uint)(currTickCount - _lastReadPcCheckTickCount)) >= MustCheckPcCheckConnectionPeriod;

            return mustCheck;
        }

        /// <summary>
        /// Does nothing without OnHardwareStateChanged subscribers, so in that case no status row
        /// is written either.
        /// </summary>
        private void SendHardwareGetRecordState(ClockRecord crec, string result, bool IsLimited = false)
        {
            if (OnHardwareStateChanged == null) return;

            // When the record has an image, it waits at most four MinSleepTime intervals for
            // _imagedInserted and then goes on even if the flag is still false.
            int cntr = 0;
            while (crec?.ImageData != null && !_imagedInserted
                   && (++cntr) < 5)
            {
                System.Threading.Thread.Sleep(MinSleepTime);
            }

            // The status text combines result, the IsLimited flag, record ID and timestamp,
            // separated by dashes.
            UpdateDatabaseHardwareInfo(HardwareInfoType.Status, $"NewRecord-{result}-{IsLimited}-{crec.ID}-{crec.DateTime.ToString("yyyy/MM/dd HH:mm:ss")}");
        }

        /// <summary>
        /// Lists ClockRecord rows with ReadPointer other than -1 whose ClockRecordId has no row yet
        /// in BRIRARIAPics..SrvIOPics. On error it logs and returns the empty table.
        /// </summary>
        private DataTable LoadReadImagesList()
        {
            DataTable readImagesList = new DataTable();
            // In GetIoImgAllRecsAutomatically2 mode an extra condition on two characters taken
            // from the last seven of RecordRawData is added. The trailing "And " joins it to the
            // next condition.
            string whereStr = _getIoImagesState == ClockGetIoImagesState.GetIoImgAllRecsAutomatically2
                ? "Substring(Right(RecordRawData,7),1,2) & 4 <> 4 And " : string.Empty;

            try
            {
                using (SqlConnection sqlCon = new SqlConnection(_connectionString))
                {                         //NOSONAR
                    SqlDataAdapter sda = new SqlDataAdapter(
                        "Select ClockRecordId,RecordId,RecordDateTime,ReadPointer From ClockRecord " +
                        "Where ReadPointer<>-1 And " + whereStr +
                        "ClockRecordId Not In(Select Id From BRIRARIAPics..SrvIOPics)", sqlCon); //NOSONAR
                    sda.Fill(readImagesList);
                }
            }
            catch (Exception ex)
            {
                LogHardwareThread("Load Read Images List Error :" + ex);
            }

            return readImagesList;
        }

        #endregion

        /// <summary>
        /// Inserts the record under _winKartLock and returns the WinKart result or an empty string.
        /// The record goes into ClockRecord, or into ClockRecordForUnsuccessful for a Clock record
        /// whose ID equals StShineHasErrorId, and is then copied to the monitoring table. Any image
        /// is saved next, then WinKart.
        /// </summary>
        private string SaveRecordToBrirariaDbAndWinKart(ClockRecord crec, bool isNeedSaveToWinkartDb = true,
            bool IsLimited = false, bool existInSmsPersonItems = false)
        {
            string mess = string.Empty;

            lock (_winKartLock)
            {
                // A null RawData is replaced with an empty string so the length test below cannot
                // throw.
                if (crec.RawData == null) crec.RawData = string.Empty;
                bool error; int row = 0;
                string columnInsert = string.Empty;
                string columnValues = string.Empty;

                // The StatusForClientele column is added to the insert only when the feature is
                // on, its setting is active, and a PC-check result text exists.
                bool hasClienteleFeature = Common.HasClienteleFeature && _ClienteleSetting != null &&
                                              _ClienteleSetting.Isactive && !string.IsNullOrWhiteSpace(_pcCheckResultForClientele);
                if (hasClienteleFeature)
                {
                    columnInsert = ", StatusForClientele";
                    columnValues = ",@StatusForClientele";
                }

                do
                {
                    // mess is cleared on every pass, so a failed pass that loops again leaves no
                    // message behind.
                    mess = string.Empty;

                    try
                    {
                        using (SqlConnection sqlCon = new SqlConnection(_connectionString))
                        {                         //NOSONAR
                            SqlCommand sqlCommand = sqlCon.CreateCommand();

                            sqlCommand.CommandText = 
                                "Insert Into [" +
                                    (!(Clock is Clock && crec.ID == StShineHasErrorId) ? "ClockRecord" : "ClockRecordForUnsuccessful") +
                                "](HardwareGroupId,HardwareId,HardwareAddress,HardwareCode," +
                                "RecordId,RecordDateTime,RecordRawData,ReadPointer,WinKartIISP1,WinKartIISP2,RecordSource," +
                                "IoType,IsMission,IsVacation,AbsenceType,Limited"+ columnInsert + ") " +
                                "Values(@HardwareGroupId,@HardwareId,@HardwareAddress,@HardwareCode,@RecordId," +
                                "@RecordDateTime,@RecordRawData,@ReadPointer,@WinKartIISP1,@WinKartIISP2," +
                                "@RecordSource,@IoType,@IsMission,@IsVacation,@AbsenceType,@IsLimited"+ columnValues + ")";

                            sqlCommand.Parameters.AddWithValue("@HardwareGroupId", HardwareGroupId);
                            sqlCommand.Parameters.AddWithValue("@HardwareId", HardwareId);
                            sqlCommand.Parameters.AddWithValue("@HardwareAddress", _hardware.TRTAdress);
                            sqlCommand.Parameters.AddWithValue("@HardwareCode", HardwareCode.ToString());
                            sqlCommand.Parameters.AddWithValue("@RecordId", crec.ID);
                            sqlCommand.Parameters.AddWithValue("@RecordDateTime", crec.DateTime);

                            string rawData = string.Empty;

                            if (crec.RawData.Length <= DumpVirtualRecordCount)
                                rawData = crec.RawData;
                            else
                                rawData = crec.RawData.Substring(0, 99);

                            sqlCommand.Parameters.AddWithValue("@RecordRawData", rawData);
                            sqlCommand.Parameters.AddWithValue("@ReadPointer", crec.ReadPointer);
                            sqlCommand.Parameters.AddWithValue("@RecordSource", GetRecordSource(crec));
                            sqlCommand.Parameters.AddWithValue("@IoType", GetRecordIoType(crec));
                            sqlCommand.Parameters.AddWithValue("@IsMission", crec.IsMission ? 1 : 0);
                            sqlCommand.Parameters.AddWithValue("@IsVacation", crec.IsLeaveOfAbsence ? 1 : 0);
                            // AbsenceType is stored shifted by one so that 0 means none. For
                            // example, a mission with AbsenceType 0 stores 1, and a record with
                            // neither flag, or a negative type, stores 0.
                            sqlCommand.Parameters.AddWithValue("@AbsenceType", (crec.IsMission || crec.IsLeaveOfAbsence) && crec.AbsenceType >= 0 ? (crec.AbsenceType + 1) : 0);
                            sqlCommand.Parameters.AddWithValue("IsLimited", IsLimited ? 1 : 0);
                            
                            if (!string.IsNullOrWhiteSpace(columnInsert) && !string.IsNullOrWhiteSpace(columnValues))
                                sqlCommand.Parameters.AddWithValue("StatusForClientele", _pcCheckResultForClientele);

                            // WinKartIISP1 stores 1 only when a WinKart object exists and has
                            // IntelligentIOStateProcessing set.
                            if (_winKart == null)
                                sqlCommand.Parameters.AddWithValue("@WinKartIISP1", 0);
                            else
                                sqlCommand.Parameters.AddWithValue("@WinKartIISP1", _winKart.IntelligentIOStateProcessing ? 1 : 0);

                            sqlCommand.Parameters.AddWithValue("@WinKartIISP2", 0);
                            sqlCon.Open();

                            row = sqlCommand.ExecuteNonQuery();

                            // Records sent to the unsuccessful table skip the monitoring copy.
                            if ((Clock is Clock && crec.ID == StShineHasErrorId))
                            {

                            }
                            else
                            {
                                #region Monitoring
                                // The same command and parameters are reused, and only the table
                                // name is changed by text replacement. The pattern only matches
                                // the ClockRecord form, which is the only one that reaches this
                                // branch.
                                sqlCommand.CommandText =
                                    sqlCommand.CommandText.Replace("[Clock" + "Record](Ha", "[Clock" + "Record"+ "4Monitoring](Ha");
                                row = sqlCommand.ExecuteNonQuery();

                                // _counter cycles modulo DumpVirtualRecordCount, so rows older
                                // than one day are removed once per that many records. With a
                                // value of 100, this happens on the 1st, 101st and 201st save.
                                if (_counter == 0)
                                {
                                    // Makes up to three delete attempts, MinSleepTime apart.
                                    // Parameters are cleared because the delete uses none.
                                    for (int i = 0; i < 3; i++)
                                    {
                                        try
                                        {
                                            sqlCommand.CommandText = "DELETE" + " FROM " + "[EOSDB].[dbo].[ClockRecord4Monitoring] WHERE RecordDateTime < DATEADD(day, -1, GETDATE()) ";
                                            sqlCommand.Parameters.Clear();
                                            sqlCommand.ExecuteNonQuery();
                                            break;
                                        }
                                        catch (Exception)
                                        {
                                            System.Threading.Thread.Sleep(MinSleepTime);
                                        }
                                    }
                                }
                                _counter++;
                                _counter = _counter % DumpVirtualRecordCount;
                                #endregion
                            }
                            #region Image
                            // Finds the newest ClockRecordId matching group, device, record ID and
                            // timestamp in the table just written, and passes it to
                            // SaveRecordIoImage with the image stream.
                            if (crec.ImageData != null)
                            {
                                int recordIndex = -1;
                                SqlDataAdapter sda = new SqlDataAdapter(
                                    "Select Top 1 ClockRecordId From "+((Clock is Clock && crec.ID == StShineHasErrorId) ? "ClockRecordForUnsuccessful": "ClockRecord")+" " +
                                    "Where HardwareGroupId=@HardwareGroupId And HardwareId=@HardwareId And " +
                                    "RecordId=@RecordId And RecordDateTime=@RecordDateTime " +
                                    "Order By ClockRecordId Desc", sqlCon); //NOSONAR

                                sda.SelectCommand.Parameters.AddWithValue("@HardwareGroupId", HardwareGroupId);
                                sda.SelectCommand.Parameters.AddWithValue("@HardwareId", HardwareId);
                                sda.SelectCommand.Parameters.AddWithValue("@RecordId", crec.ID);
                                sda.SelectCommand.Parameters.AddWithValue("@RecordDateTime", crec.DateTime);
                                DataTable dtRecordIndex = new DataTable();
                                sda.Fill(dtRecordIndex);

                                recordIndex = (int)dtRecordIndex.Rows[0][0];
                                SaveRecordIoImage(sqlCommand, recordIndex, crec.ImageData, crec.ID, Clock is Clock);
                            }
                            #endregion
                            sqlCon?.Close();
                        }
                        
                        error = false;
                        SaveRecordToBrirariaDbAndWinKartLock = false;
                    }
                    catch (Exception ex)
                    {
                        // A duplicate key is detected from the exception text and treated as done.
                        // The record is not retried, and mess stays empty.
                        if (ex.ToString().Contains("Cannot insert duplicate key in object"))
                        {
                            error = false;
                            // SaveRecordToBrirariaDbAndWinKartLock means each run of failures is
                            // logged only once. A successful insert resets it.
                            if (!SaveRecordToBrirariaDbAndWinKartLock)
                            {
                                LogHardwareThread("Insert Record in DB Error : record was duplicate !!!!!!!!!!!!!!!!!!!!!!!!!!");
                                SaveRecordToBrirariaDbAndWinKartLock = true;
                            }
                        }
                        else
                        {
                            // Any other error updates LastError and the device status, sleeps
                            // MaxSleepTime, and then retries the same record with no limit while
                            // still holding _winKartLock.
                            mess = "Error," + ex.Message;
                            error = true;

                            if (!SaveRecordToBrirariaDbAndWinKartLock)
                            {
                                LogHardwareThread("Insert Record in DB Error :" + ex);
                                SaveRecordToBrirariaDbAndWinKartLock = true;
                            }

                            string mes = "Problem to insert record in EOSDB...";
                            LastError = LastError + "\n" + mes;
                            UpdateDatabaseHardwareInfo(HardwareInfoType.Status, mes);

                            System.Threading.Thread.Sleep(MaxSleepTime);
                        }
                    }
                }
                while (error);
                
                #region Save To Win Kart db
                // Forwarding to WinKart needs an empty message, the caller's request and at least
                // one affected row. Unsuccessful-table records, limited records and records found
                // in the SMS person items are never forwarded.
                if (string.IsNullOrEmpty(mess) & isNeedSaveToWinkartDb && row > 0)
                {
                    if ((!(Clock is Clock && crec.ID == StShineHasErrorId)) && !IsLimited && !existInSmsPersonItems)
                        mess = SaveRecordToWinKartDb(crec);
                }
                #endregion
                
            }
            return mess;
        }
    }
}
