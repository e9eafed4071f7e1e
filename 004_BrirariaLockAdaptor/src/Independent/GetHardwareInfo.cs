/*
 * Reads identifying hardware and system values from the local Windows machine through WMI, the
 * network interface list and the environment, and returns them as strings. The private MAC address
 * and WMI query helpers turn any exception into an empty string, and they also map a value of NONE
 * in any letter case to empty. The private OS version helper likewise returns empty on an
 * exception. The public disk, volume and CPU readers have no try block, so WMI exceptions reach
 * the caller. The methods in the WMI region only forward to the private helpers. Instances hold no
 * state, so the methods can be called in any order.
 */
using System;
using System.Collections;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;

namespace Briraria.LockAdaptor.Independent
{
    public class GetHardwareInfo
    {
        private static string GetMacAddress()
        {
            string result;
            try
            {
                // Takes the address of the first Ethernet adapter that is up, as the hex digits
                // without separators that PhysicalAddress.ToString gives. If no adapter qualifies,
                // FirstOrDefault yields null and the Trim call throws, which the catch below turns
                // into an empty string.
                string macAddresses = (from nic in NetworkInterface.GetAllNetworkInterfaces()
                                           where nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet && nic.OperationalStatus == OperationalStatus.Up
                                           select nic.GetPhysicalAddress().ToString()).FirstOrDefault().Trim();


                if (string.IsNullOrEmpty(macAddresses))
                    macAddresses = string.Empty;

                if (macAddresses.ToUpper().Equals("NONE"))
                    macAddresses = string.Empty;

                result = macAddresses;

            }
            catch (Exception)
            {
                result = string.Empty;
            }

            return result;
        }

        private static string RunQuery(string category, string property)
        {
            string result;
            try
            {
                // The category is appended to Win32_, so passing ComputerSystemProduct queries the
                // Win32_ComputerSystemProduct class.
                ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("Select * from Win32_" + category);
                // Only the first returned instance is used. If there is none, or the property is
                // null, ToString on null throws and the result becomes empty.
                string propertyValue = (from s in managementObjectSearcher.Get().Cast<ManagementObject>()
                                        select s[property]).FirstOrDefault().ToString().Trim();

                if (string.IsNullOrEmpty(propertyValue))
                    propertyValue = string.Empty;

                if (propertyValue.ToUpper().Equals("NONE"))
                    propertyValue = string.Empty;

                result = propertyValue;

            }
            catch (Exception)
            {
                result = string.Empty;
            }

            return result;
        }

        private static string GetOsVersion()
        {

            try
            {
                var osVersion = Environment.OSVersion;
                var version = osVersion.Version;
                // Joins the major and minor version numbers with no separator, so version 6.1
                // gives 61 and 10.0 gives 100.
                var res = string.Format("{0}{1}", version.Major, version.Minor);
                return res.Trim();

            }
            catch (Exception)
            {
                return string.Empty;
            }

        }

        public string GetVolumeSerial(string strDriveLetter)
        {
            // A blank letter defaults to drive C. The letter is passed without a colon because the
            // colon is added when the WMI path is built, so C becomes
            // win32_logicaldisk.deviceid="C:".
            if (strDriveLetter.Trim().Equals(string.Empty))
                strDriveLetter = "C";
            
            ManagementObject disk =new ManagementObject("win32_logicaldisk.deviceid=\"" + strDriveLetter + ":\"");
            // Get loads the object's properties from WMI before the serial number is read.
            disk.Get();
            return disk["VolumeSerialNumber"].ToString();
        }

        public string GetCpuId()
        {
            string cpuInfo = String.Empty;
            string cpu = String.Empty;
            //creates a management class and sets it to Win32_Processor
            //this class represents a processor on the Microsoft Windows system
            ManagementClass managClass = new ManagementClass("Win32_Processor");
            ManagementObjectCollection managCollec = managClass.GetInstances();
            foreach (ManagementObject managObj in managCollec)
            {
                //only returns cpuInfo from the first CPU
                if (cpuInfo.Trim() == String.Empty)
                {
                    cpuInfo = managObj.Properties["ProcessorId"].Value.ToString();
                }
            }
            // Returns an empty string when WMI reports no processor instances.
            return cpuInfo.Trim();

        }

        public ArrayList GetTotalFixedDrive()
        {
            // Get a list of all current logical drives on your computer
            // and collect those that are fixed drives.
            string[] drives = System.IO.Directory.GetLogicalDrives();
            // Collects drive root names in the form GetLogicalDrives returns them, such as C:\,
            // but only for drives whose type is Fixed.
            ArrayList fixedDriveList = new ArrayList();
            foreach (string strDriveName in drives)
            {
                System.IO.DriveInfo drive = new System.IO.DriveInfo(strDriveName);
                if (drive.DriveType.Equals(System.IO.DriveType.Fixed))
                    fixedDriveList.Add(strDriveName);
            }

            return fixedDriveList;
        }

        public void GetHwInfo(out string model, out string type, out string serialNo)
        {
            // Builds one HardDrive for each Win32_DiskDrive instance, holding its model and
            // interface type. It then fills in serial numbers from Win32_PhysicalMedia by
            // position, pairing the first media instance with the first drive, and so on.
            ArrayList hardDriveList = new ArrayList();

            ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");

            foreach (ManagementObject mo in mos.Get())
            {
                HardDrive host = new HardDrive();

                // A missing model is stored as the text None, and that text is returned unchanged.
                if (mo["Model"] == null)
                    host.Model = "None";
                else
                    host.Model = mo["Model"].ToString();

                host.Type = mo["InterfaceType"].ToString();

                hardDriveList.Add(host);
            }

            int index = 0;
            mos = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");

            foreach (ManagementObject mo in mos.Get())
            {
                // Media instances beyond the number of drives are ignored. A drive with no
                // matching media instance keeps a null serial, which is returned as empty.
                if (index >= hardDriveList.Count)
                    break;

                HardDrive host = (HardDrive)hardDriveList[index];

                if (mo["SerialNumber"] == null)
                    host.SerialNo = "None";
                else
                    host.SerialNo = mo["SerialNumber"].ToString();

                index += 1;
            }

            // Only the first drive in enumeration order supplies the three outputs, and each
            // output is trimmed.
            if (((HardDrive)hardDriveList[0]).SerialNo != null)
                serialNo = ((HardDrive)hardDriveList[0]).SerialNo.Trim();
            else
                serialNo = string.Empty;



            if (((HardDrive)hardDriveList[0]).Type != null)
                type = ((HardDrive)hardDriveList[0]).Type.Trim();
            else
                type = string.Empty;



            if (((HardDrive)hardDriveList[0]).Model != null)
                model = ((HardDrive) hardDriveList[0]).Model.Trim();
            else
                model = string.Empty;

        }

        public string GetProcessorId()
        {
            string processorId = string.Empty;

            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor");
            ManagementObjectCollection coll = searcher.Get();
            foreach (ManagementObject obj in coll)
            {
                // Each processor overwrites the previous value, so with several processors the
                // last one's id is returned, while GetCpuId keeps the first non-empty one. With no
                // processors the result stays empty.
                processorId = (string)obj["ProcessorId"];
            }
            return processorId;
        }


        #region ********************** Functions for WMI Classes Searching *********************

        /// <summary>
        /// The category is the WMI class name without its Win32_ prefix. For example,
        /// GetSystemInfo("ComputerSystemProduct", "Vendor") reads the vendor of the first
        /// Win32_ComputerSystemProduct instance.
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



        #endregion
    }
}
