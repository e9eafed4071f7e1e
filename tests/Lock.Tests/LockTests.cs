/*
 * Tries the lock (licence) adaptors, dongle and lock controls where nothing should license the
 * product, and asserts each refusal. The cases are a lock service that refuses, no lock service,
 * empty, unsigned, malformed or foreign-signed data, and no lock file. The hardware, tiny and safe
 * locks get a hand-built adaptor. ListLog captures log lines so one test can look for a specific
 * error.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using Briraria.LockAdaptor;
using Briraria.LockAdaptor.Independent;
using Briraria.Logging;
using LockService;
using Xunit;

namespace Lock.Tests
{
    public class LockTests
    {
        private class ListLog : ILogProvider
        {
            public readonly List<string> Lines = new List<string>();
            /// <summary>
            /// Locks the list in case the code under test logs from several threads. Each line is
            /// the level name, ": " and the message, which the lock-control test matches with
            /// StartsWith.
            /// </summary>
            public void Log(string message, LogLevel logLevel) { lock (Lines) Lines.Add(logLevel + ": " + message); }
        }

        /// <summary>Test double: an adaptor whose licence asks for the hardware check.</summary>
        private class HardwareCheckedAdaptor : LockAdaptor
        {
            /// <summary>
            /// Builds the base from an empty string, then sets the hardware-check fields directly.
            /// The checkers thus get fixed disk and CPU serials without any licence text being
            /// parsed.
            /// </summary>
            public HardwareCheckedAdaptor() : base(string.Empty)
            {
                LockType = LockType.HardwareCheck;
                IsBasedOnHardwareInfoCheck = true;
                HDDSerialNo = "WD-0001";
                CpuSerialNo = "BFEBFBFF000306A9";
            }
        }

        /// <summary>
        /// Fields are TAG=value joined by "&lt;&gt;". There is no SIGNEDVALUE here, so on its own
        /// the text is unsigned; tests append one or split it into fields.
        /// </summary>
        private const string WinServiceData =
            "CUSTOMERNAME=Test<>HARDWARETYPE=0<>NUMBEROFCLOCK=50<>HASDBOUTPUT=True<>HASMONITORING=True<>NUMBEROFCLERK=5" +
            "<>RESERVEDITEMSBYTE=StShine_StElite:^True^^True^^True^10^100^True^True^500^False^True^True" +
            "<>ISBASEDONHARDWAREINFOCHECK=False<>SOFTWAREVERSION=1.5.2<>VERSIONTYPE=Full<>LOCKTYPE=HardwareCheck";

        /// <summary>
        /// Port 0 lets the OS pick a free loopback port, which is read back and released at once,
        /// so nothing listens there until a test starts a server.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void AssertNotLicensed(WinServiceLockAdaptor adaptor)
        {
            Assert.False(adaptor.IsSigned);
            Assert.Equal(LockType.Unknown, adaptor.LockType);
            Assert.Equal(VersionType.Unknown, adaptor.VersionType);
            Assert.Equal(0, adaptor.NumberOfClock);
            Assert.False(adaptor.HasClienteleFeature);
            Assert.Equal(string.Empty, adaptor.LockData);
        }

        [Fact]
        public void Dongle_asking_the_lock_service_stand_in_is_refused()
        {
            int port = FreePort();
            using (var service = new RefusingLockService("127.0.0.1", port))
            {
                service.Start();
                var errors = new List<DongleErrorType>();
                // Both calls are expected to report VerifyLockFailed and raise OnDongleError once
                // each, so the handler's list ends with exactly two entries.
                var dongle = new Dongle(ApplicationType.WinService, "127.0.0.1", port, 5000, new DateTime(2022, 2, 26), "1.0.0.0", false);
                dongle.OnDongleError += e => errors.Add(e.DongleErrorType);

                LockAdaptor adaptor;
                Assert.Equal(DongleErrorType.VerifyLockFailed, dongle.VerifyAndGetLockData(out adaptor));
                Assert.Null(adaptor);
                Assert.Equal(DongleErrorType.VerifyLockFailed, dongle.VerifyLock());
                Assert.Equal(new[] { DongleErrorType.VerifyLockFailed, DongleErrorType.VerifyLockFailed }, errors.ToArray());
                dongle.Dispose();
            }
        }

        [Fact]
        public void Dongle_without_a_lock_service_reports_a_connection_error()
        {
            var dongle = new Dongle(ApplicationType.WinServiceApp, "127.0.0.1", FreePort(), 2000, new DateTime(2021, 12, 27));
            LockAdaptor adaptor;
            Assert.Equal(DongleErrorType.ConnectionError, dongle.VerifyAndGetLockData(out adaptor));
            Assert.Null(adaptor);
        }

        [Theory]
        [InlineData("")]
        [InlineData(WinServiceData)]
        [InlineData(WinServiceData + "<>SIGNEDVALUE=not*base64")]
        public void Adaptor_refuses_empty_unsigned_or_damaged_data(string data)
        {
            // Both constructors are tried: with the whole text, and with it split on "<>". The
            // empty string splits into a single empty field.
            AssertNotLicensed(new WinServiceLockAdaptor(data));
            AssertNotLicensed(new WinServiceLockAdaptor(data.Split(new[] { "<>" }, StringSplitOptions.None)));
        }

        [Fact]
        public void Adaptor_refuses_data_signed_with_another_key()
        {
            // Signed exactly as the lock files are (values joined, tags removed), but not with the product's key.
            string signedText = string.Concat(Array.ConvertAll(WinServiceData.Split(new[] { "<>" }, StringSplitOptions.None), e => e.Substring(e.IndexOf('=') + 1)));
            // A fresh 1024-bit key signs the stripped values as UTF-16 big-endian with SHA-1; for
            // example, CUSTOMERNAME=Test<>HARDWARETYPE=0 contributes "Test0". The VerifyData check
            // shows the signature itself is well formed, so the refusal does not come from a
            // malformed signature.
            using (var rsa = new RSACryptoServiceProvider(1024))
            {
                var signature = rsa.SignData(Encoding.BigEndianUnicode.GetBytes(signedText), "SHA1");
                Assert.True(rsa.VerifyData(Encoding.BigEndianUnicode.GetBytes(signedText), "SHA1", signature));
                AssertNotLicensed(new WinServiceLockAdaptor(WinServiceData + "<>SIGNEDVALUE=" + Convert.ToBase64String(signature)));
            }
        }

        [Fact]
        public void Lock_control_without_a_lock_file_is_not_licensed()
        {
            var log = new ListLog();
            var control = new LockControlIndependent(ApplicationType.WinService, log);
            string data;
            // With no lock file, both calls are expected to give ReadError, GetLockData also hands
            // back an empty string, and the failure is expected in the log.
            Assert.Equal(LockStatusIndependent.ReadError, control.VerifyLock("2022/02/26"));
            Assert.Equal(LockStatusIndependent.ReadError, control.GetLockData(out data, "2022/02/26"));
            Assert.Equal(string.Empty, data);
            Assert.Equal(0, control.MaxApplicationInstanceCount);
            Assert.Contains(log.Lines, l => l.StartsWith("Error: GetlockFileFullName Error"));
        }

        [Fact]
        public void Hardware_check_without_WMI_never_passes()
        {
            LockStatusIndependent status;
            // An exception from building or running the check counts as ReadError, so the test
            // only requires that the result is not Ok, however the check fails.
            try { status = new HardwareCheckLock(new HardwareCheckedAdaptor(), new ListLog()).VerifyLock("2022/02/26"); }
            catch (Exception) { status = LockStatusIndependent.ReadError; }
            Assert.NotEqual(LockStatusIndependent.Ok, status);
        }

        [Fact]
        public void Computer_id_without_WMI_is_empty()
        {
            Assert.True(string.IsNullOrEmpty(new Briraria.Lock.ComputerId(ApplicationType.WinService, new ListLog()).GetComputerId()));
        }

        [Fact]
        public void Tiny_lock_without_its_registered_COM_class_is_unregistered()
        {
            var status = new Briraria.LockAdaptor.Independent.TinyLock(new HardwareCheckedAdaptor(), new ListLog()).VerifyLock("2022/02/26");
            Assert.Equal(LockStatusIndependent.UnRegistyeredLockError, status);
        }

        [Fact]
        public void Unsigned_activation_data_is_not_saved()
        {
            var licenseData = new LicenseDataIndependent(ApplicationType.WinService, new ListLog());
            // Activation text with no signature is expected to be refused and not stored, so
            // reading the licence back gives null and an Unknown version.
            Assert.False(licenseData.SaveActivationData(WinServiceData));
            Assert.Null(licenseData.GetLicenseData(false));
            Assert.Equal(VersionType.Unknown, licenseData.GetLicenseVersionType());
        }

        [Fact]
        public void Safe_lock_without_its_native_library_is_not_ok()
        {
            var status = new Briraria.LockAdaptor.Independent.SafeLock(new HardwareCheckedAdaptor(), new ListLog()).VerifyLock("2022/02/26");
            Assert.NotEqual(LockStatusIndependent.Ok, status);
        }
    }
}
