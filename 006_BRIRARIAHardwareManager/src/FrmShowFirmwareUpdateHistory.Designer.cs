namespace BRIRARIA.HardwareManager
{
	partial class FrmShowFirmwareUpdateHistory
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
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmShowFirmwareUpdateHistory));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnEndDateTime = new System.Windows.Forms.Button();
			this.btnFromDateTime = new System.Windows.Forms.Button();
			this.cmbHardwareGroups = new System.Windows.Forms.ComboBox();
			this.cmbHardwareStatus = new System.Windows.Forms.ComboBox();
			this.cmbHardwareNames = new System.Windows.Forms.ComboBox();
			this.LblToDate = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lblRecordCount = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.LblFromDate = new System.Windows.Forms.Label();
			this.SearchButton = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.dgShowFirmwareUpdateHistories = new System.Windows.Forms.DataGridView();
			this.label5 = new System.Windows.Forms.Label();
			this.cmbHardwareType = new System.Windows.Forms.ComboBox();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgShowFirmwareUpdateHistories)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnEndDateTime);
			this.panel1.Controls.Add(this.btnFromDateTime);
			this.panel1.Controls.Add(this.cmbHardwareGroups);
			this.panel1.Controls.Add(this.cmbHardwareType);
			this.panel1.Controls.Add(this.cmbHardwareStatus);
			this.panel1.Controls.Add(this.cmbHardwareNames);
			this.panel1.Controls.Add(this.LblToDate);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.lblRecordCount);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.LblFromDate);
			this.panel1.Controls.Add(this.SearchButton);
			this.panel1.Controls.Add(this.btnClose);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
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
			// cmbHardwareGroups
			// 
			resources.ApplyResources(this.cmbHardwareGroups, "cmbHardwareGroups");
			this.cmbHardwareGroups.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.cmbHardwareGroups.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cmbHardwareGroups.FormattingEnabled = true;
			this.cmbHardwareGroups.Name = "cmbHardwareGroups";
			this.cmbHardwareGroups.Validated += new System.EventHandler(this.cmbHardwareGroups_Validated);
			// 
			// cmbHardwareStatus
			// 
			resources.ApplyResources(this.cmbHardwareStatus, "cmbHardwareStatus");
			this.cmbHardwareStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbHardwareStatus.FormattingEnabled = true;
			this.cmbHardwareStatus.Name = "cmbHardwareStatus";
			this.cmbHardwareStatus.Validated += new System.EventHandler(this.HardwareNames_Validated);
			// 
			// cmbHardwareNames
			// 
			resources.ApplyResources(this.cmbHardwareNames, "cmbHardwareNames");
			this.cmbHardwareNames.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.cmbHardwareNames.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cmbHardwareNames.FormattingEnabled = true;
			this.cmbHardwareNames.Name = "cmbHardwareNames";
			this.cmbHardwareNames.Validated += new System.EventHandler(this.HardwareNames_Validated);
			// 
			// LblToDate
			// 
			resources.ApplyResources(this.LblToDate, "LblToDate");
			this.LblToDate.Name = "LblToDate";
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
			// dgShowFirmwareUpdateHistories
			// 
			this.dgShowFirmwareUpdateHistories.AllowUserToAddRows = false;
			this.dgShowFirmwareUpdateHistories.AllowUserToDeleteRows = false;
			this.dgShowFirmwareUpdateHistories.AllowUserToResizeColumns = false;
			this.dgShowFirmwareUpdateHistories.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			this.dgShowFirmwareUpdateHistories.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgShowFirmwareUpdateHistories.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgShowFirmwareUpdateHistories.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dgShowFirmwareUpdateHistories.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F);
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgShowFirmwareUpdateHistories.DefaultCellStyle = dataGridViewCellStyle3;
			resources.ApplyResources(this.dgShowFirmwareUpdateHistories, "dgShowFirmwareUpdateHistories");
			this.dgShowFirmwareUpdateHistories.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.dgShowFirmwareUpdateHistories.Name = "dgShowFirmwareUpdateHistories";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.dgShowFirmwareUpdateHistories.RowsDefaultCellStyle = dataGridViewCellStyle4;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// cmbHardwareType
			// 
			resources.ApplyResources(this.cmbHardwareType, "cmbHardwareType");
			this.cmbHardwareType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbHardwareType.FormattingEnabled = true;
			this.cmbHardwareType.Name = "cmbHardwareType";
			this.cmbHardwareType.Validated += new System.EventHandler(this.HardwareNames_Validated);
			// 
			// FrmShowFirmwareUpdateHistory
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dgShowFirmwareUpdateHistories);
			this.Controls.Add(this.panel1);
			this.MinimizeBox = false;
			this.Name = "FrmShowFirmwareUpdateHistory";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmShowFirmwareUpdateHistoryFormClosing);
			this.Load += new System.EventHandler(this.FrmShowFirmwareUpdateHistoryLoad);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgShowFirmwareUpdateHistories)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.DataGridView dgShowFirmwareUpdateHistories;
		private System.Windows.Forms.Button SearchButton;
		private System.Windows.Forms.Label LblToDate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label LblFromDate;
		private System.Windows.Forms.ComboBox cmbHardwareNames;
		private System.Windows.Forms.Button btnFromDateTime;
		private System.Windows.Forms.Button btnEndDateTime;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblRecordCount;
		private System.Windows.Forms.ComboBox cmbHardwareGroups;
		private System.Windows.Forms.ComboBox cmbHardwareStatus;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cmbHardwareType;
		private System.Windows.Forms.Label label5;
		private readonly System.Collections.Generic.List<int> _hardwares = new System.Collections.Generic.List<int>();
		private readonly System.Collections.Generic.List<int> _hardwareGroups = new System.Collections.Generic.List<int>();
		private readonly System.Collections.Generic.List<int> _UpdateStatus = new System.Collections.Generic.List<int>();
		private readonly System.Collections.Generic.List<int> _hardwareUpdateTypes = new System.Collections.Generic.List<int>();
	}
}
