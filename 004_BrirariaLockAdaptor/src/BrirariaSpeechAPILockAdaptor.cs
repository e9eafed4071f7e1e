/*
 * Reads and writes the speech-service licence fields (a customer id and two feature flags) on top
 * of the shared lock data. Constructors run the base parse first and then read the inherited
 * dictionary. CreateLockData appends the three fields in "<>KEY=value" form, writing the flags as
 * True or False, which Convert.ToBoolean reads back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security;
namespace Briraria.LockAdaptor
{
    [Serializable]
    public class BrirariaSpeechAPILockAdaptor : LockAdaptor
    {
        public int CustomerId { get; set; }
        public bool HasTextToSpeech { get; set; } // TextToSpeech قابلیت تبدیل متن به گفتار
        public bool HasSpeechToText { get; set; } // SpeechToText قابلیت تبدیل گفتار به متن

        protected override string CreateLockData()
        {
            string val = base.CreateLockData();
            return val + string.Format("<>CUSTOMERID={0}", CustomerId) +
                   string.Format("<>HASTEXTTOSPEECH={0}", HasTextToSpeech) +
                   string.Format("<>HASSPEECHTOTEXT={0}", HasSpeechToText);
        }

        public BrirariaSpeechAPILockAdaptor(IList<string> listLockData)
            : base(listLockData)
        {
            SetBrirariaSpeechAPILockAdaptorProperties(dictionary);
        }

        public BrirariaSpeechAPILockAdaptor(string lockData)
            : base(lockData)
        {
            SetBrirariaSpeechAPILockAdaptorProperties(dictionary);
        }

        private void SetBrirariaSpeechAPILockAdaptorProperties(Dictionary<string, string> dictionary)
        {
            // A null dictionary leaves the id at 0 and both flags false.
            if (dictionary == null) return;

            string tmp = string.Empty;

            // A missing key gives null, which Convert.ToInt32 turns into 0 and Convert.ToBoolean
            // into false.
            dictionary.TryGetValue("CUSTOMERID", out tmp);
            CustomerId = Convert.ToInt32(tmp);

            dictionary.TryGetValue("HASTEXTTOSPEECH", out tmp);
            HasTextToSpeech = Convert.ToBoolean(tmp);

            dictionary.TryGetValue("HASSPEECHTOTEXT", out tmp);
            HasSpeechToText = Convert.ToBoolean(tmp);

            try
            {
                dictionary.TryGetValue("RESERVEDITEMSBYTE", out tmp);
                // Null, empty and "0" leave the reserved bytes empty; otherwise the string is kept
                // as big-endian UTF-16, so the byte count is twice ReservedItemsLen.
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
