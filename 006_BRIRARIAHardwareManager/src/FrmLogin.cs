using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// The login dialog FrmMain shows after connecting to the database. OK fills the session's
    /// user data in DALUtils; Cancel ends the program (FrmMain.DoLogin).
    /// </summary>
    public partial class FrmLogin : Form
    {
        private readonly EOSDB _brirariaDb;

        public FrmLogin(EOSDB brirariaDb)
        {
            InitializeComponent();
            _brirariaDb = brirariaDb;
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            CreateDefaultAdmin();
            userName.Focus();
        }

        /// <summary>
        /// A database without users gets the default administrator, named and with the password
        /// that FrmShowEvent gives it (the admin name of the resources, password 123).
        /// </summary>
        private void CreateDefaultAdmin()
        {
            try
            {
                if (_brirariaDb.GetServiceUsers(true).Any()) return;
                var adminUser = new User
                {
                    UserName = AppResources.AdminUserNameStr,
                    UserType = UserType.Admin,
                    // The administrator holds every manager right (the codes DoLogin checks); the
                    // licence-gated table-dump right is not among them.
                    UserServicePerms = ServicePermissions.ManageUsers | ServicePermissions.ManageApplicationSettings |
                                       ServicePermissions.ManageHardwares | ServicePermissions.ChangeHardwareDateTime |
                                       ServicePermissions.ManageDBExport | ServicePermissions.ManageWinKartExport |
                                       ServicePermissions.ManageApplicationExport | ServicePermissions.AllowStartAndStopService |
                                       ServicePermissions.ServiceManageETSExport | ServicePermissions.ServiceManageChargonExport,
                    LastLoginDateTime = DateTime.Now,
                    IsActive = true,
                    // Both columns are NOT NULL; the structure check fills old rows with 1 and ''.
                    MultiServiceSettingId = 1,
                    ManagerLastVersion = string.Empty
                };
                adminUser.UserPass = Crypto.RijndaelEncrypt("123", "BRIRARIA.HardwareManager" + adminUser.UserType.ToString());
                _brirariaDb.Users.InsertOnSubmit(adminUser);
                _brirariaDb.SubmitChanges();
            }
            catch (Exception ex)
            {
                AppUtils.Log("FrmLogin.CreateDefaultAdmin() -> " + ex.Message);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            User user = null;
            try
            {
                string name = userName.Text.Trim();
                user = _brirariaDb.GetServiceUsers(true).ToList()
                    .FirstOrDefault(u => u.UserName == name && u.IsActive &&
                                         Crypto.RijndaelDecrypt(u.UserPass, "BRIRARIA.HardwareManager" + u.UserType.ToString()) == password.Text);
            }
            catch (Exception ex)
            {
                AppUtils.Log("FrmLogin -> " + ex.Message);
            }

            if (user == null)
            {
                PelriLio.MessageBox.Show(AppResources.NoAccessStr, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                password.SelectAll();
                password.Focus();
                return;
            }

            DALUtils.ApplicationUser = user;
            DALUtils.ApplicationUserId = user.UserId;
            DALUtils.ApplicationUserName = user.UserName;
            DALUtils.ApplicationUserPass = password.Text;
            DALUtils.ApplicationUserType = user.UserType;
            DALUtils.ApplicationUserServicePerms = user.UserServicePerms;
            DALUtils.ApplicationUserLastLoginDateTime = user.LastLoginDateTime;
            // An administrator sees every service; any other user only the service it belongs to.
            bool isAdmin = user.UserType == UserType.Admin;
            DALUtils.ValidServiceId = isAdmin ? -1 : user.MultiServiceSettingId;
            DALUtils.ValidUserServiceIds = isAdmin ? new List<int>() : new List<int> { user.MultiServiceSettingId };
            DALUtils.ApplicationUserActiveHardwares.Clear();
            DALUtils.ApplicationUserActiveHardwares.AddRange(user.UserHardwares.Select(n => n.HardwareId));

            try
            {
                user.LastLoginDateTime = DateTime.Now;
                _brirariaDb.SubmitChanges();
            }
            catch (Exception ex)
            {
                AppUtils.Log("FrmLogin.LastLoginDateTime -> " + ex.Message);
            }

            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
