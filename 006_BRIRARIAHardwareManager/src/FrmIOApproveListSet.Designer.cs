namespace BRIRARIA.HardwareManager
{
	partial class FrmIoApproveListSet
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmIoApproveListSet));
			System.Windows.Forms.DataGridViewCellStyle alternatingRowStyle = new System.Windows.Forms.DataGridViewCellStyle();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnSelect = new BRIRARIA.Components.GlassButton();
			this.AllPersonnelLabel = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.FilterTypeComboBox = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.FilterValueComboBox = new System.Windows.Forms.ComboBox();
			this.FilterPersonnelButton = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.AllPersonnelDataGridView = new System.Windows.Forms.DataGridView();
			this.glassButton1 = new BRIRARIA.Components.GlassButton();
			this.btnFilterSetting = new BRIRARIA.Components.GlassButton();
			this.FilteredPersonsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.Checked = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.KartNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PerNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Section = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.WorkGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AllPersonnelDataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FilteredPersonsBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.btnSelect);
			this.groupBox1.Controls.Add(this.AllPersonnelLabel);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.FilterTypeComboBox);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.FilterValueComboBox);
			this.groupBox1.Controls.Add(this.FilterPersonnelButton);
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Controls.Add(this.glassButton1);
			this.groupBox1.Controls.Add(this.btnFilterSetting);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// btnSelect
			// 
			resources.ApplyResources(this.btnSelect, "btnSelect");
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// AllPersonnelLabel
			// 
			resources.ApplyResources(this.AllPersonnelLabel, "AllPersonnelLabel");
			this.AllPersonnelLabel.Name = "AllPersonnelLabel";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// FilterTypeComboBox
			// 
			resources.ApplyResources(this.FilterTypeComboBox, "FilterTypeComboBox");
			this.FilterTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FilterTypeComboBox.FormattingEnabled = true;
			this.FilterTypeComboBox.Name = "FilterTypeComboBox";
			this.FilterTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.FilterTypeComboBox_SelectedIndexChanged);
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// FilterValueComboBox
			// 
			resources.ApplyResources(this.FilterValueComboBox, "FilterValueComboBox");
			this.FilterValueComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FilterValueComboBox.FormattingEnabled = true;
			this.FilterValueComboBox.Name = "FilterValueComboBox";
			// 
			// FilterPersonnelButton
			// 
			resources.ApplyResources(this.FilterPersonnelButton, "FilterPersonnelButton");
			this.FilterPersonnelButton.Name = "FilterPersonnelButton";
			this.FilterPersonnelButton.UseVisualStyleBackColor = true;
			this.FilterPersonnelButton.Click += new System.EventHandler(this.FilterPersonnelButton_Click);
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.AllPersonnelDataGridView);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// AllPersonnelDataGridView
			// 
			resources.ApplyResources(this.AllPersonnelDataGridView, "AllPersonnelDataGridView");
			this.AllPersonnelDataGridView.AllowUserToAddRows = false;
			this.AllPersonnelDataGridView.AllowUserToDeleteRows = false;
			this.AllPersonnelDataGridView.AllowUserToOrderColumns = true;
			alternatingRowStyle.BackColor = System.Drawing.Color.Silver;
			this.AllPersonnelDataGridView.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
			this.AllPersonnelDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.AllPersonnelDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Checked,
			this.KartNo,
			this.FullName,
			this.PerNo,
			this.Section,
			this.WorkGroup});
			this.AllPersonnelDataGridView.Name = "AllPersonnelDataGridView";
			this.AllPersonnelDataGridView.RowHeadersVisible = false;
			this.AllPersonnelDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			// 
			// glassButton1
			// 
			resources.ApplyResources(this.glassButton1, "glassButton1");
			this.glassButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.glassButton1.Name = "glassButton1";
			// 
			// btnFilterSetting
			// 
			resources.ApplyResources(this.btnFilterSetting, "btnFilterSetting");
			this.btnFilterSetting.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnFilterSetting.Name = "btnFilterSetting";
			this.btnFilterSetting.Click += new System.EventHandler(this.btnFilterSetting_Click);
			// 
			// Checked
			// 
			this.Checked.DataPropertyName = "Checked";
			this.Checked.FalseValue = "False";
			resources.ApplyResources(this.Checked, "Checked");
			this.Checked.Name = "Checked";
			this.Checked.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.Checked.TrueValue = "True";
			// 
			// KartNo
			// 
			this.KartNo.DataPropertyName = "KartNo";
			resources.ApplyResources(this.KartNo, "KartNo");
			this.KartNo.Name = "KartNo";
			this.KartNo.ReadOnly = true;
			// 
			// FullName
			// 
			this.FullName.DataPropertyName = "FullName";
			resources.ApplyResources(this.FullName, "FullName");
			this.FullName.Name = "FullName";
			this.FullName.ReadOnly = true;
			// 
			// PerNo
			// 
			this.PerNo.DataPropertyName = "PerNo";
			resources.ApplyResources(this.PerNo, "PerNo");
			this.PerNo.Name = "PerNo";
			this.PerNo.ReadOnly = true;
			// 
			// Section
			// 
			this.Section.DataPropertyName = "Section";
			resources.ApplyResources(this.Section, "Section");
			this.Section.Name = "Section";
			this.Section.ReadOnly = true;
			// 
			// WorkGroup
			// 
			this.WorkGroup.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.WorkGroup.DataPropertyName = "WorkGroup";
			resources.ApplyResources(this.WorkGroup, "WorkGroup");
			this.WorkGroup.Name = "WorkGroup";
			this.WorkGroup.ReadOnly = true;
			// 
			// FrmIoApproveListSet
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FrmIoApproveListSet";
			this.Load += new System.EventHandler(this.FrmIOApproveListSet_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AllPersonnelDataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FilteredPersonsBindingSource)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox groupBox1;
		private BRIRARIA.Components.GlassButton glassButton1;
		private BRIRARIA.Components.GlassButton btnFilterSetting;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.DataGridView AllPersonnelDataGridView;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox FilterTypeComboBox;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox FilterValueComboBox;
		private System.Windows.Forms.Button FilterPersonnelButton;
		private System.Windows.Forms.BindingSource FilteredPersonsBindingSource;
		private System.Windows.Forms.Label AllPersonnelLabel;
		private BRIRARIA.Components.GlassButton btnSelect;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Checked;
		private System.Windows.Forms.DataGridViewTextBoxColumn KartNo;
		private System.Windows.Forms.DataGridViewTextBoxColumn FullName;
		private System.Windows.Forms.DataGridViewTextBoxColumn PerNo;
		private System.Windows.Forms.DataGridViewTextBoxColumn Section;
		private System.Windows.Forms.DataGridViewTextBoxColumn WorkGroup;
	}
}
