namespace BRIRARIA.HardwareManager
{
    partial class FrmPushDataSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPushDataSettings));
            this.txtSupreamaPort = new System.Windows.Forms.TextBox();
            this.chkSupreama = new System.Windows.Forms.CheckBox();
            this.txtStShinePort = new System.Windows.Forms.TextBox();
            this.chkStShine = new System.Windows.Forms.CheckBox();
            this.txtVirdiPort = new System.Windows.Forms.TextBox();
            this.chkVirdi = new System.Windows.Forms.CheckBox();
            this.txtClockToolsPort = new System.Windows.Forms.TextBox();
            this.chkClockTools = new System.Windows.Forms.CheckBox();
            this.txtStFaceZPort = new System.Windows.Forms.TextBox();
            this.chkStFaceZ = new System.Windows.Forms.CheckBox();
            this.txtStFace122Port = new System.Windows.Forms.TextBox();
            this.chkStFace122 = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.cmbServiceList = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.pnlClientModeItems = new System.Windows.Forms.Panel();
            this.txtEClockPort = new System.Windows.Forms.TextBox();
            this.chkEClock = new System.Windows.Forms.CheckBox();
            this.pnlClientModeItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSupreamaPort
            // 
            resources.ApplyResources(this.txtSupreamaPort, "txtSupreamaPort");
            this.txtSupreamaPort.Name = "txtSupreamaPort";
            this.txtSupreamaPort.Tag = "1480";
            this.txtSupreamaPort.Validated += new System.EventHandler(this.Port_Validated);
            // 
            // chkSupreama
            // 
            this.chkSupreama.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkSupreama, "chkSupreama");
            this.chkSupreama.Name = "chkSupreama";
            this.chkSupreama.UseVisualStyleBackColor = false;
            // 
            // txtStShinePort
            // 
            resources.ApplyResources(this.txtStShinePort, "txtStShinePort");
            this.txtStShinePort.Name = "txtStShinePort";
            this.txtStShinePort.Tag = "1002";
            this.txtStShinePort.Validated += new System.EventHandler(this.Port_Validated);
            // 
            // chkStShine
            // 
            this.chkStShine.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkStShine, "chkStShine");
            this.chkStShine.Name = "chkStShine";
            this.chkStShine.UseVisualStyleBackColor = false;
            // 
            // txtVirdiPort
            // 
            resources.ApplyResources(this.txtVirdiPort, "txtVirdiPort");
            this.txtVirdiPort.Name = "txtVirdiPort";
            this.txtVirdiPort.Tag = "9870";
            this.txtVirdiPort.Validated += new System.EventHandler(this.Port_Validated);
            // 
            // chkVirdi
            // 
            this.chkVirdi.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkVirdi, "chkVirdi");
            this.chkVirdi.Name = "chkVirdi";
            this.chkVirdi.UseVisualStyleBackColor = false;
            // 
            // txtClockToolsPort
            // 
            resources.ApplyResources(this.txtClockToolsPort, "txtClockToolsPort");
            this.txtClockToolsPort.Name = "txtClockToolsPort";
            this.txtClockToolsPort.Tag = "12000";
            this.txtClockToolsPort.Validated += new System.EventHandler(this.Port_Validated);
            // 
            // chkClockTools
            // 
            this.chkClockTools.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkClockTools, "chkClockTools");
            this.chkClockTools.Name = "chkClockTools";
            this.chkClockTools.UseVisualStyleBackColor = false;
            // 
            // txtStFaceZPort
            // 
            resources.ApplyResources(this.txtStFaceZPort, "txtStFaceZPort");
            this.txtStFaceZPort.Name = "txtStFaceZPort";
            this.txtStFaceZPort.Tag = "8081";
            this.txtStFaceZPort.Validated += new System.EventHandler(this.Port_Validated);
            // 
            // chkStFaceZ
            // 
            this.chkStFaceZ.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkStFaceZ, "chkStFaceZ");
            this.chkStFaceZ.Name = "chkStFaceZ";
            this.chkStFaceZ.UseVisualStyleBackColor = false;
            // 
            // txtStFace122Port
            // 
            resources.ApplyResources(this.txtStFace122Port, "txtStFace122Port");
            this.txtStFace122Port.Name = "txtStFace122Port";
            this.txtStFace122Port.Tag = "5006";
            this.txtStFace122Port.Validated += new System.EventHandler(this.Port_Validated);
            // 
            // chkStFace122
            // 
            this.chkStFace122.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkStFace122, "chkStFace122");
            this.chkStFace122.Name = "chkStFace122";
            this.chkStFace122.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cmbServiceList
            // 
            this.cmbServiceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbServiceList, "cmbServiceList");
            this.cmbServiceList.FormattingEnabled = true;
            this.cmbServiceList.Name = "cmbServiceList";
            this.cmbServiceList.SelectedIndexChanged += new System.EventHandler(this.cmbServiceList_SelectedIndexChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // pnlClientModeItems
            // 
            this.pnlClientModeItems.Controls.Add(this.txtEClockPort);
            this.pnlClientModeItems.Controls.Add(this.txtStFace122Port);
            this.pnlClientModeItems.Controls.Add(this.txtSupreamaPort);
            this.pnlClientModeItems.Controls.Add(this.chkSupreama);
            this.pnlClientModeItems.Controls.Add(this.txtStShinePort);
            this.pnlClientModeItems.Controls.Add(this.chkStShine);
            this.pnlClientModeItems.Controls.Add(this.txtVirdiPort);
            this.pnlClientModeItems.Controls.Add(this.chkVirdi);
            this.pnlClientModeItems.Controls.Add(this.chkEClock);
            this.pnlClientModeItems.Controls.Add(this.chkStFace122);
            this.pnlClientModeItems.Controls.Add(this.txtClockToolsPort);
            this.pnlClientModeItems.Controls.Add(this.chkClockTools);
            this.pnlClientModeItems.Controls.Add(this.chkStFaceZ);
            this.pnlClientModeItems.Controls.Add(this.txtStFaceZPort);
            resources.ApplyResources(this.pnlClientModeItems, "pnlClientModeItems");
            this.pnlClientModeItems.Name = "pnlClientModeItems";
            // 
            // txtEClockPort
            // 
            resources.ApplyResources(this.txtEClockPort, "txtEClockPort");
            this.txtEClockPort.Name = "txtEClockPort";
            this.txtEClockPort.Tag = "5006";
            this.txtEClockPort.Validated += new System.EventHandler(this.Port_Validated);
            // 
            // chkEClock
            // 
            this.chkEClock.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkEClock, "chkEClock");
            this.chkEClock.Name = "chkEClock";
            this.chkEClock.UseVisualStyleBackColor = false;
            // 
            // FrmPushDataSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlClientModeItems);
            this.Controls.Add(this.cmbServiceList);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPushDataSettings";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmPushDataSettings_Load);
            this.pnlClientModeItems.ResumeLayout(false);
            this.pnlClientModeItems.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtSupreamaPort;
        private System.Windows.Forms.CheckBox chkSupreama;
        private System.Windows.Forms.TextBox txtStShinePort;
        private System.Windows.Forms.CheckBox chkStShine;
        private System.Windows.Forms.TextBox txtVirdiPort;
        private System.Windows.Forms.CheckBox chkVirdi;
        private System.Windows.Forms.TextBox txtClockToolsPort;
        private System.Windows.Forms.CheckBox chkClockTools;
        private System.Windows.Forms.TextBox txtStFaceZPort;
        private System.Windows.Forms.CheckBox chkStFaceZ;
        private System.Windows.Forms.TextBox txtStFace122Port;
        private System.Windows.Forms.CheckBox chkStFace122;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ComboBox cmbServiceList;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel pnlClientModeItems;
        private System.Windows.Forms.TextBox txtEClockPort;
        private System.Windows.Forms.CheckBox chkEClock;
    }
}
