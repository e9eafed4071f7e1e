namespace BRIRARIA.HardwareManager
{
    partial class FrmImportClocksFromWinkart
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ContextMenuStrip hardwareContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMINewHardware;
        private System.Windows.Forms.ToolStripMenuItem toolStripMIEditHardware;
        private System.Windows.Forms.ToolStripMenuItem toolStripMIDeleteHardware;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMIRenameHardware;
        private System.Windows.Forms.ToolStripMenuItem toolStripMIActiveDeactiveHardware;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;


        private System.Windows.Forms.ToolStripMenuItem toolStripMIPingHardware;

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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmImportClocksFromWinkart));
            this.hardwareContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMINewHardware = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMIEditHardware = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMIDeleteHardware = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMIRenameHardware = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMIActiveDeactiveHardware = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMIPingHardware = new System.Windows.Forms.ToolStripMenuItem();
            this.MainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.RemoveAllButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.RemoveClockButton = new System.Windows.Forms.Button();
            this.ControlsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ImportButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.AddAllButton = new System.Windows.Forms.Button();
            this.ClocksDataGridView = new System.Windows.Forms.DataGridView();
            this.HardwareId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HardwareName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HardwareType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProtocolType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConnectionType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConnectionData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsActive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SelectedClocksListBox = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.AddClockButton = new System.Windows.Forms.Button();
            this.hardwareContextMenuStrip.SuspendLayout();
            this.MainTableLayoutPanel.SuspendLayout();
            this.ControlsTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ClocksDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // hardwareContextMenuStrip
            // 
            resources.ApplyResources(this.hardwareContextMenuStrip, "hardwareContextMenuStrip");
            this.hardwareContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMINewHardware,
            this.toolStripMIEditHardware,
            this.toolStripMIDeleteHardware,
            this.toolStripSeparator1,
            this.toolStripMIRenameHardware,
            this.toolStripMIActiveDeactiveHardware,
            this.toolStripSeparator2,
            this.toolStripMIPingHardware});
            this.hardwareContextMenuStrip.Name = "hardwareContextMenuStrip";
            // 
            // toolStripMINewHardware
            // 
            this.toolStripMINewHardware.Image = global::BRIRARIA.HardwareManager.Properties.Resources.NewDevice1;
            resources.ApplyResources(this.toolStripMINewHardware, "toolStripMINewHardware");
            this.toolStripMINewHardware.Name = "toolStripMINewHardware";
            // 
            // toolStripMIEditHardware
            // 
            this.toolStripMIEditHardware.Image = global::BRIRARIA.HardwareManager.Properties.Resources.EditDevice1;
            resources.ApplyResources(this.toolStripMIEditHardware, "toolStripMIEditHardware");
            this.toolStripMIEditHardware.Name = "toolStripMIEditHardware";
            // 
            // toolStripMIDeleteHardware
            // 
            this.toolStripMIDeleteHardware.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Delete2;
            resources.ApplyResources(this.toolStripMIDeleteHardware, "toolStripMIDeleteHardware");
            this.toolStripMIDeleteHardware.Name = "toolStripMIDeleteHardware";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripMIRenameHardware
            // 
            this.toolStripMIRenameHardware.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Edit2;
            resources.ApplyResources(this.toolStripMIRenameHardware, "toolStripMIRenameHardware");
            this.toolStripMIRenameHardware.Name = "toolStripMIRenameHardware";
            // 
            // toolStripMIActiveDeactiveHardware
            // 
            this.toolStripMIActiveDeactiveHardware.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Active1;
            resources.ApplyResources(this.toolStripMIActiveDeactiveHardware, "toolStripMIActiveDeactiveHardware");
            this.toolStripMIActiveDeactiveHardware.Name = "toolStripMIActiveDeactiveHardware";
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripMIPingHardware
            // 
            this.toolStripMIPingHardware.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Ping;
            resources.ApplyResources(this.toolStripMIPingHardware, "toolStripMIPingHardware");
            this.toolStripMIPingHardware.Name = "toolStripMIPingHardware";
            // 
            // MainTableLayoutPanel
            // 
            resources.ApplyResources(this.MainTableLayoutPanel, "MainTableLayoutPanel");
            this.MainTableLayoutPanel.Controls.Add(this.RemoveAllButton, 2, 4);
            this.MainTableLayoutPanel.Controls.Add(this.label2, 3, 0);
            this.MainTableLayoutPanel.Controls.Add(this.RemoveClockButton, 2, 3);
            this.MainTableLayoutPanel.Controls.Add(this.ControlsTableLayoutPanel, 1, 5);
            this.MainTableLayoutPanel.Controls.Add(this.AddAllButton, 2, 2);
            this.MainTableLayoutPanel.Controls.Add(this.ClocksDataGridView, 1, 1);
            this.MainTableLayoutPanel.Controls.Add(this.SelectedClocksListBox, 3, 1);
            this.MainTableLayoutPanel.Controls.Add(this.label1, 1, 0);
            this.MainTableLayoutPanel.Controls.Add(this.AddClockButton, 2, 1);
            this.MainTableLayoutPanel.Name = "MainTableLayoutPanel";
            // 
            // RemoveAllButton
            // 
            resources.ApplyResources(this.RemoveAllButton, "RemoveAllButton");
            this.RemoveAllButton.Name = "RemoveAllButton";
            this.RemoveAllButton.UseVisualStyleBackColor = true;
            this.RemoveAllButton.Click += new System.EventHandler(this.RemoveAllButtonClick);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // RemoveClockButton
            // 
            resources.ApplyResources(this.RemoveClockButton, "RemoveClockButton");
            this.RemoveClockButton.Name = "RemoveClockButton";
            this.RemoveClockButton.UseVisualStyleBackColor = true;
            this.RemoveClockButton.Click += new System.EventHandler(this.RemoveClockButtonClick);
            // 
            // ControlsTableLayoutPanel
            // 
            resources.ApplyResources(this.ControlsTableLayoutPanel, "ControlsTableLayoutPanel");
            this.MainTableLayoutPanel.SetColumnSpan(this.ControlsTableLayoutPanel, 3);
            this.ControlsTableLayoutPanel.Controls.Add(this.ImportButton, 0, 1);
            this.ControlsTableLayoutPanel.Controls.Add(this.CancelButton, 1, 1);
            this.ControlsTableLayoutPanel.Name = "ControlsTableLayoutPanel";
            // 
            // ImportButton
            // 
            resources.ApplyResources(this.ImportButton, "ImportButton");
            this.ImportButton.Name = "ImportButton";
            this.ImportButton.UseVisualStyleBackColor = true;
            this.ImportButton.Click += new System.EventHandler(this.ImportButtonClick);
            // 
            // CancelButton
            // 
            resources.ApplyResources(this.CancelButton, "CancelButton");
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // AddAllButton
            // 
            resources.ApplyResources(this.AddAllButton, "AddAllButton");
            this.AddAllButton.Name = "AddAllButton";
            this.AddAllButton.UseVisualStyleBackColor = true;
            this.AddAllButton.Click += new System.EventHandler(this.AddAllButtonClick);
            // 
            // ClocksDataGridView
            // 
            this.ClocksDataGridView.AllowUserToAddRows = false;
            this.ClocksDataGridView.AllowUserToDeleteRows = false;
            this.ClocksDataGridView.AllowUserToResizeColumns = false;
            this.ClocksDataGridView.AllowUserToResizeRows = false;
            this.ClocksDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ClocksDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.HardwareId,
            this.HardwareName,
            this.HardwareType,
            this.ProtocolType,
            this.ConnectionType,
            this.ConnectionData,
            this.IsActive});
            resources.ApplyResources(this.ClocksDataGridView, "ClocksDataGridView");
            this.ClocksDataGridView.Name = "ClocksDataGridView";
            this.ClocksDataGridView.ReadOnly = true;
            this.ClocksDataGridView.RowHeadersVisible = false;
            this.MainTableLayoutPanel.SetRowSpan(this.ClocksDataGridView, 4);
            this.ClocksDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // HardwareId
            // 
            this.HardwareId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.HardwareId.DataPropertyName = "CODE";
            resources.ApplyResources(this.HardwareId, "HardwareId");
            this.HardwareId.Name = "HardwareId";
            this.HardwareId.ReadOnly = true;
            // 
            // HardwareName
            // 
            this.HardwareName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.HardwareName.DataPropertyName = "NAME";
            resources.ApplyResources(this.HardwareName, "HardwareName");
            this.HardwareName.Name = "HardwareName";
            this.HardwareName.ReadOnly = true;
            // 
            // HardwareType
            // 
            this.HardwareType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.HardwareType, "HardwareType");
            this.HardwareType.Name = "HardwareType";
            this.HardwareType.ReadOnly = true;
            // 
            // ProtocolType
            // 
            this.ProtocolType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ProtocolType.DataPropertyName = "ISRS_232";
            resources.ApplyResources(this.ProtocolType, "ProtocolType");
            this.ProtocolType.Name = "ProtocolType";
            this.ProtocolType.ReadOnly = true;
            // 
            // ConnectionType
            // 
            this.ConnectionType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ConnectionType.DataPropertyName = "COMNO";
            resources.ApplyResources(this.ConnectionType, "ConnectionType");
            this.ConnectionType.Name = "ConnectionType";
            this.ConnectionType.ReadOnly = true;
            // 
            // ConnectionData
            // 
            resources.ApplyResources(this.ConnectionData, "ConnectionData");
            this.ConnectionData.Name = "ConnectionData";
            this.ConnectionData.ReadOnly = true;
            // 
            // IsActive
            // 
            this.IsActive.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.IsActive.DataPropertyName = "ISACTIVE";
            resources.ApplyResources(this.IsActive, "IsActive");
            this.IsActive.Name = "IsActive";
            this.IsActive.ReadOnly = true;
            // 
            // SelectedClocksListBox
            // 
            resources.ApplyResources(this.SelectedClocksListBox, "SelectedClocksListBox");
            this.SelectedClocksListBox.FormattingEnabled = true;
            this.SelectedClocksListBox.Name = "SelectedClocksListBox";
            this.MainTableLayoutPanel.SetRowSpan(this.SelectedClocksListBox, 4);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // AddClockButton
            // 
            resources.ApplyResources(this.AddClockButton, "AddClockButton");
            this.AddClockButton.Name = "AddClockButton";
            this.AddClockButton.UseVisualStyleBackColor = true;
            this.AddClockButton.Click += new System.EventHandler(this.AddClockButtonClick);
            // 
            // FrmImportClocksFromWinkart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainTableLayoutPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmImportClocksFromWinkart";
            this.Load += new System.EventHandler(this.FrmHardwareLoad);
            this.hardwareContextMenuStrip.ResumeLayout(false);
            this.MainTableLayoutPanel.ResumeLayout(false);
            this.MainTableLayoutPanel.PerformLayout();
            this.ControlsTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ClocksDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel MainTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel ControlsTableLayoutPanel;
        private System.Windows.Forms.DataGridView ClocksDataGridView;
        private System.Windows.Forms.ListBox SelectedClocksListBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button AddClockButton;
        private System.Windows.Forms.Button RemoveAllButton;
        private System.Windows.Forms.Button RemoveClockButton;
        private System.Windows.Forms.Button AddAllButton;
        private System.Windows.Forms.Button ImportButton;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn HardwareId;
        private System.Windows.Forms.DataGridViewTextBoxColumn HardwareName;
        private System.Windows.Forms.DataGridViewTextBoxColumn HardwareType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProtocolType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConnectionType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConnectionData;
        private System.Windows.Forms.DataGridViewTextBoxColumn IsActive;
    }
}
