namespace BRIRARIA.HardwareManager
{
    partial class FrmHardwareGroups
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHardwareGroups));
            this.hardwareGroups = new System.Windows.Forms.ListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.chkAutoSetGroupDevicesDatetime = new System.Windows.Forms.CheckBox();
            this.chkHardwareGroups = new System.Windows.Forms.RadioButton();
            this.chkPeopleGroups = new System.Windows.Forms.RadioButton();
            this.chkDonotCheckRepeatRecords = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // hardwareGroups
            // 
            resources.ApplyResources(this.hardwareGroups, "hardwareGroups");
            this.hardwareGroups.FormattingEnabled = true;
            this.hardwareGroups.Name = "hardwareGroups";
            this.hardwareGroups.SelectedIndexChanged += new System.EventHandler(this.hardwareGroups_SelectedIndexChanged);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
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
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // chkAutoSetGroupDevicesDatetime
            // 
            resources.ApplyResources(this.chkAutoSetGroupDevicesDatetime, "chkAutoSetGroupDevicesDatetime");
            this.chkAutoSetGroupDevicesDatetime.Name = "chkAutoSetGroupDevicesDatetime";
            this.chkAutoSetGroupDevicesDatetime.UseVisualStyleBackColor = true;
            // 
            // chkHardwareGroups
            // 
            resources.ApplyResources(this.chkHardwareGroups, "chkHardwareGroups");
            this.chkHardwareGroups.Checked = true;
            this.chkHardwareGroups.Name = "chkHardwareGroups";
            this.chkHardwareGroups.TabStop = true;
            this.chkHardwareGroups.UseVisualStyleBackColor = true;
            this.chkHardwareGroups.CheckedChanged += new System.EventHandler(this.LoadList);
            // 
            // chkPeopleGroups
            // 
            resources.ApplyResources(this.chkPeopleGroups, "chkPeopleGroups");
            this.chkPeopleGroups.Name = "chkPeopleGroups";
            this.chkPeopleGroups.UseVisualStyleBackColor = true;
            this.chkPeopleGroups.CheckedChanged += new System.EventHandler(this.LoadList);
            // 
            // chkDonotCheckRepeatRecords
            // 
            resources.ApplyResources(this.chkDonotCheckRepeatRecords, "chkDonotCheckRepeatRecords");
            this.chkDonotCheckRepeatRecords.Name = "chkDonotCheckRepeatRecords";
            this.chkDonotCheckRepeatRecords.UseVisualStyleBackColor = true;
            // 
            // FrmHardwareGroups
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.chkPeopleGroups);
            this.Controls.Add(this.chkHardwareGroups);
            this.Controls.Add(this.chkDonotCheckRepeatRecords);
            this.Controls.Add(this.chkAutoSetGroupDevicesDatetime);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.hardwareGroups);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmHardwareGroups";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox hardwareGroups;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.CheckBox chkAutoSetGroupDevicesDatetime;
        private System.Windows.Forms.RadioButton chkHardwareGroups;
        private System.Windows.Forms.RadioButton chkPeopleGroups;
        private System.Windows.Forms.CheckBox chkDonotCheckRepeatRecords;
    }
}
