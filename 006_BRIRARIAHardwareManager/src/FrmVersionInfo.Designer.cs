namespace BRIRARIA.HardwareManager
{
    partial class FrmVersionInfo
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
            this.contentPanel = new System.Windows.Forms.Panel();
            this.btnClose = new BRIRARIA.Components.GlassButton();
            this.SuspendLayout();
            //
            // contentPanel
            //
            this.contentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.contentPanel.Location = new System.Drawing.Point(8, 8);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(684, 400);
            //
            // btnClose
            //
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(596, 416);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(96, 28);
            this.btnClose.Text = BRIRARIA.HardwareManager.AppResources.CloseStr;
            //
            // FrmVersionInfo
            //
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(700, 452);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.btnClose);
            this.MinimizeBox = false;
            this.Name = "FrmVersionInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = BRIRARIA.HardwareManager.AppResources.VersionStr;
            this.Load += new System.EventHandler(this.FrmVersionInfo_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel contentPanel;
        private BRIRARIA.Components.GlassButton btnClose;
    }
}
