namespace BRIRARIA.HardwareManager
{
    partial class FrmUserPic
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
            this.userInfoControl = new BRIRARIA.HardwareManager.UserInfoControl();

            this.SuspendLayout();
            // 
            // userInfoControl
            // 
            this.userInfoControl.Name = "userInfoControl";
            this.userInfoControl.TabIndex = 0;
            this.userInfoControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // FrmUserPic
            // 
            this.ClientSize = new System.Drawing.Size(360, 440);
            this.Controls.Add(this.userInfoControl);
            this.Name = "FrmUserPic";
            this.Text = "";
            this.MinimizeBox = false;
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public BRIRARIA.HardwareManager.UserInfoControl userInfoControl;
    }
}
