using System.ComponentModel;
using System.Windows.Forms;

namespace BRIRARIA.Utils.Forms
{
    partial class FrmDayLightSavingStatus
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDayLightSavingStatus));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.rbActivate = new System.Windows.Forms.RadioButton();
            this.rbInactivate = new System.Windows.Forms.RadioButton();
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
            // rbActivate
            // 
            resources.ApplyResources(this.rbActivate, "rbActivate");
            this.rbActivate.ForeColor = System.Drawing.Color.DarkGreen;
            this.rbActivate.Name = "rbActivate";
            this.rbActivate.TabStop = true;
            this.rbActivate.UseVisualStyleBackColor = true;
            this.rbActivate.CheckedChanged += new System.EventHandler(this.rbActivate_CheckedChanged);
            // 
            // rbInactivate
            // 
            resources.ApplyResources(this.rbInactivate, "rbInactivate");
            this.rbInactivate.ForeColor = System.Drawing.Color.Maroon;
            this.rbInactivate.Name = "rbInactivate";
            this.rbInactivate.TabStop = true;
            this.rbInactivate.UseVisualStyleBackColor = true;
            this.rbInactivate.CheckedChanged += new System.EventHandler(this.rbActivate_CheckedChanged);
            // 
            // FrmDayLightSavingStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.rbInactivate);
            this.Controls.Add(this.rbActivate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDayLightSavingStatus";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Button btnOk;
        private Button btnCancel;
        private RadioButton rbActivate;
        private RadioButton rbInactivate;
    }
}
