using System;
using System.Windows.Forms;
using BrirariaClocks;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// TCP/IP settings of a device connection: port, network module and the module's login. The
    /// caller sets the values, shows the dialog and reads them back after OK. Login and password
    /// can be edited only while the module is marked as protected.
    /// </summary>
    public partial class FrmCIpAdvancedSettings : Form
    {
        public FrmCIpAdvancedSettings()
        {
            InitializeComponent();
            foreach (NetworkModuleType moduleType in Enum.GetValues(typeof(NetworkModuleType)))
                cmbModuleType.Items.Add(moduleType);
            cmbModuleType.SelectedIndex = 0;
            ChkIsProtectedCheckedChanged(this, EventArgs.Empty);
        }

        public int PortNumber
        {
            get { return (int)numPortNumber.Value; }
            set { numPortNumber.Value = Math.Min(numPortNumber.Maximum, Math.Max(numPortNumber.Minimum, value)); }
        }

        public NetworkModuleType ModuleType
        {
            get { return (NetworkModuleType)cmbModuleType.SelectedItem; }
            set { cmbModuleType.SelectedItem = value; }
        }

        public bool IsProtected
        {
            get { return chkIsProtected.Checked; }
            set { chkIsProtected.Checked = value; }
        }

        public string Login
        {
            get { return txtLogin.Text.Trim(); }
            set { txtLogin.Text = value ?? string.Empty; }
        }

        public string Password
        {
            get { return txtPassword.Text; }
            set { txtPassword.Text = value ?? string.Empty; }
        }

        private void ChkIsProtectedCheckedChanged(object sender, EventArgs e)
        {
            txtLogin.Enabled = chkIsProtected.Checked;
            txtPassword.Enabled = chkIsProtected.Checked;
        }
    }
}
