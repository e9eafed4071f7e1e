/*
 * Collects an Oracle data source, user name and password and turns them into a connection string.
 * GetConnectionString reads the boxes on every call; the test button opens a throwaway connection
 * with its result, and FillDatabaseItems splits an existing string back into the boxes.
 */
using System;
using System.Windows.Forms;
using System.Data.OracleClient;
using PelriLio;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmConnectOracleDB : Form
    {
        public FrmConnectOracleDB()
        {
            InitializeComponent();
        }
        public string GetConnectionString()
        {
            var builder = new OracleConnectionStringBuilder();
            builder.DataSource = dataSource.Text;
            // With PersistSecurityInfo on, the password stays in the connection's ConnectionString
            // after it is opened.
            builder.PersistSecurityInfo = true;
            builder.UserID = login.Text;
            builder.Password = password.Text;
            string conString = builder.ConnectionString;
            return conString;
        }

        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            try
            {
                // The connection is opened and closed at once, only to prove the settings work;
                // any failure lands in the catch and its message is shown as an error.
                using (OracleConnection con = new OracleConnection(GetConnectionString()))
                {
                    con.Open();
                    con.Close();
                }
                PelriLio.MessageBox.TimerInterval = 3000;
                PelriLio.MessageBox.TimerActivate = true;
                PelriLio.MessageBox.Show(AppResources.TestConnectionOKStr, AppResources.ConnectStr, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            }
            catch (Exception ex)
            {
                PelriLio.MessageBox.Show(ex.Message, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            }
        }

        public void FillDatabaseItems(string connectionString = "")
        {
            // Null or empty input leaves every box as it is.
            if (string.IsNullOrEmpty(connectionString))
                return;

            try
            {
                // A malformed string makes this constructor throw before any box is touched; the
                // catch swallows it, so the boxes keep their previous text.
                var builder = new OracleConnectionStringBuilder(connectionString);
                if (builder != null)
                {
                    dataSource.Text = builder.DataSource;
                    login.Text = builder.UserID;
                    password.PasswordChar = '*';
                    password.Text = builder.Password;
                }
                builder.Clear();
                builder = null;
            }
            catch (Exception ex)
            {
                string mess = ex.Message;
            }
        }
    }
}
