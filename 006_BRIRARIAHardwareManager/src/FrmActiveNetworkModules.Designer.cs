namespace BRIRARIA.HardwareManager
{
    partial class FrmActiveNetworkModules
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmActiveNetworkModules));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnPassword = new System.Windows.Forms.Button();
            this.btnSetDefaults = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.activeModules = new System.Windows.Forms.ListView();
            this.cStatus = new System.Windows.Forms.ColumnHeader();
            this.cMAC = new System.Windows.Forms.ColumnHeader();
            this.cIP = new System.Windows.Forms.ColumnHeader();
            this.cOwnerDevice = new System.Windows.Forms.ColumnHeader();
            this.smallImageList = new System.Windows.Forms.ImageList(this.components);
            this.stateImageList = new System.Windows.Forms.ImageList(this.components);
            this.panleWait = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.topPanel = new System.Windows.Forms.Panel();
            this.btnImportDSManagerAddressBook = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.accessMode = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.moduleStatusInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.panleWait.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnPassword);
            this.panel1.Controls.Add(this.btnSetDefaults);
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Name = "panel1";
            this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // btnPassword
            // 
            resources.ApplyResources(this.btnPassword, "btnPassword");
            this.btnPassword.Name = "btnPassword";
            this.toolTip1.SetToolTip(this.btnPassword, resources.GetString("btnPassword.ToolTip"));
            this.btnPassword.UseVisualStyleBackColor = true;
            this.btnPassword.Click += new System.EventHandler(this.btnPassword_Click);
            // 
            // btnSetDefaults
            // 
            resources.ApplyResources(this.btnSetDefaults, "btnSetDefaults");
            this.btnSetDefaults.Name = "btnSetDefaults";
            this.toolTip1.SetToolTip(this.btnSetDefaults, resources.GetString("btnSetDefaults.ToolTip"));
            this.btnSetDefaults.UseVisualStyleBackColor = true;
            this.btnSetDefaults.Click += new System.EventHandler(this.btnSetDefaults_Click);
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.toolTip1.SetToolTip(this.btnRefresh, resources.GetString("btnRefresh.ToolTip"));
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.toolTip1.SetToolTip(this.btnOk, resources.GetString("btnOk.ToolTip"));
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.toolTip1.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // activeModules
            // 
            resources.ApplyResources(this.activeModules, "activeModules");
            this.activeModules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cStatus,
            this.cMAC,
            this.cIP,
            this.cOwnerDevice});
            this.activeModules.FullRowSelect = true;
            this.activeModules.GridLines = true;
            this.activeModules.HideSelection = false;
            this.activeModules.MultiSelect = false;
            this.activeModules.Name = "activeModules";
            this.activeModules.SmallImageList = this.smallImageList;
            this.activeModules.StateImageList = this.stateImageList;
            this.toolTip1.SetToolTip(this.activeModules, resources.GetString("activeModules.ToolTip"));
            this.activeModules.UseCompatibleStateImageBehavior = false;
            this.activeModules.View = System.Windows.Forms.View.Details;
            this.activeModules.SelectedIndexChanged += new System.EventHandler(this.activeModules_SelectedIndexChanged);
            this.activeModules.DoubleClick += new System.EventHandler(this.activeModules_DoubleClick);
            // 
            // cStatus
            // 
            resources.ApplyResources(this.cStatus, "cStatus");
            // 
            // cMAC
            // 
            resources.ApplyResources(this.cMAC, "cMAC");
            // 
            // cIP
            // 
            resources.ApplyResources(this.cIP, "cIP");
            // 
            // cOwnerDevice
            // 
            resources.ApplyResources(this.cOwnerDevice, "cOwnerDevice");
            // 
            // smallImageList
            // 
            this.smallImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("smallImageList.ImageStream")));
            this.smallImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.smallImageList.Images.SetKeyName(0, "TibboDSStatusUnavailable.png");
            this.smallImageList.Images.SetKeyName(1, "TibboDSNormalState.png");
            this.smallImageList.Images.SetKeyName(2, "TibboDSErrorMode.png");
            this.smallImageList.Images.SetKeyName(3, "TibboDSIPNotObtained.png");
            this.smallImageList.Images.SetKeyName(4, "TibboDSFirmwareUploadMode.png");
            // 
            // stateImageList
            // 
            this.stateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("stateImageList.ImageStream")));
            this.stateImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.stateImageList.Images.SetKeyName(0, "TibboDSStatusARP.png");
            this.stateImageList.Images.SetKeyName(1, "TibboDSStatusOpening.png");
            this.stateImageList.Images.SetKeyName(2, "TibboDSStatusEstablishedNoOverrun.png");
            this.stateImageList.Images.SetKeyName(3, "TibboDSStatusEstablishedOverrunDetected.png");
            this.stateImageList.Images.SetKeyName(4, "TibboDSStatusReset.png");
            // 
            // panleWait
            // 
            resources.ApplyResources(this.panleWait, "panleWait");
            this.panleWait.Controls.Add(this.label1);
            this.panleWait.Controls.Add(this.progressBar1);
            this.panleWait.Name = "panleWait";
            this.toolTip1.SetToolTip(this.panleWait, resources.GetString("panleWait.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Step = 1;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.toolTip1.SetToolTip(this.progressBar1, resources.GetString("progressBar1.ToolTip"));
            // 
            // topPanel
            // 
            resources.ApplyResources(this.topPanel, "topPanel");
            this.topPanel.Controls.Add(this.btnImportDSManagerAddressBook);
            this.topPanel.Controls.Add(this.btnDelete);
            this.topPanel.Controls.Add(this.btnEdit);
            this.topPanel.Controls.Add(this.btnAdd);
            this.topPanel.Controls.Add(this.label2);
            this.topPanel.Controls.Add(this.accessMode);
            this.topPanel.Name = "topPanel";
            this.toolTip1.SetToolTip(this.topPanel, resources.GetString("topPanel.ToolTip"));
            // 
            // btnImportDSManagerAddressBook
            // 
            resources.ApplyResources(this.btnImportDSManagerAddressBook, "btnImportDSManagerAddressBook");
            this.btnImportDSManagerAddressBook.Image = global::BRIRARIA.HardwareManager.Properties.Resources.DSManager;
            this.btnImportDSManagerAddressBook.Name = "btnImportDSManagerAddressBook";
            this.toolTip1.SetToolTip(this.btnImportDSManagerAddressBook, resources.GetString("btnImportDSManagerAddressBook.ToolTip"));
            this.btnImportDSManagerAddressBook.UseVisualStyleBackColor = true;
            this.btnImportDSManagerAddressBook.Click += new System.EventHandler(this.btnImportDSManagerAddressBook_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Delete2;
            this.btnDelete.Name = "btnDelete";
            this.toolTip1.SetToolTip(this.btnDelete, resources.GetString("btnDelete.ToolTip"));
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Edit1;
            this.btnEdit.Name = "btnEdit";
            this.toolTip1.SetToolTip(this.btnEdit, resources.GetString("btnEdit.ToolTip"));
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Add;
            this.btnAdd.Name = "btnAdd";
            this.toolTip1.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // accessMode
            // 
            resources.ApplyResources(this.accessMode, "accessMode");
            this.accessMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.accessMode.FormattingEnabled = true;
            this.accessMode.Items.AddRange(new object[] {
            resources.GetString("accessMode.Items"),
            resources.GetString("accessMode.Items1")});
            this.accessMode.Name = "accessMode";
            this.toolTip1.SetToolTip(this.accessMode, resources.GetString("accessMode.ToolTip"));
            this.accessMode.SelectedIndexChanged += new System.EventHandler(this.accessMode_SelectedIndexChanged);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moduleStatusInfo});
            this.statusStrip1.Name = "statusStrip1";
            this.toolTip1.SetToolTip(this.statusStrip1, resources.GetString("statusStrip1.ToolTip"));
            // 
            // moduleStatusInfo
            // 
            resources.ApplyResources(this.moduleStatusInfo, "moduleStatusInfo");
            this.moduleStatusInfo.Name = "moduleStatusInfo";
            // 
            // FrmActiveNetworkModules
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panleWait);
            this.Controls.Add(this.activeModules);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmActiveNetworkModules";
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Activated += new System.EventHandler(this.FrmActiveNetworkModules_Activated);
            this.panel1.ResumeLayout(false);
            this.panleWait.ResumeLayout(false);
            this.panleWait.PerformLayout();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView activeModules;
        private System.Windows.Forms.ColumnHeader cStatus;
        private System.Windows.Forms.ColumnHeader cMAC;
        private System.Windows.Forms.ColumnHeader cIP;
        private System.Windows.Forms.ColumnHeader cOwnerDevice;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panleWait;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ImageList smallImageList;
        private System.Windows.Forms.ImageList stateImageList;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel moduleStatusInfo;
        private System.Windows.Forms.Button btnSetDefaults;
        private System.Windows.Forms.Button btnPassword;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox accessMode;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnImportDSManagerAddressBook;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
