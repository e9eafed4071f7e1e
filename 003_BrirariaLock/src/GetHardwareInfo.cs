/*
 * Reads identifying values of the local machine through WMI queries, network interface enumeration
 * and the environment, and returns them as trimmed strings. The private helpers catch any
 * exception and return an empty string, and they also turn a "NONE" value into an empty string.
 * The public WMI readers let exceptions propagate. Each call builds and runs its own query, so no
 * state is kept between calls.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;

namespace Briraria.Lock
{
    public class GetHardwareInfo
    {
        /// <summary>
        /// Picks the first Ethernet interface that is up. Its physical address formats as bare hex
        /// digits, for example 001A2B3C4D5E. When no interface matches, FirstOrDefault yields null,
        /// Trim throws, and the catch returns an empty string.
        /// </summary>
        private static string GetMacAddress()
        {
            try
            {
                var macAddress = (from nic in NetworkInterface.GetAllNetworkInterfaces()
                                  where nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet && nic.OperationalStatus == OperationalStatus.Up
                                  select nic.GetPhysicalAddress().ToString()).FirstOrDefault().Trim();

                if (string.IsNullOrEmpty(macAddress))
                    macAddress = string.Empty;
                if (macAddress.ToUpper().Equals("NONE"))
                    macAddress = string.Empty;

                return macAddress;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Runs "Select * from Win32_" plus the category and returns the named property of the
        /// first object, for example category ComputerSystemProduct with property Vendor. A missing
        /// object or a null property throws on ToString and ends in the catch as an empty string.
        /// </summary>
        private static string RunQuery(string category, string property)
        {
            try
            {
                var searcher = new ManagementObjectSearcher("Select * from Win32_" + category);

                var result = searcher.Get().Cast<ManagementObject>().Select(s => s[property]).FirstOrDefault().ToString()
                    .Trim();

                if (string.IsNullOrEmpty(result))
                    result = string.Empty;
                if (result.ToUpper().Equals("NONE"))
                    result = string.Empty;
                return result;
            }

            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Joins the major and minor numbers with no separator, so version 6.1 gives "61" and
        /// version 10.0 gives "100".
        /// </summary>
        private static string GetOsVersion()
        {
            try
            {
                var os = Environment.OSVersion;
                var version = os.Version;

                return string.Format("{0}{1}", version.Major, version.Minor).Trim();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds a WMI object path such as win32_logicaldisk.deviceid="C:", and a blank drive
        /// letter falls back to C. Get must load the instance before the property can be read.
        /// </summary>
        public string GetVolumeSerial(string strDriveLetter)
        {
            if (strDriveLetter.Trim().Equals(string.Empty))
                strDriveLetter = "C";

            var disk = new ManagementObject(@"win32_logicaldisk.deviceid=""" + strDriveLetter + @":""");
            disk.Get();
            return disk["VolumeSerialNumber"].ToString();
        }

        public string GetCpuId()
        {
            var cpuInfo = string.Empty;
            var managClass = new ManagementClass("Win32_Processor");
            var managCollec = managClass.GetInstances();

            foreach (ManagementObject mo in managCollec)
            {
                // Only the first processor's id is kept, because later instances are skipped once
                // cpuInfo holds a value.
                if (cpuInfo.Trim() == string.Empty)
                    cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
            }


            return cpuInfo.Trim();
        }

        /// <summary>
        /// Returns the root paths of fixed drives only, such as "C:\", leaving out removable,
        /// network and optical drives.
        /// </summary>
        public ArrayList GetTotalFixedDrive()
        {
            var drives = Directory.GetLogicalDrives();
            var hardDrives = new ArrayList();
            foreach (var d in drives)
            {
                var di = new DriveInfo(d);

                if (di.DriveType.Equals(DriveType.Fixed))
                    hardDrives.Add(d);
            }

            return hardDrives;
        }

        /// <summary>
        /// The three outputs always describe the first drive returned by the disk drive query.
        /// </summary>
        public void GetHwInfo(out string model, out string type, out string serialNo)
        {

            var hardDrives = new ArrayList();

            var search = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
            foreach (ManagementObject wmi_HD in search.Get())
            {
                var hd = new HardDrive();
                if (wmi_HD["Model"] == null)
                    hd.Model = "None";
                else
                    hd.Model = wmi_HD["Model"].ToString();

                hd.Type = wmi_HD["InterfaceType"].ToString();
                hardDrives.Add(hd);
            }

            // Serial numbers are matched to drives by enumeration position alone: the i-th
            // physical media entry fills the i-th drive. Media entries beyond the drive count are
            // ignored.
            var i = 0;
            search = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
            foreach (ManagementObject wmi_HD in search.Get())
            {
                if (i >= hardDrives.Count)
                    break;
                var hd = (HardDrive)hardDrives[i];

                if (wmi_HD["SerialNumber"] == null)
                    hd.SerialNo = "None";
                else
                    hd.SerialNo = wmi_HD["SerialNumber"].ToString();
                i = i + 1;
            }


            // A drive with no matching media entry keeps a null SerialNo, which becomes an empty
            // output here.
            if (((HardDrive)hardDrives[0]).SerialNo != null)
                serialNo = ((HardDrive)hardDrives[0]).SerialNo.Trim();
            else
                serialNo = string.Empty;

            if (((HardDrive)hardDrives[0]).Type != null)
                type = ((HardDrive)hardDrives[0]).Type.Trim();
            else
                type = string.Empty;

            if (((HardDrive)hardDrives[0]).Model != null)
                model = ((HardDrive)hardDrives[0]).Model.Trim();
            else
                model = string.Empty;

        }

        /// <summary>
        /// Unlike GetCpuId, every instance overwrites procId, so the last processor's value is
        /// returned.
        /// </summary>
        public string GetProcessorId()
        {
            var procId = string.Empty;
            var moSearch = new ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor");
            var moReturn = moSearch.Get();
            foreach (ManagementObject mo in moReturn)
            {
                procId = (string) mo["ProcessorId"];

            }
            return procId;
        }
        /// <summary>
        /// Gives callers RunQuery's behaviour, which returns an empty string instead of throwing.
        /// </summary>
        public string GetSystemInfo(string category, string property)
        {
            return RunQuery(category, property);
        }

        public string GetOperationSystemInfo()
        {
            return GetOsVersion();
        }

        public string GetNetworkAdapterInfo()
        {
            return GetMacAddress();
        }
    }
}
