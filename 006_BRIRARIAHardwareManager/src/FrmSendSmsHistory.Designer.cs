namespace BRIRARIA.HardwareManager
{
    partial class FrmSendSmsHistory
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView dgSendSmsHistory;
        private System.Windows.Forms.Button SearchButton;
        private System.Windows.Forms.Label LblToDate;
        private System.Windows.Forms.Label label2;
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
        private System.Windows.Forms.TextBox txtPersonCode;
        private System.Windows.Forms.Button btnRemoveFilters;
        private System.Windows.Forms.TextBox txtSection;
        private System.Windows.Forms.Label label6;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSendSmsHistory));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtFullName = new System.Windows.Forms.TextBox();
            this.txtSection = new System.Windows.Forms.TextBox();
            this.txtPersonCode = new System.Windows.Forms.TextBox();
            this.btnEndDateTime = new System.Windows.Forms.Button();
            this.btnFromDateTime = new System.Windows.Forms.Button();
            this.cmbIoType = new System.Windows.Forms.ComboBox();
            this.cmbSendStatus = new System.Windows.Forms.ComboBox();
            this.LblToDate = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblRecordCount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.LblFromDate = new System.Windows.Forms.Label();
            this.btnRemoveFilters = new System.Windows.Forms.Button();
            this.SearchButton = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.dgSendSmsHistory = new System.Windows.Forms.DataGridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSendSmsHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.txtFullName);
            this.panel1.Controls.Add(this.txtSection);
            this.panel1.Controls.Add(this.txtPersonCode);
            this.panel1.Controls.Add(this.btnEndDateTime);
            this.panel1.Controls.Add(this.btnFromDateTime);
            this.panel1.Controls.Add(this.cmbIoType);
            this.panel1.Controls.Add(this.cmbSendStatus);
            this.panel1.Controls.Add(this.LblToDate);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblRecordCount);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.LblFromDate);
            this.panel1.Controls.Add(this.btnRemoveFilters);
            this.panel1.Controls.Add(this.SearchButton);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Name = "panel1";
            // 
            // txtFullName
            // 
            resources.ApplyResources(this.txtFullName, "txtFullName");
            this.txtFullName.Name = "txtFullName";
            // 
            // txtSection
            // 
            resources.ApplyResources(this.txtSection, "txtSection");
            this.txtSection.Name = "txtSection";
            // 
            // txtPersonCode
            // 
            resources.ApplyResources(this.txtPersonCode, "txtPersonCode");
            this.txtPersonCode.Name = "txtPersonCode";
            this.txtPersonCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPersonCode_KeyPress);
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
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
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
            // dgSendSmsHistory
            // 
            resources.ApplyResources(this.dgSendSmsHistory, "dgSendSmsHistory");
            this.dgSendSmsHistory.AllowUserToAddRows = false;
            this.dgSendSmsHistory.AllowUserToDeleteRows = false;
            this.dgSendSmsHistory.AllowUserToResizeColumns = false;
            this.dgSendSmsHistory.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.dgSendSmsHistory.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgSendSmsHistory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgSendSmsHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgSendSmsHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgSendSmsHistory.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgSendSmsHistory.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgSendSmsHistory.Name = "dgSendSmsHistory";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dgSendSmsHistory.RowsDefaultCellStyle = dataGridViewCellStyle4;
            // 
            // FrmSendSmsHistory
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgSendSmsHistory);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.Name = "FrmSendSmsHistory";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmShowFirmwareUpdateHistoryFormClosing);
            this.Load += new System.EventHandler(this.FrmShowFirmwareUpdateHistoryLoad);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSendSmsHistory)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
