namespace BRIRARIA.HardwareManager
{
    partial class FrmLogin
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
            this.lblUserName = new System.Windows.Forms.Label();
            this.userName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.password = new System.Windows.Forms.TextBox();
            this.btnOk = new BRIRARIA.Components.GlassButton();
            this.btnCancel = new BRIRARIA.Components.GlassButton();
            this.SuspendLayout();
            //
            // lblUserName
            //
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(16, 22);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = BRIRARIA.HardwareManager.AppResources.UserNameWithColonStr;
            //
            // userName
            //
            this.userName.Location = new System.Drawing.Point(120, 18);
            this.userName.Name = "userName";
            this.userName.Size = new System.Drawing.Size(200, 20);
            this.userName.TabIndex = 0;
            //
            // lblPassword
            //
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(16, 56);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password:";
            //
            // password
            //
            this.password.Location = new System.Drawing.Point(120, 52);
            this.password.Name = "password";
            this.password.Size = new System.Drawing.Size(200, 20);
            this.password.TabIndex = 1;
            this.password.UseSystemPasswordChar = true;
            //
            // btnOk
            //
            this.btnOk.Location = new System.Drawing.Point(120, 92);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(96, 28);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = BRIRARIA.HardwareManager.AppResources.LoginStr;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(224, 92);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = BRIRARIA.HardwareManager.AppResources.CancelStr;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // FrmLogin
            //
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(344, 136);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.userName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.password);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = BRIRARIA.HardwareManager.AppResources.LoginStr;
            this.Load += new System.EventHandler(this.FrmLogin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox userName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox password;
        private BRIRARIA.Components.GlassButton btnOk;
        private BRIRARIA.Components.GlassButton btnCancel;
    }
}
