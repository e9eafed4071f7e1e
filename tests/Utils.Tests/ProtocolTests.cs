/*
 * Exercises the shared wire formats and transport: SocketRecord serialization and parsing with its
 * check, HardwareDataRecord parsing, both Crypto schemes, and an AsynchronousSocket server and
 * client exchanging texts on loopback. MonitorTests also uses FreePort to pick its port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;
using BRIRARIA.Utils.Service;
using Xunit;

namespace Utils.Tests
{
    public class ProtocolTests
    {
        /// <summary>
        /// A fully filled record with a fixed timestamp and a non-ASCII group name, so
        /// round-tripped text can be compared exactly.
        /// </summary>
        private static HardwareDataRecord Record(int id, HardwareState state, string status = "")
        {
            return new HardwareDataRecord
            {
                HardwareId = id, HardwareState = state, HardwareGroupId = 2, HardwareGroupName = "گروه اصلی",
                HardwareName = "Gate " + id, HardwareType = HardwareTypes.CardReader, HardwareCode = 7, Model = "M",
                FirmwareVersion = "1.0", DateTime = new DateTime(2024, 1, 5, 8, 30, 0), Status = status,
                HardwareIP = "127.0.0.1", LastDumpedRecord = "", HardwareSerialNumber = "S" + id
            };
        }

        [Fact]
        public void SocketRecordRoundTripsWithBothEncryptions()
        {
            // Covers both a login payload and a hardware-list payload; because the user name does
            // not appear in the output, the data is not carried as plain text.
            foreach (var type in new[] { SocketRecordType.Login, SocketRecordType.ResponseHardwareList })
            {
                var data = type == SocketRecordType.Login
                    ? new UserLoginRecord { UserName = "admin", UserPass = "رمز" }.ToString()
                    : Record(12, HardwareState.Online) + "<EHDR>";
                // CipherData travels beside Data and must come back unchanged.
                var text = new SocketRecord { SocketRecordType = type, Data = data, CipherData = "c" }.ToString();

                Assert.DoesNotContain("admin", text);
                SocketRecord parsed;
                Assert.True(SocketRecord.TryPars(text, out parsed));
                Assert.Equal(type, parsed.SocketRecordType);
                Assert.Equal(data, parsed.Data);
                Assert.Equal("c", parsed.CipherData);
            }
            // The manager's request and the service's answer share the number.
            Assert.Equal((int)SocketRecordType.HardwareList, (int)SocketRecordType.RequestHardwareList);
        }

        [Fact]
        public void SocketRecordWithBadChecksumIsRefused()
        {
            var text = new SocketRecord { SocketRecordType = SocketRecordType.GetCustomerItems, Data = "5&Name" }.ToString();
            // Changing one character makes TryPars return false rather than yield a record.
            var tampered = text.Substring(0, 3) + "X" + text.Substring(4);
            SocketRecord parsed;
            Assert.False(SocketRecord.TryPars(tampered, out parsed));
            // Two fields separated by the ASCII unit-separator character are not enough for a
            // HardwareDataRecord.
            Assert.False(HardwareDataRecord.TryPars("1\x1F2", out var hdr));
        }

        [Fact]
        public void CryptoRoundTrips()
        {
            // The second argument is the key text; decrypting with another key does not give back
            // the original text.
            var cipher = Crypto.RijndaelEncrypt("Data Source=127.0.0.1;Password=x", "DBExport");
            Assert.Equal("Data Source=127.0.0.1;Password=x", Crypto.RijndaelDecrypt(cipher, "DBExport"));
            Assert.NotEqual("Data Source=127.0.0.1;Password=x", Crypto.RijndaelDecrypt(cipher, "other"));
            Assert.Equal("سلام 1", Crypto.BRIRARIACustomDecrypt(Crypto.BRIRARIACustomEncrypt("سلام 1")));
            // Input that is not in the encoded form throws FormatException.
            Assert.Throws<FormatException>(() => Crypto.BRIRARIACustomDecrypt("ABC"));
        }

        [Fact]
        public void ServerAndClientSocketsExchangeTexts()
        {
            var port = FreePort();
            var server = new AsynchronousSocket { IPAddress = "127.0.0.1", Port = port, SocketMode = AsynchronousSocketMode.Server };
            var client = new AsynchronousSocket { IPAddress = "127.0.0.1", Port = port, SocketMode = AsynchronousSocketMode.Client };
            var atServer = new List<ReceiveTextEventArgs>();
            var atClient = new List<string>();
            // Two signals are expected: one when the server receives, one when the client gets the
            // reply.
            using (var got = new CountdownEvent(2))
            {
                // Inside its receive handler, the server replies to the sender's endpoint with the
                // received text prefixed by pong.
                server.OnReceiveText += e => { atServer.Add(e); server.Send(e.RemoteEndPoint, "pong" + e.Data); got.Signal(); };
                client.OnReceiveText += e => { atClient.Add(e.Data); got.Signal(); };
                server.Start();
                client.Start();
                // The client connects asynchronously, so Send waits until IsConnected turns true.
                Assert.True(SpinWait.SpinUntil(() => client.IsConnected, 5000));
                var record = new SocketRecord { SocketRecordType = SocketRecordType.Login, Data = "x" }.ToString();
                Assert.True(client.Send(record));
                Assert.True(got.Wait(5000));
                client.Stop();
                server.Stop();
            }
            // The server received the serialized text unchanged, and exactly once.
            Assert.Equal(new SocketRecord { SocketRecordType = SocketRecordType.Login, Data = "x" }.ToString(), atServer.Single().Data);
            Assert.Equal("pong" + atServer.Single().Data, atClient.Single());
        }

        internal static int FreePort()
        {
            // Port 0 lets the operating system pick a free port; the listener is stopped again so
            // the test's socket can bind to that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
