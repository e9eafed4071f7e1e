using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Ionic.Zip;
using Xunit;

namespace Service.Tests
{
    /// <summary>
    /// Job 6 in the started service: the self-update check (HardwareWinService.OnStart calls
    /// SetServiceVersionInDb and ServiceAutoUpdate) and the SMS sender.
    /// </summary>
    [Collection("HardwareService")]
    public class UpkeepJobTests
    {
        private readonly StartedService _service;

        public UpkeepJobTests(StartedService service)
        {
            _service = service;
        }

        [Fact]
        public void SelfUpdateTakesANewerPackageFromTheDatabase()
        {
            var serviceExe = typeof(BRIRARIA.Hardware.WinService.HardwareService).Assembly.Location;
            // The configuration the service reads its appSettings from: its program's (here the test's).
            var config = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            // The service's folder: its program's (here the test's).
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            var extracted = Path.Combine(folder, "Update", "Service_Extracted");
            var oldConfig = File.ReadAllText(config);
            try
            {
                // Self-update switched on in the service's configuration (its App.config's keys), as a user does.
                var xml = XDocument.Parse(oldConfig);
                xml.Root.Add(new XElement("appSettings",
                    new XElement("add", new XAttribute("key", "AutoUpdateActivate"), new XAttribute("value", "true")),
                    new XElement("add", new XAttribute("key", "HasMultiService"), new XAttribute("value", "false"))));
                xml.Save(config);

                // A newer version in the settings and its package in DBUpdates, where the service
                // reads them; no permission to run the updater.
                _service.Execute("UPDATE Settings SET UpdateVersion = '1405.0.0.0', UpdateHasPermission = 0");
                byte[] package;
                using (var zip = new ZipFile())
                using (var buffer = new MemoryStream())
                {
                    zip.AddEntry("ServiceUpdateNote.txt", "1405.0.0.0");
                    zip.Save(buffer);
                    package = buffer.ToArray();
                }
                _service.Execute("INSERT INTO DBUpdates (UpdateName, [Update]) VALUES (@p0, @p1)", "Briraria Suprima Hardware WinService.zip", package);

                _service.Service.SetServiceVersionInDb();
                Assert.Equal(AssemblyName.GetAssemblyName(serviceExe).Version.ToString(), _service.Scalar("SELECT TOP 1 ServiceVersion FROM Settings ORDER BY SetId"));

                _service.Service.ServiceAutoUpdate();
                Assert.True(_service.WaitForLogged("ServiceAutoUpdate activated", 10));
                var note = Path.Combine(extracted, "ServiceUpdateNote.txt");
                for (var i = 0; i < 30 && !File.Exists(note); i++)
                    System.Threading.Thread.Sleep(1000);
                Assert.Equal("1405.0.0.0", File.ReadAllText(note));
                // The downloaded package is removed once extracted.
                var download = Path.Combine(folder, "Update", "Service_1405_0_0_0.zip");
                for (var i = 0; i < 15 && File.Exists(download); i++)
                    System.Threading.Thread.Sleep(1000);
                Assert.False(File.Exists(download));
            }
            finally
            {
                File.WriteAllText(config, oldConfig);
                if (Directory.Exists(Path.Combine(folder, "Update")))
                    Directory.Delete(Path.Combine(folder, "Update"), true);
            }
            // Without the keys in the configuration there is no self-update, and no error.
            _service.Service.ServiceAutoUpdate();
        }

        [Fact]
        public void SmsSenderIsRefusedByTheLock()
        {
            // The unverified lock has no SMS permission: the sender is not started.
            Assert.True(_service.WaitForLogged("ارسال پیام کوتاه بعلت عدم مجوز ارسال پیام کوتاه در قفل", 0));
        }
    }
}
