namespace BRIRARIA.HardwareManager
{
    partial class FrmWinKart
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWinKart));
            this.active = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnTestConnection = new BRIRARIA.Components.GlassButton();
            this.btnRefresh = new BRIRARIA.Components.GlassButton();
            this.server = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.databases = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.password = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.login = new System.Windows.Forms.TextBox();
            this.labelLogin = new System.Windows.Forms.Label();
            this.useSQLServerAuthentication = new System.Windows.Forms.RadioButton();
            this.useWindowsAuthentication = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.intelligentIOStateProcessing = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.hardwareGroups = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnFilterSetting = new BRIRARIA.Components.GlassButton();
            this.chkActiveFilter = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnIoApproveSetting = new BRIRARIA.Components.GlassButton();
            this.chkActiveIOApprove = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // active
            // 
            resources.ApplyResources(this.active, "active");
            this.active.Name = "active";
            this.active.UseVisualStyleBackColor = true;
            this.active.CheckedChanged += new System.EventHandler(this.active_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnTestConnection);
            this.groupBox1.Controls.Add(this.btnRefresh);
            this.groupBox1.Controls.Add(this.server);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.databases);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.password);
            this.groupBox1.Controls.Add(this.labelPassword);
            this.groupBox1.Controls.Add(this.login);
            this.groupBox1.Controls.Add(this.labelLogin);
            this.groupBox1.Controls.Add(this.useSQLServerAuthentication);
            this.groupBox1.Controls.Add(this.useWindowsAuthentication);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnTestConnection
            // 
            resources.ApplyResources(this.btnTestConnection, "btnTestConnection");
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // server
            // 
            this.server.FormattingEnabled = true;
            resources.ApplyResources(this.server, "server");
            this.server.Name = "server";
            this.server.DropDown += new System.EventHandler(this.server_DropDown);
            this.server.TextChanged += new System.EventHandler(this.server_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // databases
            // 
            this.databases.FormattingEnabled = true;
            resources.ApplyResources(this.databases, "databases");
            this.databases.Name = "databases";
            this.databases.DropDown += new System.EventHandler(this.databases_DropDown);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // password
            // 
            resources.ApplyResources(this.password, "password");
            this.password.Name = "password";
            this.password.UseSystemPasswordChar = true;
            // 
            // labelPassword
            // 
            resources.ApplyResources(this.labelPassword, "labelPassword");
            this.labelPassword.Name = "labelPassword";
            // 
            // login
            // 
            resources.ApplyResources(this.login, "login");
            this.login.Name = "login";
            // 
            // labelLogin
            // 
            resources.ApplyResources(this.labelLogin, "labelLogin");
            this.labelLogin.Name = "labelLogin";
            // 
            // useSQLServerAuthentication
            // 
            resources.ApplyResources(this.useSQLServerAuthentication, "useSQLServerAuthentication");
            this.useSQLServerAuthentication.Name = "useSQLServerAuthentication";
            this.useSQLServerAuthentication.UseVisualStyleBackColor = true;
            this.useSQLServerAuthentication.CheckedChanged += new System.EventHandler(this.useSQLServerAuthentication_CheckedChanged);
            // 
            // useWindowsAuthentication
            // 
            resources.ApplyResources(this.useWindowsAuthentication, "useWindowsAuthentication");
            this.useWindowsAuthentication.Checked = true;
            this.useWindowsAuthentication.Name = "useWindowsAuthentication";
            this.useWindowsAuthentication.TabStop = true;
            this.useWindowsAuthentication.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.intelligentIOStateProcessing);
            this.groupBox2.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // intelligentIOStateProcessing
            // 
            this.intelligentIOStateProcessing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.intelligentIOStateProcessing.FormattingEnabled = true;
            resources.ApplyResources(this.intelligentIOStateProcessing, "intelligentIOStateProcessing");
            this.intelligentIOStateProcessing.Name = "intelligentIOStateProcessing";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // hardwareGroups
            // 
            this.hardwareGroups.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.hardwareGroups.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.hardwareGroups.FormattingEnabled = true;
            resources.ApplyResources(this.hardwareGroups, "hardwareGroups");
            this.hardwareGroups.Name = "hardwareGroups";
            this.hardwareGroups.SelectedIndexChanged += new System.EventHandler(this.hardwareGroups_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnFilterSetting);
            this.groupBox3.Controls.Add(this.chkActiveFilter);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // btnFilterSetting
            // 
            resources.ApplyResources(this.btnFilterSetting, "btnFilterSetting");
            this.btnFilterSetting.Name = "btnFilterSetting";
            this.btnFilterSetting.Click += new System.EventHandler(this.btnFilterSetting_Click);
            // 
            // chkActiveFilter
            // 
            resources.ApplyResources(this.chkActiveFilter, "chkActiveFilter");
            this.chkActiveFilter.Name = "chkActiveFilter";
            this.chkActiveFilter.UseVisualStyleBackColor = true;
            this.chkActiveFilter.CheckedChanged += new System.EventHandler(this.chkActiveFilter_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnIoApproveSetting);
            this.groupBox4.Controls.Add(this.chkActiveIOApprove);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // btnIoApproveSetting
            // 
            resources.ApplyResources(this.btnIoApproveSetting, "btnIoApproveSetting");
            this.btnIoApproveSetting.Name = "btnIoApproveSetting";
            this.btnIoApproveSetting.Click += new System.EventHandler(this.btnIoApproveSetting_Click);
            // 
            // chkActiveIOApprove
            // 
            resources.ApplyResources(this.chkActiveIOApprove, "chkActiveIOApprove");
            this.chkActiveIOApprove.Name = "chkActiveIOApprove";
            this.chkActiveIOApprove.UseVisualStyleBackColor = true;
            this.chkActiveIOApprove.CheckedChanged += new System.EventHandler(this.chkActiveIOApprove_CheckedChanged);
            // 
            // FrmWinKart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.hardwareGroups);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.active);
            this.Name = "FrmWinKart";
            this.Load += new System.EventHandler(this.FrmWinKart_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox active;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox password;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox login;
        private System.Windows.Forms.Label labelLogin;
        private System.Windows.Forms.RadioButton useSQLServerAuthentication;
        private System.Windows.Forms.RadioButton useWindowsAuthentication;
        private System.Windows.Forms.ComboBox databases;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox server;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private BRIRARIA.Components.GlassButton btnRefresh;
        private BRIRARIA.Components.GlassButton btnTestConnection;
        private System.Windows.Forms.ComboBox intelligentIOStateProcessing;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox hardwareGroups;
        private System.Windows.Forms.GroupBox groupBox3;
        private BRIRARIA.Components.GlassButton btnFilterSetting;
        private System.Windows.Forms.CheckBox chkActiveFilter;
        private System.Windows.Forms.GroupBox groupBox4;
        private BRIRARIA.Components.GlassButton btnIoApproveSetting;
        private System.Windows.Forms.CheckBox chkActiveIOApprove;

    }
}
