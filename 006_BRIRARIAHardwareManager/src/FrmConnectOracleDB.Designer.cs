using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BRIRARIA.HardwareManager
{
    partial class FrmConnectOracleDB
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConnectOracleDB));
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.password = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.login = new System.Windows.Forms.TextBox();
            this.labelLogin = new System.Windows.Forms.Label();
            this.dataSource = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.AccessibleDescription = null;
            this.btnTestConnection.AccessibleName = null;
            resources.ApplyResources(this.btnTestConnection, "btnTestConnection");
            this.btnTestConnection.BackgroundImage = null;
            this.btnTestConnection.Font = null;
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleDescription = null;
            this.btnOk.AccessibleName = null;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackgroundImage = null;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Font = null;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // password
            // 
            this.password.AccessibleDescription = null;
            this.password.AccessibleName = null;
            resources.ApplyResources(this.password, "password");
            this.password.BackgroundImage = null;
            this.password.Font = null;
            this.password.Name = "password";
            this.password.UseSystemPasswordChar = true;
            // 
            // labelPassword
            // 
            this.labelPassword.AccessibleDescription = null;
            this.labelPassword.AccessibleName = null;
            resources.ApplyResources(this.labelPassword, "labelPassword");
            this.labelPassword.Font = null;
            this.labelPassword.Name = "labelPassword";
            // 
            // login
            // 
            this.login.AccessibleDescription = null;
            this.login.AccessibleName = null;
            resources.ApplyResources(this.login, "login");
            this.login.BackgroundImage = null;
            this.login.Font = null;
            this.login.Name = "login";
            // 
            // labelLogin
            // 
            this.labelLogin.AccessibleDescription = null;
            this.labelLogin.AccessibleName = null;
            resources.ApplyResources(this.labelLogin, "labelLogin");
            this.labelLogin.Font = null;
            this.labelLogin.Name = "labelLogin";
            // 
            // dataSource
            // 
            this.dataSource.AccessibleDescription = null;
            this.dataSource.AccessibleName = null;
            resources.ApplyResources(this.dataSource, "dataSource");
            this.dataSource.BackgroundImage = null;
            this.dataSource.Font = null;
            this.dataSource.Name = "dataSource";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // FrmConnectOracleDB
            // 
            this.AcceptButton = this.btnOk;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.dataSource);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.password);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.login);
            this.Controls.Add(this.labelLogin);
            this.Controls.Add(this.btnTestConnection);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConnectOracleDB";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnTestConnection;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox password;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox login;
        private System.Windows.Forms.Label labelLogin;
        private System.Windows.Forms.TextBox dataSource;
        private System.Windows.Forms.Label label1;
    }
}
