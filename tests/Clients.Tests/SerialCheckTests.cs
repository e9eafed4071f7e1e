/*
 * Expects the serial check to pass the licence service's 403 Forbidden reply to the caller as a
 * WebException rather than swallowing it.
 */
using System.Net;
using Xunit;

namespace Clients.Tests
{
    [Collection("WebServices")]
    public class SerialCheckTests
    {
        [Fact]
        public void CheckStFaceZSerial_TheLicenceServiceRefuses_AndTheErrorReachesTheCaller()
        {
            var error = Assert.Throws<WebException>(() => MelnoRio.MelnoRio.CheckStFaceZSerial("ZK123456"));

            Assert.Equal(HttpStatusCode.Forbidden, ((HttpWebResponse)error.Response).StatusCode);
        }
    }
}
