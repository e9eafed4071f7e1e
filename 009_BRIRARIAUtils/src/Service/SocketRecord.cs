/*
 * Serializes a socket message as a three-digit type code, the Data text encrypted by type, a
 * splitter, CipherData as is, and a trailing checksum character. Pars undoes ToString step by step
 * in reverse, checking the checksum first, and TryPars wraps it.
 */
using System;
using System.Text;

namespace BRIRARIA.Utils.Service {
    /// <summary>
    /// Socket Record
    /// </summary>
    public class SocketRecord {
        #region Fields
        private const string DataEncryptKey = "BRIRARIA.Utils";
        private const string DataSplitter = "<DS>";
        #endregion

        #region Properties
        public SocketRecordType SocketRecordType { get; set; }

        public string Data { get; set; }

        public string CipherData { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// XORs every Windows-1252 byte, keeps the low six bits and sets the top two, so the result
        /// lies in 0xC0..0xFF. For example, "AB" gives 0x41^0x42=0x03, then 0xC3. Any encoding
        /// failure yields a space.
        /// </summary>
        private static char CheckSum(string str) {
            try {
                var bytes = Encoding.GetEncoding(1252).GetBytes(str);
                var cs = 0;
                for (int i = 0; i < bytes.Length; i++)
                    cs = cs ^ bytes[i];
                cs = (cs & 0x3f) | '\xc0';
                return (char)cs;
            }
            catch (Exception exception) {
                var x = exception.Message;
            }
            return ' ';
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            var data = Data;
            if (!string.IsNullOrEmpty(data))
                data = (int)SocketRecordType > 5 ? Crypto.RijndaelEncrypt(data, DataEncryptKey) : Crypto.BRIRARIACustomEncrypt(data);
            // Type 7 pads to "007". The checksum is computed over this whole string and then
            // appended.
            var str = ((int) SocketRecordType).ToString().PadLeft(3,'0') + data + DataSplitter + (CipherData ?? string.Empty);
            return string.Format("{0}{1}", str, CheckSum(str));
        }

        public static SocketRecord Pars(string str) {
            // An empty string throws here, and TryPars turns that into false.
            var checkSum = str[str.Length - 1];

            str = str.Substring(0, str.Length - 1);
            if (checkSum != CheckSum(str))
                throw new Exception("Invalid Record");
            
            var socketRecord = new SocketRecord { SocketRecordType = (SocketRecordType)int.Parse(str.Substring(0, 3)) };
            str = str.Remove(0, 3);

            var index = str.IndexOf(DataSplitter);
            if (index < 0)
                throw new Exception("Invalid Record");

            socketRecord.Data = str.Substring(0, index);
            if (!string.IsNullOrEmpty(socketRecord.Data))
                socketRecord.Data = (int)socketRecord.SocketRecordType > 5 ? Crypto.RijndaelDecrypt(socketRecord.Data, DataEncryptKey) : Crypto.BRIRARIACustomDecrypt(socketRecord.Data);
            
            // Everything after the first splitter is CipherData, which is not decrypted.
            socketRecord.CipherData = str.Remove(0, index + DataSplitter.Length);
            return socketRecord;
        }

        public static bool TryPars(string str, out SocketRecord socketRecord) {
            try {
                socketRecord = Pars(str);
                return true;
            }
            catch {
                socketRecord = null;
                return false;
            }
        }
        #endregion
    }
}
