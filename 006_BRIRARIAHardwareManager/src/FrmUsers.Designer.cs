namespace BRIRARIA.HardwareManager
{
    partial class FrmUsers
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUsers));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.users = new BRIRARIA.Components.GridLineDataGridView();
            this.newEditPanel = new System.Windows.Forms.Panel();
            this.cmbServiceList = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.hardwares = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.userPerms = new System.Windows.Forms.CheckedListBox();
            this.label6 = new System.Windows.Forms.Label();
            this.userType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.isActive = new System.Windows.Forms.CheckBox();
            this.confirmPassword = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.password = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.userName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.users)).BeginInit();
            this.newEditPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // users
            // 
            this.users.AllowUserToAddRows = false;
            this.users.AllowUserToDeleteRows = false;
            this.users.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(214, 232, 255);
            this.users.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.users.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.users.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.users.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.users.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.users, "users");
            this.users.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.users.GridColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.users.MultiSelect = false;
            this.users.Name = "users";
            this.users.ReadOnly = true;
            this.users.RowHeadersVisible = false;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(179, 200, 239);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.users.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.users.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.users.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.users_CellDoubleClick);
            this.users.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.users_CellFormatting);
            this.users.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.users_RowEnter);
            // 
            // newEditPanel
            // 
            this.newEditPanel.Controls.Add(this.cmbServiceList);
            this.newEditPanel.Controls.Add(this.label14);
            this.newEditPanel.Controls.Add(this.hardwares);
            this.newEditPanel.Controls.Add(this.label2);
            this.newEditPanel.Controls.Add(this.userPerms);
            this.newEditPanel.Controls.Add(this.label6);
            this.newEditPanel.Controls.Add(this.userType);
            this.newEditPanel.Controls.Add(this.label5);
            this.newEditPanel.Controls.Add(this.isActive);
            this.newEditPanel.Controls.Add(this.confirmPassword);
            this.newEditPanel.Controls.Add(this.label4);
            this.newEditPanel.Controls.Add(this.password);
            this.newEditPanel.Controls.Add(this.label3);
            this.newEditPanel.Controls.Add(this.userName);
            this.newEditPanel.Controls.Add(this.label1);
            resources.ApplyResources(this.newEditPanel, "newEditPanel");
            this.newEditPanel.Name = "newEditPanel";
            // 
            // cmbServiceList
            // 
            this.cmbServiceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServiceList.FormattingEnabled = true;
            resources.ApplyResources(this.cmbServiceList, "cmbServiceList");
            this.cmbServiceList.Name = "cmbServiceList";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // hardwares
            // 
            resources.ApplyResources(this.hardwares, "hardwares");
            this.hardwares.CheckBoxes = true;
            this.hardwares.FullRowSelect = true;
            this.hardwares.ImageList = this.imageList1;
            this.hardwares.Name = "hardwares";
            this.hardwares.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.hardwares_AfterCheck);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "DefineServer.png");
            this.imageList1.Images.SetKeyName(1, "DeviceConnected.png");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // userPerms
            // 
            this.userPerms.FormattingEnabled = true;
            resources.ApplyResources(this.userPerms, "userPerms");
            this.userPerms.Name = "userPerms";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // userType
            // 
            this.userType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.userType.FormattingEnabled = true;
            this.userType.Items.AddRange(new object[] {
            resources.GetString("userType.Items"),
            resources.GetString("userType.Items1")});
            resources.ApplyResources(this.userType, "userType");
            this.userType.Name = "userType";
            this.userType.SelectedIndexChanged += new System.EventHandler(this.userType_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // isActive
            // 
            resources.ApplyResources(this.isActive, "isActive");
            this.isActive.Name = "isActive";
            this.isActive.UseVisualStyleBackColor = true;
            // 
            // confirmPassword
            // 
            resources.ApplyResources(this.confirmPassword, "confirmPassword");
            this.confirmPassword.Name = "confirmPassword";
            this.confirmPassword.UseSystemPasswordChar = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // password
            // 
            resources.ApplyResources(this.password, "password");
            this.password.Name = "password";
            this.password.UseSystemPasswordChar = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // userName
            // 
            resources.ApplyResources(this.userName, "userName");
            this.userName.Name = "userName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FrmUsers
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.users);
            this.Controls.Add(this.newEditPanel);
            this.Name = "FrmUsers";
            this.Load += new System.EventHandler(this.FrmUsers_Load);
            ((System.ComponentModel.ISupportInitialize)(this.users)).EndInit();
            this.newEditPanel.ResumeLayout(false);
            this.newEditPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private BRIRARIA.Components.GridLineDataGridView users;
        private System.Windows.Forms.Panel newEditPanel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox userType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox isActive;
        private System.Windows.Forms.TextBox confirmPassword;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox password;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox userName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckedListBox userPerms;
        private System.Windows.Forms.TreeView hardwares;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ComboBox cmbServiceList;
        private System.Windows.Forms.Label label14;
    }
}
