namespace BRIRARIA.HardwareManager
{
    partial class FrmShowQR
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
            this.lblDescription = new System.Windows.Forms.Label();
            this.qrPicture = new System.Windows.Forms.PictureBox();
            this.txtUrl = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();

            ((System.ComponentModel.ISupportInitialize)(this.qrPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(12, 10);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(396, 40);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "The registration service could not be reached. Scan this code with a phone and press OK once the clocks are registered.";
            // 
            // qrPicture
            // 
            this.qrPicture.Location = new System.Drawing.Point(60, 56);
            this.qrPicture.Name = "qrPicture";
            this.qrPicture.Size = new System.Drawing.Size(300, 300);
            this.qrPicture.TabIndex = 1;
            this.qrPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.qrPicture.BackColor = System.Drawing.Color.White;
            // 
            // txtUrl
            // 
            this.txtUrl.Location = new System.Drawing.Point(12, 366);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new System.Drawing.Size(396, 70);
            this.txtUrl.TabIndex = 2;
            this.txtUrl.Multiline = true;
            this.txtUrl.ReadOnly = true;
            this.txtUrl.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(12, 480);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(112, 480);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmShowQR
            // 
            this.ClientSize = new System.Drawing.Size(420, 520);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.qrPicture);
            this.Controls.Add(this.txtUrl);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmShowQR";
            this.Text = "Register clock serials";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            ((System.ComponentModel.ISupportInitialize)(this.qrPicture)).EndInit();

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.PictureBox qrPicture;
        private System.Windows.Forms.TextBox txtUrl;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
