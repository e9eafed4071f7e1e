/*
 * Wraps the base lock parser for the camera application and adds one step: the RESERVEDITEMSBYTE
 * entry of the inherited dictionary becomes big-endian UTF-16 bytes.
 */
using System;
using System.Collections.Generic;

namespace Briraria.LockAdaptor
{
    /// <summary>
	/// CameraLockAdaptor instance adapts LockAdaptor class for the camera application.
	/// </summary>
    [Serializable]
    public class CameraLockAdaptor : LockAdaptor
    {
        #region Constructor

        public CameraLockAdaptor(string lockData) : base(lockData)
        {
            SetCameraLockAdaptorProperties(dictionary);
        }

        #endregion

        #region Other Functions

        private void SetCameraLockAdaptorProperties(Dictionary<string, string> dictionary)
        {
            string value = String.Empty;

            if (dictionary == null)
                return;

            try
            {
                dictionary.TryGetValue("RESERVEDITEMSBYTE", out value);
                // A missing, empty or "0" value gives an empty byte array and leaves
                // ReservedItemsLen untouched. Otherwise the length counts characters, so "ab"
                // gives ReservedItemsLen 2 and four bytes.
                if (value != null && value != "0" && !string.IsNullOrEmpty(value))
                {
                    ReservedItemsLen = value.Length;
                    ReservedItemsByte = System.Text.Encoding.BigEndianUnicode.GetBytes(value);
                }
                else
                    ReservedItemsByte = System.Text.Encoding.BigEndianUnicode.GetBytes(String.Empty);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
