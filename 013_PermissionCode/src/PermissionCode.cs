/*
 * Builds and checks a code tied to the current local date. TempVar writes today as yyyyMMdd, adds
 * a check digit and a fixed seven-character prefix, and encrypts the result through Helper.
 * CheckAutoDateTime decrypts a code and accepts it only if the prefix, check digit and date all
 * match today.
 */
namespace PermissionCode
{
    public class PermissionCode
    {
        public bool CheckAutoDateTime(string formatedText)
        {
            try
            {
                string formatedTextTemp = TempVar();
                // If the trimmed input equals the first six characters of today's generated code,
                // it is replaced by that full code; a null input throws here and the catch returns
                // false.
                if (formatedTextTemp.Substring(0, 6).Equals(formatedText.Trim()))
                {
                    formatedText = formatedTextTemp;
                }
                string text = BrirariaClocks.Utilities.Helper.Decrypt(formatedText, "", true);

                if (text.Substring(0, 7) != "HMrz$sh")
                {
                    return false;
                }
                text = text.Remove(0, 7);
                if (string.IsNullOrEmpty(text))
                {
                    return false;
                }

                // A non-digit makes byte.Parse throw, which the catch turns into false.
                byte code = byte.Parse(text[text.Length - 1].ToString());
                int codeCheck = 0;
                // Sums only the first seven date digits, leaving out the eighth digit and the
                // check digit, which matches TempVar.
                for (int i = 0; i < text.Length - 2; i++)
                {
                    codeCheck += byte.Parse(text[i].ToString());
                }
                if (code != codeCheck % 10)
                {
                    return false;
                }

                if (System.DateTime.Now.Year.ToString("0000") == text.Substring(0, 4) && System.DateTime.Now.Month.ToString("00") == text.Substring(4, 2) && System.DateTime.Now.Day.ToString("00") == text.Substring(6, 2))
                {
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        public string TempVar()
        {
            string text = System.DateTime.Now.Year.ToString("0000") + System.DateTime.Now.Month.ToString("00") + System.DateTime.Now.Day.ToString("00");
            int codeCheck = 0;
            // For 20240315 the sum is 2+0+2+4+0+3+1=12, so the check digit is 2.
            for (int i = 0; i < text.Length - 1; i++)
            {
                codeCheck += byte.Parse(text[i].ToString());
            }
            codeCheck = codeCheck % 10;
            text = "HMrz$sh" + text + codeCheck;
            return BrirariaClocks.Utilities.Helper.Encrypt(text, "YOUR_ENCRYPTION_KEY", false);
        }
    }
}
