namespace BRIRARIA.HardwareManager
{
	using System;
	
	
	public partial class FrmConnectDB : System.Windows.Forms.Form
	{
		
		private System.ComponentModel.IContainer components = null;
		
		private System.Windows.Forms.Button btnOk;
		
		private System.Windows.Forms.Button btnCancel;
		
		private System.Windows.Forms.Label lblServerName;
		
		private System.Windows.Forms.ComboBox server;
		
		private System.Windows.Forms.GroupBox groupBox1;
		
		private System.Windows.Forms.RadioButton useWindowsAuthentication;
		
		private System.Windows.Forms.RadioButton useSQLServerAuthentication;
		
		private System.Windows.Forms.TextBox password;
		
		private System.Windows.Forms.Label labelPassword;
		
		private System.Windows.Forms.TextBox login;
		
		private System.Windows.Forms.Label labelLogin;
		
		private System.Windows.Forms.Button btnRefresh;
		
		private System.Windows.Forms.GroupBox connectToDatabase;
		
		private System.Windows.Forms.ComboBox databases;
		
		private System.Windows.Forms.Label label2;
		
		private System.Windows.Forms.Button btnSelectDbAccess;
		private System.Windows.Forms.Button btnTestConnection;
		private System.Windows.Forms.Button btnImportSetting;
		private System.Windows.Forms.Panel pnlDbItems;
		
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConnectDB));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblServerName = new System.Windows.Forms.Label();
            this.server = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.password = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.login = new System.Windows.Forms.TextBox();
            this.labelLogin = new System.Windows.Forms.Label();
            this.useSQLServerAuthentication = new System.Windows.Forms.RadioButton();
            this.useWindowsAuthentication = new System.Windows.Forms.RadioButton();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.connectToDatabase = new System.Windows.Forms.GroupBox();
            this.databases = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSelectDbAccess = new System.Windows.Forms.Button();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.btnImportSetting = new System.Windows.Forms.Button();
            this.pnlDbItems = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.connectToDatabase.SuspendLayout();
            this.pnlDbItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblServerName
            // 
            resources.ApplyResources(this.lblServerName, "lblServerName");
            this.lblServerName.Name = "lblServerName";
            // 
            // server
            // 
            this.server.FormattingEnabled = true;
            resources.ApplyResources(this.server, "server");
            this.server.Name = "server";
            this.server.DropDown += new System.EventHandler(this.server_DropDown);
            this.server.TextChanged += new System.EventHandler(this.server_TextChanged);
            // 
            // groupBox1
            // 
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
            // password
            // 
            resources.ApplyResources(this.password, "password");
            this.password.Name = "password";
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
            this.login.Tag = "";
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
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // connectToDatabase
            // 
            this.connectToDatabase.Controls.Add(this.databases);
            this.connectToDatabase.Controls.Add(this.label2);
            this.connectToDatabase.Controls.Add(this.btnSelectDbAccess);
            resources.ApplyResources(this.connectToDatabase, "connectToDatabase");
            this.connectToDatabase.Name = "connectToDatabase";
            this.connectToDatabase.TabStop = false;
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
            // btnSelectDbAccess
            // 
            resources.ApplyResources(this.btnSelectDbAccess, "btnSelectDbAccess");
            this.btnSelectDbAccess.Name = "btnSelectDbAccess";
            this.btnSelectDbAccess.UseVisualStyleBackColor = true;
            this.btnSelectDbAccess.Click += new System.EventHandler(this.btnSelectDbAccess_Click);
            // 
            // btnTestConnection
            // 
            resources.ApplyResources(this.btnTestConnection, "btnTestConnection");
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // btnImportSetting
            // 
            resources.ApplyResources(this.btnImportSetting, "btnImportSetting");
            this.btnImportSetting.Name = "btnImportSetting";
            this.btnImportSetting.UseVisualStyleBackColor = true;
            this.btnImportSetting.Click += new System.EventHandler(this.btnImportSetting_Click);
            // 
            // pnlDbItems
            // 
            this.pnlDbItems.Controls.Add(this.server);
            this.pnlDbItems.Controls.Add(this.lblServerName);
            this.pnlDbItems.Controls.Add(this.btnRefresh);
            this.pnlDbItems.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.pnlDbItems, "pnlDbItems");
            this.pnlDbItems.Name = "pnlDbItems";
            // 
            // FrmConnectDB
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlDbItems);
            this.Controls.Add(this.btnImportSetting);
            this.Controls.Add(this.btnTestConnection);
            this.Controls.Add(this.connectToDatabase);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConnectDB";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FrmConnectDB_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmConnectDB_KeyUp);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.connectToDatabase.ResumeLayout(false);
            this.connectToDatabase.PerformLayout();
            this.pnlDbItems.ResumeLayout(false);
            this.pnlDbItems.PerformLayout();
            this.ResumeLayout(false);

		}
	}
}
