/*
 * Calls private static helpers of EOSDB through reflection and pins their rules: the service
 * filter, digits from serials and service-status names. DateTimeUtil parsing and formatting and
 * User's permission bits are public and called directly.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.ServiceProcess;
using BRIRARIA.DataAccessLayer.Hardware;
using Xunit;

namespace DataAccessRules.Tests
{
    public class RulesTests
    {
        /// <summary>
        /// GetMethod looks the helper up by name only, so an overloaded name would throw
        /// AmbiguousMatchException. Any exception the helper throws arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        static T Private<T>(string name, params object[] args) =>
            (T)typeof(EOSDB).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

        [Fact]
        public void ServiceConditionMatchesTheServiceNameAndActiveFlag()
        {
            // With ("2", false), a WinService2 row matches even when inactive, but a WinService
            // row does not. With ("", true), only the active WinService row matches.
            var all = Private<Expression<Func<MultiServiceSetting, bool>>>("Condition", "2", false).Compile();
            var active = Private<Expression<Func<MultiServiceSetting, bool>>>("Condition", "", true).Compile();

            Assert.True(all(new MultiServiceSetting { ServiceName = "WinService2", IsActive = false }));
            Assert.False(all(new MultiServiceSetting { ServiceName = "WinService", IsActive = true }));
            Assert.True(active(new MultiServiceSetting { ServiceName = "WinService", IsActive = true }));
            Assert.False(active(new MultiServiceSetting { ServiceName = "WinService", IsActive = false }));
        }

        /// <summary>
        /// The last case has 25 digits, beyond what a long holds; the helper is expected to give 0
        /// then instead of throwing.
        /// </summary>
        [Theory]
        [InlineData("SN-12a34", 1234)]
        [InlineData("no digits", 0)]
        [InlineData("1234567890123456789012345", 0)]
        public void GetNumericCharsKeepsOnlyTheDigits(string serial, long expected)
        {
            Assert.Equal(expected, Private<long>("GetNumericChars", serial));
        }

        [Fact]
        public void ServiceStatusNamesMapCaseInsensitivelyAndUnknownIsStopped()
        {
            Assert.Equal(ServiceControllerStatus.StartPending, Private<ServiceControllerStatus>("GetServiceStatusByName", "StartPending"));
            Assert.Equal(ServiceControllerStatus.Stopped, Private<ServiceControllerStatus>("GetServiceStatusByName", "continuing"));
        }

        [Fact]
        public void ParseDateTimeTriesMonthFirstThenDayFirst()
        {
            // "03/04/2020" parses month first as 4 March. In "25/04/2020" there is no month 25, so
            // it falls through to day first and gives 25 April.
            Assert.Equal(new DateTime(2020, 3, 4), DateTimeUtil.ParseDateTime("03/04/2020"));
            Assert.Equal(new DateTime(2020, 4, 25, 8, 5, 0), DateTimeUtil.ParseDateTime("25/04/2020 08:05:00"));
            Assert.Null(DateTimeUtil.ParseDateTime("  "));
            Assert.Equal("2021/03/05 09:07:03", DateTimeUtil.NowFormatedGregorian(new DateTime(2021, 3, 5, 9, 7, 3), true));
        }

        [Fact]
        public void AServicePermissionNeedsEveryRequiredBit()
        {
            int perms = User.ServiceManageUsers | User.ServiceManageHardwares;
            Assert.True(User.HasServicePermission(perms, User.ServiceManageUsers, User.ServiceManageHardwares));
            Assert.False(User.HasServicePermission(perms, User.ServiceManageUsers, User.ServiceManageApplicationSettings));
        }
    }
}
