namespace BRIRARIA.HardwareManager
{
    partial class FrmWinkartFilteringMonitoringSet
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
            this.lblUsers = new System.Windows.Forms.Label();
            this.users = new System.Windows.Forms.ListBox();
            this.lblSections = new System.Windows.Forms.Label();
            this.sections = new System.Windows.Forms.CheckedListBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();

            this.SuspendLayout();
            // 
            // lblUsers
            // 
            this.lblUsers.Location = new System.Drawing.Point(12, 10);
            this.lblUsers.Name = "lblUsers";
            this.lblUsers.Size = new System.Drawing.Size(178, 20);
            this.lblUsers.TabIndex = 0;
            this.lblUsers.Text = "Users:";
            // 
            // users
            // 
            this.users.Location = new System.Drawing.Point(12, 32);
            this.users.Name = "users";
            this.users.Size = new System.Drawing.Size(178, 318);
            this.users.TabIndex = 1;
            this.users.IntegralHeight = false;
            this.users.SelectedIndexChanged += new System.EventHandler(this.UsersSelectedIndexChanged);
            // 
            // lblSections
            // 
            this.lblSections.Location = new System.Drawing.Point(198, 10);
            this.lblSections.Name = "lblSections";
            this.lblSections.Size = new System.Drawing.Size(310, 20);
            this.lblSections.TabIndex = 2;
            this.lblSections.Text = "Sections the selected user may watch:";
            // 
            // sections
            // 
            this.sections.Location = new System.Drawing.Point(198, 32);
            this.sections.Name = "sections";
            this.sections.Size = new System.Drawing.Size(310, 318);
            this.sections.TabIndex = 3;
            this.sections.CheckOnClick = true;
            this.sections.IntegralHeight = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(12, 360);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 28);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(112, 360);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 28);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // FrmWinkartFilteringMonitoringSet
            // 
            this.ClientSize = new System.Drawing.Size(520, 400);
            this.Controls.Add(this.lblUsers);
            this.Controls.Add(this.users);
            this.Controls.Add(this.lblSections);
            this.Controls.Add(this.sections);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.Name = "FrmWinkartFilteringMonitoringSet";
            this.Text = "Monitoring filter by section";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.CancelButton = this.btnClose;
            this.Load += new System.EventHandler(this.FrmWinkartFilteringMonitoringSetLoad);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblUsers;
        private System.Windows.Forms.ListBox users;
        private System.Windows.Forms.Label lblSections;
        private System.Windows.Forms.CheckedListBox sections;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
    }
}
