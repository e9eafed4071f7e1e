using System.Windows.Forms;
using BRIRARIA.Components;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmEtsTimeAttendance
    {
        private System.ComponentModel.IContainer components;
        private ComboBox hardwareGroups;
        private Label label3;
        private CheckBox active;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private Label label2;
        private IPTextBox ipTextBox;
        private NumericTextBox numericTextBox;
        private GlassButton btnTestConnection;
        private NumericTextBox txtPortNumber;
        private Label label4;
        private Label label5;
        private TextBox txtPassword;
        private TextBox txtUserName;
        private CheckBox chkSaveInDatabase;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEtsTimeAttendance));
            this.hardwareGroups = new ComboBox();
            this.label3 = new Label();
            this.active = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.txtPortNumber = new NumericTextBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.ipTextBox = new IPTextBox();
            this.numericTextBox = new NumericTextBox();
            this.label4 = new Label();
            this.label5 = new Label();
            this.txtPassword = new TextBox();
            this.txtUserName = new TextBox();
            this.btnTestConnection = new GlassButton();
            this.chkSaveInDatabase = new CheckBox();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // hardwareGroups
            // 
            resources.ApplyResources(this.hardwareGroups, "hardwareGroups");
            this.hardwareGroups.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.hardwareGroups.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.hardwareGroups.FormattingEnabled = true;
            this.hardwareGroups.Name = "hardwareGroups";
            this.hardwareGroups.SelectedIndexChanged += new System.EventHandler(this.hardwareGroups_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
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
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.txtPortNumber);
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtPortNumber
            // 
            resources.ApplyResources(this.txtPortNumber, "txtPortNumber");
            this.txtPortNumber.Name = "txtPortNumber";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ipTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.numericTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtPassword, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtUserName, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ipTextBox
            // 
            resources.ApplyResources(this.ipTextBox, "ipTextBox");
            this.ipTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.ipTextBox.IP = "127.0.0.1";
            this.ipTextBox.IsSubnetMask = false;
            this.ipTextBox.Name = "ipTextBox";
            // 
            // numericTextBox
            // 
            resources.ApplyResources(this.numericTextBox, "numericTextBox");
            this.numericTextBox.Name = "numericTextBox";
            this.numericTextBox.TextChanged += new System.EventHandler(this.numericTextBox_TextChanged);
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
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            // 
            // btnTestConnection
            // 
            resources.ApplyResources(this.btnTestConnection, "btnTestConnection");
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // chkSaveInDatabase
            // 
            resources.ApplyResources(this.chkSaveInDatabase, "chkSaveInDatabase");
            this.chkSaveInDatabase.Name = "chkSaveInDatabase";
            this.chkSaveInDatabase.UseVisualStyleBackColor = true;
            this.chkSaveInDatabase.CheckedChanged += new System.EventHandler(this.active_CheckedChanged);
            // 
            // FrmEtsTimeAttendance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnTestConnection);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.hardwareGroups);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkSaveInDatabase);
            this.Controls.Add(this.active);
            this.Name = "FrmEtsTimeAttendance";
            this.Load += new System.EventHandler(this.FrmEtsTimeAttendance_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
