/*
 * Keeps a per-application list of deactivation codes in one encrypted file in the Windows folder,
 * named RtlE plus the numeric ApplicationType with a .dll extension. SaveDeactiveCode decrypts the
 * current text, appends the code followed by <>, and rewrites the whole file; GetDeactiveCodes
 * decrypts the same text and splits it back into codes. The file holds an Int32 byte count
 * followed by the UTF-16 big-endian bytes of the Crypto.RijndaelEncrypt output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Briraria.Logging;
using Briraria.LockAdaptor;
using Briraria.LockAdaptor.Common;
using System.Linq;

namespace Briraria.Lock
{
    public class DeactiveCodes
    {
        readonly ApplicationType _applicationType;
        readonly ILogProvider _logProvider;
        readonly static byte[] DataEncryptKey = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        private const string PrefixFileName = "RtlE";
        private readonly string _filePath;

        public DeactiveCodes(ApplicationType applicationType, ILogProvider logProvider)
        {
            _applicationType = applicationType;
            _logProvider = logProvider;
            _filePath = Environment.GetFolderPath(Environment.SpecialFolder.Windows);

        }

        /// <summary>
        /// Adds a trailing backslash unless one is present; a blank path yields an empty string, so
        /// the file name alone is then used as a relative path.
        /// </summary>
        private static string ExistSlash(string instance)
        {
            if (instance.Trim().Equals(string.Empty))
                return string.Empty;
            if (instance.Substring(instance.Length - 1, 1).Equals(@"\"))
                return instance;
            return instance + @"\";
        }

        private string GetFileName()
        {
            return string.Format("{0}{1}.dll", PrefixFileName, (int)_applicationType);
        }

        /// <summary>
        /// FileMode.Create replaces the whole file each time, and the explicit length prefix is
        /// needed because BinaryWriter.Write(byte[]) writes bare bytes. Errors are logged and
        /// swallowed, so the caller cannot tell that a save failed. Afterwards the file name and a
        /// time three days before now go to Tools.ChangeFileDateAttributes.
        /// </summary>
        private void Save(string data)
        {
            var fileName = ExistSlash(_filePath) + GetFileName();
            try
            {
                using (var fs = new FileStream(fileName, FileMode.Create))
                using (var bw = new BinaryWriter(fs))
                {
                    var value = Encrypt(data);
                    bw.Write(value.Length);
                    bw.Write(value);
                }

                Tools.ChangeFileDateAttributes(fileName, DateTime.Now.AddDays(-3.00)); 
                
            }
            catch (Exception e)
            {
                _logProvider.Log(string.Format("Create Deactiveinfo Error \r\n {0}", e.Message), LogLevel.High);
            }
        }

        /// <summary>
        /// A missing file or any read or decrypt error gives an empty string, which both public
        /// methods treat as no stored codes.
        /// </summary>
        private string Read()
        {
            var fileName = ExistSlash(_filePath) + GetFileName();
            if (!File.Exists(fileName))
                return string.Empty;

            try
            {
                using (var fs = new FileStream(fileName, FileMode.Open))
                using (var br = new BinaryReader(fs))
                {
                    var length = br.ReadInt32();
                    var value = br.ReadBytes(length);
                    return Decrypt(value);
                }
            }
            catch (Exception e)
            {
                _logProvider.Log(string.Format("Create Deactiveinfo Error \r\n {0}", e.Message), LogLevel.High);
                return string.Empty;
            }
        }

        private static byte[] Encrypt(string value)
        {
            var t = Crypto.RijndaelEncrypt(value, DataEncryptKey);
            return Encoding.BigEndianUnicode.GetBytes(t);
        }

        private static string Decrypt(byte[] value)
        {
            var t = Encoding.BigEndianUnicode.GetString(value);
            return Crypto.RijndaelDecrypt(t, DataEncryptKey);
        }

        /// <summary>
        /// Read-modify-write of the whole list: stored A&lt;&gt; plus code B is saved as
        /// A&lt;&gt;B&lt;&gt;.
        /// </summary>
        public void SaveDeactiveCode(string code)
        {
            var data = Read();
            var result = string.IsNullOrEmpty(data)
                             ? string.Format("{0}<>", code)
                             : string.Format("{0}{1}<>", data, code);

            Save(result);
        }

        /// <summary>
        /// Splitting on &lt; and &gt; with empty entries removed turns A&lt;&gt;B&lt;&gt; into A
        /// and B, so a code containing either character comes back in pieces. Returns null, not an
        /// empty list, when nothing is stored.
        /// </summary>
        public IList<string> GetDeactiveCodes()
        {
            var data = Read();
            if (string.IsNullOrEmpty(data))
                return null;

            var values = data.Split(new[] {"<", ">"}, StringSplitOptions.RemoveEmptyEntries);
            return values.Length == 0 ? null : values.ToList();
        }
    }
}
