namespace BRIRARIA.HardwareManager
{
    partial class FrmParkingHardwareSettings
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
            this.chkUsePcCheck = new System.Windows.Forms.CheckBox();
            this.lblIoState = new System.Windows.Forms.Label();
            this.cmbIoState = new System.Windows.Forms.ComboBox();
            this.lblEntranceType = new System.Windows.Forms.Label();
            this.cmbEntranceType = new System.Windows.Forms.ComboBox();
            this.lblExitType = new System.Windows.Forms.Label();
            this.cmbExitType = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();

            this.SuspendLayout();
            // 
            // chkUsePcCheck
            // 
            this.chkUsePcCheck.Location = new System.Drawing.Point(20, 16);
            this.chkUsePcCheck.Name = "chkUsePcCheck";
            this.chkUsePcCheck.Size = new System.Drawing.Size(340, 22);
            this.chkUsePcCheck.TabIndex = 0;
            this.chkUsePcCheck.Text = "Use PC check";
            // 
            // lblIoState
            // 
            this.lblIoState.Location = new System.Drawing.Point(20, 52);
            this.lblIoState.Name = "lblIoState";
            this.lblIoState.Size = new System.Drawing.Size(130, 20);
            this.lblIoState.TabIndex = 1;
            this.lblIoState.Text = "Device state:";
            // 
            // cmbIoState
            // 
            this.cmbIoState.Location = new System.Drawing.Point(160, 50);
            this.cmbIoState.Name = "cmbIoState";
            this.cmbIoState.Size = new System.Drawing.Size(200, 22);
            this.cmbIoState.TabIndex = 2;
            this.cmbIoState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblEntranceType
            // 
            this.lblEntranceType.Location = new System.Drawing.Point(20, 86);
            this.lblEntranceType.Name = "lblEntranceType";
            this.lblEntranceType.Size = new System.Drawing.Size(130, 20);
            this.lblEntranceType.TabIndex = 3;
            this.lblEntranceType.Text = "Entrance type:";
            // 
            // cmbEntranceType
            // 
            this.cmbEntranceType.Location = new System.Drawing.Point(160, 84);
            this.cmbEntranceType.Name = "cmbEntranceType";
            this.cmbEntranceType.Size = new System.Drawing.Size(200, 22);
            this.cmbEntranceType.TabIndex = 4;
            this.cmbEntranceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblExitType
            // 
            this.lblExitType.Location = new System.Drawing.Point(20, 120);
            this.lblExitType.Name = "lblExitType";
            this.lblExitType.Size = new System.Drawing.Size(130, 20);
            this.lblExitType.TabIndex = 5;
            this.lblExitType.Text = "Exit type:";
            // 
            // cmbExitType
            // 
            this.cmbExitType.Location = new System.Drawing.Point(160, 118);
            this.cmbExitType.Name = "cmbExitType";
            this.cmbExitType.Size = new System.Drawing.Size(200, 22);
            this.cmbExitType.TabIndex = 6;
            this.cmbExitType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(20, 160);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(120, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmParkingHardwareSettings
            // 
            this.ClientSize = new System.Drawing.Size(380, 200);
            this.Controls.Add(this.chkUsePcCheck);
            this.Controls.Add(this.lblIoState);
            this.Controls.Add(this.cmbIoState);
            this.Controls.Add(this.lblEntranceType);
            this.Controls.Add(this.cmbEntranceType);
            this.Controls.Add(this.lblExitType);
            this.Controls.Add(this.cmbExitType);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmParkingHardwareSettings";
            this.Text = "Parking settings";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox chkUsePcCheck;
        private System.Windows.Forms.Label lblIoState;
        private System.Windows.Forms.ComboBox cmbIoState;
        private System.Windows.Forms.Label lblEntranceType;
        private System.Windows.Forms.ComboBox cmbEntranceType;
        private System.Windows.Forms.Label lblExitType;
        private System.Windows.Forms.ComboBox cmbExitType;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
