namespace BRIRARIA.HardwareManager
{
    partial class FrmSqlScriptCreator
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
            this.lblFields = new System.Windows.Forms.Label();
            this.lstFields = new System.Windows.Forms.ListBox();
            this.btnInsertField = new System.Windows.Forms.Button();
            this.lblSqlScript = new System.Windows.Forms.Label();
            this.txtSqlScript = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();

            this.SuspendLayout();
            // 
            // lblFields
            // 
            this.lblFields.Location = new System.Drawing.Point(20, 10);
            this.lblFields.Name = "lblFields";
            this.lblFields.Size = new System.Drawing.Size(210, 20);
            this.lblFields.TabIndex = 0;
            this.lblFields.Text = "Record fields:";
            // 
            // lstFields
            // 
            this.lstFields.Location = new System.Drawing.Point(20, 32);
            this.lstFields.Name = "lstFields";
            this.lstFields.Size = new System.Drawing.Size(210, 300);
            this.lstFields.TabIndex = 1;
            this.lstFields.DoubleClick += new System.EventHandler(this.BtnInsertFieldClick);
            this.lstFields.IntegralHeight = false;
            // 
            // btnInsertField
            // 
            this.btnInsertField.Location = new System.Drawing.Point(20, 338);
            this.btnInsertField.Name = "btnInsertField";
            this.btnInsertField.Size = new System.Drawing.Size(210, 28);
            this.btnInsertField.TabIndex = 2;
            this.btnInsertField.Text = "Insert field into script";
            this.btnInsertField.Click += new System.EventHandler(this.BtnInsertFieldClick);
            this.btnInsertField.UseVisualStyleBackColor = true;
            // 
            // lblSqlScript
            // 
            this.lblSqlScript.Location = new System.Drawing.Point(240, 10);
            this.lblSqlScript.Name = "lblSqlScript";
            this.lblSqlScript.Size = new System.Drawing.Size(380, 20);
            this.lblSqlScript.TabIndex = 3;
            this.lblSqlScript.Text = "Script:";
            // 
            // txtSqlScript
            // 
            this.txtSqlScript.Location = new System.Drawing.Point(240, 32);
            this.txtSqlScript.Name = "txtSqlScript";
            this.txtSqlScript.Size = new System.Drawing.Size(380, 334);
            this.txtSqlScript.TabIndex = 4;
            this.txtSqlScript.Multiline = true;
            this.txtSqlScript.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSqlScript.WordWrap = false;
            this.txtSqlScript.AcceptsReturn = true;
            this.txtSqlScript.AcceptsTab = true;
            this.txtSqlScript.Font = new System.Drawing.Font("Courier New", 9F);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(20, 368);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 28);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(120, 368);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmSqlScriptCreator
            // 
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.lblFields);
            this.Controls.Add(this.lstFields);
            this.Controls.Add(this.btnInsertField);
            this.Controls.Add(this.lblSqlScript);
            this.Controls.Add(this.txtSqlScript);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmSqlScriptCreator";
            this.Text = "SQL script";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.CancelButton = this.btnCancel;
            this.Load += new System.EventHandler(this.FrmSqlScriptCreatorLoad);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblFields;
        private System.Windows.Forms.ListBox lstFields;
        private System.Windows.Forms.Button btnInsertField;
        private System.Windows.Forms.Label lblSqlScript;
        private System.Windows.Forms.TextBox txtSqlScript;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
