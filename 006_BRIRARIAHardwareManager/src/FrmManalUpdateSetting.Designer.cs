namespace BRIRARIA.HardwareManager
{
    partial class FrmManalUpdateSetting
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmManalUpdateSetting));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblManagerUpdateFileTitle = new System.Windows.Forms.Label();
            this.txtManagerUpdateFile = new System.Windows.Forms.TextBox();
            this.btnChooseManagerFile = new System.Windows.Forms.Button();
            this.btnChooseServiceFile = new System.Windows.Forms.Button();
            this.lblServiceVersionTitle = new System.Windows.Forms.Label();
            this.txtServiceUpdateFile = new System.Windows.Forms.TextBox();
            this.lblManagerVersionTitle = new System.Windows.Forms.Label();
            this.lblManagerVersionValue = new System.Windows.Forms.Label();
            this.lblServiceVersionTile = new System.Windows.Forms.Label();
            this.lblServiceVersionValue = new System.Windows.Forms.Label();
            this.chkManagerUpdate = new System.Windows.Forms.CheckBox();
            this.chkServiceUpdate = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblManagerUpdateFileTitle
            // 
            resources.ApplyResources(this.lblManagerUpdateFileTitle, "lblManagerUpdateFileTitle");
            this.lblManagerUpdateFileTitle.Name = "lblManagerUpdateFileTitle";
            // 
            // txtManagerUpdateFile
            // 
            resources.ApplyResources(this.txtManagerUpdateFile, "txtManagerUpdateFile");
            this.txtManagerUpdateFile.Name = "txtManagerUpdateFile";
            this.txtManagerUpdateFile.ReadOnly = true;
            // 
            // btnChooseManagerFile
            // 
            resources.ApplyResources(this.btnChooseManagerFile, "btnChooseManagerFile");
            this.btnChooseManagerFile.Name = "btnChooseManagerFile";
            this.btnChooseManagerFile.UseVisualStyleBackColor = true;
            this.btnChooseManagerFile.Click += new System.EventHandler(this.btnChooseManagerFile_Click);
            // 
            // btnChooseServiceFile
            // 
            resources.ApplyResources(this.btnChooseServiceFile, "btnChooseServiceFile");
            this.btnChooseServiceFile.Name = "btnChooseServiceFile";
            this.btnChooseServiceFile.UseVisualStyleBackColor = true;
            this.btnChooseServiceFile.Click += new System.EventHandler(this.btnChooseServiceFile_Click);
            // 
            // lblServiceVersionTitle
            // 
            resources.ApplyResources(this.lblServiceVersionTitle, "lblServiceVersionTitle");
            this.lblServiceVersionTitle.Name = "lblServiceVersionTitle";
            // 
            // txtServiceUpdateFile
            // 
            resources.ApplyResources(this.txtServiceUpdateFile, "txtServiceUpdateFile");
            this.txtServiceUpdateFile.Name = "txtServiceUpdateFile";
            this.txtServiceUpdateFile.ReadOnly = true;
            // 
            // lblManagerVersionTitle
            // 
            resources.ApplyResources(this.lblManagerVersionTitle, "lblManagerVersionTitle");
            this.lblManagerVersionTitle.Name = "lblManagerVersionTitle";
            // 
            // lblManagerVersionValue
            // 
            resources.ApplyResources(this.lblManagerVersionValue, "lblManagerVersionValue");
            this.lblManagerVersionValue.Name = "lblManagerVersionValue";
            // 
            // lblServiceVersionTile
            // 
            resources.ApplyResources(this.lblServiceVersionTile, "lblServiceVersionTile");
            this.lblServiceVersionTile.Name = "lblServiceVersionTile";
            // 
            // lblServiceVersionValue
            // 
            resources.ApplyResources(this.lblServiceVersionValue, "lblServiceVersionValue");
            this.lblServiceVersionValue.Name = "lblServiceVersionValue";
            // 
            // chkManagerUpdate
            // 
            resources.ApplyResources(this.chkManagerUpdate, "chkManagerUpdate");
            this.chkManagerUpdate.Checked = true;
            this.chkManagerUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkManagerUpdate.Name = "chkManagerUpdate";
            this.chkManagerUpdate.UseVisualStyleBackColor = true;
            this.chkManagerUpdate.CheckedChanged += new System.EventHandler(this.chkManagerUpdate_CheckedChanged);
            // 
            // chkServiceUpdate
            // 
            resources.ApplyResources(this.chkServiceUpdate, "chkServiceUpdate");
            this.chkServiceUpdate.Checked = true;
            this.chkServiceUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkServiceUpdate.Name = "chkServiceUpdate";
            this.chkServiceUpdate.UseVisualStyleBackColor = true;
            this.chkServiceUpdate.CheckedChanged += new System.EventHandler(this.chkManagerUpdate_CheckedChanged);
            // 
            // FrmManalUpdateSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkServiceUpdate);
            this.Controls.Add(this.chkManagerUpdate);
            this.Controls.Add(this.txtServiceUpdateFile);
            this.Controls.Add(this.lblServiceVersionTitle);
            this.Controls.Add(this.txtManagerUpdateFile);
            this.Controls.Add(this.lblServiceVersionValue);
            this.Controls.Add(this.lblManagerVersionValue);
            this.Controls.Add(this.lblServiceVersionTile);
            this.Controls.Add(this.lblManagerVersionTitle);
            this.Controls.Add(this.lblManagerUpdateFileTitle);
            this.Controls.Add(this.btnChooseServiceFile);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnChooseManagerFile);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmManalUpdateSetting";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmManalUpdateSetting_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblManagerUpdateFileTitle;
        private System.Windows.Forms.TextBox txtManagerUpdateFile;
        private System.Windows.Forms.Button btnChooseManagerFile;
        private System.Windows.Forms.Button btnChooseServiceFile;
        private System.Windows.Forms.Label lblServiceVersionTitle;
        private System.Windows.Forms.TextBox txtServiceUpdateFile;
        private System.Windows.Forms.Label lblManagerVersionTitle;
        private System.Windows.Forms.Label lblManagerVersionValue;
        private System.Windows.Forms.Label lblServiceVersionTile;
        private System.Windows.Forms.Label lblServiceVersionValue;
        private System.Windows.Forms.CheckBox chkManagerUpdate;
        private System.Windows.Forms.CheckBox chkServiceUpdate;
        private enum UpdateType { Manager, Service }
    }
}
