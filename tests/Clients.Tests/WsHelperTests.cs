using System;
using System.Configuration;
using System.Reflection;
using WebserviceHelper;
using Xunit;

namespace Clients.Tests
{
    [Collection("WebServices")]
    public class WsHelperTests : IDisposable
    {
        private const string ProviderAddress = "http://127.0.0.1:18081/ClienteleService.asmx";

        // Under Mono the WSDL import hands the process's configuration system to System.Web's, which
        // in a test domain (no entry assembly) reads only machine.config; the other clients' tests read
        // Clients.Tests.dll.config, so each test here puts the first system back.
        private static readonly FieldInfo ConfigSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
        private readonly object _configSystem = ConfigSystem?.GetValue(null);

        public void Dispose()
        {
            ConfigSystem?.SetValue(null, _configSystem);
        }

        [Fact]
        public void CallWebService_TakesAListArgumentAsJson_AndTheCardProviderKeepsTheCards()
        {
            string[] names;
            ParameterInfo[] parameters;
            var first = new Random().Next(100000, 900000);
            var balance = WsHelper.GetBalanceAsync(ProviderAddress).Result;
            var since = DateTime.Now.AddSeconds(-1);

            var registered = WsHelper.CallWebService(ProviderAddress, "RegisterQrCards",
                new object[] { $"[\"{first}\",\"{first + 1}\"]" }, out names, out parameters);
            var loaded = AppDomain.CurrentDomain.GetAssemblies().Length;
            WsHelper.CallWebService(ProviderAddress, "BurnCard", new object[] { first.ToString() }, out names, out parameters);

            Assert.Equal("2", registered);
            // the second call reuses the proxy compiled for the address
            Assert.Equal(loaded, AppDomain.CurrentDomain.GetAssemblies().Length);
            Assert.Equal(balance + 1, WsHelper.GetBalanceAsync(ProviderAddress).Result);
            Assert.Contains(first.ToString(), WsHelper.GetBurntCards(ProviderAddress, since));
        }

        [Fact]
        public void CallWebService_WithNoServiceAtTheAddress_ThrowsTheCommunicationError()
        {
            string[] names;
            ParameterInfo[] parameters;

            var error = Assert.Throws<Exception>(() =>
                WsHelper.CallWebService("http://127.0.0.1:18088/Service.asmx", "", null, out names, out parameters));

            Assert.StartsWith("WebServiceCommnunicationError", error.Message);
        }
    }
}
