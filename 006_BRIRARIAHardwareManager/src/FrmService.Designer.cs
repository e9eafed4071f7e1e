namespace BRIRARIA.HardwareManager
{
    partial class FrmService
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmService));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnIncThumbnail = new System.Windows.Forms.Button();
            this.btnDecThumbnail = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.DetailViewTabPage = new System.Windows.Forms.TabPage();
            this.ios = new BRIRARIA.Components.GridLineDataGridView();
            this.panelpic = new System.Windows.Forms.Panel();
            this.userPic3 = new System.Windows.Forms.PictureBox();
            this.userPic2 = new System.Windows.Forms.PictureBox();
            this.userPic1 = new System.Windows.Forms.PictureBox();
            this.userPic = new System.Windows.Forms.PictureBox();
            this.ThumbnailViewTabPage = new System.Windows.Forms.TabPage();
            this.ControlsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pnlServiceStatus = new System.Windows.Forms.Panel();
            this.lblServiceStatus = new System.Windows.Forms.Label();
            this.WinServiceHardwareMonitorControl = new BRIRARIA.Utils.Service.BRIRARIAWinServiceHardwareMonitor();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.DetailViewTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ios)).BeginInit();
            this.panelpic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userPic3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userPic2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userPic1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userPic)).BeginInit();
            this.ThumbnailViewTabPage.SuspendLayout();
            this.pnlServiceStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnIncThumbnail
            // 
            resources.ApplyResources(this.btnIncThumbnail, "btnIncThumbnail");
            this.btnIncThumbnail.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Add;
            this.btnIncThumbnail.Name = "btnIncThumbnail";
            this.toolTip1.SetToolTip(this.btnIncThumbnail, resources.GetString("btnIncThumbnail.ToolTip"));
            this.btnIncThumbnail.UseVisualStyleBackColor = true;
            this.btnIncThumbnail.Click += new System.EventHandler(this.BtnIncThumbnailClick);
            // 
            // btnDecThumbnail
            // 
            resources.ApplyResources(this.btnDecThumbnail, "btnDecThumbnail");
            this.btnDecThumbnail.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Delete2;
            this.btnDecThumbnail.Name = "btnDecThumbnail";
            this.toolTip1.SetToolTip(this.btnDecThumbnail, resources.GetString("btnDecThumbnail.ToolTip"));
            this.btnDecThumbnail.UseVisualStyleBackColor = true;
            this.btnDecThumbnail.Click += new System.EventHandler(this.BtnDecThumbnailClick);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnlServiceStatus);
            this.splitContainer1.Panel2.Controls.Add(this.WinServiceHardwareMonitorControl);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.DetailViewTabPage);
            this.tabControl1.Controls.Add(this.ThumbnailViewTabPage);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.TabControl1SelectedIndexChanged);
            // 
            // DetailViewTabPage
            // 
            this.DetailViewTabPage.BackColor = System.Drawing.Color.LightSteelBlue;
            this.DetailViewTabPage.Controls.Add(this.ios);
            this.DetailViewTabPage.Controls.Add(this.panelpic);
            resources.ApplyResources(this.DetailViewTabPage, "DetailViewTabPage");
            this.DetailViewTabPage.Name = "DetailViewTabPage";
            // 
            // ios
            // 
            this.ios.AllowUserToAddRows = false;
            this.ios.AllowUserToDeleteRows = false;
            this.ios.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.ios.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.ios.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ios.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ios.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.ios, "ios");
            this.ios.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.ios.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.ios.MultiSelect = false;
            this.ios.Name = "ios";
            this.ios.ReadOnly = true;
            this.ios.RowHeadersVisible = false;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.ios.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.ios.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ios.ShowCellErrors = false;
            this.ios.ShowEditingIcon = false;
            this.ios.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.ios_DataError);
            this.ios.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.IosRowEnter);
            this.ios.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.ios_RowsAdded);
            this.ios.RowValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.ios_RowValidated);
            // 
            // panelpic
            // 
            this.panelpic.BackColor = System.Drawing.Color.Transparent;
            this.panelpic.Controls.Add(this.userPic3);
            this.panelpic.Controls.Add(this.userPic2);
            this.panelpic.Controls.Add(this.userPic1);
            this.panelpic.Controls.Add(this.userPic);
            resources.ApplyResources(this.panelpic, "panelpic");
            this.panelpic.Name = "panelpic";
            // 
            // userPic3
            // 
            this.userPic3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.userPic3, "userPic3");
            this.userPic3.Name = "userPic3";
            this.userPic3.TabStop = false;
            // 
            // userPic2
            // 
            this.userPic2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.userPic2, "userPic2");
            this.userPic2.Name = "userPic2";
            this.userPic2.TabStop = false;
            // 
            // userPic1
            // 
            this.userPic1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.userPic1, "userPic1");
            this.userPic1.Name = "userPic1";
            this.userPic1.TabStop = false;
            // 
            // userPic
            // 
            this.userPic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.userPic, "userPic");
            this.userPic.Name = "userPic";
            this.userPic.TabStop = false;
            // 
            // ThumbnailViewTabPage
            // 
            this.ThumbnailViewTabPage.Controls.Add(this.ControlsTableLayoutPanel);
            resources.ApplyResources(this.ThumbnailViewTabPage, "ThumbnailViewTabPage");
            this.ThumbnailViewTabPage.Name = "ThumbnailViewTabPage";
            this.ThumbnailViewTabPage.UseVisualStyleBackColor = true;
            // 
            // ControlsTableLayoutPanel
            // 
            resources.ApplyResources(this.ControlsTableLayoutPanel, "ControlsTableLayoutPanel");
            this.ControlsTableLayoutPanel.Name = "ControlsTableLayoutPanel";
            // 
            // pnlServiceStatus
            // 
            resources.ApplyResources(this.pnlServiceStatus, "pnlServiceStatus");
            this.pnlServiceStatus.BackColor = System.Drawing.Color.White;
            this.pnlServiceStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlServiceStatus.Controls.Add(this.lblServiceStatus);
            this.pnlServiceStatus.Name = "pnlServiceStatus";
            // 
            // lblServiceStatus
            // 
            this.lblServiceStatus.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblServiceStatus, "lblServiceStatus");
            this.lblServiceStatus.ForeColor = System.Drawing.Color.Maroon;
            this.lblServiceStatus.Name = "lblServiceStatus";
            // 
            // WinServiceHardwareMonitorControl
            // 
            this.WinServiceHardwareMonitorControl.AllowDisableHardware = false;
            this.WinServiceHardwareMonitorControl.ApplicationConnectionStr = null;
            this.WinServiceHardwareMonitorControl.ContextMenuEnable = false;
            this.WinServiceHardwareMonitorControl.CustomerItems = null;
            this.WinServiceHardwareMonitorControl.DateType = BrirariaClocks.DateType.Miladi;
            resources.ApplyResources(this.WinServiceHardwareMonitorControl, "WinServiceHardwareMonitorControl");
            this.WinServiceHardwareMonitorControl.ErrorMessage = "";
            this.WinServiceHardwareMonitorControl.HasPingControl = false;
            this.WinServiceHardwareMonitorControl.IPAddress = global::BRIRARIA.HardwareManager.Properties.Settings.Default.BRIRARIAWinServiceHardwareMonitorIPAddress;
            this.WinServiceHardwareMonitorControl.IsCancel = false;
            this.WinServiceHardwareMonitorControl.IsPersianLanguage = false;
            this.WinServiceHardwareMonitorControl.Name = "WinServiceHardwareMonitorControl";
            this.WinServiceHardwareMonitorControl.NeedUpdateHardwareIds = false;
            this.WinServiceHardwareMonitorControl.Port = 15960;
            this.WinServiceHardwareMonitorControl.ServiceConnected = false;
            this.WinServiceHardwareMonitorControl.SetupPassword = null;
            this.WinServiceHardwareMonitorControl.UseActiveHardwaresList = false;
            this.WinServiceHardwareMonitorControl.OnHardwareMonitorConnected += new BRIRARIA.Utils.Service.HardwareMonitorConnectedEventHandler(this.brirariaWinServiceHardwareMonitor1_OnHardwareMonitorConnected);
            this.WinServiceHardwareMonitorControl.OnHardwareMonitorDisconnected += new BRIRARIA.Utils.Service.HardwareMonitorDisconnectedEventHandler(this.brirariaWinServiceHardwareMonitor1_OnHardwareMonitorDisconnected);
            this.WinServiceHardwareMonitorControl.OnHardwareMonitorError += new BRIRARIA.Utils.Service.HardwareMonitorErrorEventHandler(this.brirariaWinServiceHardwareMonitor1_OnHardwareMonitorError);
            this.WinServiceHardwareMonitorControl.OnHardwareMonitorWinServiceSettingChanged += new BRIRARIA.Utils.Service.HardwareMonitorWinServiceSettingChangedEventHandler(this.brirariaWinServiceHardwareMonitor1_OnHardwareMonitorWinServiceSettingChanged);
            this.WinServiceHardwareMonitorControl.OnHardwareMonitorWinServiceGetRecord += new BRIRARIA.Utils.Service.HardwareMonitorWinServiceGetRecordEventHandler(this.brirariaWinServiceHardwareMonitor1_OnHardwareMonitorWinServiceGetRecord);
            this.WinServiceHardwareMonitorControl.OnHardwareMonitorWinServicePingHardware += new BRIRARIA.Utils.Service.HardwareMonitorWinServicePingHardwareEventHandler(this.brirariaWinServiceHardwareMonitor1_OnHardwareMonitorWinServicePingHardware);
            this.WinServiceHardwareMonitorControl.OnHardwareMonitorWinServiceHardwareThreadLog += new BRIRARIA.Utils.Service.HardwareMonitorWinServiceHardwareThreadLogEventHandler(this.brirariaWinServiceHardwareMonitor1_OnHardwareMonitorWinServiceHardwareThreadLog);
            this.WinServiceHardwareMonitorControl.OnHardwareMonitorWinServiceGetCustomerItems += new BRIRARIA.Utils.Service.HardwareMonitorWinServiceGetCustomerItemsEventHandler(this.brirariaWinServiceHardwareMonitor1_OnHardwareMonitorWinServiceGetCustomerItems);
            this.WinServiceHardwareMonitorControl.OnHardwareMonitorWinServiceWinKartIISP += new BRIRARIA.Utils.Service.HardwareMonitorWinServiceWinKartIISPEventHandler(this.brirariaWinServiceHardwareMonitor1_OnHardwareMonitorWinServiceWinKartIISP);
            this.WinServiceHardwareMonitorControl.OnHardwareMonitorWinServiceShowHardwareImageWindow += new BRIRARIA.Utils.Service.HardwareMonitorWinServiceShowHardwareImageWindowEventHandler(this.brirariaWinServiceHardwareMonitor1_OnHardwareMonitorWinServiceShowHardwareImageWindow);
            // 
            // FrmService
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDecThumbnail);
            this.Controls.Add(this.btnIncThumbnail);
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.Name = "FrmService";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FrmServiceActivated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmServiceFormClosing);
            this.Load += new System.EventHandler(this.FrmServiceLoad);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.DetailViewTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ios)).EndInit();
            this.panelpic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.userPic3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userPic2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userPic1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userPic)).EndInit();
            this.ThumbnailViewTabPage.ResumeLayout(false);
            this.ThumbnailViewTabPage.PerformLayout();
            this.pnlServiceStatus.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private Utils.Service.BRIRARIAWinServiceHardwareMonitor WinServiceHardwareMonitorControl;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage DetailViewTabPage;
        private Components.GridLineDataGridView ios;
        private System.Windows.Forms.Panel panelpic;
        private System.Windows.Forms.PictureBox userPic3;
        private System.Windows.Forms.PictureBox userPic2;
        private System.Windows.Forms.PictureBox userPic1;
        private System.Windows.Forms.PictureBox userPic;
        private System.Windows.Forms.TabPage ThumbnailViewTabPage;
        private System.Windows.Forms.TableLayoutPanel ControlsTableLayoutPanel;
        private System.Windows.Forms.Button btnIncThumbnail;
        private System.Windows.Forms.Button btnDecThumbnail;
        private System.Windows.Forms.Panel pnlServiceStatus;
        private System.Windows.Forms.Label lblServiceStatus;
    }
}
