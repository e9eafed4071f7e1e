using Xunit;

namespace Clocks.Tests
{
    public class PermissionCodeTests
    {
        // The daily code comes from TempVar (encrypted with "YOUR_ENCRYPTION_KEY", unhashed); the user
        // types its first six characters. CheckAutoDateTime decrypts with another key ("" hashed), so
        // today's own code never passes: the check refuses it.
        [Fact]
        public void TodaysCodeIsRefusedBecauseTheTwoCallsUseDifferentKeys()
        {
            var permission = new PermissionCode.PermissionCode();
            var code = permission.TempVar();

            Assert.False(string.IsNullOrEmpty(code));
            Assert.False(permission.CheckAutoDateTime(code.Substring(0, 6)));
        }
    }
}
