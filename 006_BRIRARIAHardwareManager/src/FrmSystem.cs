using System;
using System.Windows.Forms;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// The MDI page of the System tab: who is logged in (name, type, last login) and which
    /// database the manager works on.
    /// </summary>
    public partial class FrmSystem : Form
    {
        public FrmSystem()
        {
            InitializeComponent();
        }

        /// <summary>Shows the logged-in user's data; FrmMain calls it after each login.</summary>
        public void UpdateUserData()
        {
            userName.Text = DALUtils.ApplicationUserName ?? string.Empty;
            userType.Text = DALUtils.ApplicationUser == null ? string.Empty : DALUtils.ApplicationUserType.ToString();
            lastLogin.Text = DALUtils.ApplicationUserLastLoginDateTime == DateTime.MinValue
                ? string.Empty
                : AppUtils.FormatDateTime(DALUtils.ApplicationUserLastLoginDateTime);
            database.Text = AppUtils.ExtractServerAndDbName(AppUtils.ApplicationConnectionStr);
        }
    }
}
