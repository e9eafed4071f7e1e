namespace BRIRARIA.HardwareManager
{
    partial class FrmHardware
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.hardwareGrid = new BRIRARIA.Components.GridLineDataGridView();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSerial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRefresh = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.hardwareGrid)).BeginInit();
            this.gridMenu.SuspendLayout();
            this.SuspendLayout();
            //
            // hardwareGrid
            //
            this.hardwareGrid.AllowUserToAddRows = false;
            this.hardwareGrid.AllowUserToDeleteRows = false;
            this.hardwareGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.hardwareGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colId, this.colName, this.colCode, this.colSerial, this.colType, this.colGroup, this.colState});
            this.hardwareGrid.ContextMenuStrip = this.gridMenu;
            this.hardwareGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hardwareGrid.MultiSelect = false;
            this.hardwareGrid.Name = "hardwareGrid";
            this.hardwareGrid.ReadOnly = true;
            this.hardwareGrid.RowHeadersVisible = false;
            this.hardwareGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.hardwareGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.hardwareGrid_CellDoubleClick);
            //
            // columns
            //
            this.colId.HeaderText = "Id";
            this.colId.Name = "colId";
            this.colId.Visible = false;
            this.colName.HeaderText = BRIRARIA.HardwareManager.AppResources.HardwareNameStr;
            this.colName.Name = "colName";
            this.colCode.HeaderText = BRIRARIA.HardwareManager.AppResources.HardwareCodeWithColonStr.TrimEnd(':');
            this.colCode.Name = "colCode";
            this.colSerial.HeaderText = BRIRARIA.HardwareManager.AppResources.HardwareSerialWithColonStr.TrimEnd(':');
            this.colSerial.Name = "colSerial";
            this.colType.HeaderText = BRIRARIA.HardwareManager.AppResources.HardwareTypeWithColonStr.TrimEnd(':');
            this.colType.Name = "colType";
            this.colGroup.HeaderText = BRIRARIA.HardwareManager.AppResources.HardwareGroupNameStr;
            this.colGroup.Name = "colGroup";
            this.colState.HeaderText = BRIRARIA.HardwareManager.AppResources.StateWithColonStr.TrimEnd(':');
            this.colState.Name = "colState";
            //
            // gridMenu
            //
            this.gridMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuEdit, this.menuGroups, this.menuRefresh });
            this.gridMenu.Name = "gridMenu";
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Text = BRIRARIA.HardwareManager.AppResources.EditHardwareStr;
            this.menuEdit.Click += new System.EventHandler(this.menuEdit_Click);
            this.menuGroups.Name = "menuGroups";
            this.menuGroups.Text = BRIRARIA.HardwareManager.AppResources.ALLHardwareGroups;
            this.menuGroups.Click += new System.EventHandler(this.menuGroups_Click);
            this.menuRefresh.Name = "menuRefresh";
            this.menuRefresh.Text = "Refresh";
            this.menuRefresh.Click += new System.EventHandler(this.menuRefresh_Click);
            //
            // FrmHardware
            //
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.ControlBox = false;
            this.Controls.Add(this.hardwareGrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmHardware";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmHardware";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.VisibleChanged += new System.EventHandler(this.FrmHardware_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.hardwareGrid)).EndInit();
            this.gridMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private BRIRARIA.Components.GridLineDataGridView hardwareGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSerial;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn colState;
        private System.Windows.Forms.ContextMenuStrip gridMenu;
        private System.Windows.Forms.ToolStripMenuItem menuEdit;
        private System.Windows.Forms.ToolStripMenuItem menuGroups;
        private System.Windows.Forms.ToolStripMenuItem menuRefresh;
    }
}
