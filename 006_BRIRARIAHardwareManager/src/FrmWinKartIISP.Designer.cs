namespace BRIRARIA.HardwareManager
{
    partial class FrmWinKartIISP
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
            this.groups = new System.Windows.Forms.ListView();

            this.SuspendLayout();
            // 
            // groups
            // 
            this.groups.Name = "groups";
            this.groups.TabIndex = 0;
            this.groups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groups.View = System.Windows.Forms.View.Details;
            this.groups.FullRowSelect = true;
            this.groups.GridLines = true;
            this.groups.Columns.Add("Hardware group", 220);
            this.groups.Columns.Add("Progress", 90);
            this.groups.Columns.Add("State", 130);
            // 
            // FrmWinKartIISP
            // 
            this.ClientSize = new System.Drawing.Size(460, 300);
            this.Controls.Add(this.groups);
            this.Name = "FrmWinKartIISP";
            this.Text = "WinKart intelligent IO state processing";
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWinKartIISPFormClosing);
            this.VisibleChanged += new System.EventHandler(this.FrmWinKartIISPVisibleChanged);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView groups;
    }
}
