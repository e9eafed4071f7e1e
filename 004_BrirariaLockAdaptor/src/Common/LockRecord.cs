/*
 * Text form of a lock record. ToString writes the application type as three digits, followed by
 * Rijndael-encrypted text made of the three-digit record type and Data. Pars reverses this and
 * extracts an optional LOCKCHECKINTERVAL value from angle-bracketed segments. TryPars first splits
 * off customer data enclosed in angle brackets after the record and reports any failure as false.
 * Both directions use DataEncryptKey with Crypto.RijndaelEncrypt and RijndaelDecrypt.
 */
namespace Briraria.LockAdaptor.Common
{
    using System;

    public class LockRecord
    {
        private static readonly byte[] DataEncryptKey = new byte[16];

        public ApplicationType ApplicationType { get; set; }

        public LockRecordType LockRecordType { get; set; }

        public string Data { get; set; }

        public string ComputerIdIdent { get; set; }

        public string CustomerExtraData { get; set; }

        public string ApplicationVersion { get; set; }

        public int CheckLockInterval { get; set; }

        public override string ToString()
        {
            // PadLeft turns type 7 into "007". Values must stay below 1000, because Pars reads
            // exactly three digits.
            string str = ((int)this.LockRecordType).ToString().PadLeft(3, '0') + Data; //Write3Number

            string encryptStr = Crypto.RijndaelEncrypt(str, DataEncryptKey);

            return ((int)this.ApplicationType).ToString().PadLeft(3, '0') + encryptStr; //Write3Number
        }

        public static LockRecord Pars(string str, string customerData = "")
        {
            int checkLockInterval = 0;

            ApplicationType appType = (ApplicationType)int.Parse(str.Substring(0, 3));
            string strData = Crypto.RijndaelDecrypt(str.Substring(3), DataEncryptKey);

            // For example, a segment "LOCKCHECKINTERVAL=60" splits into ["LOCKCHECKINTERVAL",
            // "60"] and gives an interval of 60; a non-numeric value leaves it at 0.
            var strDataArr = strData.Split(new string[] { "<", ">" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string item in strDataArr)
            {
                if (item.Contains("LOCKCHECKINTERVAL="))
                {
                    strDataArr = item.Split('=');
                    break;
                }
            }


            if (strDataArr.Length == 2)
                int.TryParse(strDataArr[1], out checkLockInterval);

            var lockRecord = new LockRecord
            {
                LockRecordType = (LockRecordType)int.Parse(strData.Substring(0, 3)),
                CheckLockInterval = checkLockInterval,
                ApplicationType = appType,
                Data = strData.Substring(3).Replace(" <>", "<>"),
                CustomerExtraData = customerData
            };

            return lockRecord;
        }


        /// <summary>
        /// The expected shape is "record&lt;customer&gt;": "032ABC&lt;xyz&gt;" splits into "032ABC"
        /// and "xyz", and without brackets customerData keeps the argument's value. Any exception,
        /// such as null input, bad digits or a failed decryption, returns false with lockRecord
        /// null.
        /// </summary>
        public static bool TryPars(string str, out LockRecord lockRecord, string customerData = "")
        {
            try
            {
                string[] licDataArr = str.Split(new string[] { "<", ">" }, StringSplitOptions.RemoveEmptyEntries);
                if (licDataArr.Length > 1)
                    customerData = licDataArr[1];
                str = licDataArr[0];
                lockRecord = LockRecord.Pars(str, customerData);
                return true;
            }
            catch (Exception ex)
            {
                string execp = ex.Message;
                lockRecord = null;
                return false;
            }
        }
    }
}
