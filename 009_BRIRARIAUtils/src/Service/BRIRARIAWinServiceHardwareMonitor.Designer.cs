using System.Drawing;
using System.Windows.Forms;
using BRIRARIA.Components;

namespace BRIRARIA.Utils.Service
{
    partial class BRIRARIAWinServiceHardwareMonitor
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _asynSocketList?.ForEach(n => n.Stop());
                ClearAsynchronousSocketList();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Collections.Generic.List<DataGridViewColumn> _columnSettings;

        /// <summary>
        /// The constructor sets up the grid's columns; when the grid gets its window, Mono's grid
        /// generates its data columns anew, which drops their captions, widths and visibility.
        /// Their settings are kept here and put back on Load.
        /// </summary>
        protected override void OnHandleCreated(System.EventArgs e)
        {
            if (_columnSettings == null)
            {
                _columnSettings = new System.Collections.Generic.List<DataGridViewColumn>();
                foreach (DataGridViewColumn column in hardwares.Columns)
                    _columnSettings.Add((DataGridViewColumn)column.Clone());
            }
            base.OnHandleCreated(e);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            foreach (var saved in _columnSettings ?? new System.Collections.Generic.List<DataGridViewColumn>())
            {
                var column = hardwares.Columns[saved.Name];
                if (column == null)
                    continue;
                column.HeaderText = saved.HeaderText;
                column.AutoSizeMode = saved.AutoSizeMode;
                column.Width = saved.Width;
                column.Visible = saved.Visible;
                column.SortMode = saved.SortMode;
                column.DefaultCellStyle.Alignment = saved.DefaultCellStyle.Alignment;
            }
            base.OnLoad(e);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageList1 = new ImageList(this.components);
            this.HardwareErrorTimer = new Timer(this.components);
            this.hardwares = new GridLineDataGridView();
            this.panelActiveServiceExportApps = new Panel();
            this.activeServiceExportApplications = new ListBox();
            this.labelActiveServiceExportApps = new Label();
            this.hardwaresContextMenuStrip = new ContextMenuStrip(this.components);
            this.mnGetDateTime = new ToolStripMenuItem();
            this.viewError = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.disable = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.refresh = new ToolStripMenuItem();
            this.mnPingHardware = new ToolStripMenuItem();
            this.mnShowImageWindow = new ToolStripMenuItem();
            this.ValidListToolStripMenuItem = new ToolStripMenuItem();
            this.activateAutoRecovery = new ToolStripMenuItem();
            this.mnuCurrentDeviceHardwareThreadLog = new ToolStripMenuItem();
            this.mnuChangeDeviceSetupPassword = new ToolStripMenuItem();
            this.mnuChangeDaylightSaving = new ToolStripMenuItem();
            this.mnuEClockRangeDumping = new ToolStripMenuItem();
            this.generateAndSendCardForClienteleToolStripMenuItem = new ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.hardwares)).BeginInit();
            this.panelActiveServiceExportApps.SuspendLayout();
            this.hardwaresContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1: connected, disconnected, error (the error image blinks with the
            // disconnected one)
            // 
            this.imageList1.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new Size(16, 16);
            this.imageList1.Images.Add(CreateStateImage(Color.SeaGreen));
            this.imageList1.Images.Add(CreateStateImage(Color.Gray));
            this.imageList1.Images.Add(CreateStateImage(Color.Firebrick));
            // 
            // HardwareErrorTimer
            // 
            this.HardwareErrorTimer.Interval = 1000;
            this.HardwareErrorTimer.Tick += new System.EventHandler(this.HardwareErrorTimer_Tick);
            // 
            // hardwares
            // 
            this.hardwares.AllowUserToAddRows = false;
            this.hardwares.AllowUserToDeleteRows = false;
            this.hardwares.ContextMenuStrip = this.hardwaresContextMenuStrip;
            this.hardwares.Name = "hardwares";
            this.hardwares.ReadOnly = true;
            this.hardwares.RowHeadersVisible = false;
            this.hardwares.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.hardwares.CellFormatting += new DataGridViewCellFormattingEventHandler(this.hardwares_CellFormatting);
            // 
            // panelActiveServiceExportApps
            // 
            this.panelActiveServiceExportApps.Controls.Add(this.activeServiceExportApplications);
            this.panelActiveServiceExportApps.Controls.Add(this.labelActiveServiceExportApps);
            this.panelActiveServiceExportApps.Name = "panelActiveServiceExportApps";
            // 
            // activeServiceExportApplications
            // 
            this.activeServiceExportApplications.Dock = DockStyle.Fill;
            this.activeServiceExportApplications.IntegralHeight = false;
            this.activeServiceExportApplications.Name = "activeServiceExportApplications";
            // 
            // labelActiveServiceExportApps
            // 
            this.labelActiveServiceExportApps.Dock = DockStyle.Top;
            this.labelActiveServiceExportApps.Height = 24;
            this.labelActiveServiceExportApps.Name = "labelActiveServiceExportApps";
            this.labelActiveServiceExportApps.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // hardwaresContextMenuStrip
            // 
            this.hardwaresContextMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.mnGetDateTime,
                this.viewError,
                this.toolStripSeparator1,
                this.disable,
                this.activateAutoRecovery,
                this.mnuChangeDeviceSetupPassword,
                this.mnuChangeDaylightSaving,
                this.mnuEClockRangeDumping,
                this.generateAndSendCardForClienteleToolStripMenuItem,
                this.ValidListToolStripMenuItem,
                this.toolStripSeparator2,
                this.mnPingHardware,
                this.mnShowImageWindow,
                this.mnuCurrentDeviceHardwareThreadLog,
                this.refresh});
            this.hardwaresContextMenuStrip.Name = "hardwaresContextMenuStrip";
            this.mnGetDateTime.Name = "mnGetDateTime";
            this.mnGetDateTime.Text = "Get date and time";
            this.mnGetDateTime.Click += new System.EventHandler(this.mnGetDateTime_Click);
            this.viewError.Name = "viewError";
            this.viewError.Text = "View error";
            this.viewError.Click += new System.EventHandler(this.viewError_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.disable.Name = "disable";
            this.disable.Text = "Disable";
            this.disable.Click += new System.EventHandler(this.disable_Click);
            this.activateAutoRecovery.Name = "activateAutoRecovery";
            this.activateAutoRecovery.Text = "Activate auto recovery";
            this.activateAutoRecovery.Click += new System.EventHandler(this.activateAutoRecovery_Click);
            this.mnuChangeDeviceSetupPassword.Name = "mnuChangeDeviceSetupPassword";
            this.mnuChangeDeviceSetupPassword.Text = "Change setup password";
            this.mnuChangeDeviceSetupPassword.Click += new System.EventHandler(this.mnuChangeDeviceSetupPassword_Click);
            this.mnuChangeDaylightSaving.Name = "mnuChangeDaylightSaving";
            this.mnuChangeDaylightSaving.Text = "Daylight saving";
            this.mnuChangeDaylightSaving.Click += new System.EventHandler(this.mnuChangeDaylightSaving_Click);
            this.mnuEClockRangeDumping.Name = "mnuEClockRangeDumping";
            this.mnuEClockRangeDumping.Text = "Read a date range again";
            this.mnuEClockRangeDumping.Click += new System.EventHandler(this.mnuEClockRangeDumping_Click);
            this.generateAndSendCardForClienteleToolStripMenuItem.Name = "generateAndSendCardForClienteleToolStripMenuItem";
            this.generateAndSendCardForClienteleToolStripMenuItem.Text = "Send cards for clientele";
            this.generateAndSendCardForClienteleToolStripMenuItem.Click += new System.EventHandler(this.generateAndSendCardForClienteleToolStripMenuItem_Click);
            this.ValidListToolStripMenuItem.Name = "ValidListToolStripMenuItem";
            this.ValidListToolStripMenuItem.Text = "Send valid cards list";
            this.ValidListToolStripMenuItem.Click += new System.EventHandler(this.ValidListToolStripMenuItem_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.mnPingHardware.Name = "mnPingHardware";
            this.mnPingHardware.Text = "Ping";
            this.mnPingHardware.Click += new System.EventHandler(this.mnPingHardware_Click);
            this.mnShowImageWindow.Name = "mnShowImageWindow";
            this.mnShowImageWindow.Text = "Show image window";
            this.mnShowImageWindow.Click += new System.EventHandler(this.mnShowImageWindow_Click);
            this.mnuCurrentDeviceHardwareThreadLog.Name = "mnuCurrentDeviceHardwareThreadLog";
            this.mnuCurrentDeviceHardwareThreadLog.Text = "Device log";
            this.mnuCurrentDeviceHardwareThreadLog.Click += new System.EventHandler(this.mnuCurrentDeviceHardwareThreadLog_Click);
            this.refresh.Name = "refresh";
            this.refresh.Text = "Refresh";
            this.refresh.Click += new System.EventHandler(this.refresh_Click);
            // 
            // BRIRARIAWinServiceHardwareMonitor
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.hardwares);
            this.Controls.Add(this.panelActiveServiceExportApps);
            this.Name = "BRIRARIAWinServiceHardwareMonitor";
            this.Size = new Size(800, 400);
            ((System.ComponentModel.ISupportInitialize)(this.hardwares)).EndInit();
            this.panelActiveServiceExportApps.ResumeLayout(false);
            this.hardwaresContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private static Bitmap CreateStateImage(Color color)
        {
            var bitmap = new Bitmap(16, 16);
            using (var graphics = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(color))
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                graphics.FillEllipse(brush, 3, 3, 10, 10);
            }
            return bitmap;
        }
    }
}
