using System;
using System.Text;

namespace Briraria.Lock
{
    public static class Encryption
    {
        /// <summary>
        /// Reverses the text in blocks of baseLength characters ("ABCDEFGHIJ", 5 gives
        /// "EDCBAJIHGF"); a shorter last block is reversed on its own.
        /// </summary>
        public static string InverseByBase(string text, int baseLength)
        {
            if (baseLength <= 0) throw new ArgumentOutOfRangeException("baseLength");
            var sb = new StringBuilder(text.Length);
            for (int start = 0; start < text.Length; start += baseLength)
            {
                char[] block = text.Substring(start, Math.Min(baseLength, text.Length - start)).ToCharArray();
                Array.Reverse(block);
                sb.Append(block);
            }
            return sb.ToString();
        }
    }
}
