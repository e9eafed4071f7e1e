namespace BRIRARIA.HardwareManager
{
    partial class FrmShowClienteleSendCardHistory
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmShowClienteleSendCardHistory));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbDevice = new System.Windows.Forms.RadioButton();
            this.rbClientele = new System.Windows.Forms.RadioButton();
            this.txtFullName = new System.Windows.Forms.TextBox();
            this.btnEndDateTime = new System.Windows.Forms.Button();
            this.btnFromDateTime = new System.Windows.Forms.Button();
            this.cmbIoType = new System.Windows.Forms.ComboBox();
            this.cmbSendStatus = new System.Windows.Forms.ComboBox();
            this.LblToDate = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblRecordCount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.LblFromDate = new System.Windows.Forms.Label();
            this.btnRemoveFilters = new System.Windows.Forms.Button();
            this.SearchButton = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.dgSendCardToDeviceHistory = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnDisconnectFromDevices = new System.Windows.Forms.Button();
            this.btnSendCardsToApi = new System.Windows.Forms.Button();
            this.btnSendCardToDevice = new System.Windows.Forms.Button();
            this.btnConnectToDevices = new System.Windows.Forms.Button();
            this.lblResultMessage = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSendCardToDeviceHistory)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.rbDevice);
            this.panel1.Controls.Add(this.rbClientele);
            this.panel1.Controls.Add(this.txtFullName);
            this.panel1.Controls.Add(this.btnEndDateTime);
            this.panel1.Controls.Add(this.btnFromDateTime);
            this.panel1.Controls.Add(this.cmbIoType);
            this.panel1.Controls.Add(this.cmbSendStatus);
            this.panel1.Controls.Add(this.LblToDate);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblRecordCount);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.LblFromDate);
            this.panel1.Controls.Add(this.btnRemoveFilters);
            this.panel1.Controls.Add(this.SearchButton);
            this.panel1.Name = "panel1";
            // 
            // rbDevice
            // 
            resources.ApplyResources(this.rbDevice, "rbDevice");
            this.rbDevice.Name = "rbDevice";
            this.rbDevice.UseVisualStyleBackColor = true;
            // 
            // rbClientele
            // 
            resources.ApplyResources(this.rbClientele, "rbClientele");
            this.rbClientele.Checked = true;
            this.rbClientele.Name = "rbClientele";
            this.rbClientele.TabStop = true;
            this.rbClientele.UseVisualStyleBackColor = true;
            // 
            // txtFullName
            // 
            resources.ApplyResources(this.txtFullName, "txtFullName");
            this.txtFullName.Name = "txtFullName";
            // 
            // btnEndDateTime
            // 
            resources.ApplyResources(this.btnEndDateTime, "btnEndDateTime");
            this.btnEndDateTime.Name = "btnEndDateTime";
            this.btnEndDateTime.Tag = "2";
            this.btnEndDateTime.UseVisualStyleBackColor = true;
            this.btnEndDateTime.Click += new System.EventHandler(this.btnFromDateTime_Click);
            // 
            // btnFromDateTime
            // 
            resources.ApplyResources(this.btnFromDateTime, "btnFromDateTime");
            this.btnFromDateTime.Name = "btnFromDateTime";
            this.btnFromDateTime.Tag = "1";
            this.btnFromDateTime.UseVisualStyleBackColor = true;
            this.btnFromDateTime.Click += new System.EventHandler(this.btnFromDateTime_Click);
            // 
            // cmbIoType
            // 
            resources.ApplyResources(this.cmbIoType, "cmbIoType");
            this.cmbIoType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIoType.FormattingEnabled = true;
            this.cmbIoType.Items.AddRange(new object[] {
            resources.GetString("cmbIoType.Items"),
            resources.GetString("cmbIoType.Items1")});
            this.cmbIoType.Name = "cmbIoType";
            // 
            // cmbSendStatus
            // 
            resources.ApplyResources(this.cmbSendStatus, "cmbSendStatus");
            this.cmbSendStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSendStatus.FormattingEnabled = true;
            this.cmbSendStatus.Items.AddRange(new object[] {
            resources.GetString("cmbSendStatus.Items"),
            resources.GetString("cmbSendStatus.Items1")});
            this.cmbSendStatus.Name = "cmbSendStatus";
            // 
            // LblToDate
            // 
            resources.ApplyResources(this.LblToDate, "LblToDate");
            this.LblToDate.Name = "LblToDate";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblRecordCount
            // 
            resources.ApplyResources(this.lblRecordCount, "lblRecordCount");
            this.lblRecordCount.Name = "lblRecordCount";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // LblFromDate
            // 
            resources.ApplyResources(this.LblFromDate, "LblFromDate");
            this.LblFromDate.Name = "LblFromDate";
            // 
            // btnRemoveFilters
            // 
            resources.ApplyResources(this.btnRemoveFilters, "btnRemoveFilters");
            this.btnRemoveFilters.Name = "btnRemoveFilters";
            this.btnRemoveFilters.UseVisualStyleBackColor = true;
            this.btnRemoveFilters.Click += new System.EventHandler(this.btnRemoveFilters_Click);
            // 
            // SearchButton
            // 
            resources.ApplyResources(this.SearchButton, "SearchButton");
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
            // 
            // dgSendCardToDeviceHistory
            // 
            resources.ApplyResources(this.dgSendCardToDeviceHistory, "dgSendCardToDeviceHistory");
            this.dgSendCardToDeviceHistory.AllowUserToAddRows = false;
            this.dgSendCardToDeviceHistory.AllowUserToDeleteRows = false;
            this.dgSendCardToDeviceHistory.AllowUserToResizeColumns = false;
            this.dgSendCardToDeviceHistory.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgSendCardToDeviceHistory.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgSendCardToDeviceHistory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgSendCardToDeviceHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgSendCardToDeviceHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgSendCardToDeviceHistory.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgSendCardToDeviceHistory.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgSendCardToDeviceHistory.Name = "dgSendCardToDeviceHistory";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dgSendCardToDeviceHistory.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgSendCardToDeviceHistory.CurrentCellChanged += new System.EventHandler(this.dgSendCardToDeviceHistory_CurrentCellChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dgSendCardToDeviceHistory, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(this.btnDisconnectFromDevices);
            this.panel2.Controls.Add(this.btnSendCardsToApi);
            this.panel2.Controls.Add(this.btnSendCardToDevice);
            this.panel2.Controls.Add(this.btnConnectToDevices);
            this.panel2.Controls.Add(this.lblResultMessage);
            this.panel2.Name = "panel2";
            // 
            // btnDisconnectFromDevices
            // 
            resources.ApplyResources(this.btnDisconnectFromDevices, "btnDisconnectFromDevices");
            this.btnDisconnectFromDevices.Name = "btnDisconnectFromDevices";
            this.btnDisconnectFromDevices.UseVisualStyleBackColor = true;
            this.btnDisconnectFromDevices.Click += new System.EventHandler(this.btnDisconnectFromDevices_Click);
            // 
            // btnSendCardsToApi
            // 
            resources.ApplyResources(this.btnSendCardsToApi, "btnSendCardsToApi");
            this.btnSendCardsToApi.Name = "btnSendCardsToApi";
            this.btnSendCardsToApi.UseVisualStyleBackColor = true;
            this.btnSendCardsToApi.Click += new System.EventHandler(this.btnSendCardsToApi_Click);
            // 
            // btnSendCardToDevice
            // 
            resources.ApplyResources(this.btnSendCardToDevice, "btnSendCardToDevice");
            this.btnSendCardToDevice.Name = "btnSendCardToDevice";
            this.btnSendCardToDevice.UseVisualStyleBackColor = true;
            this.btnSendCardToDevice.Click += new System.EventHandler(this.btnSendCardsToDevices_Click);
            // 
            // btnConnectToDevices
            // 
            resources.ApplyResources(this.btnConnectToDevices, "btnConnectToDevices");
            this.btnConnectToDevices.Name = "btnConnectToDevices";
            this.btnConnectToDevices.UseVisualStyleBackColor = true;
            this.btnConnectToDevices.Click += new System.EventHandler(this.btnConnectToDevices_Click);
            // 
            // lblResultMessage
            // 
            resources.ApplyResources(this.lblResultMessage, "lblResultMessage");
            this.lblResultMessage.ForeColor = System.Drawing.Color.Maroon;
            this.lblResultMessage.Name = "lblResultMessage";
            // 
            // FrmShowClienteleSendCardHistory
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimizeBox = false;
            this.Name = "FrmShowClienteleSendCardHistory";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmShowFirmwareUpdateHistoryFormClosing);
            this.Load += new System.EventHandler(this.FrmShowFirmwareUpdateHistoryLoad);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSendCardToDeviceHistory)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView dgSendCardToDeviceHistory;
        private System.Windows.Forms.Button SearchButton;
        private System.Windows.Forms.Label LblToDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label LblFromDate;
        private System.Windows.Forms.Button btnFromDateTime;
        private System.Windows.Forms.Button btnEndDateTime;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblRecordCount;
        private System.Windows.Forms.ComboBox cmbSendStatus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbIoType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtFullName;
        private System.Windows.Forms.Button btnRemoveFilters;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rbClientele;
        private System.Windows.Forms.RadioButton rbDevice;
        private System.Windows.Forms.Button btnConnectToDevices;
        private System.Windows.Forms.Button btnDisconnectFromDevices;
        private System.Windows.Forms.Button btnSendCardsToApi;
        private System.Windows.Forms.Button btnSendCardToDevice;
        private System.Windows.Forms.Label lblResultMessage;
    }
}
