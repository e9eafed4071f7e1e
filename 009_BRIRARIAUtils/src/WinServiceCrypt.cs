/*
 * Decrypts Base64 Rijndael ciphertext using a key and IV derived from a password, and reads an
 * encrypted connection string from the local machine registry. The string overload decodes the
 * text and derives the key material under a shared lock. It then passes these to the byte
 * overload, which returns the plaintext bytes or null. Decryption failures become an empty string,
 * while registry errors are rethrown after the opened keys are closed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Management;
using System.Data.OracleClient;
namespace BRIRARIA.Utils
{
    public class WinServiceCrypt
    {
        /// <summary>
        /// Static, so one lock covers all instances and threads and only one string decryption runs
        /// at a time.
        /// </summary>
        static Object _CryptoLock = new Object();
        /// <summary>
        /// Returns null instead of throwing when the key, IV, padding or data is rejected.
        /// </summary>
        static byte[] RijndaelDecrypt(byte[] cipherData, byte[] key, byte[] iv)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    Rijndael alg = Rijndael.Create();
                    alg.Key = key;
                    alg.IV = iv;


                    using (CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(),
                        CryptoStreamMode.Write))
                    {
                        cs.Write(cipherData, 0, cipherData.Length);

                    }
                    // Read only after the CryptoStream is disposed, because disposal flushes the
                    // final padded block into ms.
                    return ms.ToArray();
                }
            }
            catch (System.Exception exp)
            {
                string msg = exp.Message;

            }
            return null;

        }
        public static string RijndaelDecrypt(string cipherText, string password)
        {
            try
            {
                lock (_CryptoLock)
                {
                    byte[] cipherData = Convert.FromBase64String(cipherText);

                    // The salt is fixed, so a given password always derives the same key and IV.
                    using (PasswordDeriveBytes pdb = new PasswordDeriveBytes(password,
                        new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c }))
                    {
                        // Both GetBytes calls continue one derived stream: the first 32 bytes
                        // become the 256-bit key and the next 16 the 128-bit IV, so swapping the
                        // calls changes both values.
                        byte[] decryptedData = RijndaelDecrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
                        return Encoding.Unicode.GetString(decryptedData);
                    }
                }


            }
            catch (System.Exception exp)
            {

                string msg = exp.Message;
            }
            // Reached on bad Base64, on a null cipherText, or when the byte overload returns null
            // and GetString throws.
            return string.Empty;


        }
        public string LoadServiceConnectionString()
        {

            RegistryKey localMachineKey = null;
            RegistryKey briraRiaRegistryKey = null;
            RegistryKey BRIRARIAHardwareWinServiceRegistryKey = null;

            try
            {

                localMachineKey = Registry.LocalMachine.OpenSubKey("SOFTWARE", false);
                if (localMachineKey == null) return string.Empty;

                // If SOFTWARE\BRIRARIA is absent, Wow6432Node\BRIRARIA is tried instead.
                briraRiaRegistryKey = localMachineKey.OpenSubKey("BRIRARIA", true);
                if (briraRiaRegistryKey == null)
                {
                    briraRiaRegistryKey = localMachineKey.OpenSubKey("Wow6432Node", true);
                    if (briraRiaRegistryKey == null) return string.Empty;

                    briraRiaRegistryKey = briraRiaRegistryKey.OpenSubKey("BRIRARIA", true);
                    if (briraRiaRegistryKey == null) return string.Empty;
                }

                BRIRARIAHardwareWinServiceRegistryKey = briraRiaRegistryKey.OpenSubKey("BRIRARIAHardwareWinService", true);
                if (BRIRARIAHardwareWinServiceRegistryKey == null) return string.Empty;

                // A missing value becomes an empty string and a non-string value becomes null
                // before being passed to Crypto.RijndaelDecrypt, with the service name as
                // password.
                return Crypto.RijndaelDecrypt(BRIRARIAHardwareWinServiceRegistryKey.GetValue("DBConnectionString", string.Empty) as String, "BRIRARIAHardwareWinService");
            }
            catch (Exception ex)
            {
                string msg = String.Format("Error in loading Connection String : {0}", ex.Message);
                throw;
            }
            finally
            {
                if (BRIRARIAHardwareWinServiceRegistryKey != null)
                    BRIRARIAHardwareWinServiceRegistryKey.Close();
                if (briraRiaRegistryKey != null)
                    briraRiaRegistryKey.Close();
                if (localMachineKey != null)
                    localMachineKey.Close();

            }

        }


    }
}
