namespace BRIRARIA.HardwareManager
{
    partial class LockServiceSettingsForm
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
            this.lblLockServiceIp = new System.Windows.Forms.Label();
            this.txtLockServiceIp = new System.Windows.Forms.TextBox();
            this.lblTimeOut = new System.Windows.Forms.Label();
            this.numTimeOut = new System.Windows.Forms.NumericUpDown();
            this.lblComputerId = new System.Windows.Forms.Label();
            this.txtComputerId = new System.Windows.Forms.TextBox();
            this.btnGetComputerId = new System.Windows.Forms.Button();
            this.lblActivationCode = new System.Windows.Forms.Label();
            this.txtActivationCode = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();

            ((System.ComponentModel.ISupportInitialize)(this.numTimeOut)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLockServiceIp
            // 
            this.lblLockServiceIp.Location = new System.Drawing.Point(12, 18);
            this.lblLockServiceIp.Name = "lblLockServiceIp";
            this.lblLockServiceIp.Size = new System.Drawing.Size(158, 20);
            this.lblLockServiceIp.TabIndex = 0;
            this.lblLockServiceIp.Text = "Lock service address:";
            // 
            // txtLockServiceIp
            // 
            this.txtLockServiceIp.Location = new System.Drawing.Point(180, 16);
            this.txtLockServiceIp.Name = "txtLockServiceIp";
            this.txtLockServiceIp.Size = new System.Drawing.Size(150, 22);
            this.txtLockServiceIp.TabIndex = 1;
            this.txtLockServiceIp.ReadOnly = true;
            // 
            // lblTimeOut
            // 
            this.lblTimeOut.Location = new System.Drawing.Point(12, 50);
            this.lblTimeOut.Name = "lblTimeOut";
            this.lblTimeOut.Size = new System.Drawing.Size(158, 20);
            this.lblTimeOut.TabIndex = 2;
            this.lblTimeOut.Text = "Answer timeout (ms):";
            // 
            // numTimeOut
            // 
            this.numTimeOut.Location = new System.Drawing.Point(180, 48);
            this.numTimeOut.Name = "numTimeOut";
            this.numTimeOut.Size = new System.Drawing.Size(150, 22);
            this.numTimeOut.TabIndex = 3;
            this.numTimeOut.Increment = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numTimeOut.Maximum = new decimal(new int[] { 120000, 0, 0, 0 });
            this.numTimeOut.Minimum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numTimeOut.Value = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numTimeOut.Enabled = false;
            // 
            // lblComputerId
            // 
            this.lblComputerId.Location = new System.Drawing.Point(12, 84);
            this.lblComputerId.Name = "lblComputerId";
            this.lblComputerId.Size = new System.Drawing.Size(158, 20);
            this.lblComputerId.TabIndex = 4;
            this.lblComputerId.Text = "Computer id:";
            // 
            // txtComputerId
            // 
            this.txtComputerId.Location = new System.Drawing.Point(180, 82);
            this.txtComputerId.Name = "txtComputerId";
            this.txtComputerId.Size = new System.Drawing.Size(308, 22);
            this.txtComputerId.TabIndex = 5;
            this.txtComputerId.ReadOnly = true;
            // 
            // btnGetComputerId
            // 
            this.btnGetComputerId.Location = new System.Drawing.Point(180, 110);
            this.btnGetComputerId.Name = "btnGetComputerId";
            this.btnGetComputerId.Size = new System.Drawing.Size(150, 26);
            this.btnGetComputerId.TabIndex = 6;
            this.btnGetComputerId.Text = "Get computer id";
            this.btnGetComputerId.Click += new System.EventHandler(this.BtnGetComputerIdClick);
            this.btnGetComputerId.UseVisualStyleBackColor = true;
            // 
            // lblActivationCode
            // 
            this.lblActivationCode.Location = new System.Drawing.Point(12, 146);
            this.lblActivationCode.Name = "lblActivationCode";
            this.lblActivationCode.Size = new System.Drawing.Size(158, 20);
            this.lblActivationCode.TabIndex = 7;
            this.lblActivationCode.Text = "Activation code:";
            // 
            // txtActivationCode
            // 
            this.txtActivationCode.Location = new System.Drawing.Point(180, 144);
            this.txtActivationCode.Name = "txtActivationCode";
            this.txtActivationCode.Size = new System.Drawing.Size(308, 90);
            this.txtActivationCode.TabIndex = 8;
            this.txtActivationCode.Multiline = true;
            this.txtActivationCode.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 242);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(476, 40);
            this.lblStatus.TabIndex = 9;
            this.lblStatus.Text = "";
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(12, 290);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(110, 28);
            this.btnRun.TabIndex = 10;
            this.btnRun.Text = "";
            this.btnRun.Click += new System.EventHandler(this.BtnRunClick);
            this.btnRun.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(132, 290);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 28);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "Close";
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // LockServiceSettingsForm
            // 
            this.ClientSize = new System.Drawing.Size(500, 330);
            this.Controls.Add(this.lblLockServiceIp);
            this.Controls.Add(this.txtLockServiceIp);
            this.Controls.Add(this.lblTimeOut);
            this.Controls.Add(this.numTimeOut);
            this.Controls.Add(this.lblComputerId);
            this.Controls.Add(this.txtComputerId);
            this.Controls.Add(this.btnGetComputerId);
            this.Controls.Add(this.lblActivationCode);
            this.Controls.Add(this.txtActivationCode);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.btnClose);
            this.Name = "LockServiceSettingsForm";
            this.Text = "";
            this.CancelButton = this.btnClose;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Shown += new System.EventHandler(this.LockServiceSettingsFormShown);
            ((System.ComponentModel.ISupportInitialize)(this.numTimeOut)).EndInit();

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblLockServiceIp;
        private System.Windows.Forms.TextBox txtLockServiceIp;
        private System.Windows.Forms.Label lblTimeOut;
        private System.Windows.Forms.NumericUpDown numTimeOut;
        private System.Windows.Forms.Label lblComputerId;
        private System.Windows.Forms.TextBox txtComputerId;
        private System.Windows.Forms.Button btnGetComputerId;
        private System.Windows.Forms.Label lblActivationCode;
        private System.Windows.Forms.TextBox txtActivationCode;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.Button btnClose;
    }
}
