/*
 * Lets the user build a list of hardware clocks, mainly for a firmware-update setting. On load it
 * binds two grids to two in-memory lists and sends any serial numbers waiting in a text file
 * beside the executable to the database. It then fills the left list from the database and, when
 * an existing setting is being edited, preselects the clocks already in that setting's detail
 * rows. Add and remove buttons and double-clicks move items between the lists. Adding rejects
 * clocks already in any update-setting detail row and caps the selection according to web
 * connectivity. The Finish button and count label follow the selection, Finish closes the dialog
 * with OK, and the result is exposed through SelectedClocks.
 */
namespace BRIRARIA.HardwareManager
{
    using BRIRARIA.DataAccessLayer.Hardware;
    using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
    using BRIRARIA.HardwareManager.Properties;
    using BRIRARIA.Utils;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public partial class FrmSelectedClock : Form
    {
        // Fields
        private int _selectedMasterEntityId;
        /// <summary>
        /// Current wizard step. NextPageButtonClick advances it with ++, so its values follow the
        /// enum's member order.
        /// </summary>
        private WizardState _wizardState;
        /// <summary>
        /// Context created in Load and used by LoadSelectedHardwareFirmwareUpdate to read detail
        /// rows.
        /// </summary>
        private EOSDBEntities _serviceModel;

        /// <summary>
        /// Backing list for the left grid. It is null until Load runs, so LoadHardware and the add
        /// methods depend on Load having run first.
        /// </summary>
        private SortableBindingList<vwHardware> _allClocks;
        /// <summary>
        /// Backing list for the right grid. It holds the same vwHardware objects as _allClocks, and
        /// duplicates are kept out by comparing HardwareId.
        /// </summary>
        private SortableBindingList<vwHardware> _selectedClocks;
        private IContainer components;
        private BindingSource FilteredPersonsBindingSource;
        private BindingSource AllClocksBindingSource;
        private BindingSource SelectedClocksBindingSource;
        private Panel TabsPanel;
        private TableLayoutPanel MainTableLayoutPanel;
        private Button FinishButton;
        private TabControl SelectClocksTabControl;
        private TabPage SelectClocksTabPage;
        private TableLayoutPanel SelectClocksTableLayoutPanel;
        private DataGridView SelectedClocksDataGridView;
        private Button RemoveAllButton;
        private Label label4;
        private Button RemoveClockButton;
        private Button AddAllButton;
        private DataGridView ClocksDataGridView;
        private Label label5;
        private Button AddClockButton;
        private TabControl SendCommandTabControl;
        private TabPage SendCommandTabPage;
        private TableLayoutPanel FinalizeSendTableLayoutPanel;
        private Label label8;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn HardwareId;
        private DataGridViewTextBoxColumn HardwareName;
        private DataGridViewTextBoxColumn HardwareGroupName;
        private Label lblSelectedHardwareCount;
        private Label lblHardwareCount;

        // Properties
        public SortableBindingList<vwHardware> SelectedClocks
        {
            // The getter returns the list the right grid is bound to. The setter only swaps the
            // field, so a list assigned here is not shown in the grid unless it is rebound.
            get => _selectedClocks;
            set => _selectedClocks = value;
        }

        /// <summary>
        /// SourceHardwareId and HardwareType are passed to LoadHardware along with _serviceId to
        /// choose which hardware fills the left grid.
        /// </summary>
        public int SourceHardwareId { get; set; }
        public int HardwareType { get; set; }
        public HardwareTypesName HardwareTypeName { get; set; }
        public HardwareTypesNameNew HardwareTypeNameNew { get; set; }
        public bool IsForSourceHardware { get; set; }

        /// <summary>
        /// Every listed state and the fallthrough return true, so NextPageButtonClick is never
        /// stopped here. A per-step check would go into the matching case.
        /// </summary>
        private bool CheckValidate()
        {
            switch (this._wizardState)
            {
                case WizardState.Init:
                    return true;

                case WizardState.SelectPersons:
                    return true;

                case WizardState.SelectClocks:
                    return true;

                case WizardState.Final:
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Refills the existing _allClocks instead of assigning a new list, so the binding set up
        /// in Load keeps showing the rows. Any exception, including one from the database, is shown
        /// as its message, and the list keeps whatever had been added before the failure.
        /// </summary>
        private void LoadHardware()
        {

            try
            {
                using (EOSDB eosdb = DALUtils.CreateNewEOSDB(false))
                {
                    var hardwares = eosdb.LoadHardware(HardwareType, this.SourceHardwareId,_serviceId);
                    _allClocks?.Clear();
                    hardwares.ForEach(hardware => _allClocks.Add(hardware));
                    // Shows the number of loaded rows; "0" covers a null list.
                    this.lblHardwareCount.Text = _allClocks?.Count.ToString() ?? "0";
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }

        private string GetHardwareStartSerialWith()
        {
            return AppUtils.GetHardwareStartSerialWith(HardwareTypeName);
        }

        /// <summary>
        /// The default of 1 is replaced by the constructor argument, which is then passed to
        /// LoadHardware.
        /// </summary>
        private int _serviceId = 1;
        private string _selectedFirmwareVersion = string.Empty;
        /// <summary>
        /// Defaults to true. When false, the Add and Add All buttons do nothing and no detail rows
        /// are preselected, but double-clicking a row still calls AddClock directly.
        /// </summary>
        public bool IsForFirmwareUpdate { get; set; } = true;

        /// <summary>
        /// selectedHardwareId is used as the HardwareUpdateSetting_Id whose detail rows are
        /// preselected; zero or less means none.
        /// </summary>
        public FrmSelectedClock(int selectedHardwareId, string selectdFirmwareVersion, int serviceId)
        {
            InitializeComponent();
            _selectedMasterEntityId = selectedHardwareId;
            _selectedFirmwareVersion = selectdFirmwareVersion;
            _serviceId = serviceId;
        }

        private void FrmSelectedClock_Load(object sender, EventArgs e)
        {
            _wizardState = WizardState.Init;
            // Per-session state is created here, when the form loads, not in the constructor.
            _serviceModel = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr);
            _allClocks = new SortableBindingList<vwHardware>();
            _selectedClocks = new SortableBindingList<vwHardware>();

            ClocksDataGridView.AutoGenerateColumns = false;
            SelectedClocksDataGridView.AutoGenerateColumns = false;

            // Rebinding SelectedClocksBindingSource to _selectedClocks overrides the designer,
            // which pointed it at AllClocksBindingSource.
            AllClocksBindingSource.DataSource = _allClocks;
            ClocksDataGridView.DataSource = AllClocksBindingSource;
            SelectedClocksBindingSource.DataSource = _selectedClocks;
            SelectedClocksDataGridView.DataSource = SelectedClocksBindingSource;
            // Order matters here. The serial file is sent to the database before hardware is read,
            // and preselection runs after LoadHardware because it picks items out of _allClocks.
            FillInvalidZkSerialForUpdate();
            LoadHardware();
            if (IsForFirmwareUpdate)
            {
                LoadSelectedHardwareFirmwareUpdate();
            }
            this.Refresh();
        }
        /// <summary>
        /// The clocks that are already in the firmware-update setting being edited (its detail
        /// rows) start in the selected list.
        /// </summary>
        private void LoadSelectedHardwareFirmwareUpdate()
        {
            // An id of zero or less means no existing setting, so nothing is preselected.
            if (_selectedMasterEntityId <= 0) return;
            var hardwareIds = _serviceModel.HardwareUpdateSetting_Detail
                .Where(d => d.HardwareUpdateSetting_Id == _selectedMasterEntityId && d.HardwareId != null)
                .Select(d => d.HardwareId.Value).ToList();
            // Only clocks present in the loaded list are preselected. For example, detail ids 5
            // and 9 with loaded clocks 5 and 7 select just 5.
            foreach (var hw in _allClocks.Where(h => hardwareIds.Contains(h.HardwareId)).ToList())
            {
                if (!_selectedClocks.Any(item => item.HardwareId == hw.HardwareId))
                    _selectedClocks.Add(hw);
            }
            this.FinishButton.Enabled = _selectedClocks.Count > 0;
            this.lblSelectedHardwareCount.Text = _selectedClocks.Count.ToString();
        }

        /// <summary>
        /// Reads serial numbers, one per line, from a fixed file next to the executable and passes
        /// them to SetInvalidSerialNumbersToDatabase. The file is deleted only when that call
        /// returns true, so a failed save leaves it for the next load. A missing or empty file does
        /// nothing, and errors are shown in a message box.
        /// </summary>
        private void FillInvalidZkSerialForUpdate()
        {
            const string FileName = "InvalidZKSerialsForUpdate.txt";
            try
            {
                string pathToSerialFile = Path.Combine(AppUtils.GetExePath(true), FileName);
                if (!File.Exists(pathToSerialFile))
                    return;
                List<string> invalidSerialNumberForUpdate = File.ReadAllLines(pathToSerialFile).ToList();
                if (invalidSerialNumberForUpdate?.Count > 0)
                {
                    using (EOSDB database = DALUtils.CreateNewEOSDB(false))
                        if (database.SetInvalidSerialNumbersToDatabase(invalidSerialNumberForUpdate))
                        {
                            File.Delete(pathToSerialFile);
                        }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "پیغام سیستم", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Moves the wizard on by bringing the next tab control to the front. The main panel is
        /// disabled during the switch and re-enabled afterwards.
        /// </summary>
        private void NextPageButtonClick(object sender, EventArgs e)
        {
            if (!CheckValidate())
            {
                return;
            }
            MainTableLayoutPanel.Enabled = false;
            switch (this._wizardState)
            {
                case WizardState.Init:
                    try
                    {
                        SelectClocksTabControl.BringToFront();
                        // The increment follows enum order, so Init moves to SelectPersons.
                        this._wizardState++;
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    break;

                case WizardState.SelectClocks:
                    SendCommandTabControl.BringToFront();
                    // Reaching the final page enables Finish however many clocks are selected.
                    this.FinishButton.Enabled = true;
                    this._wizardState++;
                    break;

                case WizardState.Final:
                    break;
            }
            this.MainTableLayoutPanel.Enabled = true;
        }

        private void FinishButtonClick(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown modally closes it and returns OK to the caller.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void ExistTasksRadioButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void SearchPersonnelButton_Click(object sender, EventArgs e)
        {
        }

        private void AddClockButtonClick(object sender, EventArgs e)
        {
            if (IsForFirmwareUpdate)
                AddClock();
        }

        /// <summary>
        /// For each selected row of the left grid, adds its clock to the right list unless it is
        /// already selected or already appears in a HardwareUpdateSetting_Detail row, which raises
        /// a warning. A new context is opened and disposed on each call.
        /// </summary>
        private void AddClock()
        {
            using (EOSDBEntities eosdbEntities = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
            {
                bool hasConnectionToWeb = Common.HasConnectionToWeb();

                foreach (DataGridViewRow dataGridViewRow in ClocksDataGridView.SelectedRows)
                {
                    vwHardware hw = dataGridViewRow.DataBoundItem as vwHardware;
                    if (hw == null)
                    {
                        // A row with no bound vwHardware ends the whole method. Later rows are
                        // then not added, and SetFinishButtonStatus is not reached.
                        return;
                    }
                    // Looks at the detail rows of every setting, not just the one being edited,
                    // with one query per row.
                    if (eosdbEntities.HardwareUpdateSetting_Detail.Where(itemDetail => itemDetail.HardwareId == hw.HardwareId).Count() > 0)
                    {
                        PelriLio.MessageBox.Show(AppResources.RepeatedItemsErrorStr, AppResources.Alert, MessageBoxButtons.OK
                                                      , MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1
                                                      , AppUtils.MessageBoxOption, false);
                        continue;
                    }

                    // Caps the list at 2000 with a web connection and 20 without. For example,
                    // offline with 20 already selected, further rows are skipped without a
                    // message. Connectivity is checked once, before the loop.
                    int maxAddedHardware = (hasConnectionToWeb ? 2000 : 20);
                    if (this._selectedClocks.Count < maxAddedHardware &&
                        !this._selectedClocks.Any(item => item.HardwareId == hw.HardwareId))
                    {
                        this._selectedClocks.Add(hw);
                    }
                }
            }
            this.SetFinishButtonStatus();
        }

        /// <summary>
        /// Keeps Finish and the count label in step after the list changes.
        /// </summary>
        private void SetFinishButtonStatus()
        {
            this.FinishButton.Enabled = _selectedClocks != null && _selectedClocks.Count > 0;
            this.lblSelectedHardwareCount.Text = _selectedClocks.Count.ToString();
        }

        private void AddAllButtonClick(object sender, EventArgs e)
        {
            if (IsForFirmwareUpdate)
                AddAllUpdateFirmware();

            this.SetFinishButtonStatus();
        }

        /// <summary>
        /// Applies the same checks as AddClock, but to every row of the left grid in display order,
        /// and puts the row's id and name in the duplicate warning. Returns true when it stops at a
        /// row with no bound item, and false after finishing the loop.
        /// </summary>
        private bool AddAllUpdateFirmware()
        {
            using (EOSDBEntities eosdbEntities = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
            {
                bool hasConnectionToWeb = Common.HasConnectionToWeb();

                foreach (DataGridViewRow dataGridViewRow in ClocksDataGridView.Rows)
                {
                    vwHardware hw = dataGridViewRow.DataBoundItem as vwHardware;
                    if (hw == null)
                    {
                        return true;
                    }
                    if (eosdbEntities.HardwareUpdateSetting_Detail.Where(itemDetail => itemDetail.HardwareId == hw.HardwareId).Count() > 0)
                    {
                        PelriLio.MessageBox.Show(AppResources.RepeatedItemsErrorStr + "\n" + AppResources.HardwareIdWithColonStr + " " + hw.HardwareId.ToString() + " - " + AppResources.HardwareNameWithColonStr + " " + hw.HardwareName, AppResources.Alert, MessageBoxButtons.OK
                                                      , MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1
                                                      , AppUtils.MessageBoxOption, false);
                        continue;
                    }
                    int maxAddedHardware = (hasConnectionToWeb ? 2000 : 20);
                    if (this._selectedClocks.Count < maxAddedHardware &&
                        !this._selectedClocks.Any(item => item.HardwareId == hw.HardwareId))
                    {
                        this._selectedClocks.Add(hw);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Works like Add All with the same duplicate and detail-row checks, but has no size cap
        /// and does not test IsForFirmwareUpdate.
        /// </summary>
        private void AddAllButtonClicktransferTemplate(object sender, EventArgs e)
        {
            using (EOSDBEntities eosdbEntities = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
            {
                foreach (DataGridViewRow dataGridViewRow in ClocksDataGridView.Rows)
                {
                    vwHardware hw = dataGridViewRow.DataBoundItem as vwHardware;
                    if (hw == null)
                    {
                        return;
                    }
                    if (eosdbEntities.HardwareUpdateSetting_Detail.Where(itemDetail => itemDetail.HardwareId == hw.HardwareId).Count() > 0)
                    {
                        PelriLio.MessageBox.Show(AppResources.RepeatedItemsErrorStr + "\n" + AppResources.HardwareIdWithColonStr + " " + hw.HardwareId.ToString() + " - " + AppResources.HardwareNameWithColonStr + " " + hw.HardwareName, AppResources.Alert, MessageBoxButtons.OK
                                                      , MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1
                                                      , AppUtils.MessageBoxOption, false);
                        continue;
                    }
                    if (!this._selectedClocks.Any(item => item.HardwareId == hw.HardwareId))
                    {
                        this._selectedClocks.Add(hw);
                    }
                }
            }
            this.SetFinishButtonStatus();
        }

        private void RemoveClockButtonClick(object sender, EventArgs e)
        {
            RemoveClock();
        }

        /// <summary>
        /// Walks SelectedRows from last to first because each Remove drops the row from the bound
        /// grid and shrinks SelectedRows. With 3 selected, i runs 3, 2, 1 and reads indices 2, 1,
        /// 0, all still valid. Layout is suspended during the loop.
        /// </summary>
        private void RemoveClock()
        {
            this.SelectedClocksDataGridView.SuspendLayout();
            for (int i = this.SelectedClocksDataGridView.SelectedRows.Count; i > 0; i--)
            {
                this._selectedClocks.Remove(this.SelectedClocksDataGridView.SelectedRows[i - 1].DataBoundItem as vwHardware);
            }
            this.SelectedClocksDataGridView.ResumeLayout();
            this.SetFinishButtonStatus();
        }

        private void RemoveAllButtonClick(object sender, EventArgs e)
        {

            // Clears the list in place so the grid binding survives, then updates the label and
            // Finish directly.
            _selectedClocks?.Clear();
            lblSelectedHardwareCount.Text = "0";
            FinishButton.Enabled = false;
        }

        private void SearchTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void AllPersonnelDataGridView_Enter(object sender, EventArgs e)
        {
        }

        private void SelectedPersonnelDataGridView_Enter(object sender, EventArgs e)
        {
        }

        private void txtSearchValue_Validated(object sender, EventArgs e)
        {
        }

        private void txtSearchValue_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void MainTableLayoutPanel_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Adds every selected row of the grid, not only the clicked one, and does not check
        /// IsForFirmwareUpdate.
        /// </summary>
        private void ClocksDataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            AddClock();
        }

        private void SelectedClocksDataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Removes every selected row of the right grid, not only the clicked one.
            RemoveClock();
        }

        /// <summary>
        /// Member order decides which step NextPageButtonClick's ++ moves to.
        /// </summary>
        private enum WizardState
        {
            Init,
            SelectPersons,
            SelectClocks,
            Final
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. SelectedClocksBindingSource starts bound to AllClocksBindingSource and
        /// is rebound in Load. The left grid shows HardwareId, HardwareName and HardwareGroupName,
        /// and the right grid shows HardwareId and HardwareName. Both grids are read-only, use
        /// full-row selection and take their columns only from these definitions, not generated
        /// ones.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectedClock));
            this.FilteredPersonsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.AllClocksBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.SelectedClocksBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.TabsPanel = new System.Windows.Forms.Panel();
            this.SelectClocksTabControl = new System.Windows.Forms.TabControl();
            this.SelectClocksTabPage = new System.Windows.Forms.TabPage();
            this.SelectClocksTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.SelectedClocksDataGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RemoveAllButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.RemoveClockButton = new System.Windows.Forms.Button();
            this.AddAllButton = new System.Windows.Forms.Button();
            this.ClocksDataGridView = new System.Windows.Forms.DataGridView();
            this.HardwareId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HardwareName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HardwareGroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.AddClockButton = new System.Windows.Forms.Button();
            this.SendCommandTabControl = new System.Windows.Forms.TabControl();
            this.SendCommandTabPage = new System.Windows.Forms.TabPage();
            this.FinalizeSendTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.FinishButton = new System.Windows.Forms.Button();
            this.MainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblSelectedHardwareCount = new System.Windows.Forms.Label();
            this.lblHardwareCount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.FilteredPersonsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllClocksBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectedClocksBindingSource)).BeginInit();
            this.TabsPanel.SuspendLayout();
            this.SelectClocksTabControl.SuspendLayout();
            this.SelectClocksTabPage.SuspendLayout();
            this.SelectClocksTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SelectedClocksDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClocksDataGridView)).BeginInit();
            this.SendCommandTabControl.SuspendLayout();
            this.SendCommandTabPage.SuspendLayout();
            this.FinalizeSendTableLayoutPanel.SuspendLayout();
            this.MainTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SelectedClocksBindingSource
            // 
            this.SelectedClocksBindingSource.DataSource = this.AllClocksBindingSource;
            // 
            // TabsPanel
            // 
            this.MainTableLayoutPanel.SetColumnSpan(this.TabsPanel, 4);
            this.TabsPanel.Controls.Add(this.SelectClocksTabControl);
            this.TabsPanel.Controls.Add(this.SendCommandTabControl);
            resources.ApplyResources(this.TabsPanel, "TabsPanel");
            this.TabsPanel.Name = "TabsPanel";
            // 
            // SelectClocksTabControl
            // 
            this.SelectClocksTabControl.Controls.Add(this.SelectClocksTabPage);
            resources.ApplyResources(this.SelectClocksTabControl, "SelectClocksTabControl");
            this.SelectClocksTabControl.Name = "SelectClocksTabControl";
            this.SelectClocksTabControl.SelectedIndex = 0;
            // 
            // SelectClocksTabPage
            // 
            this.SelectClocksTabPage.Controls.Add(this.SelectClocksTableLayoutPanel);
            resources.ApplyResources(this.SelectClocksTabPage, "SelectClocksTabPage");
            this.SelectClocksTabPage.Name = "SelectClocksTabPage";
            this.SelectClocksTabPage.UseVisualStyleBackColor = true;
            // 
            // SelectClocksTableLayoutPanel
            // 
            resources.ApplyResources(this.SelectClocksTableLayoutPanel, "SelectClocksTableLayoutPanel");
            this.SelectClocksTableLayoutPanel.Controls.Add(this.SelectedClocksDataGridView, 3, 1);
            this.SelectClocksTableLayoutPanel.Controls.Add(this.RemoveAllButton, 2, 4);
            this.SelectClocksTableLayoutPanel.Controls.Add(this.label4, 3, 0);
            this.SelectClocksTableLayoutPanel.Controls.Add(this.RemoveClockButton, 2, 3);
            this.SelectClocksTableLayoutPanel.Controls.Add(this.AddAllButton, 2, 2);
            this.SelectClocksTableLayoutPanel.Controls.Add(this.ClocksDataGridView, 1, 1);
            this.SelectClocksTableLayoutPanel.Controls.Add(this.label5, 1, 0);
            this.SelectClocksTableLayoutPanel.Controls.Add(this.AddClockButton, 2, 1);
            this.SelectClocksTableLayoutPanel.Name = "SelectClocksTableLayoutPanel";
            // 
            // SelectedClocksDataGridView
            // 
            this.SelectedClocksDataGridView.AllowUserToAddRows = false;
            this.SelectedClocksDataGridView.AllowUserToDeleteRows = false;
            this.SelectedClocksDataGridView.AllowUserToResizeColumns = false;
            this.SelectedClocksDataGridView.AllowUserToResizeRows = false;
            this.SelectedClocksDataGridView.AutoGenerateColumns = false;
            this.SelectedClocksDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SelectedClocksDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            this.SelectedClocksDataGridView.DataSource = this.SelectedClocksBindingSource;
            resources.ApplyResources(this.SelectedClocksDataGridView, "SelectedClocksDataGridView");
            this.SelectedClocksDataGridView.Name = "SelectedClocksDataGridView";
            this.SelectedClocksDataGridView.ReadOnly = true;
            this.SelectedClocksDataGridView.RowHeadersVisible = false;
            this.SelectClocksTableLayoutPanel.SetRowSpan(this.SelectedClocksDataGridView, 4);
            this.SelectedClocksDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.SelectedClocksDataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.SelectedClocksDataGridView_CellMouseDoubleClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "HardwareId";
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "HardwareName";
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // RemoveAllButton
            // 
            resources.ApplyResources(this.RemoveAllButton, "RemoveAllButton");
            this.RemoveAllButton.Name = "RemoveAllButton";
            this.RemoveAllButton.UseVisualStyleBackColor = true;
            this.RemoveAllButton.Click += new System.EventHandler(this.RemoveAllButtonClick);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // RemoveClockButton
            // 
            resources.ApplyResources(this.RemoveClockButton, "RemoveClockButton");
            this.RemoveClockButton.Name = "RemoveClockButton";
            this.RemoveClockButton.UseVisualStyleBackColor = true;
            this.RemoveClockButton.Click += new System.EventHandler(this.RemoveClockButtonClick);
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
            this.ClocksDataGridView.AutoGenerateColumns = false;
            this.ClocksDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ClocksDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.HardwareId,
            this.HardwareName,
            this.HardwareGroupName});
            this.ClocksDataGridView.DataSource = this.AllClocksBindingSource;
            resources.ApplyResources(this.ClocksDataGridView, "ClocksDataGridView");
            this.ClocksDataGridView.Name = "ClocksDataGridView";
            this.ClocksDataGridView.ReadOnly = true;
            this.ClocksDataGridView.RowHeadersVisible = false;
            this.SelectClocksTableLayoutPanel.SetRowSpan(this.ClocksDataGridView, 4);
            this.ClocksDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ClocksDataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.ClocksDataGridView_CellMouseDoubleClick);
            // 
            // HardwareId
            // 
            this.HardwareId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.HardwareId.DataPropertyName = "HardwareId";
            resources.ApplyResources(this.HardwareId, "HardwareId");
            this.HardwareId.Name = "HardwareId";
            this.HardwareId.ReadOnly = true;
            // 
            // HardwareName
            // 
            this.HardwareName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.HardwareName.DataPropertyName = "HardwareName";
            resources.ApplyResources(this.HardwareName, "HardwareName");
            this.HardwareName.Name = "HardwareName";
            this.HardwareName.ReadOnly = true;
            // 
            // HardwareGroupName
            // 
            this.HardwareGroupName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.HardwareGroupName.DataPropertyName = "HardwareGroupName";
            resources.ApplyResources(this.HardwareGroupName, "HardwareGroupName");
            this.HardwareGroupName.Name = "HardwareGroupName";
            this.HardwareGroupName.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // AddClockButton
            // 
            resources.ApplyResources(this.AddClockButton, "AddClockButton");
            this.AddClockButton.Name = "AddClockButton";
            this.AddClockButton.UseVisualStyleBackColor = true;
            this.AddClockButton.Click += new System.EventHandler(this.AddClockButtonClick);
            // 
            // SendCommandTabControl
            // 
            this.SendCommandTabControl.Controls.Add(this.SendCommandTabPage);
            resources.ApplyResources(this.SendCommandTabControl, "SendCommandTabControl");
            this.SendCommandTabControl.Name = "SendCommandTabControl";
            this.SendCommandTabControl.SelectedIndex = 0;
            // 
            // SendCommandTabPage
            // 
            this.SendCommandTabPage.Controls.Add(this.FinalizeSendTableLayoutPanel);
            resources.ApplyResources(this.SendCommandTabPage, "SendCommandTabPage");
            this.SendCommandTabPage.Name = "SendCommandTabPage";
            this.SendCommandTabPage.UseVisualStyleBackColor = true;
            // 
            // FinalizeSendTableLayoutPanel
            // 
            resources.ApplyResources(this.FinalizeSendTableLayoutPanel, "FinalizeSendTableLayoutPanel");
            this.FinalizeSendTableLayoutPanel.Controls.Add(this.label8, 0, 0);
            this.FinalizeSendTableLayoutPanel.Controls.Add(this.radioButton1, 0, 1);
            this.FinalizeSendTableLayoutPanel.Controls.Add(this.radioButton2, 0, 3);
            this.FinalizeSendTableLayoutPanel.Controls.Add(this.groupBox1, 0, 2);
            this.FinalizeSendTableLayoutPanel.Controls.Add(this.groupBox2, 0, 4);
            this.FinalizeSendTableLayoutPanel.Name = "FinalizeSendTableLayoutPanel";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // FinishButton
            // 
            resources.ApplyResources(this.FinishButton, "FinishButton");
            this.FinishButton.Name = "FinishButton";
            this.FinishButton.UseVisualStyleBackColor = true;
            this.FinishButton.Click += new System.EventHandler(this.FinishButtonClick);
            // 
            // MainTableLayoutPanel
            // 
            resources.ApplyResources(this.MainTableLayoutPanel, "MainTableLayoutPanel");
            this.MainTableLayoutPanel.Controls.Add(this.TabsPanel, 0, 0);
            this.MainTableLayoutPanel.Controls.Add(this.FinishButton, 3, 1);
            this.MainTableLayoutPanel.Controls.Add(this.lblSelectedHardwareCount, 2, 1);
            this.MainTableLayoutPanel.Controls.Add(this.lblHardwareCount, 0, 1);
            this.MainTableLayoutPanel.Name = "MainTableLayoutPanel";
            this.MainTableLayoutPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.MainTableLayoutPanel_Paint);
            // 
            // lblSelectedHardwareCount
            // 
            this.lblSelectedHardwareCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblSelectedHardwareCount, "lblSelectedHardwareCount");
            this.lblSelectedHardwareCount.Name = "lblSelectedHardwareCount";
            // 
            // lblHardwareCount
            // 
            this.lblHardwareCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblHardwareCount, "lblHardwareCount");
            this.lblHardwareCount.Name = "lblHardwareCount";
            // 
            // FrmSelectedClock
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainTableLayoutPanel);
            this.Name = "FrmSelectedClock";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FrmSelectedClock_Load);
            ((System.ComponentModel.ISupportInitialize)(this.FilteredPersonsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllClocksBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectedClocksBindingSource)).EndInit();
            this.TabsPanel.ResumeLayout(false);
            this.SelectClocksTabControl.ResumeLayout(false);
            this.SelectClocksTabPage.ResumeLayout(false);
            this.SelectClocksTableLayoutPanel.ResumeLayout(false);
            this.SelectClocksTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SelectedClocksDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClocksDataGridView)).EndInit();
            this.SendCommandTabControl.ResumeLayout(false);
            this.SendCommandTabPage.ResumeLayout(false);
            this.FinalizeSendTableLayoutPanel.ResumeLayout(false);
            this.FinalizeSendTableLayoutPanel.PerformLayout();
            this.MainTableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
