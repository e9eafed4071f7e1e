/*
 * Lets the user configure, test and save the ETS time attendance connection (IP, port, user name,
 * password, active flag) for each hardware group. The constructor fills the group combo box and a
 * parallel id list; selecting a group loads that group's EtsTimeAttendance row and sets
 * _inEditMode, which decides whether Save inserts or updates. When chkSaveInDatabase is checked,
 * credentials are written to local user settings and mirrored into Common, and the database row
 * gets empty strings. Passwords are stored Rijndael-encrypted with a key that appends the trimmed
 * user name to a fixed prefix. RibbonTab must be assigned before the form loads, because Load adds
 * a panel to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using BRIRARIA.Components;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using BRIRARIA.Utils;

using PelriLio;
using EtsTimeAttendanceExport;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmEtsTimeAttendance : Form, IRibbonTabForm
    {
        /// <summary>
        /// Parallel to hardwareGroups.Items: the id at index i belongs to the group name at combo
        /// index i, so both lists must only ever be filled together.
        /// </summary>
        private readonly List<int> _hardwareGroupsId = new List<int>();
        private RibbonButton _ribbonBtnManualTransfer;
        /// <summary>
        /// Holds the row last loaded for the selected group; it becomes null when that group has no
        /// row, and Save reads its id only in edit mode.
        /// </summary>
        private EtsTimeAttendance _etsTimeAttendance = new EtsTimeAttendance();
        private TimeAttendanceServiceManager _timeAttendanceServiceManager;
        /// <summary>
        /// True when the selected group already has a row, so Save updates that row instead of
        /// adding a new one.
        /// </summary>
        private bool _inEditMode;

        public RibbonTab RibbonTab { get; set; }

        public FrmEtsTimeAttendance()
        {
            InitializeComponent();
            // Groups are read once here; groups added later do not appear until the form is
            // recreated.
            using (EOSDB context = DALUtils.CreateNewEOSDB())
            {
                foreach (var hardwareGroup in context.HardwareGroups)
                {
                    _hardwareGroupsId.Add(hardwareGroup.HardwareGroupId);
                    hardwareGroups.Items.Add(hardwareGroup.HardwareGroupName);
                }
            }

            // Selecting the first group raises SelectedIndexChanged, which loads that group's
            // saved settings into the controls.
            hardwareGroups.SelectedIndex = hardwareGroups.Items.Count > 0 ? 0 : -1;
        }

        private void FrmEtsTimeAttendance_Load(object sender, EventArgs e)
        {
            var saveEtsLocalUserPassword = Common.SaveEtsLocalUserPassword;
            // Restores the check box from the Common flag, which SaveLocalSetting sets whenever a
            // local user name or password is not blank.
            chkSaveInDatabase.Checked = saveEtsLocalUserPassword;
            PrepareRibbonTab();
        }

        private void PrepareRibbonTab()
        {
           // RibbonTab is dereferenced below, so the host must set it before Load runs or this
           // throws.
           var operationRibbonPanel = new RibbonPanel(AppResources.OperationStr)
                                          {
                                              ButtonMoreEnabled = false,
                                              ButtonMoreVisible = false
                                          };

           _ribbonBtnManualTransfer = new RibbonButton(AppResources.ManualTransferStr)
                                        {
                                            Image = Properties.Resources.IIP
                                        };
           _ribbonBtnManualTransfer.Click += ribbonBtnManualTransfer_Click;

           operationRibbonPanel.Items.Add(_ribbonBtnManualTransfer);
           RibbonTab.Panels.Add(operationRibbonPanel);
        }

        private void hardwareGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no group selected, active is unchecked and disabled; unchecking also disables
            // the settings group box through active_CheckedChanged.
            if (hardwareGroups.SelectedIndex == -1)
            {
                active.Checked = false;
                active.Enabled = false;
                return;
            }
            LoadEtsTimeAttendance(_hardwareGroupsId[hardwareGroups.SelectedIndex]);
        }

        private void LoadEtsTimeAttendance(int hardwareGroupsId)
        {
            using (var context = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
            {
                // Takes the first row for the group; null means the group has no ETS settings yet.
                _etsTimeAttendance = context.EtsTimeAttendances.FirstOrDefault(etsTimeAttendance => etsTimeAttendance.HardwareGroupId == hardwareGroupsId);
                if (_etsTimeAttendance != null)
                {
                    ipTextBox.IP = _etsTimeAttendance.EndPointIP;
                    txtPortNumber.Text = _etsTimeAttendance.Port.ToString();
                    // Credentials come from local settings when the Common flag is set, otherwise
                    // from the row; a null user name in the row shows as empty.
                    txtUserName.Text = Common.SaveEtsLocalUserPassword ? Common.EtsLocalUserName : _etsTimeAttendance.UserName ?? string.Empty;

                    // IsActive is stored as an integer; any non-zero value checks the box.
                    active.Checked = Convert.ToBoolean(_etsTimeAttendance.IsActive);

                    try
                    {
                        // Cleared first so the previous group's password does not remain when
                        // nothing is decrypted.
                        txtPassword.Text = string.Empty;
                        if (!string.IsNullOrEmpty(_etsTimeAttendance.Password) || !string.IsNullOrEmpty(Common.EtsLocalPassword))
                        {
                            // Decryption uses the key made from the same source as the user name
                            // shown, local or row; if the user name differs from the one used to
                            // encrypt, decryption uses a different key.
                            txtPassword.Text = Common.SaveEtsLocalUserPassword ? Crypto.RijndaelDecrypt(Common.EtsLocalPassword,"BRIRARIA.HardwareManager" + Common.EtsLocalUserName.Trim()) : Crypto.RijndaelDecrypt(_etsTimeAttendance.Password, "BRIRARIA.HardwareManager" + _etsTimeAttendance.UserName.Trim());
                        }
                    }
                    catch
                    {
                        // Any failure while decrypting, including a null user name, leaves the
                        // password box empty.
                        txtPassword.Text = null;
                    }

                    _inEditMode = true;
                }
                else
                {
                    // Only the check box is reset here; the IP, port, user name and password
                    // controls keep their current text, and Save inserts them as a new row.
                    active.Checked = false;
                    _inEditMode = false;
                }
            }
        }

        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            int portNumber;
            // A port that does not parse becomes 0.
            int.TryParse(txtPortNumber.Text, out portNumber);
            var userName = txtUserName.Text.Trim();
            var password = txtPassword.Text.Trim();

            if (_timeAttendanceServiceManager != null)
            {
                _timeAttendanceServiceManager = null;
            }

            // A new manager is built from the current control values on each click, and the field
            // is set to null again after a successful test.
            _timeAttendanceServiceManager = new TimeAttendanceServiceManager(ipTextBox.IP, portNumber, userName, password);
            try
            {
                _timeAttendanceServiceManager.TestConnection();
                _timeAttendanceServiceManager = null;
                PelriLio.MessageBox.TimerInterval = 3000;
                PelriLio.MessageBox.TimerActivate = true;
                // The success box is shown with a 3000 ms timer interval enabled just before it.
                PelriLio.MessageBox.Show(AppResources.TestConnectionOKStr, AppResources.ConnectStr, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, true);
            }
            catch (Exception ex)
            {
                PelriLio.MessageBox.Show(string.Format("{0}:{1}{2}", AppResources.ServiceConnectionFailed, Environment.NewLine, ex.Message), AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
            }
        }

        private void active_CheckedChanged(object sender, EventArgs e)
        {
            // The connection fields and the save-locally option are only editable while the group
            // is active; deactivating also unchecks save-locally.
            groupBox1.Enabled = active.Checked;
            chkSaveInDatabase.Enabled = active.Checked;
            if (!active.Checked)
            {
                chkSaveInDatabase.Checked = false;
            }
        }

        public RibbonTabFormSaveState Save()
        {
            try
            {
                if (hardwareGroups.SelectedIndex == -1)
                {
                    PelriLio.MessageBox.Show(AppResources.PleaseSelectHardwareGroupStr, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
                    return RibbonTabFormSaveState.Error;
                }

                // Encrypted once up front with the current user name text, so insert, update and
                // local settings all receive the same cipher text.
                var encryptedPassword = GetEncryptedPassword();
                int portNumber; int.TryParse(txtPortNumber.Text, out portNumber);
                using (var context = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
                {
                    if (!_inEditMode)
                    {
                        // With save-locally checked, the row gets empty credentials and the real
                        // ones go only to local settings.
                        var item =
                            new EtsTimeAttendance
                                {
                                    EndPointIP = ipTextBox.IP,
                                    Port = portNumber,
                                    HardwareGroupId = _hardwareGroupsId[hardwareGroups.SelectedIndex],
                                    IsActive = Convert.ToInt32(active.Checked),
                                    UserName = chkSaveInDatabase.Checked ? string.Empty : txtUserName.Text.Trim(),
                                    Password = chkSaveInDatabase.Checked ? string.Empty : encryptedPassword
                                };
                        context.EtsTimeAttendances.AddObject(item);
                        context.SaveChanges();
                        if (chkSaveInDatabase.Checked)
                        {
                            SaveLocalSetting(txtUserName.Text.Trim(), encryptedPassword);
                        }
                    }
                    else
                    {
                        var item =
                            context.EtsTimeAttendances.FirstOrDefault(
                                etsTimeAttendance => etsTimeAttendance.id == _etsTimeAttendance.id);
                        // The row loaded earlier may have been removed since; that case is
                        // reported as Error without showing a message.
                        if (item == null) return RibbonTabFormSaveState.Error;
                        item.EndPointIP = ipTextBox.IP;
                        item.Port = portNumber;
                        item.HardwareGroupId = _hardwareGroupsId[hardwareGroups.SelectedIndex];
                        item.IsActive = Convert.ToInt32(active.Checked);
                        item.UserName = chkSaveInDatabase.Checked ? string.Empty : txtUserName.Text.Trim();
                        item.Password = chkSaveInDatabase.Checked ? string.Empty : encryptedPassword;
                        context.SaveChanges();
                        // On update, unchecked save-locally passes hasEmptyValue true, which
                        // blanks the local credentials so later loads read them from the row.
                        SaveLocalSetting(txtUserName.Text.Trim(), encryptedPassword,!chkSaveInDatabase.Checked);
                    }

                    if (active.Checked)
                    {
                        // Offered only for active groups and only after the row is saved, so
                        // cancelling here still leaves the row saved.
                        if (PelriLio.MessageBox.Show(AppResources.SaveEtsPersonelConnectionAutomatically, AppResources.SystemMessage, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption) == DialogResult.OK)
                        {
                            SaveEtsPersonConnectionItems(portNumber);
                        }
                    }
                }


                if (AppUtils.LoggingEvents)
                {
                    AppUtils.RegisterLog(AppResources.StateWithColonStr + AppResources.ServiceManageETSExport + " (ETS) -> " + (active.Checked ? AppResources.IsActiveStr : AppResources.DeactivateStr));
                }

                return RibbonTabFormSaveState.Saved;
            }
            catch (Exception exception)
            {
                // Retry maps to Error and Cancel maps to NoSaveAndClose; exceptions from
                // SaveEtsPersonConnectionItems also end here.
                return (RibbonTabFormSaveState) (PelriLio.MessageBox.Show(exception.Message, "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, AppUtils.MessageBoxOption) == DialogResult.Retry ? RibbonTabFormSaveState.Error : RibbonTabFormSaveState.NoSaveAndClose);
            }
        }

        /// <summary>
        /// Writes the credentials both to persisted user settings and to Common, so the next
        /// LoadEtsTimeAttendance reads the new values without reloading settings.
        /// </summary>
        private void SaveLocalSetting(string userName, string password, bool hasEmptyValue = false)
        {
            Properties.Settings.Default.EtsUserName = hasEmptyValue ? string.Empty : userName;
            Properties.Settings.Default.EtsPassword = hasEmptyValue ? string.Empty : password;
            Properties.Settings.Default.Save();

            Common.EtsLocalUserName = hasEmptyValue ? string.Empty : userName;
            Common.EtsLocalPassword = hasEmptyValue ? string.Empty : password;
            // Example: user "op" and blank password give true; both blank (as with hasEmptyValue)
            // give false.
            Common.SaveEtsLocalUserPassword = !string.IsNullOrWhiteSpace(Common.EtsLocalUserName) ||
                                              !string.IsNullOrWhiteSpace(Common.EtsLocalPassword);
        }

        /// <summary>
        /// Copies the connection into the application settings record and into
        /// ValidListConnectionString; any failure is rethrown as a new exception whose message is
        /// prefixed with this method's name.
        /// </summary>
        private void SaveEtsPersonConnectionItems(int portNumber)
        {
            try
            {
                using (var DbContext = DALUtils.CreateNewEOSDB())
                {
                    var lightSetting = DbContext.GetApplicationSettings();
                    lightSetting.UserDataServiceEndPointIp = ipTextBox.IP;
                    lightSetting.UserDataServiceUserName = chkSaveInDatabase.Checked ? string.Empty : txtUserName.Text.Trim();
                    // An empty password box stores an empty password instead of encrypting.
                    if (!string.IsNullOrEmpty(txtPassword.Text))
                    {
                        lightSetting.UserDataServicePassword = chkSaveInDatabase.Checked ? string.Empty : GetEncryptedPassword();
                    }
                    else lightSetting.UserDataServicePassword = string.Empty;
                    lightSetting.UserDataServicePort = portNumber;
                    // The connection type is always written as 1, matching the "1*" prefix of the
                    // connection string below.
                    lightSetting.UserDataConnectionType = 1;

                    var setting = DbContext.GetSetting(lightSetting, lightSetting?.SetId ?? 0);
                    DbContext.SaveSetting(setting);
                    Properties.Settings.Default.ValidListConnectionString = string.Format("{0}*", 1) + lightSetting.UserDataServiceEndPointIp + ";" +string.Format("{0};",lightSetting.UserDataServicePort) + lightSetting.UserDataServiceUserName + ";" + lightSetting.UserDataServicePassword;
                    Properties.Settings.Default.Save();
                    PelriLio.MessageBox.Show(AppResources.OperationCompletedSuccessfullyStr, AppResources.SystemMessage, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
                }
            }
            catch(Exception ex)
            {
                throw new Exception("SaveEtsPersonConnectionItems() -> Error : " + ex.Message);
            }
        }

        private string GetEncryptedPassword()
        {
            // An empty password stays empty instead of being encrypted, which is why an empty
            // stored password skips decryption on load.
            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                return string.Empty;
            }

            // Key is the fixed prefix plus the trimmed user name, so changing the user name
            // without re-entering the password leaves a value that will not decrypt under the new
            // key.
            return Crypto.RijndaelEncrypt(txtPassword.Text , "BRIRARIA.HardwareManager" + txtUserName.Text.Trim());
        }

        private void ribbonBtnManualTransfer_Click(object sender, EventArgs e)
        {
            // Manual transfer needs a group id, so nothing opens when no group is selected.
            if (hardwareGroups.SelectedIndex == -1)
            {
                return;
            }

            var frmManualTransfer = new FrmWinKartManualTransfer(AppUtils.ManualTransferMode.EtsTimeAttendance)
            {
                HardwareGroupId = _hardwareGroupsId[hardwareGroups.SelectedIndex]
            };
            frmManualTransfer.ShowDialog();
        }

        private void numericTextBox_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(numericTextBox.Text))
            {
                txtPortNumber.Text = string.Empty;
            }
            else
            {
                int ipEnd;
                int.TryParse(numericTextBox.Text, out ipEnd);
                // The port follows the numeric box as its value plus one: "7000" gives "7001", and
                // text that does not parse gives "1".
                txtPortNumber.Text = (ipEnd + 1).ToString();
            }
        }
    }
}
