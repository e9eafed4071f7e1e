namespace BRIRARIA.HardwareManager
{
    partial class FrmUpgradeDeviceFirmware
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUpgradeDeviceFirmware));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgFirmwareUpdateList = new System.Windows.Forms.DataGridView();
            this.HardwareTypesName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UpdateStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UpdateEndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HardwareSelectedCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.MultiServiceSettingId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSourcedgGrid = new System.Windows.Forms.BindingSource(this.components);
            this.groupBoxItems = new System.Windows.Forms.GroupBox();
            this.cmbServicesList = new System.Windows.Forms.ComboBox();
            this.txtUpdateFileVersion = new System.Windows.Forms.TextBox();
            this.BtnBrowseDeviceUpdateFilePath = new System.Windows.Forms.Button();
            this.chkFirmwareUpdate = new System.Windows.Forms.CheckBox();
            this.MskUpdateEndTime = new System.Windows.Forms.MaskedTextBox();
            this.txtDeviceUpdateFilePath = new System.Windows.Forms.TextBox();
            this.MskUpdateStartTime = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.UpdateStartTimeLabel = new System.Windows.Forms.Label();
            this.txtSelectedDeviceCount = new System.Windows.Forms.TextBox();
            this.UpdateEndTimeLabel = new System.Windows.Forms.Label();
            this.BtnChooseDevices = new System.Windows.Forms.Button();
            this.cmbHardwareType = new System.Windows.Forms.ComboBox();
            this.bindingSourceHardwareType = new System.Windows.Forms.BindingSource(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.OpenFileDialogForDeviceUpdate = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.ribbonCmbServicesList = new System.Windows.Forms.RibbonComboBox();
            this.ribbonComboBox1 = new System.Windows.Forms.RibbonComboBox();
            this.ribbonComboBox2 = new System.Windows.Forms.RibbonComboBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgFirmwareUpdateList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourcedgGrid)).BeginInit();
            this.groupBoxItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceHardwareType)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.dgFirmwareUpdateList);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // dgFirmwareUpdateList
            // 
            resources.ApplyResources(this.dgFirmwareUpdateList, "dgFirmwareUpdateList");
            this.dgFirmwareUpdateList.AllowUserToAddRows = false;
            this.dgFirmwareUpdateList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.BlanchedAlmond;
            this.dgFirmwareUpdateList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgFirmwareUpdateList.AutoGenerateColumns = false;
            this.dgFirmwareUpdateList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgFirmwareUpdateList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.HardwareTypesName,
            this.UpdateStartTime,
            this.UpdateEndTime,
            this.HardwareSelectedCount,
            this.Status,
            this.MultiServiceSettingId});
            this.dgFirmwareUpdateList.DataSource = this.bindingSourcedgGrid;
            this.dgFirmwareUpdateList.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgFirmwareUpdateList.Name = "dgFirmwareUpdateList";
            this.dgFirmwareUpdateList.ReadOnly = true;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.dgFirmwareUpdateList.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgFirmwareUpdateList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip1.SetToolTip(this.dgFirmwareUpdateList, resources.GetString("dgFirmwareUpdateList.ToolTip"));
            this.dgFirmwareUpdateList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgSpcialCardLidt_CellContentClick);
            // 
            // HardwareTypesName
            // 
            this.HardwareTypesName.DataPropertyName = "HardwareTypesName";
            resources.ApplyResources(this.HardwareTypesName, "HardwareTypesName");
            this.HardwareTypesName.Name = "HardwareTypesName";
            this.HardwareTypesName.ReadOnly = true;
            // 
            // UpdateStartTime
            // 
            this.UpdateStartTime.DataPropertyName = "UpdateStartTime";
            resources.ApplyResources(this.UpdateStartTime, "UpdateStartTime");
            this.UpdateStartTime.Name = "UpdateStartTime";
            this.UpdateStartTime.ReadOnly = true;
            // 
            // UpdateEndTime
            // 
            this.UpdateEndTime.DataPropertyName = "UpdateEndTime";
            resources.ApplyResources(this.UpdateEndTime, "UpdateEndTime");
            this.UpdateEndTime.Name = "UpdateEndTime";
            this.UpdateEndTime.ReadOnly = true;
            // 
            // HardwareSelectedCount
            // 
            this.HardwareSelectedCount.DataPropertyName = "HardwareSelectedCount";
            resources.ApplyResources(this.HardwareSelectedCount, "HardwareSelectedCount");
            this.HardwareSelectedCount.Name = "HardwareSelectedCount";
            this.HardwareSelectedCount.ReadOnly = true;
            // 
            // Status
            // 
            this.Status.DataPropertyName = "Status";
            resources.ApplyResources(this.Status, "Status");
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // MultiServiceSettingId
            // 
            this.MultiServiceSettingId.DataPropertyName = "MultiServiceSettingId";
            resources.ApplyResources(this.MultiServiceSettingId, "MultiServiceSettingId");
            this.MultiServiceSettingId.Name = "MultiServiceSettingId";
            this.MultiServiceSettingId.ReadOnly = true;
            // 
            // bindingSourcedgGrid
            // 
            this.bindingSourcedgGrid.PositionChanged += new System.EventHandler(this.bindingSource1_PositionChanged);
            // 
            // groupBoxItems
            // 
            resources.ApplyResources(this.groupBoxItems, "groupBoxItems");
            this.groupBoxItems.Controls.Add(this.cmbServicesList);
            this.groupBoxItems.Controls.Add(this.txtUpdateFileVersion);
            this.groupBoxItems.Controls.Add(this.BtnBrowseDeviceUpdateFilePath);
            this.groupBoxItems.Controls.Add(this.chkFirmwareUpdate);
            this.groupBoxItems.Controls.Add(this.MskUpdateEndTime);
            this.groupBoxItems.Controls.Add(this.txtDeviceUpdateFilePath);
            this.groupBoxItems.Controls.Add(this.MskUpdateStartTime);
            this.groupBoxItems.Controls.Add(this.label2);
            this.groupBoxItems.Controls.Add(this.label12);
            this.groupBoxItems.Controls.Add(this.label13);
            this.groupBoxItems.Controls.Add(this.label1);
            this.groupBoxItems.Controls.Add(this.UpdateStartTimeLabel);
            this.groupBoxItems.Controls.Add(this.txtSelectedDeviceCount);
            this.groupBoxItems.Controls.Add(this.UpdateEndTimeLabel);
            this.groupBoxItems.Controls.Add(this.BtnChooseDevices);
            this.groupBoxItems.Controls.Add(this.cmbHardwareType);
            this.groupBoxItems.Controls.Add(this.label11);
            this.groupBoxItems.Name = "groupBoxItems";
            this.groupBoxItems.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBoxItems, resources.GetString("groupBoxItems.ToolTip"));
            // 
            // cmbServicesList
            // 
            resources.ApplyResources(this.cmbServicesList, "cmbServicesList");
            this.cmbServicesList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServicesList.FormattingEnabled = true;
            this.cmbServicesList.Name = "cmbServicesList";
            this.toolTip1.SetToolTip(this.cmbServicesList, resources.GetString("cmbServicesList.ToolTip"));
            this.cmbServicesList.SelectedValueChanged += new System.EventHandler(this.cmbServicesList_SelectedValueChanged);
            // 
            // txtUpdateFileVersion
            // 
            resources.ApplyResources(this.txtUpdateFileVersion, "txtUpdateFileVersion");
            this.txtUpdateFileVersion.Name = "txtUpdateFileVersion";
            this.txtUpdateFileVersion.ReadOnly = true;
            this.toolTip1.SetToolTip(this.txtUpdateFileVersion, resources.GetString("txtUpdateFileVersion.ToolTip"));
            // 
            // BtnBrowseDeviceUpdateFilePath
            // 
            resources.ApplyResources(this.BtnBrowseDeviceUpdateFilePath, "BtnBrowseDeviceUpdateFilePath");
            this.BtnBrowseDeviceUpdateFilePath.Name = "BtnBrowseDeviceUpdateFilePath";
            this.toolTip1.SetToolTip(this.BtnBrowseDeviceUpdateFilePath, resources.GetString("BtnBrowseDeviceUpdateFilePath.ToolTip"));
            this.BtnBrowseDeviceUpdateFilePath.UseVisualStyleBackColor = true;
            this.BtnBrowseDeviceUpdateFilePath.Click += new System.EventHandler(this.BtnBrowseDeviceUpdateFilePath_Click);
            // 
            // chkFirmwareUpdate
            // 
            resources.ApplyResources(this.chkFirmwareUpdate, "chkFirmwareUpdate");
            this.chkFirmwareUpdate.Name = "chkFirmwareUpdate";
            this.toolTip1.SetToolTip(this.chkFirmwareUpdate, resources.GetString("chkFirmwareUpdate.ToolTip"));
            this.chkFirmwareUpdate.UseVisualStyleBackColor = true;
            // 
            // MskUpdateEndTime
            // 
            resources.ApplyResources(this.MskUpdateEndTime, "MskUpdateEndTime");
            this.MskUpdateEndTime.Name = "MskUpdateEndTime";
            this.toolTip1.SetToolTip(this.MskUpdateEndTime, resources.GetString("MskUpdateEndTime.ToolTip"));
            this.MskUpdateEndTime.ValidatingType = typeof(System.DateTime);
            // 
            // txtDeviceUpdateFilePath
            // 
            resources.ApplyResources(this.txtDeviceUpdateFilePath, "txtDeviceUpdateFilePath");
            this.txtDeviceUpdateFilePath.Name = "txtDeviceUpdateFilePath";
            this.txtDeviceUpdateFilePath.ReadOnly = true;
            this.toolTip1.SetToolTip(this.txtDeviceUpdateFilePath, resources.GetString("txtDeviceUpdateFilePath.ToolTip"));
            // 
            // MskUpdateStartTime
            // 
            resources.ApplyResources(this.MskUpdateStartTime, "MskUpdateStartTime");
            this.MskUpdateStartTime.Name = "MskUpdateStartTime";
            this.toolTip1.SetToolTip(this.MskUpdateStartTime, resources.GetString("MskUpdateStartTime.ToolTip"));
            this.MskUpdateStartTime.ValidatingType = typeof(System.DateTime);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.toolTip1.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.toolTip1.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // UpdateStartTimeLabel
            // 
            resources.ApplyResources(this.UpdateStartTimeLabel, "UpdateStartTimeLabel");
            this.UpdateStartTimeLabel.Name = "UpdateStartTimeLabel";
            this.toolTip1.SetToolTip(this.UpdateStartTimeLabel, resources.GetString("UpdateStartTimeLabel.ToolTip"));
            // 
            // txtSelectedDeviceCount
            // 
            resources.ApplyResources(this.txtSelectedDeviceCount, "txtSelectedDeviceCount");
            this.txtSelectedDeviceCount.Name = "txtSelectedDeviceCount";
            this.txtSelectedDeviceCount.ReadOnly = true;
            this.toolTip1.SetToolTip(this.txtSelectedDeviceCount, resources.GetString("txtSelectedDeviceCount.ToolTip"));
            // 
            // UpdateEndTimeLabel
            // 
            resources.ApplyResources(this.UpdateEndTimeLabel, "UpdateEndTimeLabel");
            this.UpdateEndTimeLabel.Name = "UpdateEndTimeLabel";
            this.toolTip1.SetToolTip(this.UpdateEndTimeLabel, resources.GetString("UpdateEndTimeLabel.ToolTip"));
            // 
            // BtnChooseDevices
            // 
            resources.ApplyResources(this.BtnChooseDevices, "BtnChooseDevices");
            this.BtnChooseDevices.Name = "BtnChooseDevices";
            this.toolTip1.SetToolTip(this.BtnChooseDevices, resources.GetString("BtnChooseDevices.ToolTip"));
            this.BtnChooseDevices.UseVisualStyleBackColor = true;
            this.BtnChooseDevices.Click += new System.EventHandler(this.BtnChooseDevices_Click);
            // 
            // cmbHardwareType
            // 
            resources.ApplyResources(this.cmbHardwareType, "cmbHardwareType");
            this.cmbHardwareType.DataSource = this.bindingSourceHardwareType;
            this.cmbHardwareType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHardwareType.FormattingEnabled = true;
            this.cmbHardwareType.Name = "cmbHardwareType";
            this.toolTip1.SetToolTip(this.cmbHardwareType, resources.GetString("cmbHardwareType.ToolTip"));
            this.cmbHardwareType.SelectedIndexChanged += new System.EventHandler(this.cmbHardwareType_SelectedIndexChanged);
            this.cmbHardwareType.SelectedValueChanged += new System.EventHandler(this.cmbHardwareType_SelectedValueChanged);
            // 
            // bindingSourceHardwareType
            // 
            this.bindingSourceHardwareType.CurrentChanged += new System.EventHandler(this.bindingSourceHardwareType_CurrentChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.toolTip1.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.toolTip1.SetToolTip(this.btnSave, resources.GetString("btnSave.ToolTip"));
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.toolTip1.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.toolTip1.SetToolTip(this.btnEdit, resources.GetString("btnEdit.ToolTip"));
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.toolTip1.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.toolTip1.SetToolTip(this.btnDelete, resources.GetString("btnDelete.ToolTip"));
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // OpenFileDialogForDeviceUpdate
            // 
            this.OpenFileDialogForDeviceUpdate.FileName = "OpenFileDialogForDeviceUpdate";
            resources.ApplyResources(this.OpenFileDialogForDeviceUpdate, "OpenFileDialogForDeviceUpdate");
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.DataPropertyName = "TotalStatus";
            resources.ApplyResources(this.dataGridViewImageColumn1, "dataGridViewImageColumn1");
            this.dataGridViewImageColumn1.Image = global::BRIRARIA.HardwareManager.Properties.Resources.if_cross_script_45934_1_;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ribbonCmbServicesList
            // 
            this.ribbonCmbServicesList.AltKey = null;
            this.ribbonCmbServicesList.Image = null;
            this.ribbonCmbServicesList.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Medium;
            this.ribbonCmbServicesList.MinSizeMode = System.Windows.Forms.RibbonElementSizeMode.Medium;
            this.ribbonCmbServicesList.Tag = null;
            resources.ApplyResources(this.ribbonCmbServicesList, "ribbonCmbServicesList");
            this.ribbonCmbServicesList.TextBoxText = "";
            this.ribbonCmbServicesList.ToolTip = null;
            this.ribbonCmbServicesList.ToolTipImage = null;
            this.ribbonCmbServicesList.ToolTipTitle = null;
            // 
            // ribbonComboBox1
            // 
            this.ribbonComboBox1.AltKey = null;
            this.ribbonComboBox1.Image = null;
            this.ribbonComboBox1.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Medium;
            this.ribbonComboBox1.MinSizeMode = System.Windows.Forms.RibbonElementSizeMode.Medium;
            this.ribbonComboBox1.Tag = null;
            resources.ApplyResources(this.ribbonComboBox1, "ribbonComboBox1");
            this.ribbonComboBox1.TextBoxText = "";
            this.ribbonComboBox1.ToolTip = null;
            this.ribbonComboBox1.ToolTipImage = null;
            this.ribbonComboBox1.ToolTipTitle = null;
            // 
            // ribbonComboBox2
            // 
            this.ribbonComboBox2.AltKey = null;
            this.ribbonComboBox2.Image = null;
            this.ribbonComboBox2.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Medium;
            this.ribbonComboBox2.MinSizeMode = System.Windows.Forms.RibbonElementSizeMode.Medium;
            this.ribbonComboBox2.Tag = null;
            resources.ApplyResources(this.ribbonComboBox2, "ribbonComboBox2");
            this.ribbonComboBox2.TextBoxText = "";
            this.ribbonComboBox2.ToolTip = null;
            this.ribbonComboBox2.ToolTipImage = null;
            this.ribbonComboBox2.ToolTipTitle = null;
            // 
            // FrmUpgradeDeviceFirmware
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBoxItems);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmUpgradeDeviceFirmware";
            this.ShowIcon = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.FrmUpgradeDeviceFirmware_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgFirmwareUpdateList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourcedgGrid)).EndInit();
            this.groupBoxItems.ResumeLayout(false);
            this.groupBoxItems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceHardwareType)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgFirmwareUpdateList;
        private System.Windows.Forms.BindingSource bindingSourcedgGrid;
        private System.Windows.Forms.GroupBox groupBoxItems;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.MaskedTextBox MskUpdateEndTime;
        private System.Windows.Forms.TextBox txtDeviceUpdateFilePath;
        private System.Windows.Forms.MaskedTextBox MskUpdateStartTime;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button BtnBrowseDeviceUpdateFilePath;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label UpdateStartTimeLabel;
        private System.Windows.Forms.TextBox txtSelectedDeviceCount;
        private System.Windows.Forms.Label UpdateEndTimeLabel;
        private System.Windows.Forms.Button BtnChooseDevices;
        private System.Windows.Forms.ComboBox cmbHardwareType;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.CheckBox chkFirmwareUpdate;
        private System.Windows.Forms.OpenFileDialog OpenFileDialogForDeviceUpdate;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.BindingSource bindingSourceHardwareType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtUpdateFileVersion;
        private System.Windows.Forms.RibbonComboBox ribbonCmbServicesList;
        private System.Windows.Forms.RibbonComboBox ribbonComboBox1;
        private System.Windows.Forms.RibbonComboBox ribbonComboBox2;
        private System.Windows.Forms.ComboBox cmbServicesList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn HardwareTypesName;
        private System.Windows.Forms.DataGridViewTextBoxColumn UpdateStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn UpdateEndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn HardwareSelectedCount;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn MultiServiceSettingId;
    }
}
