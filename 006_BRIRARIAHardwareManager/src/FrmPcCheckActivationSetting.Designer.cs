namespace BRIRARIA.HardwareManager
{
    partial class FrmPcCheckActivationSetting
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPcCheckActivationSetting));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgSpcialCardLidt = new System.Windows.Forms.DataGridView();
            this.CardNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DateShamsi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CardType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.groupBoxItems = new System.Windows.Forms.GroupBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.mskDate = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlPcCheckSetting = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkofficialholidays = new System.Windows.Forms.CheckBox();
            this.chkThursday = new System.Windows.Forms.CheckBox();
            this.chkFriday = new System.Windows.Forms.CheckBox();
            this.chkWednesday = new System.Windows.Forms.CheckBox();
            this.chkTuesday = new System.Windows.Forms.CheckBox();
            this.chkMonday = new System.Windows.Forms.CheckBox();
            this.chkSunday = new System.Windows.Forms.CheckBox();
            this.chkSaturday = new System.Windows.Forms.CheckBox();
            this.btnOfficialHolidaySetting = new System.Windows.Forms.Button();
            this.btnReturn = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSpcialCardLidt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.groupBoxItems.SuspendLayout();
            this.pnlPcCheckSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgSpcialCardLidt);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // dgSpcialCardLidt
            // 
            this.dgSpcialCardLidt.AllowUserToAddRows = false;
            this.dgSpcialCardLidt.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.dgSpcialCardLidt.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgSpcialCardLidt.AutoGenerateColumns = false;
            this.dgSpcialCardLidt.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgSpcialCardLidt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSpcialCardLidt.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CardNumber,
            this.DateShamsi,
            this.CardType});
            this.dgSpcialCardLidt.DataSource = this.bindingSource1;
            this.dgSpcialCardLidt.GridColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.dgSpcialCardLidt, "dgSpcialCardLidt");
            this.dgSpcialCardLidt.Name = "dgSpcialCardLidt";
            this.dgSpcialCardLidt.ReadOnly = true;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.dgSpcialCardLidt.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgSpcialCardLidt.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // CardNumber
            // 
            this.CardNumber.DataPropertyName = "Date";
            resources.ApplyResources(this.CardNumber, "CardNumber");
            this.CardNumber.Name = "CardNumber";
            this.CardNumber.ReadOnly = true;
            // 
            // DateShamsi
            // 
            this.DateShamsi.DataPropertyName = "DateShamsi";
            resources.ApplyResources(this.DateShamsi, "DateShamsi");
            this.DateShamsi.Name = "DateShamsi";
            this.DateShamsi.ReadOnly = true;
            // 
            // CardType
            // 
            this.CardType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CardType.DataPropertyName = "Description";
            this.CardType.FillWeight = 200F;
            resources.ApplyResources(this.CardType, "CardType");
            this.CardType.Name = "CardType";
            this.CardType.ReadOnly = true;
            this.CardType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // bindingSource1
            // 
            this.bindingSource1.PositionChanged += new System.EventHandler(this.bindingSource1_PositionChanged);
            // 
            // groupBoxItems
            // 
            this.groupBoxItems.Controls.Add(this.txtDescription);
            this.groupBoxItems.Controls.Add(this.mskDate);
            this.groupBoxItems.Controls.Add(this.label2);
            this.groupBoxItems.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBoxItems, "groupBoxItems");
            this.groupBoxItems.Name = "groupBoxItems";
            this.groupBoxItems.TabStop = false;
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // 
            // mskDate
            // 
            resources.ApplyResources(this.mskDate, "mskDate");
            this.mskDate.Name = "mskDate";
            this.mskDate.ValidatingType = typeof(System.DateTime);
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
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.toolTip1.SetToolTip(this.btnDelete, resources.GetString("btnDelete.ToolTip"));
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.toolTip1.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.toolTip1.SetToolTip(this.btnEdit, resources.GetString("btnEdit.ToolTip"));
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.toolTip1.SetToolTip(this.btnRefresh, resources.GetString("btnRefresh.ToolTip"));
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // pnlPcCheckSetting
            // 
            this.pnlPcCheckSetting.Controls.Add(this.label4);
            this.pnlPcCheckSetting.Controls.Add(this.label3);
            this.pnlPcCheckSetting.Controls.Add(this.chkofficialholidays);
            this.pnlPcCheckSetting.Controls.Add(this.chkThursday);
            this.pnlPcCheckSetting.Controls.Add(this.chkFriday);
            this.pnlPcCheckSetting.Controls.Add(this.chkWednesday);
            this.pnlPcCheckSetting.Controls.Add(this.chkTuesday);
            this.pnlPcCheckSetting.Controls.Add(this.chkMonday);
            this.pnlPcCheckSetting.Controls.Add(this.chkSunday);
            this.pnlPcCheckSetting.Controls.Add(this.chkSaturday);
            this.pnlPcCheckSetting.Controls.Add(this.btnOfficialHolidaySetting);
            this.pnlPcCheckSetting.Controls.Add(this.btnReturn);
            resources.ApplyResources(this.pnlPcCheckSetting, "pnlPcCheckSetting");
            this.pnlPcCheckSetting.Name = "pnlPcCheckSetting";
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.Maroon;
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // chkofficialholidays
            // 
            resources.ApplyResources(this.chkofficialholidays, "chkofficialholidays");
            this.chkofficialholidays.Name = "chkofficialholidays";
            this.chkofficialholidays.UseVisualStyleBackColor = true;
            this.chkofficialholidays.CheckedChanged += new System.EventHandler(this.chkofficialholidays_CheckedChanged);
            // 
            // chkThursday
            // 
            resources.ApplyResources(this.chkThursday, "chkThursday");
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.UseVisualStyleBackColor = true;
            // 
            // chkFriday
            // 
            resources.ApplyResources(this.chkFriday, "chkFriday");
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.UseVisualStyleBackColor = true;
            // 
            // chkWednesday
            // 
            resources.ApplyResources(this.chkWednesday, "chkWednesday");
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.UseVisualStyleBackColor = true;
            // 
            // chkTuesday
            // 
            resources.ApplyResources(this.chkTuesday, "chkTuesday");
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.UseVisualStyleBackColor = true;
            // 
            // chkMonday
            // 
            resources.ApplyResources(this.chkMonday, "chkMonday");
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.UseVisualStyleBackColor = true;
            // 
            // chkSunday
            // 
            resources.ApplyResources(this.chkSunday, "chkSunday");
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.UseVisualStyleBackColor = true;
            // 
            // chkSaturday
            // 
            resources.ApplyResources(this.chkSaturday, "chkSaturday");
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.UseVisualStyleBackColor = true;
            // 
            // btnOfficialHolidaySetting
            // 
            resources.ApplyResources(this.btnOfficialHolidaySetting, "btnOfficialHolidaySetting");
            this.btnOfficialHolidaySetting.Name = "btnOfficialHolidaySetting";
            this.btnOfficialHolidaySetting.UseVisualStyleBackColor = true;
            this.btnOfficialHolidaySetting.Click += new System.EventHandler(this.btnOfficialHolidaySetting_Click);
            // 
            // btnReturn
            // 
            resources.ApplyResources(this.btnReturn, "btnReturn");
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.UseVisualStyleBackColor = true;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // FrmPcCheckActivationSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.pnlPcCheckSetting);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBoxItems);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmPcCheckActivationSetting";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FrmPcCheckActivationSetting_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSpcialCardLidt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.groupBoxItems.ResumeLayout(false);
            this.groupBoxItems.PerformLayout();
            this.pnlPcCheckSetting.ResumeLayout(false);
            this.pnlPcCheckSetting.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgSpcialCardLidt;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.GroupBox groupBoxItems;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.MaskedTextBox mskDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn CardNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn DateShamsi;
        private System.Windows.Forms.DataGridViewTextBoxColumn CardType;
        private System.Windows.Forms.Panel pnlPcCheckSetting;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkofficialholidays;
        private System.Windows.Forms.CheckBox chkThursday;
        private System.Windows.Forms.CheckBox chkFriday;
        private System.Windows.Forms.CheckBox chkWednesday;
        private System.Windows.Forms.CheckBox chkTuesday;
        private System.Windows.Forms.CheckBox chkMonday;
        private System.Windows.Forms.CheckBox chkSunday;
        private System.Windows.Forms.CheckBox chkSaturday;
        private System.Windows.Forms.Button btnOfficialHolidaySetting;
        private System.Windows.Forms.Button btnReturn;
        private System.Windows.Forms.Label label4;
    }
}
