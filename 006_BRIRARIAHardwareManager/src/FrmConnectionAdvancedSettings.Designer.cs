namespace BRIRARIA.HardwareManager
{
    partial class FrmConnectionAdvancedSettings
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
            this.lblReadTimeout = new System.Windows.Forms.Label();
            this.numReadTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblWriteTimeout = new System.Windows.Forms.Label();
            this.numWriteTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblWaitBeforRead = new System.Windows.Forms.Label();
            this.numWaitBeforRead = new System.Windows.Forms.NumericUpDown();
            this.lblWaitForReadHardware = new System.Windows.Forms.Label();
            this.numWaitForReadHardware = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numReadTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWriteTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitBeforRead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitForReadHardware)).BeginInit();
            this.SuspendLayout();
            // 
            // lblReadTimeout
            // 
            this.lblReadTimeout.Location = new System.Drawing.Point(20, 20);
            this.lblReadTimeout.Name = "lblReadTimeout";
            this.lblReadTimeout.Size = new System.Drawing.Size(230, 20);
            this.lblReadTimeout.Text = "Read timeout (ms):";
            // 
            // numReadTimeout
            // 
            this.numReadTimeout.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.numReadTimeout.Location = new System.Drawing.Point(260, 18);
            this.numReadTimeout.Maximum = new decimal(new int[] { 600000, 0, 0, 0 });
            this.numReadTimeout.Name = "numReadTimeout";
            this.numReadTimeout.Size = new System.Drawing.Size(120, 22);
            this.numReadTimeout.TabIndex = 0;
            // 
            // lblWriteTimeout
            // 
            this.lblWriteTimeout.Location = new System.Drawing.Point(20, 54);
            this.lblWriteTimeout.Name = "lblWriteTimeout";
            this.lblWriteTimeout.Size = new System.Drawing.Size(230, 20);
            this.lblWriteTimeout.Text = "Write timeout (ms):";
            // 
            // numWriteTimeout
            // 
            this.numWriteTimeout.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.numWriteTimeout.Location = new System.Drawing.Point(260, 52);
            this.numWriteTimeout.Maximum = new decimal(new int[] { 600000, 0, 0, 0 });
            this.numWriteTimeout.Name = "numWriteTimeout";
            this.numWriteTimeout.Size = new System.Drawing.Size(120, 22);
            this.numWriteTimeout.TabIndex = 1;
            // 
            // lblWaitBeforRead
            // 
            this.lblWaitBeforRead.Location = new System.Drawing.Point(20, 88);
            this.lblWaitBeforRead.Name = "lblWaitBeforRead";
            this.lblWaitBeforRead.Size = new System.Drawing.Size(230, 20);
            this.lblWaitBeforRead.Text = "Wait before read (ms):";
            // 
            // numWaitBeforRead
            // 
            this.numWaitBeforRead.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.numWaitBeforRead.Location = new System.Drawing.Point(260, 86);
            this.numWaitBeforRead.Maximum = new decimal(new int[] { 600000, 0, 0, 0 });
            this.numWaitBeforRead.Name = "numWaitBeforRead";
            this.numWaitBeforRead.Size = new System.Drawing.Size(120, 22);
            this.numWaitBeforRead.TabIndex = 2;
            // 
            // lblWaitForReadHardware
            // 
            this.lblWaitForReadHardware.Location = new System.Drawing.Point(20, 122);
            this.lblWaitForReadHardware.Name = "lblWaitForReadHardware";
            this.lblWaitForReadHardware.Size = new System.Drawing.Size(230, 20);
            this.lblWaitForReadHardware.Text = "Wait for device read (ms):";
            // 
            // numWaitForReadHardware
            // 
            this.numWaitForReadHardware.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.numWaitForReadHardware.Location = new System.Drawing.Point(260, 120);
            this.numWaitForReadHardware.Maximum = new decimal(new int[] { 600000, 0, 0, 0 });
            this.numWaitForReadHardware.Name = "numWaitForReadHardware";
            this.numWaitForReadHardware.Size = new System.Drawing.Size(120, 22);
            this.numWaitForReadHardware.TabIndex = 3;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(20, 164);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(120, 164);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmConnectionAdvancedSettings
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 206);
            this.Controls.Add(this.lblReadTimeout);
            this.Controls.Add(this.numReadTimeout);
            this.Controls.Add(this.lblWriteTimeout);
            this.Controls.Add(this.numWriteTimeout);
            this.Controls.Add(this.lblWaitBeforRead);
            this.Controls.Add(this.numWaitBeforRead);
            this.Controls.Add(this.lblWaitForReadHardware);
            this.Controls.Add(this.numWaitForReadHardware);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConnectionAdvancedSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connection advanced settings";
            ((System.ComponentModel.ISupportInitialize)(this.numReadTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWriteTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitBeforRead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaitForReadHardware)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblReadTimeout;
        private System.Windows.Forms.NumericUpDown numReadTimeout;
        private System.Windows.Forms.Label lblWriteTimeout;
        private System.Windows.Forms.NumericUpDown numWriteTimeout;
        private System.Windows.Forms.Label lblWaitBeforRead;
        private System.Windows.Forms.NumericUpDown numWaitBeforRead;
        private System.Windows.Forms.Label lblWaitForReadHardware;
        private System.Windows.Forms.NumericUpDown numWaitForReadHardware;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
