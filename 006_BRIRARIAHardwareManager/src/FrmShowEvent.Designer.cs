namespace BRIRARIA.HardwareManager
{
    partial class FrmShowEvent
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView dgShowEventList;
        private System.Windows.Forms.Button SearchButton;
        private System.Windows.Forms.Label LblToDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label LblFromDate;
        private System.Windows.Forms.ComboBox users;
        private System.Windows.Forms.Button btnFromDateTime;
        private System.Windows.Forms.Button btnEndDateTime;
        private System.Windows.Forms.TextBox txtLogDescription;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblRecordCount;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmShowEvent));
            System.Windows.Forms.DataGridViewCellStyle alternatingRowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsDefaultStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtLogDescription = new System.Windows.Forms.TextBox();
            this.btnEndDateTime = new System.Windows.Forms.Button();
            this.btnFromDateTime = new System.Windows.Forms.Button();
            this.users = new System.Windows.Forms.ComboBox();
            this.LblToDate = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.LblFromDate = new System.Windows.Forms.Label();
            this.SearchButton = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.dgShowEventList = new System.Windows.Forms.DataGridView();
            this.label3 = new System.Windows.Forms.Label();
            this.lblRecordCount = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgShowEventList)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtLogDescription);
            this.panel1.Controls.Add(this.btnEndDateTime);
            this.panel1.Controls.Add(this.btnFromDateTime);
            this.panel1.Controls.Add(this.users);
            this.panel1.Controls.Add(this.LblToDate);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblRecordCount);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.LblFromDate);
            this.panel1.Controls.Add(this.SearchButton);
            this.panel1.Controls.Add(this.btnClose);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // txtLogDescription
            // 
            resources.ApplyResources(this.txtLogDescription, "txtLogDescription");
            this.txtLogDescription.Name = "txtLogDescription";
            // 
            // btnEndDateTime
            // 
            resources.ApplyResources(this.btnEndDateTime, "btnEndDateTime");
            this.btnEndDateTime.Name = "btnEndDateTime";
            this.btnEndDateTime.Tag = "2";
            this.btnEndDateTime.UseVisualStyleBackColor = true;
            this.btnEndDateTime.Click += new System.EventHandler(this.btnFromDateTime_Click);
            // 
            // btnFromDateTime
            // 
            resources.ApplyResources(this.btnFromDateTime, "btnFromDateTime");
            this.btnFromDateTime.Name = "btnFromDateTime";
            this.btnFromDateTime.Tag = "1";
            this.btnFromDateTime.UseVisualStyleBackColor = true;
            this.btnFromDateTime.Click += new System.EventHandler(this.btnFromDateTime_Click);
            // 
            // users
            // 
            resources.ApplyResources(this.users, "users");
            this.users.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.users.FormattingEnabled = true;
            this.users.Name = "users";
            // 
            // LblToDate
            // 
            resources.ApplyResources(this.LblToDate, "LblToDate");
            this.LblToDate.Name = "LblToDate";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // LblFromDate
            // 
            resources.ApplyResources(this.LblFromDate, "LblFromDate");
            this.LblFromDate.Name = "LblFromDate";
            // 
            // SearchButton
            // 
            resources.ApplyResources(this.SearchButton, "SearchButton");
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
            // 
            // dgShowEventList
            // 
            this.dgShowEventList.AllowUserToAddRows = false;
            this.dgShowEventList.AllowUserToDeleteRows = false;
            this.dgShowEventList.AllowUserToResizeRows = false;
            alternatingRowsStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            alternatingRowsStyle.BackColor = System.Drawing.Color.LightGray;
            alternatingRowsStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            alternatingRowsStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.dgShowEventList.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            columnHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersStyle.Font = new System.Drawing.Font("Tahoma", 8.25F);
            columnHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgShowEventList.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dgShowEventList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F);
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgShowEventList.DefaultCellStyle = defaultCellStyle;
            resources.ApplyResources(this.dgShowEventList, "dgShowEventList");
            this.dgShowEventList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgShowEventList.Name = "dgShowEventList";
            rowsDefaultStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dgShowEventList.RowsDefaultCellStyle = rowsDefaultStyle;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblRecordCount
            // 
            resources.ApplyResources(this.lblRecordCount, "lblRecordCount");
            this.lblRecordCount.Name = "lblRecordCount";
            // 
            // FrmShowEvent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgShowEventList);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.Name = "FrmShowEvent";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmShowEventFormClosing);
            this.Load += new System.EventHandler(this.FrmShowEventsLoad);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgShowEventList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
