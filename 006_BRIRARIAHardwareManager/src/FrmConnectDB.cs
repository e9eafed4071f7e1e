/*
 * Collects database connection settings in a modal dialog and turns them into a connection string
 * for SQL Server, MySQL over ODBC, or Access over OLE DB, chosen by the provider name given to the
 * constructor. A caller typically creates the form, calls ShowConnectToDatabase to adapt the
 * layout to that provider, optionally pre-fills the controls with one of the FillDatabaseItems
 * methods, shows it, and then reads the result through the Get...SeletedDBConnectionString
 * methods. Server and database lists are fetched only on the first drop-down, and flags force the
 * database list to reload after the server or the authentication mode changes. Importing an
 * encrypted settings file that opens successfully makes every connection-string getter return that
 * imported string instead.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Common;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using PelriLio;
using BRIRARIA.Utils;
using System.IO;
using MessageBox = PelriLio.MessageBox;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmConnectDB : Form
    {
        /// <summary>
        /// Stored trimmed and upper-cased, with empty meaning "SQL"; the code compares it against
        /// "SQL", "MYSQL" and "ACCESS".
        /// </summary>
        private string _providerName = string.Empty;
        /// <summary>
        /// Stays true until the first server drop-down, so the slow network enumeration runs once;
        /// after that only the Refresh button reloads the list.
        /// </summary>
        private bool _isFirstServerDropDown = true;
        /// <summary>
        /// Set back to true whenever the server text or the authentication mode changes, so the
        /// next database drop-down queries again with the new settings.
        /// </summary>
        private bool _isFirstDatabasesDropDown = true;
        /// <summary>
        /// Becomes true only after the imported string has opened a SQL Server connection; until
        /// then the getters ignore _importedEOSDBConnectionString.
        /// </summary>
        private bool _isImportEOSDBSettings = false;
        private string _importedEOSDBConnectionString = string.Empty;
        /// <summary>
        /// Optional source for pre-filling the controls in Load; stays null when the first
        /// constructor is used.
        /// </summary>
        private SqlConnectionStringBuilder _connectionString;

        /// <summary>
        /// For example, " mysql " is stored as "MYSQL", and an empty or null argument selects SQL
        /// Server.
        /// </summary>
        public FrmConnectDB(string providerName = "")
        {
            InitializeComponent();
            this._providerName = string.IsNullOrEmpty(providerName) ? "SQL" : providerName.ToUpper().Trim();
        }

        public FrmConnectDB(SqlConnectionStringBuilder connectionString, string providerName = "")
        {
            InitializeComponent();
            this._connectionString = connectionString;
            this._providerName = string.IsNullOrEmpty(providerName) ? "SQL" : providerName.ToUpper().Trim();
        }

        /// <summary>
        /// Runs after ShowConnectToDatabase when that is called before the form is shown. Access
        /// needs only a file path, so the server and authentication panel is hidden and the
        /// database group moves up into its place.
        /// </summary>
        private void FrmConnectDB_Load(object sender, EventArgs e)
        {
            if (this._providerName.Equals("ACCESS"))
            {
                pnlDbItems.Visible = false;
                connectToDatabase.Location = new Point(12, 53);
            }
            if (_connectionString != null)
            {
                this.server.Text = this._connectionString.DataSource;
                // An empty user ID is read as Windows authentication; anything else selects SQL
                // Server authentication and copies the credentials below.
                if (string.IsNullOrEmpty(this._connectionString.UserID))
                {
                    this.useWindowsAuthentication.Checked = true;
                }
                else
                {
                    this.useSQLServerAuthentication.Checked = true;
                }
                if (useSQLServerAuthentication.Checked)
                {
                    this.login.Text = this._connectionString.UserID;
                    this.password.Text = this._connectionString.Password;
                }
                this.databases.Text = this._connectionString.InitialCatalog;
            }
        }

        /// <summary>
        /// Builds the string from the current control values unless an import is active. Example:
        /// server "HOST\SQLEXPRESS", Windows authentication, DBName "Db" gives "Data
        /// Source=HOST\SQLEXPRESS;Integrated Security=True;Initial Catalog=Db". An empty DBName
        /// leaves out Initial Catalog, which LoadSQLServerDataBases relies on to connect at server
        /// level.
        /// </summary>
        public string GetSQLServerConnectionString(string DBName)
        {
            string connectionString = string.Empty;
            if (_isImportEOSDBSettings && !string.IsNullOrEmpty(_importedEOSDBConnectionString))
            {
                return _importedEOSDBConnectionString;
            }
            if (this.useWindowsAuthentication.Checked)
            {
                connectionString = "Data Source=" + this.server.Text + ";Integrated Security=True";
            }
            else
            {
                connectionString = string.Format("Data Source={0};Persist Security Info=True;User ID={1};Password={2}", server.Text, login.Text, password.Text);
            }
            if (!string.IsNullOrEmpty(DBName))
            {
                connectionString += ";Initial Catalog=" + DBName;
            }
            return connectionString;
        }

        /// <summary>
        /// Server and database text are trimmed but login and password are used as typed. The ODBC
        /// driver prefix and the "Option=3;" piece added here are the same text that
        /// FillDatabaseItemsMySQL strips before parsing.
        /// </summary>
        public string GetMySQLConnectionString()
        {
            if (_isImportEOSDBSettings && !string.IsNullOrEmpty(_importedEOSDBConnectionString))
            {
                return _importedEOSDBConnectionString;
            }
            string connectionString = string.Format("Server={0};Database={1};User={2};Password={3};Option=3;",
                new object[]{
                    server.Text.Trim(), databases.Text.Trim(), login.Text, password.Text
                });

            connectionString = "Driver={MySQL ODBC 5.1 Driver};" + connectionString;

            return connectionString;
        }

        /// <summary>
        /// Here databases.Text holds the Access file path, normally set through
        /// btnSelectDbAccess_Click.
        /// </summary>
        public string GetAccessConnectionString()
        {
            if (_isImportEOSDBSettings && !string.IsNullOrEmpty(_importedEOSDBConnectionString))
            {
                return _importedEOSDBConnectionString;
            }
            return "Provider = Microsoft.ACE.OLEDB.12.0; Data Source =" + databases.Text.Trim() + "; Persist Security Info = False;";
        }

        /// <summary>
        /// Returns empty when no database is named, so the caller can tell that nothing was chosen;
        /// this check runs before the import check inside the called method.
        /// </summary>
        public string GetSQLServerSeletedDBConnectionString()
        {
            if (string.IsNullOrEmpty(databases.Text))
            {
                return string.Empty;
            }
            return GetSQLServerConnectionString(databases.Text);
        }

        public string GetMySQLSeletedDBConnectionString()
        {
            if (string.IsNullOrEmpty(databases.Text))
            {
                return string.Empty;
            }
            return GetMySQLConnectionString();
        }

        public string GetAccessSeletedDBConnectionString()
        {
            if (string.IsNullOrEmpty(databases.Text))
            {
                return string.Empty;
            }
            return GetAccessConnectionString();
        }

        /// <summary>
        /// Switches between the taller layout with the database group (height 365) and the shorter
        /// one without it (height 277). For table dumping the database name is pre-set.
        /// </summary>
        public void ShowConnectToDatabase(bool show, bool showGetSetting = true, bool isForTableDumping = false)
        {
            btnTestConnection.Visible = true;
            if (show)
            {
                connectToDatabase.Visible = true;
                btnImportSetting.Visible = false;
                this.Height = 365;
                if (isForTableDumping)
                {
                    databases.Text = "BrirariaFaceData";
                }
            }
            else
            {
                connectToDatabase.Visible = false;
                btnImportSetting.Visible = showGetSetting;
                this.Height = 277;
            }

            // For MySQL and Access the authentication radios are hidden and the combo boxes become
            // plain text fields. The lazy-loading handlers are detached because they only serve
            // SQL Server.
            if (!_providerName.Equals("SQL"))
            {
                btnSelectDbAccess.Visible = _providerName.Equals("ACCESS");
                useSQLServerAuthentication.Visible = false;
                useWindowsAuthentication.Visible = false;
                btnRefresh.Enabled = false;
                btnImportSetting.Visible = false;
                // Checking this radio raises its CheckedChanged handler, which enables the login
                // and password fields even though the radios themselves are hidden.
                useSQLServerAuthentication.Checked = true;
                server.DropDown -= server_DropDown;
                server.TextChanged -= server_TextChanged;
                databases.DropDown -= databases_DropDown;
                this.databases.DropDownStyle = ComboBoxStyle.Simple;
                server.DropDownStyle = ComboBoxStyle.Simple;
            }
        }

        /// <summary>
        /// Pre-fills the SQL Server controls from a saved string. If the builder rejects the
        /// string, it throws before any control is changed, and the exception is swallowed, so the
        /// form keeps its current values.
        /// </summary>
        public void FillDatabaseItems(string connectionString = "")
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return;
            }
            try
            {
                SqlConnectionStringBuilder obj = new SqlConnectionStringBuilder(connectionString);

                if (obj != null)
                {
                    // This is a case-sensitive text search, so only the exact spelling "Integrated
                    // Security=True" selects Windows authentication.
                    if (connectionString.Contains("Integrated Security=True"))
                    {
                        useWindowsAuthentication.Checked = true;
                    }
                    else
                    {
                        useSQLServerAuthentication.Checked = true;
                    }
                    server.Text = obj.DataSource;
                    login.Text = obj.UserID;
                    // The password is masked before it is filled in; FrmConnectDB_KeyUp can unmask
                    // it.
                    password.PasswordChar = '*';
                    password.Text = obj.Password;
                    databases.Text = obj.InitialCatalog;
                }
                obj.Clear();
                obj = null;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Removes the ODBC driver prefix and "Option=3;" that GetMySQLConnectionString adds, so
        /// the MySQL builder can parse what remains.
        /// </summary>
        public void FillDatabaseItemsMySQL(string connectionString = "")
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return;
            }
            try
            {
                MySqlConnectionStringBuilder obj = new MySqlConnectionStringBuilder(
                   connectionString.Replace("Option=3;", "").Replace("Driver={MySQL ODBC 5.1 Driver}", ""));

                // Skips strings that contain "Initial Catalog=" (SQL Server style) and strings
                // without a database name, leaving the controls untouched.
                if (obj != null && !connectionString.Contains("Initial Catalog=") && !string.IsNullOrEmpty(obj.Database))
                {
                    server.Text = obj.Server;
                    login.Text = obj.UserID;
                    password.PasswordChar = '*';
                    password.Text = obj.Password;
                    databases.Text = obj.Database;
                }
                obj.Clear();
                obj = null;
            }
            catch (Exception ex)
            {
                string temp = ex.Message;

            }
        }

        /// <summary>
        /// For Access only the Data Source, the database file path, is copied into the database
        /// field; SQL Server-style strings are skipped.
        /// </summary>
        public void FillDatabaseItemsAccess(string connectionString = "")
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return;
            }
            try
            {
                OleDbConnectionStringBuilder obj = new OleDbConnectionStringBuilder(connectionString);

                if (obj != null && !connectionString.Contains("Initial Catalog="))
                {
                    databases.Text = obj.DataSource;
                }
                obj.Clear();
                obj = null;
            }
            catch (Exception ex)
            {
                string temp = ex.Message;

            }
        }

        /// <summary>
        /// Only the first drop-down triggers enumeration; later drop-downs show the list already
        /// loaded.
        /// </summary>
        private void server_DropDown(object sender, EventArgs e)
        {
            if (!this._isFirstServerDropDown)
            {
                return;
            }
            _isFirstServerDropDown = false;
            LoadServers();
        }

        /// <summary>
        /// Asks SqlDataSourceEnumerator for visible SQL Server instances and fills the server
        /// combo. A row with ServerName "HOST" and InstanceName "SQLEXPRESS" becomes
        /// "HOST\SQLEXPRESS", and a blank instance name gives just "HOST".
        /// </summary>
        private void LoadServers()
        {
            if (!this._providerName.Equals("SQL"))
            {
                return;
            }
            var table = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();

            this.server.Items.Clear();
            foreach (DataRow row in table.Rows)
            {
                string item = row["ServerName"].ToString();
                if (row["InstanceName"].ToString().Trim() != string.Empty)
                {
                    item += "\\" + row["InstanceName"].ToString().Trim();
                }
                this.server.Items.Add(item);
            }
        }


        /// <summary>
        /// Also runs when the radio becomes unchecked because Windows authentication was chosen, so
        /// the credential fields follow either radio. Changed credentials make the loaded database
        /// list stale.
        /// </summary>
        private void useSQLServerAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            this.labelLogin.Enabled = useSQLServerAuthentication.Checked;
            this.login.Enabled = useSQLServerAuthentication.Checked;

            this.labelPassword.Enabled = useSQLServerAuthentication.Checked;
            this.password.Enabled = useSQLServerAuthentication.Checked;

            this._isFirstDatabasesDropDown = true;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadServers();
        }

        private void server_TextChanged(object sender, EventArgs e)
        {
            this._isFirstDatabasesDropDown = true;
        }

        /// <summary>
        /// For SQL Server, the list loads only on the first drop-down after a reset. For other
        /// providers the guard does not return, but LoadSQLServerDataBases exits immediately.
        /// </summary>
        private void databases_DropDown(object sender, EventArgs e)
        {
            if (this._providerName.Equals("SQL") && !this._isFirstDatabasesDropDown)
            {
                return;
            }
            this._isFirstDatabasesDropDown = false;
            LoadSQLServerDataBases();
        }

        /// <summary>
        /// Connects at server level with the current credentials and lists the names from the
        /// "Databases" schema collection. The list is cleared before the attempt, so any failure
        /// leaves it empty with no message.
        /// </summary>
        private void LoadSQLServerDataBases()
        {
            if (!this._providerName.Equals("SQL"))
            {
                return;
            }
            databases.Items.Clear();
            try
            {
                using (SqlConnection connection = new SqlConnection(GetSQLServerConnectionString(string.Empty)))
                {
                    connection.Open();
                    DataTable t = connection.GetSchema("Databases");
                    connection.Close();

                    foreach (DataRow row in t.Rows)
                    {
                        this.databases.Items.Add((string)row["database_name"]);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// SQL Server is tested through SqlConnection; every other provider goes through the
        /// generic DbConnection path.
        /// </summary>
        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            if (_providerName.Equals("SQL"))
            {
                TestConnectionSqlServer();
                return;
            }
            TestConnectionOther();
        }

        private void TestConnectionOther()
        {
            try
            {
                using (DbConnection connection = GetConnection())
                {
                    connection.Open();
                    connection.Close();
                }

                MessageBox.Show(AppResources.TestConnectionOKStr, AppResources.ConnectStr, MessageBoxButtons.OK, MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("{0}{1}{2}", AppResources.ConnectionFailed, Environment.NewLine, ex.Message),
                    AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
            }
        }

        /// <summary>
        /// Any provider other than "MYSQL" gets an OLE DB connection, which is the Access case.
        /// </summary>
        private DbConnection GetConnection()
        {
            if (_providerName.Equals("MYSQL"))
            {
                return new OdbcConnection(GetMySQLConnectionString());
            }
            return new OleDbConnection(GetAccessConnectionString());
        }

        /// <summary>
        /// Tests the typed database, trimmed, so a wrong catalog name fails here even when the
        /// server is reachable. The failure message shows the driver's exception text.
        /// </summary>
        private void TestConnectionSqlServer()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(GetSQLServerConnectionString(databases.Text.Trim())))
                {
                    connection.Open();
                    connection.Close();
                }

                MessageBox.TimerInterval = 3000;
                MessageBox.TimerActivate = true;
                MessageBox.Show(AppResources.TestConnectionOKStr, AppResources.ConnectStr, MessageBoxButtons.OK, MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("{0}{1}{2}", AppResources.ConnectionFailed, Environment.NewLine, ex.Message),
                    AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
            }
        }

        /// <summary>
        /// Reads the first line of the chosen file and decrypts it with a fixed key string. The
        /// result is then tried as a SQL Server connection string; the button is hidden for other
        /// providers. On success the import flag is set and DialogResult OK closes the modal
        /// dialog.
        /// </summary>
        private void btnImportSetting_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            // The filter index is 1-based, so 2 preselects "All files (*.*)".
            dialog.FilterIndex = 2;
            dialog.RestoreDirectory = true;
            dialog.FileName = "EOSDBSettintg.txt";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using (var sr = new StreamReader(dialog.FileName, false))
                    {
                        var packet = sr.ReadLine();
                         if (string.IsNullOrEmpty(packet))
                        {
                            MessageBox.Show("file IsNullOrEmpty!", AppResources.SystemMessage, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
                        }
                        // The field is overwritten before the connection test, but the getters use
                        // it only once _isImportEOSDBSettings is true.
                        _importedEOSDBConnectionString = Crypto.RijndaelDecrypt(packet, "BRIRARIA.HardwareManager");
                    }
                    try
                    {
                        using (SqlConnection connection = new SqlConnection(_importedEOSDBConnectionString))
                        {
                            if (connection.State == ConnectionState.Closed)
                            {
                                connection.Open();
                            }
                            connection.Close();
                            this._isImportEOSDBSettings = true;
                            DialogResult = DialogResult.OK;
                        }

                        MessageBox.TimerInterval = 3000;
                        MessageBox.TimerActivate = true;
                        MessageBox.Show(AppResources.TestConnectionOKStr, AppResources.ConnectStr, MessageBoxButtons.OK, MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(String.Format("{0}{1}{2}", AppResources.ConnectionFailed, Environment.NewLine, ex.Message),
                            AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption);
                    }
                }
                catch (Exception ex)
                {
                    // Read or decrypt failures land here. Connection failures are reported by the
                    // inner catch instead.
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// The dialog is closed by btnOk's DialogResult set in the designer; the caller reads the
        /// connection string afterwards.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lets the user pick an .mdb or .accdb file; the path goes into the database field, which
        /// GetAccessConnectionString reads.
        /// </summary>
        private void btnSelectDbAccess_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog
            {
                FileName = string.Empty,
                Filter = "Access database files (*.mdb)|*.mdb|Access database files (*.accdb)|*.accDB",
                Title = "Open Access database file"
            };
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    string fileName = dialog.FileName;
                    databases.Text = fileName.Trim();
                }
                // Catch message if a security error has occurred.
                catch (System.Security.SecurityException ex)
                {
                    MessageBox.Show("Security error.\n\nError message: " + ex.Message + "\n\nDetails:\n\n" + ex.StackTrace,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Ctrl+Shift+Alt+S toggles the password mask. KeyPreview on the form lets it see the key
        /// even when a child control has focus, and '\0' shows the text in plain.
        /// </summary>
        private void FrmConnectDB_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Shift && e.Alt && e.Control && e.KeyCode == Keys.S)
            {
                if (password.PasswordChar.Equals('*'))
                {
                    password.PasswordChar = '\0';
                }
                else
                {
                    password.PasswordChar = '*';
                }
            }
        }
    }
}
