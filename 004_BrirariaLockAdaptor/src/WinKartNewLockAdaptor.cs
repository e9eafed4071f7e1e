/*
 * Reads the HASCALCSERVICE entry of the lock data the base constructor has already parsed into its
 * dictionary, and keeps it as HasCalcService; either constructor sets it once.
 */
using System;
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    /// <summary>
    /// Lock data of the new time-attendance system. The calc service may run only when
    /// HasCalcService is set.
    /// </summary>
    [Serializable]
    public class WinKartNewLockAdaptor : LockAdaptor
    {
        public bool HasCalcService { get; private set; }

        public WinKartNewLockAdaptor(IList<string> listLockData)
            : base(listLockData)
        {
            SetWinKartNewLockAdaptorProperties(dictionary);
        }

        public WinKartNewLockAdaptor(string lockData)
            : base(lockData)
        {
            SetWinKartNewLockAdaptorProperties(dictionary);
        }

        private void SetWinKartNewLockAdaptorProperties(Dictionary<string, string> dictionary)
        {
            string val = String.Empty;

            // With no dictionary from the base, HasCalcService keeps its default, false.
            if (dictionary == null) return;

            // A missing key leaves val null, and any text bool.TryParse rejects, such as "1" or
            // "yes", also gives false. Only "true" in any letter case turns the flag on.
            dictionary.TryGetValue("HASCALCSERVICE", out val);
            bool hasCalcService;
            HasCalcService = bool.TryParse(val, out hasCalcService) && hasCalcService;
        }
    }
}
