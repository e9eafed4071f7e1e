/*
 * Copies the picture files of a chosen folder into one of two databases, choosing the target by
 * which connection string the caller set: WinKart when WinkartConnectionString is not empty,
 * otherwise the service database. The transfer handler lists the image files, opens one connection
 * for the whole run and passes each file to SaveImage, which writes it or returns an error text.
 * One log line is added per file and the progress bar moves on, and at the end the saved and
 * failed counts are logged. A file that SaveImage rejects does not stop the run, but any exception
 * ends it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.Utils;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Stores the personnel pictures of a folder in a database. Each picture file is named by the
    /// person's number (e.g. 1024.jpg). With WinkartConnectionString set, the pictures go to the
    /// WinKart pictures database (WinKartPrsPics..PrsPic, added or replaced by PerNo); with
    /// WinServiceConnectionString set, they replace PersonImage of the PersonItems row with that
    /// PersonCode.
    /// </summary>
    public partial class FrmTransferUsersImages2DB : Form
    {
        /// <summary>
        /// Compared with the lower-cased extension, so 1024.JPG counts as a picture; any other file
        /// in the folder is ignored.
        /// </summary>
        private static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png", ".bmp", ".gif" };

        public FrmTransferUsersImages2DB()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When not null or empty, this takes precedence over WinServiceConnectionString, both for
        /// the connection and for the SQL that SaveImage runs.
        /// </summary>
        public string WinkartConnectionString { get; set; }

        public string WinServiceConnectionString { get; set; }

        private void BtnBrowseClick(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                // Opens the dialog at the folder already typed, if any.
                dialog.SelectedPath = txtFolder.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtFolder.Text = dialog.SelectedPath;
            }
        }

        private void BtnTransferClick(object sender, EventArgs e)
        {
            // An empty box fails here too, since Directory.Exists returns false for an empty path.
            if (!Directory.Exists(txtFolder.Text))
            {
                PelriLio.MessageBox.Show(AppResources.InsertPath, AppResources.SystemMessage, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                return;
            }
            // Only the folder itself is searched, not its subfolders, and files are taken in path
            // order.
            var files = Directory.GetFiles(txtFolder.Text)
                .Where(file => ImageExtensions.Contains(Path.GetExtension(file).ToLowerInvariant()))
                .OrderBy(file => file).ToList();
            log.Items.Clear();
            // Math.Max keeps the maximum at least 1; with no pictures the loop is skipped and the
            // run is reported as successful.
            progress.Maximum = Math.Max(1, files.Count);
            progress.Value = 0;
            // Disabled so that a click handled during Application.DoEvents cannot start a second
            // run; the finally block enables it again.
            btnTransfer.Enabled = false;
            Cursor = Cursors.WaitCursor;
            int saved = 0, failed = 0;
            try
            {
                using (var connection = new SqlConnection(string.IsNullOrEmpty(WinkartConnectionString)
                           ? WinServiceConnectionString
                           : WinkartConnectionString))
                {
                    // One open connection serves every file in the run.
                    connection.Open();
                    if (!string.IsNullOrEmpty(WinkartConnectionString))
                    {
                        // Creates the pictures database and table when they are missing.
                        using (var command = connection.CreateCommand())
                            Common.CreateWinKartPersonnelImagesDatabase(command);
                    }
                    foreach (var file in files)
                    {
                        // The file name without its extension, trimmed, is the person number:
                        // "1024.jpg" gives "1024".
                        var personNo = Path.GetFileNameWithoutExtension(file).Trim();
                        string error;
                        // ReadAllBytes loads the whole file; a read error throws and ends the run
                        // through the catch below.
                        if (SaveImage(connection, personNo, File.ReadAllBytes(file), out error))
                        {
                            saved++;
                            log.Items.Add(personNo + " : " + AppResources.OKStr);
                        }
                        else
                        {
                            failed++;
                            log.Items.Add(personNo + " : " + error);
                        }
                        progress.Value++;
                        // Lets the log and the progress bar repaint between files, since the loop
                        // runs on the UI thread.
                        Application.DoEvents();
                    }
                }
                AppUtils.Log(string.Format("FrmTransferUsersImages2DB -> {0} saved, {1} not saved", saved, failed));
                // Success text and icon only when no file failed; otherwise the warning variant.
                PelriLio.MessageBox.Show(failed == 0 ? AppResources.TransferFinishedSuccessfully : AppResources.TransferFinishedWithError,
                    AppResources.SystemMessage, MessageBoxButtons.OK, failed == 0 ? MessageBoxIcon.Information : MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            }
            catch (Exception ex)
            {
                AppUtils.Log("FrmTransferUsersImages2DB.BtnTransferClick() -> " + ex.Message);
                PelriLio.MessageBox.Show(ex.Message, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            }
            finally
            {
                Cursor = Cursors.Default;
                btnTransfer.Enabled = true;
            }
        }

        /// <summary>
        /// Writes one picture and returns true when a row was written, otherwise false with error
        /// set to a resource text; it tests WinkartConnectionString the same way the caller does,
        /// so its SQL matches the database the connection points at.
        /// </summary>
        private bool SaveImage(SqlConnection connection, string personNo, byte[] picture, out string error)
        {
            error = string.Empty;
            using (var command = connection.CreateCommand())
            {
                if (!string.IsNullOrEmpty(WinkartConnectionString))
                {
                    // PerNo is Char(10), so a longer number such as "12345678901" is refused here
                    // instead of being sent.
                    if (personNo.Length > 10)
                    {
                        error = AppResources.InputDataAreInvalid;
                        return false;
                    }
                    command.CommandText = "UPDATE WinKartPrsPics.dbo.PrsPic SET Pic = @Pic WHERE PerNo = @PerNo";
                    command.Parameters.Add("@PerNo", SqlDbType.Char, 10).Value = personNo;
                    command.Parameters.Add("@Pic", SqlDbType.VarBinary, -1).Value = picture;
                    // The update runs first, and the insert, reusing the same two parameters, runs
                    // only when no row has that PerNo, so an existing picture is replaced and a
                    // missing one is added.
                    if (command.ExecuteNonQuery() > 0) return true;
                    command.CommandText = "INSERT INTO WinKartPrsPics.dbo.PrsPic (PerNo, Pic) VALUES (@PerNo, @Pic)";
                    return command.ExecuteNonQuery() > 0;
                }

                long personCode;
                // PersonCode is a bigint, so a name such as "a12" is refused before any SQL runs.
                if (!long.TryParse(personNo, out personCode))
                {
                    error = AppResources.InputDataAreInvalid;
                    return false;
                }
                command.CommandText = "UPDATE PersonItems SET PersonImage = @PersonImage WHERE PersonCode = @PersonCode";
                command.Parameters.Add("@PersonCode", SqlDbType.BigInt).Value = personCode;
                command.Parameters.Add("@PersonImage", SqlDbType.VarBinary, -1).Value = picture;
                // Nothing is inserted on this path: a number with no PersonItems row gets the
                // unknown error, and its picture is not stored.
                if (command.ExecuteNonQuery() > 0) return true;
                error = AppResources.UnknownStr;
                return false;
            }
        }
    }
}
