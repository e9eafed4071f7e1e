/*
 * Plays the service's side of the socket protocol against BRIRARIAWinServiceHardwareMonitor over
 * loopback. A server-mode AsynchronousSocket on a free port records the monitor's endpoint when it
 * connects. It then sends records one at a time, and after each one the test spins up to five
 * seconds for the monitor's state or events to change. The stop message is checked against the
 * list sent first, so the list must go out before it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;
using BRIRARIA.Utils.Service;
using BrirariaClocks;
using Xunit;

namespace Utils.Tests
{
    public class MonitorTests
    {
        /// <summary>
        /// A service-side socket on 127.0.0.1 sends the monitor a hardware list, customer items, a
        /// read record and a stopped device, as the service does.
        /// </summary>
        [Fact]
        public void MonitorHandlesTheServiceMessages()
        {
            var port = ProtocolTests.FreePort();
            var service = new AsynchronousSocket { IPAddress = "127.0.0.1", Port = port, SocketMode = AsynchronousSocketMode.Server };
            string monitorEndPoint = null;
            // Every later Send is addressed to this endpoint, which the spin after the timer call
            // waits for.
            service.OnConnected += ep => monitorEndPoint = (string)ep;
            service.Start();

            var monitor = new BRIRARIAWinServiceHardwareMonitor();
            string customerItems = null;
            BRIRARIAWinServiceGetRecordEventArgs record = null;
            monitor.OnHardwareMonitorWinServiceGetCustomerItems += (s, e) => customerItems = e.CustomerItemsData;
            monitor.OnHardwareMonitorWinServiceGetRecord += (s, e) => record = e;
            Assert.True(monitor.PrepareAsyncSocketForMultiService(new List<Common.ServiceItems>
                { new Common.ServiceItems { IpAddress = "127.0.0.1", Port = port, IsActive = true } }));
            // The error timer's tick starts the sockets (Connect enables that timer).
            typeof(BRIRARIAWinServiceHardwareMonitor).GetMethod("HardwareErrorTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(monitor, new object[] { null, EventArgs.Empty });
            Assert.True(SpinWait.SpinUntil(() => monitorEndPoint != null, 5000));

            void Send(SocketRecordType type, string data) =>
                service.Send(monitorEndPoint, new SocketRecord { SocketRecordType = type, Data = data }.ToString());

            // Each device record is followed by <EHDR>, and two records should yield two hardware
            // ids.
            Send(SocketRecordType.ResponseHardwareList, Device(12, HardwareState.Online, "") + "<EHDR>" + Device(13, HardwareState.Offline, "") + "<EHDR>");
            Assert.True(SpinWait.SpinUntil(() => monitor.GetHardwareIds?.Count == 2, 5000));

            Send(SocketRecordType.GetCustomerItems, "5&Customer&S1&True&False&True&x&120");
            Assert.True(SpinWait.SpinUntil(() => customerItems != null, 5000));
            // The text passed in the event is also what the monitor keeps in CustomerItems.
            Assert.Equal(customerItems, monitor.CustomerItems);

            var now = DateTime.Now;
            // The status is a six-character prefix, then the record id zero-padded to ten digits
            // (0000000042), then the time to the second; the monitor reads back device 12 and id
            // 42.
            Send(SocketRecordType.SendHardwareStatus, Device(12, HardwareState.GetRecord, "020000" + "42".PadLeft(10, '0') + now.ToString("yyyyMMddHHmmss")));
            Assert.True(SpinWait.SpinUntil(() => record != null, 5000));
            Assert.Equal(12, record.HardwareId);
            Assert.Equal(42, record.Id);
            Assert.Equal(IOType.IN, record.IOType);

            Send(SocketRecordType.StopMe, Device(13, HardwareState.StopMe, ""));
            // The StopMe record for device 13 drops it from the monitor's list, leaving only 12.
            Assert.True(SpinWait.SpinUntil(() => monitor.GetHardwareIds?.SequenceEqual(new[] { 12 }) == true, 5000));

            monitor.Dispose();
            service.Stop();
        }

        /// <summary>
        /// Serializes a card-reader record for the given id, state and status, with fixed group
        /// fields and the current time.
        /// </summary>
        private static string Device(int id, HardwareState state, string status)
        {
            return new HardwareDataRecord
            {
                HardwareId = id, HardwareState = state, HardwareGroupId = 1, HardwareGroupName = "G", HardwareName = "Gate" + id,
                HardwareType = HardwareTypes.CardReader, HardwareCode = id, DateTime = DateTime.Now, Status = status
            }.ToString();
        }
    }
}
