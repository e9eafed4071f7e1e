/*
 * Edits the WinKart export settings of one hardware group and prepares its WinKart SQL Server
 * database for monitoring. The constructor fills the hardware-group combo box and a parallel list
 * of group ids from the EOSDB context. Selecting a group loads its stored WinKart row into the
 * controls and sets _inEditMode, which Save later reads to decide between updating that row and
 * inserting a new one. The connection controls feed GetConnectionString, which every database
 * action here uses. So listing databases, testing the connection, preparing for monitoring and
 * opening the settings dialogs all act on what is currently typed, not on saved values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;
using MessageBox = PelriLio.MessageBox;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmWinKart : Form, IRibbonTabForm
    {
        private RibbonButton _ribbonBtnManualTransfer;
        private RibbonButton _ribbonBtnPrepareWinKartDbForMonitoring;
        private RibbonButton _ribbonBtnPrepareUsersImages;
        private RibbonButton _ribbonBtnRegisterCustomerItems;
        /// <summary>
        /// Makes the first server drop-down run the network enumeration; after that, only
        /// btnRefresh enumerates again.
        /// </summary>
        private bool _isFirstServerDropDown = true;
        /// <summary>
        /// Set back to true whenever the server text or the authentication mode changes, so the
        /// next database drop-down reconnects with the new settings.
        /// </summary>
        private bool _isFirstDatabasesDropDown = true;
        /// <summary>
        /// True only after LoadWinKart found a stored row for the selected group; Save then fetches
        /// and updates that row instead of inserting a new one.
        /// </summary>
        private bool _inEditMode;
        /// <summary>
        /// Parallel to hardwareGroups.Items: position i holds the id of the group whose name is
        /// item i. Both are filled together in the constructor, so a combo box SelectedIndex can
        /// index this list directly.
        /// </summary>
        private readonly List<int> _hardwareGroupsId = new List<int>();
        /// <summary>
        /// Static, so the value read from settings is shared by every instance of this form; it
        /// stays false when the setting cannot be parsed as a boolean.
        /// </summary>
        private static bool _hasWinkart1400;

        /// <summary>
        /// Must be assigned by the host before the form's Load event, because PrepareRibbonTab adds
        /// its panel to it.
        /// </summary>
        public RibbonTab RibbonTab { get; set; }

        public FrmWinKart()
        {
            InitializeComponent();
            Boolean.TryParse(Properties.Settings.Default.HasWinkart1400Compatibility, out _hasWinkart1400);
            // Each enum value is added as display text in Enum.GetValues order. LoadWinKart and
            // Save then treat the combo index and the enum value as interchangeable, which holds
            // only while the values run 0, 1, 2… in that order.
            foreach (IntelligentIOStateProcessing item in Enum.GetValues(typeof (IntelligentIOStateProcessing)))
                intelligentIOStateProcessing.Items.Add(item.IntelligentIOStateProcessingToString());
            intelligentIOStateProcessing.SelectedIndex = 0;

            using (EOSDB brirariaDb = DALUtils.CreateNewEOSDB())
            {
                foreach (HardwareGroup hardwareGroup in brirariaDb.HardwareGroups)
                {
                    _hardwareGroupsId.Add(hardwareGroup.HardwareGroupId);
                    hardwareGroups.Items.Add(hardwareGroup.HardwareGroupName);
                }
            }

            // Moving from -1 to 0 raises SelectedIndexChanged, so the first group's WinKart row is
            // loaded during construction. With no groups the index stays -1 and no load happens.
            hardwareGroups.SelectedIndex = hardwareGroups.Items.Count > 0 ? 0 : -1;
            Boolean.TryParse(Properties.Settings.Default.HasWinkart1400Compatibility, out _hasWinkart1400);
        }

        #region Load Events

        private void FrmWinKart_Load(object sender, EventArgs e)
        {
            // Runs on Load rather than in the constructor because RibbonTab is assigned from
            // outside after construction.
            PrepareRibbonTab();
        }

        /// <summary>
        /// Builds one Operation panel holding only the manual-transfer and user-images buttons, and
        /// attaches it to the host's tab.
        /// </summary>
        private void PrepareRibbonTab()
        {
            RibbonPanel panelOperation = new RibbonPanel(AppResources.OperationStr);
            panelOperation .ButtonMoreEnabled = false;
            panelOperation.ButtonMoreVisible  = false;
            _ribbonBtnManualTransfer          = new RibbonButton(AppResources.ManualTransferStr);
            _ribbonBtnManualTransfer.Click   += ribbonBtnManualTransfer_Click;
            _ribbonBtnManualTransfer.Image    = Properties.Resources.IIP;
            _ribbonBtnPrepareUsersImages        = new RibbonButton(AppResources.PrepareUsersImagesStr);
            _ribbonBtnPrepareUsersImages.Click += RibbonBtnPrepareUsersImagesClick;
            _ribbonBtnPrepareUsersImages.Image  = Properties.Resources.UserImage;

            panelOperation.Items.Add(_ribbonBtnManualTransfer);
            panelOperation.Items.Add(_ribbonBtnPrepareUsersImages);
            RibbonTab.Panels.Add(panelOperation);
        }

        #endregion

        #region UI Events

        private void hardwareGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means nothing is selected, for example when typed text matches no
            // list item under Suggest autocomplete. The form is then locked by unchecking and
            // disabling active, whose handler disables all four group boxes.
            if (hardwareGroups.SelectedIndex == -1)
            {
                active.Checked = false;
                active.Enabled = false;

                return;
            }

            LoadWinKart(_hardwareGroupsId[hardwareGroups.SelectedIndex]);
        }

        /// <summary>
        /// Copies the stored row into the controls and records whether one exists. When none
        /// exists, only active and the edit flag are reset, and the other controls keep their
        /// current text.
        /// </summary>
        private void LoadWinKart(int hardwareGroupsId)
        {
            using (EOSDB brirariaDb = DALUtils.CreateNewEOSDB())
            {
                var winKart = brirariaDb.GetWinKart(hardwareGroupsId);
                if (winKart != null)
                {
                    // Shared application state: other code reading AppUtils.HasWinkartOutput sees
                    // the loaded group's active flag until Save overwrites it.
                    AppUtils.HasWinkartOutput                         = winKart.IsActive;
                    active.Checked                                    = winKart.IsActive;
                    server.Text                                       = winKart.ServerName;
                    // A LoginType of 0 selects Windows authentication and any other value selects
                    // SQL Server login, mirroring the 0/1 written by Save.
                    if (winKart.LoginType == 0) useWindowsAuthentication.Checked = true;
                    else useSQLServerAuthentication.Checked = true;
                    login.Text                                        = winKart.Login;
                    // Decrypted with the same second argument that Save passes to RijndaelEncrypt,
                    // so the two calls must stay in step.
                    password.Text                                     = Crypto.RijndaelDecrypt(winKart.Password, "WinKart");
                    databases.Text                                    = winKart.DatabaseName;
                    intelligentIOStateProcessing.SelectedIndex        = (int) winKart.IntelligentIOStateProcessing;
                    chkActiveFilter.Checked                           = winKart.IsActiveFiltering;
                    chkActiveIOApprove.Checked                        = winKart.IsActiveIOApproved;
                    _inEditMode = true;
                }
                else
                {
                    active.Checked = false;
                    _inEditMode = false;
                }
            }
        }

        /// <summary>
        /// Builds a connection string from the current controls. For example, server "HOST\INST"
        /// with Windows authentication and dbName "X" gives integrated security with initial
        /// catalog X. An empty or null dbName leaves the catalog unset, so the login's default
        /// database is used.
        /// </summary>
        public string GetConnectionString(string dbName)
        {
            SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder { DataSource = server.Text };

            if (useWindowsAuthentication.Checked)
                connectionStringBuilder.IntegratedSecurity = true;
            else
            {
                // With SQL Server login, the typed user name and password go into the string, and
                // PersistSecurityInfo is switched on.
                connectionStringBuilder.PersistSecurityInfo = true;
                connectionStringBuilder.UserID = login.Text;
                connectionStringBuilder.Password = password.Text;
            }

            if (!String.IsNullOrEmpty(dbName))
                connectionStringBuilder.InitialCatalog = dbName;

            return connectionStringBuilder.ConnectionString;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadServers();
        }

        private void server_DropDown(object sender, EventArgs e)
        {
            if (!_isFirstServerDropDown)
                return;
            _isFirstServerDropDown = false;
            LoadServers();
        }

        private void LoadServers()
        {
            // Asks SqlDataSourceEnumerator for visible servers, then lists each as its name alone
            // or as name\instance. For example, ServerName "SRV" with InstanceName "INST" becomes
            // "SRV\INST", while a blank instance leaves just "SRV".
            DataTable serversTable = SqlDataSourceEnumerator.Instance.GetDataSources();
            server.Items.Clear();
            foreach (DataRow row in serversTable.Rows)
            {
                string t = row["ServerName"].ToString();
                if (row["InstanceName"].ToString().Trim() != String.Empty)
                    t += @"\" + row["InstanceName"].ToString().Trim();
                server.Items.Add(t);
            }
        }

        private void server_TextChanged(object sender, EventArgs e)
        {
            _isFirstDatabasesDropDown = true;
        }

        /// <summary>
        /// Lists the databases only on the first drop-down after a server or authentication change;
        /// later drop-downs reuse the loaded list.
        /// </summary>
        private void databases_DropDown(object sender, EventArgs e)
        {
            if (!_isFirstDatabasesDropDown)
                return;
            _isFirstDatabasesDropDown = false;
            LoadDataBases();
        }

        /// <summary>
        /// Connects without an initial catalog and reads the "Databases" schema collection, whose
        /// database_name column supplies the items. Because the list is cleared first, any
        /// connection or schema failure leaves it empty with no message.
        /// </summary>
        private void LoadDataBases()
        {
            databases.Items.Clear();
            try
            {
                using (
                    SqlConnection sqlConnection = new SqlConnection(GetConnectionString(String.Empty)))
                {
                    sqlConnection.Open();
                    DataTable dtDatabases = sqlConnection.GetSchema("Databases");
                    sqlConnection.Close();

                    foreach (DataRow dr in dtDatabases.Rows)
                        databases.Items.Add(dr["database_name"]);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens and closes a connection to the typed database, or to the default database when the
        /// box is empty. Success shows the custom box with its timer properties set to 3000; any
        /// exception shows its message.
        /// </summary>
        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(GetConnectionString(databases.Text)))
                {
                    sqlConnection.Open();
                    sqlConnection.Close();
                }

                MessageBox.TimerInterval = 3000;
                MessageBox.TimerActivate = true;
                MessageBox.Show(AppResources.TestConnectionOKStr, AppResources.ConnectStr, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
            }
            catch (Exception ex)
            {
                MessageBox.Show(AppResources.ConnectionFailed + ":" + Environment.NewLine + ex.Message,
                                AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
            }
        }

        /// <summary>
        /// Every setting group box follows the active check box, so an inactive export cannot be
        /// edited.
        /// </summary>
        private void active_CheckedChanged(object sender, EventArgs e)
        {
            groupBox1.Enabled = active.Checked;
            groupBox2.Enabled = active.Checked;
            groupBox3.Enabled = active.Checked;
            groupBox4.Enabled = active.Checked;
        }

        /// <summary>
        /// Also fires when this radio button becomes unchecked because Windows authentication was
        /// chosen. Either way, the login fields follow SQL authentication and the database list is
        /// marked for reload.
        /// </summary>
        private void useSQLServerAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            labelLogin.Enabled = useSQLServerAuthentication.Checked;
            login.Enabled = useSQLServerAuthentication.Checked;
            labelPassword.Enabled = useSQLServerAuthentication.Checked;
            password.Enabled = useSQLServerAuthentication.Checked;
            _isFirstDatabasesDropDown = true;
        }

        #endregion

        #region Interface Belongings

        /// <summary>
        /// Writes the controls into the selected group's WinKart row. It returns Error when no
        /// group is selected or when the user picks Retry after a failure, Cancel when the user
        /// picks Cancel, and Saved otherwise.
        /// </summary>
        public RibbonTabFormSaveState Save()
        {
            try
            {
                if (hardwareGroups.SelectedIndex == -1)
                {
                    MessageBox.Show(AppResources.PleaseSelectHardwareGroupStr, AppResources.ErrorStr,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                                    AppUtils.MessageBoxOption);
                    return RibbonTabFormSaveState.Error;
                }

                // The selected index is mapped through _hardwareGroupsId; the list lines up with
                // the combo box items because both are filled in the same loop.
                int hardwareGroupsId = _hardwareGroupsId[hardwareGroups.SelectedIndex];
                using (EOSDB brirariaDb = DALUtils.CreateNewEOSDB())
                {
                    DataAccessLayer.Hardware.WinKart winKart;
                    if (_inEditMode)
                    {
                        winKart = brirariaDb.GetWinKart(hardwareGroupsId);
                    }
                    else
                    {
                        winKart =
                            new DataAccessLayer.Hardware.WinKart
                                {
                                    HardwareGroupId = hardwareGroupsId
                                };
                    }

                    winKart.ServerName                           = server.Text;
                    if (useWindowsAuthentication.Checked) winKart.LoginType = 0;
                    else winKart.LoginType                       = 1;
                    winKart.Login                                = login.Text;
                    // Stored encrypted with the argument LoadWinKart uses to decrypt, so a saved
                    // password round-trips into the text box.
                    winKart.Password                             = Crypto.RijndaelEncrypt(password.Text, "WinKart");
                    winKart.DatabaseName                         = databases.Text;
                    // The combo index is cast straight to the enum, relying on the same
                    // index/value match the constructor's fill order sets up.
                    winKart.IntelligentIOStateProcessing         = (IntelligentIOStateProcessing) intelligentIOStateProcessing.SelectedIndex;
                    winKart.IsActive                             = active.Checked;
                    winKart.IsActiveFiltering                    = chkActiveFilter.Checked;
                    winKart.IsActiveIOApproved                   = chkActiveIOApprove.Checked;
                    // Updates the shared flag before submitting, so it already reflects the new
                    // value even if the submit below fails.
                    AppUtils.HasWinkartOutput                    = winKart.IsActive;
                    if (!_inEditMode)
                        brirariaDb.WinKarts.InsertOnSubmit(winKart);
                    // Tries SubmitChanges up to five times with one second between tries, so about
                    // four seconds pass before the fifth failure is rethrown to the outer catch.
                    for (int i = 0; i < 5; i++)
                    {
                        try
                        {
                            brirariaDb.SubmitChanges();
                            break;
                        }
                        catch (Exception)
                        {
                            if (i == 4)
                                throw;
                            System.Threading.Thread.Sleep(1000);
                        }
                    }

                    // When the saved row reports that the WinKart database needs changing, the
                    // monitoring objects are rebuilt without confirmation or success message.
                    // Failures there are shown by PrepareForMonitoring itself, so Save still
                    // returns Saved.
                    if (winKart.NeedWinkartDatabaseChange())
                    {
                        PrepareForMonitoring(false);
                    }
                }

                if (AppUtils.LoggingEvents)
                    AppUtils.RegisterLog(AppResources.StateWithColonStr + AppResources.ManageWinKartExportStr + " -> " +
                                         (active.Checked ? AppResources.IsActiveStr : AppResources.DeactivateStr));

                return RibbonTabFormSaveState.Saved;
            }
            catch (Exception ex)
            {
                DialogResult dialogResult = MessageBox.Show(ex.Message, "Error", MessageBoxButtons.RetryCancel,
                                                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2,
                                                            AppUtils.MessageBoxOption);
                // Retry is reported as Error so the host can keep the form open, while Cancel is
                // reported as Cancel.
                return dialogResult == DialogResult.Retry
                           ? RibbonTabFormSaveState.Error
                           : RibbonTabFormSaveState.Cancel;
            }
        }

        #endregion

        #region Ribbon

        /// <summary>
        /// Opens the manual-transfer dialog in WinKart mode for the selected group's id, and does
        /// nothing when no group is selected.
        /// </summary>
        private void ribbonBtnManualTransfer_Click(object sender, EventArgs e)
        {
            if (hardwareGroups.SelectedIndex == -1)
                return;

            FrmWinKartManualTransfer manualTransferForm = new FrmWinKartManualTransfer(AppUtils.ManualTransferMode.Winkart,false)
            {
                HardwareGroupId = _hardwareGroupsId[hardwareGroups.SelectedIndex]
            };
            manualTransferForm.ShowDialog();
        }

        /// <summary>
        /// Runs monitoring preparation with its confirmation prompt, but only while the export is
        /// marked active.
        /// </summary>
        private void RibbonBtnPrepareWinKartDbForMonitoringClick(object sender, EventArgs e)
        {
            if (!active.Checked)
                return;
            PrepareForMonitoring();
        }

        private void RibbonBtnPrepareUsersImagesClick(object sender, EventArgs e)
        {
            PrepareUsersItems();
        }

        #endregion

        #region Formats
        private DateTime FormatDateTime(DateTime datetime, string formatTime = "HH:mm:ss")
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

            var currentMethod = new System.Diagnostics.StackTrace(1, false).GetFrame(0).GetMethod().Name;

            try
            {
                return Convert.ToDateTime(datetime.ToString("yyyy-MM-dd " + formatTime,
                                                            System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception)
            {
            }
            return datetime;
        }
        #endregion

        #region From Monitoring Programs
        /// <summary>
        /// Creates the WinKart-side procedures and tables on the selected database through one open
        /// connection and one command. The confirmation defaults to No, and with showMessage false
        /// both dialogs are skipped. The creation calls run in sequence, so an exception stops the
        /// ones after it, and its message is shown in a standard Windows Forms box.
        /// </summary>
        private void PrepareForMonitoring(bool showMessage = true)
        {
            if (hardwareGroups.SelectedIndex == -1)
                return;

            if (showMessage)
            {
                if (MessageBox.Show(AppResources.PrepareForMonitoringStr + " " + AppResources.HardwareGroupNameStr +
                                    " : " + hardwareGroups.Text, AppResources.ConfirmationStr, MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, AppUtils.MessageBoxOption)
                    ==
                    DialogResult.No)
                    return;
            }

            try
            {
                
                using (
                    SqlConnection sqlConnection =
                        new SqlConnection(GetConnectionString(databases.Text)))
                {
                    sqlConnection.Open();
                    var cmdSqlCommand = sqlConnection.CreateCommand();
                    // Passes the compatibility flag read from settings, which lets the Common
                    // routines build variants for that setting.
                    var hasWinkart1400 = _hasWinkart1400;
                    Common.CreateGetCards4Sending2Clocks(cmdSqlCommand, hasWinkart1400, databases.Text);
                    Common.CreateGetUserDataProcedure(cmdSqlCommand, hasWinkart1400);
                    Common.CreateGetUserIoTypeProcedure(cmdSqlCommand, hasWinkart1400);
                    Common.CreateWinkartWinServiceUserListTable(cmdSqlCommand);
                    Common.CreateGetWinServiceFilterMonitoring(cmdSqlCommand, hasWinkart1400);
                    Common.CreateWinKartPersonnelImagesDatabase(cmdSqlCommand);

                    if (showMessage)
                    {
                        MessageBox.TimerInterval = 3000;
                        MessageBox.TimerActivate = true;
                        MessageBox.Show(AppResources.OperationCompletedSuccessfullyStr,
                                        AppResources.PrepareForMonitoringStr,
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                                        AppUtils.MessageBoxOption);
                    }

                    sqlConnection.Close();
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, AppResources.ErrorStr, System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion

        #region From Transferring Programs
        /// <summary>
        /// Reads the encrypted user-data connection string from the application settings, decrypts
        /// it, and opens the image transfer form with an empty service connection string. Any
        /// failure along the way, including missing settings, shows the not-found message.
        /// </summary>
        private void PrepareUsersItems()
        {
            if (hardwareGroups.SelectedIndex == -1)
                return;

            try
            {
                string userDataConnString;
                using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB())
                {
                    userDataConnString = Crypto.RijndaelDecrypt(brirariaDB.GetApplicationSettings().UserDataConnString,
                                                                "userDataConnectionString");
                }
                FrmTransferUsersImages2DB frmTransferUsersImages2DB = new FrmTransferUsersImages2DB
                                                                          {
                                                                              WinkartConnectionString = userDataConnString,
                                                                              WinServiceConnectionString = String.Empty
                                                                          };
                frmTransferUsersImages2DB.ShowDialog();
            }
            catch
            {
                MessageBox.Show(AppResources.PersonelInfoDbConnectionNotFound, false);
            }
        }

        /// <summary>
        /// The filter settings button is usable only while filtering is checked.
        /// </summary>
        private void chkActiveFilter_CheckedChanged(object sender, EventArgs e)
        {
            btnFilterSetting.Enabled = chkActiveFilter.Checked;
        }

        /// <summary>
        /// Needs a database name; the dialog gets a connection string built from the current
        /// controls, not from the saved row.
        /// </summary>
        private void btnFilterSetting_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(databases.Text))
                return;

            var frmSetting = new FrmWinkartFilteringMonitoringSet(GetConnectionString(databases.Text));
            frmSetting.ShowDialog();
        }

        /// <summary>
        /// The IO approval settings button is usable only while IO approval is checked.
        /// </summary>
        private void chkActiveIOApprove_CheckedChanged(object sender, EventArgs e)
        {
            btnIoApproveSetting.Enabled = chkActiveIOApprove.Checked;
        }

        /// <summary>
        /// Needs a database name. After the dialog closes, the shared service form is asked to
        /// refresh its WinKart state so that it picks up the edited approval list.
        /// </summary>
        private void btnIoApproveSetting_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(databases.Text))
                return;

            var frmSetting = new FrmIoApproveListSet(GetConnectionString(databases.Text));
            frmSetting.ShowDialog();
            (Common.FrmService as FrmService).RefreshServiceWinKart();
        }

        #endregion
    }
}
