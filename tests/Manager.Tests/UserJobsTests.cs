using System;
using System.Linq;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.HardwareManager;
using Xunit;
using static Manager.Tests.FirstRunJobsTests;

namespace Manager.Tests
{
    /// <summary>
    /// Users and permissions (FrmUsers, as the ribbon's System users tab shows it): a new service
    /// manager with one right is saved and can log in with the rights it was given.
    /// </summary>
    [Collection("Manager jobs database")]
    public class UserJobsTests
    {
        public UserJobsTests(JobsDatabase db)
        {
        }

        [Fact]
        public void NewServiceManagerIsSavedWithTheCheckedRightsAndLogsIn()
        {
            Assert.True(Login("admin", "123"));
            using (var form = new FrmUsers { RibbonTab = new RibbonTab(null, "Users") })
            {
                Call(form, "FrmUsers_Load", form, EventArgs.Empty);
                Call(form, "ribbonBtnNewUser_Click", form, EventArgs.Empty);
                Field<TextBox>(form, "userName").Text = "oper1";
                Field<TextBox>(form, "password").Text = "pw1";
                Field<TextBox>(form, "confirmPassword").Text = "pw1";
                Field<CheckBox>(form, "isActive").Checked = true;
                var userType = Field<ComboBox>(form, "userType");
                // One entry per user type: the index is the type that is stored.
                Assert.Equal(Enum.GetValues(typeof(UserType)).Cast<int>().Distinct().Count(), userType.Items.Count);
                userType.SelectedIndex = (int)UserType.ServiceManager;
                Assert.Equal("Service Manager", userType.Text);
                Field<CheckedListBox>(form, "userPerms").SetItemChecked(2, true);
                Call(form, "ribbonBtnOk_Click", form, EventArgs.Empty);
            }

            Assert.True(Login("oper1", "pw1"));
            Assert.Equal(UserType.ServiceManager, DALUtils.ApplicationUserType);
            Assert.Equal(ServicePermissions.ManageHardwares, DALUtils.ApplicationUserServicePerms);
            Assert.False(Login("oper1", "123"));
        }
    }
}
