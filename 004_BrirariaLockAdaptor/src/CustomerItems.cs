/*
 * Stores customer contact details and device serials as one delimited string in the CustomerItems
 * value under HKLM\SOFTWARE\BRIRARIA\BRIRARIAHardwareWinService, and reads that string back.
 * Saving builds the string from the properties and writes it through writable keys, creating them
 * when missing. Loading opens the same path read-only, also tries the Wow6432Node branch, and
 * returns the raw text without splitting it. Both methods close their tracked keys in finally.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using System;

namespace Briraria.LockAdaptor
{
    public class CustomerItems
    {
        public string CustomerTitle { get; set; }
        public string CustomerAddress { get; set; }
        public string CustomerEmail { get; set; }
        public string CustomerConstantPhone { get; set; }
        public string CustomerMobile { get; set; }
        public string CustomerRelationName { get; set; }

        public bool SaveCustomerItemsString()
        {
            Microsoft.Win32.RegistryKey localMachineKey = null;
            Microsoft.Win32.RegistryKey softwareKey = null;
            Microsoft.Win32.RegistryKey BRIRARIAKey = null;

            string valueToStore = GetCustomerItemsStr();
            // This rejects a record with almost no content. With every property null and no
            // serials the string is ",,,,,*", six characters, so nothing is written and the method
            // returns false.
            if (valueToStore.Trim().Length < 7)
                return false;

            try
            {
                // Opening SOFTWARE for writing needs write access to HKLM. Any exception here or
                // below, such as denied access, makes the method return false.
                localMachineKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE", true);
                if (localMachineKey == null)
                    throw new Exception();

                softwareKey = localMachineKey.OpenSubKey("BRIRARIA", true);
                if (softwareKey == null)
                    softwareKey = localMachineKey.CreateSubKey("BRIRARIA");

                BRIRARIAKey = softwareKey.OpenSubKey("BRIRARIAHardwareWinService", true);
                if (BRIRARIAKey == null)
                    BRIRARIAKey = softwareKey.CreateSubKey("BRIRARIAHardwareWinService");

                BRIRARIAKey.SetValue("CustomerItems", valueToStore);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (BRIRARIAKey != null)
                    BRIRARIAKey.Close();
                if (softwareKey != null)
                    softwareKey.Close();
                if (localMachineKey != null)
                    localMachineKey.Close();
            }

            return true;
        }

        public string LoadCustomerItemsString()
        {
            Microsoft.Win32.RegistryKey localMachineKey = null;
            Microsoft.Win32.RegistryKey softwareKey = null;
            Microsoft.Win32.RegistryKey BRIRARIAKey = null;

            try
            {
                localMachineKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE", false);
                if (localMachineKey == null)
                {
                    return String.Empty;
                }

                softwareKey = localMachineKey.OpenSubKey("BRIRARIA", false);
                // When BRIRARIA is not directly under SOFTWARE, the method tries the 32-bit view
                // under Wow6432Node before giving up with an empty string.
                if (softwareKey == null)
                {
                    softwareKey = localMachineKey.OpenSubKey("Wow6432Node", false);
                    if (softwareKey == null)
                        return String.Empty;

                    softwareKey = softwareKey.OpenSubKey("BRIRARIA", false);

                    if (softwareKey == null)
                        return String.Empty;
                }

                BRIRARIAKey = softwareKey.OpenSubKey("BRIRARIAHardwareWinService", false);
                if (BRIRARIAKey == null)
                    return String.Empty;

                // A missing value yields the empty default. A value that is not a string fails the
                // cast, and the catch turns that into the empty string returned at the end.
                string retVal=(string)BRIRARIAKey.GetValue("CustomerItems", string.Empty);
                return retVal;
            }
            catch (Exception) { }
            finally
            {
                if (BRIRARIAKey          != null) BRIRARIAKey.Close();
                if (softwareKey     != null) softwareKey.Close();
                if (localMachineKey != null) localMachineKey.Close();
            }

            return String.Empty;
        }




        public List<string> CustomerDeviceSerial
        {
            get
            {
                // The getter creates an empty list on demand, so callers never see null, even
                // after assigning null.
                if (_customerDeviceSerial == null)
                    _customerDeviceSerial = new List<string>();

                return _customerDeviceSerial;
            }
            set
            {
                _customerDeviceSerial = value;
            }
        }

        private List<string> _customerDeviceSerial;



        private string GetCustomerItemsStr()
        {
            // Fields go in this order: title, address, email, relation name, fixed phone, mobile,
            // then '*' and the serials. The serials are also joined with commas, so only the '*'
            // marks where they begin, as in "A,B,C,D,E,F*S1,S2".
            return String.Format("{0},{1},{2},{3},{4},{5}*{6}", CustomerTitle, CustomerAddress, CustomerEmail, CustomerRelationName, CustomerConstantPhone, CustomerMobile, GetSerials(CustomerDeviceSerial));
        }

        private string GetSerials(List<string> SerialList)
        {
            if (SerialList.Count > 0)
                return string.Join(",", SerialList.ToArray());
            else
                return String.Empty;
        }
    }
}
