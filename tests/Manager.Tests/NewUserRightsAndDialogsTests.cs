using System;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.Components;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.HardwareManager;
using Xunit;
using static Manager.Tests.FirstRunJobsTests;

namespace Manager.Tests
{
    /// <summary>
    /// Jobs tried as a new user would: users saved in System users get the ribbon their rights
    /// say at the next login, a delete there asks with No/Yes, and Define server settings saves
    /// the service picked on the Service tab.
    /// </summary>
    [Collection("Manager jobs database")]
    public class NewUserRightsAndDialogsTests
    {
        /// <summary>
        /// The fixture is taken only so that xUnit builds the shared jobs database for this class;
        /// the class keeps no reference to it.
        /// </summary>
        public NewUserRightsAndDialogsTests(JobsDatabase db)
        {
        }

        /// <summary>A user saved in FrmUsers with the type of that index and the rights of those list items.</summary>
        private static void SaveUser(string name, string password, int type, params int[] rights)
        {
            using (var form = new FrmUsers { RibbonTab = new RibbonTab(null, "Users") })
            {
                // Load runs first because the type index and the rights indexes below need the
                // combo box and the list to have items. An index past their items throws.
                Call(form, "FrmUsers_Load", form, EventArgs.Empty);
                Call(form, "ribbonBtnNewUser_Click", form, EventArgs.Empty);
                Field<TextBox>(form, "userName").Text = name;
                Field<TextBox>(form, "password").Text = password;
                // The confirmation is given the same text, so the save is not refused for a
                // mismatch.
                Field<TextBox>(form, "confirmPassword").Text = password;
                Field<CheckBox>(form, "isActive").Checked = true;
                Field<ComboBox>(form, "userType").SelectedIndex = type;
                // Rights are item positions in userPerms, not flag values.
                foreach (var right in rights)
                    Field<CheckedListBox>(form, "userPerms").SetItemChecked(right, true);
                Call(form, "ribbonBtnOk_Click", form, EventArgs.Empty);
            }
        }

        [Fact]
        public void EachSavedRoleLogsInToTheRibbonItsRightsSay()
        {
            // The saves are made as admin, since SaveUser goes through the same form a logged-in
            // user would use.
            Assert.True(Login("admin", "123"));
            SaveUser("manager16", "m16", (int)UserType.ServiceManager, 0, 1); // Manage users, Manage application settings
            SaveUser("admin16", "a16", (int)UserType.Administrator);
            // Each user gets a fresh FrmMain, so the ribbon is built only from that user's login
            // and not from the one before it.
            foreach (var (name, password, isManager) in new[] { ("manager16", "m16", true), ("admin16", "a16", false) })
            {
                using (var main = new FrmMain())
                using (new Dialogs(f =>
                {
                    Field<TextBox>(f, "userName").Text = name;
                    Field<TextBox>(f, "password").Text = password;
                    Field<Button>(f, "btnOk").PerformClick();
                }))
                {
                    Assert.True((bool)Call(main, "CheckDataBaseConnection"));
                    Assert.True((bool)Call(main, "DoLogin"));
                    Assert.Contains(Field<RibbonButton>(main, "ribbonBtnSystemUsers"), Field<RibbonPanel>(main, "ribbonPanelUsers").Items);
                    Assert.Contains(Field<RibbonButton>(main, "ribbonBtnSettings"), Field<RibbonPanel>(main, "ribbonPanelSettings").Items);
                    // Only the manager loses the Start service button, the first export panel and
                    // the Hardware tab. The admin keeps all three.
                    Assert.Equal(!isManager, Field<RibbonPanel>(main, "ribbonPanelService").Items.Contains(Field<RibbonButton>(main, "ribbonBtnStartService")));
                    Assert.Equal(!isManager, Field<RibbonTab>(main, "ribbonTabSystem").Panels.Contains(Field<RibbonPanel>(main, "ribbonPanelExport1")));
                    Assert.Equal(!isManager, Field<Ribbon>(main, "ribbonMain").Tabs.Contains(Field<RibbonTab>(main, "ribbonTabHardware")));
                }
            }
            // Logs admin back in, so the collection's later tests start from the same user this
            // one began with.
            Assert.True(Login("admin", "123"));
        }

        [Fact]
        public void DeletingAUserAsksNoOrYes()
        {
            Assert.True(Login("admin", "123"));
            SaveUser("kept16", "k16", (int)UserType.User);
            string[] captions = null;
            using (var form = new FrmUsers { RibbonTab = new RibbonTab(null, "Users") })
            using (new Dialogs(f =>
            {
                // The captions are read left to right, so the expected order is No then Yes.
                captions = new[] { Field<Button>(f, "Button1").Text, Field<Button>(f, "Button2").Text };
                // Answering No must keep the user, which is checked against the database after the
                // form closes.
                f.DialogResult = DialogResult.No;
            }))
            {
                // The form is shown so the grid creates its rows before one is selected.
                form.Show();
                var users = Field<DataGridView>(form, "users");
                // Single throws if kept16 is listed twice or not at all.
                users.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["UserName"].Value == "kept16").Selected = true;
                Call(form, "ribbonBtnDeleteUser_Click", form, EventArgs.Empty);
            }
            Assert.Equal(new[] { "No", "Yes" }, captions);
            using (var db = new EOSDB(AppUtils.ApplicationConnectionStr, false))
                Assert.Contains(db.GetServiceUsers(true).ToList(), u => u.UserName == "kept16");
        }

        [Fact]
        public void DefineServerSettingsSavesThePickedService()
        {
            using (var main = new FrmMain())
            using (new Dialogs(f => f.DialogResult = DialogResult.Cancel))
            {
                Call(main, "SetServiceList");
                Call(main, "SetServiceListCombo");
                // As RibbonBtnDefineServerSettingsClick opens it for the picked service.
                using (var form = new FrmIPAddress(AppUtils.FrmIpAddressModeType.WinServiceSettingMode, Field<string>(main, "_selectedServiceAlias"),
                           Field<bool>(main, "_selectedServiceIsActive"), Field<string>(main, "_selectedServiceName"), true) { IPAddressWinService = "127.0.0.1", NewServicePort = 15961 })
                {
                    // The port box shows the stored 15960, not the NewServicePort of 15961 handed
                    // to the form.
                    Assert.Equal("15960", Field<NumericTextBox>(form, "numWinServicePort").Text);
                    Call(form, "btnOk_Click", form, EventArgs.Empty);
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    // The saved item keeps service 1 on 15960, so the 15961 given as
                    // NewServicePort is not what gets saved.
                    Assert.Equal(("WinService", 1, 15960), (form.ServiceItems.ServiceName, form.ServiceItems.Id, form.ServiceItems.Port));
                }
            }
        }
    }
}
