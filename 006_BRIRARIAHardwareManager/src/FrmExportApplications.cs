/*
 * Runs a ribbon-hosted Windows Forms screen that lists export application records from the
 * database in a grid and lets the user add, edit and delete them through an inline panel. The grid
 * is bound to an in-memory DataTable that is rebuilt from the database on load and after each save
 * or delete. A hidden IsActive column drives an image column during cell formatting. New and Edit
 * fill the panel and a checkbox tree of hardware groups and hardware. The OK handler validates the
 * input, writes the record with up to five attempts, then adds or removes hardware links. The
 * _inNewEditMode, _inEditMode and _isInternal flags coordinate row selection, insert versus
 * update, and the tree's check cascade.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrirariaClocks;
using BRIRARIA.Components;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Form for manage export applications.
    /// </summary>
    public class FrmExportApplications : Form, IRibbonTabForm
    {
        /// <summary>
        /// Table of export applications shown in grid view.
        /// </summary>
        private DataTable _dtExportApps;
        /// <summary>
        /// Ribbon button for add new app.
        /// </summary>
        private RibbonButton _ribbonNewApp;
        /// <summary>
        /// Ribbon button for edit app.
        /// </summary>
        private RibbonButton _ribbonEditApp;
        /// <summary>
        /// Ribbon button for delete app.
        /// </summary>
        private RibbonButton _ribbonDeleteApp;
        /// <summary>
        /// Ribbon ok button.
        /// </summary>
        private RibbonButton _ribbonOkBtn;
        /// <summary>
        /// Ribbon cancel button.
        /// </summary>
        private RibbonButton _ribbonCancelBtn;
        /// <summary>
        /// True if grid view is in new record edit mode.
        /// </summary>
        private bool _inNewEditMode;
        /// <summary>
        /// True if grid view is in edit mode.
        /// </summary>
        private bool _inEditMode;
        /// <summary>
        /// Selected get record start date time.
        /// </summary>
        private DateTime _getRecStartDateTime;
        /// <summary>
        /// True if it's in internal mode.
        /// </summary>
        private bool _isInternal;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Bound to _dtExportApps; row selection here feeds GetCurrentApplicationId, Edit and
        /// Delete.
        /// </summary>
        private GridLineDataGridView exportApps;
        private Panel newEditPanel;
        private TextBox confirmPassword;
        private Label label4;
        private TextBox password;
        private Label label3;
        private TextBox login;
        private Label label2;
        private TextBox applicationName;
        private Label label1;
        /// <summary>
        /// Item index is cast to and from the DateType enum, so items must stay in enum order.
        /// </summary>
        private ComboBox dateType;
        private Label label5;
        private CheckBox isActive;
        private Label label6;
        private CheckBox getRecordStartTime;
        /// <summary>
        /// Its text "..." means no start date has been picked; RibbonBtnOkClick checks for it.
        /// </summary>
        private GlassButton btnGetRecStartDateTime;
        /// <summary>
        /// Two-level checkbox tree: group nodes carry a group id in Tag, their children carry a
        /// hardware id.
        /// </summary>
        private TreeView hardwares;
        private ImageList imageList1;
        /// <summary>
        /// Ribbon tab of this form.
        /// </summary>
        public RibbonTab RibbonTab { get; set; }
        /// <summary>
        /// Current service export application.
        /// </summary>
        private int _currentServiceExportApplicationId = -1;
        /// <summary>
        /// Initialize FrmExportApplications.
        /// </summary>
        public FrmExportApplications()
        {
            // Must run before PrepareExportAppsGridView, which uses the exportApps grid created
            // here.
            InitializeComponent();

            // Only the grid columns are built here; ribbon buttons wait until Load, when the host
            // has set RibbonTab.
            PrepareExportAppsGridView();
        }
        /// <summary>
        /// Prepare export application form.
        /// </summary>
        private void PrepareExportApplicationForm()
        {
            // Items are rebuilt in Enum.GetValues order; the index casts in Edit and
            // RibbonBtnOkClick hold only while the enum values run 0, 1, 2 in that order.
            dateType.Items.Clear();
            foreach (DateType dateTypeName in Enum.GetValues(typeof(DateType)))
            {
                dateType.Items.Add(BRIRARIATypesToString.DateTypeToString(dateTypeName));
            }
            dateType.SelectedIndex = 0;

            // Rebuilding the tree also clears every check left over from a previous new or edit
            // session.
            hardwares.Nodes.Clear();
            using (var db = DALUtils.CreateNewEOSDB(false))
            {
                // Groups become top-level nodes with image 0 and hardware becomes child nodes with
                // image 1. FindHardwareNode and GetCheckedNodes scan only the child level, so a
                // group id in Tag is never matched as a hardware id.
                foreach (var group in db.HardwareGroups)
                {
                    var groupNode = hardwares.Nodes.Add(group.HardwareGroupName);
                    groupNode.Tag = group.HardwareGroupId;
                    groupNode.ImageIndex = 0;
                    groupNode.SelectedImageIndex = 0;
                    foreach (var hardware in group.Hardwares)
                    {
                        var hardwareNode = groupNode.Nodes.Add(hardware.HardwareName);
                        hardwareNode.Tag = hardware.HardwareId;
                        hardwareNode.ImageIndex = 1;
                        hardwareNode.SelectedImageIndex = 1;
                    }
                }
            }
        }
        /// <summary>
        /// On form load.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">any parameters</param>
        void FrmExportApplicationsLoad(object sender, EventArgs e)
        {
            // Order matters: UpdateExportAppsGridView sets Enabled on the ribbon buttons, which
            // exist only after PrepareRibbonTab. PrepareRibbonTab itself needs RibbonTab to be
            // assigned before the form loads.
            PrepareRibbonTab();
            UpdateExportAppsGridView();
        }
        /// <summary>
        /// Prepare grid view for show export application
        /// </summary>
        private void PrepareExportAppsGridView()
        {
            _dtExportApps = new DataTable("exportApps");
            var dc = new DataColumn { DataType = Type.GetType("System.Int32"), ColumnName = @"ApplicationId" };
            _dtExportApps.Columns.Add(dc);
            dc = new DataColumn { DataType = Type.GetType("System.String"), ColumnName = @"ApplicationName",
                Caption = AppResources.ApplicationNameStr };
            _dtExportApps.Columns.Add(dc);
            dc = new DataColumn { DataType = Type.GetType("System.String"), ColumnName = @"DateType",
                Caption = AppResources.DateTypeStr };
            _dtExportApps.Columns.Add(dc);
            dc = new DataColumn { DataType = Type.GetType("System.String"), ColumnName = @"GetRecStartDateTime",
                Caption = AppResources.GetRecStartDateTimeStr };
            _dtExportApps.Columns.Add(dc);
            dc = new DataColumn { DataType = Type.GetType("System.String"), ColumnName = @"Login",
                Caption = AppResources.LoginStr};
            _dtExportApps.Columns.Add(dc);
            dc = new DataColumn { DataType = Type.GetType("System.Boolean"), ColumnName = @"IsActive",
                Caption = AppResources.IsActiveStr };
            _dtExportApps.Columns.Add(dc);
            exportApps.DataSource = _dtExportApps;
            for (var i = 0; i < exportApps.Columns.Count; i++)
            {
                exportApps.Columns[i].HeaderText = _dtExportApps.Columns[i].Caption;
            }
            // Hidden but still read: ApplicationId by GetCurrentApplicationId, and IsActive by
            // ExportAppsCellFormatting.
            exportApps.Columns[@"ApplicationId"].Visible = false;
            exportApps.Columns[@"IsActive"].Visible = false;

            // NullValue = null makes an inactive row show an empty cell instead of the image
            // column's default placeholder picture.
            var actColumn = new DataGridViewImageColumn
            {
                DefaultCellStyle = { NullValue = null },
                ImageLayout = DataGridViewImageCellLayout.Normal,
                Name = @"IsActiveImg",
                HeaderText = AppResources.IsActiveStr,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                Width = 80
            };
            exportApps.Columns.Insert(0, actColumn);
        }
        /// <summary>
        /// Prepare the main form ribbon tab.
        /// </summary>
        private void PrepareRibbonTab()
        {
            // Edit and Delete start disabled; ExportAppsRowEnter enables them once a row becomes
            // current.
            var ribbonPanel = new RibbonPanel(AppResources.ApplicationsStr)
            {
                ButtonMoreEnabled = false,
                ButtonMoreVisible = false
            };

            _ribbonNewApp = new RibbonButton(AppResources.NewApplicationStr);
            _ribbonNewApp.Click += RibbonBtnNewAppClick;
            _ribbonNewApp.Image = Properties.Resources.ExportToApplication;
            ribbonPanel.Items.Add(_ribbonNewApp);
            _ribbonEditApp = new RibbonButton(AppResources.EditApplicationStr);
            _ribbonEditApp.Click += RibbonBtnEditAppClick;
            _ribbonEditApp.Image = Properties.Resources.ExportToApplicationEdit;
            _ribbonEditApp.Enabled = false;
            ribbonPanel.Items.Add(_ribbonEditApp);
            _ribbonDeleteApp = new RibbonButton(AppResources.DeleteApplicationStr);
            _ribbonDeleteApp.Click += RibbonBtnDeleteAppClick;
            _ribbonDeleteApp.Image = Properties.Resources.ExportToApplicationDelete;
            _ribbonDeleteApp.Enabled = false;
            ribbonPanel.Items.Add(_ribbonDeleteApp);

            // Save and Cancel go into the tab's first panel. That is ribbonPanel only if the tab
            // had no panels before this call.
            RibbonTab.Panels.Add(ribbonPanel);

            _ribbonOkBtn = new RibbonButton(AppResources.SaveStr);
            _ribbonOkBtn.Click += RibbonBtnOkClick;
            _ribbonOkBtn.Image = Properties.Resources.Save;
            _ribbonOkBtn.Enabled = false;
            RibbonTab.Panels[0].Items.Add(_ribbonOkBtn);
            _ribbonCancelBtn = new RibbonButton(AppResources.CancelStr);
            _ribbonCancelBtn.Click += RibbonBtnCancelClick;
            _ribbonCancelBtn.Image = Properties.Resources.Delete;
            _ribbonCancelBtn.Enabled = false;
            RibbonTab.Panels[0].Items.Add(_ribbonCancelBtn);
        }
        /// <summary>
        /// Update export applications grid view.
        /// </summary>
        private void UpdateExportAppsGridView()
        {
            // The table is about to be cleared, so any selection is gone until RowEnter fires
            // again.
            _ribbonEditApp.Enabled = false;
            _ribbonDeleteApp.Enabled = false;

            using (var db = DALUtils.CreateNewEOSDB(false))
            {
                // The progress bar is sized with a count query, then advanced by one for each row.
                // BeginApplicationWork and EndApplicationWork must stay paired.
                AppUtils.BeginApplicationWork(AppResources.LoadingExportApplicationsStr,
                                              db.ServiceExportApplications.Count());
                // Clear removes the rows but keeps the columns built in PrepareExportAppsGridView.
                _dtExportApps.Clear();
                foreach (var app in db.ServiceExportApplications)
                {
                    var newRow = _dtExportApps.NewRow();
                    newRow[@"ApplicationId"] = app.ApplicationId;
                    newRow[@"ApplicationName"] = app.ApplicationName;
                    newRow[@"DateType"] = BRIRARIATypesToString.DateTypeToString(app.DateType);
                    // StartDateTime is nullable and is read only when StartDateTimeIsActive is
                    // set; otherwise the cell shows the localized "all" text.
                    if (app.StartDateTimeIsActive)
                    {
                        newRow[@"GetRecStartDateTime"] = AppUtils.FormatDateTime(app.StartDateTime.Value, true, false);
                    }
                    else
                    {
                        newRow[@"GetRecStartDateTime"] = AppResources.AllStr;
                    }
                    newRow[@"Login"] = app.Login;
                    newRow[@"IsActive"] = app.IsActive;
                    _dtExportApps.Rows.Add(newRow);
                    AppUtils.DoApplicationProgress(1);
                }
                AppUtils.EndApplicationWork();
            }
        }
        /// <summary>
        /// On new application button clicked.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">any parameter</param>
        void RibbonBtnNewAppClick(object sender, EventArgs e)
        {
            // Resets the date type combo and rebuilds an unchecked hardware tree.
            PrepareExportApplicationForm();

            // Makes RibbonBtnOkClick create and insert a new record instead of reloading one.
            _inEditMode = false;

            applicationName.Text = string.Empty;
            dateType.SelectedIndex = 0;
            getRecordStartTime.Checked = false;
            login.Text = string.Empty;
            password.Text = string.Empty;
            confirmPassword.Text = string.Empty;
            isActive.Checked = false;

            _ribbonNewApp.Enabled = false;
            _ribbonEditApp.Enabled = false;
            _ribbonDeleteApp.Enabled = false;
            _ribbonOkBtn.Enabled = true;
            _ribbonCancelBtn.Enabled = true;
            newEditPanel.Visible = true;
            // Set for both new and edit; while it is true, ExportAppsRowEnter leaves Edit and
            // Delete disabled.
            _inNewEditMode = true;
            applicationName.Focus();
        }
        /// <summary>
        /// Get current application id of grid view.
        /// </summary>
        /// <returns>current application id</returns>
        public int GetCurrentApplicationId()
        {
            // Requires at least one selected row, otherwise indexing SelectedRows throws. Edit and
            // Delete check the count before calling this.
            return (int)exportApps.SelectedRows[0].Cells[@"ApplicationId"].Value;
        }
        /// <summary>
        /// Find a hardware node in hardware tree view.
        /// </summary>
        /// <param name="hardwareId">hardware id.</param>
        /// <returns>TreeNode if the hardware find otherwise null.</returns>
        private TreeNode FindHardwareNode(int hardwareId)
        {
            // Linear scan of the hardware level only; returns the first node whose id matches, or
            // null when that hardware is no longer in the tree.
            for (int i = 0; i < hardwares.Nodes.Count; i++)
            {
                for (int j = 0; j < hardwares.Nodes[i].Nodes.Count; j++)
                {
                    if ((int)hardwares.Nodes[i].Nodes[j].Tag == hardwareId)
                        return hardwares.Nodes[i].Nodes[j];
                }
            }

            return null;
        }
        /// <summary>
        /// Edit current application.
        /// </summary>
        private void Edit()
        {
            // With nothing selected, Edit does nothing and the panel stays as it was.
            if (exportApps.SelectedRows.Count == 0)
                return;

            using (var db = DALUtils.CreateNewEOSDB(false))
            {
                // Kept in a field so RibbonBtnOkClick can reload the same record later in its own
                // database context.
                _currentServiceExportApplicationId = GetCurrentApplicationId();
                var app = db.GetServiceExportApplication(_currentServiceExportApplicationId);
                // If the record no longer exists, nothing is shown and the form stays in browse
                // mode.
                if (app != null)
                {
                    PrepareExportApplicationForm();
                    applicationName.Text = app.ApplicationName;
                    // Relies on DateType values matching combo indices, as built in
                    // PrepareExportApplicationForm.
                    dateType.SelectedIndex = (int)app.DateType;
                    getRecordStartTime.Checked = app.StartDateTimeIsActive;
                    // The date is loaded only when active. When the checkbox changes to unchecked,
                    // its handler resets the button text to "...".
                    if (getRecordStartTime.Checked)
                    {
                        _getRecStartDateTime = app.StartDateTime.Value;
                        btnGetRecStartDateTime.Text = AppUtils.FormatDateTime(_getRecStartDateTime, true, false);
                    }
                    login.Text = app.Login;
                    password.Text = app.Password;
                    confirmPassword.Text = app.Password;
                    isActive.Checked = app.IsActive;

                    // Suppresses the AfterCheck cascade. Without it, checking a parent at the next
                    // step would check every child of that group, including hardware not linked to
                    // this application.
                    _isInternal = true;
                    foreach (var appHardware in app.ApplicationHardwares)
                    {
                        var node = FindHardwareNode(appHardware.HardwareId);
                        if (node != null)
                        {
                            node.Checked = true;
                            node.Parent.Checked = true;
                        }
                    }
                    _isInternal = false;

                    _ribbonNewApp.Enabled = false;
                    _ribbonEditApp.Enabled = false;
                    _ribbonDeleteApp.Enabled = false;
                    _ribbonOkBtn.Enabled = true;
                    _ribbonCancelBtn.Enabled = true;
                    newEditPanel.Visible = true;
                    _inNewEditMode = true;
                    applicationName.Focus();
                    // Set last, so the OK handler updates the loaded record instead of inserting a
                    // new one.
                    _inEditMode = true;
                }
            }
        }
        /// <summary>
        /// On edit app button clicked.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">any parameter</param>
        void RibbonBtnEditAppClick(object sender, EventArgs e)
        {
            Edit();
        }
        /// <summary>
        /// Delete current application from database.
        /// </summary>
        private void Delete()
        {
            if (exportApps.SelectedRows.Count == 0)
                return;

            // Button2 (No) is the default button. Only an explicit No answer stops here; any other
            // result proceeds to delete.
            if (PelriLio.MessageBox.Show(AppResources.ConfirmDeleteStr, AppResources.ConfirmationStr,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2,
                    AppUtils.MessageBoxOption, false) == DialogResult.No)
                return;

            using (var db = DALUtils.CreateNewEOSDB(false))
            {
                // Deletes by the selected row's hidden id, in a short-lived context.
                db.DeleteServiceExportApplication(GetCurrentApplicationId());
            }

            // Reloading the grid also disables Edit and Delete until a row is entered again.
            UpdateExportAppsGridView();
        }
        /// <summary>
        /// On export application delete button clicked.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">any parameter</param>
        void RibbonBtnDeleteAppClick(object sender, EventArgs e)
        {
            Delete();
        }
        /// <summary>
        /// Get checked nodes of tree view.
        /// </summary>
        /// <returns>TreeNode list</returns>
        private List<TreeNode> GetCheckedNodes()
        {
            // Returns checked hardware nodes only, never group nodes. Example: group A with h1
            // checked and h2 unchecked gives [h1], whether or not A itself is checked.
            var retVal = new List<TreeNode>();
            for (int i = 0; i < hardwares.Nodes.Count; i++)
            {
                for (int j = 0; j < hardwares.Nodes[i].Nodes.Count; j++)
                {
                    if (hardwares.Nodes[i].Nodes[j].Checked)
                        retVal.Add(hardwares.Nodes[i].Nodes[j]);
                }
            }

            return retVal;
        }
        /// <summary>
        /// Save current export application.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">any parameter</param>
        void RibbonBtnOkClick(object sender, EventArgs e)
        {
            // Checks run in order: matching passwords, at least one hardware, then a picked date.
            // The first failure shows an error and leaves the panel open with its input.
            if (password.Text != confirmPassword.Text)
            {
                PelriLio.MessageBox.Show(AppResources.PasswordMatchErrorStr, AppResources.ErrorStr, MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                return;
            }            

            var nodes = GetCheckedNodes();
            if (nodes.Count == 0)
            {
                PelriLio.MessageBox.Show(AppResources.HardwareNotSelectedStr, AppResources.ErrorStr, MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                return;
            }

            // The button is enabled exactly when the start-time checkbox is checked. Its "..."
            // text then means the box was ticked but no date was picked.
            if (btnGetRecStartDateTime.Enabled && btnGetRecStartDateTime.Text == @"...")
            {
                PelriLio.MessageBox.Show(AppResources.InvalidDateTimeStr, AppResources.ErrorStr, MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                return;
            }

            using (var db = DALUtils.CreateNewEOSDB(false))
            {
                ServiceExportApplication app;
                // Insert or update depends on _inEditMode. In edit mode the record is reloaded by
                // the id stored in Edit, not taken from the grid.
                if (!_inEditMode)
                {
                    app = new ServiceExportApplication();
                }
                else
                {
                    app = db.GetServiceExportApplication(_currentServiceExportApplicationId);
                }
                app.ApplicationName = applicationName.Text;
                app.DateType = (DateType)dateType.SelectedIndex;
                app.StartDateTimeIsActive = getRecordStartTime.Checked;
                if (getRecordStartTime.Checked)
                {
                    app.StartDateTime = _getRecStartDateTime;
                }
                else
                {
                    // When the start date is off, the stored StartDateTime is just the current
                    // time; the grid ignores it and shows the "all" text.
                    app.StartDateTime = DateTime.Now;
                }
                app.Login = login.Text;
                app.Password = password.Text;
                app.IsActive = isActive.Checked;
                if (!_inEditMode)
                {
                    db.ServiceExportApplications.InsertOnSubmit(app);
                }

                // Retry for resolve version error.
                for (int i = 0; i < 5; i++)
                {
                    try
                    {
                        db.SubmitChanges();
                        break;
                    }
                    catch (Exception ex)
                    {
                        if (i == 4)
                        {
                            PelriLio.MessageBox.Show(ex.Message, AppResources.ErrorStr, MessageBoxButtons.OK,
                                MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                            return;
                        }
                        Thread.Sleep(1000);
                    }
                }

                if (_inEditMode)
                {
                    // Edit mode only: queues removal of links whose hardware is unchecked or no
                    // longer present in the tree.
                    foreach (var appHardware in app.ApplicationHardwares)
                    {
                        var node = FindHardwareNode(appHardware.HardwareId);
                        if (node == null || !node.Checked)
                            db.ServiceExportApplicationHardwares.DeleteOnSubmit(appHardware);
                    }
                }

                // Each checked hardware id that the application does not already link to gets a
                // new link object.
                for (int i = 0; i < nodes.Count; i++)
                {
                    bool needAdd = true;
                    foreach (var appHardware in app.ApplicationHardwares)
                    {
                        if ((int)nodes[i].Tag == appHardware.HardwareId)
                        {
                            needAdd = false;
                            break;
                        }
                    }

                    if (needAdd)
                    {
                        // The new link is tied to the application only through its Application
                        // property; no separate insert call is made here.
                        var appHardware = new ServiceExportApplicationHardware 
                        { 
                            HardwareId = (int)nodes[i].Tag, 
                            Application = app
                        };
                    }
                }

                // Same five-attempt pattern for the link changes. A failure here leaves the
                // application row from the first submit saved without these link changes.
                for (int i = 0; i < 5; i++)
                {
                    try
                    {
                        db.SubmitChanges();
                        break;
                    }
                    catch(Exception ex)
                    {
                        if (i == 4)
                        {
                            PelriLio.MessageBox.Show(ex.Message, AppResources.ErrorStr, MessageBoxButtons.OK,
                                MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                            return;
                        }
                        Thread.Sleep(1000);
                    }
                }
            }

            // Back to browse mode. The refresh below disables Edit and Delete again until a row is
            // entered.
            _ribbonNewApp.Enabled = true;
            _ribbonEditApp.Enabled = true;
            _ribbonDeleteApp.Enabled = true;
            _ribbonOkBtn.Enabled = false;
            _ribbonCancelBtn.Enabled = false;
            newEditPanel.Visible = false;
            _inNewEditMode = false;
            UpdateExportAppsGridView();
        }
        /// <summary>
        /// On cancel current export application.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">any parameter</param>
        void RibbonBtnCancelClick(object sender, EventArgs e)
        {
            // Discards the panel's contents without touching the database. Edit and Delete are
            // enabled even with no row selected, because both guard against an empty selection
            // themselves.
            _ribbonNewApp.Enabled = true;
            _ribbonEditApp.Enabled = true;
            _ribbonDeleteApp.Enabled = true;
            _ribbonOkBtn.Enabled = false;
            _ribbonCancelBtn.Enabled = false;
            newEditPanel.Visible = false;
            _inNewEditMode = false;
        }
        /// <summary>
        /// Format Grid view cells.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">parameters</param>
        private void ExportAppsCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the image column is formatted: active rows get the icon from the hidden
            // IsActive cell of the same row, and inactive rows get null, which shows blank.
            if (exportApps.Columns[e.ColumnIndex].Name.Equals("IsActiveImg"))
            {
                if ((bool)exportApps.Rows[e.RowIndex].Cells[@"IsActive"].Value)
                {
                    e.Value = Properties.Resources.Active1;
                    return;
                }

                e.Value = null;
            }
        }
        /// <summary>
        /// Save form data.
        /// </summary>
        /// <returns>RibbonTabFormSaveState</returns>
        public RibbonTabFormSaveState Save()
        {
            // Always reports Canceled; records are written only by RibbonBtnOkClick.
            return RibbonTabFormSaveState.Canceled;
        }
        /// <summary>
        /// Export apps row enter.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">cell index in row</param>
        private void ExportAppsRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A negative index is a header row. While the panel is open, a selection change
                // must not re-enable Edit or Delete. Any exception in this handler is swallowed.
                if (e.RowIndex < 0 || _inNewEditMode)
                    return;
                    
                _ribbonEditApp.Enabled = true;
                _ribbonDeleteApp.Enabled = true;
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// On export app double clicked.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">cell index</param>
        private void ExportAppsCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Runs even while the panel is already open, reloading it with the double-clicked
            // row's record.
            Edit();
        }
        /// <summary>
        /// Get record start time check box changed.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">any parameter</param>
        private void GetRecordStartTimeCheckedChanged(object sender, EventArgs e)
        {
            // Keeps the button enabled only while the checkbox is checked. Unchecking resets the
            // text to "..." but leaves _getRecStartDateTime holding the last picked value.
            btnGetRecStartDateTime.Enabled = getRecordStartTime.Checked;
            if (!btnGetRecStartDateTime.Enabled)
            {
                btnGetRecStartDateTime.Text = @"...";
            }
        }
        /// <summary>
        /// Show datetime form for get record start time.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">any parameter</param>
        private void BtnGetRecStartDateTimeClick(object sender, EventArgs e)
        {
            // The dialog starts at the current time. Only OK stores a value; Cancel keeps the
            // previous pick and button text.
            var frm = new FrmDateTime(true) { DateTime = DateTime.Now };
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _getRecStartDateTime = frm.DateTime;
                btnGetRecStartDateTime.Text = AppUtils.FormatDateTime(_getRecStartDateTime, true, false);
            }
        }
        /// <summary>
        /// Automatically checking/unchecking child/parent nodes.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">EventArgs</param>
        private void HardwaresAfterCheck(Object sender, TreeViewEventArgs e)
        {
            // Setting Checked from inside this handler or from Edit raises AfterCheck again. This
            // guard stops those nested events from cascading further.
            if (_isInternal)
                return;

            // A group node copies its own state to every child. The guard keeps those child
            // changes from recomputing the group.
            if (e.Node.Parent == null)
            {
                _isInternal = true;
                for (int i = 0; i < e.Node.Nodes.Count; i++)
                {
                    e.Node.Nodes[i].Checked = e.Node.Checked;
                }
                _isInternal = false;
                return;
            }

            // For a child node, the parent ends up checked exactly when at least one sibling is
            // checked. Example: with h1 and h2 checked, unchecking h1 keeps the group checked;
            // unchecking h2 as well unchecks it. Checking the group this way does not check the
            // other children, because of the guard.
            bool atLeastOneChecked = false;

            for (int i = 0; i < e.Node.Parent.Nodes.Count; i++)
            {
                if (e.Node.Parent.Nodes[i].Checked == true)
                {
                    atLeastOneChecked = true;
                    break;
                }
            }

            _isInternal = true;
            e.Node.Parent.Checked = atLeastOneChecked;
            _isInternal = false;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns imageList1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(FrmExportApplications));
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new DataGridViewCellStyle();
            var dataGridViewCellStyle4 = new DataGridViewCellStyle();
            var dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.newEditPanel = new Panel();
            this.hardwares = new TreeView();
            this.imageList1 = new ImageList(this.components);
            this.btnGetRecStartDateTime = new GlassButton();
            this.getRecordStartTime = new CheckBox();
            this.label6 = new Label();
            this.dateType = new ComboBox();
            this.label5 = new Label();
            this.isActive = new CheckBox();
            this.confirmPassword = new TextBox();
            this.label4 = new Label();
            this.password = new TextBox();
            this.label3 = new Label();
            this.login = new TextBox();
            this.label2 = new Label();
            this.applicationName = new TextBox();
            this.label1 = new Label();
            this.exportApps = new GridLineDataGridView();
            this.newEditPanel.SuspendLayout();
            ((ISupportInitialize)(this.exportApps)).BeginInit();
            this.SuspendLayout();
            // 
            // newEditPanel
            // 
            this.newEditPanel.AccessibleDescription = null;
            this.newEditPanel.AccessibleName = null;
            resources.ApplyResources(this.newEditPanel, "newEditPanel");
            this.newEditPanel.BackgroundImage = null;
            this.newEditPanel.Controls.Add(this.hardwares);
            this.newEditPanel.Controls.Add(this.btnGetRecStartDateTime);
            this.newEditPanel.Controls.Add(this.getRecordStartTime);
            this.newEditPanel.Controls.Add(this.label6);
            this.newEditPanel.Controls.Add(this.dateType);
            this.newEditPanel.Controls.Add(this.label5);
            this.newEditPanel.Controls.Add(this.isActive);
            this.newEditPanel.Controls.Add(this.confirmPassword);
            this.newEditPanel.Controls.Add(this.label4);
            this.newEditPanel.Controls.Add(this.password);
            this.newEditPanel.Controls.Add(this.label3);
            this.newEditPanel.Controls.Add(this.login);
            this.newEditPanel.Controls.Add(this.label2);
            this.newEditPanel.Controls.Add(this.applicationName);
            this.newEditPanel.Controls.Add(this.label1);
            this.newEditPanel.Font = null;
            this.newEditPanel.Name = "newEditPanel";
            // 
            // hardwares
            // 
            this.hardwares.AccessibleDescription = null;
            this.hardwares.AccessibleName = null;
            resources.ApplyResources(this.hardwares, "hardwares");
            this.hardwares.BackgroundImage = null;
            this.hardwares.CheckBoxes = true;
            this.hardwares.Font = null;
            this.hardwares.FullRowSelect = true;
            this.hardwares.ImageList = this.imageList1;
            this.hardwares.Name = "hardwares";
            this.hardwares.AfterCheck += new TreeViewEventHandler(this.HardwaresAfterCheck);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "DefineServer.png");
            this.imageList1.Images.SetKeyName(1, "DeviceConnected.png");
            // 
            // btnGetRecStartDateTime
            // 
            this.btnGetRecStartDateTime.AccessibleDescription = null;
            this.btnGetRecStartDateTime.AccessibleName = null;
            resources.ApplyResources(this.btnGetRecStartDateTime, "btnGetRecStartDateTime");
            this.btnGetRecStartDateTime.BackgroundImage = null;
            this.btnGetRecStartDateTime.Font = null;
            this.btnGetRecStartDateTime.Name = "btnGetRecStartDateTime";
            this.btnGetRecStartDateTime.Click += new EventHandler(this.BtnGetRecStartDateTimeClick);
            // 
            // getRecordStartTime
            // 
            this.getRecordStartTime.AccessibleDescription = null;
            this.getRecordStartTime.AccessibleName = null;
            resources.ApplyResources(this.getRecordStartTime, "getRecordStartTime");
            this.getRecordStartTime.BackgroundImage = null;
            this.getRecordStartTime.Font = null;
            this.getRecordStartTime.Name = "getRecordStartTime";
            this.getRecordStartTime.UseVisualStyleBackColor = true;
            this.getRecordStartTime.CheckedChanged += new EventHandler(this.GetRecordStartTimeCheckedChanged);
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // dateType
            // 
            this.dateType.AccessibleDescription = null;
            this.dateType.AccessibleName = null;
            resources.ApplyResources(this.dateType, "dateType");
            this.dateType.BackgroundImage = null;
            this.dateType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dateType.Font = null;
            this.dateType.FormattingEnabled = true;
            this.dateType.Items.AddRange(new object[] {
                resources.GetString("dateType.Items"),
                resources.GetString("dateType.Items1")});
            this.dateType.Name = "dateType";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // isActive
            // 
            this.isActive.AccessibleDescription = null;
            this.isActive.AccessibleName = null;
            resources.ApplyResources(this.isActive, "isActive");
            this.isActive.BackgroundImage = null;
            this.isActive.Font = null;
            this.isActive.Name = "isActive";
            this.isActive.UseVisualStyleBackColor = true;
            // 
            // confirmPassword
            // 
            this.confirmPassword.AccessibleDescription = null;
            this.confirmPassword.AccessibleName = null;
            resources.ApplyResources(this.confirmPassword, "confirmPassword");
            this.confirmPassword.BackgroundImage = null;
            this.confirmPassword.Font = null;
            this.confirmPassword.Name = "confirmPassword";
            this.confirmPassword.UseSystemPasswordChar = true;
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // password
            // 
            this.password.AccessibleDescription = null;
            this.password.AccessibleName = null;
            resources.ApplyResources(this.password, "password");
            this.password.BackgroundImage = null;
            this.password.Font = null;
            this.password.Name = "password";
            this.password.UseSystemPasswordChar = true;
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // login
            // 
            this.login.AccessibleDescription = null;
            this.login.AccessibleName = null;
            resources.ApplyResources(this.login, "login");
            this.login.BackgroundImage = null;
            this.login.Font = null;
            this.login.Name = "login";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // applicationName
            // 
            this.applicationName.AccessibleDescription = null;
            this.applicationName.AccessibleName = null;
            resources.ApplyResources(this.applicationName, "applicationName");
            this.applicationName.BackgroundImage = null;
            this.applicationName.Font = null;
            this.applicationName.Name = "applicationName";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // exportApps
            // 
            this.exportApps.AccessibleDescription = null;
            this.exportApps.AccessibleName = null;
            this.exportApps.AllowUserToAddRows = false;
            this.exportApps.AllowUserToDeleteRows = false;
            this.exportApps.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(214, 232, 255);
            this.exportApps.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.exportApps, "exportApps");
            this.exportApps.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.exportApps.BackgroundImage = null;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.exportApps.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.exportApps.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Tahoma", 8.25F);
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.exportApps.DefaultCellStyle = dataGridViewCellStyle3;
            this.exportApps.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.exportApps.Font = null;
            this.exportApps.GridColor = Color.FromArgb(227, 239, 255);
            this.exportApps.MultiSelect = false;
            this.exportApps.Name = "exportApps";
            this.exportApps.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("Tahoma", 8.25F);
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.exportApps.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.exportApps.RowHeadersVisible = false;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.SelectionBackColor = Color.FromArgb(179, 200, 239);
            this.exportApps.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.exportApps.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.exportApps.RowEnter += new DataGridViewCellEventHandler(this.ExportAppsRowEnter);
            this.exportApps.CellDoubleClick += new DataGridViewCellEventHandler(this.ExportAppsCellDoubleClick);
            this.exportApps.CellFormatting += new DataGridViewCellFormattingEventHandler(this.ExportAppsCellFormatting);
            // 
            // FrmExportApplications
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.exportApps);
            this.Controls.Add(this.newEditPanel);
            this.DoubleBuffered = true;
            this.Icon = null;
            this.Name = "FrmExportApplications";
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.FrmExportApplicationsLoad);
            this.newEditPanel.ResumeLayout(false);
            this.newEditPanel.PerformLayout();
            ((ISupportInitialize)(this.exportApps)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
