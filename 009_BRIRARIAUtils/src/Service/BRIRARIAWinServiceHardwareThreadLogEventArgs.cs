using System;
namespace BRIRARIA.Utils.Service {
    /// <summary>
    /// Event Argument
    /// </summary>
    public class BRIRARIAWinServiceHardwareThreadLogEventArgs:EventArgs {
        #region Properties
        /// <summary>
        /// شناسه سخت افزار
        /// </summary>
        public int HardwareId { get; set; }

        /// <summary>
        /// مسير ذخيره فايل هاي لاگ سخت افزار
        /// </summary>
        public string HardwareLogPath { get; set; }
        #endregion
    }
}
