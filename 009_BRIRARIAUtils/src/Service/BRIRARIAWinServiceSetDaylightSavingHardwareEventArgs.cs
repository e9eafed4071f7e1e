using System;
using System.Collections;

namespace BRIRARIA.Utils.Service {
    /// <summary>
    /// Event Argument
    /// </summary>
    public class BRIRARIAWinServiceSetDaylightSavingHardwareEventArgs : EventArgs {
        #region Properties
        /// <summary>
        /// لیست سخت افزارها
        /// </summary>
        public ArrayList List { get; set; }

        /// <summary>
        /// Is Active
        /// </summary>
        public bool IsActive { get; set; }
        #endregion
    }
}
