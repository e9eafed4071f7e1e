/*
 * Reads and writes the AI licence fields, the allowed knowledge-base count and the reserved item
 * text. For the ETS and ETSWeb application types the reserved key is renamed to
 * RESERVEDITEMSBYTE_AI both when writing and when reading, so lock data for those types must carry
 * that key. Other types use the plain RESERVEDITEMSBYTE key. The choice depends on ApplicationType
 * as it stands after the base constructor has run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security;

namespace Briraria.LockAdaptor
{
    [Serializable]
    public class ETSAILockAdaptor : LockAdaptor
    {
        public int AllowedKnowledgeBasesCount { get; set; }


        // for Ets & Ets Web
        public int ReservedItemsLen_AI { get; protected set; }
        public byte[] ReservedItemsByte_AI { get; protected set; }


        protected override string CreateLockData()
        {
            // To replace Key "RESERVEDITEMSBYTE" With  "RESERVEDITEMSBYTE_AI" (because of big Length of ReservedItemsByte in Ets & Ets Web Application)
            string strKey = string.Empty;

            // Replace renames every occurrence of the text RESERVEDITEMSBYTE in the base output,
            // not just the key; an entry RESERVEDITEMSBYTE=abc becomes RESERVEDITEMSBYTE_AI=abc.
            if (this.ApplicationType == Briraria.LockAdaptor.ApplicationType.ETS || this.ApplicationType == Briraria.LockAdaptor.ApplicationType.ETSWeb)
                strKey = base.CreateLockData().Replace("RESERVEDITEMSBYTE", "RESERVEDITEMSBYTE_AI");
            else
                strKey = base.CreateLockData();


            // The count is appended last, for example "<>ALLOWEDKNOWLEDGEBASESCOUNT=3" for a count
            // of 3.
            return strKey +
                   string.Format("<>ALLOWEDKNOWLEDGEBASESCOUNT={0}", AllowedKnowledgeBasesCount);
        }

        public ETSAILockAdaptor(IList<string> listLockData)
            : base(listLockData)
        {
            SetETSAILockAdaptorProperties(dictionary);
        }

        public ETSAILockAdaptor(string lockData)
            : base(lockData)
        {
            SetETSAILockAdaptorProperties(dictionary);
        }

        private void SetETSAILockAdaptorProperties(Dictionary<string, string> dictionary)
        {
            if (dictionary == null) return;

            string tmp = string.Empty;

            // A missing key yields 0 through Convert.ToInt32(null).
            dictionary.TryGetValue("ALLOWEDKNOWLEDGEBASESCOUNT", out tmp);
            AllowedKnowledgeBasesCount = Convert.ToInt32(tmp);

            try
            {
                // To replace Key "RESERVEDITEMSBYTE" With  "RESERVEDITEMSBYTE_AI" (because of big Length of ReservedItemsByte in Ets & Ets Web Application)
                if (this.ApplicationType == Briraria.LockAdaptor.ApplicationType.ETS || this.ApplicationType == Briraria.LockAdaptor.ApplicationType.ETSWeb)
                    dictionary.TryGetValue("RESERVEDITEMSBYTE_AI", out tmp);
                else
                    dictionary.TryGetValue("RESERVEDITEMSBYTE", out tmp);

                // Null, empty and "0" leave the reserved bytes as an empty array; any exception in
                // this block is discarded.
                if (tmp != null && tmp != "0" && !string.IsNullOrEmpty(tmp))
                {
                    ReservedItemsLen = tmp.Length;
                    ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(tmp);
                }
                else
                    ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(string.Empty);
            }
            catch (Exception)
            {
            }
        }
    }
}
