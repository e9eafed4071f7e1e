namespace BRIRARIA.HardwareManager
{
    partial class SendValidListForm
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
            this.sendJobs = new System.Windows.Forms.DataGridView();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();

            ((System.ComponentModel.ISupportInitialize)(this.sendJobs)).BeginInit();
            this.SuspendLayout();
            // 
            // sendJobs
            // 
            this.sendJobs.Location = new System.Drawing.Point(12, 12);
            this.sendJobs.Name = "sendJobs";
            this.sendJobs.Size = new System.Drawing.Size(496, 300);
            this.sendJobs.TabIndex = 0;
            this.sendJobs.AllowUserToAddRows = false;
            this.sendJobs.AllowUserToDeleteRows = false;
            this.sendJobs.ReadOnly = true;
            this.sendJobs.MultiSelect = false;
            this.sendJobs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sendJobs.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.sendJobs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(12, 322);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(90, 28);
            this.btnSend.TabIndex = 1;
            this.btnSend.Text = "Send";
            this.btnSend.Click += new System.EventHandler(this.BtnSendClick);
            this.btnSend.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(112, 322);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 28);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // SendValidListForm
            // 
            this.ClientSize = new System.Drawing.Size(520, 360);
            this.Controls.Add(this.sendJobs);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnClose);
            this.Name = "SendValidListForm";
            this.Text = "Send valid card list to clocks";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.CancelButton = this.btnClose;
            this.Load += new System.EventHandler(this.SendValidListFormLoad);
            ((System.ComponentModel.ISupportInitialize)(this.sendJobs)).EndInit();

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView sendJobs;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnClose;
    }
}
