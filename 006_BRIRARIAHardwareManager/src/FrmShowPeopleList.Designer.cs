namespace BRIRARIA.HardwareManager
{
  partial class FrmShowPeopleList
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmShowPeopleList));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      this.panel1 = new System.Windows.Forms.Panel();
      this.label10 = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.txtFullNameSearch = new System.Windows.Forms.TextBox();
      this.txtPersonCodeSearch = new System.Windows.Forms.TextBox();
      this.label9 = new System.Windows.Forms.Label();
      this.lblPeopleCount = new System.Windows.Forms.Label();
      this.btnEditPerson = new System.Windows.Forms.Button();
      this.btnAddNewPerson = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      this.dgShowPeopleList = new System.Windows.Forms.DataGridView();
      this.picPersonel = new System.Windows.Forms.PictureBox();
      this.pnlChangeItems = new System.Windows.Forms.Panel();
      this.chkHasOutputOtherSystems = new System.Windows.Forms.CheckBox();
      this.chkSmsPermission = new System.Windows.Forms.CheckBox();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOk = new System.Windows.Forms.Button();
      this.btnChoosePicture = new System.Windows.Forms.Button();
      this.txtMobile1 = new System.Windows.Forms.TextBox();
      this.txtMobile3 = new System.Windows.Forms.TextBox();
      this.label7 = new System.Windows.Forms.Label();
      this.txtMobile2 = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.txtSection = new System.Windows.Forms.TextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.txtLastName = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.txtFirstName = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.txtPersonCode = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.chkHasRelayPermission = new System.Windows.Forms.CheckBox();
      this.btnDeletePerson = new System.Windows.Forms.Button();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgShowPeopleList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picPersonel)).BeginInit();
      this.pnlChangeItems.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Controls.Add(this.label10);
      this.panel1.Controls.Add(this.label8);
      this.panel1.Controls.Add(this.txtFullNameSearch);
      this.panel1.Controls.Add(this.txtPersonCodeSearch);
      this.panel1.Controls.Add(this.label9);
      this.panel1.Controls.Add(this.lblPeopleCount);
      this.panel1.Controls.Add(this.btnDeletePerson);
      this.panel1.Controls.Add(this.btnEditPerson);
      this.panel1.Controls.Add(this.btnAddNewPerson);
      this.panel1.Controls.Add(this.btnClose);
      this.panel1.Name = "panel1";
      // 
      // label10
      // 
      resources.ApplyResources(this.label10, "label10");
      this.label10.Name = "label10";
      // 
      // label8
      // 
      resources.ApplyResources(this.label8, "label8");
      this.label8.Name = "label8";
      // 
      // txtFullNameSearch
      // 
      resources.ApplyResources(this.txtFullNameSearch, "txtFullNameSearch");
      this.txtFullNameSearch.Name = "txtFullNameSearch";
      this.txtFullNameSearch.TextChanged += new System.EventHandler(this.txtFullNameSearch_TextChanged);
      // 
      // txtPersonCodeSearch
      // 
      resources.ApplyResources(this.txtPersonCodeSearch, "txtPersonCodeSearch");
      this.txtPersonCodeSearch.Name = "txtPersonCodeSearch";
      this.txtPersonCodeSearch.TextChanged += new System.EventHandler(this.txtPersonCodeSearch_TextChanged);
      this.txtPersonCodeSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPersonCodeSearch_KeyPress);
      // 
      // label9
      // 
      resources.ApplyResources(this.label9, "label9");
      this.label9.ForeColor = System.Drawing.Color.Maroon;
      this.label9.Name = "label9";
      // 
      // lblPeopleCount
      // 
      resources.ApplyResources(this.lblPeopleCount, "lblPeopleCount");
      this.lblPeopleCount.ForeColor = System.Drawing.Color.Maroon;
      this.lblPeopleCount.Name = "lblPeopleCount";
      // 
      // btnEditPerson
      // 
      resources.ApplyResources(this.btnEditPerson, "btnEditPerson");
      this.btnEditPerson.Name = "btnEditPerson";
      this.btnEditPerson.UseVisualStyleBackColor = true;
      this.btnEditPerson.Click += new System.EventHandler(this.btnEditPerson_Click);
      // 
      // btnAddNewPerson
      // 
      resources.ApplyResources(this.btnAddNewPerson, "btnAddNewPerson");
      this.btnAddNewPerson.Name = "btnAddNewPerson";
      this.btnAddNewPerson.UseVisualStyleBackColor = true;
      this.btnAddNewPerson.Click += new System.EventHandler(this.btnAddNewPerson_Click);
      // 
      // btnClose
      // 
      resources.ApplyResources(this.btnClose, "btnClose");
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.Name = "btnClose";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
      // 
      // dgShowPeopleList
      // 
      resources.ApplyResources(this.dgShowPeopleList, "dgShowPeopleList");
      this.dgShowPeopleList.AllowUserToAddRows = false;
      this.dgShowPeopleList.AllowUserToDeleteRows = false;
      this.dgShowPeopleList.AllowUserToResizeRows = false;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      this.dgShowPeopleList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
      this.dgShowPeopleList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      this.dgShowPeopleList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgShowPeopleList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
      this.dgShowPeopleList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F);
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgShowPeopleList.DefaultCellStyle = dataGridViewCellStyle3;
      this.dgShowPeopleList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
      this.dgShowPeopleList.Name = "dgShowPeopleList";
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      this.dgShowPeopleList.RowsDefaultCellStyle = dataGridViewCellStyle4;
      this.dgShowPeopleList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgShowPeopleList_CellClick);
      this.dgShowPeopleList.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgShowPeopleList_RowHeaderMouseClick);
      // 
      // picPersonel
      // 
      resources.ApplyResources(this.picPersonel, "picPersonel");
      this.picPersonel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.picPersonel.Name = "picPersonel";
      this.picPersonel.TabStop = false;
      // 
      // pnlChangeItems
      // 
      resources.ApplyResources(this.pnlChangeItems, "pnlChangeItems");
      this.pnlChangeItems.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.pnlChangeItems.Controls.Add(this.chkHasRelayPermission);
      this.pnlChangeItems.Controls.Add(this.chkHasOutputOtherSystems);
      this.pnlChangeItems.Controls.Add(this.chkSmsPermission);
      this.pnlChangeItems.Controls.Add(this.btnCancel);
      this.pnlChangeItems.Controls.Add(this.btnOk);
      this.pnlChangeItems.Controls.Add(this.btnChoosePicture);
      this.pnlChangeItems.Controls.Add(this.txtMobile1);
      this.pnlChangeItems.Controls.Add(this.txtMobile3);
      this.pnlChangeItems.Controls.Add(this.label7);
      this.pnlChangeItems.Controls.Add(this.txtMobile2);
      this.pnlChangeItems.Controls.Add(this.label6);
      this.pnlChangeItems.Controls.Add(this.txtSection);
      this.pnlChangeItems.Controls.Add(this.label5);
      this.pnlChangeItems.Controls.Add(this.txtLastName);
      this.pnlChangeItems.Controls.Add(this.label4);
      this.pnlChangeItems.Controls.Add(this.label3);
      this.pnlChangeItems.Controls.Add(this.txtFirstName);
      this.pnlChangeItems.Controls.Add(this.label2);
      this.pnlChangeItems.Controls.Add(this.txtPersonCode);
      this.pnlChangeItems.Controls.Add(this.label1);
      this.pnlChangeItems.Name = "pnlChangeItems";
      // 
      // chkHasOutputOtherSystems
      // 
      resources.ApplyResources(this.chkHasOutputOtherSystems, "chkHasOutputOtherSystems");
      this.chkHasOutputOtherSystems.Checked = true;
      this.chkHasOutputOtherSystems.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkHasOutputOtherSystems.Name = "chkHasOutputOtherSystems";
      this.chkHasOutputOtherSystems.UseVisualStyleBackColor = true;
      // 
      // chkSmsPermission
      // 
      resources.ApplyResources(this.chkSmsPermission, "chkSmsPermission");
      this.chkSmsPermission.Checked = true;
      this.chkSmsPermission.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkSmsPermission.Name = "chkSmsPermission";
      this.chkSmsPermission.UseVisualStyleBackColor = true;
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnOk
      // 
      resources.ApplyResources(this.btnOk, "btnOk");
      this.btnOk.Name = "btnOk";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // btnChoosePicture
      // 
      resources.ApplyResources(this.btnChoosePicture, "btnChoosePicture");
      this.btnChoosePicture.Name = "btnChoosePicture";
      this.btnChoosePicture.UseVisualStyleBackColor = true;
      this.btnChoosePicture.Click += new System.EventHandler(this.btnChoosePicture_Click);
      // 
      // txtMobile1
      // 
      resources.ApplyResources(this.txtMobile1, "txtMobile1");
      this.txtMobile1.Name = "txtMobile1";
      // 
      // txtMobile3
      // 
      resources.ApplyResources(this.txtMobile3, "txtMobile3");
      this.txtMobile3.Name = "txtMobile3";
      // 
      // label7
      // 
      resources.ApplyResources(this.label7, "label7");
      this.label7.Name = "label7";
      // 
      // txtMobile2
      // 
      resources.ApplyResources(this.txtMobile2, "txtMobile2");
      this.txtMobile2.Name = "txtMobile2";
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      // 
      // txtSection
      // 
      resources.ApplyResources(this.txtSection, "txtSection");
      this.txtSection.Name = "txtSection";
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // txtLastName
      // 
      resources.ApplyResources(this.txtLastName, "txtLastName");
      this.txtLastName.Name = "txtLastName";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // txtFirstName
      // 
      resources.ApplyResources(this.txtFirstName, "txtFirstName");
      this.txtFirstName.Name = "txtFirstName";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // txtPersonCode
      // 
      resources.ApplyResources(this.txtPersonCode, "txtPersonCode");
      this.txtPersonCode.Name = "txtPersonCode";
      this.txtPersonCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPersonCodeSearch_KeyPress);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // chkHasRelayPermission
      // 
      resources.ApplyResources(this.chkHasRelayPermission, "chkHasRelayPermission");
      this.chkHasRelayPermission.Name = "chkHasRelayPermission";
      this.chkHasRelayPermission.UseVisualStyleBackColor = true;
      // 
      // btnDeletePerson
      // 
      resources.ApplyResources(this.btnDeletePerson, "btnDeletePerson");
      this.btnDeletePerson.Name = "btnDeletePerson";
      this.btnDeletePerson.UseVisualStyleBackColor = true;
      this.btnDeletePerson.Click += new System.EventHandler(this.btnDeletePerson_Click);
      // 
      // FrmShowPeopleList
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlChangeItems);
      this.Controls.Add(this.picPersonel);
      this.Controls.Add(this.dgShowPeopleList);
      this.Controls.Add(this.panel1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmShowPeopleList";
      this.ShowInTaskbar = false;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmShowPeopleListFormClosing);
      this.Load += new System.EventHandler(this.FrmShowPeopleListLoad);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgShowPeopleList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picPersonel)).EndInit();
      this.pnlChangeItems.ResumeLayout(false);
      this.pnlChangeItems.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.DataGridView dgShowPeopleList;
    private System.Windows.Forms.Button btnAddNewPerson;
    private System.Windows.Forms.Button btnEditPerson;
    private System.Windows.Forms.PictureBox picPersonel;
    private System.Windows.Forms.Panel pnlChangeItems;
    private System.Windows.Forms.CheckBox chkSmsPermission;
    private System.Windows.Forms.Button btnChoosePicture;
    private System.Windows.Forms.TextBox txtMobile1;
    private System.Windows.Forms.TextBox txtMobile3;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.TextBox txtMobile2;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.TextBox txtSection;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox txtLastName;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox txtFirstName;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox txtPersonCode;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label lblPeopleCount;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.TextBox txtFullNameSearch;
    private System.Windows.Forms.TextBox txtPersonCodeSearch;
    private System.Windows.Forms.CheckBox chkHasOutputOtherSystems;
    private System.Windows.Forms.CheckBox chkHasRelayPermission;
    private System.Windows.Forms.Button btnDeletePerson;
  }
}
