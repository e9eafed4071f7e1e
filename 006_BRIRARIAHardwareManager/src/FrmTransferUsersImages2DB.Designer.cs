namespace BRIRARIA.HardwareManager
{
    partial class FrmTransferUsersImages2DB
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
            this.lblFolder = new System.Windows.Forms.Label();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblHint = new System.Windows.Forms.Label();
            this.log = new System.Windows.Forms.ListBox();
            this.progress = new System.Windows.Forms.ProgressBar();
            this.btnTransfer = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();

            this.SuspendLayout();
            // 
            // lblFolder
            // 
            this.lblFolder.Location = new System.Drawing.Point(12, 16);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(108, 20);
            this.lblFolder.TabIndex = 0;
            this.lblFolder.Text = "Pictures folder:";
            // 
            // txtFolder
            // 
            this.txtFolder.Location = new System.Drawing.Point(126, 14);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(344, 22);
            this.txtFolder.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(476, 13);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(32, 24);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new System.EventHandler(this.BtnBrowseClick);
            this.btnBrowse.UseVisualStyleBackColor = true;
            // 
            // lblHint
            // 
            this.lblHint.Location = new System.Drawing.Point(12, 44);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(496, 20);
            this.lblHint.TabIndex = 3;
            this.lblHint.Text = "Each picture file is named by the person's number (e.g. 1024.jpg).";
            // 
            // log
            // 
            this.log.Location = new System.Drawing.Point(12, 70);
            this.log.Name = "log";
            this.log.Size = new System.Drawing.Size(496, 250);
            this.log.TabIndex = 4;
            this.log.IntegralHeight = false;
            // 
            // progress
            // 
            this.progress.Location = new System.Drawing.Point(12, 328);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(496, 20);
            this.progress.TabIndex = 5;
            // 
            // btnTransfer
            // 
            this.btnTransfer.Location = new System.Drawing.Point(12, 360);
            this.btnTransfer.Name = "btnTransfer";
            this.btnTransfer.Size = new System.Drawing.Size(90, 28);
            this.btnTransfer.TabIndex = 6;
            this.btnTransfer.Text = "Transfer";
            this.btnTransfer.Click += new System.EventHandler(this.BtnTransferClick);
            this.btnTransfer.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(112, 360);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 28);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // FrmTransferUsersImages2DB
            // 
            this.ClientSize = new System.Drawing.Size(520, 400);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.log);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.btnTransfer);
            this.Controls.Add(this.btnClose);
            this.Name = "FrmTransferUsersImages2DB";
            this.Text = "Transfer personnel pictures to database";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.CancelButton = this.btnClose;

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lblHint;
        private System.Windows.Forms.ListBox log;
        private System.Windows.Forms.ProgressBar progress;
        private System.Windows.Forms.Button btnTransfer;
        private System.Windows.Forms.Button btnClose;
    }
}
