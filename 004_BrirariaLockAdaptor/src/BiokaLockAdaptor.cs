/*
 * Builds a lock adaptor for the Bioka application from a lock string and leaves all parsing to the
 * base class; the helper it then calls reads no keys.
 */
using System;
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    /// <summary>
	/// BiokaLockAdaptor instance adapts LockAdaptor class for the Bioka application.
	/// </summary>
    [Serializable]
    public class BiokaLockAdaptor : LockAdaptor
    {
        #region Constructor

        public BiokaLockAdaptor(string lockData) : base(lockData)
        {
            SetBiokaLockAdaptorProperties(dictionary);
        }


        #endregion

        #region Other Functions

        private void SetBiokaLockAdaptorProperties(Dictionary<string, string> dictionary)
        {
            string value = string.Empty;
        }
        #endregion
    }
}
