// Stand-in for BrirariaClocks.Utilities.Helper of the maker's clock-device library (not in the tree,
// served by no registry): text encryption with a symmetric cipher keyed by the caller's key.
// AES (ECB, PKCS7, Base64 text). With useHashing the key is the MD5 hash of the key text (128 bits);
// without it the key text's UTF-8 bytes are the key, zero-padded to the next AES key size (16, 24 or
// 32 bytes); a longer key is refused. Equal input, key and flag give equal output.
using System;
using System.Security.Cryptography;
using System.Text;

namespace BrirariaClocks.Utilities
{
    public static class Helper
    {
        public static string Encrypt(string toEncrypt, string key, bool useHashing)
        {
            var data = Encoding.UTF8.GetBytes(toEncrypt);
            using (var aes = CreateCipher(key, useHashing))
            using (var transform = aes.CreateEncryptor())
            {
                return Convert.ToBase64String(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string Decrypt(string cipherString, string key, bool useHashing)
        {
            var data = Convert.FromBase64String(cipherString);
            using (var aes = CreateCipher(key, useHashing))
            using (var transform = aes.CreateDecryptor())
            {
                return Encoding.UTF8.GetString(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static Aes CreateCipher(string key, bool useHashing)
        {
            byte[] keyBytes;
            if (useHashing)
            {
                using (var md5 = MD5.Create())
                    keyBytes = md5.ComputeHash(Encoding.UTF8.GetBytes(key ?? string.Empty));
            }
            else
            {
                var raw = Encoding.UTF8.GetBytes(key ?? string.Empty);
                if (raw.Length > 32) throw new CryptographicException("Key is longer than 256 bits");
                keyBytes = new byte[raw.Length <= 16 ? 16 : raw.Length <= 24 ? 24 : 32];
                Array.Copy(raw, keyBytes, raw.Length);
            }
            var aes = Aes.Create();
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = keyBytes;
            return aes;
        }
    }
}
