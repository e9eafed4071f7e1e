namespace BRIRARIA.HardwareManager
{
    partial class UserInfoControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.subPic = new System.Windows.Forms.PictureBox();
            this.userPic = new System.Windows.Forms.PictureBox();
            this.lblEndJobDate = new System.Windows.Forms.Label();
            this.caption = new System.Windows.Forms.RichTextBox();
            this.userPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userPic)).BeginInit();
            this.SuspendLayout();
            // 
            // subPic
            // 
            this.subPic.Location = new System.Drawing.Point(4, 4);
            this.subPic.Name = "subPic";
            this.subPic.Size = new System.Drawing.Size(64, 64);
            this.subPic.TabIndex = 0;
            this.subPic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.subPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.subPic.Visible = false;
            // 
            // userPic
            // 
            this.userPic.Controls.Add(this.subPic);
            this.userPic.Name = "userPic";
            this.userPic.TabIndex = 1;
            this.userPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.userPic.BackColor = System.Drawing.Color.White;
            // 
            // lblEndJobDate
            // 
            this.lblEndJobDate.Name = "lblEndJobDate";
            this.lblEndJobDate.Size = new System.Drawing.Size(240, 22);
            this.lblEndJobDate.TabIndex = 2;
            this.lblEndJobDate.Text = "";
            this.lblEndJobDate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblEndJobDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEndJobDate.Visible = false;
            // 
            // caption
            // 
            this.caption.Name = "caption";
            this.caption.Size = new System.Drawing.Size(240, 70);
            this.caption.TabIndex = 3;
            this.caption.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.caption.ReadOnly = true;
            this.caption.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.caption.BackColor = System.Drawing.SystemColors.Info;
            this.caption.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            // 
            // UserInfoControl
            // 
            this.Size = new System.Drawing.Size(240, 260);
            this.Controls.Add(this.userPic);
            this.Controls.Add(this.lblEndJobDate);
            this.Controls.Add(this.caption);
            this.Name = "UserInfoControl";

            this.Padding = new System.Windows.Forms.Padding(3);
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            ((System.ComponentModel.ISupportInitialize)(this.subPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userPic)).EndInit();
            this.userPic.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox subPic;
        private System.Windows.Forms.PictureBox userPic;
        private System.Windows.Forms.Label lblEndJobDate;
        private System.Windows.Forms.RichTextBox caption;
    }
}
