namespace BRIRARIA.HardwareManager
{
    partial class FrmIPAddress
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmIPAddress));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ServiceDatabaseSettingButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.pnlWinService = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbNew = new System.Windows.Forms.RadioButton();
            this.rbDelete = new System.Windows.Forms.RadioButton();
            this.rbEdit = new System.Windows.Forms.RadioButton();
            this.chkIsActive = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.ipAddressWinService = new BRIRARIA.Components.IPTextBox();
            this.numWinServicePort = new BRIRARIA.Components.NumericTextBox();
            this.txtWinServiceAlias = new System.Windows.Forms.TextBox();
            this.pnlEtsSetting = new System.Windows.Forms.Panel();
            this.chkSaveInDatabase = new System.Windows.Forms.CheckBox();
            this.ipTextBoxEts = new BRIRARIA.Components.IPTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPortNumber1 = new BRIRARIA.Components.NumericTextBox();
            this.txtPortNumber = new BRIRARIA.Components.NumericTextBox();
            this.pnlG4Device = new System.Windows.Forms.Panel();
            this.rbStShine = new System.Windows.Forms.RadioButton();
            this.rbStPro = new System.Windows.Forms.RadioButton();
            this.btnG4DeviceTestConnection = new System.Windows.Forms.Button();
            this.pnlG4Detail2 = new System.Windows.Forms.Panel();
            this.btnG4DeviceSendCommand = new System.Windows.Forms.Button();
            this.lblG4DeviceConnectionStatus = new System.Windows.Forms.Label();
            this.lblG4DeviceSendCommandStatus = new System.Windows.Forms.Label();
            this.numTestCnnChannel = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.pnlG4Detail = new System.Windows.Forms.Panel();
            this.chkChannelOne = new System.Windows.Forms.CheckBox();
            this.chkChannelFour = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.chkChannelThree = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.chkChannelTwo = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.numG4Timeout4 = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.numG4Timeout1 = new System.Windows.Forms.NumericUpDown();
            this.numG4Timeout3 = new System.Windows.Forms.NumericUpDown();
            this.numG4Timeout2 = new System.Windows.Forms.NumericUpDown();
            this.G4DeviceIpAddress = new BRIRARIA.Components.IPTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numG4DevicePort = new BRIRARIA.Components.NumericTextBox();
            this.pnlWinService.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlEtsSetting.SuspendLayout();
            this.pnlG4Device.SuspendLayout();
            this.pnlG4Detail2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTestCnnChannel)).BeginInit();
            this.pnlG4Detail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numG4Timeout4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numG4Timeout1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numG4Timeout3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numG4Timeout2)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ServiceDatabaseSettingButton
            // 
            resources.ApplyResources(this.ServiceDatabaseSettingButton, "ServiceDatabaseSettingButton");
            this.ServiceDatabaseSettingButton.Name = "ServiceDatabaseSettingButton";
            this.ServiceDatabaseSettingButton.UseVisualStyleBackColor = true;
            this.ServiceDatabaseSettingButton.Click += new System.EventHandler(this.ServiceDatabaseSettingButtonClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            // 
            // pnlWinService
            // 
            resources.ApplyResources(this.pnlWinService, "pnlWinService");
            this.pnlWinService.Controls.Add(this.panel1);
            this.pnlWinService.Controls.Add(this.chkIsActive);
            this.pnlWinService.Controls.Add(this.ServiceDatabaseSettingButton);
            this.pnlWinService.Controls.Add(this.label7);
            this.pnlWinService.Controls.Add(this.label8);
            this.pnlWinService.Controls.Add(this.label6);
            this.pnlWinService.Controls.Add(this.ipAddressWinService);
            this.pnlWinService.Controls.Add(this.numWinServicePort);
            this.pnlWinService.Controls.Add(this.txtWinServiceAlias);
            this.pnlWinService.Name = "pnlWinService";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.rbNew);
            this.panel1.Controls.Add(this.rbDelete);
            this.panel1.Controls.Add(this.rbEdit);
            this.panel1.Name = "panel1";
            // 
            // rbNew
            // 
            resources.ApplyResources(this.rbNew, "rbNew");
            this.rbNew.Name = "rbNew";
            this.rbNew.UseVisualStyleBackColor = true;
            this.rbNew.CheckedChanged += new System.EventHandler(this.rbNew_CheckedChanged);
            // 
            // rbDelete
            // 
            resources.ApplyResources(this.rbDelete, "rbDelete");
            this.rbDelete.Name = "rbDelete";
            this.rbDelete.UseVisualStyleBackColor = true;
            // 
            // rbEdit
            // 
            resources.ApplyResources(this.rbEdit, "rbEdit");
            this.rbEdit.Checked = true;
            this.rbEdit.Name = "rbEdit";
            this.rbEdit.TabStop = true;
            this.rbEdit.UseVisualStyleBackColor = true;
            this.rbEdit.CheckedChanged += new System.EventHandler(this.rbEdit_CheckedChanged);
            // 
            // chkIsActive
            // 
            resources.ApplyResources(this.chkIsActive, "chkIsActive");
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Name = "label8";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Name = "label6";
            // 
            // ipAddressWinService
            // 
            resources.ApplyResources(this.ipAddressWinService, "ipAddressWinService");
            this.ipAddressWinService.BackColor = System.Drawing.SystemColors.Control;
            this.ipAddressWinService.IP = "127.0.0.1";
            this.ipAddressWinService.IsSubnetMask = false;
            this.ipAddressWinService.Name = "ipAddressWinService";
            // 
            // numWinServicePort
            // 
            resources.ApplyResources(this.numWinServicePort, "numWinServicePort");
            this.numWinServicePort.Name = "numWinServicePort";
            this.numWinServicePort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numWinServicePort_KeyPress);
            // 
            // txtWinServiceAlias
            // 
            resources.ApplyResources(this.txtWinServiceAlias, "txtWinServiceAlias");
            this.txtWinServiceAlias.Name = "txtWinServiceAlias";
            // 
            // pnlEtsSetting
            // 
            resources.ApplyResources(this.pnlEtsSetting, "pnlEtsSetting");
            this.pnlEtsSetting.Controls.Add(this.chkSaveInDatabase);
            this.pnlEtsSetting.Controls.Add(this.ipTextBoxEts);
            this.pnlEtsSetting.Controls.Add(this.label2);
            this.pnlEtsSetting.Controls.Add(this.lblUserName);
            this.pnlEtsSetting.Controls.Add(this.label1);
            this.pnlEtsSetting.Controls.Add(this.lblPassword);
            this.pnlEtsSetting.Controls.Add(this.txtPortNumber1);
            this.pnlEtsSetting.Controls.Add(this.txtPassword);
            this.pnlEtsSetting.Controls.Add(this.txtUserName);
            this.pnlEtsSetting.Controls.Add(this.txtPortNumber);
            this.pnlEtsSetting.Name = "pnlEtsSetting";
            // 
            // chkSaveInDatabase
            // 
            resources.ApplyResources(this.chkSaveInDatabase, "chkSaveInDatabase");
            this.chkSaveInDatabase.Name = "chkSaveInDatabase";
            this.chkSaveInDatabase.UseVisualStyleBackColor = true;
            // 
            // ipTextBoxEts
            // 
            resources.ApplyResources(this.ipTextBoxEts, "ipTextBoxEts");
            this.ipTextBoxEts.BackColor = System.Drawing.SystemColors.Control;
            this.ipTextBoxEts.IP = "127.0.0.1";
            this.ipTextBoxEts.IsSubnetMask = false;
            this.ipTextBoxEts.Name = "ipTextBoxEts";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // txtPortNumber1
            // 
            resources.ApplyResources(this.txtPortNumber1, "txtPortNumber1");
            this.txtPortNumber1.Name = "txtPortNumber1";
            this.txtPortNumber1.TextChanged += new System.EventHandler(this.txtPortNumber1_TextChanged);
            // 
            // txtPortNumber
            // 
            resources.ApplyResources(this.txtPortNumber, "txtPortNumber");
            this.txtPortNumber.Name = "txtPortNumber";
            // 
            // pnlG4Device
            // 
            resources.ApplyResources(this.pnlG4Device, "pnlG4Device");
            this.pnlG4Device.Controls.Add(this.rbStShine);
            this.pnlG4Device.Controls.Add(this.rbStPro);
            this.pnlG4Device.Controls.Add(this.btnG4DeviceTestConnection);
            this.pnlG4Device.Controls.Add(this.pnlG4Detail2);
            this.pnlG4Device.Controls.Add(this.pnlG4Detail);
            this.pnlG4Device.Controls.Add(this.G4DeviceIpAddress);
            this.pnlG4Device.Controls.Add(this.label3);
            this.pnlG4Device.Controls.Add(this.label5);
            this.pnlG4Device.Controls.Add(this.numG4DevicePort);
            this.pnlG4Device.Name = "pnlG4Device";
            // 
            // rbStShine
            // 
            resources.ApplyResources(this.rbStShine, "rbStShine");
            this.rbStShine.Checked = true;
            this.rbStShine.Name = "rbStShine";
            this.rbStShine.TabStop = true;
            this.rbStShine.UseVisualStyleBackColor = true;
            // 
            // rbStPro
            // 
            resources.ApplyResources(this.rbStPro, "rbStPro");
            this.rbStPro.Name = "rbStPro";
            this.rbStPro.UseVisualStyleBackColor = true;
            // 
            // btnG4DeviceTestConnection
            // 
            resources.ApplyResources(this.btnG4DeviceTestConnection, "btnG4DeviceTestConnection");
            this.btnG4DeviceTestConnection.Name = "btnG4DeviceTestConnection";
            this.btnG4DeviceTestConnection.UseVisualStyleBackColor = true;
            this.btnG4DeviceTestConnection.Click += new System.EventHandler(this.btnG4DeviceTestConnection_Click);
            // 
            // pnlG4Detail2
            // 
            resources.ApplyResources(this.pnlG4Detail2, "pnlG4Detail2");
            this.pnlG4Detail2.BackColor = System.Drawing.SystemColors.Control;
            this.pnlG4Detail2.Controls.Add(this.btnG4DeviceSendCommand);
            this.pnlG4Detail2.Controls.Add(this.lblG4DeviceConnectionStatus);
            this.pnlG4Detail2.Controls.Add(this.lblG4DeviceSendCommandStatus);
            this.pnlG4Detail2.Controls.Add(this.numTestCnnChannel);
            this.pnlG4Detail2.Controls.Add(this.label13);
            this.pnlG4Detail2.Name = "pnlG4Detail2";
            // 
            // btnG4DeviceSendCommand
            // 
            resources.ApplyResources(this.btnG4DeviceSendCommand, "btnG4DeviceSendCommand");
            this.btnG4DeviceSendCommand.Name = "btnG4DeviceSendCommand";
            this.btnG4DeviceSendCommand.UseVisualStyleBackColor = true;
            this.btnG4DeviceSendCommand.Click += new System.EventHandler(this.btnG4DeviceSendCommand_Click);
            // 
            // lblG4DeviceConnectionStatus
            // 
            resources.ApplyResources(this.lblG4DeviceConnectionStatus, "lblG4DeviceConnectionStatus");
            this.lblG4DeviceConnectionStatus.Name = "lblG4DeviceConnectionStatus";
            // 
            // lblG4DeviceSendCommandStatus
            // 
            resources.ApplyResources(this.lblG4DeviceSendCommandStatus, "lblG4DeviceSendCommandStatus");
            this.lblG4DeviceSendCommandStatus.Name = "lblG4DeviceSendCommandStatus";
            // 
            // numTestCnnChannel
            // 
            resources.ApplyResources(this.numTestCnnChannel, "numTestCnnChannel");
            this.numTestCnnChannel.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.numTestCnnChannel.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numTestCnnChannel.Name = "numTestCnnChannel";
            this.numTestCnnChannel.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numTestCnnChannel.ValueChanged += new System.EventHandler(this.numG4Timeout1_ValueChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Name = "label13";
            // 
            // pnlG4Detail
            // 
            resources.ApplyResources(this.pnlG4Detail, "pnlG4Detail");
            this.pnlG4Detail.BackColor = System.Drawing.SystemColors.Control;
            this.pnlG4Detail.Controls.Add(this.chkChannelOne);
            this.pnlG4Detail.Controls.Add(this.chkChannelFour);
            this.pnlG4Detail.Controls.Add(this.label9);
            this.pnlG4Detail.Controls.Add(this.chkChannelThree);
            this.pnlG4Detail.Controls.Add(this.label10);
            this.pnlG4Detail.Controls.Add(this.chkChannelTwo);
            this.pnlG4Detail.Controls.Add(this.label11);
            this.pnlG4Detail.Controls.Add(this.numG4Timeout4);
            this.pnlG4Detail.Controls.Add(this.label12);
            this.pnlG4Detail.Controls.Add(this.numG4Timeout1);
            this.pnlG4Detail.Controls.Add(this.numG4Timeout3);
            this.pnlG4Detail.Controls.Add(this.numG4Timeout2);
            this.pnlG4Detail.Name = "pnlG4Detail";
            // 
            // chkChannelOne
            // 
            resources.ApplyResources(this.chkChannelOne, "chkChannelOne");
            this.chkChannelOne.ForeColor = System.Drawing.Color.Maroon;
            this.chkChannelOne.Name = "chkChannelOne";
            this.chkChannelOne.UseVisualStyleBackColor = true;
            this.chkChannelOne.CheckedChanged += new System.EventHandler(this.chkChannelOne_CheckedChanged);
            // 
            // chkChannelFour
            // 
            resources.ApplyResources(this.chkChannelFour, "chkChannelFour");
            this.chkChannelFour.ForeColor = System.Drawing.Color.Black;
            this.chkChannelFour.Name = "chkChannelFour";
            this.chkChannelFour.UseVisualStyleBackColor = true;
            this.chkChannelFour.CheckedChanged += new System.EventHandler(this.chkChannelFour_CheckedChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.Maroon;
            this.label9.Name = "label9";
            // 
            // chkChannelThree
            // 
            resources.ApplyResources(this.chkChannelThree, "chkChannelThree");
            this.chkChannelThree.ForeColor = System.Drawing.SystemColors.Highlight;
            this.chkChannelThree.Name = "chkChannelThree";
            this.chkChannelThree.UseVisualStyleBackColor = true;
            this.chkChannelThree.CheckedChanged += new System.EventHandler(this.chkChannelThree_CheckedChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.Green;
            this.label10.Name = "label10";
            // 
            // chkChannelTwo
            // 
            resources.ApplyResources(this.chkChannelTwo, "chkChannelTwo");
            this.chkChannelTwo.ForeColor = System.Drawing.Color.Green;
            this.chkChannelTwo.Name = "chkChannelTwo";
            this.chkChannelTwo.UseVisualStyleBackColor = true;
            this.chkChannelTwo.CheckedChanged += new System.EventHandler(this.chkChannelTwo_CheckedChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label11.Name = "label11";
            // 
            // numG4Timeout4
            // 
            resources.ApplyResources(this.numG4Timeout4, "numG4Timeout4");
            this.numG4Timeout4.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numG4Timeout4.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numG4Timeout4.Name = "numG4Timeout4";
            this.numG4Timeout4.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numG4Timeout4.ValueChanged += new System.EventHandler(this.numG4Timeout1_ValueChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Name = "label12";
            // 
            // numG4Timeout1
            // 
            resources.ApplyResources(this.numG4Timeout1, "numG4Timeout1");
            this.numG4Timeout1.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numG4Timeout1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numG4Timeout1.Name = "numG4Timeout1";
            this.numG4Timeout1.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numG4Timeout1.ValueChanged += new System.EventHandler(this.numG4Timeout1_ValueChanged);
            // 
            // numG4Timeout3
            // 
            resources.ApplyResources(this.numG4Timeout3, "numG4Timeout3");
            this.numG4Timeout3.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numG4Timeout3.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numG4Timeout3.Name = "numG4Timeout3";
            this.numG4Timeout3.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numG4Timeout3.ValueChanged += new System.EventHandler(this.numG4Timeout1_ValueChanged);
            // 
            // numG4Timeout2
            // 
            resources.ApplyResources(this.numG4Timeout2, "numG4Timeout2");
            this.numG4Timeout2.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numG4Timeout2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numG4Timeout2.Name = "numG4Timeout2";
            this.numG4Timeout2.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numG4Timeout2.ValueChanged += new System.EventHandler(this.numG4Timeout1_ValueChanged);
            // 
            // G4DeviceIpAddress
            // 
            resources.ApplyResources(this.G4DeviceIpAddress, "G4DeviceIpAddress");
            this.G4DeviceIpAddress.BackColor = System.Drawing.SystemColors.Control;
            this.G4DeviceIpAddress.IP = "127.0.0.1";
            this.G4DeviceIpAddress.IsSubnetMask = false;
            this.G4DeviceIpAddress.Name = "G4DeviceIpAddress";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // numG4DevicePort
            // 
            resources.ApplyResources(this.numG4DevicePort, "numG4DevicePort");
            this.numG4DevicePort.Name = "numG4DevicePort";
            this.numG4DevicePort.TextChanged += new System.EventHandler(this.numG4DevicePort_TextChanged);
            // 
            // FrmIPAddress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlEtsSetting);
            this.Controls.Add(this.pnlG4Device);
            this.Controls.Add(this.pnlWinService);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmIPAddress";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmIPAddress_FormClosing);
            this.Load += new System.EventHandler(this.FrmIPAddress_Load);
            this.pnlWinService.ResumeLayout(false);
            this.pnlWinService.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlEtsSetting.ResumeLayout(false);
            this.pnlEtsSetting.PerformLayout();
            this.pnlG4Device.ResumeLayout(false);
            this.pnlG4Device.PerformLayout();
            this.pnlG4Detail2.ResumeLayout(false);
            this.pnlG4Detail2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTestCnnChannel)).EndInit();
            this.pnlG4Detail.ResumeLayout(false);
            this.pnlG4Detail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numG4Timeout4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numG4Timeout1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numG4Timeout3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numG4Timeout2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private BRIRARIA.Components.IPTextBox ipAddressWinService;
        private System.Windows.Forms.Button ServiceDatabaseSettingButton;
        private BRIRARIA.Components.NumericTextBox txtPortNumber1;
        private System.Windows.Forms.Label label1;
        private BRIRARIA.Components.NumericTextBox txtPortNumber;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private BRIRARIA.Components.IPTextBox ipTextBoxEts;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkIsActive;
        private System.Windows.Forms.RadioButton rbNew;
        private System.Windows.Forms.RadioButton rbDelete;
        private System.Windows.Forms.RadioButton rbEdit;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private BRIRARIA.Components.NumericTextBox numWinServicePort;
        private System.Windows.Forms.TextBox txtWinServiceAlias;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlWinService;
        private System.Windows.Forms.Panel pnlEtsSetting;
        private System.Windows.Forms.Panel pnlG4Device;
        private BRIRARIA.Components.IPTextBox G4DeviceIpAddress;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private BRIRARIA.Components.NumericTextBox numG4DevicePort;
        private System.Windows.Forms.NumericUpDown numG4Timeout1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnG4DeviceTestConnection;
        private System.Windows.Forms.Label lblG4DeviceConnectionStatus;
        private System.Windows.Forms.Button btnG4DeviceSendCommand;
        private System.Windows.Forms.Label lblG4DeviceSendCommandStatus;
        private System.Windows.Forms.NumericUpDown numG4Timeout4;
        private System.Windows.Forms.NumericUpDown numG4Timeout3;
        private System.Windows.Forms.NumericUpDown numG4Timeout2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numTestCnnChannel;
        private System.Windows.Forms.Label label13;
        public System.Windows.Forms.CheckBox chkChannelFour;
        public System.Windows.Forms.CheckBox chkChannelThree;
        public System.Windows.Forms.CheckBox chkChannelTwo;
        public System.Windows.Forms.CheckBox chkChannelOne;
        private System.Windows.Forms.Panel pnlG4Detail2;
        private System.Windows.Forms.Panel pnlG4Detail;
        public System.Windows.Forms.RadioButton rbStShine;
        public System.Windows.Forms.RadioButton rbStPro;
        private System.Windows.Forms.CheckBox chkSaveInDatabase;
    }
}
