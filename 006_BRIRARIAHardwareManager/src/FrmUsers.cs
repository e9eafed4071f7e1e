/*
 * Manages application users on a form hosted in a ribbon tab: a grid lists every user loaded from
 * the database, and an edit panel creates or updates one user with its type, password, service,
 * permission flags and allowed hardware. The ribbon buttons switch the form between browsing and
 * editing; Edit and the New button fill the panel, and the Save button validates it, writes the
 * user and its hardware links, then reloads the grid. Shared fields carry the state between these
 * steps: whether the panel is open, whether it edits or creates, which user is being edited and
 * that user's stored permission flags. The RibbonTab property must be assigned before Load,
 * because the ribbon buttons are created there and the grid refresh uses them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;
using System.Data.Linq.SqlClient;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmUsers : Form, IRibbonTabForm
    {
        /// <summary>
        /// Backing table for the users grid; PrepareUsersGridView builds its columns once and
        /// UpdateUsersDataSource refills its rows.
        /// </summary>
        DataTable dtUsers;

        /// <summary>
        /// Ribbon buttons created in PrepareRibbonTab; their Enabled states are toggled together to
        /// move between browsing and editing.
        /// </summary>
        RibbonButton ribbonNewUser;
        RibbonButton ribbonEditUser;
        RibbonButton ribbonDeleteUser;
        RibbonButton ribbonOkBtn;
        RibbonButton ribbonCancelBtn;

        /// <summary>
        /// True while the new/edit panel is open; users_RowEnter checks it so changing the grid row
        /// cannot re-enable Edit or Delete mid-edit.
        /// </summary>
        bool _inNewEditMode;
        /// <summary>
        /// Chooses between updating the user fetched by _currentUserId (true) and inserting a new
        /// user (false) when Save is clicked.
        /// </summary>
        bool _inEditMode;
        /// <summary>
        /// Set while code changes tree checkboxes itself, so hardwares_AfterCheck ignores those
        /// changes instead of cascading them to parents or children.
        /// </summary>
        bool _isInternal;
        /// <summary>
        /// Permission flags and type of the user being edited, copied from the database in Edit so
        /// SetPermission can tick the matching boxes.
        /// </summary>
        int _userServicePerms;
        UserType _userType;
        /// <summary>
        /// Id of the user being edited, or -1 for none; UpdateUsersDataSource uses it to reselect
        /// that row after a reload and then resets it.
        /// </summary>
        private int _currentUserId = -1;
        /// <summary>
        /// The grid and service list are built here, before Load, while the ribbon buttons and data
        /// rows wait for Load.
        /// </summary>
        public FrmUsers()
        {
            InitializeComponent();
            PrepareUsersGridView();
            SetServiceList();
        }

        /// <summary>
        /// Order matters: the ribbon buttons must exist before UpdateUsersDataSource, which enables
        /// and disables them.
        /// </summary>
        private void FrmUsers_Load(object sender, EventArgs e)
        {
            PrepareRibbonTab();
            UpdateUsersDataSource();
            PrepareUserForm();
            // The service list can be changed only when ValidServiceId is negative; for 0 or any
            // positive id it stays fixed.
            cmbServiceList.Enabled = DALUtils.ValidServiceId < 0;
        }

        /// <summary>
        /// Fills the service combo box from MultiServiceSettings; any failure is swallowed and
        /// leaves the list unfilled.
        /// </summary>
        private void SetServiceList()
        {
            try
            {
                // Display and value members are set before DataSource so the bound list shows
                // AliasName and yields Id as SelectedValue.
                cmbServiceList.DisplayMember = "AliasName";
                cmbServiceList.ValueMember = "Id";
                // ToList loads the rows before the context is disposed at the end of the using
                // statement, so the combo box holds plain objects.
                using (EOSDB eosdb = DALUtils.CreateNewEOSDB())
                    cmbServiceList.DataSource = eosdb.MultiServiceSettings.Where(MultiServiceCondition()).ToList();
            }
            catch { }
        }

        /// <summary>
        /// Builds the filter for services offered to the user: with ValidServiceId 5 only service 5
        /// is listed, with 0 or a negative value every service whose Id is above zero.
        /// </summary>
        private static System.Linq.Expressions.Expression<Func<MultiServiceSetting, bool>> MultiServiceCondition()
        {
            if (DALUtils.ValidServiceId > 0)
                return n => n.Id == DALUtils.ValidServiceId;
            else
                return n => n.Id > 0;
        }

        /// <summary>
        /// Resets the edit panel for a new or edited user: refills the type list, rebuilds the
        /// hardware tree with all boxes unchecked, and shows the permission items for the first
        /// type.
        /// </summary>
        void PrepareUserForm()
        {
            userType.Items.Clear();
            // Each distinct enum value becomes one item in value order; later code treats the item
            // index as the UserType value, which holds when the values run consecutively from
            // zero.
            foreach (int value in Enum.GetValues(typeof(UserType)).Cast<int>().Distinct())
                userType.Items.Add(BRIRARIA.Utils.BRIRARIATypesToString.UserTypeToString((UserType)value));
            userType.SelectedIndex = 0;

            hardwares.Nodes.Clear();
            using (EOSDB eosdb = DALUtils.CreateNewEOSDB())
            {
                // Only groups marked IsForHardware become top-level nodes; each group's Hardwares
                // are read inside the using block, while the context is still open.
                foreach (HardwareGroup hg in eosdb.HardwareGroups.Where(n => n.IsForHardware == true))
                {
                    TreeNode hgNode = hardwares.Nodes.Add(hg.HardwareGroupName);
                    // Tags hold database ids: group ids on top-level nodes and hardware ids on
                    // child nodes, which FindHardwareNode and the Save handler read back as int.
                    hgNode.Tag = hg.HardwareGroupId;
                    // Image index 0 and 1 match the two images named in imageList1, one for groups
                    // and one for devices.
                    hgNode.ImageIndex = 0;
                    hgNode.SelectedImageIndex = 0;
                    foreach (BRIRARIA.DataAccessLayer.Hardware.Hardware h in hg.Hardwares)
                    {
                        TreeNode hNode = hgNode.Nodes.Add(h.HardwareName);
                        hNode.Tag = h.HardwareId;
                        hNode.ImageIndex = 1;
                        hNode.SelectedImageIndex = 1;
                    }
                }
            }

            SetUserPermsItemsVisibility(userType.SelectedIndex);
        }

        /// <summary>
        /// Refills the permission checklist for a type index: 1 gets the ten service-management
        /// items, 2 gets the twelve clock and display items, and any other index leaves it empty.
        /// </summary>
        void SetUserPermsItemsVisibility(int index)
        {
            userPerms.Items.Clear();
            // Item order here is an index contract: SetPermission and the Save handler address the
            // same items by position 0 to 9, so reordering or inserting must change all three
            // places.
            if (index == 1)
            {
                userPerms.Items.Add(AppResources.ManageUsersStr);
                userPerms.Items.Add(AppResources.ManageApplicationSettingsStr);
                userPerms.Items.Add(AppResources.ManageHardwaresStr);
                userPerms.Items.Add(AppResources.ChangeHardwaresDateTimeStr);
                userPerms.Items.Add(AppResources.ManageDBExportStr);
                userPerms.Items.Add(AppResources.ManageWinKartExportStr);
                userPerms.Items.Add(AppResources.ManageApplicationExportStr);
                userPerms.Items.Add(AppResources.AllowStartAndStopServiceStr);
                userPerms.Items.Add(AppResources.ServiceManageETSExport);
                userPerms.Items.Add(AppResources.ServiceManageChargonExport);
            }
            else if (index == 2)
            {
                userPerms.Items.Add(AppResources.AllowActiveAndDeactiveClock);
                userPerms.Items.Add(AppResources.AllowAddClock);
                userPerms.Items.Add(AppResources.AllowEditClock);
                userPerms.Items.Add(AppResources.AllowRemoveClock);
                userPerms.Items.Add(AppResources.AllowDisplayIODateAndTime);
                userPerms.Items.Add(AppResources.AllowDisplayIOStatus);
                userPerms.Items.Add(AppResources.AllowDisplayIOFullName);
                userPerms.Items.Add(AppResources.AllowDisplayDeviceName);
                userPerms.Items.Add(AppResources.AllowDisplayPersonId);
                userPerms.Items.Add(AppResources.AllowDisplayCardNumber);
                userPerms.Items.Add(AppResources.AllowDisplayPersonImage);
                userPerms.Items.Add(AppResources.AllowDisplayIOImage);
            }
        }

        /// <summary>
        /// prepare the property of the GridView used for show data about users
        /// </summary>
        void PrepareUsersGridView()
        {
            //first prepare the grid(add columns, ...)
            dtUsers = new DataTable("Users");

            // UserId is kept in the table for lookups by GetCurrentUserId and reselection, but its
            // grid column is hidden below.
            DataColumn col = new DataColumn("UserId", Type.GetType("System.Int32"));
            dtUsers.Columns.Add(col);

            col = new DataColumn("UserName", Type.GetType("System.String"));
            col.Caption = AppResources.UserNameStr;
            dtUsers.Columns.Add(col);

            col = new DataColumn("LastLoginDateTime", Type.GetType("System.String"));
            col.Caption = AppResources.LastLoginDateTimeStr;
            dtUsers.Columns.Add(col);

            col = new DataColumn("IsActive", Type.GetType("System.Boolean"));
            col.Caption = AppResources.IsActiveStr;
            dtUsers.Columns.Add(col);
            col = new DataColumn("AliasName", Type.GetType("System.String"));
            col.Caption = "نام سرویس";
            dtUsers.Columns.Add(col);
            col = new DataColumn("ManagerLastVersion", Type.GetType("System.String"));
            col.Caption = "آخرین نسخه برنامه";
            dtUsers.Columns.Add(col);


            // Binding creates one grid column per table column in the same order, which the
            // caption loop below depends on.
            users.DataSource = dtUsers;

            //prepare babname e grid
            for (int i = 0; i < users.Columns.Count; i++)
                users.Columns[i].HeaderText = dtUsers.Columns[i].Caption;
            // Raw IsActive stays in the grid, hidden, because users_CellFormatting reads it to
            // choose the picture for the IsActiveImg column.
            users.Columns["UserId"].Visible = false;
            users.Columns["IsActive"].Visible = false;
            // Unbound picture column for the active state; NullValue null makes an inactive row
            // show an empty cell rather than a placeholder image.
            DataGridViewImageColumn imgColumn = new DataGridViewImageColumn();
            imgColumn.DefaultCellStyle.NullValue = null;
            imgColumn.ImageLayout = DataGridViewImageCellLayout.Normal;
            imgColumn.Name = "IsActiveImg";
            imgColumn.HeaderText = AppResources.IsActiveStr;
            imgColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            imgColumn.Width = 80;

            // Inserted only after headers are copied by index; inserting first would shift every
            // grid column by one and give each header the caption of its left neighbour.
            users.Columns.Insert(0, imgColumn);
        }
        /// <summary>
        /// create buttons on the ribbon form which is our form is a part
        /// </summary>
        void PrepareRibbonTab()
        {
            // Adds a Users panel with New, Edit and Delete to the hosting tab; Edit and Delete
            // start disabled until a row is selected.
            RibbonPanel usersPanel = new RibbonPanel(AppResources.UsersStr);
            usersPanel.ButtonMoreEnabled = false;
            usersPanel.ButtonMoreVisible = false;

            ribbonNewUser = new RibbonButton(AppResources.NewUserStr);
            ribbonNewUser.Click += ribbonBtnNewUser_Click;
            ribbonNewUser.Image = global::BRIRARIA.HardwareManager.Properties.Resources.User;
            usersPanel.Items.Add(ribbonNewUser);

            ribbonEditUser = new RibbonButton(AppResources.EditUserStr);
            ribbonEditUser.Click += ribbonBtnEditUser_Click;
            ribbonEditUser.Image = global::BRIRARIA.HardwareManager.Properties.Resources.UserEdit;
            ribbonEditUser.Enabled = false;
            usersPanel.Items.Add(ribbonEditUser);

            ribbonDeleteUser = new RibbonButton(AppResources.DeleteUserStr);
            ribbonDeleteUser.Click += ribbonBtnDeleteUser_Click;
            ribbonDeleteUser.Image = global::BRIRARIA.HardwareManager.Properties.Resources.UserDelete;
            ribbonDeleteUser.Enabled = false;
            usersPanel.Items.Add(ribbonDeleteUser);

            RibbonTab.Panels.Add(usersPanel);

            // Save and Cancel go to the tab's first panel and stay disabled until a new or edit
            // session opens the panel.
            ribbonOkBtn = new RibbonButton(AppResources.SaveStr);
            ribbonOkBtn.Click += ribbonBtnOk_Click;
            ribbonOkBtn.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Save;
            ribbonOkBtn.Enabled = false;
            RibbonTab.Panels[0].Items.Add(ribbonOkBtn);

            ribbonCancelBtn = new RibbonButton(AppResources.CancelStr);
            ribbonCancelBtn.Click += ribbonBtnCancel_Click;
            ribbonCancelBtn.Image = global::BRIRARIA.HardwareManager.Properties.Resources.Delete;
            ribbonCancelBtn.Enabled = false;
            RibbonTab.Panels[0].Items.Add(ribbonCancelBtn);
        }
        /// <summary>
        /// manage show right image in the active column of users grid
        /// </summary>
        private void users_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Supplies the picture for IsActiveImg cells from the hidden IsActive value of the
            // same row: true shows the Active1 image, false leaves the cell empty.
            if (users.Columns[e.ColumnIndex].Name.Equals("IsActiveImg"))
            {
                if ((bool)users.Rows[e.RowIndex].Cells["IsActive"].Value)
                    e.Value = global::BRIRARIA.HardwareManager.Properties.Resources.Active1;
                else
                    e.Value = null;
            }
        }
        /// <summary>
        /// bring all users from DB then show them in the users grid
        /// </summary>
        void UpdateUsersDataSource()
        {
            // Disabled up front; users_RowEnter at the end enables them again when a row is
            // selected.
            ribbonEditUser.Enabled = false;
            ribbonDeleteUser.Enabled = false;

            using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB())
            {
                // Starts the progress indicator with the user count as its total; each loaded row
                // advances it by one until EndApplicationWork.
                AppUtils.BeginApplicationWork(
                    AppResources.LoadingUsersStr, brirariaDB.Users.Count()
                );

                //first clear the user grid
                dtUsers.Clear();

                //then show users
                foreach (User usr in brirariaDB.Users)
                {
                    DataRow newRow = dtUsers.NewRow();
                    newRow["UserId"] = usr.UserId;
                    newRow["UserName"] = usr.UserName;
                    newRow["ManagerLastVersion"] = usr.ManagerLastVersion;
                    // Looks up the service of each user with a separate query; a user with no
                    // matching service gets an empty service name.
                    MultiServiceSetting serviceSetting = brirariaDB.MultiServiceSettings.FirstOrDefault(n => n.Id == usr.MultiServiceSettingId);
                    newRow["AliasName"] = serviceSetting?.AliasName?.Trim() ?? string.Empty;
                    // The date is stored as formatted text, since the column type is String, so
                    // the grid shows it in the DateTimeFormatStr layout.
                    newRow["LastLoginDateTime"] = usr.LastLoginDateTime.ToString(AppResources.DateTimeFormatStr);
                    newRow["IsActive"] = usr.IsActive;
                    dtUsers.Rows.Add(newRow);
                    AppUtils.DoApplicationProgress(1);
                }
                // After an edit, the row of the edited user is selected again by scanning the
                // UserId cells; -1 is restored so a later plain reload does not reselect it.
                if (_currentUserId != -1)
                {
                    users.Rows[0].Selected = false;
                    for (int i = 0; i < users.Rows.Count; i++)
                    {
                        if ((int)users.Rows[i].Cells["UserId"].Value == _currentUserId)
                        {
                            users.Rows[i].Selected = true;
                            break;
                        }
                    }
                    _currentUserId = -1;
                }
                AppUtils.EndApplicationWork();
            }

            // Called with null arguments only to recompute the Edit and Delete button states for
            // the current selection.
            users_RowEnter(null, null);
        }

        /// <summary>
        /// Changing the type rebuilds the permission list for that type, which also clears any
        /// ticks; the list, its label and the hardware tree are shown only for types 1 and 2.
        /// </summary>
        private void userType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetUserPermsItemsVisibility(userType.SelectedIndex);
            userPerms.Visible = (userType.SelectedIndex == 1 || userType.SelectedIndex == 2);
            label2.Visible = (userType.SelectedIndex == 1 || userType.SelectedIndex == 2);
            hardwares.Visible = (userType.SelectedIndex == 2 || userType.SelectedIndex == 1);
            // This label is shown only for type 2, although the tree it sits near is visible for
            // both types 1 and 2.
            label6.Visible = (userType.SelectedIndex == 2);
        }


        #region IRibbonTabForm Members

        /// <summary>
        /// Assigned by the hosting ribbon form; PrepareRibbonTab adds this form's panels and
        /// buttons to it.
        /// </summary>
        public RibbonTab RibbonTab { get; set; }
        /// <summary>
        /// Returns Canceled without doing anything, since users are saved through this form's own
        /// Save button.
        /// </summary>
        public RibbonTabFormSaveState Save()
        {
            return RibbonTabFormSaveState.Canceled;
        }

        #endregion

        /// <summary>
        /// Sets button states for the selected row: user id 1 can be neither edited nor deleted,
        /// and the user running the application can be edited but not deleted.
        /// </summary>
        private void users_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // With no selection, or while the panel is open, the buttons are left unchanged.
                if (users.SelectedRows.Count == 0 || _inNewEditMode)
                    return;

                int userId = GetCurrentUserId();
                ribbonEditUser.Enabled = userId != 1;
                // Delete needs Edit to be allowed as well, e.g. selecting user 1 disables both
                // regardless of who is logged in.
                ribbonDeleteUser.Enabled = ribbonEditUser.Enabled && userId != DALUtils.ApplicationUserId;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Opens the panel for a new user: fields are blanked, the tree is rebuilt unchecked, and
        /// only Save and Cancel remain enabled.
        /// </summary>
        private void ribbonBtnNewUser_Click(object sender, EventArgs e)
        {
            PrepareUserForm();

            // Makes the Save handler insert a new row instead of updating _currentUserId.
            _inEditMode = false;
            userName.Text = string.Empty;
            // Setting index 0 raises SelectedIndexChanged when the index changes, which hides the
            // permission list and hardware tree for that type.
            userType.SelectedIndex = 0;
            password.Text = string.Empty;
            confirmPassword.Text = string.Empty;
            isActive.Checked = false;

            ribbonNewUser.Enabled = false;
            ribbonEditUser.Enabled = false;
            ribbonDeleteUser.Enabled = false;
            ribbonOkBtn.Enabled = true;
            ribbonCancelBtn.Enabled = true;

            newEditPanel.Visible = true;
            _inNewEditMode = true;

            userName.Focus();
        }

        /// <summary>
        /// Returns the hidden UserId of the first selected row, or 0 when nothing is selected.
        /// </summary>
        public int GetCurrentUserId()
        {
            if (users.SelectedRows.Count > 0)
                return (int)users.SelectedRows[0].Cells["UserId"].Value;

            return 0;
        }

        /// <summary>
        /// Searches only device nodes under each group for a hardware id; returns null when the
        /// hardware is not in any IsForHardware group.
        /// </summary>
        TreeNode FindHardwareNode(int hardwareId)
        {
            for (int i = 0; i < hardwares.Nodes.Count; i++)
                for (int j = 0; j < hardwares.Nodes[i].Nodes.Count; j++)
                    if ((int)hardwares.Nodes[i].Nodes[j].Tag == hardwareId)
                        return hardwares.Nodes[i].Nodes[j];

            return null;
        }
        /// <summary>
        /// just open edit mode for user
        /// </summary>
        void Edit()
        {
            // Loads the selected user into the panel in a fixed order: reset the form, set the
            // type, which rebuilds the permission list, then tick the permissions and hardware.
            if (users.SelectedRows.Count == 0)
                return;

            using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB())
            {
                _currentUserId = GetCurrentUserId();
                // A user not found leaves the form unchanged and the panel closed, though
                // _currentUserId keeps the selected id.
                User user = brirariaDB.GetServiceUser(_currentUserId);
                if (user != null)
                {
                    PrepareUserForm();

                    _userServicePerms = user.UserServicePerms;
                    _userType = user.UserType;

                    userName.Text = user.UserName;
                    // Setting the type index raises SelectedIndexChanged, which refills the
                    // permission items; SetPermission must run after this or its indexes would
                    // point at missing items.
                    userType.SelectedIndex = (int)user.UserType;
                    try
                    {
                        // The key combines a fixed prefix with the stored type name, the same
                        // scheme the Save handler uses for encryption; if decryption throws, the
                        // password fields are left empty.
                        password.Text = BRIRARIA.Utils.Crypto.RijndaelDecrypt(user.UserPass, "BRIRARIA.HardwareManager" + user.UserType.ToString());
                    }
                    catch
                    {
                        password.Text = string.Empty;
                    }
                    // Selects the user's service by Id through ValueMember.
                    cmbServiceList.SelectedValue = user.MultiServiceSettingId;
                    confirmPassword.Text = password.Text;
                    isActive.Checked = user.IsActive;

                    SetPermission();

                    if (user.UserType != UserType.Administrator)
                    {
                        // Suppresses AfterCheck while restoring links: otherwise checking a parent
                        // would cascade and check every device in that group, not just the linked
                        // ones.
                        _isInternal = true;
                        foreach (UserHardware uh in user.UserHardwares)
                        {
                            TreeNode tn = FindHardwareNode(uh.HardwareId);
                            if (tn != null)
                            {
                                tn.Checked = true;
                                // The group is checked as well, so a group shows checked whenever
                                // at least one linked device in it is checked.
                                tn.Parent.Checked = true;
                            }
                        }
                        _isInternal = false;
                    }

                    ribbonNewUser.Enabled = false;
                    ribbonEditUser.Enabled = false;
                    ribbonDeleteUser.Enabled = false;
                    ribbonOkBtn.Enabled = true;
                    ribbonCancelBtn.Enabled = true;

                    newEditPanel.Visible = true;
                    _inNewEditMode = true;

                    userName.Focus();
                    // Set last, after the form is filled, so the Save handler will update this
                    // user.
                    _inEditMode = true;
                }
            }
        }

        /// <summary>
        /// Ticks permission items from the stored flags; the branch must match the list built for
        /// the type index, with ServiceManager using the ten-item list and User the twelve-item
        /// list.
        /// </summary>
        private void SetPermission()
        {
            if (_userType == UserType.ServiceManager)
            {
                userPerms.SetItemChecked(0, User.HasServicePermission(_userServicePerms, ServicePermissions.ManageUsers));
                userPerms.SetItemChecked(1, User.HasServicePermission(_userServicePerms, ServicePermissions.ManageApplicationSettings));
                userPerms.SetItemChecked(2, User.HasServicePermission(_userServicePerms, ServicePermissions.ManageHardwares));
                userPerms.SetItemChecked(3, User.HasServicePermission(_userServicePerms, ServicePermissions.ChangeHardwareDateTime));
                userPerms.SetItemChecked(4, User.HasServicePermission(_userServicePerms, ServicePermissions.ManageDBExport));
                userPerms.SetItemChecked(5, User.HasServicePermission(_userServicePerms, ServicePermissions.ManageWinKartExport));
                userPerms.SetItemChecked(6, User.HasServicePermission(_userServicePerms, ServicePermissions.ManageApplicationExport));
                userPerms.SetItemChecked(7, User.HasServicePermission(_userServicePerms, ServicePermissions.AllowStartAndStopService));
                userPerms.SetItemChecked(8, User.HasServicePermission(_userServicePerms, ServicePermissions.ServiceManageETSExport));
                userPerms.SetItemChecked(9, User.HasServicePermission(_userServicePerms, ServicePermissions.ServiceManageChargonExport));
            }
            else if (_userType == UserType.User)
            {
                userPerms.SetItemChecked(0, User.HasServicePermission(_userServicePerms, ServicePermissions.AllowActiveAndDeactiveClock));
                userPerms.SetItemChecked(1, User.HasServicePermission(_userServicePerms, ServicePermissions.AllowAddClock));
                userPerms.SetItemChecked(2, User.HasServicePermission(_userServicePerms, ServicePermissions.AllowEditClock));
                userPerms.SetItemChecked(3, User.HasServicePermission(_userServicePerms, ServicePermissions.AllowRemoveClock));
                userPerms.SetItemChecked(4, User.HasServicePermission(_userServicePerms, ServicePermissions.AllowDisplayIODateAndTime));
                userPerms.SetItemChecked(5, User.HasServicePermission(_userServicePerms, ServicePermissions.AllowDisplayIOStatus));
                userPerms.SetItemChecked(6, User.HasServicePermission(_userServicePerms, ServicePermissions.AllowDisplayIOFullName));
                userPerms.SetItemChecked(7, User.HasServicePermission(_userServicePerms, ServicePermissions.AllowDisplayDeviceName));
                userPerms.SetItemChecked(8, User.HasServicePermission(_userServicePerms, ServicePermissions.AllowDisplayPersonId));
                userPerms.SetItemChecked(9, User.HasServicePermission(_userServicePerms, ServicePermissions.AllowDisplayCardNumber));
                userPerms.SetItemChecked(10, User.HasServicePermission(_userServicePerms, ServicePermissions.AllowDisplayPersonImage));
                userPerms.SetItemChecked(11, User.HasServicePermission(_userServicePerms, ServicePermissions.AllowDisplayIOImage));
            }
        }

        /// <summary>
        /// Edit does nothing when no row is selected.
        /// </summary>
        private void ribbonBtnEditUser_Click(object sender, EventArgs e)
        {
            Edit();
        }
        /// <summary>
        /// delete selected user after asking user about the operation
        /// </summary>
        void Delete()
        {
            // Asks for confirmation with No as the default button, then deletes the selected user
            // and reloads the grid.
            if (users.SelectedRows.Count == 0)
                return;

            if (PelriLio.MessageBox.Show(AppResources.ConfirmDeleteStr, AppResources.ConfirmationStr, MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, AppUtils.MessageBoxOption) == DialogResult.No)
                return;

            int userId = GetCurrentUserId();
            using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB())
            {
                // The user is read before deletion so its name and type are still available for
                // the log entry.
                User currentUser = brirariaDB.GetServiceUser(userId);

                brirariaDB.DeleteServiceUser(userId);

                // Logging happens only when event logging is on and the user was found before
                // deletion.
                if (AppUtils.LoggingEvents && currentUser != null)
                    using (DALUtils.CreateNewEOSDB())
                        AppUtils.RegisterLog(String.Format("{0} -> " + AppResources.UserNameWithColonStr + " {1}, " + AppResources.UserTypeWithColonStr + " {2} ",
                            AppResources.DeleteUserStr, currentUser.UserName, AppUtils.GetUserType(currentUser)));
            }
            // Reloading also disables Edit and Delete until a row is entered again.
            UpdateUsersDataSource();
        }

        private void ribbonBtnDeleteUser_Click(object sender, EventArgs e)
        {
            Delete();
        }

        /// <summary>
        /// cancel new/edit mode for user
        /// </summary>
        private void ribbonBtnCancel_Click(object sender, EventArgs e)
        {
            // All three buttons are re-enabled, then users_RowEnter narrows Edit and Delete to
            // what the selected row allows.
            ribbonNewUser.Enabled = true;
            ribbonEditUser.Enabled = true;
            ribbonDeleteUser.Enabled = true;
            ribbonOkBtn.Enabled = false;
            ribbonCancelBtn.Enabled = false;

            newEditPanel.Visible = false;
            _inNewEditMode = false;

            users_RowEnter(null, null);
        }

        /// <summary>
        /// Keeps group and device checkboxes consistent: checking a group sets all its devices the
        /// same way, and a device change checks its group when at least one sibling device is
        /// checked.
        /// </summary>
        private void hardwares_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (_isInternal)
                return;

            if (e.Node.Parent == null)
            {
                // Set so the child changes below do not re-enter this handler and recompute the
                // parent.
                _isInternal = true;
                for (int i = 0; i < e.Node.Nodes.Count; i++)
                    e.Node.Nodes[i].Checked = e.Node.Checked;
                _isInternal = false;
            }
            else
            {
                // For example, in a group of three devices with only one checked, unchecking it
                // leaves none checked and the group becomes unchecked.
                bool check = false;
                for (int i = 0; i < e.Node.Parent.Nodes.Count; i++)
                    if (e.Node.Parent.Nodes[i].Checked)
                    {
                        check = true;
                        break;
                    }

                _isInternal = true;
                e.Node.Parent.Checked = check;
                _isInternal = false;
            }
        }

        /// <summary>
        /// Collects the checked device nodes only; group nodes are skipped, so their Tag group ids
        /// never become hardware links.
        /// </summary>
        List<TreeNode> GetCheckedNodes()
        {
            List<TreeNode> checkedNodes = new List<TreeNode>();
            for (int i = 0; i < hardwares.Nodes.Count; i++)
                for (int j = 0; j < hardwares.Nodes[i].Nodes.Count; j++)
                    if (hardwares.Nodes[i].Nodes[j].Checked)
                        checkedNodes.Add(hardwares.Nodes[i].Nodes[j]);

            return checkedNodes;
        }
        /// <summary>
        /// insert or update a user
        /// </summary>
        private void ribbonBtnOk_Click(object sender, EventArgs e)
        {
            // Validation: the two password boxes must match, and when the hardware tree is
            // visible, for types 1 and 2, at least one device must be checked.
            if (password.Text != confirmPassword.Text)
            {
                PelriLio.MessageBox.Show(AppResources.PasswordMatchErrorStr, AppResources.ErrorStr, MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
                return;
            }

            List<TreeNode> checkedNodes = GetCheckedNodes();
            if (hardwares.Visible && checkedNodes.Count == 0)
            {
                PelriLio.MessageBox.Show(AppResources.HardwareNotSelectedStr, AppResources.ErrorStr, MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
                return;
            }

            using (EOSDB brirariaDB = DALUtils.CreateNewEOSDB())
            {
                User user;

                // A new User object is inserted further down, while in edit mode the tracked user
                // loaded by _currentUserId is changed in place.
                if (!_inEditMode)
                    user = new User();//create a new user
                else
                    user = brirariaDB.GetServiceUser(_currentUserId);//find the current user

                //initialize user properties
                user.UserName = userName.Text;
                // The list index becomes the UserType value, the same mapping Edit uses in the
                // other direction.
                user.UserType = (UserType)(userType.SelectedIndex);
                // Encrypted with the type just chosen, so the key matches what Edit will use for
                // this user's stored type.
                user.UserPass = BRIRARIA.Utils.Crypto.RijndaelEncrypt(password.Text, "BRIRARIA.HardwareManager" + user.UserType.ToString());
                if (!_inEditMode)
                    user.LastLoginDateTime = DateTime.Now;
                user.IsActive = isActive.Checked;
                // Permissions are rebuilt from zero on every save, and ManagerLastVersion is reset
                // to an empty string each time.
                user.UserServicePerms = 0;
                // Convert.ToInt32 of a null SelectedValue gives 0, so an empty service list stores
                // 0.
                user.MultiServiceSettingId = Convert.ToInt32(cmbServiceList.SelectedValue);
                user.ManagerLastVersion = string.Empty;
                // Flag values of the checked items are added together, e.g. ticking items 0 and 2
                // for a service manager stores ManageUsers plus ManageHardwares.
                if (user.UserType == UserType.ServiceManager)
                {
                    if (userPerms.GetItemChecked(0))
                        user.UserServicePerms += ServicePermissions.ManageUsers;
                    if (userPerms.GetItemChecked(1))
                        user.UserServicePerms += ServicePermissions.ManageApplicationSettings;
                    if (userPerms.GetItemChecked(2))
                        user.UserServicePerms += ServicePermissions.ManageHardwares;
                    if (userPerms.GetItemChecked(3))
                        user.UserServicePerms += ServicePermissions.ChangeHardwareDateTime;
                    if (userPerms.GetItemChecked(4))
                        user.UserServicePerms += ServicePermissions.ManageDBExport;
                    if (userPerms.GetItemChecked(5))
                        user.UserServicePerms += ServicePermissions.ManageWinKartExport;
                    if (userPerms.GetItemChecked(6))
                        user.UserServicePerms += ServicePermissions.ManageApplicationExport;
                    if (userPerms.GetItemChecked(7))
                        user.UserServicePerms += ServicePermissions.AllowStartAndStopService;
                    if (userPerms.GetItemChecked(8))
                        user.UserServicePerms += ServicePermissions.ServiceManageETSExport;
                    if (userPerms.GetItemChecked(9))
                        user.UserServicePerms += ServicePermissions.ServiceManageChargonExport;
                }
                else if (user.UserType == UserType.User)
                {
                    if (userPerms.GetItemChecked(0))
                        user.UserServicePerms += ServicePermissions.AllowActiveAndDeactiveClock;
                    if (userPerms.GetItemChecked(1))
                        user.UserServicePerms += ServicePermissions.AllowAddClock;
                    if (userPerms.GetItemChecked(2))
                        user.UserServicePerms += ServicePermissions.AllowEditClock;
                    if (userPerms.GetItemChecked(3))
                        user.UserServicePerms += ServicePermissions.AllowRemoveClock;
                    if (userPerms.GetItemChecked(4))
                        user.UserServicePerms += ServicePermissions.AllowDisplayIODateAndTime;
                    if (userPerms.GetItemChecked(5))
                        user.UserServicePerms += ServicePermissions.AllowDisplayIOStatus;
                    if (userPerms.GetItemChecked(6))
                        user.UserServicePerms += ServicePermissions.AllowDisplayIOFullName;
                    if (userPerms.GetItemChecked(7))
                        user.UserServicePerms += ServicePermissions.AllowDisplayDeviceName;
                    if (userPerms.GetItemChecked(8))
                        user.UserServicePerms += ServicePermissions.AllowDisplayPersonId;
                    if (userPerms.GetItemChecked(9))
                        user.UserServicePerms += ServicePermissions.AllowDisplayCardNumber;
                    if (userPerms.GetItemChecked(10))
                        user.UserServicePerms += ServicePermissions.AllowDisplayPersonImage;
                    if (userPerms.GetItemChecked(11))
                        user.UserServicePerms += ServicePermissions.AllowDisplayIOImage;
                }


                // Moves every hardware already linked to this user to the user's chosen service;
                // any failure in this step is ignored.
                try
                {
                    foreach (var item in brirariaDB.UserHardwares.Where(n => n.UserId == user.UserId).ToList())
                    {
                        var hardware = brirariaDB.Hardwares.Where(n => n.HardwareId == item.HardwareId).FirstOrDefault();
                        if (hardware != null)
                            hardware.MultiServiceSettingId = user.MultiServiceSettingId;
                    }
                }
                catch
                {
                }

                // The new user is queued for insertion before the first submit, which runs before
                // the hardware links are changed.
                if (!_inEditMode)
                {
                    brirariaDB.Users.InsertOnSubmit(user);//insert a new user at the first
                }

                //submit changes to db server and return UsertId parameter
                for (int i = 0; i < 5; i++)
                {
                    try
                    {
                        brirariaDB.SubmitChanges();
                        break;//break if everything is OK
                    }
                    catch (Exception)
                    {
                        System.Threading.Thread.Sleep(1000);//sleep for one second and continue loop
                    }
                }

                // Administrators keep no hardware links: all existing links are deleted and the
                // collection is emptied.
                if (user.UserType == UserType.Administrator)
                {
                    foreach (UserHardware uh in user.UserHardwares)
                        brirariaDB.UserHardwares.DeleteOnSubmit(uh);
                    user.UserHardwares.Clear();
                }
                else
                {
                    // When editing, links whose hardware is no longer checked, or no longer in the
                    // tree, are deleted.
                    if (_inEditMode)
                        foreach (UserHardware uh in user.UserHardwares)
                        {
                            TreeNode hNode = FindHardwareNode(uh.HardwareId);
                            if (hNode == null || !hNode.Checked)
                                brirariaDB.UserHardwares.DeleteOnSubmit(uh);
                        }

                    // Adds a link for each checked device the user does not already have, so a
                    // device checked before and still checked is not added twice.
                    for (int i = 0; i < checkedNodes.Count; i++)
                    {
                        bool exist = false;
                        foreach (UserHardware uh in user.UserHardwares)
                            if ((int)checkedNodes[i].Tag == uh.HardwareId)
                            {
                                exist = true;
                                break;
                            }

                        if (!exist)
                            new UserHardware { HardwareId = (int)checkedNodes[i].Tag, User = user };
                    }
                }

                //submit changes to db server and return UsertId parameter
                Exception submitError = null;
                // Second submit also retries five times; the last exception is kept and shown if
                // every attempt fails, otherwise the change is logged when logging is on.
                for (int i = 0; i < 5; i++)
                {
                    try
                    {
                        brirariaDB.SubmitChanges();
                        submitError = null;
                        break;//break if everything is OK
                    }
                    catch (Exception ex)
                    {
                        submitError = ex;
                        System.Threading.Thread.Sleep(1000);//sleep for one second and continue loop
                    }
                }

                if (submitError != null)
                    PelriLio.MessageBox.Show(submitError.Message, AppResources.ErrorStr, MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
                else if (AppUtils.LoggingEvents)
                    using (DALUtils.CreateNewEOSDB())
                        AppUtils.RegisterLog(String.Format("{0} -> " + AppResources.UserNameWithColonStr + " {1}, " + AppResources.UserTypeWithColonStr + " {2}, " + AppResources.StateWithColonStr + " {3} ",
                            _inEditMode ? AppResources.EditUserStr : AppResources.NewUserStr, user.UserName, AppUtils.GetUserType(user), user.IsActive ? AppResources.ActivateStr : AppResources.DeactivateStr));
            }

            // The panel is closed and the buttons reset even when the save failed; the reload then
            // reselects the edited user when _currentUserId is set.
            ribbonNewUser.Enabled = true;
            ribbonEditUser.Enabled = true;
            ribbonDeleteUser.Enabled = true;
            ribbonOkBtn.Enabled = false;
            ribbonCancelBtn.Enabled = false;

            newEditPanel.Visible = false;
            _inNewEditMode = false;

            UpdateUsersDataSource();

        }

        /// <summary>
        /// A double-click opens the editor only when the Edit button is enabled, so the same user
        /// and edit-mode rules apply as for the ribbon.
        /// </summary>
        private void users_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (ribbonEditUser.Enabled)
                Edit();
        }
    }
}
