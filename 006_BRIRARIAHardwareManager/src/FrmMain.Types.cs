/*
 * Adds small helpers and private types to the main form: a predicate that matches a service
 * monitor against the currently selected service name, a reset of the start and stop ribbon
 * buttons, a container describing one firmware update, and a marker for which program an update
 * targets.
 */
using System;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using BRIRARIA.DataAccessLayer.Hardware;
using Newtonsoft.Json;
using BRIRARIA.Utils;
using static BRIRARIA.Utils.Common;
using PelriLio;

namespace BRIRARIA.HardwareManager
{
    public partial class FrmMain : Form
    {
        bool CheckWindowsServiceMonitorByServiceName(WindowsServiceMonitor n)
        {
            // string.Equals compares ordinally and case-sensitively, so a monitor whose name
            // differs only in letter case does not match.
            return n.ServiceName.Equals(_selectedServiceName);
        }
        void workaroundServiceControl()
        {
            this.ribbonBtnStartService.Enabled = true;
            this.ribbonBtnStopService.Enabled = false;
        }

        private struct UpdateFirmwareItems
        {
            public string DevicePlatform { get; set; }
            public byte[] UpdateFileBytes { get; set; }
            public string UpdateSign { get; set; }
            public long StartRangeOfSerial { get; set; }
            public long EndRangeOfSerial { get; set; }
            public string UpdateFileName { get; set; }
            public string UpdateFileMd5 { get; set; }
        }

        private enum UpdateType
        {
            Manager = 0,
            Service = 1,
        }
    }
}
