/*
 * Reads and writes the encrypted connection string for the EOSDB database through a small dialog
 * of server, user and password fields. A caller constructs the form with a service name and calls
 * FillConnectionStringItems to prefill the fields. LoadAppConnectionString first looks for a
 * MultiServiceSettings row for the service, then falls back to the 64-bit registry view and then
 * to the 32-bit view. On Accept, the entered values are tested by opening a connection, and
 * SaveAppConnectionString writes the encrypted string to the database row and then to the
 * registry. Result and ConnectionString carry the outcome back to the caller after the form
 * closes.
 */
using System;
using System.Data.Linq;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;
using Microsoft.Win32;
using MessageBox = PelriLio.MessageBox;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace BRIRARIA.HardwareManager.CommonDialogs
{
    public partial class FrmServiceConnectionString : Form
    {
        /// <summary>
        /// Set once in the constructor and read by both the load and save paths to pick the
        /// MultiServiceSettings row.
        /// </summary>
        private string _serviceName;

        /// <summary>
        /// Returns false if any of the three fields is empty or only whitespace. The untrimmed text
        /// is what AcceptButtonClick later uses.
        /// </summary>
        private bool CheckValidat()
        {
            if (ServerNameTextBox.Text.Trim() == string.Empty ||
                    UserNameTextBox.Text.Trim() == string.Empty ||
                    PasswordTextBox.Text.Trim() == string.Empty)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The outcome the caller reads after the form closes. It starts as Cancel, becomes OK only
        /// after a successful test and save, and is set to No by the registry helpers when they
        /// fail.
        /// </summary>
        public DialogResult Result { get; private set; }

        /// <summary>
        /// Holds the connection string built on Accept. It is assigned before the test connection,
        /// so it stays filled even when the test fails and the dialog stays open.
        /// </summary>
        public string ConnectionString { get; private set; }

        /// <summary>
        /// Prefills the fields from a stored connection string. If nothing is found it leaves the
        /// fields untouched. It depends on _serviceName, so it only works after the constructor has
        /// run.
        /// </summary>
        public void FillConnectionStringItems()
        {
            string conString = LoadAppConnectionString();
            if (string.IsNullOrEmpty(conString))
            {
                return;
            }
            // Parsing by key name lets DataSource, UserID and Password be read back regardless of
            // their order in the stored string.
            SqlConnectionStringBuilder conStringBuilder = new SqlConnectionStringBuilder(conString);
            ServerNameTextBox.Text = conStringBuilder.DataSource;
            UserNameTextBox.Text = conStringBuilder.UserID;
            PasswordTextBox.Text = conStringBuilder.Password;
            // Clears the parsed keys, including the password, from the builder once they have been
            // copied into the text boxes.
            conStringBuilder.Clear();
            conStringBuilder = null;
        }

        /// <summary>
        /// Sets the safe defaults (Cancel and an empty string) that hold if the form is closed
        /// without Accept. The server box is forced to left-to-right layout.
        /// </summary>
        public FrmServiceConnectionString(string serviceName)
        {
            InitializeComponent();
            Result = DialogResult.Cancel;
            ConnectionString = string.Empty;
            ServerNameTextBox.RightToLeft = RightToLeft.No;
            ServerNameTextBox.TextAlign = HorizontalAlignment.Left;
            // Trim on a null serviceName throws here, so later code only ever sees a non-null,
            // trimmed name.
            _serviceName = serviceName.Trim();
        }

        /// <summary>
        /// Returns a decrypted connection string, or an empty string. The database row wins only if
        /// it decrypts to text that contains "Initial Catalog=EOSDB". Otherwise the registry is
        /// tried. Any exception, from the database or from Load64BitRegistry, drops to the 32-bit
        /// registry.
        /// </summary>
        public string LoadAppConnectionString()
        {
            RegistryKey reg1 = null;
            RegistryKey reg2 = null;
            RegistryKey reg3 = null;
            try
            {
                // The passed argument is false. The context is disposed before any registry access
                // begins.
                using (var context = DALUtils.CreateNewEOSDB(false))
                {
                    string serviceName = _serviceName;
                    if (string.IsNullOrEmpty(_serviceName))
                    {
                        serviceName = "WinService";
                    }
                    else if (_serviceName.Trim().Length > "BRIRARIAHardware".Length)
                    {
                        // A name longer than the "BRIRARIAHardware" prefix loses it, so
                        // "BRIRARIAHardwareWinService" becomes "WinService"; a name no longer is kept whole.
                        // SaveAppConnectionString derives the key the same way, and the two must
                        // stay in step or saves and loads use different rows.
                        serviceName = _serviceName.Substring("BRIRARIAHardware".Length);
                    }
                    // Takes the first row whose ServiceName equals the derived key exactly. With
                    // no match, the code falls through to the registry.
                    MultiServiceSetting multiServiceSettingItem = context.MultiServiceSettings.FirstOrDefault(row => row.ServiceName.Equals(serviceName));
                    if (multiServiceSettingItem != null)
                    {
                        string value = multiServiceSettingItem.DBConnectionString;
                        string regStrData = string.Empty;
                        if (!string.IsNullOrEmpty(value))
                        {
                            // The database value and the registry values are decrypted with the
                            // same passphrase argument that SaveAppConnectionString uses to
                            // encrypt.
                            regStrData = Crypto.RijndaelDecrypt(value, "BRIRARIAHardwareWinService");
                            // AcceptButtonClick always sets InitialCatalog to EOSDB, and
                            // SqlConnectionStringBuilder writes it as "Initial Catalog=EOSDB", so
                            // values saved by this dialog pass this check.
                            if (regStrData.Contains("Initial Catalog=EOSDB"))
                            {
                                return regStrData;
                            }
                        }
                    }
                }
                // Load64BitRegistry returns a value or throws. A throw lands in the catch below.
                return Load64BitRegistry(ref reg1, ref reg2, ref reg3);
            }
            catch
            {
                // Reached after any failure above, including a database error, in which case the
                // 64-bit view is never tried.
                return Load32BitRegistry(ref reg1, ref reg2, ref reg3);
            }
        }

        /// <summary>
        /// Walks HKLM\Software\Wow6432Node\BRIRARIA\BRIRARIAHardwareWinService in the 64-bit view.
        /// A missing Software key returns an empty string. Any other missing key or error sets
        /// Result to No and throws, so the caller moves on to the 32-bit view.
        /// </summary>
        private string Load64BitRegistry(ref RegistryKey reg1, ref RegistryKey reg2, ref RegistryKey reg3)
        {
            try
            {
                //OpenBaseKey
                #region OpenBaseKey

                RegistryKey ThirtyTwoHive = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                reg1 = ThirtyTwoHive.OpenSubKey("Software");
                if (reg1 == null)
                {
                    return string.Empty;
                }

                // reg2 is reused for the next level, so only the last key opened through it is
                // closed in the finally block.
                reg2 = reg1.OpenSubKey("Wow6432Node");
                if (reg2 == null)
                {
                    throw new Exception();
                }
                reg2 = reg2.OpenSubKey("BRIRARIA");
                if (reg2 == null)
                {
                    throw new Exception();
                }
                reg3 = reg2.OpenSubKey("BRIRARIAHardwareWinService");
                if (reg3 == null)
                {
                    throw new Exception();
                }

                // A missing value yields an empty string, which is then passed to the decryption
                // call.
                return Crypto.RijndaelDecrypt(reg3.GetValue("DBConnectionString", string.Empty).ToString(), "BRIRARIAHardwareWinService");

                #endregion
            }
            catch (Exception)
            {
                // Every failure, including a missing key, is turned into a plain Exception for
                // LoadAppConnectionString to catch.
                Result = DialogResult.No;
                throw new Exception();
            }
            finally
            {
                if (reg3 != null)
                {
                    reg3.Close();
                }
                if (reg2 != null)
                {
                    reg2.Close();
                }
                if (reg1 != null)
                {
                    reg1.Close();
                }
            }
        }

        /// <summary>
        /// Walks HKLM\SOFTWARE\BRIRARIA\BRIRARIAHardwareWinService in the 32-bit view, read-only.
        /// Missing keys return an empty string without a message. This is the last fallback, so it
        /// never throws.
        /// </summary>
        private string Load32BitRegistry(ref RegistryKey reg1, ref RegistryKey reg2, ref RegistryKey reg3)
        {
            try
            {
                //OpenBaseKey
                #region OpenBaseKey

                RegistryKey ThirtyTwoHive = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                reg1 = ThirtyTwoHive.OpenSubKey("SOFTWARE", false);
                if (reg1 == null)
                {
                    return string.Empty;
                }

                reg2 = reg1.OpenSubKey("BRIRARIA", false);
                if (reg2 == null)
                {
                    return string.Empty;
                }
                reg3 = reg2.OpenSubKey("BRIRARIAHardwareWinService", false);
                if (reg3 == null)
                {
                    return string.Empty;
                }
                // A value stored as a type other than string makes this cast throw, which is
                // handled by the catch below.
                return Crypto.RijndaelDecrypt((string)reg3.GetValue("DBConnectionString", string.Empty), "BRIRARIAHardwareWinService");

                #endregion
            }
            catch (Exception exp)
            {
                // Shows the error, marks Result as No and returns an empty string, so
                // FillConnectionStringItems leaves the fields blank.
                MessageBox.Show("Error in loading Connection String : {0}  :  " + exp.Message, AppResources.SystemMessage, MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                Result = DialogResult.No;
                return string.Empty;
            }
            finally
            {
                if (reg3 != null) reg3.Close();
                if (reg2 != null) reg2.Close();
                if (reg1 != null) reg1.Close();
            }
        }

        /// <summary>
        /// Encrypts once and writes the same ciphertext everywhere. The database row is updated
        /// only if it exists. The registry write happens in every case, with the 32-bit view as the
        /// fallback when the database or the 64-bit write throws.
        /// </summary>
        private void SaveAppConnectionString(string connString)
        {
            // Uses the same passphrase argument that the load path decrypts with.
            string regStrData = Crypto.RijndaelEncrypt(connString, "BRIRARIAHardwareWinService");
            RegistryKey reg1 = null;
            RegistryKey reg2 = null;
            RegistryKey reg3 = null;
            RegistryKey reg4 = null;

            try
            {
                using (var context = DALUtils.CreateNewEOSDB(false))
                {
                    string serviceName = _serviceName;
                    if (string.IsNullOrEmpty(_serviceName))
                    {
                        serviceName = "WinService";
                    }
                    else if (_serviceName.Trim().Length > "BRIRARIAHardware".Length)
                    {
                        // Any name longer than 16 characters loses its first 16 characters whether
                        // or not it starts with the prefix. For example, a 20-character name keeps
                        // only its last 4.
                        serviceName = _serviceName.Substring("BRIRARIAHardware".Length);
                    }
                    MultiServiceSetting multiServiceSettingItem = context.MultiServiceSettings.FirstOrDefault(row => row.ServiceName.Equals(serviceName));
                    if (multiServiceSettingItem != null)
                    {
                        multiServiceSettingItem.DBConnectionString = regStrData;
                        // Tries SubmitChanges up to 5 times, stopping at the first success. If all
                        // five fail, the change is dropped without an error and the registry write
                        // still follows.
                        for (int i = 0; i < 5; i++)
                        {
                            try
                            {
                                context.SubmitChanges();
                                break;
                            }
                            catch (Exception)
                            {
                                // Waits a second between attempts, so a fully failing save blocks
                                // the UI thread for about five seconds.
                                Thread.Sleep(1000);
                            }
                        }
                    }
                }
                // Throws on failure, which sends control to Save32BitRegistry.
                Save64BitRegistry(regStrData, ref reg1, ref reg2, ref reg3, ref reg4);
            }
            catch
            {
                // Also reached directly if creating the context or querying the row throws.
                Save32BitRegistry(regStrData, ref reg1, ref reg2, ref reg3, ref reg4);
            }
        }

        /// <summary>
        /// Opens the 64-bit SOFTWARE\Wow6432Node path for writing and requires both keys to exist.
        /// It creates the BRIRARIA and service subkeys when they are missing. Any failure sets
        /// Result to No and throws.
        /// </summary>
        private void Save64BitRegistry(string connectionStr, ref RegistryKey reg1, ref RegistryKey reg2, ref RegistryKey reg3, ref RegistryKey reg4)
        {
            try
            {
                #region OpenBaseKey

                RegistryKey ThirtyTwoHive = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                reg1 = ThirtyTwoHive.OpenSubKey("SOFTWARE", true);
                if (reg1 == null)
                {
                    throw new Exception();
                }
                reg2 = reg1.OpenSubKey("Wow6432Node", true);
                if (reg2 == null)
                {
                    throw new Exception();
                }
                reg3 = reg2.OpenSubKey("BRIRARIA", true);
                if (reg3 == null)
                {
                    // CreateSubKey returns a writable key, so the code can continue the same way
                    // as if the key had been opened.
                    reg3 = reg2.CreateSubKey("BRIRARIA");
                }
                reg4 = reg3.OpenSubKey("BRIRARIAHardwareWinService", true);
                if (reg4 == null)
                {
                    reg4 = reg3.CreateSubKey("BRIRARIAHardwareWinService");
                }
                // Stores the already-encrypted text under the same value name that the load path
                // reads.
                reg4.SetValue("DBConnectionString", connectionStr);
                #endregion
            }
            catch (Exception)
            {
                // Marks the failure before rethrowing, so Result stays No even if the 32-bit save
                // then succeeds.
                Result = DialogResult.No;
                throw new Exception();
            }
            finally
            {
                if (reg4 != null)
                {
                    reg4.Close();
                }
                if (reg3 != null)
                {
                    reg3.Close();
                }
                if (reg2 != null)
                {
                    reg2.Close();
                }
                if (reg1 != null)
                {
                    reg1.Close();
                }
            }
        }

        /// <summary>
        /// Writes to SOFTWARE\BRIRARIA\BRIRARIAHardwareWinService in the 32-bit view, creating keys
        /// as needed. It reports errors in a message box instead of throwing.
        /// </summary>
        private void Save32BitRegistry(string connectionStr, ref RegistryKey reg1, ref RegistryKey reg2, ref RegistryKey reg3, ref RegistryKey reg4)
        {
            try
            {
                #region OpenBaseKey
                RegistryKey ThirtyTwoHive = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                reg1 = ThirtyTwoHive.OpenSubKey("SOFTWARE", true);
                if (reg1 == null)
                {
                    // If SOFTWARE cannot be opened, nothing is written and Result is not changed.
                    return;
                }
                reg2 = reg1.OpenSubKey("BRIRARIA", true);
                if (reg2 == null)
                {
                    // CreateSubKey also covers the case where the key exists but did not open,
                    // returning it if it is already present.
                    reg2 = reg1.CreateSubKey("BRIRARIA");
                }
                reg3 = reg2.OpenSubKey("BRIRARIAHardwareWinService", true);
                if (reg3 == null)
                {
                    reg3 = reg2.CreateSubKey("BRIRARIAHardwareWinService");
                }
                reg3.SetValue("DBConnectionString", connectionStr);

                #endregion
            }
            catch (Exception exp)
            {
                // Shows the error and sets Result to No, but AcceptButtonClick still goes on to
                // set OK and close the form.
                MessageBox.Show(exp.Message, AppResources.SystemMessage, MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                Result = DialogResult.No;
                return;
            }
            finally
            {
                if (reg4 != null)
                {
                    reg4.Close();
                }
                if (reg3 != null)
                {
                    reg3.Close();
                }
                if (reg2 != null)
                {
                    reg2.Close();
                }
                if (reg1 != null)
                {
                    reg1.Close();
                }
            }
        }

        /// <summary>
        /// Builds an EOSDB connection string from the fields and proves it by opening a connection.
        /// Only then does it save, set Result to OK and close. On any failure the dialog stays open
        /// with an error message.
        /// </summary>
        private void AcceptButtonClick(object sender, EventArgs e)
        {
            if (!CheckValidat())
            {
                return;
            }
            // The raw field text is used, so leading or trailing spaces, which passed the trimmed
            // check, become part of the connection string.
            string serverName = ServerNameTextBox.Text;
            string userID = UserNameTextBox.Text;
            string password = PasswordTextBox.Text;

            SqlConnectionStringBuilder objConnectionSB;

            // With server "srv" and user "u", the builder produces "Data Source=srv;Initial
            // Catalog=EOSDB;User ID=u;Password=…", which satisfies the load path's catalog check.
            objConnectionSB = new SqlConnectionStringBuilder
            {
                DataSource = serverName,
                InitialCatalog = @"EOSDB",
                UserID = userID,
                Password = password
            };
            string connString = objConnectionSB.ConnectionString;
            // Assigned before the test, so the caller can see the attempted string even when the
            // test fails.
            ConnectionString = connString;

            try
            {
                using (SqlConnection myConnection = new SqlConnection(ConnectionString))
                {
                    // Open throws on a bad server or bad credentials, which jumps straight to the
                    // catch, skipping the save and the close.
                    myConnection.Open();
                    if (myConnection != null)
                    {
                        myConnection.Close();
                    }
                    if (myConnection != null)
                    {
                        myConnection.Dispose();
                    }
                }

                // A failure inside the save path that escapes to here is shown by the catch below,
                // and the form stays open.
                SaveAppConnectionString(ConnectionString);
                Result = DialogResult.OK;
            }
            catch (Exception exp)
            {
                // Returning keeps the form open so the user can correct the fields.
                MessageBox.Show(exp.Message + "\n" + AppResources.InputDataAreInvalid, AppResources.SystemMessage,
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                return;
            }
            Close();
        }

        /// <summary>
        /// Resets both outputs so the caller sees no connection string after a cancel.
        /// </summary>
        private void CancelButtonClick(object sender, EventArgs e)
        {
            Result = DialogResult.Cancel;
            ConnectionString = string.Empty;
            Close();
        }

        /// <summary>
        /// Reads the first line of a chosen file, decrypts it, and test-opens the resulting
        /// connection. Only if that works does it copy the user, password and server into the
        /// fields. It does not save or close. Accept is still needed to store the values.
        /// </summary>
        private void btnImportSetting_Click(object sender, EventArgs e)
        {
            // FilterIndex 2 preselects the "All files" filter, and the default file name is only a
            // suggestion.
            OpenFileDialog openFileDialog1 = new OpenFileDialog { Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*", FilterIndex = 2, RestoreDirectory = true, FileName = "EOSDBSettintg.txt" };
            string decryptedText = string.Empty;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using (StreamReader sr = new StreamReader(openFileDialog1.FileName, false))
                    {
                        // Only the first line is read, and a missing or empty line is rejected
                        // with a message.
                        string encryptedText = sr.ReadLine();
                        if (string.IsNullOrEmpty(encryptedText))
                        {
                            MessageBox.Show("فایل تنظیمات پایگاه داده معتبر نیست", AppResources.SystemMessage, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                            return;
                        }
                        // The file uses a different passphrase argument from the one used for the
                        // registry and database values.
                        decryptedText = Crypto.RijndaelDecrypt(encryptedText, "BRIRARIA.HardwareManager");
                    }

                    try
                    {
                        // A string that cannot be parsed throws here in the SqlConnection
                        // constructor and is reported by the inner catch, the same as a failed
                        // Open.
                        using (SqlConnection myConnection = new SqlConnection(decryptedText))
                        {
                            myConnection.Open();
                            myConnection.Close();
                            // Fields are filled inside the using block only after Open succeeded,
                            // so a failed import leaves the current entries unchanged.
                            UserNameTextBox.Text = AppUtils.ExtractTokenData(decryptedText, "User ID");
                            PasswordTextBox.Text = AppUtils.ExtractTokenData(decryptedText, "Password");
                            ServerNameTextBox.Text = AppUtils.ExtractTokenData(decryptedText, "Data Source");
                        }
                        // Sets the timer on the shared MessageBox before Show, so the success
                        // notice lasts 3000 milliseconds.
                        MessageBox.TimerInterval = 3000;
                        MessageBox.TimerActivate = true;
                        MessageBox.Show(AppResources.TestConnectionOKStr, AppResources.ConnectStr, MessageBoxButtons.OK, MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);

                    }
                    catch (Exception exp)
                    {
                        MessageBox.Show($"{AppResources.ConnectionFailed}{Environment.NewLine}{exp.Message}", AppResources.ErrorStr,
                             MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                    }
                }
                catch (Exception exp)
                {
                    // Catches file-read and decryption errors. Connection errors are already
                    // handled by the inner catch.
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + exp.Message, false);
                }
            }

        }
    }
}
