/*
 * Startup and child-window plumbing for the main hardware manager form. CheckDataBaseConnection
 * opens the application database and creates the shared _brirariaDb context, prompting for a new
 * connection through FrmConnectDB until one opens or the user gives up. LoadApplicationSettings
 * and SetServiceList each build a short-lived EOSDB whose needUpdate flag comes from
 * CheckAssemblyChangeModifyDate, and copy stored settings and service rows into AppUtils and
 * _dbServicesList. When the lock service grants it, a virtual hardware group, hardware and TCP/IP
 * connection are added through _brirariaDb, and InitializeServiceController turns _dbServicesList
 * into Windows service monitors. Child forms get their own ribbon tab whose Tag points back at the
 * form; the Save and Close handlers use that link to close the form, re-enable its launch buttons
 * and remove the tab.
 */
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.DataAccessLayer.Hardware.Record;
using BRIRARIA.Utils;
using static BRIRARIA.Utils.Common;
using BrirariaClocks;
using Briraria.LockAdaptor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using System.Threading;
using BRIRARIA.HardwareManager.Properties;
using PelriLio;
using TCPIPConnection = BRIRARIA.DataAccessLayer.Hardware.TCPIPConnection;
using System.Net;
using Settings = BRIRARIA.HardwareManager.Properties.Settings;
using ConnectionType = BRIRARIA.DataAccessLayer.Hardware.ConnectionType;
using MessageBox = PelriLio.MessageBox;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Copies the stored settings row into the static AppUtils fields and pushes the date type
        /// and ping flag into the service form. It then runs the lock check and, when table dumping
        /// is allowed, adds the virtual hardware rows. The EOSDB opened here is disposed at the
        /// end, but CreateTableDumpedItems works on the shared _brirariaDb, so
        /// CheckDataBaseConnection must have set that field before this runs.
        /// </summary>
        private void LoadApplicationSettings()
        {
            bool needUpdate = CheckAssemblyChangeModifyDate();
            using (var brirariaDb = new EOSDB(AppUtils.ApplicationConnectionStr, needUpdate))
            {
                LightSetting settings = brirariaDb.GetApplicationSettings();
                // With no settings row, every AppUtils value keeps what it held before, and the
                // lock check below still runs.
                if (settings != null)
                {
                    AppUtils.ApplicationDateType = settings.DateType;

                    // Each encrypted field has its own key string. The password's key below also
                    // includes the trimmed user name, so the stored password is tied to that user
                    // name.
                    AppUtils.UserDataConnectionString = Crypto.RijndaelDecrypt(settings.UserDataConnString, "userDataConnectionString");
                    AppUtils.ParkingDBConnectionString = Crypto.RijndaelDecrypt(settings.ParkingDBConnString, "ParkingDBConnString");
                    // Any stored value other than the integer of WebServiceReference, including
                    // unknown numbers, falls back to SqlClient.
                    AppUtils.UserDataConnectionTypeMode = settings.UserDataConnectionType == (int)AppUtils.UserDataConnectionMode.WebServiceReference ? AppUtils.UserDataConnectionMode.WebServiceReference : AppUtils.UserDataConnectionMode.SqlClient;

                    AppUtils.UserDataServiceEndPointIp = settings.UserDataServiceEndPointIp;
                    AppUtils.UserDataServicePort = settings.UserDataServicePort;
                    AppUtils.UserDataServiceUserName = settings.UserDataServiceUserName ?? string.Empty;

                    AppUtils.ShowAllServicesManager = settings.ShowAllServicesManager;

                    AppUtils.IsServiceX64 = settings.IsServiceX64;

                    // A password that fails to decrypt leaves an empty password instead of
                    // stopping the load. A null user name with a non-empty password also ends in
                    // the catch, because Trim throws on null.
                    try
                    {
                        if (!string.IsNullOrEmpty(settings.UserDataServicePassword))
                            AppUtils.UserDataServicePassword = Crypto.RijndaelDecrypt(settings.UserDataServicePassword, "BRIRARIA.HardwareManager" + settings.UserDataServiceUserName.Trim());
                    }
                    catch
                    {
                        AppUtils.UserDataServicePassword = string.Empty;
                    }

                    AppUtils.LoggingEvents = settings.LoggingEvents;
                    AppUtils.HasPingControl = settings.HasPingControl;

                    // The service form may not exist yet at startup. When it does, it is updated
                    // here so that a reload, such as the one after FrmSettings saves, reaches it
                    // at once.
                    if (_frmService != null)
                    {
                        _frmService.SetDateType(AppUtils.ApplicationDateType);
                        _frmService.HasPingControl(settings.HasPingControl);
                    }
                }

                try
                {
                    // The order of && matters: SetPermissionFromLockService is what sets
                    // _hasTableDumpPermission, so it must run first. When it returns false, the
                    // flag is not read.
                    if (SetPermissionFromLockService() && _hasTableDumpPermission)
                    {
                        CreateTableDumpedItems();
                        // Only a super user gets this button, and only on this path. If the lock
                        // check fails, the button's Enabled state is left as it was.
                        btnVirtualHardwareMaptableSetting.Enabled = (DALUtils.ApplicationUserType == UserType.SuperUser);
                    }
                }
                catch (Exception ex)
                {
                    // Errors from the lock check or from adding the virtual rows are only logged,
                    // so startup goes on without them.
                    AppUtils.Log("GetTableDumpPermissionFromLock() --> Error : \r\n " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Runs a fixed list of existence checks for functions, views, tables and columns, and
        /// returns true as soon as one of them reports a missing object. It returns false only when
        /// every check passes.
        /// </summary>
        private bool CheckAssemblyChangeModifyDate()
        {
            // The checking context is built with false, so building it does not depend on the flag
            // it is computing.
            using (var brirariaDb = DALUtils.CreateNewEOSDB(false))
            {
                List<Func<bool>> listToCheck = new List<Func<bool>>
                {
                    () => { return brirariaDb.CheckFunctionExists("GetLastFirmwareVersion"); },
                    () => { return brirariaDb.CheckColumnInViewOfTable("vwHardware", "UpdateSign"); },
                    () => { return brirariaDb.CheckColumnInViewOfTable("InvalidZKSerialsForUpdate", string.Empty); },
                    () => { return brirariaDb.CheckColumnInViewOfTable("UserHardwareDumpRecords", string.Empty); },
                    () => { return brirariaDb.CheckColumnInViewOfTable("PersonItems", "HasRelayPermission"); },
                    () => { return brirariaDb.CheckColumnInViewOfTable("HardwareGroup", "DonotCheckForRepeatRecords"); },
                    () => { return brirariaDb.CheckColumnInViewOfTable("ClienteleSentCards", "BatchNumber"); },
                    () => { return brirariaDb.CheckColumnInViewOfTable("ClienteleSetting", "SendToDeviceFromTime"); },
                    () => { return brirariaDb.CheckColumnInViewOfTable("ClienteleSetting", "IsActive"); },
                    () => { return brirariaDb.CheckColumnInViewOfTable("ClienteleSentCardsHistory", "SentToDeviceResult"); },
                    () => { return brirariaDb.CheckColumnInViewOfTable("vwClienteleDevices", string.Empty); },
                    () => { return brirariaDb.CheckColumnInViewOfTable("ClockRecord", "StatusForClientele"); },
                    () => { return brirariaDb.CheckColumnInViewOfTable("UserHardwareDumpRecords", "StatusForClientele"); },
                };
                // Any() stops at the first check that returns false, so later checks do not run
                // once one object is found missing. The result becomes the needUpdate flag passed to every
                // EOSDB built from it.
                return listToCheck.Any(check => !check());
            }
        }

        /// <summary>
        /// Returns 0 when the shared context is not created yet or GetHardwares returns null;
        /// otherwise it counts the returned hardware.
        /// </summary>
        private int GetHardwareCount()
        {
            if (_brirariaDb == null) return 0;

            var hardwares = _brirariaDb.GetHardwares(true, 0);
            return hardwares == null ? 0 : hardwares.Count();
        }

        /// <summary>
        /// Wraps SetServiceList. If an exception escapes it, one fallback service entry on the
        /// loopback address is appended, so that InitializeServiceController still has a service to
        /// monitor. SetServiceList clears the list first, so after a failure before any row is
        /// read, this entry is the only one.
        /// </summary>
        private void SetServiceListData()
        {
            try
            {
                SetServiceList();
            }
            catch (Exception ex)
            {
                AppUtils.Log("SetServiceListData() -> error : " + ex.Message);
                _dbServicesList.Add(new ServiceItems
                {
                    Id = 1,
                    Port = 15960,
                    ServiceName = "WinService",
                    IpAddress = "127.0.0.1",
                    IsActive = true,
                    AliasName = string.Empty,
                    ConnectionString = string.Empty,
                    ClockPushData = string.Empty,
                    IsServiceValidIp = false
                });
            }
        }

        /// <summary>
        /// Rebuilds _dbServicesList from the MultiServiceSettings rows that pass
        /// MultiServiceCondition, trimming the service name and IP of each. Rows with a null IP are
        /// dropped. A null settings table leaves the list empty.
        /// </summary>
        private void SetServiceList()
        {
            // The list is cleared first so that repeated calls do not duplicate entries.
            _dbServicesList?.Clear();

            bool needUpdate = CheckAssemblyChangeModifyDate();
            using (var brirariaDb = new EOSDB(AppUtils.ApplicationConnectionStr, needUpdate))
            {
                try
                {
                    var multiServiceSettings = brirariaDb.MultiServiceSettings;
                    if (multiServiceSettings == null) return;

                    var services =
                        multiServiceSettings.Where(MultiServiceCondition()).ToList();

                    services.ForEach(n =>
                    {
                        // A row with an IP but a null ServiceName throws in Trim. The catch below
                        // then handles it, keeping the rows added before it.
                        if (n.IpAddress != null)
                            _dbServicesList.Add(new ServiceItems
                            {
                                Id = n.Id,
                                Port = n.Port,
                                ServiceName = n.ServiceName.Trim(),
                                IpAddress = n.IpAddress.Trim(),
                                IsActive = n.IsActive,
                                AliasName = n.AliasName,
                                ConnectionString = n.DBConnectionString,
                                ClockPushData = n.ClockPushDatas,
                                IsServiceValidIp = n.IsServiceValidIp
                            });
                    });
                }
                catch (Exception ex1)
                {
                    // Query errors are shown to the user in a message box rather than rethrown, so
                    // SetServiceListData's fallback entry is not added for them.
                    string exStr = ex1.Message;
                    MessageBox.Show(ex1.Message);
                }
            }
        }
        /// <summary>
        /// Returns false at once when the lock service is switched off in settings. Otherwise it
        /// reads the host, port and timeout from settings and verifies the dongle through the lock
        /// service. On success it stores the permission flags and returns true; any error result or
        /// exception is logged with the host and port, and returns false.
        /// </summary>
        private bool SetPermissionFromLockService()
        {
            if (!Settings.Default.LockServiceActivate) return false;

            // The wait cursor is set before the network call, and DoEvents lets it paint before
            // the UI thread blocks.
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            string host = Settings.Default.LockServiceIp;
            int defLockPort = 17590;
            int.TryParse(Settings.Default.LockServicePort, out defLockPort);

            int timeOut = 10000;
            int.TryParse(Settings.Default.LockServiceTimeOut, out timeOut);

            try
            {
                var _lockDateKeyStr = "2021/12/27";

                LockAdaptor lockAdaptor;
                var dong = new Dongle(ApplicationType.WinServiceApp, host, defLockPort, timeOut, Convert.ToDateTime(_lockDateKeyStr));
                // The lock adaptor comes back through the out parameter and is read only when the
                // result is NoError.
                DongleErrorType dongleErrorType = dong.VerifyAndGetLockData(out lockAdaptor);
                if (dongleErrorType == DongleErrorType.NoError)
                {
                    // This flag is set for every successful verification, whatever the lock data
                    // holds.
                    _hasReadFromExcelFile = true;
                    // The adaptor is cast to WinServiceLockAdaptor to read the feature flags. Any
                    // other adaptor type throws InvalidCastException, which the catch below logs
                    // as a failed connection.
                    _hasTableDumpPermission = ((WinServiceLockAdaptor)lockAdaptor).HasDatabaseTableDumpingPermission;
                    _hasClientelePermission = ((WinServiceLockAdaptor)lockAdaptor).HasClienteleFeature;

                    AppUtils.HasClienteleFeature = _hasClientelePermission;
                    // The history button needs both the client feature from the lock and a super
                    // user.
                    ribbonBtnShowClienteleSendCardHistory.Enabled = (_hasClientelePermission && DALUtils.ApplicationUserType == UserType.SuperUser);

                    AppUtils.Log(string.Format("HasTableDumpPermission : {0} - HasReadFromExcelFile : {1} - HasClientelePermission : {2}", 
                        _hasTableDumpPermission, _hasReadFromExcelFile ,_hasClientelePermission));
                    return true;
                }
                else
                {
                    AppUtils.Log(string.Format("Connecting to lock service with IP : {0} and Port : {1} failed", host, defLockPort));
                    return false;
                }
            }
            catch(Exception ex)
            {
                AppUtils.Log(string.Format("Connecting to lock service with IP : {0} and Port : {1} failed --> Error : \r\n {2}", host, defLockPort, ex.ToString()));
                return false;
            }
            finally
            {
                // The finally block also runs after the returns above, so the cursor is restored
                // on success, failure and exception alike.
                Cursor = Cursors.Default;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Ensures that the shared context holds a virtual hardware group and a virtual hardware
        /// with its TCP/IP connection. An existing virtual group is reused. The hardware and its
        /// connection are added only when no virtual hardware exists at all, so an existing virtual
        /// hardware is never changed here.
        /// </summary>
        private void CreateTableDumpedItems()
        {
            int hardwareGroupId = 0;
            var hardwareGroup = _brirariaDb.HardwareGroups.FirstOrDefault(n => n.IsVirtual == true);
            if (hardwareGroup == null)
            {
                var hardwareGroupNew = GetHardwareGroupInstance();
                // Tries the insert up to three times, waiting 50 ms after each failure, and stops
                // at the first SubmitChanges that succeeds. If all three fail, nothing is logged
                // and the code goes on with the new object.
                for (var i = 0; i < 3; i++)
                {
                    try
                    {
                        _brirariaDb.HardwareGroups.InsertOnSubmit(hardwareGroupNew);
                        _brirariaDb.SubmitChanges();
                        break;
                    }
                    catch (Exception ex)
                    {
                        Thread.Sleep(50);
                    }
                }

                // The id is read from the new object after the loop, so it holds whatever the
                // submit wrote back into it.
                hardwareGroupId = hardwareGroupNew.HardwareGroupId;
            }
            else
                hardwareGroupId = hardwareGroup.HardwareGroupId;

            // This search covers all hardware, not just the group found above.
            if (_brirariaDb.Hardwares.FirstOrDefault(n => n.IsVirtual == true) == null)
            {
                var hardwareNew = GetHardwareInstance(hardwareGroupId);
                for (var i = 0; i < 3; i++)
                {
                    try
                    {
                        _brirariaDb.Hardwares.InsertOnSubmit(hardwareNew);
                        _brirariaDb.SubmitChanges();
                        break;
                    }
                    catch (Exception ex)
                    {
                        Thread.Sleep(50);
                    }
                }

                //Connection
                TCPIPConnection connectionNew = GetConnectionInstance(hardwareNew);
                // The connection refers to hardwareNew through its Hardware property, so it is
                // inserted only after the hardware's own insert loop.
                for (var i = 0; i < 3; i++)
                {
                    try
                    {
                        _brirariaDb.Connections.InsertOnSubmit(connectionNew);
                        _brirariaDb.SubmitChanges();
                        break;
                    }
                    catch (Exception ex)
                    {
                        Thread.Sleep(50);
                    }
                }
            }
        }

        /// <summary>
        /// Builds an unsaved TCPIP_G4 connection for the given hardware, pointing at the loopback
        /// address with fixed port and timeout values. The G4 device fields are left empty or zero.
        /// </summary>
        private TCPIPConnection GetConnectionInstance(BRIRARIA.DataAccessLayer.Hardware.Hardware hardware)
        {
            var connectionNew = new TCPIPConnection();
            connectionNew.ConnectionType = ConnectionType.TCPIP_G4;
            connectionNew.Hardware = hardware;
            connectionNew.ReadTimeout = 10000;
            connectionNew.WriteTimeout = 5000;
            connectionNew.IPAddress = "127.0.0.1";
            connectionNew.PortNumber = 1001;
            connectionNew.DnsAddress = string.Empty;
            connectionNew.G4Device_Channel = "0";
            connectionNew.G4Device_IpAdress = string.Empty;
            connectionNew.G4Device_Port = 0;
            return connectionNew;
        }

        /// <summary>
        /// Builds an unsaved hardware group named from the resources. The IsVirtual flag is what
        /// CreateTableDumpedItems searches for later, so the group is created only once.
        /// </summary>
        private HardwareGroup GetHardwareGroupInstance()
        {
            return new HardwareGroup
                {
                    HardwareGroupName = AppResources.DatabaseTable,
                    IsVirtual = true
                };
        }

        /// <summary>
        /// Builds an unsaved, inactive virtual ZK hardware in the given group, with empty strings
        /// and false flags for its state fields. Later runs of CreateTableDumpedItems find it by
        /// IsVirtual and do not add another.
        /// </summary>
        private BRIRARIA.DataAccessLayer.Hardware.Hardware GetHardwareInstance(int hardwareGroupId)
        {
            return new BRIRARIA.DataAccessLayer.Hardware.Hardware
            {
                HardwareName = AppResources.DatabaseTable,
                HardwareCode = 1,
                HardwareGroupId = hardwareGroupId,
                IsVirtual = true,
                HardwareSerialNumber = string.Empty,
                HardwareType = HardwareTypes.ZKDevices,
                IsActive = false,
                ProtocolType = ProtocolType.TCPIP_G4,
                SupportDumpingWithRange = false,
                PcCheckFailMessage = string.Empty,

                Face120_160DeleteRecDayOfMonth = 0,
                Face120_160DeleteRecTime = "23:00",
                MultiServiceSettingId = 1,
                DeviceId = 1,
                LastDumpDateTime = string.Empty,
                FirmwareVersion = string.Empty,
                Model = string.Empty,
                GetDateTimeAction = false,
                ChangeHardwarePasswordAction = "-1",
                DaylighSavingStatusAction = "-1",
                RangeDumpingValueAction = string.Empty,
                DisableHardwareAction = false,
                Status = string.Empty,
                IsConnected = false,
                ThreadStarted = false,
                SetAutoRecorveryAction = string.Empty,
                LastError = string.Empty,
                NeedFirmwareUpdate = false,
                PersistDateTimeUpdate = DateTime.Now
            };
        }

        /// <summary>
        /// Returns true once a connection to the application database opens. It first tries
        /// AppUtils.ApplicationConnectionStr and creates _brirariaDb if it is missing, logging the
        /// elapsed time of each step when logging is on. Any exception sends control to a loop
        /// around the connect dialog. Each OK there builds and tests a new connection string, and
        /// any other dialog result returns false.
        /// </summary>
        private bool CheckDataBaseConnection()
        {
            string cnnDec = AppUtils.ApplicationConnectionStr;
            string cnnEnc = Crypto.RijndaelEncrypt(cnnDec, "BRIRARIA");

            SqlConnection sc = new SqlConnection(cnnDec);

            try
            {
                // Each OnMethodExecuting/OnMethodExecuted pair brackets one step, and
                // ElapsedSerconds is logged after it only when ActivateLog is set.
                LogExecutionTimeAttribute.OnMethodExecuting();
                sc.Open();
                LogExecutionTimeAttribute.OnMethodExecuted();
                if (LogExecutionTimeAttribute.ActivateLog)
                    Common.Log(
                        $"ElapsedTime : {LogExecutionTimeAttribute.ElapsedSerconds}",
                        "FrmMainLoad->sc.Open()");
                sc.Close();

                // The context is created only when missing, so a second call keeps the existing
                // one.
                if (_brirariaDb == null)
                {
                    LogExecutionTimeAttribute.OnMethodExecuting();
                    sc.Open();
                    LogExecutionTimeAttribute.OnMethodExecuted();
                    if (LogExecutionTimeAttribute.ActivateLog)
                        Common.Log(
                            $"ElapsedTime : {LogExecutionTimeAttribute.ElapsedSerconds}",
                            "FrmMainLoad->_brirariaDb == null->sc.Open();");
                    LogExecutionTimeAttribute.OnMethodExecuting();
                    // An exception from the schema check or the EOSDB constructor also lands in
                    // the catch and shows the connect dialog, even though the connection itself
                    // opened.
                    bool needUpdate = CheckAssemblyChangeModifyDate();
                    LogExecutionTimeAttribute.OnMethodExecuted();
                    if (LogExecutionTimeAttribute.ActivateLog)
                        Common.Log(
                            $"ElapsedTime : {LogExecutionTimeAttribute.ElapsedSerconds}",
                            "FrmMainLoad->CheckAssemblyChangeModifyDate();");
                    LogExecutionTimeAttribute.OnMethodExecuting();
                    _brirariaDb = new EOSDB(cnnDec, needUpdate);
                    LogExecutionTimeAttribute.OnMethodExecuted();
                    if (LogExecutionTimeAttribute.ActivateLog)
                        Common.Log(
                            $"ElapsedTime : {LogExecutionTimeAttribute.ElapsedSerconds}",
                            "FrmMainLoad->_brirariaDb = new DALH.EOSDB(cnnDec, needUpdate);");
                }

                return true;
            }
            catch (Exception ex)
            {
                // Only the Data Source and User ID tokens are logged, not the whole connection
                // string.
                if (!string.IsNullOrEmpty(cnnDec))
                    AppUtils.Log("Error connect to db first > Cnn : " + AppUtils.ExtractTokenData(AppUtils.ApplicationConnectionStr, "Data Source") + " -- " +
                                 AppUtils.ExtractTokenData(AppUtils.ApplicationConnectionStr, "User ID") + " - \nError : " + ex.ToString());

                FrmConnectDB frmConnectDB = new FrmConnectDB("");
                frmConnectDB.ShowConnectToDatabase(false, true, false);
                // The dialog is shown again after each failed attempt. Cancelling, or any other
                // result than OK, ends the loop and returns false.
                while (frmConnectDB.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        sc.ConnectionString = frmConnectDB.GetSQLServerConnectionString(Common.DatabaseName);

                        // The connection is opened only if it is closed, then closed again, so
                        // this is only a test of the new string.
                        if (sc.State == ConnectionState.Closed) sc.Open();

                        sc.Close();
                        // The working string becomes the application-wide string, so later EOSDB
                        // instances for settings and services use it.
                        AppUtils.ApplicationConnectionStr = sc.ConnectionString;

                        // The context is replaced only when it is missing or its connection string
                        // is empty. An existing context keeps its old connection.
                        if (_brirariaDb == null || string.IsNullOrEmpty(_brirariaDb.Connection.ConnectionString))
                        {
                            bool needUpdate = CheckAssemblyChangeModifyDate();
                            _brirariaDb = new EOSDB(AppUtils.ApplicationConnectionStr, needUpdate);
                        }
                        return true;
                    }
                    catch (Exception ex2)
                    {
                        AppUtils.Log("Error connect to db second = " + ex2.ToString());
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Loads the service list if it is empty, then rebuilds _windowsServiceMonitorList with one
        /// monitor for each service that has an IP. Each monitor is addressed by the host name
        /// resolved from that IP. RefreshServiceState runs afterwards even when building the list
        /// failed.
        /// </summary>
        private void InitializeServiceController()
        {
            //Initilize Windows service Controlers
            try
            {
                if (_dbServicesList == null || _dbServicesList.Count == 0)
                {
                    SetServiceListData();
                }

                // Cleared so that repeated calls do not duplicate monitors.
                _windowsServiceMonitorList?.Clear();

                _dbServicesList.Where(n => n.IpAddress != null).ToList()
                    .ForEach(n =>
                    {
                        // The Windows service name is the fixed prefix plus the trimmed service
                        // name, for example "BRIRARIAHardware" + "WinService" gives
                        // "BRIRARIAHardwareWinService".
                        _windowsServiceMonitorList.Add(new WindowsServiceMonitor(GetHostName(n.IpAddress), "BRIRARIAHardware" + n.ServiceName.Trim())
                        {
                            IsServiceValidIp = n.IsServiceValidIp,
                            ServiceId = n.Id
                        });
                    });
            }
            catch(Exception ex)
            {
                // A failure here, such as a host lookup error, leaves the monitor list holding
                // only the entries added before it.
                AppUtils.Log("InitializeServiceController()->" + ex.ToString());
            }

            // refresh service state
            RefreshServiceState();
        }

        /// <summary>
        /// Resolves a host name for the service IP. Local addresses go through Dns.GetHostEntry and
        /// others through Dns.GetHostByName. On an exception it retries with GetHostByName and logs
        /// the name it finds.
        /// </summary>
        private string GetHostName(string ipAddress)
        {
            IPHostEntry hs = null;

            try
            {
                hs = (Common.IsLocalIPAddress(ipAddress)) ? Dns.GetHostEntry(ipAddress) : Dns.GetHostByName(ipAddress);
            }
            catch (Exception e4)
            {
                hs = Dns.GetHostByName(ipAddress);
                AppUtils.Log("GetHostName(3)-> hs.HostName:" + hs.HostName);
            }

            return hs.HostName;
        }

        /// <summary>
        /// Opens a new FrmHardwareDetails as an MDI child, sized to the main window and titled with
        /// the given name, and switches the ribbon to that form's tab. Nothing here stops a second
        /// copy from opening.
        /// </summary>
        public void NewHardware(string hardwareName)
        {
            FrmHardwareDetails frmHardware = new FrmHardwareDetails
            {
                MdiParent = this,
                Width = Width,
                Height = Height,
                Text = hardwareName
            };

            // This must run before the form is shown, so that form.RibbonTab is set when it is
            // read below.
            CreateAndAssignRibbonTabOfForm(frmHardware, true);
            AppUtils.UpdateFormANDRibbonColorScheme(frmHardware, null);

            frmHardware.Show();
            ribbonMain.ActiveTab = frmHardware.RibbonTab;
        }
        private void RibbonBtnNewDeviceClick(object sender, EventArgs e)
        {
            // The caption of the clicked ribbon button becomes the title of the new form.
            NewHardware(((RibbonButton)sender).Text);
        }

        /// <summary>
        /// Adds a ribbon tab for the form, with a Close button and an optional Save button. tab.Tag
        /// holds the form so the click handlers can reach it through btn.OwnerTab.Tag, and
        /// form.RibbonTab holds the tab in the other direction.
        /// </summary>
        private void CreateAndAssignRibbonTabOfForm(IRibbonTabForm form, bool hasSaveButton)
        {
            var tab = new RibbonTab(ribbonMain, ((Form)form).Text);
            var pnl = new RibbonPanel(AppResources.OperationStr);
            tab.Tag = form;
            pnl.ButtonMoreEnabled = false;
            pnl.ButtonMoreVisible = false;

            var btnClose = new RibbonButton(AppResources.CloseStr);
            btnClose.Click += RibbonBtnCloseFormClick;
            btnClose.Image = Resources.Close;
            btnClose.MaxSizeMode = RibbonElementSizeMode.Medium;
            btnClose.MinSizeMode = RibbonElementSizeMode.Medium;
            pnl.Items.Add(btnClose);
            if (hasSaveButton)
            {
                var btnSave = new RibbonButton(AppResources.SaveStr);
                btnSave.Click += RibbonBtnSaveFormClick;
                btnSave.Image = Resources.Save;
                pnl.Items.Add(btnSave);
            }

            tab.Panels.Add(pnl);
            ribbonMain.Tabs.Add(tab);

            form.RibbonTab = tab;
        }

        #region Ribbon Button Tab Events
        private void RibbonBtnSaveFormClick(object sender, EventArgs e)
        {
            RibbonButton btn = (RibbonButton)sender;
            // An Error result returns at once, leaving the form and its tab open so the user can
            // correct the input.
            RibbonTabFormSaveState stateVal = ((IRibbonTabForm)btn.OwnerTab.Tag).Save();
            if (stateVal == RibbonTabFormSaveState.Error) return;

            // _frmHardware is a separate field, not necessarily the saved form. It is marked as
            // changed only when the result is Saved.
            if (_frmHardware != null)
            {
                _frmHardware.SetChanged(stateVal == RibbonTabFormSaveState.Saved);
                GetHardwareRecordCount();
            }

            try
            {
                ((Form)btn.OwnerTab.Tag)?.Close();
            }
            catch { }

            // The launch buttons for these form types are re-enabled once the tab closes. Saving
            // settings also reloads them, so AppUtils and the service form pick up the changes at
            // once.
            if (btn.OwnerTab.Tag != null && btn.OwnerTab.Tag is FrmExportDatabase)
            {
                ribbonBtnExportToDataBase.Enabled = true;
                ribbonBtnExportToDataBase1.Enabled = true;
            }
            else if (btn.OwnerTab.Tag != null && btn.OwnerTab.Tag is FrmWinKart)
            {
                ribbonBtnWinKart.Enabled = true;
                ribbonBtnWinKart1.Enabled = true;
            }
            else if (btn.OwnerTab.Tag != null && btn.OwnerTab.Tag is FrmSettings)
            {
                ribbonBtnSettings.Enabled = true;
                LoadApplicationSettings();
            }
            else if (btn.OwnerTab.Tag != null && btn.OwnerTab.Tag is FrmEtsTimeAttendance)
            {
                ribbonBtnEtsTimeAttendance.Enabled = true;
                ribbonBtnEtsTimeAttendance1.Enabled = true;
            }
            else if (btn.OwnerTab.Tag != null && btn.OwnerTab.Tag is FrmChargonWebApi)
            {
                ribbonBtnWebApiCalling.Enabled = true;
            }

            // Removing and disposing the tab, then activating _oldActiveTab or the system tab,
            // leaves no ribbon tab pointing at the closed form.
            ribbonMain.Tabs.Remove(btn.OwnerTab);
            btn.OwnerTab?.Dispose();
            ribbonMain.ActiveTab = _oldActiveTab ?? ribbonTabSystem;
        }

        /// <summary>
        /// Closes the form named by the tab's Tag and re-enables the launch buttons for its type.
        /// It then removes the tab, unless the form is FrmSettings and reports DialogResult OK, in
        /// which case the tab stays.
        /// </summary>
        private void RibbonBtnCloseFormClick(object sender, EventArgs e)
        {
            bool stillOpen = false;
            RibbonButton btn = (RibbonButton)sender;
            ((Form)btn.OwnerTab.Tag).Close();
            // Unlike the Save handler, this handler also handles FrmExportApplications and
            // FrmUsers.
            if (btn.OwnerTab.Tag is FrmExportApplications)
            {
                ribbonBtnExportToApplication.Enabled = true;
                ribbonBtnExportToApplication1.Enabled = true;
            }
            else if (btn.OwnerTab.Tag is FrmExportDatabase)
            {
                ribbonBtnExportToDataBase.Enabled = true;
                ribbonBtnExportToDataBase1.Enabled = true;
            }
            else if (btn.OwnerTab.Tag is FrmUsers)
            {
                ribbonBtnSystemUsers.Enabled = true;
            }
            else if (btn.OwnerTab.Tag is FrmWinKart)
            {
                ribbonBtnWinKart.Enabled = true;
                ribbonBtnWinKart1.Enabled = true;
            }
            else if (btn.OwnerTab.Tag is FrmSettings)
            {
                // This is read after Close, so it reflects the dialog result the settings form
                // holds at that point. A result of OK keeps the tab in the ribbon.
                stillOpen = ((FrmSettings)btn.OwnerTab.Tag).DialogResult == DialogResult.OK;
                ribbonBtnSettings.Enabled = true;
            }
            else if (btn.OwnerTab.Tag is FrmEtsTimeAttendance)
            {
                ribbonBtnEtsTimeAttendance.Enabled = true;
                ribbonBtnEtsTimeAttendance1.Enabled = true;
            }
            else if (btn.OwnerTab.Tag is FrmChargonWebApi)
            {
                ribbonBtnWebApiCalling.Enabled = true;
            }
            if (!stillOpen)
            {
                ribbonMain.Tabs.Remove(btn.OwnerTab);
                btn.OwnerTab.Dispose();
                ribbonMain.ActiveTab = _oldActiveTab ?? ribbonTabSystem;
            }
        }
        #endregion
    }
}
