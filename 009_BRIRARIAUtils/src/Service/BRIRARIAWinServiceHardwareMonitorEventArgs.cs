using System;
namespace BRIRARIA.Utils.Service {
    /// <summary>
    /// Event Argument
    /// </summary>
    public class BRIRARIAWinServiceHardwareMonitorEventArgs:EventArgs {
        #region Properties
        /// <summary>
        /// پيغام
        /// </summary>
        public string Message { get; set; }
        #endregion
    }
}
