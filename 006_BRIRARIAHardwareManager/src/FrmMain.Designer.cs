using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using WebApiHelper;
using System.Data.OleDb;
using PelriLio;
using NotificationWindow;
using Application = System.Windows.Forms.Application;
using Button = System.Windows.Forms.Button;
using StatusBar = System.Windows.Forms.StatusBar;
using System.Reflection.Emit;
using System.ServiceProcess;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Builds the ribbon, status strip and MDI shell with layout suspended until the end. The
        /// hardware-setting and operation panels start disabled and the 3000 ms timer is never
        /// started here, so those states must be changed elsewhere. Localized resources are applied
        /// after each control's properties.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.ribbonMain = new System.Windows.Forms.Ribbon();
            this.ribbonTabSystem = new System.Windows.Forms.RibbonTab();
            this.ribbonPanelUsers = new System.Windows.Forms.RibbonPanel();
            this.ribbonBtnLogOff = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnChangePass = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnSystemUsers = new System.Windows.Forms.RibbonButton();
            this.ribbonPanelSettings = new System.Windows.Forms.RibbonPanel();
            this.ribbonBtnColorScheme = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnColorSchemeBlue = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnColorSchemeBlack = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnSettings = new System.Windows.Forms.RibbonButton();
            this.ribbonPanelExport1 = new System.Windows.Forms.RibbonPanel();
            this.ribbonBtnExportToDataBase1 = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnWinKart1 = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnEtsTimeAttendance1 = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnWebApiCalling = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnExportToApplication1 = new System.Windows.Forms.RibbonButton();
            this.ribbonManualUpdateSetting = new System.Windows.Forms.RibbonPanel();
            this.ribbonBtnManualUpdateSetting = new System.Windows.Forms.RibbonButton();
            this.ribbonPanelVersionChanges = new System.Windows.Forms.RibbonPanel();
            this.ribbonButtonVersionChanges = new System.Windows.Forms.RibbonButton();
            this.ribbonPanelHelp = new System.Windows.Forms.RibbonPanel();
            this.ribbonButtonHelp = new System.Windows.Forms.RibbonButton();
            this.ribbonTabHardware = new System.Windows.Forms.RibbonTab();
            this.ribbonPanelHardware = new System.Windows.Forms.RibbonPanel();
            this.ribbonBtnNewHardware = new System.Windows.Forms.RibbonButton();
            this.ribbonPanelImportHardware = new System.Windows.Forms.RibbonPanel();
            this.ribbonBtnImportFromWinKart = new System.Windows.Forms.RibbonButton();
            this.ribbonHardwareFirmwareUpdateSetting = new System.Windows.Forms.RibbonPanel();
            this.HardwareFirmwareUpdateSetting = new System.Windows.Forms.RibbonButton();
            this.ribbonVirtualHardwareMapTableSetting = new System.Windows.Forms.RibbonPanel();
            this.btnVirtualHardwareMaptableSetting = new System.Windows.Forms.RibbonButton();
            this.ribbonTabService = new System.Windows.Forms.RibbonTab();
            this.ribbonPanelService = new System.Windows.Forms.RibbonPanel();
            this.ribbonCmbServicesList = new System.Windows.Forms.RibbonComboBox();
            this.ribbonSeparator3 = new System.Windows.Forms.RibbonSeparator();
            this.ribbonBtnConnectServer = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnDefineServerSettings = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnStartService = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnStopService = new System.Windows.Forms.RibbonButton();
            this.ribbonPanelHardwareSetting = new System.Windows.Forms.RibbonPanel();
            this.ribbonBtnDisableHardware = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnRefresh = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnSetDateTime = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnSetHDateTime = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnSetAllHardwaresDateTime = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator1 = new System.Windows.Forms.RibbonSeparator();
            this.ribbonBtnGetDateTime = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnGetAllHardwaresDateTime = new System.Windows.Forms.RibbonButton();
            this.ribbonSeparator2 = new System.Windows.Forms.RibbonSeparator();
            this.ribbonBtnAutoAdjustDateTimeUseServer = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnAutoAdjustDateTimeUseClocks = new System.Windows.Forms.RibbonButton();
            this.ribbonPanelOperation = new System.Windows.Forms.RibbonPanel();
            this.ribbonBtnShowIO = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnWIISP = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnExportApps = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnLog = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnViewError = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnValidCardList = new System.Windows.Forms.RibbonButton();
            this.ribbonButton2 = new System.Windows.Forms.RibbonButton();
            this.ribbonButton3 = new System.Windows.Forms.RibbonButton();
            this.ribbonButton4 = new System.Windows.Forms.RibbonButton();
            this.ribbonButton5 = new System.Windows.Forms.RibbonButton();
            this.ribbonButton6 = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnShowEvents = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnShowHardwareUpdateStatus = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnShowSentSmsHistory = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnShowClienteleSendCardHistory = new System.Windows.Forms.RibbonButton();
            this.ribbonPanelExport = new System.Windows.Forms.RibbonPanel();
            this.ribbonBtnExportToDataBase = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnWinKart = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnEtsTimeAttendance = new System.Windows.Forms.RibbonButton();
            this.ribbonBtnExportToApplication = new System.Windows.Forms.RibbonButton();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.applicationStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.applicationWorkProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.versionLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.RecordCountLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.CustomerName = new System.Windows.Forms.ToolStripStatusLabel();
            this.CustomerNameValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.DumpServiceHelpProvider = new System.Windows.Forms.HelpProvider();
            this.lblChooseServiceTitle = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ribbonButton1 = new System.Windows.Forms.RibbonButton();
            this.ribbonComboBox1 = new System.Windows.Forms.RibbonComboBox();
            this.statusStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonMain
            // 
            resources.ApplyResources(this.ribbonMain, "ribbonMain");
            this.DumpServiceHelpProvider.SetHelpKeyword(this.ribbonMain, resources.GetString("ribbonMain.HelpKeyword"));
            this.DumpServiceHelpProvider.SetHelpNavigator(this.ribbonMain, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ribbonMain.HelpNavigator"))));
            this.DumpServiceHelpProvider.SetHelpString(this.ribbonMain, resources.GetString("ribbonMain.HelpString"));
            this.ribbonMain.Minimized = false;
            this.ribbonMain.Name = "ribbonMain";
            this.DumpServiceHelpProvider.SetShowHelp(this.ribbonMain, ((bool)(resources.GetObject("ribbonMain.ShowHelp"))));
            this.ribbonMain.Tabs.Add(this.ribbonTabSystem);
            this.ribbonMain.Tabs.Add(this.ribbonTabHardware);
            this.ribbonMain.Tabs.Add(this.ribbonTabService);
            this.ribbonMain.TabSpacing = 6;
            this.ribbonMain.TabIndexChanged += new System.EventHandler(this.RibbonMainTabIndexChanged);
            this.ribbonMain.Click += new System.EventHandler(this.RibbonMainClick);
            // 
            // ribbonTabSystem
            // 
            this.ribbonTabSystem.Panels.Add(this.ribbonPanelUsers);
            this.ribbonTabSystem.Panels.Add(this.ribbonPanelSettings);
            this.ribbonTabSystem.Panels.Add(this.ribbonPanelExport1);
            this.ribbonTabSystem.Panels.Add(this.ribbonManualUpdateSetting);
            this.ribbonTabSystem.Panels.Add(this.ribbonPanelVersionChanges);
            this.ribbonTabSystem.Panels.Add(this.ribbonPanelHelp);
            this.ribbonTabSystem.Tag = null;
            resources.ApplyResources(this.ribbonTabSystem, "ribbonTabSystem");
            // 
            // ribbonPanelUsers
            // 
            this.ribbonPanelUsers.ButtonMoreEnabled = false;
            this.ribbonPanelUsers.ButtonMoreVisible = false;
            this.ribbonPanelUsers.Items.Add(this.ribbonBtnLogOff);
            this.ribbonPanelUsers.Items.Add(this.ribbonBtnChangePass);
            this.ribbonPanelUsers.Items.Add(this.ribbonBtnSystemUsers);
            this.ribbonPanelUsers.Tag = null;
            resources.ApplyResources(this.ribbonPanelUsers, "ribbonPanelUsers");
            // 
            // ribbonBtnLogOff
            // 
            this.ribbonBtnLogOff.AltKey = null;
            this.ribbonBtnLogOff.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnLogOff.Image = global::BRIRARIA.HardwareManager.Properties.Resources.LogOff;
            this.ribbonBtnLogOff.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnLogOff.SmallImage")));
            this.ribbonBtnLogOff.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnLogOff.Tag = null;
            resources.ApplyResources(this.ribbonBtnLogOff, "ribbonBtnLogOff");
            this.ribbonBtnLogOff.ToolTip = null;
            this.ribbonBtnLogOff.ToolTipImage = null;
            this.ribbonBtnLogOff.ToolTipTitle = null;
            this.ribbonBtnLogOff.Click += new System.EventHandler(this.RibbonBtnLogOffClick);
            // 
            // ribbonBtnChangePass
            // 
            this.ribbonBtnChangePass.AltKey = null;
            this.ribbonBtnChangePass.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnChangePass.Image = global::BRIRARIA.HardwareManager.Properties.Resources.ChangePass;
            this.ribbonBtnChangePass.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnChangePass.SmallImage")));
            this.ribbonBtnChangePass.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnChangePass.Tag = null;
            resources.ApplyResources(this.ribbonBtnChangePass, "ribbonBtnChangePass");
            this.ribbonBtnChangePass.ToolTip = null;
            this.ribbonBtnChangePass.ToolTipImage = null;
            this.ribbonBtnChangePass.ToolTipTitle = null;
            this.ribbonBtnChangePass.Click += new System.EventHandler(this.RibbonBtnChangePassClick);
            // 
            // ribbonBtnSystemUsers
            // 
            this.ribbonBtnSystemUsers.AltKey = null;
            this.ribbonBtnSystemUsers.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnSystemUsers.Image = global::BRIRARIA.HardwareManager.Properties.Resources.SysUsers;
            this.ribbonBtnSystemUsers.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnSystemUsers.SmallImage")));
            this.ribbonBtnSystemUsers.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnSystemUsers.Tag = null;
            resources.ApplyResources(this.ribbonBtnSystemUsers, "ribbonBtnSystemUsers");
            this.ribbonBtnSystemUsers.ToolTip = null;
            this.ribbonBtnSystemUsers.ToolTipImage = null;
            this.ribbonBtnSystemUsers.ToolTipTitle = null;
            this.ribbonBtnSystemUsers.Click += new System.EventHandler(this.RibbonBtnSystemUsersClick);
            // 
            // ribbonPanelSettings
            // 
            this.ribbonPanelSettings.ButtonMoreEnabled = false;
            this.ribbonPanelSettings.ButtonMoreVisible = false;
            this.ribbonPanelSettings.Items.Add(this.ribbonBtnColorScheme);
            this.ribbonPanelSettings.Items.Add(this.ribbonBtnSettings);
            this.ribbonPanelSettings.Tag = null;
            resources.ApplyResources(this.ribbonPanelSettings, "ribbonPanelSettings");
            // 
            // ribbonBtnColorScheme
            // 
            this.ribbonBtnColorScheme.AltKey = null;
            this.ribbonBtnColorScheme.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnColorScheme.DropDownItems.Add(this.ribbonBtnColorSchemeBlue);
            this.ribbonBtnColorScheme.DropDownItems.Add(this.ribbonBtnColorSchemeBlack);
            this.ribbonBtnColorScheme.Image = global::BRIRARIA.HardwareManager.Properties.Resources.ColorScheme;
            this.ribbonBtnColorScheme.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnColorScheme.SmallImage")));
            this.ribbonBtnColorScheme.Style = System.Windows.Forms.RibbonButtonStyle.DropDown;
            this.ribbonBtnColorScheme.Tag = null;
            resources.ApplyResources(this.ribbonBtnColorScheme, "ribbonBtnColorScheme");
            this.ribbonBtnColorScheme.ToolTip = null;
            this.ribbonBtnColorScheme.ToolTipImage = null;
            this.ribbonBtnColorScheme.ToolTipTitle = null;
            // 
            // ribbonBtnColorSchemeBlue
            // 
            this.ribbonBtnColorSchemeBlue.AltKey = null;
            this.ribbonBtnColorSchemeBlue.Checked = true;
            this.ribbonBtnColorSchemeBlue.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnColorSchemeBlue.Image = ((System.Drawing.Image)(resources.GetObject("ribbonBtnColorSchemeBlue.Image")));
            this.ribbonBtnColorSchemeBlue.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnColorSchemeBlue.SmallImage")));
            this.ribbonBtnColorSchemeBlue.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnColorSchemeBlue.Tag = null;
            resources.ApplyResources(this.ribbonBtnColorSchemeBlue, "ribbonBtnColorSchemeBlue");
            this.ribbonBtnColorSchemeBlue.ToolTip = null;
            this.ribbonBtnColorSchemeBlue.ToolTipImage = null;
            this.ribbonBtnColorSchemeBlue.ToolTipTitle = null;
            this.ribbonBtnColorSchemeBlue.Click += new System.EventHandler(this.RibbonBtnColorSchemeClick);
            // 
            // ribbonBtnColorSchemeBlack
            // 
            this.ribbonBtnColorSchemeBlack.AltKey = null;
            this.ribbonBtnColorSchemeBlack.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnColorSchemeBlack.Image = ((System.Drawing.Image)(resources.GetObject("ribbonBtnColorSchemeBlack.Image")));
            this.ribbonBtnColorSchemeBlack.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnColorSchemeBlack.SmallImage")));
            this.ribbonBtnColorSchemeBlack.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnColorSchemeBlack.Tag = null;
            resources.ApplyResources(this.ribbonBtnColorSchemeBlack, "ribbonBtnColorSchemeBlack");
            this.ribbonBtnColorSchemeBlack.ToolTip = null;
            this.ribbonBtnColorSchemeBlack.ToolTipImage = null;
            this.ribbonBtnColorSchemeBlack.ToolTipTitle = null;
            this.ribbonBtnColorSchemeBlack.Click += new System.EventHandler(this.RibbonBtnColorSchemeClick);
            // 
            // ribbonBtnSettings
            // 
            this.ribbonBtnSettings.AltKey = null;
            this.ribbonBtnSettings.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnSettings.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Settings;
            this.ribbonBtnSettings.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnSettings.SmallImage")));
            this.ribbonBtnSettings.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnSettings.Tag = null;
            resources.ApplyResources(this.ribbonBtnSettings, "ribbonBtnSettings");
            this.ribbonBtnSettings.ToolTip = null;
            this.ribbonBtnSettings.ToolTipImage = null;
            this.ribbonBtnSettings.ToolTipTitle = null;
            this.ribbonBtnSettings.Click += new System.EventHandler(this.RibbonBtnSettingsClick);
            // 
            // ribbonPanelExport1
            // 
            this.ribbonPanelExport1.ButtonMoreEnabled = false;
            this.ribbonPanelExport1.ButtonMoreVisible = false;
            this.ribbonPanelExport1.Items.Add(this.ribbonBtnExportToDataBase1);
            this.ribbonPanelExport1.Items.Add(this.ribbonBtnWinKart1);
            this.ribbonPanelExport1.Items.Add(this.ribbonBtnEtsTimeAttendance1);
            this.ribbonPanelExport1.Items.Add(this.ribbonBtnWebApiCalling);
            this.ribbonPanelExport1.Items.Add(this.ribbonBtnExportToApplication1);
            this.ribbonPanelExport1.Tag = null;
            resources.ApplyResources(this.ribbonPanelExport1, "ribbonPanelExport1");
            // 
            // ribbonBtnExportToDataBase1
            // 
            this.ribbonBtnExportToDataBase1.AltKey = null;
            this.ribbonBtnExportToDataBase1.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnExportToDataBase1.Image = global::BRIRARIA.HardwareManager.Properties.Resources.ExportToDatabase;
            this.ribbonBtnExportToDataBase1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnExportToDataBase1.SmallImage")));
            this.ribbonBtnExportToDataBase1.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnExportToDataBase1.Tag = null;
            resources.ApplyResources(this.ribbonBtnExportToDataBase1, "ribbonBtnExportToDataBase1");
            this.ribbonBtnExportToDataBase1.ToolTip = "تنظیمات خروجی بانک اطلاعاتی و وب سرویس";
            this.ribbonBtnExportToDataBase1.ToolTipImage = null;
            this.ribbonBtnExportToDataBase1.ToolTipTitle = null;
            this.ribbonBtnExportToDataBase1.Click += new System.EventHandler(this.RibbonBtnExportToDataBaseClick);
            // 
            // ribbonBtnWinKart1
            // 
            this.ribbonBtnWinKart1.AltKey = null;
            this.ribbonBtnWinKart1.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnWinKart1.Image = global::BRIRARIA.HardwareManager.Properties.Resources.WinKart;
            this.ribbonBtnWinKart1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnWinKart1.SmallImage")));
            this.ribbonBtnWinKart1.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnWinKart1.Tag = null;
            resources.ApplyResources(this.ribbonBtnWinKart1, "ribbonBtnWinKart1");
            this.ribbonBtnWinKart1.ToolTip = "تنظیمات سیستم وینکارت";
            this.ribbonBtnWinKart1.ToolTipImage = null;
            this.ribbonBtnWinKart1.ToolTipTitle = null;
            this.ribbonBtnWinKart1.Click += new System.EventHandler(this.RibbonBtnWinKartClick);
            // 
            // ribbonBtnEtsTimeAttendance1
            // 
            this.ribbonBtnEtsTimeAttendance1.AltKey = null;
            this.ribbonBtnEtsTimeAttendance1.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnEtsTimeAttendance1.Image = global::BRIRARIA.HardwareManager.Properties.Resources.EtsTA2_png;
            this.ribbonBtnEtsTimeAttendance1.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.ribbonBtnEtsTimeAttendance1.MinSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.ribbonBtnEtsTimeAttendance1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnEtsTimeAttendance1.SmallImage")));
            this.ribbonBtnEtsTimeAttendance1.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnEtsTimeAttendance1.Tag = null;
            resources.ApplyResources(this.ribbonBtnEtsTimeAttendance1, "ribbonBtnEtsTimeAttendance1");
            this.ribbonBtnEtsTimeAttendance1.ToolTip = "تنظیمات حضور و غیاب سیستم جامع ";
            this.ribbonBtnEtsTimeAttendance1.ToolTipImage = null;
            this.ribbonBtnEtsTimeAttendance1.ToolTipTitle = null;
            this.ribbonBtnEtsTimeAttendance1.Click += new System.EventHandler(this.RibbonBtnEtsTimeAttendanceClick);
            // 
            // ribbonBtnWebApiCalling
            // 
            this.ribbonBtnWebApiCalling.AltKey = null;
            this.ribbonBtnWebApiCalling.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnWebApiCalling.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Network_Service_icon5;
            this.ribbonBtnWebApiCalling.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.ribbonBtnWebApiCalling.MinSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.ribbonBtnWebApiCalling.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnWebApiCalling.SmallImage")));
            this.ribbonBtnWebApiCalling.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnWebApiCalling.Tag = null;
            resources.ApplyResources(this.ribbonBtnWebApiCalling, "ribbonBtnWebApiCalling");
            this.ribbonBtnWebApiCalling.ToolTip = "تنظیمات سرویس وب چارگون";
            this.ribbonBtnWebApiCalling.ToolTipImage = null;
            this.ribbonBtnWebApiCalling.ToolTipTitle = null;
            this.ribbonBtnWebApiCalling.Click += new System.EventHandler(this.RibbonBtnChargonClick);
            // 
            // ribbonBtnExportToApplication1
            // 
            this.ribbonBtnExportToApplication1.AltKey = null;
            this.ribbonBtnExportToApplication1.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnExportToApplication1.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Application;
            this.ribbonBtnExportToApplication1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnExportToApplication1.SmallImage")));
            this.ribbonBtnExportToApplication1.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnExportToApplication1.Tag = null;
            resources.ApplyResources(this.ribbonBtnExportToApplication1, "ribbonBtnExportToApplication1");
            this.ribbonBtnExportToApplication1.ToolTip = null;
            this.ribbonBtnExportToApplication1.ToolTipImage = null;
            this.ribbonBtnExportToApplication1.ToolTipTitle = null;
            this.ribbonBtnExportToApplication1.Click += new System.EventHandler(this.RibbonBtnExportToApplicationClick);
            // 
            // ribbonManualUpdateSetting
            // 
            this.ribbonManualUpdateSetting.ButtonMoreEnabled = false;
            this.ribbonManualUpdateSetting.ButtonMoreVisible = false;
            this.ribbonManualUpdateSetting.Items.Add(this.ribbonBtnManualUpdateSetting);
            this.ribbonManualUpdateSetting.Tag = null;
            resources.ApplyResources(this.ribbonManualUpdateSetting, "ribbonManualUpdateSetting");
            // 
            // ribbonBtnManualUpdateSetting
            // 
            this.ribbonBtnManualUpdateSetting.AltKey = null;
            this.ribbonBtnManualUpdateSetting.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnManualUpdateSetting.Image = global::BRIRARIA.HardwareManager.Properties.Resources.WIISP;
            this.ribbonBtnManualUpdateSetting.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnManualUpdateSetting.SmallImage")));
            this.ribbonBtnManualUpdateSetting.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnManualUpdateSetting.Tag = null;
            resources.ApplyResources(this.ribbonBtnManualUpdateSetting, "ribbonBtnManualUpdateSetting");
            this.ribbonBtnManualUpdateSetting.ToolTip = null;
            this.ribbonBtnManualUpdateSetting.ToolTipImage = null;
            this.ribbonBtnManualUpdateSetting.ToolTipTitle = null;
            this.ribbonBtnManualUpdateSetting.Click += new System.EventHandler(this.ribbonBtnManualUpdateSetting_Click);
            // 
            // ribbonPanelVersionChanges
            // 
            this.ribbonPanelVersionChanges.ButtonMoreEnabled = false;
            this.ribbonPanelVersionChanges.ButtonMoreVisible = false;
            this.ribbonPanelVersionChanges.Items.Add(this.ribbonButtonVersionChanges);
            this.ribbonPanelVersionChanges.Tag = null;
            resources.ApplyResources(this.ribbonPanelVersionChanges, "ribbonPanelVersionChanges");
            // 
            // ribbonButtonVersionChanges
            // 
            this.ribbonButtonVersionChanges.AltKey = null;
            this.ribbonButtonVersionChanges.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonVersionChanges.Image = global::BRIRARIA.HardwareManager.Properties.Resources.IIP;
            this.ribbonButtonVersionChanges.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButtonVersionChanges.SmallImage")));
            this.ribbonButtonVersionChanges.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButtonVersionChanges.Tag = null;
            resources.ApplyResources(this.ribbonButtonVersionChanges, "ribbonButtonVersionChanges");
            this.ribbonButtonVersionChanges.ToolTip = null;
            this.ribbonButtonVersionChanges.ToolTipImage = null;
            this.ribbonButtonVersionChanges.ToolTipTitle = null;
            this.ribbonButtonVersionChanges.Click += new System.EventHandler(this.ribbonButtonVersionChanges_Click);
            // 
            // ribbonPanelHelp
            // 
            this.ribbonPanelHelp.ButtonMoreEnabled = false;
            this.ribbonPanelHelp.ButtonMoreVisible = false;
            this.ribbonPanelHelp.Items.Add(this.ribbonButtonHelp);
            this.ribbonPanelHelp.Tag = null;
            resources.ApplyResources(this.ribbonPanelHelp, "ribbonPanelHelp");
            // 
            // ribbonButtonHelp
            // 
            this.ribbonButtonHelp.AltKey = null;
            this.ribbonButtonHelp.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButtonHelp.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Button_Help_icon__1_;
            this.ribbonButtonHelp.SmallImage = global::BRIRARIA.HardwareManager.Properties.Resources.Button_Help_icon__1_;
            this.ribbonButtonHelp.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButtonHelp.Tag = null;
            resources.ApplyResources(this.ribbonButtonHelp, "ribbonButtonHelp");
            this.ribbonButtonHelp.ToolTip = null;
            this.ribbonButtonHelp.ToolTipImage = null;
            this.ribbonButtonHelp.ToolTipTitle = null;
            this.ribbonButtonHelp.Click += new System.EventHandler(this.RibbonButtonHelpClick);
            // 
            // ribbonTabHardware
            // 
            this.ribbonTabHardware.Panels.Add(this.ribbonPanelHardware);
            this.ribbonTabHardware.Panels.Add(this.ribbonPanelImportHardware);
            this.ribbonTabHardware.Panels.Add(this.ribbonHardwareFirmwareUpdateSetting);
            this.ribbonTabHardware.Panels.Add(this.ribbonVirtualHardwareMapTableSetting);
            this.ribbonTabHardware.Tag = null;
            resources.ApplyResources(this.ribbonTabHardware, "ribbonTabHardware");
            // 
            // ribbonPanelHardware
            // 
            this.ribbonPanelHardware.ButtonMoreEnabled = false;
            this.ribbonPanelHardware.ButtonMoreVisible = false;
            this.ribbonPanelHardware.Items.Add(this.ribbonBtnNewHardware);
            this.ribbonPanelHardware.Tag = null;
            resources.ApplyResources(this.ribbonPanelHardware, "ribbonPanelHardware");
            // 
            // ribbonBtnNewHardware
            // 
            this.ribbonBtnNewHardware.AltKey = null;
            this.ribbonBtnNewHardware.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnNewHardware.Image = global::BRIRARIA.HardwareManager.Properties.Resources.NewDevice;
            this.ribbonBtnNewHardware.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnNewHardware.SmallImage")));
            this.ribbonBtnNewHardware.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnNewHardware.Tag = null;
            resources.ApplyResources(this.ribbonBtnNewHardware, "ribbonBtnNewHardware");
            this.ribbonBtnNewHardware.ToolTip = null;
            this.ribbonBtnNewHardware.ToolTipImage = null;
            this.ribbonBtnNewHardware.ToolTipTitle = null;
            this.ribbonBtnNewHardware.Click += new System.EventHandler(this.RibbonBtnNewDeviceClick);
            // 
            // ribbonPanelImportHardware
            // 
            this.ribbonPanelImportHardware.ButtonMoreEnabled = false;
            this.ribbonPanelImportHardware.ButtonMoreVisible = false;
            this.ribbonPanelImportHardware.Items.Add(this.ribbonBtnImportFromWinKart);
            this.ribbonPanelImportHardware.Tag = null;
            resources.ApplyResources(this.ribbonPanelImportHardware, "ribbonPanelImportHardware");
            // 
            // ribbonBtnImportFromWinKart
            // 
            this.ribbonBtnImportFromWinKart.AltKey = null;
            this.ribbonBtnImportFromWinKart.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnImportFromWinKart.Image = global::BRIRARIA.HardwareManager.Properties.Resources.WinKart;
            this.ribbonBtnImportFromWinKart.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnImportFromWinKart.SmallImage")));
            this.ribbonBtnImportFromWinKart.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnImportFromWinKart.Tag = null;
            resources.ApplyResources(this.ribbonBtnImportFromWinKart, "ribbonBtnImportFromWinKart");
            this.ribbonBtnImportFromWinKart.ToolTip = null;
            this.ribbonBtnImportFromWinKart.ToolTipImage = null;
            this.ribbonBtnImportFromWinKart.ToolTipTitle = null;
            this.ribbonBtnImportFromWinKart.Click += new System.EventHandler(this.RibbonBtnImportFromWinKartClick);
            // 
            // ribbonHardwareFirmwareUpdateSetting
            // 
            this.ribbonHardwareFirmwareUpdateSetting.ButtonMoreEnabled = false;
            this.ribbonHardwareFirmwareUpdateSetting.ButtonMoreVisible = false;
            this.ribbonHardwareFirmwareUpdateSetting.Items.Add(this.HardwareFirmwareUpdateSetting);
            this.ribbonHardwareFirmwareUpdateSetting.Tag = null;
            resources.ApplyResources(this.ribbonHardwareFirmwareUpdateSetting, "ribbonHardwareFirmwareUpdateSetting");
            // 
            // HardwareFirmwareUpdateSetting
            // 
            this.HardwareFirmwareUpdateSetting.AltKey = null;
            this.HardwareFirmwareUpdateSetting.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.HardwareFirmwareUpdateSetting.Image = global::BRIRARIA.HardwareManager.Properties.Resources.ExportToDatabase;
            this.HardwareFirmwareUpdateSetting.SmallImage = ((System.Drawing.Image)(resources.GetObject("HardwareFirmwareUpdateSetting.SmallImage")));
            this.HardwareFirmwareUpdateSetting.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.HardwareFirmwareUpdateSetting.Tag = null;
            resources.ApplyResources(this.HardwareFirmwareUpdateSetting, "HardwareFirmwareUpdateSetting");
            this.HardwareFirmwareUpdateSetting.ToolTip = "Hardware updating firmware setting";
            this.HardwareFirmwareUpdateSetting.ToolTipImage = null;
            this.HardwareFirmwareUpdateSetting.ToolTipTitle = null;
            this.HardwareFirmwareUpdateSetting.Click += new System.EventHandler(this.HardwareFirmwareUpdateSetting_Click);
            // 
            // ribbonVirtualHardwareMapTableSetting
            // 
            this.ribbonVirtualHardwareMapTableSetting.ButtonMoreVisible = false;
            this.ribbonVirtualHardwareMapTableSetting.Items.Add(this.btnVirtualHardwareMaptableSetting);
            this.ribbonVirtualHardwareMapTableSetting.Tag = null;
            resources.ApplyResources(this.ribbonVirtualHardwareMapTableSetting, "ribbonVirtualHardwareMapTableSetting");
            // 
            // btnVirtualHardwareMaptableSetting
            // 
            this.btnVirtualHardwareMaptableSetting.AltKey = null;
            this.btnVirtualHardwareMaptableSetting.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.btnVirtualHardwareMaptableSetting.Enabled = false;
            this.btnVirtualHardwareMaptableSetting.Image = global::BRIRARIA.HardwareManager.Properties.Resources.ChangePass;
            this.btnVirtualHardwareMaptableSetting.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.btnVirtualHardwareMaptableSetting.MinSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.btnVirtualHardwareMaptableSetting.SmallImage = ((System.Drawing.Image)(resources.GetObject("btnVirtualHardwareMaptableSetting.SmallImage")));
            this.btnVirtualHardwareMaptableSetting.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.btnVirtualHardwareMaptableSetting.Tag = null;
            resources.ApplyResources(this.btnVirtualHardwareMaptableSetting, "btnVirtualHardwareMaptableSetting");
            this.btnVirtualHardwareMaptableSetting.ToolTip = "تغییر کد دستگاه جهت تخلیه از جدول دیتابیس";
            this.btnVirtualHardwareMaptableSetting.ToolTipImage = null;
            this.btnVirtualHardwareMaptableSetting.ToolTipTitle = null;
            this.btnVirtualHardwareMaptableSetting.Click += new System.EventHandler(this.btnVirtualHardwareMaptableSetting_Click);
            // 
            // ribbonTabService
            // 
            this.ribbonTabService.Panels.Add(this.ribbonPanelService);
            this.ribbonTabService.Panels.Add(this.ribbonPanelHardwareSetting);
            this.ribbonTabService.Panels.Add(this.ribbonPanelOperation);
            this.ribbonTabService.Panels.Add(this.ribbonPanelExport);
            this.ribbonTabService.Tag = null;
            resources.ApplyResources(this.ribbonTabService, "ribbonTabService");
            // 
            // ribbonPanelService
            // 
            this.ribbonPanelService.ButtonMoreEnabled = false;
            this.ribbonPanelService.ButtonMoreVisible = false;
            this.ribbonPanelService.Items.Add(this.ribbonCmbServicesList);
            this.ribbonPanelService.Items.Add(this.ribbonSeparator3);
            this.ribbonPanelService.Items.Add(this.ribbonBtnConnectServer);
            this.ribbonPanelService.Items.Add(this.ribbonBtnDefineServerSettings);
            this.ribbonPanelService.Items.Add(this.ribbonBtnStartService);
            this.ribbonPanelService.Items.Add(this.ribbonBtnStopService);
            this.ribbonPanelService.Tag = null;
            resources.ApplyResources(this.ribbonPanelService, "ribbonPanelService");
            // 
            // ribbonCmbServicesList
            // 
            this.ribbonCmbServicesList.AltKey = null;
            this.ribbonCmbServicesList.Image = null;
            this.ribbonCmbServicesList.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.ribbonCmbServicesList.MinSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.ribbonCmbServicesList.Tag = null;
            resources.ApplyResources(this.ribbonCmbServicesList, "ribbonCmbServicesList");
            this.ribbonCmbServicesList.TextBoxText = "";
            this.ribbonCmbServicesList.ToolTip = null;
            this.ribbonCmbServicesList.ToolTipImage = null;
            this.ribbonCmbServicesList.ToolTipTitle = null;
            this.ribbonCmbServicesList.TextBoxTextChanged += new System.EventHandler(this.ribbonCmbServicesList_TextBoxTextChanged);
            // 
            // ribbonSeparator3
            // 
            this.ribbonSeparator3.AltKey = null;
            this.ribbonSeparator3.Image = null;
            this.ribbonSeparator3.Tag = null;
            resources.ApplyResources(this.ribbonSeparator3, "ribbonSeparator3");
            this.ribbonSeparator3.ToolTip = null;
            this.ribbonSeparator3.ToolTipImage = null;
            this.ribbonSeparator3.ToolTipTitle = null;
            // 
            // ribbonBtnConnectServer
            // 
            this.ribbonBtnConnectServer.AltKey = null;
            this.ribbonBtnConnectServer.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnConnectServer.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Connect;
            this.ribbonBtnConnectServer.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnConnectServer.SmallImage")));
            this.ribbonBtnConnectServer.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnConnectServer.Tag = null;
            resources.ApplyResources(this.ribbonBtnConnectServer, "ribbonBtnConnectServer");
            this.ribbonBtnConnectServer.ToolTip = null;
            this.ribbonBtnConnectServer.ToolTipImage = null;
            this.ribbonBtnConnectServer.ToolTipTitle = null;
            this.ribbonBtnConnectServer.Click += new System.EventHandler(this.RibbonBtnConnectServerClick);
            // 
            // ribbonBtnDefineServerSettings
            // 
            this.ribbonBtnDefineServerSettings.AltKey = null;
            this.ribbonBtnDefineServerSettings.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnDefineServerSettings.Image = ((System.Drawing.Image)(resources.GetObject("ribbonBtnDefineServerSettings.Image")));
            this.ribbonBtnDefineServerSettings.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Medium;
            this.ribbonBtnDefineServerSettings.SmallImage = global::BRIRARIA.HardwareManager.Properties.Resources.DefineServer;
            this.ribbonBtnDefineServerSettings.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnDefineServerSettings.Tag = null;
            resources.ApplyResources(this.ribbonBtnDefineServerSettings, "ribbonBtnDefineServerSettings");
            this.ribbonBtnDefineServerSettings.ToolTip = null;
            this.ribbonBtnDefineServerSettings.ToolTipImage = null;
            this.ribbonBtnDefineServerSettings.ToolTipTitle = null;
            this.ribbonBtnDefineServerSettings.Click += new System.EventHandler(this.RibbonBtnDefineServerSettingsClick);
            // 
            // ribbonBtnStartService
            // 
            this.ribbonBtnStartService.AltKey = null;
            this.ribbonBtnStartService.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnStartService.Image = ((System.Drawing.Image)(resources.GetObject("ribbonBtnStartService.Image")));
            this.ribbonBtnStartService.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Medium;
            this.ribbonBtnStartService.SmallImage = global::BRIRARIA.HardwareManager.Properties.Resources.Start;
            this.ribbonBtnStartService.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnStartService.Tag = null;
            resources.ApplyResources(this.ribbonBtnStartService, "ribbonBtnStartService");
            this.ribbonBtnStartService.ToolTip = null;
            this.ribbonBtnStartService.ToolTipImage = null;
            this.ribbonBtnStartService.ToolTipTitle = null;
            this.ribbonBtnStartService.Click += new System.EventHandler(this.RibbonBtnStartServiceClick);
            // 
            // ribbonBtnStopService
            // 
            this.ribbonBtnStopService.AltKey = null;
            this.ribbonBtnStopService.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnStopService.Image = ((System.Drawing.Image)(resources.GetObject("ribbonBtnStopService.Image")));
            this.ribbonBtnStopService.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Medium;
            this.ribbonBtnStopService.SmallImage = global::BRIRARIA.HardwareManager.Properties.Resources.Stop;
            this.ribbonBtnStopService.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnStopService.Tag = null;
            resources.ApplyResources(this.ribbonBtnStopService, "ribbonBtnStopService");
            this.ribbonBtnStopService.ToolTip = null;
            this.ribbonBtnStopService.ToolTipImage = null;
            this.ribbonBtnStopService.ToolTipTitle = null;
            this.ribbonBtnStopService.Click += new System.EventHandler(this.RibbonBtnStopServiceClick);
            // 
            // ribbonPanelHardwareSetting
            // 
            this.ribbonPanelHardwareSetting.ButtonMoreEnabled = false;
            this.ribbonPanelHardwareSetting.ButtonMoreVisible = false;
            this.ribbonPanelHardwareSetting.Enabled = false;
            this.ribbonPanelHardwareSetting.Items.Add(this.ribbonBtnDisableHardware);
            this.ribbonPanelHardwareSetting.Items.Add(this.ribbonBtnRefresh);
            this.ribbonPanelHardwareSetting.Items.Add(this.ribbonBtnSetDateTime);
            this.ribbonPanelHardwareSetting.Tag = null;
            resources.ApplyResources(this.ribbonPanelHardwareSetting, "ribbonPanelHardwareSetting");
            // 
            // ribbonBtnDisableHardware
            // 
            this.ribbonBtnDisableHardware.AltKey = null;
            this.ribbonBtnDisableHardware.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnDisableHardware.Enabled = false;
            this.ribbonBtnDisableHardware.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Delete1;
            this.ribbonBtnDisableHardware.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnDisableHardware.SmallImage")));
            this.ribbonBtnDisableHardware.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnDisableHardware.Tag = null;
            resources.ApplyResources(this.ribbonBtnDisableHardware, "ribbonBtnDisableHardware");
            this.ribbonBtnDisableHardware.ToolTip = null;
            this.ribbonBtnDisableHardware.ToolTipImage = null;
            this.ribbonBtnDisableHardware.ToolTipTitle = null;
            this.ribbonBtnDisableHardware.Click += new System.EventHandler(this.RibbonBtnDisableHardwareClick);
            // 
            // ribbonBtnRefresh
            // 
            this.ribbonBtnRefresh.AltKey = null;
            this.ribbonBtnRefresh.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnRefresh.Enabled = false;
            this.ribbonBtnRefresh.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Refresh;
            this.ribbonBtnRefresh.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnRefresh.SmallImage")));
            this.ribbonBtnRefresh.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnRefresh.Tag = null;
            resources.ApplyResources(this.ribbonBtnRefresh, "ribbonBtnRefresh");
            this.ribbonBtnRefresh.ToolTip = null;
            this.ribbonBtnRefresh.ToolTipImage = null;
            this.ribbonBtnRefresh.ToolTipTitle = null;
            this.ribbonBtnRefresh.Click += new System.EventHandler(this.RibbonBtnRefreshClick);
            // 
            // ribbonBtnSetDateTime
            // 
            this.ribbonBtnSetDateTime.AltKey = null;
            this.ribbonBtnSetDateTime.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnSetDateTime.DropDownItems.Add(this.ribbonBtnSetHDateTime);
            this.ribbonBtnSetDateTime.DropDownItems.Add(this.ribbonBtnSetAllHardwaresDateTime);
            this.ribbonBtnSetDateTime.DropDownItems.Add(this.ribbonSeparator1);
            this.ribbonBtnSetDateTime.DropDownItems.Add(this.ribbonBtnGetDateTime);
            this.ribbonBtnSetDateTime.DropDownItems.Add(this.ribbonBtnGetAllHardwaresDateTime);
            this.ribbonBtnSetDateTime.DropDownItems.Add(this.ribbonSeparator2);
            this.ribbonBtnSetDateTime.DropDownItems.Add(this.ribbonBtnAutoAdjustDateTimeUseServer);
            this.ribbonBtnSetDateTime.DropDownItems.Add(this.ribbonBtnAutoAdjustDateTimeUseClocks);
            this.ribbonBtnSetDateTime.Enabled = false;
            this.ribbonBtnSetDateTime.Image = global::BRIRARIA.HardwareManager.Properties.Resources.SetDateTime2;
            this.ribbonBtnSetDateTime.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnSetDateTime.SmallImage")));
            this.ribbonBtnSetDateTime.Style = System.Windows.Forms.RibbonButtonStyle.DropDown;
            this.ribbonBtnSetDateTime.Tag = null;
            resources.ApplyResources(this.ribbonBtnSetDateTime, "ribbonBtnSetDateTime");
            this.ribbonBtnSetDateTime.ToolTip = null;
            this.ribbonBtnSetDateTime.ToolTipImage = null;
            this.ribbonBtnSetDateTime.ToolTipTitle = null;
            // 
            // ribbonBtnSetHDateTime
            // 
            this.ribbonBtnSetHDateTime.AltKey = null;
            this.ribbonBtnSetHDateTime.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnSetHDateTime.Image = ((System.Drawing.Image)(resources.GetObject("ribbonBtnSetHDateTime.Image")));
            this.ribbonBtnSetHDateTime.SmallImage = global::BRIRARIA.HardwareManager.Properties.Resources.SetDateTime1;
            this.ribbonBtnSetHDateTime.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnSetHDateTime.Tag = null;
            resources.ApplyResources(this.ribbonBtnSetHDateTime, "ribbonBtnSetHDateTime");
            this.ribbonBtnSetHDateTime.ToolTip = null;
            this.ribbonBtnSetHDateTime.ToolTipImage = null;
            this.ribbonBtnSetHDateTime.ToolTipTitle = null;
            this.ribbonBtnSetHDateTime.Click += new System.EventHandler(this.RibbonBtnSetHDateTimeClick);
            // 
            // ribbonBtnSetAllHardwaresDateTime
            // 
            this.ribbonBtnSetAllHardwaresDateTime.AltKey = null;
            this.ribbonBtnSetAllHardwaresDateTime.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnSetAllHardwaresDateTime.Image = null;
            this.ribbonBtnSetAllHardwaresDateTime.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnSetAllHardwaresDateTime.SmallImage")));
            this.ribbonBtnSetAllHardwaresDateTime.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnSetAllHardwaresDateTime.Tag = null;
            resources.ApplyResources(this.ribbonBtnSetAllHardwaresDateTime, "ribbonBtnSetAllHardwaresDateTime");
            this.ribbonBtnSetAllHardwaresDateTime.ToolTip = null;
            this.ribbonBtnSetAllHardwaresDateTime.ToolTipImage = null;
            this.ribbonBtnSetAllHardwaresDateTime.ToolTipTitle = null;
            this.ribbonBtnSetAllHardwaresDateTime.Click += new System.EventHandler(this.RibbonBtnSetAllHardwaresDateTimeClick);
            // 
            // ribbonSeparator1
            // 
            this.ribbonSeparator1.AltKey = null;
            this.ribbonSeparator1.Image = null;
            this.ribbonSeparator1.Tag = null;
            resources.ApplyResources(this.ribbonSeparator1, "ribbonSeparator1");
            this.ribbonSeparator1.ToolTip = null;
            this.ribbonSeparator1.ToolTipImage = null;
            this.ribbonSeparator1.ToolTipTitle = null;
            // 
            // ribbonBtnGetDateTime
            // 
            this.ribbonBtnGetDateTime.AltKey = null;
            this.ribbonBtnGetDateTime.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnGetDateTime.Image = ((System.Drawing.Image)(resources.GetObject("ribbonBtnGetDateTime.Image")));
            this.ribbonBtnGetDateTime.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnGetDateTime.SmallImage")));
            this.ribbonBtnGetDateTime.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnGetDateTime.Tag = null;
            resources.ApplyResources(this.ribbonBtnGetDateTime, "ribbonBtnGetDateTime");
            this.ribbonBtnGetDateTime.ToolTip = null;
            this.ribbonBtnGetDateTime.ToolTipImage = null;
            this.ribbonBtnGetDateTime.ToolTipTitle = null;
            this.ribbonBtnGetDateTime.Click += new System.EventHandler(this.RibbonBtnGetDateTimeClick);
            // 
            // ribbonBtnGetAllHardwaresDateTime
            // 
            this.ribbonBtnGetAllHardwaresDateTime.AltKey = null;
            this.ribbonBtnGetAllHardwaresDateTime.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnGetAllHardwaresDateTime.Image = ((System.Drawing.Image)(resources.GetObject("ribbonBtnGetAllHardwaresDateTime.Image")));
            this.ribbonBtnGetAllHardwaresDateTime.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnGetAllHardwaresDateTime.SmallImage")));
            this.ribbonBtnGetAllHardwaresDateTime.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnGetAllHardwaresDateTime.Tag = null;
            resources.ApplyResources(this.ribbonBtnGetAllHardwaresDateTime, "ribbonBtnGetAllHardwaresDateTime");
            this.ribbonBtnGetAllHardwaresDateTime.ToolTip = null;
            this.ribbonBtnGetAllHardwaresDateTime.ToolTipImage = null;
            this.ribbonBtnGetAllHardwaresDateTime.ToolTipTitle = null;
            this.ribbonBtnGetAllHardwaresDateTime.Click += new System.EventHandler(this.RibbonBtnGetAllHardwaresDateTimeClick);
            // 
            // ribbonSeparator2
            // 
            this.ribbonSeparator2.AltKey = null;
            this.ribbonSeparator2.Image = null;
            this.ribbonSeparator2.Tag = null;
            resources.ApplyResources(this.ribbonSeparator2, "ribbonSeparator2");
            this.ribbonSeparator2.ToolTip = null;
            this.ribbonSeparator2.ToolTipImage = null;
            this.ribbonSeparator2.ToolTipTitle = null;
            // 
            // ribbonBtnAutoAdjustDateTimeUseServer
            // 
            this.ribbonBtnAutoAdjustDateTimeUseServer.AltKey = null;
            this.ribbonBtnAutoAdjustDateTimeUseServer.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnAutoAdjustDateTimeUseServer.Image = ((System.Drawing.Image)(resources.GetObject("ribbonBtnAutoAdjustDateTimeUseServer.Image")));
            this.ribbonBtnAutoAdjustDateTimeUseServer.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnAutoAdjustDateTimeUseServer.SmallImage")));
            this.ribbonBtnAutoAdjustDateTimeUseServer.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnAutoAdjustDateTimeUseServer.Tag = null;
            resources.ApplyResources(this.ribbonBtnAutoAdjustDateTimeUseServer, "ribbonBtnAutoAdjustDateTimeUseServer");
            this.ribbonBtnAutoAdjustDateTimeUseServer.ToolTip = null;
            this.ribbonBtnAutoAdjustDateTimeUseServer.ToolTipImage = null;
            this.ribbonBtnAutoAdjustDateTimeUseServer.ToolTipTitle = null;
            this.ribbonBtnAutoAdjustDateTimeUseServer.Click += new System.EventHandler(this.RibbonBtnAutoAdjustDateTimeUseServerClick);
            // 
            // ribbonBtnAutoAdjustDateTimeUseClocks
            // 
            this.ribbonBtnAutoAdjustDateTimeUseClocks.AltKey = null;
            this.ribbonBtnAutoAdjustDateTimeUseClocks.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnAutoAdjustDateTimeUseClocks.Image = ((System.Drawing.Image)(resources.GetObject("ribbonBtnAutoAdjustDateTimeUseClocks.Image")));
            this.ribbonBtnAutoAdjustDateTimeUseClocks.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnAutoAdjustDateTimeUseClocks.SmallImage")));
            this.ribbonBtnAutoAdjustDateTimeUseClocks.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnAutoAdjustDateTimeUseClocks.Tag = null;
            resources.ApplyResources(this.ribbonBtnAutoAdjustDateTimeUseClocks, "ribbonBtnAutoAdjustDateTimeUseClocks");
            this.ribbonBtnAutoAdjustDateTimeUseClocks.ToolTip = null;
            this.ribbonBtnAutoAdjustDateTimeUseClocks.ToolTipImage = null;
            this.ribbonBtnAutoAdjustDateTimeUseClocks.ToolTipTitle = null;
            this.ribbonBtnAutoAdjustDateTimeUseClocks.Click += new System.EventHandler(this.RibbonBtnAutoAdjustDateTimeUseClocksClick);
            // 
            // ribbonPanelOperation
            // 
            this.ribbonPanelOperation.ButtonMoreEnabled = false;
            this.ribbonPanelOperation.ButtonMoreVisible = false;
            this.ribbonPanelOperation.Enabled = false;
            this.ribbonPanelOperation.Items.Add(this.ribbonBtnShowIO);
            this.ribbonPanelOperation.Items.Add(this.ribbonBtnWIISP);
            this.ribbonPanelOperation.Items.Add(this.ribbonBtnExportApps);
            this.ribbonPanelOperation.Items.Add(this.ribbonBtnLog);
            this.ribbonPanelOperation.Items.Add(this.ribbonBtnViewError);
            this.ribbonPanelOperation.Items.Add(this.ribbonBtnValidCardList);
            this.ribbonPanelOperation.Items.Add(this.ribbonBtnShowEvents);
            this.ribbonPanelOperation.Items.Add(this.ribbonBtnShowHardwareUpdateStatus);
            this.ribbonPanelOperation.Items.Add(this.ribbonBtnShowSentSmsHistory);
            this.ribbonPanelOperation.Items.Add(this.ribbonBtnShowClienteleSendCardHistory);
            this.ribbonPanelOperation.Tag = null;
            resources.ApplyResources(this.ribbonPanelOperation, "ribbonPanelOperation");
            // 
            // ribbonBtnShowIO
            // 
            this.ribbonBtnShowIO.AltKey = null;
            this.ribbonBtnShowIO.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnShowIO.Enabled = false;
            this.ribbonBtnShowIO.Image = global::BRIRARIA.HardwareManager.Properties.Resources.ShowIOs;
            this.ribbonBtnShowIO.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnShowIO.SmallImage")));
            this.ribbonBtnShowIO.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnShowIO.Tag = null;
            resources.ApplyResources(this.ribbonBtnShowIO, "ribbonBtnShowIO");
            this.ribbonBtnShowIO.ToolTip = null;
            this.ribbonBtnShowIO.ToolTipImage = null;
            this.ribbonBtnShowIO.ToolTipTitle = null;
            this.ribbonBtnShowIO.Click += new System.EventHandler(this.RibbonBtnShowIoClick);
            // 
            // ribbonBtnWIISP
            // 
            this.ribbonBtnWIISP.AltKey = null;
            this.ribbonBtnWIISP.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnWIISP.Enabled = false;
            this.ribbonBtnWIISP.Image = global::BRIRARIA.HardwareManager.Properties.Resources.WIISP;
            this.ribbonBtnWIISP.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnWIISP.SmallImage")));
            this.ribbonBtnWIISP.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnWIISP.Tag = null;
            resources.ApplyResources(this.ribbonBtnWIISP, "ribbonBtnWIISP");
            this.ribbonBtnWIISP.ToolTip = null;
            this.ribbonBtnWIISP.ToolTipImage = null;
            this.ribbonBtnWIISP.ToolTipTitle = null;
            this.ribbonBtnWIISP.Click += new System.EventHandler(this.RibbonBtnWiispClick);
            // 
            // ribbonBtnExportApps
            // 
            this.ribbonBtnExportApps.AltKey = null;
            this.ribbonBtnExportApps.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnExportApps.Enabled = false;
            this.ribbonBtnExportApps.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Application;
            this.ribbonBtnExportApps.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnExportApps.SmallImage")));
            this.ribbonBtnExportApps.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnExportApps.Tag = null;
            resources.ApplyResources(this.ribbonBtnExportApps, "ribbonBtnExportApps");
            this.ribbonBtnExportApps.ToolTip = null;
            this.ribbonBtnExportApps.ToolTipImage = null;
            this.ribbonBtnExportApps.ToolTipTitle = null;
            this.ribbonBtnExportApps.Click += new System.EventHandler(this.RibbonBtnExportAppsClick);
            // 
            // ribbonBtnLog
            // 
            this.ribbonBtnLog.AltKey = null;
            this.ribbonBtnLog.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnLog.Enabled = false;
            this.ribbonBtnLog.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Log;
            this.ribbonBtnLog.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnLog.SmallImage")));
            this.ribbonBtnLog.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnLog.Tag = null;
            resources.ApplyResources(this.ribbonBtnLog, "ribbonBtnLog");
            this.ribbonBtnLog.ToolTip = null;
            this.ribbonBtnLog.ToolTipImage = null;
            this.ribbonBtnLog.ToolTipTitle = null;
            this.ribbonBtnLog.Click += new System.EventHandler(this.RibbonBtnLogClick);
            // 
            // ribbonBtnViewError
            // 
            this.ribbonBtnViewError.AltKey = null;
            this.ribbonBtnViewError.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnViewError.Enabled = false;
            this.ribbonBtnViewError.Image = global::BRIRARIA.HardwareManager.Properties.Resources.ViewError;
            this.ribbonBtnViewError.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnViewError.SmallImage")));
            this.ribbonBtnViewError.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnViewError.Tag = null;
            resources.ApplyResources(this.ribbonBtnViewError, "ribbonBtnViewError");
            this.ribbonBtnViewError.ToolTip = null;
            this.ribbonBtnViewError.ToolTipImage = null;
            this.ribbonBtnViewError.ToolTipTitle = null;
            this.ribbonBtnViewError.Click += new System.EventHandler(this.RibbonBtnViewErrorClick);
            // 
            // ribbonBtnValidCardList
            // 
            this.ribbonBtnValidCardList.AltKey = null;
            this.ribbonBtnValidCardList.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnValidCardList.DropDownItems.Add(this.ribbonButton2);
            this.ribbonBtnValidCardList.DropDownItems.Add(this.ribbonButton3);
            this.ribbonBtnValidCardList.DropDownItems.Add(this.ribbonButton4);
            this.ribbonBtnValidCardList.DropDownItems.Add(this.ribbonButton5);
            this.ribbonBtnValidCardList.DropDownItems.Add(this.ribbonButton6);
            this.ribbonBtnValidCardList.Enabled = false;
            this.ribbonBtnValidCardList.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Task_List_icon1;
            this.ribbonBtnValidCardList.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.ribbonBtnValidCardList.MinSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.ribbonBtnValidCardList.SmallImage = global::BRIRARIA.HardwareManager.Properties.Resources.Task_List_icon1;
            this.ribbonBtnValidCardList.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnValidCardList.Tag = null;
            resources.ApplyResources(this.ribbonBtnValidCardList, "ribbonBtnValidCardList");
            this.ribbonBtnValidCardList.ToolTip = null;
            this.ribbonBtnValidCardList.ToolTipImage = null;
            this.ribbonBtnValidCardList.ToolTipTitle = null;
            this.ribbonBtnValidCardList.Click += new System.EventHandler(this.RibbonBtnValidCardListClick);
            // 
            // ribbonButton2
            // 
            this.ribbonButton2.AltKey = null;
            this.ribbonButton2.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButton2.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton2.Image")));
            this.ribbonButton2.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton2.SmallImage")));
            this.ribbonButton2.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButton2.Tag = null;
            resources.ApplyResources(this.ribbonButton2, "ribbonButton2");
            this.ribbonButton2.ToolTip = null;
            this.ribbonButton2.ToolTipImage = null;
            this.ribbonButton2.ToolTipTitle = null;
            // 
            // ribbonButton3
            // 
            this.ribbonButton3.AltKey = null;
            this.ribbonButton3.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButton3.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton3.Image")));
            this.ribbonButton3.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton3.SmallImage")));
            this.ribbonButton3.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButton3.Tag = null;
            resources.ApplyResources(this.ribbonButton3, "ribbonButton3");
            this.ribbonButton3.ToolTip = null;
            this.ribbonButton3.ToolTipImage = null;
            this.ribbonButton3.ToolTipTitle = null;
            // 
            // ribbonButton4
            // 
            this.ribbonButton4.AltKey = null;
            this.ribbonButton4.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButton4.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton4.Image")));
            this.ribbonButton4.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton4.SmallImage")));
            this.ribbonButton4.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButton4.Tag = null;
            resources.ApplyResources(this.ribbonButton4, "ribbonButton4");
            this.ribbonButton4.ToolTip = null;
            this.ribbonButton4.ToolTipImage = null;
            this.ribbonButton4.ToolTipTitle = null;
            // 
            // ribbonButton5
            // 
            this.ribbonButton5.AltKey = null;
            this.ribbonButton5.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButton5.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton5.Image")));
            this.ribbonButton5.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton5.SmallImage")));
            this.ribbonButton5.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButton5.Tag = null;
            resources.ApplyResources(this.ribbonButton5, "ribbonButton5");
            this.ribbonButton5.ToolTip = null;
            this.ribbonButton5.ToolTipImage = null;
            this.ribbonButton5.ToolTipTitle = null;
            // 
            // ribbonButton6
            // 
            this.ribbonButton6.AltKey = null;
            this.ribbonButton6.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButton6.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton6.Image")));
            this.ribbonButton6.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton6.SmallImage")));
            this.ribbonButton6.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButton6.Tag = null;
            resources.ApplyResources(this.ribbonButton6, "ribbonButton6");
            this.ribbonButton6.ToolTip = null;
            this.ribbonButton6.ToolTipImage = null;
            this.ribbonButton6.ToolTipTitle = null;
            // 
            // ribbonBtnShowEvents
            // 
            this.ribbonBtnShowEvents.AltKey = null;
            this.ribbonBtnShowEvents.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnShowEvents.Enabled = false;
            this.ribbonBtnShowEvents.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Events3;
            this.ribbonBtnShowEvents.SmallImage = global::BRIRARIA.HardwareManager.Properties.Resources.Events3;
            this.ribbonBtnShowEvents.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnShowEvents.Tag = null;
            resources.ApplyResources(this.ribbonBtnShowEvents, "ribbonBtnShowEvents");
            this.ribbonBtnShowEvents.ToolTip = null;
            this.ribbonBtnShowEvents.ToolTipImage = null;
            this.ribbonBtnShowEvents.ToolTipTitle = null;
            this.ribbonBtnShowEvents.Click += new System.EventHandler(this.RibbonBtnShowEventsClick);
            // 
            // ribbonBtnShowHardwareUpdateStatus
            // 
            this.ribbonBtnShowHardwareUpdateStatus.AltKey = null;
            this.ribbonBtnShowHardwareUpdateStatus.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnShowHardwareUpdateStatus.Enabled = false;
            this.ribbonBtnShowHardwareUpdateStatus.Image = global::BRIRARIA.HardwareManager.Properties.Resources.HardwareGroups;
            this.ribbonBtnShowHardwareUpdateStatus.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnShowHardwareUpdateStatus.SmallImage")));
            this.ribbonBtnShowHardwareUpdateStatus.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnShowHardwareUpdateStatus.Tag = null;
            resources.ApplyResources(this.ribbonBtnShowHardwareUpdateStatus, "ribbonBtnShowHardwareUpdateStatus");
            this.ribbonBtnShowHardwareUpdateStatus.ToolTip = null;
            this.ribbonBtnShowHardwareUpdateStatus.ToolTipImage = null;
            this.ribbonBtnShowHardwareUpdateStatus.ToolTipTitle = null;
            this.ribbonBtnShowHardwareUpdateStatus.Click += new System.EventHandler(this.ribbonBtnShowHardwareUpdateStatus_Click);
            // 
            // ribbonBtnShowSentSmsHistory
            // 
            this.ribbonBtnShowSentSmsHistory.AltKey = null;
            this.ribbonBtnShowSentSmsHistory.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnShowSentSmsHistory.Enabled = false;
            this.ribbonBtnShowSentSmsHistory.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Edit;
            this.ribbonBtnShowSentSmsHistory.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.ribbonBtnShowSentSmsHistory.MinSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.ribbonBtnShowSentSmsHistory.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnShowSentSmsHistory.SmallImage")));
            this.ribbonBtnShowSentSmsHistory.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnShowSentSmsHistory.Tag = null;
            resources.ApplyResources(this.ribbonBtnShowSentSmsHistory, "ribbonBtnShowSentSmsHistory");
            this.ribbonBtnShowSentSmsHistory.ToolTip = null;
            this.ribbonBtnShowSentSmsHistory.ToolTipImage = null;
            this.ribbonBtnShowSentSmsHistory.ToolTipTitle = null;
            this.ribbonBtnShowSentSmsHistory.Click += new System.EventHandler(this.ribbonBtnShowSentSmsHistory_Click);
            // 
            // ribbonBtnShowClienteleSendCardHistory
            // 
            this.ribbonBtnShowClienteleSendCardHistory.AltKey = null;
            this.ribbonBtnShowClienteleSendCardHistory.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnShowClienteleSendCardHistory.Enabled = false;
            this.ribbonBtnShowClienteleSendCardHistory.Image = global::BRIRARIA.HardwareManager.Properties.Resources.HardwareGroups;
            this.ribbonBtnShowClienteleSendCardHistory.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.ribbonBtnShowClienteleSendCardHistory.MinSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.ribbonBtnShowClienteleSendCardHistory.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnShowClienteleSendCardHistory.SmallImage")));
            this.ribbonBtnShowClienteleSendCardHistory.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnShowClienteleSendCardHistory.Tag = null;
            resources.ApplyResources(this.ribbonBtnShowClienteleSendCardHistory, "ribbonBtnShowClienteleSendCardHistory");
            this.ribbonBtnShowClienteleSendCardHistory.ToolTip = null;
            this.ribbonBtnShowClienteleSendCardHistory.ToolTipImage = null;
            this.ribbonBtnShowClienteleSendCardHistory.ToolTipTitle = null;
            this.ribbonBtnShowClienteleSendCardHistory.Click += new System.EventHandler(this.ribbonBtnShowClienteleSendCardHistory_Click);
            // 
            // ribbonPanelExport
            // 
            this.ribbonPanelExport.ButtonMoreEnabled = false;
            this.ribbonPanelExport.ButtonMoreVisible = false;
            this.ribbonPanelExport.Items.Add(this.ribbonBtnExportToDataBase);
            this.ribbonPanelExport.Items.Add(this.ribbonBtnWinKart);
            this.ribbonPanelExport.Items.Add(this.ribbonBtnEtsTimeAttendance);
            this.ribbonPanelExport.Items.Add(this.ribbonBtnExportToApplication);
            this.ribbonPanelExport.Tag = null;
            resources.ApplyResources(this.ribbonPanelExport, "ribbonPanelExport");
            // 
            // ribbonBtnExportToDataBase
            // 
            this.ribbonBtnExportToDataBase.AltKey = null;
            this.ribbonBtnExportToDataBase.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnExportToDataBase.Image = global::BRIRARIA.HardwareManager.Properties.Resources.ExportToDatabase;
            this.ribbonBtnExportToDataBase.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnExportToDataBase.SmallImage")));
            this.ribbonBtnExportToDataBase.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnExportToDataBase.Tag = null;
            resources.ApplyResources(this.ribbonBtnExportToDataBase, "ribbonBtnExportToDataBase");
            this.ribbonBtnExportToDataBase.ToolTip = null;
            this.ribbonBtnExportToDataBase.ToolTipImage = null;
            this.ribbonBtnExportToDataBase.ToolTipTitle = null;
            // 
            // ribbonBtnWinKart
            // 
            this.ribbonBtnWinKart.AltKey = null;
            this.ribbonBtnWinKart.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnWinKart.Image = global::BRIRARIA.HardwareManager.Properties.Resources.WinKart;
            this.ribbonBtnWinKart.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnWinKart.SmallImage")));
            this.ribbonBtnWinKart.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnWinKart.Tag = null;
            resources.ApplyResources(this.ribbonBtnWinKart, "ribbonBtnWinKart");
            this.ribbonBtnWinKart.ToolTip = null;
            this.ribbonBtnWinKart.ToolTipImage = null;
            this.ribbonBtnWinKart.ToolTipTitle = null;
            // 
            // ribbonBtnEtsTimeAttendance
            // 
            this.ribbonBtnEtsTimeAttendance.AltKey = null;
            this.ribbonBtnEtsTimeAttendance.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnEtsTimeAttendance.Image = global::BRIRARIA.HardwareManager.Properties.Resources.EtsTA2_png;
            this.ribbonBtnEtsTimeAttendance.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnEtsTimeAttendance.SmallImage")));
            this.ribbonBtnEtsTimeAttendance.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnEtsTimeAttendance.Tag = null;
            resources.ApplyResources(this.ribbonBtnEtsTimeAttendance, "ribbonBtnEtsTimeAttendance");
            this.ribbonBtnEtsTimeAttendance.ToolTip = null;
            this.ribbonBtnEtsTimeAttendance.ToolTipImage = null;
            this.ribbonBtnEtsTimeAttendance.ToolTipTitle = null;
            // 
            // ribbonBtnExportToApplication
            // 
            this.ribbonBtnExportToApplication.AltKey = null;
            this.ribbonBtnExportToApplication.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonBtnExportToApplication.Image = global::BRIRARIA.HardwareManager.Properties.Resources.ExportToApplication;
            this.ribbonBtnExportToApplication.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonBtnExportToApplication.SmallImage")));
            this.ribbonBtnExportToApplication.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonBtnExportToApplication.Tag = null;
            resources.ApplyResources(this.ribbonBtnExportToApplication, "ribbonBtnExportToApplication");
            this.ribbonBtnExportToApplication.ToolTip = null;
            this.ribbonBtnExportToApplication.ToolTipImage = null;
            this.ribbonBtnExportToApplication.ToolTipTitle = null;
            // 
            // statusStripMain
            // 
            resources.ApplyResources(this.statusStripMain, "statusStripMain");
            this.DumpServiceHelpProvider.SetHelpKeyword(this.statusStripMain, resources.GetString("statusStripMain.HelpKeyword"));
            this.DumpServiceHelpProvider.SetHelpNavigator(this.statusStripMain, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("statusStripMain.HelpNavigator"))));
            this.DumpServiceHelpProvider.SetHelpString(this.statusStripMain, resources.GetString("statusStripMain.HelpString"));
            this.statusStripMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.applicationStatusLabel,
            this.toolStripStatusLabel1,
            this.applicationWorkProgressBar,
            this.versionLabel,
            this.RecordCountLabel,
            this.toolStripStatusLabel2,
            this.CustomerName,
            this.CustomerNameValue});
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.DumpServiceHelpProvider.SetShowHelp(this.statusStripMain, ((bool)(resources.GetObject("statusStripMain.ShowHelp"))));
            // 
            // applicationStatusLabel
            // 
            resources.ApplyResources(this.applicationStatusLabel, "applicationStatusLabel");
            this.applicationStatusLabel.Name = "applicationStatusLabel";
            // 
            // toolStripStatusLabel1
            // 
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // applicationWorkProgressBar
            // 
            resources.ApplyResources(this.applicationWorkProgressBar, "applicationWorkProgressBar");
            this.applicationWorkProgressBar.Name = "applicationWorkProgressBar";
            // 
            // versionLabel
            // 
            resources.ApplyResources(this.versionLabel, "versionLabel");
            this.versionLabel.Name = "versionLabel";
            // 
            // RecordCountLabel
            // 
            resources.ApplyResources(this.RecordCountLabel, "RecordCountLabel");
            this.RecordCountLabel.Name = "RecordCountLabel";
            // 
            // toolStripStatusLabel2
            // 
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            // 
            // CustomerName
            // 
            resources.ApplyResources(this.CustomerName, "CustomerName");
            this.CustomerName.AutoToolTip = true;
            this.CustomerName.ForeColor = System.Drawing.Color.Maroon;
            this.CustomerName.IsLink = true;
            this.CustomerName.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.CustomerName.LinkColor = System.Drawing.Color.Maroon;
            this.CustomerName.Name = "CustomerName";
            this.CustomerName.Click += new System.EventHandler(this.CustomerName_Click);
            // 
            // CustomerNameValue
            // 
            resources.ApplyResources(this.CustomerNameValue, "CustomerNameValue");
            this.CustomerNameValue.ForeColor = System.Drawing.Color.Maroon;
            this.CustomerNameValue.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.CustomerNameValue.Name = "CustomerNameValue";
            this.CustomerNameValue.Click += new System.EventHandler(this.CustomerName_Click);
            // 
            // DumpServiceHelpProvider
            // 
            resources.ApplyResources(this.DumpServiceHelpProvider, "DumpServiceHelpProvider");
            // 
            // lblChooseServiceTitle
            // 
            resources.ApplyResources(this.lblChooseServiceTitle, "lblChooseServiceTitle");
            this.lblChooseServiceTitle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.DumpServiceHelpProvider.SetHelpKeyword(this.lblChooseServiceTitle, resources.GetString("lblChooseServiceTitle.HelpKeyword"));
            this.DumpServiceHelpProvider.SetHelpNavigator(this.lblChooseServiceTitle, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblChooseServiceTitle.HelpNavigator"))));
            this.DumpServiceHelpProvider.SetHelpString(this.lblChooseServiceTitle, resources.GetString("lblChooseServiceTitle.HelpString"));
            this.lblChooseServiceTitle.Name = "lblChooseServiceTitle";
            this.DumpServiceHelpProvider.SetShowHelp(this.lblChooseServiceTitle, ((bool)(resources.GetObject("lblChooseServiceTitle.ShowHelp"))));
            // 
            // timer1
            // 
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ribbonButton1
            // 
            this.ribbonButton1.AltKey = null;
            this.ribbonButton1.DropDownArrowSize = new System.Drawing.Size(5, 3);
            this.ribbonButton1.Enabled = false;
            this.ribbonButton1.Image = global::BRIRARIA.HardwareManager.Properties.Resources.ViewError;
            this.ribbonButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.SmallImage")));
            this.ribbonButton1.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
            this.ribbonButton1.Tag = null;
            resources.ApplyResources(this.ribbonButton1, "ribbonButton1");
            this.ribbonButton1.ToolTip = null;
            this.ribbonButton1.ToolTipImage = null;
            this.ribbonButton1.ToolTipTitle = null;
            // 
            // ribbonComboBox1
            // 
            this.ribbonComboBox1.AltKey = null;
            this.ribbonComboBox1.Image = null;
            this.ribbonComboBox1.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.ribbonComboBox1.MinSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.ribbonComboBox1.Tag = null;
            resources.ApplyResources(this.ribbonComboBox1, "ribbonComboBox1");
            this.ribbonComboBox1.TextBoxText = "";
            this.ribbonComboBox1.ToolTip = null;
            this.ribbonComboBox1.ToolTipImage = null;
            this.ribbonComboBox1.ToolTipTitle = null;
            // 
            // FrmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.Controls.Add(this.lblChooseServiceTitle);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.ribbonMain);
            this.DoubleBuffered = true;
            this.DumpServiceHelpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.DumpServiceHelpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.DumpServiceHelpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.IsMdiContainer = true;
            this.Name = "FrmMain";
            this.DumpServiceHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMainLoad);
            this.Shown += new System.EventHandler(this.FrmMainShown);
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
