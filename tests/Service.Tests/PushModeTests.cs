using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using BRIRARIA.Hardware.WinService;
using Xunit;

namespace Service.Tests
{
    /// <summary>
    /// Job 2: push-mode clocks reach the started service on the listeners its MultiServiceSetting
    /// row switches on (ClockPushDatas). The unverified lock grants no clock, so no worker is made
    /// for any of them.
    /// </summary>
    [Collection("HardwareService")]
    public class PushModeTests
    {
        private readonly StartedService _service;

        public PushModeTests(StartedService service)
        {
            _service = service;
        }

        private static TcpClient Connect(int port)
        {
            var client = new TcpClient();
            Assert.True(client.ConnectAsync("127.0.0.1", port).Wait(10000), "nothing listens on " + port);
            return client;
        }

        /// <summary>A line from the stream, or null after 20 s (Mono's socket read timeout does not end a blocked read).</summary>
        private static string ReadLine(Stream stream)
        {
            var read = new StreamReader(stream).ReadLineAsync();
            return read.Wait(20000) ? read.Result : null;
        }

        /// <summary>
        /// A Face122 terminal's punch and the reply. The service's timer can take a terminal's
        /// connection over as a client-mode device before the reply (the licence then grants no
        /// worker and the connection ends); the terminal then sends the punch again, which the
        /// service keeps once.
        /// </summary>
        private string Punch(string punch)
        {
            string reply = null;
            for (var i = 0; i < 3 && reply == null; i++)
                using (var terminal = Connect(_service.Face122Port))
                {
                    var stream = terminal.GetStream();
                    var line = Encoding.ASCII.GetBytes(punch + "\n");
                    stream.Write(line, 0, line.Length);
                    reply = ReadLine(stream);
                }
            return reply;
        }

        [Fact]
        public void PushedPunchesAreTakenAndTheLicenceGrantsNoWorker()
        {
            // A Face122 terminal's punch (009's LogServer) is answered OK and kept in the
            // terminal's buffer file in the service's folder.
            var buffer = Path.Combine(Path.GetDirectoryName(new Uri(typeof(HardwareService).Assembly.CodeBase).LocalPath), "Face122Dump3.BIN");
            File.Delete(buffer);
            Assert.Equal("OK", Punch("TIMELOG,FACE122,3,FK1220033,1,20261213080500,4711,1,DutyOn,Card,0,0,3650"));
            Assert.True(_service.WaitForLogged("hardwareThread != null : False-hardwareSerial : 1220033-terminalID:3", 10));
            Assert.True(File.Exists(buffer));
            // Another terminal's file holds its own punch alone.
            var other = Path.Combine(Path.GetDirectoryName(buffer), "Face122Dump4.BIN");
            File.Delete(other);
            Assert.Equal("OK", Punch("TIMELOG,FACE122,4,FK1220044,1,20261213140600,4712,1,DutyOn,Card,0,0,3650"));
            using (var file = File.OpenRead(other))
            {
                var kept = (System.Collections.IList)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(file);
                Assert.Single(kept);
                // The afternoon punch's raw data keeps its hour (MMddHHmm).
                dynamic record = kept[0].GetType().GetField("ClockRecord").GetValue(kept[0]);
                Assert.Contains("12131406", (string)record.RawData);
            }

            // A FaceZ terminal announces itself over HTTP and gets its options; its records are
            // refused (no worker for its serial).
            var get = (HttpWebRequest)WebRequest.Create($"http://127.0.0.1:{_service.FaceZPort}/iclock/cdata?SN=40001&options=all");
            get.Timeout = get.ReadWriteTimeout = 20000;
            using (var response = (HttpWebResponse)get.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
                Assert.StartsWith("GET OPTION FROM: 40001 ", reader.ReadToEnd());
            Assert.True(_service.WaitForLogged("DeviceSerial : 40001", 10));

            var post = (HttpWebRequest)WebRequest.Create($"http://127.0.0.1:{_service.FaceZPort}/iclock/cdata?SN=40001&table=ATTLOG&Stamp=1");
            post.Method = "POST";
            post.Timeout = post.ReadWriteTimeout = 20000;
            var body = Encoding.ASCII.GetBytes("4711\t2026-12-13 08:06:00\t0\t1\t0\t0\n");
            using (var stream = post.GetRequestStream())
                stream.Write(body, 0, body.Length);
            var refused = Assert.Throws<WebException>(() => post.GetResponse().Dispose());
            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)refused.Response).StatusCode);

            // StShine clocks connect to a listener of the service; Virdi's SDK server (a stand-in:
            // no terminal connects) listens on its port.
            using (Connect(_service.StShinePort)) { }
            using (Connect(_service.VirdiPort)) { }

            Assert.Empty(_service.Service.HardwareThreads);
        }
    }
}
