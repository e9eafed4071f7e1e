/*
 * Edits one hardware group's export settings. The settings cover where records go (a database
 * connection, a delimited text file or a web service), which table or method receives them, and an
 * ordered list of export fields, each with settings for its type. Every edit is written into one
 * DBExportManager instance. ChangeGroup and LoadGroupDatabaseExport fill that instance for the
 * selected group, and Save persists it when the ribbon host asks. To edit a field, the controls of
 * the tab page that matches the field's type are moved into a group box laid over the hidden tab
 * control, and they are moved back before another field is shown. A separate button rebuilds the
 * virtual-table export rows directly with SQL inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;
using BrirariaClocks;
using MSDASC;
using ADODB;
using ConnectionType = BRIRARIA.Utils.ConnectionType;
using DBExportField = BRIRARIA.Utils.DBExportField;
using System.Data.SqlClient;
using Connection = ADODB.Connection;

namespace BRIRARIA.HardwareManager {
    public partial class FrmExportDatabase : Form, IRibbonTabForm {
        /// <summary>
        /// Controls currently lifted out of a tab page and hosted in _controlsGroupBox.
        /// RestoreTabPageControls returns them to _controlsParent and empties this list, so at most
        /// one page's controls are borrowed at a time.
        /// </summary>
        readonly List<Control> _controls;
        /// <summary>
        /// Created in the constructor and placed by PrepareForm over the bounds of fieldProps.
        /// Because the tab control itself is hidden, this box is the only visible host for a
        /// field's settings.
        /// </summary>
        readonly GroupBox _controlsGroupBox;
        /// <summary>
        /// Parallel to hardwareGroups.Items: entry i describes combo item i, because the combo only
        /// holds display names. Both lists must be filled in the same order, as LoadHardwareGroups
        /// does, or every lookup by SelectedIndex picks the wrong group.
        /// </summary>
        readonly List<MyHardwareGroups> _hardwareGroupsId = new List<MyHardwareGroups>();
        /// <summary>
        /// Holds the whole configuration being edited. Handlers write into it as controls change,
        /// LoadGroupDatabaseExport fills it from storage, and Save writes it back.
        /// </summary>
        readonly DBExportManager _exportManager = new DBExportManager();
        /// <summary>
        /// The three ribbon buttons are created in PrepareRibbonTab on Load and are null before
        /// that. Handlers that can run while the constructor loads a group, such as
        /// IsEnableCheckedChanged, check for null before touching them.
        /// </summary>
        private RibbonButton _ribbonBtnManualTransfer;
        private RibbonButton _ribbonBtnReadFromFile;
        private RibbonButton _ribbonBtnPrepareUsersImages;
        /// <summary>
        /// Field selected in the fields list. Every settings handler casts it to the subclass
        /// matching the page that is currently shown, so it must be refreshed whenever the
        /// selection or the field type changes.
        /// </summary>
        private DBExportField _currentField;
        private DBExportFieldDbScript _currentFieldsScript;
        /// <summary>
        /// Set while the form itself writes values into controls. Each settings handler returns
        /// early while it is set, so filling the editor never writes those same values back into
        /// the field or changes its type.
        /// </summary>
        private bool _isInternalChange;
        /// <summary>
        /// Tab page that the controls in _controls were taken from; RestoreTabPageControls parents
        /// them back to it.
        /// </summary>
        private Control _controlsParent;
        /// <summary>
        /// Passed to _exportManager.Load and used to decide whether the prepare-users ribbon button
        /// may be enabled.
        /// </summary>
        private bool _hasReadFromExcelFile;
        private string _specialRawDataItems = string.Empty;
        /// <summary>
        /// While true, the next drop-down of existingTables reloads the table list from the
        /// connection. ConnectionStringTextChanged and LoadGroupDatabaseExport reset it, so tables
        /// are fetched once per connection rather than on every drop-down.
        /// </summary>
        private bool _firstExistingTablesDropDown = true;
        private bool _firstExistingTablesDropDownDbScript = true;

        public string ServerIpAddress { get; set; } = string.Empty;

        /// <summary>
        /// Assigned by the hosting ribbon form. PrepareRibbonTab adds a panel to it on Load, so it
        /// must be set before the form is loaded.
        /// </summary>
        public RibbonTab RibbonTab       { get; set; }

        /// <summary>
        /// Id and virtual flag of one hardware group, kept beside the combo item that only shows
        /// the group's name.
        /// </summary>
        private struct MyHardwareGroups {
            public int HardwareGroupId;
            public bool IsVirtual;
        }

        /// <summary>
        /// InitializeComponent must run first because every later step touches designer controls.
        /// PrepareForm fills the combos before LoadHardwareGroups selects the first group, which
        /// raises SelectedIndexChanged and so runs ChangeGroup. The closing LoadGroupDatabaseExport
        /// call then loads the selected group once more, with isVirtual false.
        /// </summary>
        public FrmExportDatabase(bool hasReadFromExcelFile = false) {
            InitializeComponent();
            _hasReadFromExcelFile = hasReadFromExcelFile;
            _exportManager.ConnectionType = ConnectionType.SqlServer;
            _controls = new List<Control>();
            _controlsGroupBox = new GroupBox();
            PrepareForm();
            LoadHardwareGroups();
            LoadGroupDatabaseExport();
        }

        /// <summary>
        /// The ribbon panel is built here rather than in the constructor because RibbonTab is a
        /// settable property and can only be assigned after the constructor has returned.
        /// </summary>
        void FrmExportDatabaseLoad(object sender, EventArgs e) {
            PrepareRibbonTab();
        }

        /// <summary>
        /// Reads every hardware group from the application database. Each group's id and virtual
        /// flag go into _hardwareGroupsId and its name goes into the combo, inside the same loop so
        /// that the indexes stay aligned.
        /// </summary>
        private void LoadHardwareGroups() {
            using (EOSDB context = DALUtils.CreateNewEOSDB(false)) {
                foreach (HardwareGroup hardwareGroup in context.HardwareGroups) {
                    var item = new MyHardwareGroups {
                        HardwareGroupId = hardwareGroup.HardwareGroupId,
                        IsVirtual = hardwareGroup.IsVirtual
                    };
                    _hardwareGroupsId.Add(item);
                    hardwareGroups.Items.Add(hardwareGroup.HardwareGroupName);
                }
            }

            // Moving from -1 to 0 raises SelectedIndexChanged, which runs ChangeGroup for the
            // first group. With no groups the index stays -1 and no event is raised.
            hardwareGroups.SelectedIndex = hardwareGroups.Items.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Adds one panel with three buttons to the host's ribbon tab. Manual transfer and
        /// read-from-file follow the manager's active flag. Prepare-users depends only on the
        /// constructor's Excel flag at this point, and IsEnableCheckedChanged later also requires
        /// the export to be active.
        /// </summary>
        private void PrepareRibbonTab() {
            var operation = new RibbonPanel(AppResources.OperationStr)
            {
                ButtonMoreEnabled = false,
                ButtonMoreVisible = false
            };

            _ribbonBtnManualTransfer = new RibbonButton(AppResources.ManualTransferStr);
            _ribbonBtnManualTransfer.Click += ribbonBtnManualTransfer_Click;
            _ribbonBtnManualTransfer.Image = Properties.Resources.IIP;

            _ribbonBtnReadFromFile = new RibbonButton(AppResources.ReadFromFile);
            _ribbonBtnReadFromFile.Click += ribbonBtnReadFromFile_Click;
            _ribbonBtnReadFromFile.Image = Properties.Resources.folder_add;

            _ribbonBtnPrepareUsersImages = new RibbonButton(AppResources.RegisterCustomerItems);
            _ribbonBtnPrepareUsersImages.Click += RibbonBtnPrepareUsersImagesClick;
            _ribbonBtnPrepareUsersImages.Image = Properties.Resources.UserImage;
            // Initial state only; IsEnableCheckedChanged recomputes this as IsActive &&
            // _hasReadFromExcelFile.
            _ribbonBtnPrepareUsersImages.Enabled = _hasReadFromExcelFile;

            operation.Items.Add(_ribbonBtnManualTransfer);
            operation.Items.Add(_ribbonBtnReadFromFile);
            operation.Items.Add(_ribbonBtnPrepareUsersImages);

            RibbonTab.Panels.Add(operation);

            // The active flag may already have been set while the constructor loaded a group,
            // before these buttons existed, so the buttons are brought in line with it here.
            _ribbonBtnManualTransfer.Enabled = _exportManager.IsActive;
            _ribbonBtnReadFromFile.Enabled = _exportManager.IsActive;
        }

        private void RibbonBtnPrepareUsersImagesClick(object sender, EventArgs e) {
            PrepareUsersItems();
        }

        /// <summary>
        /// Does nothing when no group is selected. Otherwise it opens the transfer dialog with an
        /// empty first connection string and the application's own connection string. Any exception
        /// shows one fixed message, and the exception text is not displayed.
        /// </summary>
        private void PrepareUsersItems() {

            if (hardwareGroups.SelectedIndex == -1) {
                return;
            }

            try {
                var frm = new FrmTransferUsersImages2DB {
                    WinkartConnectionString = string.Empty,
                    WinServiceConnectionString = AppUtils.ApplicationConnectionStr
                                    };
                frm.ShowDialog();
            } catch (Exception ex) {
                string errMsg = ex.Message;
                PelriLio.MessageBox.Show(AppResources.PersonelInfoDbConnectionNotFound, false);
            }
        }

        /// <summary>
        /// Maps a field type to the tab page that holds its settings, and returns null for any
        /// value without a case. PrepareForm sets .Text on the result for every enum value, so a
        /// new DBExportFieldsType member without a case here would throw a NullReferenceException
        /// in the constructor.
        /// </summary>
        private TabPage GetDbExportFieldsType(DBExportFieldsType type) {
            switch (type) {
                case DBExportFieldsType.InOutTime:
                    return inOutTimeTab;
                case DBExportFieldsType.InOutDate:
                    return inOutDateTab;
                case DBExportFieldsType.InOutType:
                    return inOutTypeTab;
                case DBExportFieldsType.InOutState:
                    return inOutStateTab;
                case DBExportFieldsType.CardNumber:
                    return cardNumberTab;
                case DBExportFieldsType.ClockNumber:
                    return clockNumberTab;
                case DBExportFieldsType.ConstantString:
                    return constantStringTab;
                case DBExportFieldsType.SpecialData:
                    return specialDataTab;
                case DBExportFieldsType.HardwareSerial:
                    return HardwareSerialTab;
                case DBExportFieldsType.IPAddress:
                    return IPAddressTab;
                case DBExportFieldsType.DatabaseScript:
                    return DbScriptTab;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Fills the combos in enum order, so a combo's SelectedIndex is used directly as the enum
        /// value elsewhere, as in fieldTypes.SelectedIndex = (int)type. That cast only holds while
        /// each enum's values run consecutively from zero.
        /// </summary>
        private void PrepareForm() {
            foreach (int date in Enum.GetValues(typeof(DateType))) {
                dateType.Items.Add(BRIRARIATypesToString.DateTypeToString((DateType)date));
            }

            foreach (int type in Enum.GetValues(typeof(DBExportFieldsType))) {
                string typeStr = BRIRARIATypesToString.DBExportFieldsTypeToString((DBExportFieldsType)type);
                fieldTypes.Items.Add(typeStr);
                // Each tab page gets the same display string as its fieldTypes entry.
                // ShowTabPageControls later copies tp.Text into the group box caption, so the
                // caption names the field type.
                GetDbExportFieldsType((DBExportFieldsType)type).Text = typeStr;
            }

            foreach (DBExportTimeFormat timeFormat in Enum.GetValues(typeof(DBExportTimeFormat)).Cast<int>().Select(i => (DBExportTimeFormat)i)) {
                this.timeFormat.Items.Add(BRIRARIATypesToString.DBExportTimeFormatToString(timeFormat));
            }

            foreach (DBExportDateFormat dateFormat in Enum.GetValues(typeof(DBExportDateFormat)).Cast<int>().Select(i => (DBExportDateFormat)i)) {
                this.dateFormat.Items.Add(BRIRARIATypesToString.DBExportDateFormatToString(dateFormat));
            }

            foreach (DBExportSpecialDataType sdt in Enum.GetValues(typeof(DBExportSpecialDataType)).Cast<int>().Select(i => (DBExportSpecialDataType)i)) {
                specialDataType.Items.Add(BRIRARIATypesToString.DBExportSpecialDataTypeToString(sdt));
            }

            // Copying the parent, bounds, anchor and direction puts the group box exactly where
            // the tab control was and makes it resize the same way. Hiding the tab control then
            // leaves only the selected field's settings visible.
            _controlsGroupBox.Parent = fieldProps.Parent;
            _controlsGroupBox.Bounds = fieldProps.Bounds;
            _controlsGroupBox.Anchor = fieldProps.Anchor;
            _controlsGroupBox.RightToLeft = fieldProps.RightToLeft;
            _controlsGroupBox.Text = string.Empty;
            fieldProps.Visible = false;
            // The delimiter label and box start hidden; SetFormLayout(true) shows them only while
            // file export is checked.
            label19.Visible = false;
            txtDelimitedType.Visible = false;
        }
        /// <summary>
        /// state true comes from fileExport_CheckedChanged and false from
        /// rbWebservice_CheckedChanged. A radio raises CheckedChanged both when it is checked and
        /// when it is unchecked, so each branch also runs when its own option has just been turned
        /// off. Either way the method ends with SetConnectionType, so the manager's connection type
        /// follows the radios.
        /// </summary>
        private void SetFormLayout(bool state) {
            SuspendLayout();

            if (state) {
                //CSV Or Other text file export
                existingTable.Text = AppResources.ExistingTables;
                existingTableNameLabel.Text = AppResources.TableName;
                // label1 labels the connection box, so its text switches between the file-path
                // wording and the database wording.
                if (fileExport.Checked) {
                    label1.Text = AppResources.frmExportDBlbl11_file;
                } else {
                    label1.Text = AppResources.frmExportDBlbl1;
                }
                // A file export needs no connection test or timeout, and it cannot target an
                // existing table. When fileExport has just been unchecked, these same lines turn
                // those controls back on.
                BtnTestConnection.Visible = fileExport.Checked == false;
                label17.Visible = fileExport.Checked == false;
                connectionTimeout.Visible = fileExport.Checked == false;
                label18.Visible = fileExport.Checked == false;
                existingTableNameLabel.Enabled = fileExport.Checked == false;
                existingTable.Enabled = fileExport.Checked == false;
                existingTables.Enabled = fileExport.Checked == false;
                // In web service mode the address is typed straight into connectionString, so the
                // builder button is hidden.
                BtnCreateConnectionString.Visible = rbWebservice.Checked == false;
                try {
                    // Clearing the selection here stops a table chosen in another mode from
                    // staying selected.
                    existingTables.SelectedIndex = -1;
                }
                catch {
                    //In some owners it gives an exception (still don't know why)
                    //so we will handle it silently
                }
                newTable.Enabled = fileExport.Checked == false;
                
                // The delimiter box takes the place of the timeout control, which is hidden while
                // file export is checked.
                label19.Visible = fileExport.Checked;
                txtDelimitedType.Visible = fileExport.Checked;
                if (fileExport.Checked){
                    label19.Location = label17.Location;
                }
                txtDelimitedType.Location = connectionTimeout.Location;
            } else {
                // In web service mode the existing-table option is relabelled as a method choice
                // and forced on, and newTable is disabled. If no address has been entered yet, the
                // method list is emptied.
                if (rbWebservice.Checked) {
                    label1.Text = AppResources.frmExportDBlbl_Webservice;
                    existingTable.Text = AppResources.WebserviceMethod;
                    existingTable.Checked = true;
                    newTable.Enabled = false;
                    existingTableNameLabel.Text = AppResources.WebserviceMethodName;
                    if (string.IsNullOrEmpty(connectionString.Text)) {
                        existingTables.Items.Clear();
                        _firstExistingTablesDropDown = false;
                    }
                } else {
                    // Leaving web service mode gives back the database wording and lets a new
                    // table be chosen again.
                    newTable.Enabled = true;
                    label1.Text = AppResources.frmExportDBlbl1;
                    existingTable.Text = AppResources.ExistingTables;
                    existingTableNameLabel.Text = AppResources.TableName;
                }
                // The test button stays visible here because a web service address can be tested
                // through TestConnection.
                BtnCreateConnectionString.Visible = !rbWebservice.Checked;
                BtnTestConnection.Visible = true;
                label17.Visible = !rbWebservice.Checked;
                connectionTimeout.Visible = !rbWebservice.Checked;
                existingTable.Enabled = true;
                existingTableNameLabel.Enabled = fileExport.Checked == false;
                label18.Visible = !rbWebservice.Checked;
                groupBox2.Visible = true;

                label19.Visible = false;
                txtDelimitedType.Visible = false;
            }
            SetConnectionType();
            ResumeLayout();
        }

        /// <summary>
        /// Shows the OLE DB Data Link dialog for a new connection. PromptNew returns null when the
        /// user cancels, which yields an empty string; otherwise the ADO connection's string is
        /// returned.
        /// </summary>
        private static string NewConnectionString() {
            var dlg = new DataLinksClass();
            object o = dlg.PromptNew();

            return o != null
                        ? ((_Connection)(Connection)o).ConnectionString
                        : string.Empty;
        }

        /// <summary>
        /// Opens the Data Link editor pre-filled with the given string. The ref argument is
        /// overwritten only when the user confirms; on cancel it keeps its original value.
        /// </summary>
        private static void ExistingConnection(ref string connectionstring) {
            var dlg = new DataLinksClass();
            var c = new ConnectionClass { ConnectionString = connectionstring };
            Connection cnn = c;
            object o = cnn;

            if (dlg.PromptEdit(ref o)) {
                connectionstring = ((_Connection)cnn).ConnectionString;
            }
        }

        /// <summary>
        /// Shared by BtnCreateConnectionString and btnDbScriptCnn, and tells them apart by
        /// comparing control names case-insensitively. It clears the target box, lets
        /// SetConnectionString build a new string, then tests it at once.
        /// BtnCreateTableDumpingFields is enabled only when that test succeeds.
        /// </summary>
        private void BtnCreateConnectionStringClick(object sender, EventArgs e) {
            bool isForDbScript = ((Button)sender).Name.ToLower().Equals(btnDbScriptCnn.Name.ToLower());

            if (isForDbScript) {
                // The guard keeps txtDbScriptConnectionstring_TextChanged from copying the old Tag
                // into the script field while the box is cleared. The main box is cleared without
                // the guard, so ConnectionStringTextChanged does run for it.
                _isInternalChange = true;
                txtDbScriptConnectionstring.Text = string.Empty;
            } else
                connectionString.Text = string.Empty;

            _isInternalChange = false;
            SetConnectionString(isForDbScript);
            // TestConnection also picks its mode from the sender's name, so the DbScript path
            // passes btnDbScriptTestCnn, whose name TestConnection matches, rather than
            // btnDbScriptCnn.
            bool isSucc = TestConnection(isForDbScript ? btnDbScriptTestCnn : sender);
            BtnCreateTableDumpingFields.Enabled = isSucc;
        }

        /// <summary>
        /// In the database branches the box's Tag holds the full connection string and its Text
        /// holds only a server-and-database summary from the AppUtils.Extract helpers. Each dialog
        /// is pre-filled from the existing Tag. On cancel the Tag keeps its earlier value and the
        /// Text is rebuilt from it, so cancelling restores the previous display.
        /// </summary>
        private void SetConnectionString(bool isForDbScript) {
            // && binds tighter than ||, so this reads (main box with msSQLServer) or (script box
            // with rbDbScriptSQLServer); the other database branches follow the same pattern.
            if (!isForDbScript && msSQLServer.Checked || isForDbScript && this.rbDbScriptSQLServer.Checked) {
                using (var frm = new FrmConnectDB("")) {
                    // Only the main SQL Server dialog receives the virtual-table checkbox; the
                    // MySQL and Access dialogs get false in that position.
                    frm.ShowConnectToDatabase(true, true, chkDatabaseTableSetting.Checked);
                    if ((!isForDbScript && connectionString.Tag != null) || (isForDbScript && txtDbScriptConnectionstring.Tag != null)) {
                        frm.FillDatabaseItems((isForDbScript ? txtDbScriptConnectionstring.Tag.ToString() : connectionString.Tag.ToString()));
                    }
                    if (frm.ShowDialog() == DialogResult.OK) {
                        if (isForDbScript) {
                            txtDbScriptConnectionstring.Tag = frm.GetSQLServerSeletedDBConnectionString();
                        } else {
                            connectionString.Tag = frm.GetSQLServerSeletedDBConnectionString();
                        }
                    }
                    if (isForDbScript) {
                        txtDbScriptConnectionstring.Text = txtDbScriptConnectionstring.Tag != null ? AppUtils.ExtractServerAndDbName(txtDbScriptConnectionstring.Tag.ToString()) : string.Empty;
                    } else {
                        connectionString.Text = connectionString.Tag != null ? AppUtils.ExtractServerAndDbName(connectionString.Tag.ToString()) : string.Empty;
                    }
                }
            } else if (!isForDbScript && otherDatabases.Checked) {
                // otherDatabases shows the full string in Text. An empty box opens the dialog for
                // a new connection, and a filled box is edited in place, starting from the text
                // the user sees.
                if (connectionString.Text == string.Empty) {
                    connectionString.Tag = NewConnectionString();
                } else {
                    string str = connectionString.Text;
                    ExistingConnection(ref str);
                    connectionString.Tag = str;
                }

                connectionString.Text = connectionString.Tag != null ? connectionString.Tag.ToString() : string.Empty;
            } else if (!isForDbScript && oracle.Checked || isForDbScript && this.rbDbScriptOracle.Checked) {
                using (var frm = new FrmConnectOracleDB()) {
                    if ((!isForDbScript && connectionString.Tag != null) || (isForDbScript && txtDbScriptConnectionstring.Tag != null)) {
                        frm.FillDatabaseItems((isForDbScript ? txtDbScriptConnectionstring.Tag.ToString() : connectionString.Tag.ToString()));
                    }

                    if (frm.ShowDialog() == DialogResult.OK) {
                        if (isForDbScript) {
                            txtDbScriptConnectionstring.Tag = frm.GetConnectionString();
                        } else {
                            connectionString.Tag = frm.GetConnectionString();
                        }
                    }
                    if (isForDbScript) {
                        txtDbScriptConnectionstring.Text = txtDbScriptConnectionstring.Tag != null ? AppUtils.ExtractServerAndDbNameOracle(txtDbScriptConnectionstring.Tag.ToString()) : string.Empty;
                    } else {
                        connectionString.Text = connectionString.Tag != null ? AppUtils.ExtractServerAndDbNameOracle(connectionString.Tag.ToString()) : string.Empty;
                    }
                }
            } else if (!isForDbScript && rbMySql.Checked || isForDbScript && this.rbDbScriptMysql.Checked) {
                using (var frm = new FrmConnectDB("MySql")) {
                    frm.ShowConnectToDatabase(true, true, false);
                    if ((!isForDbScript && connectionString.Tag != null) || (isForDbScript && txtDbScriptConnectionstring.Tag != null)) {
                        frm.FillDatabaseItemsMySQL((isForDbScript ? txtDbScriptConnectionstring.Tag.ToString() : connectionString.Tag.ToString()));
                    }
                    if (frm.ShowDialog() == DialogResult.OK) {
                        if (isForDbScript) {
                            txtDbScriptConnectionstring.Tag = frm.GetMySQLSeletedDBConnectionString();
                        } else {
                            connectionString.Tag = frm.GetMySQLSeletedDBConnectionString();
                        }
                    }
                    if (isForDbScript) {
                        txtDbScriptConnectionstring.Text = txtDbScriptConnectionstring.Tag != null ? AppUtils.ExtractServerAndDbNameMySQL(txtDbScriptConnectionstring.Tag.ToString()) : string.Empty;
                    } else {
                        connectionString.Text = connectionString.Tag != null ? AppUtils.ExtractServerAndDbNameMySQL(connectionString.Tag.ToString()) : string.Empty;
                    }
                }
            } else if (!isForDbScript && rbAccessDB.Checked || isForDbScript && this.rbDbScriptAccess.Checked) {
                using (var frm = new FrmConnectDB("Access")) {
                    frm.ShowConnectToDatabase(true, true, false);
                    if ((!isForDbScript && connectionString.Tag != null) || (isForDbScript && txtDbScriptConnectionstring.Tag != null)) {
                        frm.FillDatabaseItemsAccess(isForDbScript ? txtDbScriptConnectionstring.Tag.ToString() : connectionString.Tag.ToString());
                    }
                    if (frm.ShowDialog() == DialogResult.OK) {
                        if (!isForDbScript) {
                            connectionString.Tag = frm.GetAccessSeletedDBConnectionString();
                        } else {
                            txtDbScriptConnectionstring.Tag = frm.GetAccessSeletedDBConnectionString();
                        }
                    }
                    if (isForDbScript) {
                        txtDbScriptConnectionstring.Text = txtDbScriptConnectionstring.Tag != null ? AppUtils.ExtractServerAndDbNameAccess(txtDbScriptConnectionstring.Tag.ToString()) : string.Empty;
                    } else {
                        connectionString.Text = connectionString.Tag != null ? AppUtils.ExtractServerAndDbNameAccess(connectionString.Tag.ToString()) : string.Empty;
                    }
                }
            } else if (fileExport.Checked) {
                connectionString.Text = string.Empty;
                var fbd = new FolderBrowserDialog();
                fbd.ShowDialog();
                string resultPath = fbd.SelectedPath;
                if (string.IsNullOrEmpty(resultPath)){
                    if (connectionString.Tag != null && connectionString.Tag.ToString().Contains("\\") && !connectionString.Tag.ToString().ToLower().Contains("password")){
                        connectionString.Text = connectionString.Tag.ToString();
                    }
                    return;
                }
                connectionString.Tag = resultPath + "\\BrirariaExportFile.txt";
                connectionString.Text = connectionString.Tag.ToString();
            } else if (rbWebservice.Checked){
                connectionString.Tag = connectionString.Text.Trim();
            }
        }

        /// <summary>
        /// In web service mode every edit of the address calls the service with an empty method
        /// name. A reply of "1" means it answered, and its MethodesName list refills
        /// existingTables. SetConnectionString(false) then copies the trimmed address into Tag,
        /// with the selection handler detached while it runs. A failure shows a timed message,
        /// clears the list and returns before the manager's connection string is updated.
        /// </summary>
        private void ConnectionStringTextChanged(object sender, EventArgs e) {
            if (rbWebservice.Checked) {
                _exportManager.WebserviceAddress = connectionString.Text.Trim();
                try{
                    if (_exportManager.IsActive && _exportManager.CallWebService("", null).Equals("1")){
                        if (_exportManager.MethodesName != null && _exportManager.MethodesName.Length > 0){
                            existingTables.Items.Clear();
                            existingTables.Items.AddRange(_exportManager.MethodesName);
                        }
                        existingTables.SelectedIndexChanged -= existingTables_SelectedIndexChanged;
                        SetConnectionString(false);
                        existingTables.SelectedIndexChanged += existingTables_SelectedIndexChanged;
                    }
                }
                catch (Exception ex){
                    PelriLio.MessageBox.TimerInterval = 3000;
                    PelriLio.MessageBox.TimerActivate = true;
                    PelriLio.MessageBox.Show(AppResources.WebServiceConnectionFaild, AppResources.ConnectStr,
                                                  MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                                  MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                    existingTables.Items.Clear();
                    return;
                }
            }
            // The full string in Tag, not the summary in Text, is what the manager stores.
            // Resetting the flag makes the next drop-down reload tables for the new connection.
            if (connectionString.Tag != null)
                _exportManager.ConnectionString = connectionString.Tag.ToString();
            _firstExistingTablesDropDown = true;
        }

        /// <summary>
        /// Copies the enable checkbox into the manager and enables or disables the whole main
        /// panel. It then brings the ribbon buttons in line; they are null while the constructor is
        /// still loading a group, hence the checks. If no destination radio is checked, the SQL
        /// Server option is checked so that the manager always has a connection type.
        /// </summary>
        private void IsEnableCheckedChanged(object sender, EventArgs e) {
            _exportManager.IsActive = isEnable.Checked;
            panelMain.Enabled = isEnable.Checked;
            if (_ribbonBtnManualTransfer != null) {
                _ribbonBtnManualTransfer.Enabled = _exportManager.IsActive;
            }

            if (_ribbonBtnReadFromFile != null) {
                _ribbonBtnReadFromFile.Enabled = _exportManager.IsActive;
            }

            if (_ribbonBtnPrepareUsersImages != null) {
                _ribbonBtnPrepareUsersImages.Enabled = _exportManager.IsActive && _hasReadFromExcelFile;
            }

            if (!msSQLServer.Checked && !rbMySql.Checked && !oracle.Checked && !rbAccessDB.Checked && !otherDatabases.Checked && !rbWebservice.Checked && !fileExport.Checked) {
                msSQLServer.Checked = true;
            }
        }

        private void BtnTestConnectionClick(object sender, EventArgs e) {
            TestConnection(sender);
        }

        /// <summary>
        /// Returns true only on the path that shows the success message. In web service mode it
        /// calls the service and refreshes the method list when the reply is "1". Otherwise it
        /// calls the manager's TestConnection, or TestConnectionForDbScript with the script box's
        /// full string and type. With file export checked and no exception it returns false without
        /// any message.
        /// </summary>
        private bool TestConnection(object sender) {
            bool isForDbScript = ((Button) sender).Name.ToLower().Equals("btndbscripttestcnn");
            try{
                // Starts as "1" so that, when web service is checked but the export is inactive,
                // no call is made and the condition below still counts as success.
                string ws = "1";
                if (rbWebservice.Checked && _exportManager.IsActive){
                    _exportManager.WebserviceAddress = connectionString.Text.Trim();
                    ws = _exportManager.CallWebService("", null);
                    if (ws.Equals("1") && _exportManager.MethodesName != null && _exportManager.MethodesName.Length > 0)
                    {
                        existingTables.Items.Clear();
                        existingTables.Items.AddRange(_exportManager.MethodesName);
                    }
                }

                // Reads as (web service and ws is "1") or (neither web service nor file export,
                // and the chosen test passes). The DbScript test reads
                // txtDbScriptConnectionstring.Tag, so that Tag must already hold a string.
                if (rbWebservice.Checked && ws.Equals("1") || !rbWebservice.Checked && !fileExport.Checked && (isForDbScript ? _exportManager.TestConnectionForDbScript(txtDbScriptConnectionstring.Tag.ToString(), GetDbScriptConnectionType()) : _exportManager.TestConnection())) {
                    if (rbWebservice.Checked) {
                        // After a successful web service test the Tag is refreshed from the
                        // address, and any stored method name is shown in the combo.
                        SetConnectionString(false);
                        if (!string.IsNullOrEmpty(_exportManager.TableName))
                            existingTables.Text = _exportManager.TableName;
                    }
                     
                    PelriLio.MessageBox.TimerInterval = 3000;
                    PelriLio.MessageBox.TimerActivate = true;
                    PelriLio.MessageBox.Show(AppResources.TestConnectionOKStr, AppResources.ConnectStr, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, true);
                    return true;
                }
            }
            catch (Exception ex) {
                // Exceptions are turned into friendlier texts by matching their messages. File
                // export first becomes the insert-path message. Login failures and malformed
                // connection strings become the generic connection message. The two web service
                // markers pick their own resource text and also clear the method list, so stale
                // names are not offered.
                string exceptionMessage = ex.Message;
                if (fileExport.Checked)
                    exceptionMessage = AppResources.InsertPath;
                if (ex.Message.Contains("Login failed for user") || ex.Message.Contains("Format of the initialization string does not conform to specification starting at index 0.")) // Login failed for user
                    exceptionMessage = AppResources.ConnectionFailed;
                else if (ex.Message.Contains("WebServiceWithInvalidAddress") || ex.Message.Contains("WebServiceConnectionFaild")) {
                    exceptionMessage = ex.Message.Contains("WebServiceWithInvalidAddress") ? AppResources.WebServiceWithInvalidAddress : AppResources.WebServiceConnectionFaild;
                    existingTables.Items.Clear();
                }
                PelriLio.MessageBox.Show(exceptionMessage, AppResources.ConnectStr, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            }
            return false;
        }

        /// <summary>
        /// Refuses to check a table option until a destination is chosen, and unchecks the sender
        /// instead. That uncheck raises CheckedChanged again, and the second call ends with no
        /// further change. Otherwise it enables the new-name controls and mirrors the choice into
        /// UseNewTable.
        /// </summary>
        private void NewTableCheckedChanged(object sender, EventArgs e) {
            if (!IsSelectedAny()) {
                ((RadioButton) sender).Checked = false;
                return;
            }
            newTableName.Enabled = newTable.Checked;
            newTableNameLabel.Enabled = newTable.Checked;
            _exportManager.UseNewTable = newTable.Checked;
        }

        /// <summary>
        /// Checks six destination radios: oracle, rbWebservice, rbMySql, rbAccessDB, msSQLServer
        /// and fileExport.
        /// </summary>
        private bool IsSelectedAny() {
            return oracle.Checked || rbWebservice.Checked || rbMySql.Checked || rbAccessDB.Checked || msSQLServer.Checked || fileExport.Checked;
        }

        private void ExistingTableCheckedChanged(object sender, EventArgs e) {
            if (!IsSelectedAny()) {
                ((RadioButton) sender).Checked = false;
                return;
            }
            existingTables.Enabled = existingTable.Checked;
            existingTableNameLabel.Enabled = existingTable.Checked;
        }

        /// <summary>
        /// Each keystroke stores the table name and also re-reads the virtual-table checkbox into
        /// the manager.
        /// </summary>
        private void NewTableNameTextChanged(object sender, EventArgs e) {
            _exportManager.IsVirtual = chkDatabaseTableSetting.Checked;
            _exportManager.TableName = newTableName.Text;
        }

        /// <summary>
        /// Stores the delimiter exactly as typed, which may be empty.
        /// </summary>
        private void txtDelimitedType_TextChanged(object sender, EventArgs e) {
            _exportManager.Delimited = txtDelimitedType.Text;
        }

        /// <summary>
        /// Loads table names only on the first drop-down after a connection change, and never in
        /// web service mode, where the list comes from the service. The flag is cleared before the
        /// attempt, so a failed load is not retried until the connection changes or a group is
        /// loaded again. A null result leaves the list empty.
        /// </summary>
        private void existingTables_DropDown(object sender, EventArgs e) {
            if ((!_firstExistingTablesDropDown)||(rbWebservice.Checked))
                return;
            _firstExistingTablesDropDown = false;
            try {
                existingTables.Items.Clear();
                IEnumerable<string> tables = _exportManager.GetTables(_exportManager.IsVirtual);
                if (tables == null) {
                    return;
                }

                existingTables.Items.AddRange(tables.ToArray());
            }
            catch (Exception ex) {
                string exceptionMessage = ex.Message;
                if (ex.Message.Contains("Login failed for user") || ex.Message.Contains("Format of the initialization string does not conform to specification starting")) // Login failed for user
                {
                    exceptionMessage = AppResources.ConnectionFailed;
                }
                PelriLio.MessageBox.Show(exceptionMessage, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            }
        }

        /// <summary>
        /// A negative index happens while the list is cleared or refilled, and it is ignored. In
        /// web service mode the chosen method is called once with no arguments and its result is
        /// discarded. Items are plain strings, so the cast to string is direct.
        /// </summary>
        private void existingTables_SelectedIndexChanged(object sender, EventArgs e) {
            if (existingTables.SelectedIndex < 0)
                return;
            if (rbWebservice.Checked && _exportManager.IsActive){
                string method = existingTables.SelectedItem.ToString();
                _exportManager.CallWebService(method, null);
            }
            _exportManager.TableName = (string) existingTables.Items[existingTables.SelectedIndex];
        }

        /// <summary>
        /// Returns every borrowed control to its tab page and subtracts the tab header height that
        /// ShowTabPageControls added. An empty list makes this a no-op, so it is safe to call
        /// before anything has been shown.
        /// </summary>
        private void RestoreTabPageControls()
        {
            foreach (Control c in _controls) {
                c.Parent = _controlsParent;
                c.Top -= ((TabControl)_controlsParent.Parent).GetTabRect(0).Height;
            }

            _controls.Clear();
            _controlsGroupBox.Text = string.Empty;
        }

        /// <summary>
        /// Moves every child of the page into the group box. Reparenting removes the child from
        /// tp.Controls, so the loop always takes index 0 until the page is empty. Each control is
        /// shifted down by the tab header height, which RestoreTabPageControls subtracts again. The
        /// group box is hidden for IPAddressTab, which has no controls of its own.
        /// </summary>
        private void ShowTabPageControls(TabPage tp) {
            _controlsGroupBox.Visible = tp != IPAddressTab;
            _controlsGroupBox.Text = tp.Text;

            while (tp.Controls.Count > 0) {
                Control c = tp.Controls[0];
                c.Parent = _controlsGroupBox;
                c.Top += ((TabControl)tp.Parent).GetTabRect(0).Height;
                _controls.Add(c);
            }
            _controlsParent = tp;
        }

        /// <summary>
        /// Also called directly with null arguments to rebuild the editor after a change of type or
        /// special data type. The type combo is disabled first and re-enabled only when a row is
        /// selected. The previous page's controls are returned before the new field is fetched by
        /// index. All control values are then written under _isInternalChange, so none of the
        /// settings handlers fire back into the field.
        /// </summary>
        private void fields_SelectedIndexChanged(object sender, EventArgs e) {
            fieldTypes.Enabled = false;
            fieldTypesLabel.Enabled = false;

            if (fields.SelectedIndex < 0)
                return;

            RestoreTabPageControls();

            _currentField = _exportManager.GetField(fields.SelectedIndex, _exportManager.IsVirtual);

            _isInternalChange = true;
            // The combo index equals the enum value because PrepareForm filled fieldTypes in enum
            // order. The guard stops fieldTypes_SelectedIndexChanged from treating this as a user
            // change of type.
            fieldTypes.SelectedIndex = (int)_currentField.DBExportFieldType;
            fieldTypes.Enabled = true;
            fieldTypesLabel.Enabled = true;

            TabPage tp = GetDbExportFieldsType(_currentField.DBExportFieldType);
            if (tp != null) {
                ShowTabPageControls(tp);
                SetTabPageProps(_currentField);
            }

            _isInternalChange = false;
        }

        /// <summary>
        /// Copies one field's settings into the controls of its page, choosing the branch from
        /// DBExportFieldType and casting with as to the matching subclass. IPAddress has no branch
        /// because its page has no controls. Enabled states follow the same rules the handlers
        /// apply: colon only for Normal24, and the custom date text only for Custom, which in turn
        /// disables the slash option.
        /// </summary>
        private void SetTabPageProps(DBExportField fld) {
            if (fld.DBExportFieldType == DBExportFieldsType.InOutTime) {
                var fldTime = fld as DBExportFieldInOutTime;
                timeFormat.SelectedIndex = (int)fldTime.TimeFormat;
                useColon.Checked = fldTime.HasColon;
                useColon.Enabled = fldTime.TimeFormat == DBExportTimeFormat.Normal24;
            } else if (fld.DBExportFieldType == DBExportFieldsType.InOutDate) {
                var fldDate = fld as DBExportFieldInOutDate;
                dateFormat.SelectedIndex = (int)fldDate.DateFormat;
                useSlash.Checked = fldDate.HasSlash;
                customDateFormat.Text = fldDate.CustomFormat;
                dateType.SelectedIndex = (int)fldDate.DateType;
                customDateFormat.Enabled = fldDate.DateFormat == DBExportDateFormat.Custom;
                customDateFormatLabel.Enabled = customDateFormat.Enabled;
                useSlash.Enabled = !customDateFormat.Enabled;
            } else if (fld.DBExportFieldType == DBExportFieldsType.InOutType) {
                var fldInOutType = fld as DBExportFieldInOutType;
                normalInOutValue.Text = fldInOutType.NormalInOutValue;
                missionValue.Text = fldInOutType.MissionValue;
                vacationValue.Text = fldInOutType.VacationValue;
            } else if (fld.DBExportFieldType == DBExportFieldsType.InOutState) {
                var fldInOutState = fld as DBExportFieldInOutState;
                entranceValue.Text = fldInOutState.InValue;
                exitValue.Text = fldInOutState.OutValue;
            } else if (fld.DBExportFieldType == DBExportFieldsType.CardNumber) {
                var fldCardNumber = fld as DBExportFieldCardNumber;
                // Numbers and the fill character are shown as text; the length boxes parse them
                // back in their TextChanged handlers.
                cardNumberLength.Text = fldCardNumber.CardNumberLength.ToString();
                cardNumberFillChar.Text = fldCardNumber.FillChar.ToString();
            } else if (fld.DBExportFieldType == DBExportFieldsType.HardwareSerial) {
                var fldHardwareSerial = fld as DBExportFieldHardwareSerial;
                HardwareSerialLength.Text = fldHardwareSerial.HardwareSerialLength.ToString();
                HardwareSerialFillChar.Text = fldHardwareSerial.FillChar.ToString();
            } else if (fld.DBExportFieldType == DBExportFieldsType.ClockNumber) {
                var fldClockNumber = fld as DBExportFieldClockNumber;
                clockNumberLength.Text = fldClockNumber.ClockNumberLength.ToString();
                clockNumberFillChar.Text = fldClockNumber.FillChar.ToString();
            } else if (fld.DBExportFieldType == DBExportFieldsType.ConstantString) {
                var fldConstantString = fld as DBExportFieldConstantString;
                constantString.Text = fldConstantString.Value;
            } else if (fld.DBExportFieldType == DBExportFieldsType.SpecialData) {
                var fldSpecialData = fld as DBExportFieldSpecialData;
                specialDataType.SelectedIndex = (int) fldSpecialData.SpecialDataType;
            } else if (fld.DBExportFieldType == DBExportFieldsType.DatabaseScript) {
                // A null DbScriptItems leaves the script controls as they were. Otherwise the Tag
                // receives the decrypted connection string, and the summary text and the checked
                // radio are both chosen from the stored ConnectionType.
                var fldDbScript = fld as DBExportFieldDbScript;
                var dbScriptItems = fldDbScript.DbScriptItems;
                if (dbScriptItems != null) {
                    txtDbScriptConnectionstring.Tag = Common.DecryptConnectionString(dbScriptItems.ConnectionString.Trim());
                    if (dbScriptItems.ConnectionType == (int) ConnectionType.SqlServer) {
                        txtDbScriptConnectionstring.Text = AppUtils.ExtractServerAndDbName(dbScriptItems.ConnectionString.Trim());
                    } else if (dbScriptItems.ConnectionType == (int) ConnectionType.Access) {
                        txtDbScriptConnectionstring.Text = AppUtils.ExtractServerAndDbNameAccess(dbScriptItems.ConnectionString.Trim());
                    } else if (dbScriptItems.ConnectionType == (int) ConnectionType.MySql) {
                        txtDbScriptConnectionstring.Text = AppUtils.ExtractServerAndDbNameMySQL(dbScriptItems.ConnectionString.Trim());
                    } else if (dbScriptItems.ConnectionType == (int) ConnectionType.Oracle) {
                        txtDbScriptConnectionstring.Text = AppUtils.ExtractServerAndDbNameOracle(dbScriptItems.ConnectionString.Trim());
                    }
                    // The designer limits this control to 1 through 1000. NumericUpDown throws
                    // ArgumentOutOfRangeException for any stored timeout outside that range.
                    numDbScriptCnnTimeout.Value = dbScriptItems.ConnectionTimeout;
                    if (dbScriptItems.ConnectionType == (int) ConnectionType.SqlServer) {
                        rbDbScriptSQLServer.Checked = true;
                    } else if (dbScriptItems.ConnectionType == (int) ConnectionType.Oracle) {
                        this.rbDbScriptOracle.Checked = true;
                    } else if (dbScriptItems.ConnectionType == (int) ConnectionType.MySql) {
                        this.rbDbScriptMysql.Checked = true;
                    } else if (dbScriptItems.ConnectionType == (int) ConnectionType.Access) {
                        this.rbDbScriptAccess.Checked = true;
                    }
                    chkDbScriptIsactive.Checked = dbScriptItems.IsActive;
                    txtDbScriptSqlScript.Text = dbScriptItems.SqlScript.Trim();
                }
            }
        }

        /// <summary>
        /// New fields are created in one of two ways. For a new table, or for file export, which
        /// forces a new table named "Temp" when no name is given, the user types a name and a
        /// string field is created. For an existing table, the user picks a column read from the
        /// table or from the web service, and its type is checked. Either way the field starts as
        /// InOutTime and takes the compound and unique flags that the dialog left in AppUtils. Any
        /// exception is shown with its full text.
        /// </summary>
        private void btnNewField_Click(object sender, EventArgs e) {
            try {
                string newName = _exportManager.GetNewFieldName();
                DBExportField newField = null;

                if (rbWebservice.Checked)
                {
                    // A web service target never uses a new table, whatever the radio shows.
                    _exportManager.UseNewTable = false;
                }

                if (fileExport.Checked) {
                    newTable.Checked = true;
                    if (string.IsNullOrEmpty(newTableName.Text)) {
                        newTable.Checked = true;
                        newTableName.Text = "Temp";
                        newTableName.Enabled = false;
                    }
                }

                if (newTable.Checked) {
                    // Only a virtual group with the table setting checked lets the name dialog
                    // offer its extra option.
                    bool addNewField = _hardwareGroupsId[hardwareGroups.SelectedIndex].IsVirtual && (chkDatabaseTableSetting.Checked);

                    newName = AppUtils.InputDialog(AppResources.NewFieldStr, AppResources.FieldNameStr, newName, false, false, addNewField);
                    // An empty result from the dialog means it was cancelled, and no field is
                    // created.
                    if (newName != string.Empty) {
                        newField = _exportManager.CreateField(newName, typeof(string), DBExportFieldsType.InOutTime);
                        newField.IsCompound = AppUtils.IsCompound;
                        newField.DeliminatedBy = AppUtils.DeliminatedBy;
                        newField.IsUniqueID = AppUtils.IsUniqueID;
                    }
                } else {
                    // An existing table must be selected first, except for file export.
                    if (existingTables.SelectedIndex < 0 && !fileExport.Checked) {
                        PelriLio.MessageBox.Show(AppResources.SelectTableStr, AppResources.ErrorStr, MessageBoxButtons.OK,
                                                      MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                        existingTables.Focus();
                        return;
                    }

                    var fields = new List<DBField>();
                    var items = new List<string>();

                    bool addNewField = _hardwareGroupsId[hardwareGroups.SelectedIndex].IsVirtual;

                    IEnumerable<DBField> dbDataIn = rbWebservice.Checked
                                                        ? _exportManager.GetFieldsForWebService()
                                                        : _exportManager.GetFields(addNewField);

                    foreach (DBField fld in dbDataIn) {
                        fields.Add(fld);

                        // For example a string column Name of size 50 is listed as "Name -
                        // String(50)", and an int column Id as "Id - Int32".
                        string fieldStr = string.Format("{0} - {1}", fld.Name, fld.DataType.Name);
                        if (fld.DataType.Equals(typeof(string))) {
                            fieldStr = string.Format("{0}({1})", fieldStr, fld.Size);
                        }

                        items.Add(fieldStr);
                    }

                    // The returned index points into both items and fields, since both were filled
                    // in the same loop; a negative value means the user cancelled.
                    int index = AppUtils.InputDialogFromList(AppResources.NewFieldStr, AppResources.FieldNameStr, items, RightToLeft.No,
                                                             "String", rbWebservice.Checked, addNewField);
                    if (index >= 0) {
                        // A column is refused when it is read-only (unless the group is virtual)
                        // or when its type is not one of the ten listed CLR types.
                        if ((fields[index].IsReadOnly && !addNewField) ||
                            !(fields[index].DataType == typeof(int) || fields[index].DataType == typeof(short) ||
                              fields[index].DataType == typeof(long) || fields[index].DataType == typeof(string) ||
                              fields[index].DataType == typeof(byte[]) || fields[index].DataType == typeof(decimal) ||
                              fields[index].DataType == typeof(DateTime) || fields[index].DataType == typeof(byte) ||
                              fields[index].DataType == typeof(bool) || fields[index].DataType == typeof(TimeSpan))) 
                            {
                                PelriLio.MessageBox.Show(AppResources.IncompatibleFieldStr, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                                return;
                            }
                        newField = _exportManager.CreateField(fields[index].Name, DBExportFieldsType.InOutTime, fields[index]);

                        newField.IsCompound = AppUtils.IsCompound;
                        newField.DeliminatedBy = AppUtils.DeliminatedBy;
                        newField.IsUniqueID = AppUtils.IsUniqueID;

                        // Only one compound column is allowed. The first list row containing the
                        // compound marker is found, and its name is the text before its first '-';
                        // for example a row "Code-(marker)" gives "Code". A new compound field is
                        // accepted only if it has that same name.
                        if (newField.IsCompound) {
                            string str = this.fields.Items.Cast<string>().Where(n => n.Contains(AppResources.CompoundStr)).FirstOrDefault();
                            if (!string.IsNullOrEmpty(str)) {
                                string fname = str.Split(new char[] { '-' })[0].Trim();
                                if (!(newField.DbField.Name.Equals(fname))) {
                                    PelriLio.MessageBox.Show(AppResources.CompoundOneAllowdedStr, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                                    return;
                                }
                            }
                        }
                    }
                }
                if (newField != null) {
                    _currentField = newField;
                    // A field is added to the manager and to the list only when no row matches its
                    // bare column name exactly. The manager and the list are appended together, so
                    // that index i names the same field in both.
                    if (fields.FindStringExact(newField.DbField.Name) < 0) {
                        _exportManager.AddField(_currentField);
                        fields.Items.Add(_currentField.DbField.Name + (_currentField.IsCompound ? "-(" + AppResources.CompoundStr + ")" : string.Empty));
                        // Selecting the new last row raises fields_SelectedIndexChanged, which
                        // opens its settings.
                        fields.SelectedIndex = fields.Items.Count - 1;
                    }
                }
            }
            catch (Exception ex) {
                PelriLio.MessageBox.Show(ex.ToString(), false);
            }
        }

        /// <summary>
        /// Ignored during internal fills and when nothing is selected. After the manager changes
        /// the type, the editor is rebuilt by fetching the field again by index, so the page for
        /// the new type is shown with that field's values.
        /// </summary>
        private void fieldTypes_SelectedIndexChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null || fieldTypes.SelectedIndex == -1)
                return;

            _exportManager.ChangeFieldType(_currentField, (DBExportFieldsType)fieldTypes.SelectedIndex);
            fields_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Borrowed controls are returned first so they stay on their tab page. The manager and the
        /// list remove the same index, which keeps them aligned.
        /// </summary>
        private void btnDeleteField_Click(object sender, EventArgs e) {
            if (fields.SelectedIndex < 0)
                return;

            RestoreTabPageControls();

            int oldi = fields.SelectedIndex;
            _exportManager.RemoveField(oldi);
            fields.Items.RemoveAt(oldi);
        }

        /// <summary>
        /// Row 0 cannot move up. The manager and the list swap the same two positions, and moving
        /// the selection re-renders the editor for the moved field.
        /// </summary>
        private void btnMoveUpField_Click(object sender, EventArgs e) {
            if (fields.SelectedIndex < 1) {
                return;
            }

            int index = fields.SelectedIndex;
            _exportManager.MoveFieldUp(index);
            object item = fields.Items[index - 1];
            fields.Items[index - 1] = fields.Items[index];
            fields.Items[index] = item;
            fields.SelectedIndex = index - 1;
        }

        /// <summary>
        /// Moving a row down is done by moving the row below it up. The last row is excluded by the
        /// check on Count - 2. For example, with 4 rows and row 2 selected, MoveFieldUp(3) swaps
        /// rows 2 and 3, and the selection follows to 3.
        /// </summary>
        private void btnMoveDownField_Click(object sender, EventArgs e) {
            if (fields.SelectedIndex < 0 || fields.SelectedIndex > fields.Items.Count - 2) {
                return;
            }

            int index = fields.SelectedIndex;
            _exportManager.MoveFieldUp(index + 1);
            object item = fields.Items[index + 1];
            fields.Items[index + 1] = fields.Items[index];
            fields.Items[index] = item;
            fields.SelectedIndex = index + 1;
        }

        /// <summary>
        /// Stores the chosen format. The colon option is enabled only for Normal24, matching
        /// SetTabPageProps.
        /// </summary>
        private void timeFormat_SelectedIndexChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;

            ((DBExportFieldInOutTime) _currentField).TimeFormat = (DBExportTimeFormat) timeFormat.SelectedIndex;
            useColon.Enabled = ((DBExportFieldInOutTime) _currentField).TimeFormat == DBExportTimeFormat.Normal24;
        }

        /// <summary>
        /// Stores whether the time value includes a colon.
        /// </summary>
        private void useColon_CheckedChanged(object sender, EventArgs e) {
            if (_isInternalChange || (_currentField == null)) {
                return;
            }

            ((DBExportFieldInOutTime) _currentField).HasColon = useColon.Checked;
        }

        /// <summary>
        /// Stores the format. Custom enables the free-text format box and its label and disables
        /// the slash option; every other format does the reverse.
        /// </summary>
        private void dateFormat_SelectedIndexChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;

            ((DBExportFieldInOutDate) _currentField).DateFormat = (DBExportDateFormat) dateFormat.SelectedIndex;

            customDateFormat.Enabled = ((DBExportFieldInOutDate) _currentField).DateFormat == DBExportDateFormat.Custom;
            customDateFormatLabel.Enabled = customDateFormat.Enabled;
            useSlash.Enabled = !customDateFormat.Enabled;
        }

        private void useSlash_CheckedChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            ((DBExportFieldInOutDate) _currentField).HasSlash = useSlash.Checked;
        }

        /// <summary>
        /// Stores the custom format text as typed; it only matters while the format is Custom.
        /// </summary>
        private void customDateFormat_TextChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            ((DBExportFieldInOutDate) _currentField).CustomFormat = customDateFormat.Text;
        }

        private void dateType_SelectedIndexChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            ((DBExportFieldInOutDate) _currentField).DateType = (DateType) dateType.SelectedIndex;
        }

        private void normalInOut_TextChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            ((DBExportFieldInOutType) _currentField).NormalInOutValue = normalInOutValue.Text;
        }

        private void mission_TextChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            ((DBExportFieldInOutType) _currentField).MissionValue = missionValue.Text;
        }

        private void vacation_TextChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            ((DBExportFieldInOutType) _currentField).VacationValue = vacationValue.Text;
        }

        private void entranceValue_TextChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            ((DBExportFieldInOutState) _currentField).InValue = entranceValue.Text;
        }

        private void exitValue_TextChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            ((DBExportFieldInOutState) _currentField).OutValue = exitValue.Text;
        }

        /// <summary>
        /// An empty box is stored as length 0. Text that int.Parse rejects is swallowed, so the
        /// previous length is kept.
        /// </summary>
        private void cardNumberLength_TextChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            string strlen = cardNumberLength.Text.Trim();
            if (strlen == string.Empty)
                strlen = "0";

            try {
                ((DBExportFieldCardNumber) _currentField).CardNumberLength = int.Parse(strlen);
            }
            catch (Exception ex) {
                string errMsg = ex.Message;
            }
        }

        /// <summary>
        /// Only the first character counts; an empty box stores a space.
        /// </summary>
        private void cardNumberFillChar_TextChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            ((DBExportFieldCardNumber) _currentField).FillChar = string.IsNullOrEmpty(cardNumberFillChar.Text.ToString()) ? ' ' : cardNumberFillChar.Text[0];
        }

        /// <summary>
        /// Same rules as the card number length: empty means 0, and unparsable text keeps the old
        /// value.
        /// </summary>
        private void clockNumberLength_TextChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            string strlen = clockNumberLength.Text.Trim();
            if (strlen == string.Empty)
                strlen = "0";
            try {
                ((DBExportFieldClockNumber) _currentField).ClockNumberLength = int.Parse(strlen);
            }
            catch (Exception ex) {
                string errMsg = ex.Message;
            }
        }

        /// <summary>
        /// An empty box keeps the previous fill character, unlike the card number box, which stores
        /// a space.
        /// </summary>
        private void clockNumberFillChar_TextChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            if (clockNumberFillChar.Text != string.Empty)
                ((DBExportFieldClockNumber) _currentField).FillChar = clockNumberFillChar.Text[0];
        }

        private void constantString_TextChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            ((DBExportFieldConstantString) _currentField).Value = constantString.Text;
        }

        /// <summary>
        /// After the special data type is stored, the editor is rebuilt through
        /// fields_SelectedIndexChanged.
        /// </summary>
        private void specialDataType_SelectedIndexChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            var sdt = (DBExportSpecialDataType) specialDataType.SelectedIndex;
            ((DBExportFieldSpecialData) _currentField).SpecialDataType = sdt;

            fields_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Called by the ribbon host. The timeout control is copied into the manager first. Nothing
        /// is written unless the manager reports changes, and a save needs connection text and,
        /// while export is enabled, at least one field. For file export the visible text, the full
        /// file path, becomes the connection string. The finally block logs the enabled state on
        /// every path, including the error returns.
        /// </summary>
        public RibbonTabFormSaveState Save() {
            try {
                connectionTimeout_ValueChanged(null, null);
                if (_exportManager.HasChanges) {
                    if (string.IsNullOrEmpty(connectionString.Text)) {
                        PelriLio.MessageBox.Show(AppResources.InputDataAreInvalid, AppResources.SystemMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                        return RibbonTabFormSaveState.Error;
                    }
                    if ((fields.Items.Count == 0) && this.isEnable.Checked) {
                        PelriLio.MessageBox.Show(AppResources.ExportDoDB_FillField, AppResources.SystemMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                        return RibbonTabFormSaveState.Error;
                    }

                    if (fileExport.Checked && !string.IsNullOrEmpty(connectionString.Text))
                        _exportManager.ConnectionString = connectionString.Text;
                    if (_exportManager.Save(AppUtils.ApplicationConnectionStr)) {
                        return RibbonTabFormSaveState.Saved;
                    }
                    return RibbonTabFormSaveState.Error;
                }
            } finally {
                if (AppUtils.LoggingEvents) {
                    AppUtils.RegisterLog(AppResources.StateWithColonStr + AppResources.ManageDBExportStr + " -> " + (isEnable.Checked ? AppResources.IsActiveStr : AppResources.DeactivateStr));
                }
            }
            return RibbonTabFormSaveState.Saved;
        }

        /// <summary>
        /// Shared by the msSQLServer, otherDatabases, rbMySql, rbAccessDB and oracle radios. It
        /// runs for the radio being unchecked as well as the one being checked, and both calls set
        /// the same type.
        /// </summary>
        private void msSQLServer_CheckedChanged(object sender, EventArgs e) {
            SetConnectionType();
        }

        /// <summary>
        /// The box is read-only only for SQL Server, whose text is a summary while the real string
        /// lives in Tag and is set through the dialog. If no radio is checked, the manager keeps
        /// its previous connection type.
        /// </summary>
        private void SetConnectionType() {
            connectionString.ReadOnly = false;
            if (msSQLServer.Checked) {
                _exportManager.ConnectionType = ConnectionType.SqlServer;
                connectionString.ReadOnly = true;
            } else if (otherDatabases.Checked) {
                _exportManager.ConnectionType = ConnectionType.OtherDatabases;
            } else if (rbMySql.Checked) {
                _exportManager.ConnectionType = ConnectionType.MySql;
            } else if (oracle.Checked) {
                _exportManager.ConnectionType = ConnectionType.Oracle;
            } else if (fileExport.Checked) {
                _exportManager.ConnectionType = ConnectionType.FileExport;

            } else if (rbWebservice.Checked) {
                _exportManager.ConnectionType = ConnectionType.Webservice;
            } else if (rbAccessDB.Checked) {
                _exportManager.ConnectionType = ConnectionType.Access;
            }
        }

        /// <summary>
        /// Opens the manual transfer dialog for the selected group, passing whether the target is a
        /// file. An exception whose text mentions a read-only database gets its own message, and
        /// every other failure shows the insert-path message.
        /// </summary>
        private void ribbonBtnManualTransfer_Click(object sender, EventArgs e) {
            try {
                var frm = new FrmWinKartManualTransfer(AppUtils.ManualTransferMode.DbExport, fileExport.Checked)
                    {
                        HardwareGroupId = _hardwareGroupsId[hardwareGroups.SelectedIndex].HardwareGroupId
                    };
                frm.ShowDialog();
            }
            catch (Exception ex) {
                string errMsg = ex.ToString();
                if (!(errMsg.Contains("It is in a read-only database"))) {
                    PelriLio.MessageBox.Show(AppResources.InsertPath, false);
                }
                else {
                    PelriLio.MessageBox.Show(AppResources.DataBaseIsReadonly, false);
                }
            }
        }

        /// <summary>
        /// Same as manual transfer, but the dialog opens in its read-from-file mode.
        /// </summary>
        private void ribbonBtnReadFromFile_Click(object sender, EventArgs e) {
            try{
                var frm = new FrmWinKartManualTransfer(AppUtils.ManualTransferMode.DbExportForOpenFile, fileExport.Checked)
                {
                    HardwareGroupId = _hardwareGroupsId[hardwareGroups.SelectedIndex].HardwareGroupId
                };
                frm.ShowDialog();
            }
            catch (Exception ex) {
                string errMsg = ex.ToString();
                if (!(errMsg.Contains("It is in a read-only database"))) {
                    PelriLio.MessageBox.Show(AppResources.InsertPath, false);
                } else {
                    PelriLio.MessageBox.Show(AppResources.DataBaseIsReadonly, false);
                }
            }
        }

        private void hardwareGroups_SelectedIndexChanged(object sender, EventArgs e) {
            ChangeGroup();
        }

        /// <summary>
        /// With no group selected, export is disabled and unchecked, the group id becomes -1 and
        /// both transfer buttons are turned off. Otherwise the manager receives the group id, and
        /// it works in virtual mode only when the group is virtual and the table setting is
        /// checked. Virtual mode disables the file, other-database and web service destinations.
        /// The group's configuration is then reloaded and the ribbon buttons re-synced.
        /// </summary>
        private void ChangeGroup() {
            if (hardwareGroups.SelectedIndex == -1) {
                isEnable.Checked = false;
                isEnable.Enabled = false;
                _exportManager.HardwareGroupsId = -1;
                _ribbonBtnManualTransfer.Enabled = false;
                _ribbonBtnReadFromFile.Enabled = false;
                return;
            }
            _exportManager.HardwareGroupsId = _hardwareGroupsId[hardwareGroups.SelectedIndex].HardwareGroupId;

            chkDatabaseTableSetting.Visible = _hardwareGroupsId[hardwareGroups.SelectedIndex].IsVirtual;
            _exportManager.IsVirtual = chkDatabaseTableSetting.Checked && _hardwareGroupsId[hardwareGroups.SelectedIndex].IsVirtual;
            fileExport.Enabled = _exportManager.IsVirtual == false;
            otherDatabases.Enabled = _exportManager.IsVirtual == false;
            rbWebservice.Enabled= _exportManager.IsVirtual == false;

            LoadGroupDatabaseExport(_exportManager.IsVirtual);

            if (_ribbonBtnManualTransfer != null) {
                _ribbonBtnManualTransfer.Enabled = _exportManager.IsActive;
            }

            if (_ribbonBtnReadFromFile != null) {
                _ribbonBtnReadFromFile.Enabled = _exportManager.IsActive;
            }
        }

        /// <summary>
        /// ChangeGroup sets HardwareGroupsId and IsVirtual on the manager just before calling this.
        /// Unchecking isEnable first raises IsEnableCheckedChanged, which disables the panel. If
        /// Load fails, the destination radios, the connection box, the lists and the manager's
        /// fields are cleared. Otherwise the controls are filled from the manager, ending with the
        /// field list and its first row.
        /// </summary>
        private void LoadGroupDatabaseExport(bool isVirtual = false) {
            isEnable.Checked = false;
            if (hardwareGroups.SelectedIndex == -1)
                return;

            if (!_exportManager.Load(AppUtils.ApplicationConnectionStr, _hasReadFromExcelFile, false)) {
                msSQLServer.Checked = false;
                otherDatabases.Checked = false;
                rbMySql.Checked = false;
                oracle.Checked = false;
                fileExport.Checked = false;
                rbWebservice.Checked = false;
                connectionString.Tag = string.Empty;
                connectionString.Text = string.Empty;
                fields.Items.Clear();
                existingTables.Items.Clear();
                _exportManager.ClearFiels();
                return;
            }

            // Checking isEnable runs IsEnableCheckedChanged, which writes the same value back and
            // enables panelMain.
            isEnable.Checked = _exportManager.IsActive;

            // Checking a radio raises its CheckedChanged handler, so the manager's connection type
            // is recomputed from the radios, through SetFormLayout for file and web service.
            if (_exportManager.ConnectionType == ConnectionType.SqlServer) {
                msSQLServer.Checked = true;
            } else if (_exportManager.ConnectionType == ConnectionType.OtherDatabases) {
                otherDatabases.Checked = true;
            } else if (_exportManager.ConnectionType == ConnectionType.MySql) {
                rbMySql.Checked = true;
            } else if (_exportManager.ConnectionType == ConnectionType.Oracle) {
                oracle.Checked = true;
            } else if (_exportManager.ConnectionType == ConnectionType.FileExport) {
                fileExport.Checked = true;
            } else if (_exportManager.ConnectionType == ConnectionType.Webservice) {
                rbWebservice.Checked = true;
            } else if (_exportManager.ConnectionType == ConnectionType.Access) {
                rbAccessDB.Checked = true;
            }

            // isVirtual picks which stored string to use, ConnectionStringVirtual or
            // ConnectionString. Tag keeps it whole, while Text shows the summary for that engine.
            if (msSQLServer.Checked) {
                connectionString.Tag = isVirtual ? _exportManager.ConnectionStringVirtual : _exportManager.ConnectionString;
                connectionString.Text = AppUtils.ExtractServerAndDbName(isVirtual ? _exportManager.ConnectionStringVirtual : _exportManager.ConnectionString);
            } else if (rbMySql.Checked) {
                connectionString.Tag = isVirtual ? _exportManager.ConnectionStringVirtual : _exportManager.ConnectionString;
                connectionString.Text = AppUtils.ExtractServerAndDbNameMySQL(isVirtual ? _exportManager.ConnectionStringVirtual : _exportManager.ConnectionString);
            } else if (oracle.Checked) {
                connectionString.Tag = isVirtual ? _exportManager.ConnectionStringVirtual : _exportManager.ConnectionString;
                connectionString.Text = AppUtils.ExtractServerAndDbNameOracle(isVirtual ? _exportManager.ConnectionStringVirtual : _exportManager.ConnectionString);
            } else if (otherDatabases.Checked) {
                connectionString.Tag = isVirtual ? _exportManager.ConnectionStringVirtual : _exportManager.ConnectionString;
                connectionString.Text = isVirtual ? _exportManager.ConnectionStringVirtual : _exportManager.ConnectionString;
            } else if (rbAccessDB.Checked) {
                connectionString.Tag = isVirtual ? _exportManager.ConnectionStringVirtual : _exportManager.ConnectionString;
                connectionString.Text = AppUtils.ExtractServerAndDbNameAccess(isVirtual ? _exportManager.ConnectionStringVirtual : _exportManager.ConnectionString);
            } else {
                // File export and web service: the stored string is kept only if it contains a
                // backslash or ".asmx" (case-insensitive), otherwise it becomes empty. This stops
                // a database connection string from being shown as a path or an address.
                connectionString.Tag = (isVirtual ? _exportManager.ConnectionStringVirtual : _exportManager.ConnectionString).Contains("\\") || (isVirtual ? _exportManager.ConnectionStringVirtual : _exportManager.ConnectionString).ToLower().Contains(".asmx") ? (isVirtual ? _exportManager.ConnectionStringVirtual : _exportManager.ConnectionString) : string.Empty;
                connectionString.Text = connectionString.Tag.ToString();
            }

            // Keeps the value within the control's range of 1 to 1000, because NumericUpDown
            // throws outside it. For example 0 gives 1 and 30 stays 30, and a stored 5000 also
            // gives 1, since the upper branch assigns Minimum.
            if ((decimal) _exportManager.ConnectionTimeout < connectionTimeout.Minimum)
            {
                connectionTimeout.Value = connectionTimeout.Minimum;
            }
            else if ((decimal)_exportManager.ConnectionTimeout > connectionTimeout.Maximum)
            {
                connectionTimeout.Value = connectionTimeout.Minimum;
            }
            else
            {
                connectionTimeout.Value = _exportManager.ConnectionTimeout;
            }

            // For a new table, setting the name raises NewTableNameTextChanged, which writes
            // TableName back. For an existing table, both drop-down flags are reset and the
            // drop-down handler is called directly to load the tables now. The stored table is
            // then selected, and an IndexOf of -1 leaves nothing selected.
            if (_exportManager.UseNewTable) {
                newTable.Checked = true;
                newTableName.Text = _exportManager.TableName;
            } else {
                existingTable.Checked = true;
                _firstExistingTablesDropDown = true;
                _firstExistingTablesDropDownDbScript = true;
                existingTables_DropDown(null, null);
                existingTables.SelectedIndex = existingTables.Items.IndexOf(_exportManager.TableName);
            }

            // An empty stored delimiter leaves whatever the box already held.
            if (!string.IsNullOrEmpty(_exportManager.Delimited))
            {
                txtDelimitedType.Text = _exportManager.Delimited;
            }

            // Borrowed controls are returned before the list is rebuilt. Clear leaves the index at
            // -1, so setting it to 0 raises fields_SelectedIndexChanged and the first field's
            // editor opens.
            fields.Items.Clear();
            RestoreTabPageControls();
            for (int i = 0; i < _exportManager.FieldsCount; i++) {
                fields.Items.Add(_exportManager.GetField(i, isVirtual).DbField.Name);
            }
            fields.SelectedIndex = fields.Items.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Also called by Save with null arguments. If the decimal cannot be converted to int, the
        /// control is reset to the manager's current value.
        /// </summary>
        private void connectionTimeout_ValueChanged(object sender, EventArgs e) {
            try {
                int time = Convert.ToInt32(connectionTimeout.Value);
                _exportManager.ConnectionTimeout = time;

            }
            catch (Exception) {
                connectionTimeout.Value = _exportManager.ConnectionTimeout;
            }
        }

        /// <summary>
        /// Runs when fileExport is checked and when it is unchecked, so SetFormLayout(true) has to
        /// handle both.
        /// </summary>
        private void fileExport_CheckedChanged(object sender, EventArgs e) {
            SetFormLayout(true);
        }

        /// <summary>
        /// Runs when rbWebservice is checked and when it is unchecked, which is why
        /// SetFormLayout(false) also restores the database wording.
        /// </summary>
        private void rbWebservice_CheckedChanged(object sender, EventArgs e) {
            SetFormLayout(false);
        }

        /// <summary>
        /// An empty box stores 9 here, unlike the card and clock lengths, which use 0. Unparsable
        /// text keeps the previous length.
        /// </summary>
        private void HardwareSerialLength_TextChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            string strlen = HardwareSerialLength.Text.Trim();
            if (strlen == string.Empty)
                strlen = "9";

            try {
                ((DBExportFieldHardwareSerial)_currentField).HardwareSerialLength = int.Parse(strlen);
            }
            catch (Exception ex) {
                string errMsg = ex.Message;
            }
        }

        /// <summary>
        /// Only the first character counts; an empty box stores a space.
        /// </summary>
        private void HardwareSerialFillChar_TextChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            ((DBExportFieldHardwareSerial)_currentField).FillChar = string.IsNullOrEmpty(HardwareSerialFillChar.Text.ToString()) ? ' ' : HardwareSerialFillChar.Text[0];
        }

        /// <summary>
        /// Virtual mode depends on this checkbox, so the whole group is reloaded through
        /// ChangeGroup. The dump-fields button is shown only while the box is checked.
        /// </summary>
        private void chkDatabaseTableSetting_CheckedChanged(object sender, EventArgs e) {
            ChangeGroup();
            BtnCreateTableDumpingFields.Visible = chkDatabaseTableSetting.Checked;
        }

        /// <summary>
        /// Opens the script builder with the current script and the list of placeholders. On OK the
        /// generated script replaces the text box and is stored in the current field's
        /// DbScriptItems.
        /// </summary>
        private void btnDbScriptCreateScript_Click(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            var frm = new FrmSqlScriptCreator(txtDbScriptSqlScript.Text.Trim());
            List<WinServiceRecordItems> li= GetWinServiceReservedFiels();
            frm.WinserviceRecordItemsList.AddRange(li);
            if (frm.ShowDialog() == DialogResult.OK) {
                txtDbScriptSqlScript.Text = frm.GeneratedScript.Trim();
                ((DBExportFieldDbScript) _currentField).DbScriptItems.SqlScript = txtDbScriptSqlScript.Text.Trim();
            }
        }

        /// <summary>
        /// Each entry pairs a fixed display label with the parameter name that a generated query
        /// uses for it. The two dashed entries have no parameter and only separate groups in the
        /// list, leaving seven placeholders among nine entries.
        /// </summary>
        private List<WinServiceRecordItems> GetWinServiceReservedFiels() {
            return new List<WinServiceRecordItems>(){
		new WinServiceRecordItems() {FieldName = "شماره کارت", FieldNameInQuery = "@CardNo"},				
		new WinServiceRecordItems() {FieldName = "سریال دستگاه", FieldNameInQuery = "@DeviceSerial"},				
		new WinServiceRecordItems() {FieldName = "کد دستگاه", FieldNameInQuery = "@DeviceCode"},				
        new WinServiceRecordItems() {FieldName = "-----------------------------------", FieldNameInQuery = string.Empty},				
		new WinServiceRecordItems() {FieldName = "تاریخ و ساعت (میلادی) ", FieldNameInQuery = "@DateTimeGregorian"},				
		new WinServiceRecordItems() {FieldName = "تاریخ و ساعت (شمسی) ", FieldNameInQuery = "@DateTimeSolar"},				
		new WinServiceRecordItems() {FieldName = "-----------------------------------", FieldNameInQuery = string.Empty},				
		new WinServiceRecordItems() {FieldName = "تاریخ (شمسی) ", FieldNameInQuery = "@DateSolar"},				
		new WinServiceRecordItems() {FieldName = "ساعت ", FieldNameInQuery = "@Time"},				
            };
        }

        /// <summary>
        /// Stores the script's connection timeout; the control itself limits it to 1 through 1000.
        /// </summary>
        private void numDbScriptCnnTimeout_ValueChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            ((DBExportFieldDbScript)_currentField).DbScriptItems.ConnectionTimeout = Convert.ToInt32(numDbScriptCnnTimeout.Value);
        }

        /// <summary>
        /// The script field stores the full connection string from Tag, not the summary text.
        /// SetConnectionString sets the Tag before it sets the Text, so Tag is current by the time
        /// this runs.
        /// </summary>
        private void txtDbScriptConnectionstring_TextChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null || _exportManager == null)
                return;
            ((DBExportFieldDbScript)_currentField).DbScriptItems.ConnectionString = txtDbScriptConnectionstring.Tag.ToString();
        }

        private void chkDbScriptIsactive_CheckedChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            ((DBExportFieldDbScript)_currentField).DbScriptItems.IsActive = chkDbScriptIsactive.Checked;
        }

        /// <summary>
        /// Shared by all four DbScript radios. The type is recomputed from whichever radio is
        /// checked, so the unchecking and the checking event both write the same value.
        /// </summary>
        private void rbDbScriptSQLServer_CheckedChanged(object sender, EventArgs e) {
            if (_isInternalChange || _currentField == null)
                return;
            ((DBExportFieldDbScript)_currentField).DbScriptItems.ConnectionType = (int) GetDbScriptConnectionType();
        }

        /// <summary>
        /// Returns SqlServer unless the Oracle, MySQL or Access script radio is checked.
        /// </summary>
        private ConnectionType GetDbScriptConnectionType() {
            ConnectionType cnnType = ConnectionType.SqlServer;
            if (rbDbScriptOracle.Checked) cnnType = ConnectionType.Oracle;
            else if (rbDbScriptMysql.Checked) cnnType = ConnectionType.MySql;
            else if (rbDbScriptAccess.Checked) cnnType = ConnectionType.Access;
            return cnnType;
        }

        /// <summary>
        /// Runs a scalar query against the application database. It returns null when the query
        /// yields no row. A DBNull or non-numeric first value becomes 0, because int.TryParse sets
        /// its out value to 0 when it fails.
        /// </summary>
        private int? GetScriptId(string sql) {
            using (var cnn = new SqlConnection(AppUtils.ApplicationConnectionStr)) {
                using (SqlCommand cmd = cnn.CreateCommand()) {
                    cnn.Open();
                    cmd.CommandText = sql;
                    var result = cmd.ExecuteScalar();
                    if (result == null) {
                        return null;
                    }
                    int _expid = 0;
                    int.TryParse(result.ToString(), out _expid);
                    return _expid;
                }
            }
        }

        /// <summary>
        /// Runs a non-query and binds a single integer parameter only when a parameter name is
        /// given. It returns true when at least one row was affected; any error is shown in a
        /// message box and yields false.
        /// </summary>
        private bool DeleteVirtualItems(string script, string paramStr, int dbExportId) {
            try {
                using (var conn = new SqlConnection(AppUtils.ApplicationConnectionStr)) {
                    conn.Open();
                    using (var cmd = new SqlCommand(script, conn)) {
                        if (!string.IsNullOrEmpty(paramStr)){
                            cmd.Parameters.AddWithValue(paramStr, dbExportId);
                        }
                        int result = cmd.ExecuteNonQuery();
                        return result > 0;
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show("خطا در حذف رکوردهای جزئیات: " + ex.Message, "خطا", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// After the user confirms, any existing virtual export is removed, field rows first and
        /// then the header rows they reference through DBExportId. It then looks up the
        /// non-hardware group with a fixed name and stops if there is none. One header row and four
        /// field rows are inserted in a single transaction, which is committed and the form
        /// reloaded, or rolled back on any error.
        /// </summary>
        private void BtnCreateTableDumpingFields_Click(object sender, EventArgs e) {
            if (_exportManager == null)
                return;
            if (PelriLio.MessageBox.Show(@"آیا فیلدهای مورد نیاز برای تخلیه از جدول ایجاد شوند؟", AppResources.SystemMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, true) == DialogResult.No)
                return;

            try {
                string script = "SELECT TOP (1) DBExportId FROM  DBExport  WHERE (IsVirtual = 1)";
                int? expid = this.GetScriptId(script);
                if (expid != null && expid.HasValue) {
                    script = "DELETE FROM [dbo].[DBExportField] WHERE [DBExportId] = @DBExportId";
                    this.DeleteVirtualItems(script, "@DBExportId", expid.Value);
                    // This delete uses no parameter and removes every header row with IsVirtual =
                    // 1, not only the one whose id was read.
                    script = "DELETE FROM DBExport WHERE (IsVirtual = 1)";
                    this.DeleteVirtualItems(script, string.Empty, expid.Value);
                }

                script = @"
                    SELECT TOP (1) HardwareGroupId 
                    FROM HardwareGroup 
                    WHERE HardwareGroupName = N'جدول پایگاه داده' AND IsForHardware = 0";
                int? grpId = this.GetScriptId(script);
                if (grpId == null || !grpId.HasValue) {
                    MessageBox.Show("گروه مربوط به جدول پایگاه داده یافت نشد");
                    return;
                }

                using (var conn = new SqlConnection(AppUtils.ApplicationConnectionStr)) {
                    conn.Open();
                    using (var transaction = conn.BeginTransaction()) {
                        using (var command = conn.CreateCommand()) {
                            command.Transaction = transaction;
                            try {
                                command.CommandText = @"
                            INSERT INTO [dbo].[DBExport]
                                ([HardwareGroupId], [ConnectionType], [ConnectionString], 
                                 [ConnectionTimeout], [TableName], [UseNewTable], [IsActive], [Delimited], [IsVirtual])
                            VALUES
                                (@HardwareGroupId, @ConnectionType, @ConnectionString, 
                                 @ConnectionTimeout, @TableName, @UseNewTable, @IsActive, @Delimited, @IsVirtual);

                            SELECT CAST(SCOPE_IDENTITY() AS BIGINT);";

                                command.Parameters.Clear();
                                command.Parameters.AddWithValue("@HardwareGroupId", grpId.Value);
                                // Connection type and connection string come from the manager's
                                // current values, the string encrypted before storage. The
                                // remaining columns are fixed: timeout 10, a fixed table name, an
                                // existing table, active and virtual.
                                command.Parameters.AddWithValue("@ConnectionType", _exportManager.ConnectionType);
                                command.Parameters.AddWithValue("@ConnectionString", Common.EncryptConnectionString(_exportManager.ConnectionString));
                                command.Parameters.AddWithValue("@ConnectionTimeout", 10);
                                command.Parameters.AddWithValue("@TableName", "dbo.EventRecords");
                                command.Parameters.AddWithValue("@UseNewTable", false);
                                command.Parameters.AddWithValue("@IsActive", true);
                                command.Parameters.AddWithValue("@Delimited", string.Empty);
                                command.Parameters.AddWithValue("@IsVirtual", true);
                                // SCOPE_IDENTITY returns the header id generated by this insert.
                                // Convert.ToInt32 throws OverflowException for ids above the int
                                // range, which lands in the catch below and rolls back.
                                long expId = Convert.ToInt32(command.ExecuteScalar());

                                // The four field rows are written exactly as listed; their Data
                                // and FieldType values are stored unchanged.
                                var items = new[]{
                            new { Name = "Id",       Type = "System.Int64",  Size = 5,  IsReadOnly = 0,  IsKey = 1, FieldType = 0, Data="0\u0001False",   IsCompound = 0, Delimited = ",",  IsUniqueId = 1 },
                            new { Name = "Tag",      Type = "System.String", Size = 10, IsReadOnly = 0,  IsKey = 0, FieldType = 4, Data="10\u0001 ",    IsCompound = 0, Delimited = ",",  IsUniqueId = 0 },
                            new { Name = "OccuredOn",Type = "System.DateTime",Size = 10,IsReadOnly = 0,  IsKey = 0, FieldType = 1, Data="",             IsCompound = 0, Delimited = ",",  IsUniqueId = 0 },
                            new { Name = "DeviceCode",Type = "System.String",Size = 10, IsReadOnly = 0,  IsKey = 0, FieldType = 9, Data="3",            IsCompound = 0, Delimited = ",",  IsUniqueId = 0 }
                        };

                                // The same command and transaction are reused. Parameters are
                                // cleared on each pass, so every insert binds only its own row's
                                // values.
                                foreach (var f in items) {
                                    command.CommandText = @"
                                INSERT INTO [dbo].[DBExportField]
                                    ([DBExportId], [DBFieldName], [DBFieldDataType], 
                                     [DBFieldSize], [DBFieldIsReadOnly], [DBFieldIsKey], 
                                     [FieldType], [Data], [IsCompound], [Delimited], [IsUniqueId])
                                VALUES
                                    (@DBExportId, @DBFieldName, @DBFieldDataType, 
                                     @DBFieldSize, @DBFieldIsReadOnly, @DBFieldIsKey, 
                                     @FieldType, @Data, @IsCompound, @Delimited, @IsUniqueId)";

                                    command.Parameters.Clear();
                                    command.Parameters.AddWithValue("@DBExportId", expId);
                                    command.Parameters.AddWithValue("@DBFieldName", f.Name);
                                    command.Parameters.AddWithValue("@DBFieldDataType", f.Type);
                                    command.Parameters.AddWithValue("@DBFieldSize", f.Size);
                                    command.Parameters.AddWithValue("@DBFieldIsReadOnly", f.IsReadOnly);
                                    command.Parameters.AddWithValue("@DBFieldIsKey", f.IsKey);
                                    command.Parameters.AddWithValue("@FieldType", f.FieldType);
                                    command.Parameters.AddWithValue("@Data", f.Data);
                                    command.Parameters.AddWithValue("@IsCompound", f.IsCompound);
                                    command.Parameters.AddWithValue("@Delimited", f.Delimited);
                                    command.Parameters.AddWithValue("@IsUniqueId", f.IsUniqueId);

                                    command.ExecuteNonQuery();
                                }

                                // After the commit, ChangeGroup reloads the selected group's
                                // configuration so the editor reflects what is now stored.
                                transaction.Commit();
                                ChangeGroup();
                                PelriLio.MessageBox.TimerInterval = 3000;
                                PelriLio.MessageBox.TimerActivate = true;
                                PelriLio.MessageBox.Show(AppResources.OperationCompletedSuccessfullyStr, AppResources.SystemMessage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, true);
                            } catch (Exception ex) {
                                transaction.Rollback();
                                PelriLio.MessageBox.Show(AppResources.OperationCompletedWithErrorStr + "\r\n" + ex.ToString(), AppResources.SystemMessage, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, true);
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                PelriLio.MessageBox.Show(ex.ToString(), AppResources.SystemMessage, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, true);
            }
        }

        /// <summary>
        /// Pulls the second value from an INSERT [dbo].[DBExport] statement whose column list
        /// starts with [DBExportId], [HardwareGroupId], matched case-insensitively. For example
        /// "insert [dbo].[DBExport] ([DBExportId], [HardwareGroupId], [X]) values (7, 12, 0)" gives
        /// 12. Blank input or no match gives null.
        /// </summary>
        private int? ExtractHardwareGroupIdFromSql(string script) {
            if (string.IsNullOrWhiteSpace(script)) return null;
            try {
                string pattern = @"INSERT\s+\[dbo\]\.\[DBExport\]\s*\(\s*\[DBExportId\],\s*\[HardwareGroupId\][^\)]*\)\s*VALUES\s*\(\s*\d+\s*,\s*(\d+)";
                var m = System.Text.RegularExpressions.Regex.Match(script, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (m.Success) {
                    int val;
                    // A number too large for int fails TryParse, and the method then returns null.
                    if (int.TryParse(m.Groups[1].Value, out val)) return val;
                }
            } catch (Exception ex) {
                MessageBox.Show("خطا در استخراج HardwareGroupId: " + ex.Message);
            }
            return null;
        }
    }
}
