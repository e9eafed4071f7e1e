/*
 * Pins the manager's string helpers with worked cases. Connection-string tokens are found by key
 * whatever their case. IP addresses are trimmed and their leading zeros dropped, or refused as
 * empty. Solar and Gregorian dates give the same instant, and times of day are limited to 23:59.
 */
using System;
using BRIRARIA.HardwareManager;
using Xunit;

namespace Manager.Tests
{
    public class AppUtilsTests
    {
        [Fact]
        public void ConnectionStringTokensAreFoundByNameWhateverTheirCase()
        {
            const string cnn = "Data Source=127.0.0.1,1433;initial catalog=EOSDB;User ID=sa;Password=x";
            // The value runs to the next semicolon, port included. A key missing from the string
            // gives an empty string, not null.
            Assert.Equal("127.0.0.1,1433", AppUtils.ExtractTokenData(cnn, "Data Source"));
            Assert.Equal("127.0.0.1,1433 - EOSDB", AppUtils.ExtractServerAndDbName(cnn));
            Assert.Equal(string.Empty, AppUtils.ExtractTokenData(cnn, "Integrated Security"));
        }

        [Fact]
        public void IpAddressIsNormalisedOrEmpty()
        {
            Assert.Equal("192.168.1.5", AppUtils.IsValidIPAddress(" 192.168.001.5 "));
            Assert.Equal(string.Empty, AppUtils.IsValidIPAddress("192.168.1.256"));
            Assert.Equal(string.Empty, AppUtils.IsValidIPAddress("192.168.1"));
        }

        [Fact]
        public void SolarDatesAreConvertedToGregorian()
        {
            // 1403/01/01 in the solar calendar is 20 March 2024, so both calls land on the same
            // moment, with or without seconds.
            Assert.Equal(new DateTime(2024, 3, 20, 8, 30, 0), AppUtils.StrToDateTime("1403/01/01", "08:30:00"));
            Assert.Equal(new DateTime(2024, 3, 20, 8, 30, 0), AppUtils.StrToDateTime("2024/03/20", "08:30"));
        }

        [Fact]
        public void TimesOfDayAreChecked()
        {
            Assert.True(AppUtils.IsValidTime("23:59"));
            Assert.False(AppUtils.IsValidTime("24:00"));
        }
    }
}
