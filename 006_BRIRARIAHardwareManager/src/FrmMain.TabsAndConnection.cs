/*
 * Drives the main window's ribbon. Switching tabs shows and activates the matching MDI child form
 * (system, hardware, service or a form with its own tab), updates the record count label and adds
 * or removes buttons that depend on permissions. The service child form (_frmService) is the hub
 * for most commands: button handlers pass the work to it and do nothing while it is null.
 * Connection state lives in the connect button's text. HardwareMonitorConnectedDisconnected sets
 * that text, and ShowFrmService and ConnectDisconnectDB later read it to decide whether to load or
 * clear the hardware list. Service settings are edited in a dialog and written back with a
 * retrying LINQ to SQL submit, after which the service combo and its label are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Windows.Forms;
using BRIRARIA.Components;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;
using static BRIRARIA.Utils.Common;
using PelriLio;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Runs on every ribbon tab change. A tab with a Tag reactivates the form stored in that
        /// Tag. The three fixed tabs create their forms on first use and record themselves in
        /// _oldActiveTab.
        /// </summary>
        private void RibbonMainTabIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Paired with OnMethodExecuted below. The elapsed time is logged only when
                // ActivateLog is on, and an exception in between skips the closing call.
                LogExecutionTimeAttribute.OnMethodExecuting();
                // The choose-service label is hidden on every tab switch and shown again only for
                // the service tab.
                lblChooseServiceTitle.Visible = false;
                lblChooseServiceTitle.Update();
                if (!string.IsNullOrEmpty(AppUtils.CustomerName))
                {
                    CustomerNameValue.Text = AppUtils.CustomerName;
                }
                if (ribbonMain.ActiveTab == ribbonTabSystem)
                {
                    ShowFrmSystem();
                    // The system tab shows the service form's record count, not a count of its
                    // own.
                    GetServiceRecordCount();
                    _oldActiveTab = ribbonTabSystem;
                    // Asks the service form for customer items each time the system tab is opened;
                    // nothing is sent before the service form exists.
                    _frmService?.OnHardwareMonitorWinServiceGetCustomerItemsManual();
                }
                else if (ribbonMain.ActiveTab == ribbonTabHardware)
                {
                    ShowFrmHardware();
                    _oldActiveTab = ribbonTabHardware;
                    GetHardwareRecordCount();
                }
                else if (ribbonMain.ActiveTab == ribbonTabService)
                {
                    lblChooseServiceTitle.Visible = true;
                    lblChooseServiceTitle.Update();
                    // Places the label relative to the services combo before the service form is
                    // shown.
                    SetServiceLableLocation(false);
                    ShowFrmService();
                    _oldActiveTab = ribbonTabService;
                    GetServiceRecordCount();
                }
                else if (ribbonMain.ActiveTab.Tag != null)
                {
                    ActivateMdiChildEx((Form)ribbonMain.ActiveTab.Tag);
                }

                // Enabled state follows the permission flags; the clientele button also requires
                // the normal user type.
                ribbonBtnShowSentSmsHistory.Enabled = AppUtils.HasSmsPermission;
                ribbonBtnShowClienteleSendCardHistory.Enabled = _hasClientelePermission && DALUtils.ApplicationUserType == DataAccessLayer.Hardware.UserType.Normal;
                ribbonBtnWebApiCalling.Enabled = AppUtils.HasChargonOutput;

                // A missing permission removes the button instead of only disabling it, and the
                // Any check keeps a restore from adding a duplicate. Each restore inserts at index
                // 0, so when several are restored the last one inserted ends up first.
                if (!AppUtils.HasSmsPermission)
                {
                    ribbonPanelOperation.Items.Remove(ribbonBtnShowSentSmsHistory);
                }
                else if (!ribbonPanelOperation.Items.Any(x => x == ribbonBtnShowSentSmsHistory))
                {
                    ribbonPanelOperation.Items.Insert(0, ribbonBtnShowSentSmsHistory);
                }

                if (!AppUtils.HasChargonOutput)
                {
                    ribbonPanelExport1.Items.Remove(ribbonBtnWebApiCalling);
                }
                else if (!ribbonPanelExport1.Items.Any(x => x == ribbonBtnWebApiCalling))
                {
                    ribbonPanelExport1.Items.Insert(0, ribbonBtnWebApiCalling);
                }

                if (!_hasClientelePermission)
                {
                    ribbonPanelOperation.Items.Remove(ribbonBtnShowClienteleSendCardHistory);
                }
                else if (!ribbonPanelOperation.Items.Any(x => x == ribbonBtnShowClienteleSendCardHistory))
                {
                    ribbonPanelOperation.Items.Insert(0, ribbonBtnShowClienteleSendCardHistory);
                }

                // Pumps pending window messages so the ribbon repaints with the changed panels
                // before the timing is taken.
                Application.DoEvents();

                LogExecutionTimeAttribute.OnMethodExecuted();
                if (LogExecutionTimeAttribute.ActivateLog)
                {
                    Common.Log($"ElapsedTime : {LogExecutionTimeAttribute.ElapsedSerconds}",
                        "RibbonMainTabIndexChanged()-" + ribbonMain.ActiveTab);
                }

            }
            catch (Exception exc)
            {
                // Errors are logged with the inner exception's message (or "-") and not rethrown,
                // so a failing tab switch leaves the UI running.
                AppUtils.Log("RibbonMainTabIndexChanged()-> Error : " + exc.Message + " - Inber exception : " +
                             (exc.InnerException?.Message ?? "-"));
            }
        }

        /// <summary>
        /// Puts lblChooseServiceTitle just above and to the right of the services combo. Worked
        /// example: a combo at (900, 50) with the admin user gives y = 50 - 18 = 32 and x = 900 +
        /// 68 = 968. A combo whose y is 0 or less puts the label at y = 32. With no user name the x
        /// offset is 20, and any other user gets 70.
        /// </summary>
        private void SetServiceLableLocation(bool defaultValue)
        {
            var x = ribbonCmbServicesList.Bounds.Location.X;
            var y = ribbonCmbServicesList.Bounds.Location.Y;
            y = y > 0 ? y - 18 : 32;
            x += DALUtils.ApplicationUserName == null
                ? 20
                : DALUtils.ApplicationUserName.Equals(AppResources.AdminUserNameStr)
                    ? 68
                    : 70;

            // When defaultValue is true the computed point is replaced by the fixed point (968,
            // 33).
            if (defaultValue)
            {
                x = 968;
                y = 33;
            }

            var locationPoint = new Point(x, y);
            lblChooseServiceTitle.Location = locationPoint;
        }


        /// <summary>
        /// Shows "0" when the service form does not exist yet. Any exception while reading the
        /// count is ignored, and the label keeps its previous text.
        /// </summary>
        private void GetServiceRecordCount()
        {
            try
            {
                RecordCountLabel.Text = _frmService?.RecordCount.ToString() ?? "0";
            }
            catch
            { }
        }

        /// <summary>
        /// Same rule as GetServiceRecordCount for the hardware form, but with no exception
        /// handling.
        /// </summary>
        private void GetHardwareRecordCount()
        {
            RecordCountLabel.Text = _frmHardware?.RecordCount().ToString() ?? "0";
        }

        /// <summary>
        /// Brings a child that this window already hosts to the front. Every failure, including the
        /// exception from GetMdiClient when there is no MDI client, is logged under
        /// "ActivateMdiChildEx" and not rethrown.
        /// </summary>
        private void ActivateMdiChildEx(Form childToActivate)
        {
            try
            {
                // Nothing is done when the form is already the active child.
                if (ActiveMdiChild != childToActivate)
                {
                    var client = GetMdiClient();
                    // IndexOf returns -1 when the form is not hosted by this MDI client, for
                    // example after it was closed; that is turned into an exception so it gets
                    // logged instead of activating a missing window.
                    var index = client.Controls.IndexOf(childToActivate);
                    if (index < 0)
                    {
                        throw new InvalidOperationException("MDIChild form not found");
                    }
                    // Mono has no WM_MDINEXT (its SendMessage does nothing): Form.Activate brings
                    // an MDI child to the front on .NET and on Mono alike.
                    childToActivate.Activate();
                }
            }
            catch (Exception exc)
            {
                Common.Log(exc.Message, "ActivateMdiChildEx");
            }
        }
        /// <summary>
        /// Returns the first MdiClient among the form's controls. With none present it throws, and
        /// ActivateMdiChildEx catches and logs that.
        /// </summary>
        private MdiClient GetMdiClient()
        {
            foreach (MdiClient client in Controls.OfType<MdiClient>())
            {
                return client;
            }
            throw new InvalidOperationException("No MDIClient !!!");
        }

        /// <summary>
        /// Show frm system
        /// </summary>
        private void ShowFrmSystem()
        {
            // The system form is created once and then kept. UpdateUserData runs only at that
            // first creation, not on later visits.
            if (_frmSystem == null)
            {
                // MdiParent is set before Show so the form opens inside this window's MDI area.
                _frmSystem = new FrmSystem { MdiParent = this, BackColor = BackColor };
                _frmSystem.UpdateUserData();
                _frmSystem.Show();
            }
            ActivateMdiChildEx(_frmSystem);
        }
        /// <summary>
        /// Show frm hardware
        /// </summary>
        private void ShowFrmHardware()
        {
            try
            {
                if (_frmHardware == null)
                {
                    _frmHardware = new FrmHardware
                    {
                        MdiParent = this,
                        BackColor = BackColor,
                        RibbonTab = ribbonTabHardware
                    };
                    // Firmware update files are checked here only once a service form exists,
                    // because FillHardwareFirmwareUpdateSetting reads its IP address.
                    if (_frmService != null)
                    {
                        FillHardwareFirmwareUpdateSetting();
                    }
                }

                // The hardware id list is rebuilt from the service form on every visit, so the
                // hardware view follows the service form's current ids. When the service form has
                // none, the list stays empty.
                _frmHardware.HardwareListIds?.Clear();
                if (_frmService?.GetHardwareIds?.Count > 0)
                {
                    _frmHardware.HardwareListIds?.AddRange(_frmService?.GetHardwareIds);
                }

                _frmHardware.Show();
                ActivateMdiChildEx(_frmHardware);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Show frm service
        /// </summary>
        private void ShowFrmService()
        {
            // The service form is built once; later calls only reactivate it.
            if (_frmService == null)
            {
                string serviceName = string.Empty;
                // True when the services dropdown holds an entry with the all-services text; it
                // does not check which entry is selected.
                var bIsSelectedAll = ribbonCmbServicesList.DropDownItems.Any(n => n.Text.Equals(AppResources.AllServices));
                var selectedDbServicesList = new List<ServiceItems>();

                // Without such an entry, or with no service selected, the form gets every service
                // in _dbServicesList. Otherwise it gets only the first entry that has an IP
                // address and whose name matches GetBriefServiceName.
                if (!bIsSelectedAll || string.IsNullOrEmpty(_selectedServiceName))
                {
                    selectedDbServicesList = _dbServicesList;
                }
                else
                {
                    serviceName = GetBriefServiceName();
                    selectedDbServicesList.Add(_dbServicesList.Where(n => n.IpAddress != null && n.ServiceName.Equals(serviceName)).FirstOrDefault());
                }

                _frmService = new FrmService(selectedDbServicesList, _hasReadFromExcelFile) { MdiParent = this, BackColor = BackColor };
                _frmService.SetDateType(AppUtils.ApplicationDateType);
                _frmService.HasPingControl(AppUtils.HasPingControl);
                // Published through Common.FrmService so other code can reach this same instance.
                Common.FrmService = _frmService;

                //connect to hardware windows service
                _frmService?.OnHardwareMonitorConnectedManual();
                // Customer items are requested right after connecting, the same order
                // ConnectDisconnectDB uses.
                _frmService?.OnHardwareMonitorWinServiceGetCustomerItemsManual();

                // The button shows the disconnect text only after a running service was detected.
                // Only then are the hardware list and log path loaded and the polling timer
                // started.
                if (ribbonBtnConnectServer.Text == AppResources.DisconnectStr)
                {
                    _frmService?.ProcessHardwareListDB();
                    _frmService?.ProcessGetHardwareThreadLogPathManual();
                    if (!timer1.Enabled)
                    {
                        timer1.Enabled = true;
                    }
                }


                _frmService.Show();
                // Called after Show; FillHardwareFirmwareUpdateSetting guards itself, so a repeat
                // call does nothing once the checks have run.
                FillHardwareFirmwareUpdateSetting();
            }
            ActivateMdiChildEx(_frmService);
        }
        /// <summary>
        /// Fills the hardware firmware update setting.
        /// </summary>
        private void FillHardwareFirmwareUpdateSetting()
        {
            // The checks run once per flag lifetime. The flag is set only after the checks finish
            // for a local address, so a remote service address leaves it false and the next call
            // tries again.
            if (_fillFirmwareUpdateSetting)
            {
                return;
            }
            var ipAddress = _frmService?.IpAddress;
            // Firmware files are checked only when the service runs on this machine, either at the
            // loopback address or at an address AppUtils.IsLocalIPAddress accepts.
            if (ipAddress.Equals("127.0.0.1") || AppUtils.IsLocalIPAddress(ipAddress))
            {
                // Each call handles one device family code, passed as the helper expects it; the
                // Faces calls also name the update file.
                CheckForChangingDeviceHardwareUpdateFile_Elite("F1");
                CheckForChangingDeviceHardwareUpdateFile_Elite("F2");
                CheckForChangingDeviceHardwareUpdateFile_Elite("H1");
                CheckForChangingDeviceHardwareUpdateFile_Elite("LF1");
                CheckForChangingDeviceHardwareUpdateFile_Elite("LS1");
                CheckForChangingDeviceHardwareUpdateFile_Elite("LS2");
                CheckForChangingDeviceHardwareUpdateFile_Elite("S1");
                CheckForChangingDeviceHardwareUpdateFile_Elite("S2");
                CheckForChangingDeviceHardwareUpdateFile_Shine();
                CheckForChangingDeviceHardwareUpdateFile_Faces("ZLM60", "mtdblock.tgz");
                CheckForChangingDeviceHardwareUpdateFile_Faces("ZMM220", "mtdblock.tgz");
                CheckForChangingDeviceHardwareUpdateFile_Faces("ZMM720", "mtdblock.tgz");
                CheckForChangingDeviceHardwareUpdateFile_EClocks("AI518");
                _fillFirmwareUpdateSetting = true;
            }
        }


        /// <summary>
        /// Both color buttons share this handler, and any sender other than the blue button selects
        /// black. The choice is saved in Properties.Settings AppTheme as 0 for blue or 1 for black,
        /// so it survives a restart.
        /// </summary>
        private void RibbonBtnColorSchemeClick(object sender, EventArgs e)
        {
            try
            {
                ProfessionalColorTable r;
                if (sender == ribbonBtnColorSchemeBlue)
                {
                    ribbonBtnColorSchemeBlue.Checked = true;
                    ribbonBtnColorSchemeBlack.Checked = false;
                    AppUtils.ColorScheme = AppUtils.AppColorScheme.Blue;

                    ((RibbonProfessionalRenderer)ribbonMain.Renderer).ColorTable = new RibbonProfesionalRendererColorTable();
                    // The ribbon's color table is replaced first, and invalidating makes it
                    // repaint at once.
                    ribbonMain.Invalidate();
                    BackColor = Color.LightSteelBlue;
                    r = new Office2007BlueColorTable();
                    Properties.Settings.Default.AppTheme = 0;
                    Properties.Settings.Default.Save();
                }
                else
                {
                    ribbonBtnColorSchemeBlack.Checked = true;
                    ribbonBtnColorSchemeBlue.Checked = false;
                    AppUtils.ColorScheme = AppUtils.AppColorScheme.Black;

                    ((RibbonProfessionalRenderer)ribbonMain.Renderer).ColorTable = new RibbonProfesionalRendererColorTableBlack();
                    ribbonMain.Invalidate();
                    BackColor = Color.FromArgb(105, 105, 105);
                    r = new Office2007BlackColorTable();
                    Properties.Settings.Default.AppTheme = 1;
                    Properties.Settings.Default.Save();
                }
                // ToolStripManager.Renderer is process-wide, so tool strips that use the manager's
                // renderer take the new table. The grid color table is set on the type, so all
                // grids share it.
                ToolStripManager.Renderer = new Office2007Renderer(r);
                GridLineDataGridView.ColorTable = r;
                SetMdiClientBackColor();
                // The three main child forms only take the new BackColor. Every other child goes
                // through AppUtils.UpdateFormANDRibbonColorScheme, and each child is invalidated
                // to repaint.
                foreach (var frm in MdiChildren)
                {
                    if (frm is FrmSystem || frm is FrmHardware || frm is FrmService)
                    {
                        frm.BackColor = BackColor;
                    }
                    else
                    {
                        AppUtils.UpdateFormANDRibbonColorScheme(frm, null);
                    }
                    frm.Invalidate();
                }
            }
            catch { }
        }
        /// <summary>
        /// Edits the hardware.
        /// </summary>
        /// <param name="hardwareId">The hardware id.</param>
        public void EditHardware(int hardwareId)
        {
            // Opening the same hardware twice reuses the existing details form. Its ribbon tab is
            // selected, the form is activated and the method returns at the first match.
            foreach (var childFrm in MdiChildren.Where(frm => frm is FrmHardwareDetails && (frm as FrmHardwareDetails).HardwareId == hardwareId))
            {
                ribbonMain.ActiveTab = ((IRibbonTabForm)childFrm).RibbonTab;
                ActivateMdiChildEx(childFrm);
                return;
            }

            var title = AppResources.EditHardwareStr;
            if (_frmHardware != null)
            {
                // The title adds the name from _frmHardware.GetHardwareName(0); without a hardware
                // form it stays the plain edit text.
                title += " " + _frmHardware.GetHardwareName(0);
            }
            var frmBarcodeDeviceDetail = new FrmHardwareDetails
            {
                MdiParent = this,
                Width = Width,
                Height = Height,
                Text = title
            };
            // The details form gets a ribbon tab of its own, which becomes the active tab after
            // Show.
            CreateAndAssignRibbonTabOfForm(frmBarcodeDeviceDetail, true);
            AppUtils.UpdateFormANDRibbonColorScheme(frmBarcodeDeviceDetail, null);
            // SetHardware runs before Show, so the form opens with the record already loaded.
            frmBarcodeDeviceDetail.SetHardware(hardwareId);
            frmBarcodeDeviceDetail.Show();
            ribbonMain.ActiveTab = frmBarcodeDeviceDetail.RibbonTab;
        }

        /// <summary>
        /// Handles the Click event of the ribbonBtnSetHDateTime control.
        /// Set hardware datetime
        /// </summary>
        private void RibbonBtnSetHDateTimeClick(object sender, EventArgs e)
        {
            // false is passed for the single-hardware button and true for the all-hardware button
            // below; the service form does the work.
            _frmService?.SetDateTime(false);
        }

        /// <summary>
        /// Handles the Click event of the ribbonBtnSetAllHardwaresDateTime control.
        /// Set all hardware datetime
        /// </summary>
        private void RibbonBtnSetAllHardwaresDateTimeClick(object sender, EventArgs e)
        {
            _frmService?.SetDateTime(true);
        }

        /// <summary>
        /// Handles the Click event of the ribbonBtnGetDateTime control.
        /// Get Hardware Date Time
        /// </summary>
        private void RibbonBtnGetDateTimeClick(object sender, EventArgs e)
        {
            // Same single/all split as the set-time buttons, passed to GetDateTime.
            _frmService?.GetDateTime(false);
        }

        /// <summary>
        /// Handles the Click event of the ribbonBtnGetAllHardwaresDateTime control.
        /// Get all hardware datetime
        /// </summary>
        private void RibbonBtnGetAllHardwaresDateTimeClick(object sender, EventArgs e)
        {
            _frmService?.GetDateTime(true);
        }

        /// <summary>
        /// Handles the Click event of the ribbonBtnRefresh control.
        /// refresh datagrid
        /// </summary>
        private void RibbonBtnRefreshClick(object sender, EventArgs e)
        {
            // Both refresh and disable are handled entirely by the service form; without one, the
            // click does nothing.
            _frmService?.RefreshHardwares();
        }

        /// <summary>
        /// Handles the Click event of the ribbonBtnDisableHardware control.
        /// Disable Hardware
        /// </summary>
        private void RibbonBtnDisableHardwareClick(object sender, EventArgs e)
        {
            _frmService?.DisableHardwareWithLog();
        }

        /// <summary>
        /// Hardware Monitor (Windows service) Connected Disconnected
        /// </summary>
        /// <param name="connected">if set to <c>true</c> [connected].</param>
        /// <returns>bool (service running, service stopped)</returns>
        public bool HardwareMonitorConnectedDisconnected(bool connected)
        {
            // Can be called from threads other than the UI thread, so each UI update goes through
            // Invoke when needed. The IO button is always disabled first and is enabled again only
            // when a running service is found.
            if (InvokeRequired)
            {
                Invoke((Action)(() =>
                {
                    ribbonPanelHardwareSetting.Enabled = connected;
                    ribbonPanelOperation.Enabled = connected;
                    ribbonBtnShowIO.Enabled = false;
                }));
            }
            else
            {
                ribbonPanelHardwareSetting.Enabled = connected;
                ribbonPanelOperation.Enabled = connected;
                ribbonBtnShowIO.Enabled = false;
            }

            bool bIsRunning = false;
            // Starts a refresh of each service monitor on a background task and does not wait for
            // it; the running check below reads the monitors' values as they are at that moment.
            Task.Factory.StartNew(() =>
            {
                _windowsServiceMonitorList.ForEach(n => n.Refresh());
            });

            if (connected)
            {
                try
                {
                    // With no service selected, every monitored service must be running; an empty
                    // list gives 0 == 0, so true. With a service selected, one running monitor
                    // with that name is enough. Example: three monitors with two running gives
                    // false when no service is selected.
                    if (string.IsNullOrEmpty(_selectedServiceName)) // if no service selected
                    {
                        bIsRunning = _windowsServiceMonitorList.Where(n => n.IsRunning).Count() == _windowsServiceMonitorList.Count;
                    }
                    else
                    {
                        bIsRunning = _windowsServiceMonitorList.Where(n => n.IsRunning && n.ServiceName.Equals(_selectedServiceName)).Count() > 0;
                    }
                }
                catch
                {
                    // A failure while checking counts as running.
                    bIsRunning = true;
                }
                // When nothing is running, the button text is left unchanged and false is
                // returned.
                if (bIsRunning)
                {
                    if (InvokeRequired)
                    {
                        Invoke((Action)(() =>
                        {
                            ribbonBtnConnectServer.Text = AppResources.DisconnectStr;
                            ribbonBtnConnectServer.Image = Properties.Resources.Disconnect;
                            ribbonBtnShowIO.Enabled = true;
                        }));
                    }
                    else
                    {
                        ribbonBtnConnectServer.Text = AppResources.DisconnectStr;
                        ribbonBtnConnectServer.Image = Properties.Resources.Disconnect;
                        ribbonBtnShowIO.Enabled = true;
                    }
                }
            }
            else
            {
                // Disconnecting always resets the button to the connect state and clears the
                // service form's hardware list.
                if (InvokeRequired)
                {
                    Invoke((Action)(() =>
                    {
                        ribbonBtnConnectServer.Text = AppResources.ConnectStr;
                        ribbonBtnConnectServer.Image = Properties.Resources.Connect;
                    }));
                }
                else
                {
                    ribbonBtnConnectServer.Text = AppResources.ConnectStr;
                    ribbonBtnConnectServer.Image = Properties.Resources.Connect;
                }
                _frmService?.ClearHardwareList();
            }
            // True only when connected was requested and the running check passed (or threw).
            return bIsRunning;
        }

        /// <summary>
        /// Handles the Click event of the ribbonBtnConnectServer control.
        /// </summary>
        private void RibbonBtnConnectServerClick(object sender, EventArgs e)
        {
            // The stored service version is reloaded from the database when it is missing, equal
            // to the literal version in the condition, or older than this assembly's version.
            var frmVersion = Assembly.GetExecutingAssembly().GetName().Version;
            if (Common.ServiceVersion == null || Common.ServiceVersion.ToString().Equals("1401.1.0.0") || frmVersion > Common.ServiceVersion)
            {
                Common.ServiceVersion = new Version(GetUpdateItemsFromDBOptimized(Common.DownLoadTypeFromDB.ServerVersionNumber).ToString().Trim());
            }
            // A service newer than this client blocks the click: the user is warned and nothing is
            // connected or disconnected.
            if (frmVersion < Common.ServiceVersion)
            {
                PelriLio.MessageBox.Show(AppResources.ApplicationNeedUpdate, AppResources.SystemMessage,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1,
                AppUtils.MessageBoxOption, true);
                Application.DoEvents();
                return;
            }

            ConnectDisconnectDB();
        }

        /// <summary>
        /// Applies the same running rule as HardwareMonitorConnectedDisconnected, but without
        /// refreshing the monitors first. When running, it starts the polling timer and clears
        /// _isConnectedAutomatically; otherwise it resets the service form's record count to 0.
        /// </summary>
        private void ConnectDisConnect()
        {
            bool bIsRunning = false;
            if (string.IsNullOrEmpty(_selectedServiceName)) // if no service selected
            {
                bIsRunning = _windowsServiceMonitorList.Where(n => n.IsRunning).Count() == _windowsServiceMonitorList.Count;
            }
            else
            {
                bIsRunning = _windowsServiceMonitorList.Where(n => n.IsRunning && n.ServiceName.Equals(_selectedServiceName)).Count() > 0;
            }
            if (bIsRunning)
            {
                if (!timer1.Enabled)
                {
                    timer1.Enabled = true;
                }
                _isConnectedAutomatically = false;
            }
            else
            {
                if (_frmService != null)
                {
                    _frmService.ResetRecordCount = 0;
                }
            }
        }

        /// <summary>
        /// Toggles the connection. If the button shows the disconnect text, a connection is up, so
        /// this click disconnects. A stopped timer also leads to a disconnect, since
        /// ConnectDisConnect starts the timer only when the services run.
        /// </summary>
        private void ConnectDisconnectDB()
        {
            ConnectDisConnect();
            if (ribbonBtnConnectServer.Text == AppResources.DisconnectStr || !timer1.Enabled)
            {
                _frmService?.ClearHardwareList();
                _frmService?.OnHardwareMonitorDisconnectedManual();
            }
            else
            {
                // Connect and customer-item requests go out only when ProcessHardwareListDB
                // reports success; false, or no service form, sends nothing.
                if (_frmService?.ProcessHardwareListDB() ?? false)
                {
                    _frmService?.OnHardwareMonitorConnectedManual();
                    _frmService?.OnHardwareMonitorWinServiceGetCustomerItemsManual();
                }
            }
        }

        private void RibbonBtnDefineServerSettingsClick(object sender, EventArgs e)
        {
            try
            {
                // The service form supplies the fallback IP address and the connection calls, so
                // the handler returns at once without it.
                if (_frmService == null)
                {
                    return;
                }
                // Offered to the dialog as the port for a newly defined service.
                var newPort = GetNewServicePort();
                // The selected service's IP address takes precedence; the service form's address
                // is the fallback.
                var ipAddress = string.IsNullOrEmpty(_selectedServiceIpAddress)
                    ? _frmService.IpAddress
                    : _selectedServiceIpAddress;
                FrmIPAddress frmServerSetting = new FrmIPAddress(AppUtils.FrmIpAddressModeType.WinServiceSettingMode,
                    _selectedServiceAlias, _selectedServiceIsActive, _selectedServiceName, true)
                {
                    IPAddressWinService = ipAddress,
                    NewServicePort = newPort
                };
                if (frmServerSetting.ShowDialog() == DialogResult.OK)
                {
                    // Only a changed connection string is passed to the service form.
                    if (frmServerSetting.ServiceConnectionStringChanged)
                    {
                        _frmService.SetServiceConnectionString(frmServerSetting.ServiceNewConnectionString);
                    }
                    SaveServiceItems(frmServerSetting.ServiceItems);
                    // When _restartAfterSettingServiceIp is set, the user is told to start again
                    // and the process exits, so the lines after the message box do not run in that
                    // branch.
                    if (_restartAfterSettingServiceIp)
                    {
                        PelriLio.MessageBox.Show(AppResources.RunProgramAgain, AppResources.SystemMessage,
                            MessageBoxButtons.OK, MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1, true);
                        Environment.Exit(Environment.ExitCode);
                    }
                    else
                    {
                        // Otherwise the new address is applied and the service controller is
                        // initialized again before reconnecting.
                        _frmService.IpAddress = frmServerSetting.IPAddressWinService;
                        InitializeServiceController();
                    }

                    _frmService.OnHardwareMonitorConnectedManual(); // adding machines to list
                }
            }
            catch (Exception exc)
            {
                // Any error in the dialog flow, including the port query and the save, is logged
                // here instead of being shown.
                AppUtils.Log("RibbonBtnDefineServerSettingsClick()-> Error : " + exc.Message + " - Inber exception : " + (exc.InnerException?.Message ?? "-"));
            }
        }

        /// <summary>
        /// The next port is one above the highest stored port; stored ports 9001 and 9005 give
        /// 9006.
        /// </summary>
        private int GetNewServicePort()
        {
            return _brirariaDb.MultiServiceSettings.Max(n => n.Port) + 1;
        }

        /// <summary>
        /// Updates the row with the same service name, or inserts a new one, then submits and
        /// rebuilds the service list and combo. A negative port on an existing row marks that row
        /// for deletion instead.
        /// </summary>
        private bool SaveServiceItems(ServiceItems serviceItems)
        {
            bool saveSucceed = false;

            // The result of CheckAssemblyChangeModifyDate is passed to the EOSDB constructor along
            // with the connection string.
            var saveDBFail = CheckAssemblyChangeModifyDate();
            bool alreadyExists = false;

            using (var brirariaDb = new EOSDB(AppUtils.ApplicationConnectionStr, saveDBFail))
            {
                var service =
                  brirariaDb.GetMultiServiceSetting(serviceItems.ServiceName);


                if (service != null) // update
                {
                    service.IpAddress = serviceItems.IpAddress;
                    service.IsActive = serviceItems.IsActive;
                    service.Port = serviceItems.Port;
                    service.AliasName = serviceItems.AliasName;
                    service.DBConnectionString = serviceItems.ConnectionString;
                    service.ClockPushDatas = service.ClockPushDatas;

                    // set delete if port is minus
                    if (serviceItems.Port < 0)
                    {
                        brirariaDb.MultiServiceSettings.DeleteOnSubmit(service);
                    }
                    // Keeps the saved IP address so later settings dialogs start from it.
                    _selectedServiceIpAddress = serviceItems.IpAddress;
                    saveSucceed = true;
                    alreadyExists = true;
                }
                else // insert
                {
                    // New rows start with status "Stopped", empty push data, IsServiceValidIp
                    // false and the current time. The alias and service name are trimmed here, but
                    // not on update.
                    service = new MultiServiceSetting
                    {
                        Id = serviceItems.Id,
                        AliasName = serviceItems.AliasName.Trim(),
                        IpAddress = serviceItems.IpAddress,
                        IsActive = serviceItems.IsActive,
                        Port = serviceItems.Port,
                        ServiceName = serviceItems.ServiceName.Trim(),
                          DBConnectionString = serviceItems.ConnectionString,
                        ClockPushDatas = string.Empty,
                        IsServiceValidIp =false,
                        PersistUpdate = DateTime.Now,
                        Status = "Stopped"
                    };
                    brirariaDb.MultiServiceSettings.InsertOnSubmit(service);
                    // saveSucceed records that a change was staged; the submit loop below does not
                    // change it.
                    saveSucceed = true;
                }


                //submit
                for (int i = 0; i < 3; i++)
                {
                    try
                    {
                        if (alreadyExists)
                        {
                            brirariaDb.Refresh(System.Data.Linq.RefreshMode.KeepCurrentValues, service);
                        }
                        brirariaDb.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                        break;

                    }
                    catch (System.Data.Linq.ChangeConflictException)
                    {
                        foreach (var occ in brirariaDb.ChangeConflicts)
                        {
                            occ.Resolve(System.Data.Linq.RefreshMode.KeepChanges);
                        }
                        System.Threading.Thread.Sleep(50);
                    }
                }

                // Runs in this order so the combo is rebuilt from the saved change, and the label
                // is then placed against the combo's new bounds.
                SetServiceList();
                var selectedIndex = 0;
                SetServiceItems(ref selectedIndex);
                SetServiceListCombo();
                SetServiceLableLocation(false);
                return saveSucceed;
            }
        }


        /// <summary>
        /// Handles the Click event of the ribbonBtnLogOff control.
        /// Logoff
        /// </summary>
        private void RibbonBtnLogOffClick(object sender, EventArgs e)
        {
            // The default button is No. The message box option depends on whether the button text,
            // uppercased, contains "LOG OFF". Close runs before Application.Exit, so this form's
            // closing runs first.
            if (PelriLio.MessageBox.Show(AppResources.ExitApplicationStr, AppResources.ConfirmationStr, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2,
                (ribbonBtnLogOff.Text.ToUpper().Contains("LOG OFF") ? MessageBoxOptions.DefaultDesktopOnly : MessageBoxOptions.RtlReading), false) == DialogResult.No)
            {
                return;
            }

            Close();
            Application.Exit();
        }

        /// <summary>
        /// Handles the Click event of the ribbonBtnChangePass control.
        /// Change password
        /// </summary>
        private void RibbonBtnChangePassClick(object sender, EventArgs e)
        {
            // Shown modally; its dialog result is not used.
            FrmChangePassword frm = new FrmChangePassword();
            frm.ShowDialog();
        }

        /// <summary>
        /// Handles the Click event of the ribbonBtnExportToApplication control.
        /// Show exported apps
        /// </summary>
        private void RibbonBtnExportToApplicationClick(object sender, EventArgs e)
        {
            // Opens the export-applications form on its own ribbon tab and disables both buttons
            // that open it, so no second copy is started from them.
            var frmApps = new FrmExportApplications { MdiParent = this };
            CreateAndAssignRibbonTabOfForm(frmApps, false);
            AppUtils.UpdateFormANDRibbonColorScheme(frmApps, null);
            frmApps.Show();
            ribbonMain.ActiveTab = frmApps.RibbonTab;
            ribbonBtnExportToApplication.Enabled = false;
            ribbonBtnExportToApplication1.Enabled = false;
        }

        /// <summary>
        /// Handles the Click event of the ribbonBtnExportToDataBase control.
        /// Export to database
        /// </summary>
        private void RibbonBtnExportToDataBaseClick(object sender, EventArgs e)
        {
            // Same pattern for the database export. The server IP address is empty when no service
            // form exists.
            var frmExportDb = new FrmExportDatabase(_hasReadFromExcelFile) { MdiParent = this };
            frmExportDb.ServerIpAddress = _frmService?.IpAddress ?? string.Empty;
            CreateAndAssignRibbonTabOfForm(frmExportDb, true);
            AppUtils.UpdateFormANDRibbonColorScheme(frmExportDb, null);
            frmExportDb.Show();
            ribbonMain.ActiveTab = frmExportDb.RibbonTab;
            ribbonBtnExportToDataBase.Enabled = false;
            ribbonBtnExportToDataBase1.Enabled = false;
        }

        /// <summary>
        /// Handles the Click event of the ribbonBtnExportApps control.
        /// Hide or show export apps grid
        /// </summary>
        private void RibbonBtnExportAppsClick(object sender, EventArgs e)
        {
            _frmService?.ShowHideExportApplications();
        }

        /// <summary>
        /// Enable or Disable Monitoring Button of Ribbon
        /// </summary>
        /// <param name="enable"></param>
        public void SetMonitoringState(bool enable)
        {
            // Disabling also hides the IO view in the service form; enabling only turns the button
            // back on.
            ribbonBtnShowIO.Enabled = enable;
            if (!enable && _frmService != null)
            {
                _frmService.HideIo();
            }
        }

        /// <summary>
        /// Sets the state of the log.
        /// </summary>
        /// <param name="state">The state.</param>
        public void SetLogState(bool state)
        {
            // The button offers the opposite action: with logging on, it shows the disable text
            // and the log image.
            if (state)
            {
                ribbonBtnLog.Text =AppResources. DisableLogStr;
                ribbonBtnLog.Image = Properties.Resources.Log;
            }
            else
            {
                ribbonBtnLog.Text = AppResources.EnableLogStr;
                ribbonBtnLog.Image = Properties.Resources.LogDisable;
            }
        }
    }
}
