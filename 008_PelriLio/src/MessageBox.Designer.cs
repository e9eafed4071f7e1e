namespace PelriLio
{
    partial class MessageBox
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBox));
            this.Button1 = new System.Windows.Forms.Button();
            this.Button3 = new System.Windows.Forms.Button();
            this.Button2 = new System.Windows.Forms.Button();
            this.MessageBoxLabel = new System.Windows.Forms.Label();
            this.MessageBoxPicture = new System.Windows.Forms.PictureBox();
            this.ButtomTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.TopTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.MessageBoxPicture)).BeginInit();
            this.ButtomTableLayoutPanel.SuspendLayout();
            this.TopTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Button1
            // 
            resources.ApplyResources(this.Button1, "Button1");
            this.Button1.Name = "Button1";
            this.Button1.UseVisualStyleBackColor = true;
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // Button3
            // 
            resources.ApplyResources(this.Button3, "Button3");
            this.Button3.Name = "Button3";
            this.Button3.UseVisualStyleBackColor = true;
            // 
            // Button2
            // 
            resources.ApplyResources(this.Button2, "Button2");
            this.Button2.Name = "Button2";
            this.Button2.UseVisualStyleBackColor = true;
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            // 
            // MessageBoxLabel
            // 
            resources.ApplyResources(this.MessageBoxLabel, "MessageBoxLabel");
            this.MessageBoxLabel.Name = "MessageBoxLabel";
            // 
            // MessageBoxPicture
            // 
            resources.ApplyResources(this.MessageBoxPicture, "MessageBoxPicture");
            this.MessageBoxPicture.Name = "MessageBoxPicture";
            this.MessageBoxPicture.TabStop = false;
            // 
            // ButtomTableLayoutPanel
            // 
            resources.ApplyResources(this.ButtomTableLayoutPanel, "ButtomTableLayoutPanel");
            this.ButtomTableLayoutPanel.Controls.Add(this.Button1, 0, 0);
            this.ButtomTableLayoutPanel.Controls.Add(this.Button2, 1, 0);
            this.ButtomTableLayoutPanel.Controls.Add(this.Button3, 2, 0);
            this.ButtomTableLayoutPanel.Name = "ButtomTableLayoutPanel";
            // 
            // TopTableLayoutPanel
            // 
            resources.ApplyResources(this.TopTableLayoutPanel, "TopTableLayoutPanel");
            this.TopTableLayoutPanel.BackColor = System.Drawing.Color.White;
            this.TopTableLayoutPanel.Controls.Add(this.MessageBoxPicture, 0, 0);
            this.TopTableLayoutPanel.Controls.Add(this.MessageBoxLabel, 1, 0);
            this.TopTableLayoutPanel.Name = "TopTableLayoutPanel";
            // 
            // MessageBox
            // 
            this.AcceptButton = this.Button1;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TopTableLayoutPanel);
            this.Controls.Add(this.ButtomTableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.MessageBoxPicture)).EndInit();
            this.ButtomTableLayoutPanel.ResumeLayout(false);
            this.TopTableLayoutPanel.ResumeLayout(false);
            this.TopTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button Button1;
        private System.Windows.Forms.Button Button3;
        private System.Windows.Forms.Button Button2;
        private System.Windows.Forms.PictureBox MessageBoxPicture;
        private System.Windows.Forms.Label MessageBoxLabel;
        private System.Windows.Forms.TableLayoutPanel ButtomTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel TopTableLayoutPanel;
    }
}
