/*
 * Checks general business-layer helpers, and the security rules that turn a permission list and
 * group id into a user type. SecurityTests works through static state in CL_Variable: Login must
 * set the permission list and group before SetUserType(0), and each assertion reads the result of
 * the latest call.
 */
using System.Collections;
using System.IO;
using BusinessLayer;
using CommonLayer.Enums;
using CommonLayer.Variables;
using Xunit;

public class BusinessLayerTests
{
    [Fact]
    public void DayNamesMapToCodesWhateverTheYehOrSpace()
    {
        var bl = new BL_General();
        Assert.Equal(3, bl.GetDayCode(bl.GetDayType(3)));          // "سه شنبه" loses its space
        Assert.Equal(1, bl.GetDayCode("یکشنبه"));                   // Persian yeh read as Arabic yeh
        Assert.Equal(6, bl.GetDayCode("جمعه"));                     // Friday has a code but no column
        Assert.Equal(string.Empty, bl.GetDayType(6));
        Assert.Equal(-1, bl.GetDayCode("Monday"));
    }

    [Fact]
    public void OnlyTheFirstRingAndTheTwoSexCodesHaveNames()
    {
        var bl = new BL_General();
        var zangTime = "08:00";
        Assert.Equal("زنگ ششم", bl.GetRingType(0, ref zangTime));
        Assert.Equal(string.Empty, bl.GetRingType(1, ref zangTime));
        Assert.Equal("آقاي", bl.GetJensiat(1));
        Assert.Equal("خانم", bl.GetJensiat(0));
        Assert.Equal(string.Empty, bl.GetJensiat(2));
    }

    [Fact]
    public void InsertDataToFileCreatesTheFileThenAppends()
    {
        var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        BL_General.InsertDataToFile("one", path);
        BL_General.InsertDataToFile("two", path);
        // Two lines after two calls show that the first call created the missing file and the
        // second appended to it.
        Assert.Equal(new[] { "one", "two" }, File.ReadAllLines(path));
        File.Delete(path);
    }
}

public class SecurityTests
{
    private static void Login(long groupId, params object[] methods)
    {
        // Replaces the whole permission list; the ints become boxed objects in the ArrayList, and
        // those objects are what IsValidUser searches.
        CL_Variable.myPermision = new CL_Variable.Permision { myMethodList = new ArrayList(methods) };
        CL_Variable.MainUser.MyGroup.id = groupId;
        BL_Security.SetUserType(0);
    }

    [Fact]
    public void AdminNeedsPermission107AndTheAdminGroup()
    {
        // Permission 107 in group 1 gives admin, and admin passes IsValidUser even for 999, which
        // is not in the list.
        Login(1, 107);
        Assert.Equal(CL_Enums.UserType.admin, CL_Variable.UserType);
        Assert.True(BL_Security.IsValidUser(999));

        // The same permission in group 2 gives only member, which passes just for codes present in
        // its list.
        Login(2, 107, 5);
        Assert.Equal(CL_Enums.UserType.member, CL_Variable.UserType);
        Assert.True(BL_Security.IsValidUser(5));
        Assert.False(BL_Security.IsValidUser(5L));                 // searched by object: a long is not the int 5
        Assert.False(BL_Security.IsValidUser(999));
    }

    [Fact]
    public void NoPermissionsIsInactiveAndAnErrorMakesAMember()
    {
        Login(1);
        Assert.Equal(CL_Enums.UserType.inActive, CL_Variable.UserType);
        Assert.False(BL_Security.IsValidUser(5));

        // With no permission list at all, SetUserType ends at member rather than inActive.
        CL_Variable.myPermision = null;
        BL_Security.SetUserType(0);
        Assert.Equal(CL_Enums.UserType.member, CL_Variable.UserType);
    }
}
