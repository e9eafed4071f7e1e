using System;
using System.ComponentModel;
using System.Windows.Forms;
using BRIRARIA.Components;

namespace BRIRARIA.HardwareManager
{
    partial class frmClienteleSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClienteleSettings));
            this.grpClientele = new System.Windows.Forms.GroupBox();
            this.mskSendStartTime = new System.Windows.Forms.MaskedTextBox();
            this.btnTestConnection = new BRIRARIA.Components.GlassButton();
            this.numMaxCreateCardNum = new System.Windows.Forms.NumericUpDown();
            this.numBaseNumber = new System.Windows.Forms.NumericUpDown();
            this.numSentToDeviceDuration = new System.Windows.Forms.NumericUpDown();
            this.numMaxNumber = new System.Windows.Forms.NumericUpDown();
            this.txtProviderAddress = new System.Windows.Forms.TextBox();
            this.lblTestConnection = new System.Windows.Forms.Label();
            this.lblValidRange = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblBaseNumberSample = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.hardwareGroups = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chkIsactive = new System.Windows.Forms.CheckBox();
            this.btnCancel = new BRIRARIA.Components.GlassButton();
            this.btnOk = new BRIRARIA.Components.GlassButton();
            this.grpClientele.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxCreateCardNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBaseNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSentToDeviceDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // grpClientele
            // 
            resources.ApplyResources(this.grpClientele, "grpClientele");
            this.grpClientele.Controls.Add(this.mskSendStartTime);
            this.grpClientele.Controls.Add(this.btnTestConnection);
            this.grpClientele.Controls.Add(this.numMaxCreateCardNum);
            this.grpClientele.Controls.Add(this.numBaseNumber);
            this.grpClientele.Controls.Add(this.numSentToDeviceDuration);
            this.grpClientele.Controls.Add(this.numMaxNumber);
            this.grpClientele.Controls.Add(this.txtProviderAddress);
            this.grpClientele.Controls.Add(this.lblTestConnection);
            this.grpClientele.Controls.Add(this.lblValidRange);
            this.grpClientele.Controls.Add(this.label4);
            this.grpClientele.Controls.Add(this.label3);
            this.grpClientele.Controls.Add(this.label2);
            this.grpClientele.Controls.Add(this.label16);
            this.grpClientele.Controls.Add(this.label1);
            this.grpClientele.Controls.Add(this.label15);
            this.grpClientele.Controls.Add(this.lblBaseNumberSample);
            this.grpClientele.Controls.Add(this.label14);
            this.grpClientele.Name = "grpClientele";
            this.grpClientele.TabStop = false;
            // 
            // mskSendStartTime
            // 
            resources.ApplyResources(this.mskSendStartTime, "mskSendStartTime");
            this.mskSendStartTime.ForeColor = System.Drawing.Color.Navy;
            this.mskSendStartTime.Name = "mskSendStartTime";
            this.mskSendStartTime.ValidatingType = typeof(System.DateTime);
            this.mskSendStartTime.Validated += new System.EventHandler(this.mskSendStartTime_Validated);
            // 
            // btnTestConnection
            // 
            resources.ApplyResources(this.btnTestConnection, "btnTestConnection");
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // numMaxCreateCardNum
            // 
            resources.ApplyResources(this.numMaxCreateCardNum, "numMaxCreateCardNum");
            this.numMaxCreateCardNum.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numMaxCreateCardNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMaxCreateCardNum.Name = "numMaxCreateCardNum";
            this.numMaxCreateCardNum.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            // 
            // numBaseNumber
            // 
            resources.ApplyResources(this.numBaseNumber, "numBaseNumber");
            this.numBaseNumber.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numBaseNumber.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numBaseNumber.Name = "numBaseNumber";
            this.numBaseNumber.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numBaseNumber.ValueChanged += new System.EventHandler(this.numBaseNumber_ValueChanged);
            // 
            // numSentToDeviceDuration
            // 
            resources.ApplyResources(this.numSentToDeviceDuration, "numSentToDeviceDuration");
            this.numSentToDeviceDuration.ForeColor = System.Drawing.Color.Maroon;
            this.numSentToDeviceDuration.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.numSentToDeviceDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSentToDeviceDuration.Name = "numSentToDeviceDuration";
            this.numSentToDeviceDuration.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSentToDeviceDuration.ValueChanged += new System.EventHandler(this.numMaxNumber_ValueChanged);
            // 
            // numMaxNumber
            // 
            resources.ApplyResources(this.numMaxNumber, "numMaxNumber");
            this.numMaxNumber.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numMaxNumber.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numMaxNumber.Name = "numMaxNumber";
            this.numMaxNumber.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numMaxNumber.ValueChanged += new System.EventHandler(this.numMaxNumber_ValueChanged);
            // 
            // txtProviderAddress
            // 
            resources.ApplyResources(this.txtProviderAddress, "txtProviderAddress");
            this.txtProviderAddress.Name = "txtProviderAddress";
            this.txtProviderAddress.TextChanged += new System.EventHandler(this.txtProviderAddress_TextChanged);
            // 
            // lblTestConnection
            // 
            resources.ApplyResources(this.lblTestConnection, "lblTestConnection");
            this.lblTestConnection.Name = "lblTestConnection";
            // 
            // lblValidRange
            // 
            resources.ApplyResources(this.lblValidRange, "lblValidRange");
            this.lblValidRange.ForeColor = System.Drawing.Color.Navy;
            this.lblValidRange.Name = "lblValidRange";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.Navy;
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Maroon;
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Maroon;
            this.label2.Name = "label2";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // lblBaseNumberSample
            // 
            resources.ApplyResources(this.lblBaseNumberSample, "lblBaseNumberSample");
            this.lblBaseNumberSample.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblBaseNumberSample.Name = "lblBaseNumberSample";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // hardwareGroups
            // 
            resources.ApplyResources(this.hardwareGroups, "hardwareGroups");
            this.hardwareGroups.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.hardwareGroups.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.hardwareGroups.FormattingEnabled = true;
            this.hardwareGroups.Name = "hardwareGroups";
            this.hardwareGroups.SelectedIndexChanged += new System.EventHandler(this.hardwareGroups_SelectedIndexChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // chkIsactive
            // 
            resources.ApplyResources(this.chkIsactive, "chkIsactive");
            this.chkIsactive.Name = "chkIsactive";
            this.chkIsactive.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // frmClienteleSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkIsactive);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpClientele);
            this.Controls.Add(this.hardwareGroups);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmClienteleSettings";
            this.Load += new System.EventHandler(this.frmClienteleSettings_Load);
            this.grpClientele.ResumeLayout(false);
            this.grpClientele.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxCreateCardNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBaseNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSentToDeviceDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpClientele;
        private System.Windows.Forms.NumericUpDown numBaseNumber;
        private System.Windows.Forms.NumericUpDown numMaxNumber;
        private System.Windows.Forms.ComboBox hardwareGroups;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtProviderAddress;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblBaseNumberSample;
        private System.Windows.Forms.Label label14;
        private NumericUpDown numMaxCreateCardNum;
        private Label label1;
        private GlassButton btnTestConnection;
        private Label lblTestConnection;
        private GlassButton btnOk;
        private GlassButton btnCancel;
        private Label lblValidRange;
        private NumericUpDown numSentToDeviceDuration;
        private Label label3;
        private Label label2;
        private Label label4;
        private MaskedTextBox mskSendStartTime;
        private Label label5;
        private CheckBox chkIsactive;
    }
}
