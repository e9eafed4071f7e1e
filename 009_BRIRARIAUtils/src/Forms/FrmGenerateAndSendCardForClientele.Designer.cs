using System.ComponentModel;
using System.Windows.Forms;

namespace BRIRARIA.Utils.Forms
{
    partial class FrmGenerateAndSendCardForClientele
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGenerateAndSendCardForClientele));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblLastBatchNumberTitle = new System.Windows.Forms.Label();
            this.rbGenerateNewCard = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.lblLastBatchNumberValue = new System.Windows.Forms.Label();
            this.lblLastSentDateTimeTitle = new System.Windows.Forms.Label();
            this.lblLastSentDateTimeValue = new System.Windows.Forms.Label();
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
            // lblLastBatchNumberTitle
            // 
            resources.ApplyResources(this.lblLastBatchNumberTitle, "lblLastBatchNumberTitle");
            this.lblLastBatchNumberTitle.ForeColor = System.Drawing.Color.Navy;
            this.lblLastBatchNumberTitle.Name = "lblLastBatchNumberTitle";
            // 
            // rbGenerateNewCard
            // 
            resources.ApplyResources(this.rbGenerateNewCard, "rbGenerateNewCard");
            this.rbGenerateNewCard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.rbGenerateNewCard.Name = "rbGenerateNewCard";
            this.rbGenerateNewCard.TabStop = true;
            this.rbGenerateNewCard.UseVisualStyleBackColor = true;
            this.rbGenerateNewCard.CheckedChanged += new System.EventHandler(this.rbGenerateNewCard_CheckedChanged);
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.ForeColor = System.Drawing.Color.Navy;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.rbGenerateNewCard_CheckedChanged);
            // 
            // lblLastBatchNumberValue
            // 
            resources.ApplyResources(this.lblLastBatchNumberValue, "lblLastBatchNumberValue");
            this.lblLastBatchNumberValue.ForeColor = System.Drawing.Color.Maroon;
            this.lblLastBatchNumberValue.Name = "lblLastBatchNumberValue";
            // 
            // lblLastSentDateTimeTitle
            // 
            resources.ApplyResources(this.lblLastSentDateTimeTitle, "lblLastSentDateTimeTitle");
            this.lblLastSentDateTimeTitle.ForeColor = System.Drawing.Color.Navy;
            this.lblLastSentDateTimeTitle.Name = "lblLastSentDateTimeTitle";
            // 
            // lblLastSentDateTimeValue
            // 
            resources.ApplyResources(this.lblLastSentDateTimeValue, "lblLastSentDateTimeValue");
            this.lblLastSentDateTimeValue.ForeColor = System.Drawing.Color.Maroon;
            this.lblLastSentDateTimeValue.Name = "lblLastSentDateTimeValue";
            // 
            // FrmGenerateAndSendCardForClientele
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.rbGenerateNewCard);
            this.Controls.Add(this.lblLastSentDateTimeValue);
            this.Controls.Add(this.lblLastBatchNumberValue);
            this.Controls.Add(this.lblLastSentDateTimeTitle);
            this.Controls.Add(this.lblLastBatchNumberTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGenerateAndSendCardForClientele";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion

        private Button btnOk;
        private Button btnCancel;
        private Label lblLastBatchNumberTitle;
        private RadioButton rbGenerateNewCard;
        private RadioButton radioButton1;
        private Label lblLastBatchNumberValue;
        private Label lblLastSentDateTimeTitle;
        private Label lblLastSentDateTimeValue;
    }
}
