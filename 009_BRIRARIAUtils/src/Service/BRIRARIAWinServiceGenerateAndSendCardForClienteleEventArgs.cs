using System;

namespace BRIRARIA.Utils.Service {
    /// <summary>
    /// Event Argument
    /// </summary>
    public class BRIRARIAWinServiceGenerateAndSendCardForClienteleEventArgs:EventArgs {
        #region Properties
        /// <summary>
        /// شماره Batch
        /// </summary>
        public int BatchNumber { get; set; }
        #endregion
    }
}
