namespace BRIRARIA.HardwareManager
{
	partial class FrmHardwareDetails
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && (components != null))
					components.Dispose();
				base.Dispose(disposing);
			}
			catch
			{
			}
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHardwareDetails));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.label1 = new System.Windows.Forms.Label();
			this.hardwareName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.hardwareType = new System.Windows.Forms.ComboBox();
			this.groupBoxConnection = new System.Windows.Forms.GroupBox();
			this.BtnAdvancedSettings = new BRIRARIA.Components.GlassButton();
			this.connectionsTypeProps = new System.Windows.Forms.TabControl();
			this.TCPIPProps = new System.Windows.Forms.TabPage();
			this.cmbRelayType = new System.Windows.Forms.ComboBox();
			this.txtG4DeviceItems = new System.Windows.Forms.TextBox();
			this.ipAddress = new BRIRARIA.Components.IPTextBox();
			this.ChkIsClient = new System.Windows.Forms.CheckBox();
			this.btnDnsTest = new BRIRARIA.Components.GlassButton();
			this.btnChooseG4Device = new BRIRARIA.Components.GlassButton();
			this.btnShowActiveNetworkModules = new BRIRARIA.Components.GlassButton();
			this.BtnAdvancedIpSettings = new BRIRARIA.Components.GlassButton();
			this.label15 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.chkDns = new System.Windows.Forms.CheckBox();
			this.txtDnsAddress = new System.Windows.Forms.TextBox();
			this.SerialProps = new System.Windows.Forms.TabPage();
			this.btnAdvancedSerialModemSettings = new BRIRARIA.Components.GlassButton();
			this.pulseDialing = new System.Windows.Forms.CheckBox();
			this.phoneNumber = new System.Windows.Forms.TextBox();
			this.labelPhoneNumber = new System.Windows.Forms.Label();
			this.serialPorts = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.connectionType = new System.Windows.Forms.ComboBox();
			this.chkHasG4Device = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.protocolType = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.address = new System.Windows.Forms.NumericUpDown();
			this.active = new System.Windows.Forms.CheckBox();
			this.scheduled = new System.Windows.Forms.CheckBox();
			this.schedulingPanel = new System.Windows.Forms.Panel();
			this.schedules = new BRIRARIA.Components.GridLineDataGridView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnDeleteSchedule = new BRIRARIA.Components.GlassButton();
			this.btnEditSchedule = new BRIRARIA.Components.GlassButton();
			this.btnNewSchedule = new BRIRARIA.Components.GlassButton();
			this.label9 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.txtPcCheckFailMsg = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.hardwareGroups = new System.Windows.Forms.ComboBox();
			this.grpboxIOImages = new System.Windows.Forms.GroupBox();
			this.chboxGetIOImageInIdle = new System.Windows.Forms.CheckBox();
			this.chboxOnlyCardIOImages = new System.Windows.Forms.CheckBox();
			this.chboxGetIOImages = new System.Windows.Forms.CheckBox();
			this.IOType = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.chkRepeatCount = new System.Windows.Forms.CheckBox();
			this.numRepeatCountCheck = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.mskDeleteFacesRecordsTime = new System.Windows.Forms.MaskedTextBox();
			this.lblDeleteFacesRecordsTime = new System.Windows.Forms.Label();
			this.chkVirdiHasRangeDumping = new System.Windows.Forms.CheckBox();
			this.chkIsElite = new System.Windows.Forms.CheckBox();
			this.label13 = new System.Windows.Forms.Label();
			this.lblDeleteFacesDayofmonth = new System.Windows.Forms.Label();
			this.mskDeleteFacesDayofMonth = new System.Windows.Forms.NumericUpDown();
			this.chkIsInPcCheckMode = new System.Windows.Forms.CheckBox();
			this.lblPcCheckFailMsg = new System.Windows.Forms.Label();
			this.chkIgnorRangeDumping = new System.Windows.Forms.CheckBox();
			this.chkSoftwareIOControl = new System.Windows.Forms.CheckBox();
			this.label14 = new System.Windows.Forms.Label();
			this.cmbServiceList = new System.Windows.Forms.ComboBox();
			this.lblDeviceId = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.chkExportPassword = new System.Windows.Forms.CheckBox();
			this.chkExportCard = new System.Windows.Forms.CheckBox();
			this.chkExportFace = new System.Windows.Forms.CheckBox();
			this.chkExportFingerprint = new System.Windows.Forms.CheckBox();
			this.btnSettings = new BRIRARIA.Components.GlassButton();
			this.numDeviceId = new BRIRARIA.Components.NumericTextBox();
			this.hardwareCode = new BRIRARIA.Components.NumericTextBox();
			this.numElitePassword = new BRIRARIA.Components.NumericTextBox();
			this.hardwareSerial = new BRIRARIA.Components.NumericTextBox();
			this.groupBoxConnection.SuspendLayout();
			this.connectionsTypeProps.SuspendLayout();
			this.TCPIPProps.SuspendLayout();
			this.SerialProps.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.address)).BeginInit();
			this.schedulingPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.schedules)).BeginInit();
			this.panel1.SuspendLayout();
			this.grpboxIOImages.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numRepeatCountCheck)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mskDeleteFacesDayofMonth)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// hardwareName
			// 
			resources.ApplyResources(this.hardwareName, "hardwareName");
			this.hardwareName.Name = "hardwareName";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// hardwareType
			// 
			this.hardwareType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.hardwareType.FormattingEnabled = true;
			this.hardwareType.Items.AddRange(new object[] {
            resources.GetString("hardwareType.Items")});
			resources.ApplyResources(this.hardwareType, "hardwareType");
			this.hardwareType.Name = "hardwareType";
			this.hardwareType.SelectedIndexChanged += new System.EventHandler(this.HardwareTypeSelectedIndexChanged);
			// 
			// groupBoxConnection
			// 
			this.groupBoxConnection.Controls.Add(this.BtnAdvancedSettings);
			this.groupBoxConnection.Controls.Add(this.connectionsTypeProps);
			this.groupBoxConnection.Controls.Add(this.connectionType);
			this.groupBoxConnection.Controls.Add(this.chkHasG4Device);
			this.groupBoxConnection.Controls.Add(this.label4);
			resources.ApplyResources(this.groupBoxConnection, "groupBoxConnection");
			this.groupBoxConnection.Name = "groupBoxConnection";
			this.groupBoxConnection.TabStop = false;
			// 
			// BtnAdvancedSettings
			// 
			resources.ApplyResources(this.BtnAdvancedSettings, "BtnAdvancedSettings");
			this.BtnAdvancedSettings.Name = "BtnAdvancedSettings";
			this.BtnAdvancedSettings.Click += new System.EventHandler(this.BtnAdvancedSettingsClick);
			// 
			// connectionsTypeProps
			// 
			this.connectionsTypeProps.Controls.Add(this.TCPIPProps);
			this.connectionsTypeProps.Controls.Add(this.SerialProps);
			resources.ApplyResources(this.connectionsTypeProps, "connectionsTypeProps");
			this.connectionsTypeProps.Multiline = true;
			this.connectionsTypeProps.Name = "connectionsTypeProps";
			this.connectionsTypeProps.SelectedIndex = 0;
			// 
			// TCPIPProps
			// 
			this.TCPIPProps.BackColor = System.Drawing.Color.LightSteelBlue;
			this.TCPIPProps.Controls.Add(this.cmbRelayType);
			this.TCPIPProps.Controls.Add(this.txtG4DeviceItems);
			this.TCPIPProps.Controls.Add(this.ipAddress);
			this.TCPIPProps.Controls.Add(this.ChkIsClient);
			this.TCPIPProps.Controls.Add(this.btnDnsTest);
			this.TCPIPProps.Controls.Add(this.btnChooseG4Device);
			this.TCPIPProps.Controls.Add(this.btnShowActiveNetworkModules);
			this.TCPIPProps.Controls.Add(this.BtnAdvancedIpSettings);
			this.TCPIPProps.Controls.Add(this.label15);
			this.TCPIPProps.Controls.Add(this.label5);
			this.TCPIPProps.Controls.Add(this.chkDns);
			this.TCPIPProps.Controls.Add(this.txtDnsAddress);
			resources.ApplyResources(this.TCPIPProps, "TCPIPProps");
			this.TCPIPProps.Name = "TCPIPProps";
			this.TCPIPProps.UseVisualStyleBackColor = true;
			// 
			// cmbRelayType
			// 
			this.cmbRelayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRelayType.FormattingEnabled = true;
			this.cmbRelayType.Items.AddRange(new object[] {
            resources.GetString("cmbRelayType.Items"),
            resources.GetString("cmbRelayType.Items1"),
            resources.GetString("cmbRelayType.Items2")});
			resources.ApplyResources(this.cmbRelayType, "cmbRelayType");
			this.cmbRelayType.Name = "cmbRelayType";
			this.cmbRelayType.SelectedIndexChanged += new System.EventHandler(this.cmbRelayType_SelectedIndexChanged);
			// 
			// txtG4DeviceItems
			// 
			resources.ApplyResources(this.txtG4DeviceItems, "txtG4DeviceItems");
			this.txtG4DeviceItems.Name = "txtG4DeviceItems";
			this.txtG4DeviceItems.ReadOnly = true;
			// 
			// ipAddress
			// 
			resources.ApplyResources(this.ipAddress, "ipAddress");
			this.ipAddress.BackColor = System.Drawing.SystemColors.Control;
			this.ipAddress.IP = "1.0.0.0";
			this.ipAddress.IsSubnetMask = false;
			this.ipAddress.Name = "ipAddress";
			// 
			// ChkIsClient
			// 
			resources.ApplyResources(this.ChkIsClient, "ChkIsClient");
			this.ChkIsClient.BackColor = System.Drawing.Color.Transparent;
			this.ChkIsClient.Name = "ChkIsClient";
			this.ChkIsClient.UseVisualStyleBackColor = false;
			this.ChkIsClient.CheckedChanged += new System.EventHandler(this.ChkIsClient_CheckedChanged);
			// 
			// btnDnsTest
			// 
			this.btnDnsTest.Image = global::BRIRARIA.HardwareManager.Properties.Resources.DSManager;
			resources.ApplyResources(this.btnDnsTest, "btnDnsTest");
			this.btnDnsTest.Name = "btnDnsTest";
			this.toolTip1.SetToolTip(this.btnDnsTest, resources.GetString("btnDnsTest.ToolTip"));
			this.btnDnsTest.Click += new System.EventHandler(this.btnDnsTest_Click);
			// 
			// btnChooseG4Device
			// 
			resources.ApplyResources(this.btnChooseG4Device, "btnChooseG4Device");
			this.btnChooseG4Device.Name = "btnChooseG4Device";
			this.toolTip1.SetToolTip(this.btnChooseG4Device, resources.GetString("btnChooseG4Device.ToolTip"));
			this.btnChooseG4Device.Click += new System.EventHandler(this.btnChooseG4Device_Click);
			// 
			// btnShowActiveNetworkModules
			// 
			resources.ApplyResources(this.btnShowActiveNetworkModules, "btnShowActiveNetworkModules");
			this.btnShowActiveNetworkModules.Name = "btnShowActiveNetworkModules";
			this.toolTip1.SetToolTip(this.btnShowActiveNetworkModules, resources.GetString("btnShowActiveNetworkModules.ToolTip"));
			this.btnShowActiveNetworkModules.Click += new System.EventHandler(this.BtnShowActiveNetworkModulesClick);
			// 
			// BtnAdvancedIpSettings
			// 
			resources.ApplyResources(this.BtnAdvancedIpSettings, "BtnAdvancedIpSettings");
			this.BtnAdvancedIpSettings.Name = "BtnAdvancedIpSettings";
			this.BtnAdvancedIpSettings.Click += new System.EventHandler(this.BtnAdvancedIpSettingsClick);
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.BackColor = System.Drawing.Color.Transparent;
			this.label15.Name = "label15";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Name = "label5";
			// 
			// chkDns
			// 
			this.chkDns.BackColor = System.Drawing.Color.Transparent;
			this.chkDns.Cursor = System.Windows.Forms.Cursors.Hand;
			this.chkDns.ForeColor = System.Drawing.Color.Maroon;
			resources.ApplyResources(this.chkDns, "chkDns");
			this.chkDns.Name = "chkDns";
			this.chkDns.UseVisualStyleBackColor = false;
			this.chkDns.CheckedChanged += new System.EventHandler(this.chkDns_CheckedChanged);
			// 
			// txtDnsAddress
			// 
			resources.ApplyResources(this.txtDnsAddress, "txtDnsAddress");
			this.txtDnsAddress.Name = "txtDnsAddress";
			// 
			// SerialProps
			// 
			this.SerialProps.BackColor = System.Drawing.Color.LightSteelBlue;
			this.SerialProps.Controls.Add(this.btnAdvancedSerialModemSettings);
			this.SerialProps.Controls.Add(this.pulseDialing);
			this.SerialProps.Controls.Add(this.phoneNumber);
			this.SerialProps.Controls.Add(this.labelPhoneNumber);
			this.SerialProps.Controls.Add(this.serialPorts);
			this.SerialProps.Controls.Add(this.label6);
			resources.ApplyResources(this.SerialProps, "SerialProps");
			this.SerialProps.Name = "SerialProps";
			this.SerialProps.UseVisualStyleBackColor = true;
			// 
			// btnAdvancedSerialModemSettings
			// 
			resources.ApplyResources(this.btnAdvancedSerialModemSettings, "btnAdvancedSerialModemSettings");
			this.btnAdvancedSerialModemSettings.Name = "btnAdvancedSerialModemSettings";
			this.btnAdvancedSerialModemSettings.Click += new System.EventHandler(this.BtnAdvancedSerialModemSettingsClick);
			// 
			// pulseDialing
			// 
			resources.ApplyResources(this.pulseDialing, "pulseDialing");
			this.pulseDialing.BackColor = System.Drawing.Color.Transparent;
			this.pulseDialing.Name = "pulseDialing";
			this.pulseDialing.UseVisualStyleBackColor = true;
			// 
			// phoneNumber
			// 
			resources.ApplyResources(this.phoneNumber, "phoneNumber");
			this.phoneNumber.Name = "phoneNumber";
			// 
			// labelPhoneNumber
			// 
			resources.ApplyResources(this.labelPhoneNumber, "labelPhoneNumber");
			this.labelPhoneNumber.BackColor = System.Drawing.Color.Transparent;
			this.labelPhoneNumber.Name = "labelPhoneNumber";
			// 
			// serialPorts
			// 
			this.serialPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.serialPorts.FormattingEnabled = true;
			resources.ApplyResources(this.serialPorts, "serialPorts");
			this.serialPorts.Name = "serialPorts";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Name = "label6";
			// 
			// connectionType
			// 
			this.connectionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.connectionType.FormattingEnabled = true;
			this.connectionType.Items.AddRange(new object[] {
            resources.GetString("connectionType.Items"),
            resources.GetString("connectionType.Items1"),
            resources.GetString("connectionType.Items2")});
			resources.ApplyResources(this.connectionType, "connectionType");
			this.connectionType.Name = "connectionType";
			this.connectionType.SelectedIndexChanged += new System.EventHandler(this.ComboBoxConnectionTypeSelectedIndexChanged);
			// 
			// chkHasG4Device
			// 
			resources.ApplyResources(this.chkHasG4Device, "chkHasG4Device");
			this.chkHasG4Device.BackColor = System.Drawing.Color.Transparent;
			this.chkHasG4Device.Name = "chkHasG4Device";
			this.chkHasG4Device.UseVisualStyleBackColor = false;
			this.chkHasG4Device.CheckedChanged += new System.EventHandler(this.chkHasG4Device_CheckedChanged);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// protocolType
			// 
			this.protocolType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.protocolType.FormattingEnabled = true;
			this.protocolType.Items.AddRange(new object[] {
            resources.GetString("protocolType.Items"),
            resources.GetString("protocolType.Items1")});
			resources.ApplyResources(this.protocolType, "protocolType");
			this.protocolType.Name = "protocolType";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// address
			// 
			resources.ApplyResources(this.address, "address");
			this.address.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
			this.address.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.address.Name = "address";
			this.address.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// active
			// 
			resources.ApplyResources(this.active, "active");
			this.active.Name = "active";
			this.active.UseVisualStyleBackColor = true;
			// 
			// scheduled
			// 
			resources.ApplyResources(this.scheduled, "scheduled");
			this.scheduled.Name = "scheduled";
			this.scheduled.UseVisualStyleBackColor = true;
			this.scheduled.CheckedChanged += new System.EventHandler(this.ScheduledCheckedChanged);
			// 
			// schedulingPanel
			// 
			resources.ApplyResources(this.schedulingPanel, "schedulingPanel");
			this.schedulingPanel.Controls.Add(this.schedules);
			this.schedulingPanel.Controls.Add(this.panel1);
			this.schedulingPanel.Name = "schedulingPanel";
			// 
			// schedules
			// 
			this.schedules.AllowUserToAddRows = false;
			this.schedules.AllowUserToDeleteRows = false;
			this.schedules.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.schedules.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.schedules.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.schedules.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.schedules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F);
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.schedules.DefaultCellStyle = dataGridViewCellStyle3;
			resources.ApplyResources(this.schedules, "schedules");
			this.schedules.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.schedules.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.schedules.MultiSelect = false;
			this.schedules.Name = "schedules";
			this.schedules.ReadOnly = true;
			this.schedules.RowHeadersVisible = false;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(200)))), ((int)(((byte)(239)))));
			this.schedules.RowsDefaultCellStyle = dataGridViewCellStyle4;
			this.schedules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.schedules.ShowCellErrors = false;
			this.schedules.ShowCellToolTips = false;
			this.schedules.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.SchedulesCellDoubleClick);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnDeleteSchedule);
			this.panel1.Controls.Add(this.btnEditSchedule);
			this.panel1.Controls.Add(this.btnNewSchedule);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// btnDeleteSchedule
			// 
			resources.ApplyResources(this.btnDeleteSchedule, "btnDeleteSchedule");
			this.btnDeleteSchedule.Name = "btnDeleteSchedule";
			this.toolTip1.SetToolTip(this.btnDeleteSchedule, resources.GetString("btnDeleteSchedule.ToolTip"));
			this.btnDeleteSchedule.Click += new System.EventHandler(this.BtnDeleteScheduleClick);
			// 
			// btnEditSchedule
			// 
			resources.ApplyResources(this.btnEditSchedule, "btnEditSchedule");
			this.btnEditSchedule.Name = "btnEditSchedule";
			this.toolTip1.SetToolTip(this.btnEditSchedule, resources.GetString("btnEditSchedule.ToolTip"));
			this.btnEditSchedule.Click += new System.EventHandler(this.BtnEditScheduleClick);
			// 
			// btnNewSchedule
			// 
			resources.ApplyResources(this.btnNewSchedule, "btnNewSchedule");
			this.btnNewSchedule.Name = "btnNewSchedule";
			this.toolTip1.SetToolTip(this.btnNewSchedule, resources.GetString("btnNewSchedule.ToolTip"));
			this.btnNewSchedule.Click += new System.EventHandler(this.BtnNewScheduleClick);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 20000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.IsBalloon = true;
			this.toolTip1.ReshowDelay = 100;
			// 
			// txtPcCheckFailMsg
			// 
			resources.ApplyResources(this.txtPcCheckFailMsg, "txtPcCheckFailMsg");
			this.txtPcCheckFailMsg.Name = "txtPcCheckFailMsg";
			this.toolTip1.SetToolTip(this.txtPcCheckFailMsg, resources.GetString("txtPcCheckFailMsg.ToolTip"));
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// hardwareGroups
			// 
			this.hardwareGroups.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.hardwareGroups.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.hardwareGroups.FormattingEnabled = true;
			resources.ApplyResources(this.hardwareGroups, "hardwareGroups");
			this.hardwareGroups.Name = "hardwareGroups";
			// 
			// grpboxIOImages
			// 
			this.grpboxIOImages.Controls.Add(this.chboxGetIOImageInIdle);
			this.grpboxIOImages.Controls.Add(this.chboxOnlyCardIOImages);
			resources.ApplyResources(this.grpboxIOImages, "grpboxIOImages");
			this.grpboxIOImages.Name = "grpboxIOImages";
			this.grpboxIOImages.TabStop = false;
			// 
			// chboxGetIOImageInIdle
			// 
			resources.ApplyResources(this.chboxGetIOImageInIdle, "chboxGetIOImageInIdle");
			this.chboxGetIOImageInIdle.Name = "chboxGetIOImageInIdle";
			this.chboxGetIOImageInIdle.UseVisualStyleBackColor = true;
			// 
			// chboxOnlyCardIOImages
			// 
			resources.ApplyResources(this.chboxOnlyCardIOImages, "chboxOnlyCardIOImages");
			this.chboxOnlyCardIOImages.Name = "chboxOnlyCardIOImages";
			this.chboxOnlyCardIOImages.UseVisualStyleBackColor = true;
			// 
			// chboxGetIOImages
			// 
			resources.ApplyResources(this.chboxGetIOImages, "chboxGetIOImages");
			this.chboxGetIOImages.Name = "chboxGetIOImages";
			this.chboxGetIOImages.UseVisualStyleBackColor = true;
			this.chboxGetIOImages.CheckedChanged += new System.EventHandler(this.ChboxGetIoImagesCheckedChanged);
			// 
			// IOType
			// 
			this.IOType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.IOType.FormattingEnabled = true;
			resources.ApplyResources(this.IOType, "IOType");
			this.IOType.Items.AddRange(new object[] {
            resources.GetString("IOType.Items")});
			this.IOType.Name = "IOType";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// chkRepeatCount
			// 
			resources.ApplyResources(this.chkRepeatCount, "chkRepeatCount");
			this.chkRepeatCount.Cursor = System.Windows.Forms.Cursors.Hand;
			this.chkRepeatCount.Name = "chkRepeatCount";
			this.chkRepeatCount.UseVisualStyleBackColor = true;
			this.chkRepeatCount.CheckedChanged += new System.EventHandler(this.chkRepeatCount_CheckedChanged);
			// 
			// numRepeatCountCheck
			// 
			resources.ApplyResources(this.numRepeatCountCheck, "numRepeatCountCheck");
			this.numRepeatCountCheck.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.numRepeatCountCheck.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numRepeatCountCheck.Name = "numRepeatCountCheck";
			this.numRepeatCountCheck.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// mskDeleteFacesRecordsTime
			// 
			resources.ApplyResources(this.mskDeleteFacesRecordsTime, "mskDeleteFacesRecordsTime");
			this.mskDeleteFacesRecordsTime.Name = "mskDeleteFacesRecordsTime";
			this.mskDeleteFacesRecordsTime.ValidatingType = typeof(System.DateTime);
			// 
			// lblDeleteFacesRecordsTime
			// 
			resources.ApplyResources(this.lblDeleteFacesRecordsTime, "lblDeleteFacesRecordsTime");
			this.lblDeleteFacesRecordsTime.ForeColor = System.Drawing.Color.Navy;
			this.lblDeleteFacesRecordsTime.Name = "lblDeleteFacesRecordsTime";
			// 
			// chkVirdiHasRangeDumping
			// 
			resources.ApplyResources(this.chkVirdiHasRangeDumping, "chkVirdiHasRangeDumping");
			this.chkVirdiHasRangeDumping.BackColor = System.Drawing.Color.Transparent;
			this.chkVirdiHasRangeDumping.ForeColor = System.Drawing.Color.Maroon;
			this.chkVirdiHasRangeDumping.Name = "chkVirdiHasRangeDumping";
			this.chkVirdiHasRangeDumping.UseVisualStyleBackColor = false;
			this.chkVirdiHasRangeDumping.CheckedChanged += new System.EventHandler(this.ChkIsClient_CheckedChanged);
			// 
			// chkIsElite
			// 
			resources.ApplyResources(this.chkIsElite, "chkIsElite");
			this.chkIsElite.BackColor = System.Drawing.Color.Transparent;
			this.chkIsElite.ForeColor = System.Drawing.Color.Navy;
			this.chkIsElite.Name = "chkIsElite";
			this.chkIsElite.UseVisualStyleBackColor = false;
			this.chkIsElite.CheckedChanged += new System.EventHandler(this.chkIsElite_CheckedChanged);
			// 
			// label13
			// 
			this.label13.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// lblDeleteFacesDayofmonth
			// 
			resources.ApplyResources(this.lblDeleteFacesDayofmonth, "lblDeleteFacesDayofmonth");
			this.lblDeleteFacesDayofmonth.ForeColor = System.Drawing.Color.Navy;
			this.lblDeleteFacesDayofmonth.Name = "lblDeleteFacesDayofmonth";
			// 
			// mskDeleteFacesDayofMonth
			// 
			resources.ApplyResources(this.mskDeleteFacesDayofMonth, "mskDeleteFacesDayofMonth");
			this.mskDeleteFacesDayofMonth.Maximum = new decimal(new int[] {
            29,
            0,
            0,
            0});
			this.mskDeleteFacesDayofMonth.Name = "mskDeleteFacesDayofMonth";
			// 
			// chkIsInPcCheckMode
			// 
			resources.ApplyResources(this.chkIsInPcCheckMode, "chkIsInPcCheckMode");
			this.chkIsInPcCheckMode.BackColor = System.Drawing.Color.Transparent;
			this.chkIsInPcCheckMode.ForeColor = System.Drawing.Color.Navy;
			this.chkIsInPcCheckMode.Name = "chkIsInPcCheckMode";
			this.chkIsInPcCheckMode.UseVisualStyleBackColor = false;
			this.chkIsInPcCheckMode.CheckedChanged += new System.EventHandler(this.chkIsInPcCheckMode_CheckedChanged);
			// 
			// lblPcCheckFailMsg
			// 
			resources.ApplyResources(this.lblPcCheckFailMsg, "lblPcCheckFailMsg");
			this.lblPcCheckFailMsg.ForeColor = System.Drawing.Color.Navy;
			this.lblPcCheckFailMsg.Name = "lblPcCheckFailMsg";
			// 
			// chkIgnorRangeDumping
			// 
			resources.ApplyResources(this.chkIgnorRangeDumping, "chkIgnorRangeDumping");
			this.chkIgnorRangeDumping.BackColor = System.Drawing.Color.Transparent;
			this.chkIgnorRangeDumping.ForeColor = System.Drawing.Color.Navy;
			this.chkIgnorRangeDumping.Name = "chkIgnorRangeDumping";
			this.chkIgnorRangeDumping.UseVisualStyleBackColor = false;
			this.chkIgnorRangeDumping.CheckedChanged += new System.EventHandler(this.chkIsInPcCheckMode_CheckedChanged);
			// 
			// chkSoftwareIOControl
			// 
			resources.ApplyResources(this.chkSoftwareIOControl, "chkSoftwareIOControl");
			this.chkSoftwareIOControl.BackColor = System.Drawing.Color.Transparent;
			this.chkSoftwareIOControl.ForeColor = System.Drawing.Color.Navy;
			this.chkSoftwareIOControl.Name = "chkSoftwareIOControl";
			this.chkSoftwareIOControl.UseVisualStyleBackColor = false;
			this.chkSoftwareIOControl.CheckedChanged += new System.EventHandler(this.chkIsInPcCheckMode_CheckedChanged);
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// cmbServiceList
			// 
			this.cmbServiceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbServiceList.FormattingEnabled = true;
			resources.ApplyResources(this.cmbServiceList, "cmbServiceList");
			this.cmbServiceList.Name = "cmbServiceList";
			// 
			// lblDeviceId
			// 
			resources.ApplyResources(this.lblDeviceId, "lblDeviceId");
			this.lblDeviceId.Name = "lblDeviceId";
			// 
			// label16
			// 
			this.label16.ForeColor = System.Drawing.Color.Maroon;
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// chkExportPassword
			// 
			this.chkExportPassword.BackColor = System.Drawing.Color.Transparent;
			this.chkExportPassword.Checked = true;
			this.chkExportPassword.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkExportPassword.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.chkExportPassword, "chkExportPassword");
			this.chkExportPassword.Name = "chkExportPassword";
			this.chkExportPassword.UseVisualStyleBackColor = false;
			this.chkExportPassword.CheckedChanged += new System.EventHandler(this.chkIsInPcCheckMode_CheckedChanged);
			// 
			// chkExportCard
			// 
			this.chkExportCard.BackColor = System.Drawing.Color.Transparent;
			this.chkExportCard.Checked = true;
			this.chkExportCard.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkExportCard.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.chkExportCard, "chkExportCard");
			this.chkExportCard.Name = "chkExportCard";
			this.chkExportCard.UseVisualStyleBackColor = false;
			this.chkExportCard.CheckedChanged += new System.EventHandler(this.chkIsInPcCheckMode_CheckedChanged);
			// 
			// chkExportFace
			// 
			this.chkExportFace.BackColor = System.Drawing.Color.Transparent;
			this.chkExportFace.Checked = true;
			this.chkExportFace.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkExportFace.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.chkExportFace, "chkExportFace");
			this.chkExportFace.Name = "chkExportFace";
			this.chkExportFace.UseVisualStyleBackColor = false;
			this.chkExportFace.CheckedChanged += new System.EventHandler(this.chkIsInPcCheckMode_CheckedChanged);
			// 
			// chkExportFingerprint
			// 
			this.chkExportFingerprint.BackColor = System.Drawing.Color.Transparent;
			this.chkExportFingerprint.Checked = true;
			this.chkExportFingerprint.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkExportFingerprint.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.chkExportFingerprint, "chkExportFingerprint");
			this.chkExportFingerprint.Name = "chkExportFingerprint";
			this.chkExportFingerprint.UseVisualStyleBackColor = false;
			this.chkExportFingerprint.CheckedChanged += new System.EventHandler(this.chkIsInPcCheckMode_CheckedChanged);
			// 
			// btnSettings
			// 
			this.btnSettings.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Settings;
			resources.ApplyResources(this.btnSettings, "btnSettings");
			this.btnSettings.Name = "btnSettings";
			this.btnSettings.Click += new System.EventHandler(this.BtnSettingsClick);
			// 
			// numDeviceId
			// 
			resources.ApplyResources(this.numDeviceId, "numDeviceId");
			this.numDeviceId.Name = "numDeviceId";
			// 
			// hardwareCode
			// 
			resources.ApplyResources(this.hardwareCode, "hardwareCode");
			this.hardwareCode.Name = "hardwareCode";
			// 
			// numElitePassword
			// 
			resources.ApplyResources(this.numElitePassword, "numElitePassword");
			this.numElitePassword.ForeColor = System.Drawing.Color.Navy;
			this.numElitePassword.Name = "numElitePassword";
			// 
			// hardwareSerial
			// 
			resources.ApplyResources(this.hardwareSerial, "hardwareSerial");
			this.hardwareSerial.Name = "hardwareSerial";
			// 
			// FrmHardwareDetails
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label13);
			this.Controls.Add(this.mskDeleteFacesRecordsTime);
			this.Controls.Add(this.chkIgnorRangeDumping);
			this.Controls.Add(this.chkExportFingerprint);
			this.Controls.Add(this.chkExportFace);
			this.Controls.Add(this.chkExportCard);
			this.Controls.Add(this.chkExportPassword);
			this.Controls.Add(this.chkSoftwareIOControl);
			this.Controls.Add(this.chkIsInPcCheckMode);
			this.Controls.Add(this.chkIsElite);
			this.Controls.Add(this.chkVirdiHasRangeDumping);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.mskDeleteFacesDayofMonth);
			this.Controls.Add(this.numRepeatCountCheck);
			this.Controls.Add(this.chkRepeatCount);
			this.Controls.Add(this.chboxGetIOImages);
			this.Controls.Add(this.grpboxIOImages);
			this.Controls.Add(this.btnSettings);
			this.Controls.Add(this.cmbServiceList);
			this.Controls.Add(this.hardwareGroups);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.numDeviceId);
			this.Controls.Add(this.hardwareCode);
			this.Controls.Add(this.lblDeleteFacesDayofmonth);
			this.Controls.Add(this.lblDeleteFacesRecordsTime);
			this.Controls.Add(this.lblDeviceId);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.numElitePassword);
			this.Controls.Add(this.hardwareSerial);
			this.Controls.Add(this.schedulingPanel);
			this.Controls.Add(this.scheduled);
			this.Controls.Add(this.active);
			this.Controls.Add(this.address);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.protocolType);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.groupBoxConnection);
			this.Controls.Add(this.IOType);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.hardwareType);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lblPcCheckFailMsg);
			this.Controls.Add(this.txtPcCheckFailMsg);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.hardwareName);
			this.Controls.Add(this.label1);
			this.DoubleBuffered = true;
			this.Name = "FrmHardwareDetails";
			this.Load += new System.EventHandler(this.FrmHardwareLoad);
			this.groupBoxConnection.ResumeLayout(false);
			this.groupBoxConnection.PerformLayout();
			this.connectionsTypeProps.ResumeLayout(false);
			this.TCPIPProps.ResumeLayout(false);
			this.TCPIPProps.PerformLayout();
			this.SerialProps.ResumeLayout(false);
			this.SerialProps.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.address)).EndInit();
			this.schedulingPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.schedules)).EndInit();
			this.panel1.ResumeLayout(false);
			this.grpboxIOImages.ResumeLayout(false);
			this.grpboxIOImages.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numRepeatCountCheck)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mskDeleteFacesDayofMonth)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox hardwareName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox hardwareType;
		private System.Windows.Forms.GroupBox groupBoxConnection;
		private System.Windows.Forms.ComboBox connectionType;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TabControl connectionsTypeProps;
		private System.Windows.Forms.TabPage SerialProps;
		private System.Windows.Forms.TabPage TCPIPProps;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox serialPorts;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox pulseDialing;
		private System.Windows.Forms.TextBox phoneNumber;
		private System.Windows.Forms.Label labelPhoneNumber;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox protocolType;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown address;
		private System.Windows.Forms.CheckBox active;
		private System.Windows.Forms.CheckBox scheduled;
		private System.Windows.Forms.Panel schedulingPanel;
		private BRIRARIA.Components.GridLineDataGridView schedules;
		private System.Windows.Forms.Panel panel1;
		private BRIRARIA.Components.GlassButton BtnAdvancedSettings;
		private BRIRARIA.Components.GlassButton btnNewSchedule;
		private BRIRARIA.Components.GlassButton btnDeleteSchedule;
		private BRIRARIA.Components.GlassButton btnEditSchedule;
		private BRIRARIA.Components.GlassButton btnShowActiveNetworkModules;
		private BRIRARIA.Components.GlassButton BtnAdvancedIpSettings;
		private BRIRARIA.Components.GlassButton btnAdvancedSerialModemSettings;
		private BRIRARIA.Components.IPTextBox ipAddress;
		private BRIRARIA.Components.NumericTextBox hardwareSerial;
		private System.Windows.Forms.ToolTip toolTip1;
		private BRIRARIA.Components.NumericTextBox hardwareCode;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox hardwareGroups;
		private BRIRARIA.Components.GlassButton btnSettings;
		private System.Windows.Forms.GroupBox grpboxIOImages;
		private System.Windows.Forms.CheckBox chboxGetIOImageInIdle;
		private System.Windows.Forms.CheckBox chboxOnlyCardIOImages;
		private System.Windows.Forms.CheckBox chboxGetIOImages;
		private System.Windows.Forms.ComboBox IOType;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.CheckBox chkRepeatCount;
		private System.Windows.Forms.NumericUpDown numRepeatCountCheck;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.CheckBox ChkIsClient;
		private System.Windows.Forms.MaskedTextBox mskDeleteFacesRecordsTime;
		private System.Windows.Forms.Label lblDeleteFacesRecordsTime;
		private System.Windows.Forms.CheckBox chkVirdiHasRangeDumping;
		private System.Windows.Forms.CheckBox chkIsElite;
		private BRIRARIA.Components.NumericTextBox numElitePassword;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.CheckBox chkDns;
		private System.Windows.Forms.TextBox txtDnsAddress;
		private BRIRARIA.Components.GlassButton btnDnsTest;
		private System.Windows.Forms.Label lblDeleteFacesDayofmonth;
		private System.Windows.Forms.NumericUpDown mskDeleteFacesDayofMonth;
		private System.Windows.Forms.CheckBox chkIsInPcCheckMode;
		private System.Windows.Forms.Label lblPcCheckFailMsg;
		private System.Windows.Forms.TextBox txtPcCheckFailMsg;
		private System.Windows.Forms.CheckBox chkIgnorRangeDumping;
		private System.Windows.Forms.CheckBox chkSoftwareIOControl;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ComboBox cmbServiceList;
		private System.Windows.Forms.Label lblDeviceId;
		private BRIRARIA.Components.NumericTextBox numDeviceId;
		private System.Windows.Forms.TextBox txtG4DeviceItems;
		private BRIRARIA.Components.GlassButton btnChooseG4Device;
		private System.Windows.Forms.CheckBox chkHasG4Device;
		private System.Windows.Forms.ComboBox cmbRelayType;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.CheckBox chkExportPassword;
		private System.Windows.Forms.CheckBox chkExportCard;
		private System.Windows.Forms.CheckBox chkExportFace;
		private System.Windows.Forms.CheckBox chkExportFingerprint;
	}
}
