namespace BRIRARIA.HardwareManager
{
    partial class FrmChangePassword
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
            this.lblOldPassword = new System.Windows.Forms.Label();
            this.oldPassword = new System.Windows.Forms.TextBox();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.newPassword = new System.Windows.Forms.TextBox();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.confirmPassword = new System.Windows.Forms.TextBox();
            this.btnOk = new BRIRARIA.Components.GlassButton();
            this.btnCancel = new BRIRARIA.Components.GlassButton();
            this.SuspendLayout();
            //
            // labels and boxes
            //
            this.lblOldPassword.AutoSize = true;
            this.lblOldPassword.Location = new System.Drawing.Point(16, 20);
            this.lblOldPassword.Text = "Old password:";
            this.oldPassword.Location = new System.Drawing.Point(140, 16);
            this.oldPassword.Name = "oldPassword";
            this.oldPassword.Size = new System.Drawing.Size(200, 20);
            this.oldPassword.TabIndex = 0;
            this.oldPassword.UseSystemPasswordChar = true;
            this.lblNewPassword.AutoSize = true;
            this.lblNewPassword.Location = new System.Drawing.Point(16, 52);
            this.lblNewPassword.Text = "New password:";
            this.newPassword.Location = new System.Drawing.Point(140, 48);
            this.newPassword.Name = "newPassword";
            this.newPassword.Size = new System.Drawing.Size(200, 20);
            this.newPassword.TabIndex = 1;
            this.newPassword.UseSystemPasswordChar = true;
            this.lblConfirmPassword.AutoSize = true;
            this.lblConfirmPassword.Location = new System.Drawing.Point(16, 84);
            this.lblConfirmPassword.Text = "Confirm password:";
            this.confirmPassword.Location = new System.Drawing.Point(140, 80);
            this.confirmPassword.Name = "confirmPassword";
            this.confirmPassword.Size = new System.Drawing.Size(200, 20);
            this.confirmPassword.TabIndex = 2;
            this.confirmPassword.UseSystemPasswordChar = true;
            //
            // btnOk
            //
            this.btnOk.Location = new System.Drawing.Point(140, 118);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(96, 28);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = BRIRARIA.HardwareManager.AppResources.OKStr;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(244, 118);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = BRIRARIA.HardwareManager.AppResources.CancelStr;
            //
            // FrmChangePassword
            //
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(364, 162);
            this.Controls.Add(this.lblOldPassword);
            this.Controls.Add(this.oldPassword);
            this.Controls.Add(this.lblNewPassword);
            this.Controls.Add(this.newPassword);
            this.Controls.Add(this.lblConfirmPassword);
            this.Controls.Add(this.confirmPassword);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmChangePassword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblOldPassword;
        private System.Windows.Forms.TextBox oldPassword;
        private System.Windows.Forms.Label lblNewPassword;
        private System.Windows.Forms.TextBox newPassword;
        private System.Windows.Forms.Label lblConfirmPassword;
        private System.Windows.Forms.TextBox confirmPassword;
        private BRIRARIA.Components.GlassButton btnOk;
        private BRIRARIA.Components.GlassButton btnCancel;
    }
}
