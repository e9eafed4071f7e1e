using System;
namespace BRIRARIA.Utils.Service {
    /// <summary>
    /// Event Argument
    /// </summary>
    public class BRIRARIAWinServiceHardwareMonitorValidCardLisrEventArgs:EventArgs {
        #region Properties
        /// <summary>
        /// پيغام
        /// </summary>
        public string Message { get; set; }
        #endregion
    }
}
