namespace BRIRARIA.HardwareManager
{
    partial class FrmCIpAdvancedSettings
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
            this.lblPortNumber = new System.Windows.Forms.Label();
            this.numPortNumber = new System.Windows.Forms.NumericUpDown();
            this.lblModuleType = new System.Windows.Forms.Label();
            this.cmbModuleType = new System.Windows.Forms.ComboBox();
            this.chkIsProtected = new System.Windows.Forms.CheckBox();
            this.lblLogin = new System.Windows.Forms.Label();
            this.txtLogin = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();

            ((System.ComponentModel.ISupportInitialize)(this.numPortNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPortNumber
            // 
            this.lblPortNumber.Location = new System.Drawing.Point(20, 20);
            this.lblPortNumber.Name = "lblPortNumber";
            this.lblPortNumber.Size = new System.Drawing.Size(140, 20);
            this.lblPortNumber.TabIndex = 0;
            this.lblPortNumber.Text = "Port number:";
            // 
            // numPortNumber
            // 
            this.numPortNumber.Location = new System.Drawing.Point(180, 18);
            this.numPortNumber.Name = "numPortNumber";
            this.numPortNumber.Size = new System.Drawing.Size(160, 22);
            this.numPortNumber.TabIndex = 1;
            this.numPortNumber.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numPortNumber.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPortNumber.Value = new decimal(new int[] { 1001, 0, 0, 0 });
            // 
            // lblModuleType
            // 
            this.lblModuleType.Location = new System.Drawing.Point(20, 54);
            this.lblModuleType.Name = "lblModuleType";
            this.lblModuleType.Size = new System.Drawing.Size(140, 20);
            this.lblModuleType.TabIndex = 2;
            this.lblModuleType.Text = "Network module:";
            // 
            // cmbModuleType
            // 
            this.cmbModuleType.Location = new System.Drawing.Point(180, 52);
            this.cmbModuleType.Name = "cmbModuleType";
            this.cmbModuleType.Size = new System.Drawing.Size(160, 22);
            this.cmbModuleType.TabIndex = 3;
            this.cmbModuleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // chkIsProtected
            // 
            this.chkIsProtected.Location = new System.Drawing.Point(20, 88);
            this.chkIsProtected.Name = "chkIsProtected";
            this.chkIsProtected.Size = new System.Drawing.Size(320, 22);
            this.chkIsProtected.TabIndex = 4;
            this.chkIsProtected.Text = "Module is password protected";
            this.chkIsProtected.CheckedChanged += new System.EventHandler(this.ChkIsProtectedCheckedChanged);
            // 
            // lblLogin
            // 
            this.lblLogin.Location = new System.Drawing.Point(20, 122);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(140, 20);
            this.lblLogin.TabIndex = 5;
            this.lblLogin.Text = "User name:";
            // 
            // txtLogin
            // 
            this.txtLogin.Location = new System.Drawing.Point(180, 120);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new System.Drawing.Size(160, 22);
            this.txtLogin.TabIndex = 6;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(20, 154);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(140, 20);
            this.lblPassword.TabIndex = 7;
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(180, 152);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(160, 22);
            this.txtPassword.TabIndex = 8;
            this.txtPassword.PasswordChar = '*';
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(20, 190);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.TabIndex = 9;
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(120, 190);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmCIpAdvancedSettings
            // 
            this.ClientSize = new System.Drawing.Size(360, 230);
            this.Controls.Add(this.lblPortNumber);
            this.Controls.Add(this.numPortNumber);
            this.Controls.Add(this.lblModuleType);
            this.Controls.Add(this.cmbModuleType);
            this.Controls.Add(this.chkIsProtected);
            this.Controls.Add(this.lblLogin);
            this.Controls.Add(this.txtLogin);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmCIpAdvancedSettings";
            this.Text = "TCP/IP advanced settings";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            ((System.ComponentModel.ISupportInitialize)(this.numPortNumber)).EndInit();

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblPortNumber;
        private System.Windows.Forms.NumericUpDown numPortNumber;
        private System.Windows.Forms.Label lblModuleType;
        private System.Windows.Forms.ComboBox cmbModuleType;
        private System.Windows.Forms.CheckBox chkIsProtected;
        private System.Windows.Forms.Label lblLogin;
        private System.Windows.Forms.TextBox txtLogin;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
