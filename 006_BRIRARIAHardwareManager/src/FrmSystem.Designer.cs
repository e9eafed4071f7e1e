namespace BRIRARIA.HardwareManager
{
    partial class FrmSystem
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
            this.infoPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblUserName = new System.Windows.Forms.Label();
            this.userName = new System.Windows.Forms.Label();
            this.lblUserType = new System.Windows.Forms.Label();
            this.userType = new System.Windows.Forms.Label();
            this.lblLastLogin = new System.Windows.Forms.Label();
            this.lastLogin = new System.Windows.Forms.Label();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.database = new System.Windows.Forms.Label();
            this.infoPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // infoPanel
            //
            this.infoPanel.AutoSize = true;
            this.infoPanel.ColumnCount = 2;
            this.infoPanel.Controls.Add(this.lblUserName, 0, 0);
            this.infoPanel.Controls.Add(this.userName, 1, 0);
            this.infoPanel.Controls.Add(this.lblUserType, 0, 1);
            this.infoPanel.Controls.Add(this.userType, 1, 1);
            this.infoPanel.Controls.Add(this.lblLastLogin, 0, 2);
            this.infoPanel.Controls.Add(this.lastLogin, 1, 2);
            this.infoPanel.Controls.Add(this.lblDatabase, 0, 3);
            this.infoPanel.Controls.Add(this.database, 1, 3);
            this.infoPanel.Location = new System.Drawing.Point(24, 24);
            this.infoPanel.Name = "infoPanel";
            this.infoPanel.RowCount = 4;
            //
            // labels
            //
            this.lblUserName.AutoSize = true;
            this.lblUserName.Text = BRIRARIA.HardwareManager.AppResources.UserNameWithColonStr;
            this.userName.AutoSize = true;
            this.userName.Name = "userName";
            this.lblUserType.AutoSize = true;
            this.lblUserType.Text = BRIRARIA.HardwareManager.AppResources.UserTypeWithColonStr;
            this.userType.AutoSize = true;
            this.userType.Name = "userType";
            this.lblLastLogin.AutoSize = true;
            this.lblLastLogin.Text = BRIRARIA.HardwareManager.AppResources.LastLoginDateTimeStr;
            this.lastLogin.AutoSize = true;
            this.lastLogin.Name = "lastLogin";
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Text = "Database:";
            this.database.AutoSize = true;
            this.database.Name = "database";
            //
            // FrmSystem
            //
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.ControlBox = false;
            this.Controls.Add(this.infoPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSystem";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmSystem";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.infoPanel.ResumeLayout(false);
            this.infoPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel infoPanel;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label userName;
        private System.Windows.Forms.Label lblUserType;
        private System.Windows.Forms.Label userType;
        private System.Windows.Forms.Label lblLastLogin;
        private System.Windows.Forms.Label lastLogin;
        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.Label database;
    }
}
