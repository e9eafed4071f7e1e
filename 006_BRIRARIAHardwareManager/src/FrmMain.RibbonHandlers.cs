/*
 * Implements the main window's ribbon commands: opening tool forms as MDI children with their own
 * ribbon tabs, importing clocks, choosing, starting and stopping the Windows hardware services,
 * and the date-time and IISP toggles. The service combo fills _selectedServiceName,
 * _selectedServiceAlias and the port, and RefreshServiceState and ChangeServiceState then read
 * that selection against _windowsServiceMonitorList, so a selection must be made before start/stop
 * acts on one service. Public setters marshal to the UI thread, so they can be called from worker
 * threads. The St-Elite helpers read clock fields by reflection and compare digit-only versions
 * with the update settings in the database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;
using Settings = BRIRARIA.HardwareManager.Properties.Settings;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// The ribbon handlers that InitializeComponent wires, and the state setters that FrmService
    /// and the other FrmMain parts call.
    /// </summary>
    public partial class FrmMain : Form
    {
        #region Ribbon and status bar
        /// <summary>A click on the ribbon brings it back when the IO view has minimised it.</summary>
        private void RibbonMainClick(object sender, EventArgs e)
        {
            // Only clears the minimised state: clicking a ribbon that is already expanded changes
            // nothing.
            if (ribbonMain.Minimized)
            {
                MinimizeRibbonMain(false);
            }
        }

        /// <summary>The IO view hides the ribbon's panels while it is shown (FrmService.ShowMonitoring).</summary>
        public void MinimizeRibbonMain(bool minimize)
        {
            // Invoke blocks the calling thread until the UI thread has run the re-entered call,
            // which then takes the direct path.
            if (InvokeRequired)
            {
                Invoke((Action)(() => MinimizeRibbonMain(minimize)));
                return;
            }
            ribbonMain.Minimized = minimize;
        }

        /// <summary>Asks the service for the customer's items again and shows the customer name.</summary>
        private void CustomerName_Click(object sender, EventArgs e)
        {
            _frmService?.OnHardwareMonitorWinServiceGetCustomerItemsManual();
            CustomerNameValue.Text = AppUtils.CustomerName;
        }

        /// <summary>
        /// Runs every 3 s while the selected service is running (CheckForHardwareAction switches the
        /// timer): refreshes the record count and, once, starts the St-Elite firmware check.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // A tick that arrives while another tick is still inside this body, for example
            // through a nested message loop, returns at once instead of overlapping it.
            if (_isInTimerActivity) return;
            _isInTimerActivity = true;
            try
            {
                if (ribbonMain.ActiveTab == ribbonTabService)
                {
                    GetServiceRecordCount();
                }
                // DateTime.MinValue means the check has not started yet. Setting the time before
                // the task starts means later ticks skip this branch, so the check starts at most
                // once while the field keeps that value.
                if (_lastRunTimeForStEliteFirmwareUpdate == DateTime.MinValue && _frmService?.GetStEliteHardwareIdsList != null)
                {
                    _lastRunTimeForStEliteFirmwareUpdate = DateTime.Now;
                    // The check runs on a pool thread, so the tick is not held up by it, and its
                    // exceptions are outside this try block.
                    Task.Factory.StartNew(CheckForStEliteFirmwareUpdate);
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, and the finally still clears the flag so the
                // next tick can run.
                AppUtils.Log("timer1_Tick() -> " + ex.Message);
            }
            finally
            {
                _isInTimerActivity = false;
            }
        }

        private void RibbonButtonHelpClick(object sender, EventArgs e)
        {
            // A help file set on the help provider wins, and Help.chm next to the executable is
            // only the fallback.
            var helpFile = DumpServiceHelpProvider.HelpNamespace;
            if (string.IsNullOrEmpty(helpFile))
            {
                helpFile = Path.Combine(AppUtils.GetExePath(false), "Help.chm");
            }
            if (File.Exists(helpFile))
            {
                Help.ShowHelp(this, helpFile);
            }
            else
            {
                // The message text is the path that was looked for, so the user can see which file
                // is absent.
                PelriLio.MessageBox.Show(helpFile, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            }
        }
        #endregion

        #region Tool forms opened in ribbon tabs
        private void RibbonBtnSystemUsersClick(object sender, EventArgs e)
        {
            // Every tool form follows the same order: set MdiParent, give it its ribbon tab,
            // colour it, show it, activate its tab, then disable the opening button so it cannot
            // open a second copy.
            var frmUsers = new FrmUsers { MdiParent = this };
            CreateAndAssignRibbonTabOfForm(frmUsers, false);
            AppUtils.UpdateFormANDRibbonColorScheme(frmUsers, null);
            frmUsers.Show();
            ribbonMain.ActiveTab = frmUsers.RibbonTab;
            ribbonBtnSystemUsers.Enabled = false;
        }

        private void RibbonBtnSettingsClick(object sender, EventArgs e)
        {
            // The settings form receives the clientele permission flag; the boolean passed to
            // CreateAndAssignRibbonTabOfForm is true here but false for the users form.
            var frmSettings = new FrmSettings(_hasClientelePermission) { MdiParent = this };
            CreateAndAssignRibbonTabOfForm(frmSettings, true);
            AppUtils.UpdateFormANDRibbonColorScheme(frmSettings, null);
            frmSettings.Show();
            ribbonMain.ActiveTab = frmSettings.RibbonTab;
            ribbonBtnSettings.Enabled = false;
        }

        private void RibbonBtnWinKartClick(object sender, EventArgs e)
        {
            var frmWinKart = new FrmWinKart { MdiParent = this };
            CreateAndAssignRibbonTabOfForm(frmWinKart, true);
            AppUtils.UpdateFormANDRibbonColorScheme(frmWinKart, null);
            frmWinKart.Show();
            ribbonMain.ActiveTab = frmWinKart.RibbonTab;
            ribbonBtnWinKart.Enabled = false;
            // Two ribbon buttons open this form, so both are disabled.
            ribbonBtnWinKart1.Enabled = false;
        }

        private void RibbonBtnEtsTimeAttendanceClick(object sender, EventArgs e)
        {
            var frmEts = new FrmEtsTimeAttendance { MdiParent = this };
            CreateAndAssignRibbonTabOfForm(frmEts, true);
            AppUtils.UpdateFormANDRibbonColorScheme(frmEts, null);
            frmEts.Show();
            ribbonMain.ActiveTab = frmEts.RibbonTab;
            ribbonBtnEtsTimeAttendance.Enabled = false;
            ribbonBtnEtsTimeAttendance1.Enabled = false;
        }

        /// <summary>
        /// The map of the virtual (table-dump) device's fields is set in the database export form,
        /// on the virtual group.
        /// </summary>
        private void btnVirtualHardwareMaptableSetting_Click(object sender, EventArgs e)
        {
            // Forwards the same sender and arguments to the export handler.
            RibbonBtnExportToDataBaseClick(sender, e);
        }
        #endregion

        #region Hardware tab
        /// <summary>Imports the clocks of a WinKart database into the hardware group the user picks.</summary>
        private void RibbonBtnImportFromWinKartClick(object sender, EventArgs e)
        {
            var groups = new List<HardwareGroup>();
            using (var brirariaDb = DALUtils.CreateNewEOSDB())
            {
                // Virtual groups cannot take imported clocks. ToList runs the query before the
                // context is disposed at the end of the using block.
                groups.AddRange(brirariaDb.HardwareGroups.Where(n => !n.IsVirtual).ToList());
            }
            // With no real group there is nothing to pick from, so an error is shown and nothing
            // is imported.
            if (groups.Count == 0)
            {
                PelriLio.MessageBox.Show(AppResources.PleaseSelectHardwareGroupStr, AppResources.ErrorStr, MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                return;
            }
            var index = AppUtils.InputDialogFromList(AppResources.PleaseSelectHardwareGroupStr, AppResources.HardwareGroupNameStr,
                groups.Select(n => n.HardwareGroupName).ToList(), AppUtils.IsPersianLanguage ? RightToLeft.Yes : RightToLeft.No,
                string.Empty, false, false);
            // A negative index means the user cancelled the list dialog.
            if (index < 0) return;

            using (var frm = new FrmImportClocksFromWinkart(groups[index].HardwareGroupId))
            {
                // Only a confirmed import marks the hardware view as changed and reloads the
                // record count.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    _frmHardware?.SetChanged(true);
                    GetHardwareRecordCount();
                }
            }
        }

        private void HardwareFirmwareUpdateSetting_Click(object sender, EventArgs e)
        {
            var frm = new FrmUpgradeDeviceFirmwareNew();
            // A form shown with ShowDialog is hidden rather than disposed when closed, hence the
            // explicit Dispose.
            frm.ShowDialog();
            frm.Dispose();
        }
        #endregion

        #region Service tab
        /// <summary>
        /// A service picked in the combo: its Windows service name ("BRIRARIAHardware" + name, as
        /// InitializeServiceController names the monitors) and address become the selection; the
        /// all-services entry clears it.
        /// </summary>
        private void ribbonCmbServicesList_TextBoxTextChanged(object sender, EventArgs e)
        {
            // The match is exact and case-sensitive on item text. Typed text that matches no item
            // gives an empty service name, which is treated like the all-services entry.
            var item = ribbonCmbServicesList.DropDownItems.FirstOrDefault(n => n.Text.Equals(ribbonCmbServicesList.TextBoxText));
            var serviceName = item?.Tag?.ToString() ?? string.Empty;
            // Example: an item whose Tag is "Main" selects "BRIRARIAHardwareMain", while an item
            // without a Tag selects nothing.
            _selectedServiceName = string.IsNullOrEmpty(serviceName) ? string.Empty : "BRIRARIAHardware" + serviceName;
            // The database record is matched by the unprefixed name, and records without an
            // IpAddress are skipped. In that case the address and alias stay empty, the service
            // counts as inactive and the port becomes 0.
            var service = _dbServicesList?.FirstOrDefault(n => n.IpAddress != null && n.ServiceName.Equals(serviceName));
            _selectedServiceIpAddress = service?.IpAddress ?? string.Empty;
            _selectedServiceAlias = service?.AliasName?.Trim() ?? string.Empty;
            _selectedServiceIsActive = service?.IsActive ?? false;
            // The port FrmIPAddress shows (and saves back) for the selected service.
            Common.ServicePort = service?.Port ?? 0;
            // Server settings apply to a single service, so the button is off when all services
            // are selected.
            ribbonBtnDefineServerSettings.Enabled = !string.IsNullOrEmpty(_selectedServiceName);
            RefreshServiceState();
        }

        /// <summary>Start/stop buttons after the monitored services' state.</summary>
        private void RefreshServiceState()
        {
            // With no selection, the result is running only if there is at least one monitor and
            // every monitor runs; an empty list counts as stopped, so Start is enabled. With a
            // selection, the result is running if any monitor matching the name runs.
            bool isRunning = string.IsNullOrEmpty(_selectedServiceName)
                ? _windowsServiceMonitorList.Count > 0 && _windowsServiceMonitorList.All(n => n.IsRunning)
                : _windowsServiceMonitorList.Any(n => CheckWindowsServiceMonitorByServiceName(n) && n.IsRunning);
            // The state is computed on the calling thread, and only the button update is
            // marshalled to the UI thread.
            if (InvokeRequired)
            {
                Invoke((Action)(() => SetServiceButtons(isRunning)));
            }
            else
            {
                SetServiceButtons(isRunning);
            }
        }

        private void SetServiceButtons(bool isRunning)
        {
            // The two buttons are always opposite, so exactly one of them is enabled.
            ribbonBtnStartService.Enabled = !isRunning;
            ribbonBtnStopService.Enabled = isRunning;
        }

        private void RibbonBtnStartServiceClick(object sender, EventArgs e)
        {
            ChangeServiceState(FrmService.ServiceStatusType.Start);
        }

        private void RibbonBtnStopServiceClick(object sender, EventArgs e)
        {
            ChangeServiceState(FrmService.ServiceStatusType.Stop);
        }

        /// <summary>
        /// Starts or stops the selected hardware service (all of them with no selection) through the
        /// service manager of its host, with the service form's status panel shown meanwhile.
        /// </summary>
        private void ChangeServiceState(FrmService.ServiceStatusType statusType)
        {
            // ToList takes a snapshot, so the background loop does not enumerate the shared
            // monitor list itself.
            var monitors = string.IsNullOrEmpty(_selectedServiceName)
                ? _windowsServiceMonitorList.ToList()
                : _windowsServiceMonitorList.Where(CheckWindowsServiceMonitorByServiceName).ToList();
            // Both buttons stay disabled until the task has finished and RefreshServiceState sets
            // them again, which blocks a second request meanwhile.
            ribbonBtnStartService.Enabled = false;
            ribbonBtnStopService.Enabled = false;
            _frmService?.ServiceStatusMessage(statusType, _selectedServiceAlias);
            _frmService?.ServiceStatusMessagePanelVisibility(true);
            Task.Factory.StartNew(() =>
            {
                foreach (var monitor in monitors)
                {
                    try
                    {
                        // Each service is handled in turn on its own host, with up to 60 s of
                        // waiting per service. Starting a running service, stopping a stopped one,
                        // or a wait timeout throws; that is logged, and the loop moves on to the
                        // next monitor.
                        using (var sc = new ServiceController(monitor.ServiceName, monitor.HostName))
                        {
                            if (statusType == FrmService.ServiceStatusType.Start)
                            {
                                sc.Start();
                                sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(60));
                            }
                            else
                            {
                                sc.Stop();
                                sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(60));
                            }
                        }
                        if (AppUtils.LoggingEvents)
                        {
                            AppUtils.RegisterLog(monitor.ServiceName + " -> " + statusType);
                        }
                    }
                    catch (Exception ex)
                    {
                        AppUtils.Log("ChangeServiceState(" + monitor.ServiceName + ", " + statusType + ") -> " + ex.Message);
                    }
                    // Runs after success and after failure, so IsRunning reflects the service's
                    // actual state before the buttons are recomputed.
                    monitor.Refresh();
                }
                // Returns to the UI thread once every monitor has been handled, hides the status
                // panel and recomputes the buttons from the refreshed monitors.
                Invoke((Action)(() =>
                {
                    _frmService?.ServiceStatusMessagePanelVisibility(false);
                    RefreshServiceState();
                }));
            });
        }

        /// <summary>Marks the date-time mode in the ribbon and keeps it in the settings.</summary>
        public void SetAutoAdjustDateTimeState(AutomaticAdjustDateTime state)
        {
            if (InvokeRequired)
            {
                Invoke((Action)(() => SetAutoAdjustDateTimeState(state)));
                return;
            }
            // Both check marks come from the single state value, so at most one button is checked.
            ribbonBtnAutoAdjustDateTimeUseServer.Checked = state == AutomaticAdjustDateTime.UseServer;
            ribbonBtnAutoAdjustDateTimeUseClocks.Checked = state == AutomaticAdjustDateTime.UseClocks;
            // The setting stores a boolean where true means UseClocks. It is written and saved
            // only when it differs from the stored value.
            if (Settings.Default.AutomaticAdjustDateTime != (state == AutomaticAdjustDateTime.UseClocks))
            {
                Settings.Default.AutomaticAdjustDateTime = state == AutomaticAdjustDateTime.UseClocks;
                Settings.Default.Save();
            }
        }

        private void RibbonBtnAutoAdjustDateTimeUseServerClick(object sender, EventArgs e)
        {
            // The service form is told first, then the ribbon and the saved setting are brought in
            // line.
            _frmService?.SetAutoAdjustDateTime(AutomaticAdjustDateTime.UseServer);
            SetAutoAdjustDateTimeState(AutomaticAdjustDateTime.UseServer);
        }

        private void RibbonBtnAutoAdjustDateTimeUseClocksClick(object sender, EventArgs e)
        {
            _frmService?.SetAutoAdjustDateTime(AutomaticAdjustDateTime.UseClocks);
            SetAutoAdjustDateTimeState(AutomaticAdjustDateTime.UseClocks);
        }

        /// <summary>The WinKart IISP button is usable while some group's IISP is active.</summary>
        public void SetWinKartIispState(bool isActive)
        {
            if (InvokeRequired)
            {
                Invoke((Action)(() => SetWinKartIispState(isActive)));
                return;
            }
            ribbonBtnWIISP.Enabled = isActive;
        }

        private void RibbonBtnShowIoClick(object sender, EventArgs e)
        {
            _frmService?.ShowIo();
        }

        private void RibbonBtnWiispClick(object sender, EventArgs e)
        {
            _frmService?.ShowWinKartIisp();
        }

        private void RibbonBtnLogClick(object sender, EventArgs e)
        {
            _frmService?.EnableDisableLog();
        }

        private void RibbonBtnViewErrorClick(object sender, EventArgs e)
        {
            _frmService?.ShowError();
        }

        private void RibbonBtnValidCardListClick(object sender, EventArgs e)
        {
            _frmService?.ShowValidPersonel4Sending2Clocks();
        }

        private void RibbonBtnShowEventsClick(object sender, EventArgs e)
        {
            var frm = new FrmShowEvent();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void ribbonBtnShowHardwareUpdateStatus_Click(object sender, EventArgs e)
        {
            var frm = new FrmShowFirmwareUpdateHistory();
            frm.ShowDialog();
            frm.Dispose();
        }
        #endregion

        #region St-Elite firmware helpers
        // The service's St-Elite list holds one object per clock with HardwareId,
        // HardwareSerialNumber and HardwareFirmwareVersion.
        private static object GetItemValue(object item, string name) =>
            item?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance)?.GetValue(item, null);

        /// <summary>
        /// A missing property reads as null, which Convert.ToInt32 turns into id 0.
        /// </summary>
        private static int GetHardwareId(object item) => Convert.ToInt32(GetItemValue(item, "HardwareId"));

        /// <summary>
        /// A missing property or null value gives an empty serial number.
        /// </summary>
        private static string GethardwareSerialNumber(object item) => Convert.ToString(GetItemValue(item, "HardwareSerialNumber")) ?? string.Empty;

        /// <summary>The clock's firmware version as its digits ("Ver 1.02" gives "102").</summary>
        private static string GetHardwareFirmwareVersion(object item)
        {
            // Every non-digit character is dropped, and a value with no digits at all gives "0".
            var digits = new string((Convert.ToString(GetItemValue(item, "HardwareFirmwareVersion")) ?? string.Empty).Where(char.IsDigit).ToArray());
            return digits.Length == 0 ? "0" : digits;
        }

        /// <summary>The version of a firmware file, from the digits of its name ("ELITE_1.05.bin" gives 105).</summary>
        private static int GetStEliteFirmwareVersion(string fileName)
        {
            // A file name without digits gives 0, and a digit run too long for Int32 makes
            // Convert.ToInt32 throw an OverflowException.
            var digits = new string(Path.GetFileNameWithoutExtension(fileName).Where(char.IsDigit).ToArray());
            return digits.Length == 0 ? 0 : Convert.ToInt32(digits);
        }

        /// <summary>
        /// Whether an update setting should be made for the clock: settingNotCompleted is false
        /// when the clock is already in a setting for this version or newer (nothing to do), and
        /// versionFilesFound tells whether any setting file exists for its type.
        /// </summary>
        private bool HasSettingForUpdateFirmware(int hardwareId, int latestVersion, ref bool versionFilesFound, out bool settingNotCompleted)
        {
            // Collects the settings that list this clock. Any of them with LastFirmwareVersion at
            // or above the latest version counts as done; for example, a latest version of 105 and
            // a setting at 105 give alreadySet true and a false result.
            var settingIds = _brirariaDb.HardwareUpdateSetting_Details.Where(n => n.HardwareId == hardwareId)
                .Select(n => n.HardwareUpdateSetting_Id).ToList();
            var alreadySet = _brirariaDb.HardwareUpdateSettings
                .Any(n => settingIds.Contains(n.Id) && n.LastFirmwareVersion >= latestVersion);
            // The caller's flag can only go from true to false: once false it stays false, and a
            // latest version of 0 also clears it.
            versionFilesFound = versionFilesFound && latestVersion > 0;
            settingNotCompleted = !alreadySet;
            // Returns true only when no setting covers the version and update files were found.
            return !alreadySet && versionFilesFound;
        }

        /// <summary>
        /// Reads the whole file into memory, and a missing or unreadable file throws to the caller.
        /// </summary>
        private static byte[] GetUpdateFileBytes(string fileName) => File.ReadAllBytes(fileName);
        #endregion
    }
}
