/*
 * Edits the web API connection settings for each hardware group, stored as WebApiConfigs rows, and
 * lets the user test a token request with them. The constructor fills the combo box from
 * HardwareGroups and keeps the ids in a parallel list. Selecting a group loads that group's row
 * into the text boxes and sets _inEditMode, which Save then uses to choose between inserting a new
 * row and updating the loaded one. Passwords are stored encrypted with a key made of a fixed
 * prefix plus the trimmed user name, so encrypting and decrypting must see the same name. Load
 * adds a ribbon panel, so RibbonTab must be assigned before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using PelriLio;
using BRIRARIA.Utils;
using System.Net;
using WebApiHelper.Dalnotro;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmChargonWebApi : Form, IRibbonTabForm
    {
        /// <summary>
        /// Key prefix: GetEncryptedPassword appends the trimmed user name from the box, and
        /// LoadChargonWebApiSettings appends the trimmed stored user name.
        /// </summary>
        private const string WebApiSecretKey = "BRIRARIA.HardwareManager";
        public RibbonTab RibbonTab { get; set; }
        /// <summary>
        /// Parallel to hardwareGroups.Items, so the id at index i belongs to the name at combo
        /// index i and SelectedIndex can index this list directly.
        /// </summary>
        readonly List<int> _hardwareGroupsId = new List<int>();
        RibbonButton _ribbonBtnManualTransfer;
        /// <summary>
        /// Replaced on each load, and null after loading a group with no row; Save reads its Id
        /// only when _inEditMode is true.
        /// </summary>
        private WebApiConfig _webApiConfig = new WebApiConfig();
        private WebApiHelper_Dalnotro _webApiHelper_Dalnotro;
        /// <summary>
        /// True when the selected group has a saved row, or after Save inserts one; Save inserts
        /// when false and updates when true.
        /// </summary>
        private bool _inEditMode;
        public FrmChargonWebApi()
        {
            InitializeComponent();
            using (EOSDB db = DALUtils.CreateNewEOSDB(false))
            {
                foreach (var hardwareGroup in
                    from hardwareGroup in db.HardwareGroups
                    select hardwareGroup)
                {
                    _hardwareGroupsId.Add(hardwareGroup.HardwareGroupId);
                    hardwareGroups.Items.Add(hardwareGroup.HardwareGroupName);

                }
            }
            // Setting index 0 raises SelectedIndexChanged, so the first group's settings are
            // loaded before the form is shown; with no groups the index stays -1.
            hardwareGroups.SelectedIndex = hardwareGroups.Items.Count > 0 ? 0 : -1;
        }
        private void FrmChargonWebApi_Load(object sender, EventArgs e)
        {
            PrepareRibbonTab();
        }
        private void PrepareRibbonTab()
        {
            //ribbon
            var opPanel = new RibbonPanel(AppResources.OperationStr) { ButtonMoreEnabled = false, ButtonMoreVisible = false };
            _ribbonBtnManualTransfer = new RibbonButton(AppResources.ManualTransferStr) { Image = Properties.Resources.IIP };
            _ribbonBtnManualTransfer.Click += ribbonBtnManualTransferChargonWebApi_Click;

            opPanel.Items.Add(_ribbonBtnManualTransfer);

            // RibbonTab is used without a null check, so the host has to set it before the Load
            // event fires.
            RibbonTab.Panels.Add(opPanel);

        }
        private void hardwareGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection the check box is cleared and disabled, and the text boxes keep
            // whatever they last showed.
            if (hardwareGroups.SelectedIndex == -1)
            {
                IsActive.Checked = false;
                IsActive.Enabled = false;
                return;
            }
            // Maps the combo position to the stored group id through the parallel list.
            LoadChargonWebApiSettings(_hardwareGroupsId[hardwareGroups.SelectedIndex]);
        }

        private void LoadChargonWebApiSettings(int hardwareGroupsId)
        {
            using (EOSDBEntities db = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
            {
                // Only the first row whose HardwareGroupId matches is used if several exist.
                _webApiConfig = (from chargon in db.WebApiConfigs
                                 where chargon.HardwareGroupId == hardwareGroupsId
                                 select chargon).FirstOrDefault();
                if (_webApiConfig != null)
                {
                    txtTokenUrl.Text = _webApiConfig.TokenUrl;
                    // An empty stored refresh URL displays the token URL; e.g. TokenUrl "a" with
                    // RefreshTokenUrl "" shows "a" in both boxes.
                    txtRefreshTokenUrl.Text = string.IsNullOrEmpty(_webApiConfig.RefreshTokenUrl) ? _webApiConfig.TokenUrl : _webApiConfig.RefreshTokenUrl;
                    txtPostDataApiUrl.Text = _webApiConfig.PostDataApiUrl;
                    // Empty scope and grant type show fixed default strings; Save's update path
                    // writes the same defaults when these boxes are empty.
                    txtScope.Text = string.IsNullOrEmpty(_webApiConfig.Scope) ? "DidgahPublicApi" : _webApiConfig.Scope;
                    txtGrantType.Text = string.IsNullOrEmpty(_webApiConfig.GrantType) ? "client_credentials" : _webApiConfig.GrantType;
                    txtUserName.Text = _webApiConfig.UserName ?? string.Empty;
                    // A change in Checked runs active_CheckedChanged, which enables or disables
                    // the settings group box.
                    IsActive.Checked = _webApiConfig.IsActive;
                    try
                    {
                        // A null stored UserName with a non-empty Password throws on Trim, and a
                        // failed decryption also throws; both reach the catch and leave the
                        // password box empty.
                        if (!string.IsNullOrEmpty(_webApiConfig.Password))
                        {
                            txtPassword.Text = Crypto.RijndaelDecrypt(_webApiConfig.Password, WebApiSecretKey + _webApiConfig.UserName.Trim());
                        }
                    }
                    catch
                    {
                        txtPassword.Text = string.Empty;
                    }
                    _inEditMode = true;
                }
                else
                {
                    // Clearing also unchecks IsActive, which disables the settings group box.
                    ClearWebApiSettingsItems();
                    IsActive.Checked = false;
                    _inEditMode = false;
                }
            }
        }

        private void ClearWebApiSettingsItems()
        {
            txtTokenUrl.Text = string.Empty;
            txtRefreshTokenUrl.Text = string.Empty;
            txtPostDataApiUrl.Text = string.Empty;
            txtScope.Text = string.Empty;
            txtGrantType.Text = string.Empty;
            txtUserName.Text = string.Empty;
            IsActive.Checked = false;
            txtPassword.Text = string.Empty;
        }

        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            // All boxes except the refresh URL must be non-empty before a token request is
            // attempted.
            if (!CheckForWebApiItems())
            {
                PelriLio.MessageBox.Show(AppResources.EnterWebApiItemsCorrectly, AppResources.SystemMessage,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning,
                                 MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, true);
                return;
            }

            if (_webApiHelper_Dalnotro != null)
            {
                _webApiHelper_Dalnotro = null;
            }
            // Built from the current box text, not from the saved row, so unsaved edits can be
            // tested before Save; every value is trimmed.
            var webApiParam = new WebApiParamDto
            {
                TokenUrl = txtTokenUrl.Text.Trim(),
                RefreshUrl = txtRefreshTokenUrl.Text.Trim(),
                PostDataUrl = txtPostDataApiUrl.Text.Trim(),
                UserName = txtUserName.Text.Trim(),
                Password = txtPassword.Text.Trim(),
                Scope = txtScope.Text.Trim(),
                GrantType = txtGrantType.Text.Trim()
            };
            _webApiHelper_Dalnotro = new WebApiHelper_Dalnotro(webApiParam);
            if (_webApiHelper_Dalnotro != null)
            {
                try
                {
                    HttpStatusCode statusCode;
                    // Success needs both HTTP 200 from GetToken and a non-empty access_token; a
                    // 200 with an empty token takes the failure branch.
                    if ((statusCode = _webApiHelper_Dalnotro.GetToken()) == HttpStatusCode.OK && !String.IsNullOrEmpty(_webApiHelper_Dalnotro.ApiTokenResponse.access_token))
                    {
                        // Sets the message box timer to 3000 ms and turns it on before the success
                        // message is shown.
                        PelriLio.MessageBox.TimerInterval = 3000;
                        PelriLio.MessageBox.TimerActivate = true;
                        PelriLio.MessageBox.Show(_webApiHelper_Dalnotro.GetStatusCodeMessage(statusCode), AppResources.ConnectStr,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, true);
                    }
                    else
                    {
                        PelriLio.MessageBox.Show(string.Format("{0}:{1}{2}", AppResources.GettingTokenFailed, Environment.NewLine, _webApiHelper_Dalnotro.GetStatusCodeMessage(statusCode)), AppResources.ErrorStr,
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Error,
                                                      MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, true);
                    }

                }
                catch (Exception ex)
                {
                    PelriLio.MessageBox.Show(string.Format("{0}:{1}{2}", AppResources.GettingTokenFailed, Environment.NewLine, ex.Message), AppResources.ErrorStr,
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error,
                                                  MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, true);
                }
                // Reached after success, failure and a caught exception alike, so each click
                // starts with a new helper.
                _webApiHelper_Dalnotro.Dispose();
                _webApiHelper_Dalnotro = null;
            }

        }
        private bool CheckForWebApiItems()
        {
            // IsNullOrEmpty does not trim, so a box holding only spaces passes here even though
            // the request then sends an empty trimmed value.
            return !string.IsNullOrEmpty(txtTokenUrl.Text) && !string.IsNullOrEmpty(txtPostDataApiUrl.Text) && !string.IsNullOrEmpty(txtUserName.Text) && !string.IsNullOrEmpty(txtPassword.Text) && !string.IsNullOrEmpty(txtScope.Text) && !string.IsNullOrEmpty(txtGrantType.Text);
        }
        private void active_CheckedChanged(object sender, EventArgs e)
        {
            // The test button sits outside the group box, so it stays enabled when the settings
            // are disabled.
            groupBox1.Enabled = IsActive.Checked;
        }

        /// <summary>
        /// Returns Error when no group is selected or the row to update is gone, Saved on success,
        /// and on an exception lets the user choose between Retry and Error.
        /// </summary>
        public RibbonTabFormSaveState Save()
        {
            try
            {
                if (hardwareGroups.SelectedIndex == -1)
                {
                    PelriLio.MessageBox.Show(AppResources.PleaseSelectHardwareGroupStr, AppResources.ErrorStr,
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Error,
                                         MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                    return RibbonTabFormSaveState.Error;
                }



                using (EOSDBEntities db = EntityContextModel.CreateBrirariaServiceModel(AppUtils.ApplicationConnectionStr))
                {
                    if (!_inEditMode)
                    {
                        // New row: an empty refresh URL is saved as the token URL, while scope and
                        // grant type are saved as typed, without the defaults the update path
                        // applies.
                        var webApiConfigItems = new WebApiConfig
                        {
                            TokenUrl = txtTokenUrl.Text.Trim(),
                            RefreshTokenUrl = string.IsNullOrEmpty(txtRefreshTokenUrl.Text) ? txtTokenUrl.Text.Trim() : txtRefreshTokenUrl.Text.Trim(),
                            HardwareGroupId = _hardwareGroupsId[hardwareGroups.SelectedIndex],
                            PostDataApiUrl = txtPostDataApiUrl.Text.Trim(),
                            IsActive = IsActive.Checked,
                            UserName = txtUserName.Text.Trim(),
                            Password = GetEncryptedPassword(),
                            Scope = txtScope.Text.Trim(),
                            GrantType = txtGrantType.Text.Trim()
                        };

                        // After SaveChanges the new entity is kept as _webApiConfig and edit mode
                        // is turned on, so the next Save takes the update path and looks the row
                        // up by its Id.
                        db.WebApiConfigs.AddObject(webApiConfigItems);
                        db.SaveChanges();
                        _webApiConfig = webApiConfigItems;
                        _inEditMode = true;
                    }
                    else
                    {
                        // Re-reads the row by Id in this new context, because _webApiConfig came
                        // from a context that has already been disposed.
                        var webApiConfig = (from config in db.WebApiConfigs
                                         where config.Id == _webApiConfig.Id
                                         select config).FirstOrDefault();
                        // If the row no longer exists, Save returns Error without showing a
                        // message.
                        if (webApiConfig == null)
                        {
                            return RibbonTabFormSaveState.Error;
                        }
                        webApiConfig.TokenUrl = txtTokenUrl.Text.Trim();
                        webApiConfig.RefreshTokenUrl = string.IsNullOrEmpty(txtRefreshTokenUrl.Text) ? txtTokenUrl.Text.Trim() : txtRefreshTokenUrl.Text.Trim();
                        webApiConfig.PostDataApiUrl = txtPostDataApiUrl.Text.Trim();
                        // The group id is rewritten from the current selection on every update.
                        webApiConfig.HardwareGroupId = _hardwareGroupsId[hardwareGroups.SelectedIndex];
                        webApiConfig.IsActive = IsActive.Checked;
                        webApiConfig.UserName = txtUserName.Text.Trim();
                        // Re-encrypted on every save with the current user name, so the stored
                        // password stays decryptable after the user name changes.
                        webApiConfig.Password = GetEncryptedPassword();
                        webApiConfig.Scope = string.IsNullOrEmpty(txtScope.Text) ? "DidgahPublicApi" : txtScope.Text.Trim();
                        webApiConfig.GrantType = string.IsNullOrEmpty(txtGrantType.Text) ? "client_credentials" : txtGrantType.Text.Trim();

                        db.SaveChanges();
                    }
                }

                // Written only when event logging is on; the entry records whether the settings
                // were saved as active or deactivated.
                if (AppUtils.LoggingEvents)
                    AppUtils.RegisterLog(AppResources.StateWithColonStr + AppResources.ChargonWebApiExport + " (WebApi)  -> " +
                                         (IsActive.Checked ? AppResources.IsActiveStr : AppResources.DeactivateStr));
                return RibbonTabFormSaveState.Saved;
            }
            catch (Exception ex)
            {
                // Choosing Retry returns Retry; Cancel or closing the box returns Error.
                return (PelriLio.MessageBox.Show(ex.Message, "Error", MessageBoxButtons.RetryCancel,
                                        MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button2, AppUtils.MessageBoxOption, false) == DialogResult.Retry)
                           ? RibbonTabFormSaveState.Retry
                           : RibbonTabFormSaveState.Error;
            }
        }
        private string GetEncryptedPassword()
        {
            // An empty password is stored as an empty string; a non-empty one is encrypted
            // untrimmed, while only the user name in the key is trimmed.
            return string.IsNullOrEmpty(txtPassword.Text) ? string.Empty : Crypto.RijndaelEncrypt(txtPassword.Text, WebApiSecretKey + txtUserName.Text.Trim());
        }


        private void ribbonBtnManualTransfer_Click(object sender, EventArgs e)
        {
            // Does nothing without a selection; otherwise opens the transfer form modally in
            // EtsTimeAttendance mode for the selected group's id.
            if (hardwareGroups.SelectedIndex == -1)
                return;
            new FrmWinKartManualTransfer(AppUtils.ManualTransferMode.EtsTimeAttendance, false) { HardwareGroupId = _hardwareGroupsId[hardwareGroups.SelectedIndex] }.ShowDialog();
        }

        private void ribbonBtnManualTransferChargonWebApi_Click(object sender, EventArgs e)
        {
            if (hardwareGroups.SelectedIndex == -1)
                return;
            // Does nothing without a selection; otherwise opens the transfer form modally in
            // Chargon mode for the selected group's id.
            new FrmWinKartManualTransfer(AppUtils.ManualTransferMode.Chargon, false) { HardwareGroupId = _hardwareGroupsId[hardwareGroups.SelectedIndex] }.ShowDialog();
        }
    }
}
