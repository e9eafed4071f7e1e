/*
 * Hosts a SuperSocket WebSocket server on a free loopback port for each test, attaches
 * WebSocketLoader to it, and drives it with a WebSocketSharp client that sends the JSON commands a
 * clock sends. The constructor sets WebSocketLoader's static numeric-serial flag and
 * licensed-serial list before Setup, and Dispose stops the server. Replies come in on the client's
 * message callback, are parsed into JObjects and queued, and Next takes them with a timeout.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using EClockWebSocketHelper;
using Newtonsoft.Json.Linq;
using SuperSocket.SocketBase;
using SuperSocket.SocketBase.Config;
using SuperSocket.SocketEngine;
using WebSocketSharp;
using Xunit;

namespace Service.Tests
{
    /// <summary>
    /// The e-clock WebSocket protocol of the service (WebSocketLoader) on a server built the way
    /// HardwareService.PrepareEClockWebSocket builds it: registration against the licensed serials
    /// and the clock-time request.
    /// </summary>
    public class EClockWebSocketTests : IDisposable
    {
        /// <summary>
        /// One object serves as the configuration source, the single server config and the server
        /// type, and each list holds only this object. Type loads SuperWebSocket's WebSocketServer
        /// by its assembly-qualified name.
        /// </summary>
        private class Config : IConfigurationSource, IServerConfig, IServerTypeConfig
        {
            public IEnumerable<IServerConfig> Servers => new IServerConfig[] { this };
            public IEnumerable<IServerTypeConfig> ServerTypes => new IServerTypeConfig[] { this };
            public string Name => "EClockWebSocket";
            public string ServerTypeName => "EClockWebSocket";
            public string Type => "SuperWebSocket.WebSocketServer, SuperWebSocket";
            public string Ip => "127.0.0.1";
            public int Port { get; set; }
            public int MaxConnectionNumber => 10;
        }

        private readonly IBootstrap _bootstrap;
        private readonly int _port;

        public EClockWebSocketTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            _port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // The bootstrap is built from this config; Initialize must succeed before Start is
            // called.
            _bootstrap = BootstrapFactory.CreateBootstrap(new Config { Port = _port });
            Assert.True(_bootstrap.Initialize());
            _bootstrap.Start();
            // With HasNumericSerial set, a clock that registers as "SN-1234" is matched to the
            // entry "1234" below and takes its ServiceId 2.
            WebSocketLoader.HasNumericSerial = true;
            WebSocketLoader.EClockValidSerial = new List<WebSocketLoader.EClockDevice>
            {
                new WebSocketLoader.EClockDevice { DeviceSerial = "1234", ServiceId = 2 }
            };
            // Setup attaches WebSocketLoader's handling to each app server, here the single one
            // configured.
            foreach (var server in _bootstrap.AppServers)
                WebSocketLoader.Setup(server, string.Empty, true);
        }

        public void Dispose()
        {
            _bootstrap.Stop();
        }

        private WebSocket Connect(BlockingCollection<JObject> received)
        {
            var ws = new WebSocket($"ws://127.0.0.1:{_port}/");
            // Each text message is parsed as JSON and queued for Next.
            ws.OnMessage += (s, e) => received.Add(JObject.Parse(e.Data));
            ws.Connect();
            return ws;
        }

        private static JObject Next(BlockingCollection<JObject> received)
        {
            JObject message;
            // Waits up to 5 seconds for a reply and fails with a message if none arrives.
            Assert.True(received.TryTake(out message, 5000), "no reply from the service");
            return message;
        }

        [Fact]
        public void LicensedClockRegistersAndReportsItsTime()
        {
            var received = new BlockingCollection<JObject>();
            var times = new BlockingCollection<Tuple<string, DateTime>>();
            Action<string, DateTime> onTime = (serial, time) => times.Add(Tuple.Create(serial, time));
            WebSocketLoader.GetEClockDateTime += onTime;
            try
            {
                using (var ws = Connect(received))
                {
                    ws.Send("{\"cmd\":\"reg\",\"sn\":\"SN-1234\",\"devinfo\":{\"modelname\":\"EClock_E500\",\"firmware\":\"2.1\"}}");
                    var reply = Next(received);
                    Assert.Equal("reg", (string)reply["ret"]);
                    Assert.True((bool)reply["result"]);
                    // The registered device is looked up by its numeric serial, and the model is
                    // taken from devinfo.modelname.
                    var device = WebSocketLoader.RegisteredDevices.Single(n => n.Key.SerialNumber == "1234");
                    Assert.Equal(2, device.Key.ServiceId);
                    Assert.Equal("EClock_E500", device.Key.Model);

                    // GetDateTime returns true for a registered serial and sends a gettime command
                    // to the clock. The clock's reply is then raised through GetEClockDateTime
                    // with the serial "1234" and the parsed time.
                    Assert.True(WebSocketLoader.GetDateTime("SN-1234"));
                    Assert.Equal("gettime", (string)Next(received)["cmd"]);
                    ws.Send("{\"ret\":\"gettime\",\"result\":true,\"time\":\"2024-01-02 03:04:05\"}");
                    Tuple<string, DateTime> reported;
                    Assert.True(times.TryTake(out reported, 5000));
                    Assert.Equal("1234", reported.Item1);
                    Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5), reported.Item2);
                }
            }
            finally
            {
                // The handler is removed because the event is static and would otherwise still
                // fire in later tests.
                WebSocketLoader.GetEClockDateTime -= onTime;
            }
        }

        [Fact]
        public void UnlicensedClockIsRefusedAndItsRecordsAreNotTaken()
        {
            var received = new BlockingCollection<JObject>();
            using (var ws = Connect(received))
            {
                // Serial 9999 is not in the licensed list, so registration replies with result
                // false.
                ws.Send("{\"cmd\":\"reg\",\"sn\":\"9999\",\"devinfo\":{\"modelname\":\"EClock_E512\"}}");
                Assert.False((bool)Next(received)["result"]);
                // A sendlog from the refused clock is answered with result false, and the clock
                // does not appear in RegisteredDevices.
                ws.Send("{\"cmd\":\"sendlog\",\"sn\":\"9999\",\"count\":1,\"logindex\":1,\"record\":[{\"enrollid\":7,\"time\":\"2024-01-02 08:00:00\",\"mode\":1,\"inout\":0,\"event\":0}]}");
                var reply = Next(received);
                Assert.Equal("sendlog", (string)reply["ret"]);
                Assert.False((bool)reply["result"]);
                Assert.DoesNotContain(WebSocketLoader.RegisteredDevices, n => n.Key.SerialNumber == "9999");
                // GetDateTime returns false for a serial that never registered.
                Assert.False(WebSocketLoader.GetDateTime("9999"));
            }
        }
    }
}
