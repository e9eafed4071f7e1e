using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.HardwareManager;
using Xunit;

namespace Manager.Tests
{
    /// <summary>
    /// First run: nothing saved, so FrmMain's database check opens the database dialog, which is
    /// answered with the stand-in's server and an SQL Server login; then the login (a wrong
    /// password refused), a password change, and the next login (log off ends the program, so
    /// the next start logs on anew) with the new password only.
    /// </summary>
    [Collection("Manager jobs database")]
    public class FirstRunJobsTests
    {
        private readonly JobsDatabase _db;

        public FirstRunJobsTests(JobsDatabase db)
        {
            _db = db;
        }

        internal static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        internal static object Call(object form, string name, params object[] args) =>
            form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);

        /// <summary>FrmLogin on a fresh context, as FrmMain.DoLogin opens it; true when it lets the user in.</summary>
        internal static bool Login(string user, string password)
        {
            using (var db = new EOSDB(AppUtils.ApplicationConnectionStr, false))
            using (var form = new FrmLogin(db))
            {
                Call(form, "FrmLogin_Load", form, EventArgs.Empty);
                Field<TextBox>(form, "userName").Text = user;
                Field<TextBox>(form, "password").Text = password;
                // A refusal is a message box; it answers itself.
                PelriLio.MessageBox.TimerInterval = 50;
                PelriLio.MessageBox.TimerActivate = true;
                Call(form, "btnOk_Click", form, EventArgs.Empty);
                PelriLio.MessageBox.TimerActivate = false;
                return form.DialogResult == DialogResult.OK;
            }
        }

        private static void ChangePassword(string oldPassword, string newPassword)
        {
            using (var form = new FrmChangePassword())
            {
                Field<TextBox>(form, "oldPassword").Text = oldPassword;
                Field<TextBox>(form, "newPassword").Text = newPassword;
                Field<TextBox>(form, "confirmPassword").Text = newPassword;
                Call(form, "btnOk_Click", form, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void FirstRunConnectsThenLoginRefusesAWrongPasswordAndTakesTheChangedOne()
        {
            var server = new SqlConnectionStringBuilder(_db.ConnectionString).DataSource;
            AppUtils.ApplicationConnectionStr = string.Empty;
            try
            {
                using (var main = new FrmMain())
                using (var dialogs = new Dialogs(f =>
                {
                    Field<ComboBox>(f, "server").Text = server;
                    Field<RadioButton>(f, "useSQLServerAuthentication").Checked = true;
                    Field<TextBox>(f, "login").Text = "sa";
                    Field<TextBox>(f, "password").Text = "standin";
                    Field<Button>(f, "btnOk").PerformClick();
                }))
                {
                    Assert.True((bool)Call(main, "CheckDataBaseConnection"));
                    Assert.StartsWith("FrmConnectDB", Assert.Single(dialogs.Seen));
                }
                var saved = new SqlConnectionStringBuilder(AppUtils.ApplicationConnectionStr);
                Assert.Equal(server, saved.DataSource);
                Assert.Equal("EOSDB", saved.InitialCatalog);

                Assert.False(Login("admin", "999"));
                Assert.True(Login("admin", "123"));
                ChangePassword("123", "456");
                Assert.False(Login("admin", "123"));
                Assert.True(Login("admin", "456"));
                ChangePassword("456", "123");
            }
            finally
            {
                AppUtils.ApplicationConnectionStr = _db.ConnectionString;
            }
        }
    }
}
