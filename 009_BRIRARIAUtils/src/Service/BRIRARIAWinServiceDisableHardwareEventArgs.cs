using System;
using System.Collections;

namespace BRIRARIA.Utils.Service {
    /// <summary>
    /// Event Argument
    /// </summary>
    public class BRIRARIAWinServiceDisableHardwareEventArgs : EventArgs {
        #region Properties
        /// <summary>
        /// لیست سخت افزارها
        /// </summary>
        public ArrayList List { get; set; }
        #endregion
    }
}
