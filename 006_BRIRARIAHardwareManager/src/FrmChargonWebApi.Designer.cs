namespace BRIRARIA.HardwareManager
{
    partial class FrmChargonWebApi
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmChargonWebApi));
            this.hardwareGroups = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.IsActive = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtScope = new System.Windows.Forms.TextBox();
            this.txtGrantType = new System.Windows.Forms.TextBox();
            this.txtPostDataApiUrl = new System.Windows.Forms.TextBox();
            this.txtRefreshTokenUrl = new System.Windows.Forms.TextBox();
            this.txtTokenUrl = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnTestConnection = new BRIRARIA.Components.GlassButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // hardwareGroups
            // 
            this.hardwareGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hardwareGroups.FormattingEnabled = true;
            resources.ApplyResources(this.hardwareGroups, "hardwareGroups");
            this.hardwareGroups.Name = "hardwareGroups";
            this.hardwareGroups.SelectedIndexChanged += new System.EventHandler(this.hardwareGroups_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // IsActive
            // 
            resources.ApplyResources(this.IsActive, "IsActive");
            this.IsActive.Name = "IsActive";
            this.IsActive.UseVisualStyleBackColor = true;
            this.IsActive.CheckedChanged += new System.EventHandler(this.active_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtUserName, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtPassword, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtScope, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtGrantType, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtPostDataApiUrl, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtRefreshTokenUrl, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtTokenUrl, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txtScope
            // 
            resources.ApplyResources(this.txtScope, "txtScope");
            this.txtScope.Name = "txtScope";
            // 
            // txtGrantType
            // 
            resources.ApplyResources(this.txtGrantType, "txtGrantType");
            this.txtGrantType.Name = "txtGrantType";
            // 
            // txtPostDataApiUrl
            // 
            resources.ApplyResources(this.txtPostDataApiUrl, "txtPostDataApiUrl");
            this.txtPostDataApiUrl.Name = "txtPostDataApiUrl";
            // 
            // txtRefreshTokenUrl
            // 
            resources.ApplyResources(this.txtRefreshTokenUrl, "txtRefreshTokenUrl");
            this.txtRefreshTokenUrl.Name = "txtRefreshTokenUrl";
            // 
            // txtTokenUrl
            // 
            resources.ApplyResources(this.txtTokenUrl, "txtTokenUrl");
            this.txtTokenUrl.Name = "txtTokenUrl";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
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
            // FrmChargonWebApi
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnTestConnection);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.hardwareGroups);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.IsActive);
            this.Name = "FrmChargonWebApi";
            this.Load += new System.EventHandler(this.FrmChargonWebApi_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox hardwareGroups;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox IsActive;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private BRIRARIA.Components.GlassButton btnTestConnection;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtScope;
        private System.Windows.Forms.TextBox txtGrantType;
        private System.Windows.Forms.TextBox txtPostDataApiUrl;
        private System.Windows.Forms.TextBox txtRefreshTokenUrl;
        private System.Windows.Forms.TextBox txtTokenUrl;
    }
}
