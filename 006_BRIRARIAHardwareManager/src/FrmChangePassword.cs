using System;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Asks for the old password and a new one twice. For the logged-in user (the default) OK
    /// checks the old password and stores the new one; with GlobalUse the dialog only hands both
    /// passwords to its caller (e.g. the network-module password of FrmActiveNetworkModules).
    /// </summary>
    public partial class FrmChangePassword : Form
    {
        public FrmChangePassword()
        {
            InitializeComponent();
        }

        /// <summary>True when the dialog only collects the passwords for its caller.</summary>
        public bool GlobalUse { get; set; }

        public string OldPassword => oldPassword.Text;

        public string NewPassword => newPassword.Text;

        private void ShowError(string message)
        {
            PelriLio.MessageBox.Show(message, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error,
                MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (newPassword.Text != confirmPassword.Text)
            {
                ShowError(AppResources.PasswordMatchErrorStr);
                newPassword.Focus();
                return;
            }
            if (GlobalUse)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            if (oldPassword.Text != DALUtils.ApplicationUserPass)
            {
                ShowError(AppResources.NoAccessStr);
                oldPassword.Focus();
                return;
            }
            try
            {
                using (EOSDB brirariaDb = DALUtils.CreateNewEOSDB())
                {
                    User user = brirariaDb.GetServiceUser(DALUtils.ApplicationUserId);
                    user.UserPass = Crypto.RijndaelEncrypt(newPassword.Text, "BRIRARIA.HardwareManager" + user.UserType.ToString());
                    brirariaDb.SubmitChanges();
                }
                DALUtils.ApplicationUserPass = newPassword.Text;
                if (AppUtils.LoggingEvents)
                {
                    AppUtils.RegisterLog(Text + " -> " + AppResources.UserNameWithColonStr + " " + DALUtils.ApplicationUserName);
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                AppUtils.Log("FrmChangePassword -> " + ex.Message);
                ShowError(ex.Message);
            }
        }
    }
}
