/*
 * Symmetric-cipher and signature helpers for lock records and licences. RijndaelEncrypt and
 * RijndaelDecrypt form a pair: CBC mode with PKCS7 padding under the caller's key and the fixed
 * DataInitVector, carrying UTF-8 text as Base64. RijendaelDecrypt instead derives its key and IV
 * from a per-version table through PasswordDeriveBytes and decodes the output as big-endian
 * UTF-16. RSAVerifyData checks a SHA1 signature against a public key chosen by version string, and
 * DecodeFrom64 also accepts the URL-safe Base64 alphabet. Unknown version strings give null key
 * material or an empty key string.
 */
namespace Briraria.LockAdaptor.Common
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    public class Crypto
    {

        /// <summary>
        /// Setting KeySize only sets a default; CreateEncryptor uses the password array as given.
        /// It must therefore be a valid Rijndael key length (16, 24 or 32 bytes), while the 16-byte
        /// IV matches the default 128-bit block.
        /// </summary>
        public static string RijndaelEncrypt(string clearText, byte[] password)
        {
            RijndaelManaged rij = new RijndaelManaged();

            rij.Mode = CipherMode.CBC;
            rij.Padding = PaddingMode.PKCS7;
            rij.KeySize = 128;


            ICryptoTransform ct = rij.CreateEncryptor(password, DataInitVector);
            byte[] src = System.Text.Encoding.UTF8.GetBytes(clearText);
            // PKCS7 always adds 1 to 16 bytes of padding, so 20 UTF-8 bytes become 32 encrypted
            // bytes and then 44 Base64 characters.
            byte[] dest = ct.TransformFinalBlock(src, 0, src.Length);

            return Convert.ToBase64String(dest);
        }

        /// <summary>
        /// A static initializer, so it is set before first use even though it is declared after
        /// RijndaelEncrypt.
        /// </summary>
        private static readonly byte[] DataInitVector = new byte[] { 126, 18, 9, 125, 93, 18, 7, 96, 89, 137, 9, 21, 82, 35, 25, 126 };

        /// <summary>
        /// The inverse of RijndaelEncrypt and needs the same key. A wrong key or damaged text
        /// normally fails the padding check with CryptographicException, and malformed Base64
        /// throws FormatException.
        /// </summary>
        public static string RijndaelDecrypt(string cipherText, byte[] password)
        {
            RijndaelManaged rij = new RijndaelManaged();

            rij.Mode = CipherMode.CBC;
            rij.Padding = PaddingMode.PKCS7;
            rij.KeySize = 128;


            ICryptoTransform ct = rij.CreateDecryptor(password, DataInitVector);
            byte[] src = Convert.FromBase64String(cipherText);
            byte[] dest = ct.TransformFinalBlock(src, 0, src.Length);

            return System.Text.Encoding.UTF8.GetString(dest);
        }



        /// <summary>
        /// Maps a version string to the key and IV inputs for PasswordDeriveBytes. Several versions
        /// share one entry, and any other string yields null for both.
        /// </summary>
        private static void GetRijendaelKey(out byte[] key, out byte[] iv, string version)
        {


            switch (version)
            {
                case "1.0.1":
                    {
                        byte[] key0 = new byte[16];
                        byte[] iv0 = new byte[16];

                        key = key0;
                        iv = iv0;
                        break;
                    }
                case "1.1.0":
                case "1.1.1":
                    {
                        byte[] key1 = new byte[16];
                        byte[] iv1 = new byte[16];
                        key = key1;
                        iv = iv1;
                        break;
                    }
                case "1.2.1":
                    {
                        byte[] key1_2 = new byte[16];
                        byte[] iv1_2 = new byte[16];
                        key = key1_2;
                        iv = iv1_2;
                        break;
                    }
                case "1.3.1":
                case "1.4.1":
                case "1.4.2":
                case "1.5.1":
                case "1.5.2":
                case "1.5.3":
                case "1.5.4":
                case "1.5.5":
                case "1.5.6":
                case "1.5.7":
                case "1.5.8":
                case "1.5.9":
                    {
                        byte[] key2 = new byte[16];
                        byte[] iv2 = new byte[16];
                        key = key2;
                        iv = iv2;
                        break;
                    }
                default:
                    {
                        key = null;
                        iv = null;
                        break;
                    }
            }


        }

        public static string RijendaelDecrypt(byte[] cipherBytes, string version)
        {

            byte[] key, iv;

            GetRijendaelKey(out key, out iv, version);
            RijndaelManaged rm = new RijndaelManaged();
            rm.Padding = PaddingMode.PKCS7;
            // The first GetBytes(32) becomes the 256-bit key and the next GetBytes(16) becomes the
            // IV. Both come from one derivation stream, so the two calls must stay in this order.
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(key, iv);

            ICryptoTransform encryptor = rm.CreateDecryptor(pdb.GetBytes(32), pdb.GetBytes(16));

            MemoryStream msEncrypt = new MemoryStream(cipherBytes);

            CryptoStream csDecrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Read);

            // The buffer is one byte longer than the ciphertext, which is never shorter than the
            // padded plaintext, and only decryptLenght bytes are decoded.
            byte[] decryptCipherBytes = new byte[cipherBytes.Length + 1];

            int decryptLenght = csDecrypt.Read(decryptCipherBytes, 0, decryptCipherBytes.Length);
            msEncrypt.Close();

            csDecrypt.Close();

            // The plaintext is UTF-16 big-endian with two bytes per character, unlike the UTF-8
            // used by RijndaelEncrypt.
            return System.Text.Encoding.BigEndianUnicode.GetString(decryptCipherBytes, 0, decryptLenght);
        }

        /// <summary>
        /// An unknown version yields an empty key string, which FromXmlString rejects with an
        /// exception. The catch rethrows unchanged, so parse and verification exceptions reach the
        /// caller, while a signature mismatch simply returns false.
        /// </summary>
        public static bool RSAVerifyData(byte[] data, byte[] signedData, string version)
        {
            string rsaKeyDelphi = GetRSAKeyInfo(version);

            try
            {
                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
                rsa.FromXmlString(rsaKeyDelphi);
                // Hashes data with SHA1 and checks signedData as a PKCS#1 v1.5 signature against
                // the public modulus and exponent.
                return rsa.VerifyData(data, "SHA1", signedData);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Both version groups return identical key XML, and any version not listed returns
        /// string.Empty.
        /// </summary>
        private static string GetRSAKeyInfo(string version)
        {
            string rsaKeyDelphi = string.Empty;
            switch (version)
            {
                case "1.0.1":
                case "1.1.0":
                    rsaKeyDelphi = "<RSAKeyValue><Modulus>4Q64jwI9TnLxvEHjPIv8dK8FFqj+xG0+QxWXuy4qz/k2tGJbpR3r9Q0oqgFPzJTFmQ0I5lkA8HOgk2DtFzP1jEVfKOPDBbilFMgcJ2TnbeTldOVfMP8rm3WoWKkhlJH9V2LfHi666lprR1zJF2OyyxT73We7x+rvRl0knH4ivNk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
                    break;
                case "1.1.1":
                case "1.2.1":
                case "1.3.1":
                case "1.4.1":
                case "1.4.2":
                case "1.5.1":
                case "1.5.2":
                case "1.5.3":
                case "1.5.4":
                case "1.5.5":
                case "1.5.6":
                case "1.5.7":
                case "1.5.8":
                case "1.5.9":
                    rsaKeyDelphi = "<RSAKeyValue><Modulus>4Q64jwI9TnLxvEHjPIv8dK8FFqj+xG0+QxWXuy4qz/k2tGJbpR3r9Q0oqgFPzJTFmQ0I5lkA8HOgk2DtFzP1jEVfKOPDBbilFMgcJ2TnbeTldOVfMP8rm3WoWKkhlJH9V2LfHi666lprR1zJF2OyyxT73We7x+rvRl0knH4ivNk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
                    break;
                default:
                    break;
            }

            return rsaKeyDelphi;
        }

        //This function gets a Base64 encoded string 
        //and converts it into an array of bytes.
        //In this case, it is essential to decode the license.
        public static byte[] DecodeFrom64(string encodedData)
        {
            //This function takes a base64 encoded string
            //and converts it into a byte array

            // URL and filename safe characters are mapped back
            // to the standard base64 characters '+' and '/'
            encodedData = encodedData.Replace('-', '+').Replace('_', '/');

            // Convert and return the decoded data
            byte[] decodedData = Convert.FromBase64String(encodedData);
            // '=' padding is not restored, so the input length must still be a multiple of four or
            // FromBase64String throws FormatException.
            return decodedData;
        }
    }
}
