using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BRIRARIA.Utils
{
    /// <summary>
    /// String-keyed encryption used by the manager, the service and the socket protocol.
    /// RijndaelDecrypt is WinServiceCrypt's; RijndaelEncrypt is its inverse (same key derivation,
    /// UTF-16 plain text, Base64 cipher text). The custom pair is a keyless scrambling that gives
    /// hexadecimal text.
    /// </summary>
    public static class Crypto
    {
        private static readonly byte[] Salt = { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c };

        public static string RijndaelEncrypt(string clearText, string password)
        {
            var clearBytes = Encoding.Unicode.GetBytes(clearText);
            using (var pdb = new PasswordDeriveBytes(password ?? string.Empty, Salt))
            using (var alg = Rijndael.Create())
            {
                alg.Key = pdb.GetBytes(32);
                alg.IV = pdb.GetBytes(16);
                using (var ms = new MemoryStream())
                {
                    using (var cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(clearBytes, 0, clearBytes.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// Bad Base64 or a wrong key gives an empty string, as WinServiceCrypt does.
        /// </summary>
        public static string RijndaelDecrypt(string cipherText, string password)
        {
            return WinServiceCrypt.RijndaelDecrypt(cipherText, password ?? string.Empty);
        }

        /// <summary>
        /// Each UTF-8 byte is XORed with a mask that changes with its position, then written as two
        /// hexadecimal digits, so "A" gives "1B".
        /// </summary>
        public static string BRIRARIACustomEncrypt(string clearText)
        {
            var bytes = Encoding.UTF8.GetBytes(clearText);
            var sb = new StringBuilder(bytes.Length * 2);
            for (var i = 0; i < bytes.Length; i++)
                sb.Append((bytes[i] ^ Mask(i)).ToString("X2"));
            return sb.ToString();
        }

        /// <summary>
        /// Text that is not an even run of hexadecimal digits throws a FormatException.
        /// </summary>
        public static string BRIRARIACustomDecrypt(string cipherText)
        {
            if (cipherText.Length % 2 != 0)
                throw new FormatException("Invalid cipher text");
            var bytes = new byte[cipherText.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
                bytes[i] = (byte)(Convert.ToByte(cipherText.Substring(i * 2, 2), 16) ^ Mask(i));
            return Encoding.UTF8.GetString(bytes);
        }

        private static int Mask(int position)
        {
            return (0x5A + position * 7) & 0xFF;
        }
    }
}
