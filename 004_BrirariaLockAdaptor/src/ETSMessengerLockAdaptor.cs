/*
 * Extends the base lock adaptor with two messenger flags and a separate reserved-items block keyed
 * RESERVEDITEMSBYTE_ME. CreateLockData renames the base string's reserved-items key for the ETS
 * and ETSWeb application types and appends the two flags. The constructors let the base parse the
 * lock data, then read the flags and the _ME block from the inherited dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Briraria.LockAdaptor
{
    [Serializable]
    public class ETSMessengerLockAdaptor : LockAdaptor
    {
        public bool HasSendSMSMessenger { get; set; }
        public bool HasSendEmailMessenger { get; set; }
        public int ReservedItemsLen_ME { get; protected set; }
        public byte[] ReservedItemsByte_ME { get; protected set; }
        protected override string CreateLockData()
        {
            string lockDataBase = string.Empty;
            // Replace renames every occurrence of the text RESERVEDITEMSBYTE. For ETS and ETSWeb
            // the saved string therefore carries RESERVEDITEMSBYTE_ME, the key the parser reads.
            if (ApplicationType == ApplicationType.ETS || ApplicationType == ApplicationType.ETSWeb)
                lockDataBase = base.CreateLockData().Replace("RESERVEDITEMSBYTE", "RESERVEDITEMSBYTE_ME");
            else
                lockDataBase = base.CreateLockData();

            return lockDataBase + string.Format("<>HASSENDSMSMESSENGER={0}", HasSendSMSMessenger)
                                 + string.Format("<>HASSENDEMAILMESSENGER={0}", HasSendEmailMessenger);
        }

        #region Constructor

        public ETSMessengerLockAdaptor(IList<string> listLockData)
            : base(listLockData)
        {
            SetFaceManagementLockAdaptorProperties(dictionary);
        }

        public ETSMessengerLockAdaptor(string lockData) : base(lockData)
        {
            SetFaceManagementLockAdaptorProperties(dictionary);
        }

        #endregion

        #region Other Functions

        private void SetFaceManagementLockAdaptorProperties(Dictionary<string, string> dictionary)
        {
            string value = String.Empty;

            if (dictionary == null)
                return;

            dictionary.TryGetValue("HASSENDSMSMESSENGER", out value);
            // A missing or empty value means false. Any other text must parse as a boolean, or
            // Convert.ToBoolean throws out of the constructor.
            HasSendSMSMessenger = !String.IsNullOrEmpty(value) && Convert.ToBoolean(value);

            dictionary.TryGetValue("HASSENDEMAILMESSENGER", out value);
            HasSendEmailMessenger = !String.IsNullOrEmpty(value) && Convert.ToBoolean(value);


            try
            {
                // The _ME key is read for every application type. An empty, missing or "0" value
                // gives an empty array, and any exception here is swallowed, leaving the _ME
                // properties as they were.
                dictionary.TryGetValue("RESERVEDITEMSBYTE_ME", out value);
                if (value != null && value != "0" && !string.IsNullOrEmpty(value))
                {
                    ReservedItemsLen_ME = value.Length;
                    ReservedItemsByte_ME = Encoding.BigEndianUnicode.GetBytes(value);
                }
                else
                    ReservedItemsByte_ME = Encoding.BigEndianUnicode.GetBytes(String.Empty);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
