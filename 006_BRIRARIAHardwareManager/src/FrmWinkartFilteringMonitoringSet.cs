/*
 * Fills a user list from the application database and a checked section list from the WinKart
 * database, then shows the stored section codes of the selected user as checks. Each selection
 * change reads that user's rows afresh, so the checks come from the database and not from unsaved
 * edits. Save replaces the selected user's rows with the currently checked sections in one
 * transaction. Users are read through the application connection string; everything else goes
 * through the string passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using BRIRARIA.Utils;

namespace BRIRARIA.HardwareManager
{
    /// <summary>
    /// Sets which WinKart sections each manager user may watch when WinKart filtering is on. The
    /// choice is kept in WinService_UserList (WinServiceUserId, SectionCode) of the WinKart
    /// database, which Sp_GetWinService_FilterMonitoring reads; the sections come from
    /// SP_GetSections and the users from the application database.
    /// </summary>
    public partial class FrmWinkartFilteringMonitoringSet : Form
    {
        /// <summary>
        /// Each handler opens and disposes its own connection with this string, so no connection
        /// stays open between clicks.
        /// </summary>
        private readonly string _winkartConnectionString;

        private class SectionItem
        {
            public string Code { get; set; }
            public string Name { get; set; }

            /// <summary>
            /// Display text for the checked list, with the code's padding removed: code "A1  " with
            /// name "Kitchen" shows as "A1 - Kitchen". The Code property itself keeps its padding.
            /// </summary>
            public override string ToString()
            {
                return Code.Trim() + " - " + Name;
            }
        }

        private class UserItem
        {
            public int UserId { get; set; }
            public string UserName { get; set; }

            /// <summary>
            /// The ListBox shows only the name; UserId is kept alongside it and is the key of the
            /// WinService_UserList rows.
            /// </summary>
            public override string ToString()
            {
                return UserName;
            }
        }

        public FrmWinkartFilteringMonitoringSet(string winkartConnectionString)
        {
            InitializeComponent();
            _winkartConnectionString = winkartConnectionString;
        }

        private void FrmWinkartFilteringMonitoringSetLoad(object sender, EventArgs e)
        {
            try
            {
                using (var connection = new SqlConnection(AppUtils.ApplicationConnectionStr))
                using (var command = new SqlCommand("SELECT UserId, UserName FROM [User] ORDER BY UserName", connection))
                {
                    connection.Open();
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                            users.Items.Add(new UserItem { UserId = Convert.ToInt32(reader["UserId"]), UserName = Convert.ToString(reader["UserName"]) });
                }
                using (var connection = new SqlConnection(_winkartConnectionString))
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        // Both are created when missing; they exist after "prepare for monitoring".
                        Common.CreateWinkartWinServiceUserListTable(command);
                        Common.CreateWinKartSectionList(command);
                        // The command that ran the two create helpers is reused, so its text and
                        // type are replaced here before it reads the sections.
                        command.CommandText = "SP_GetSections";
                        command.CommandType = CommandType.StoredProcedure;
                        using (var reader = command.ExecuteReader())
                            while (reader.Read())
                                sections.Items.Add(new SectionItem { Code = Convert.ToString(reader["CODE"]), Name = Convert.ToString(reader["NAME"]) });
                    }
                }
                // This runs only after both lists are filled, because setting SelectedIndex raises
                // UsersSelectedIndexChanged, which sets checks on the sections already loaded.
                // With no users nothing is selected, and Save then shows its warning.
                if (users.Items.Count > 0)
                    users.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // Items added before the exception stay, so either list may be left partly filled.
                AppUtils.Log("FrmWinkartFilteringMonitoringSetLoad() -> " + ex.Message);
                PelriLio.MessageBox.Show(ex.Message, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            }
        }

        private void UsersSelectedIndexChanged(object sender, EventArgs e)
        {
            var user = users.SelectedItem as UserItem;
            if (user == null) return;
            try
            {
                // Codes are trimmed on both sides before comparing, so a stored "A1" and a section
                // code "A1  " still match and get checked.
                var allowed = new HashSet<string>();
                using (var connection = new SqlConnection(_winkartConnectionString))
                using (var command = new SqlCommand("SELECT SectionCode FROM WinService_UserList WHERE WinServiceUserId = @WinServiceUserId", connection))
                {
                    command.Parameters.AddWithValue("@WinServiceUserId", user.UserId);
                    connection.Open();
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                            allowed.Add(Convert.ToString(reader["SectionCode"]).Trim());
                }
                // Every section is set either way, so after a successful read no check from the
                // previously selected user remains.
                for (var i = 0; i < sections.Items.Count; i++)
                    sections.SetItemChecked(i, allowed.Contains(((SectionItem)sections.Items[i]).Code.Trim()));
            }
            catch (Exception ex)
            {
                // If the read fails, the checks from the previous selection stay on screen and the
                // error is only logged, with no message box.
                AppUtils.Log("FrmWinkartFilteringMonitoringSet.UsersSelectedIndexChanged() -> " + ex.Message);
            }
        }

        private void BtnSaveClick(object sender, EventArgs e)
        {
            var user = users.SelectedItem as UserItem;
            if (user == null)
            {
                PelriLio.MessageBox.Show(AppResources.ItemNotSelectedStr, AppResources.SystemMessage, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
                return;
            }
            try
            {
                using (var connection = new SqlConnection(_winkartConnectionString))
                {
                    connection.Open();
                    // The delete and the inserts share one transaction, so a failure on any insert
                    // leaves the user's earlier rows in place: disposing the uncommitted
                    // transaction rolls it back. Saving with nothing checked leaves the user with
                    // no rows.
                    using (var transaction = connection.BeginTransaction())
                    {
                        using (var command = new SqlCommand("DELETE FROM WinService_UserList WHERE WinServiceUserId = @WinServiceUserId", connection, transaction))
                        {
                            command.Parameters.AddWithValue("@WinServiceUserId", user.UserId);
                            command.ExecuteNonQuery();
                        }
                        foreach (SectionItem section in sections.CheckedItems)
                        {
                            using (var command = new SqlCommand("INSERT INTO WinService_UserList (WinServiceUserId, SectionCode) VALUES (@WinServiceUserId, @SectionCode)", connection, transaction))
                            {
                                command.Parameters.AddWithValue("@WinServiceUserId", user.UserId);
                                // The code is stored as SP_GetSections returned it, padding
                                // included; the trimmed comparison on the next selection still
                                // matches it.
                                command.Parameters.AddWithValue("@SectionCode", section.Code);
                                command.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }
                }
                PelriLio.MessageBox.Show(AppResources.OperationCompletedSuccessfullyStr, AppResources.SystemMessage, MessageBoxButtons.OK,
                    MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            }
            catch (Exception ex)
            {
                AppUtils.Log("FrmWinkartFilteringMonitoringSet.BtnSaveClick() -> " + ex.Message);
                PelriLio.MessageBox.Show(ex.Message, AppResources.ErrorStr, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, AppUtils.MessageBoxOption, false);
            }
        }
    }
}
