using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.HardwareManager;
using Xunit;

namespace Manager.Tests
{
    // The login against a database of its own on the SQL Server stand-in's test instance (services.sh): the user
    // tables as the manager's LINQ model maps them, empty at the start.
    public class LoginTests
    {
        const string Server = "127.0.0.1,14331";
        static readonly string ConnectionString = $"Data Source={Server};Initial Catalog=ManagerLogin;User ID=sa;Password=standin";

        static void NewDatabase()
        {
            using (var master = new SqlConnection($"Data Source={Server};Initial Catalog=master;User ID=sa;Password=standin"))
            {
                master.Open();
                foreach (var sql in new[] { "IF DB_ID('ManagerLogin') IS NOT NULL DROP DATABASE ManagerLogin", "CREATE DATABASE ManagerLogin" })
                    new SqlCommand(sql, master).ExecuteNonQuery();
            }
            using (var db = new SqlConnection(ConnectionString))
            {
                db.Open();
                new SqlCommand("CREATE TABLE [dbo].[User] ([UserId] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [UserName] nvarchar(100) NOT NULL, " +
                               "[UserPass] nvarchar(100) NOT NULL, [UserType] int NOT NULL, [UserServicePerms] int NOT NULL, " +
                               "[LastLoginDateTime] datetime NOT NULL, [IsActive] int NOT NULL, [MultiServiceSettingId] int NOT NULL DEFAULT 1, " +
                               "[ManagerLastVersion] varchar(15) NOT NULL DEFAULT '')", db).ExecuteNonQuery();
                new SqlCommand("CREATE TABLE [dbo].[UserHardware] ([UserId] int NOT NULL, [HardwareId] int NOT NULL, PRIMARY KEY ([UserId], [HardwareId]))", db).ExecuteNonQuery();
            }
        }

        static void Call(FrmLogin form, string method, params object[] args) =>
            typeof(FrmLogin).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);

        static void Type(FrmLogin form, string field, string text) =>
            ((TextBox)typeof(FrmLogin).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text = text;

        [Fact]
        public void FirstLoginIsTheDefaultAdministratorWithEveryManagerRight()
        {
            NewDatabase();
            using (var db = new EOSDB(ConnectionString, false))
            using (var form = new FrmLogin(db))
            {
                Call(form, "FrmLogin_Load", form, EventArgs.Empty);
                Type(form, "userName", "admin");
                Type(form, "password", "123");
                Call(form, "btnOk_Click", form, EventArgs.Empty);

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(UserType.Admin, DALUtils.ApplicationUserType);
                Assert.Equal(-1, DALUtils.ValidServiceId);
                // DoLogin keeps the users and hardware buttons only for these rights.
                Assert.True(User.HasServicePermission(DALUtils.ApplicationUserServicePerms, ServicePermissions.ManageUsers, ServicePermissions.ManageHardwares));
            }
        }
    }
}
