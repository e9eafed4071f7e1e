using System;

namespace BRIRARIA.Utils.Service {
    /// <summary>
    /// Event Argument
    /// </summary>
    public class BRIRARIAWinServiceSetEClockRangeDumpingEventArgs: EventArgs {
        #region Properties
        /// <summary>
        /// From Date Key
        /// </summary>
        public DateTime? FromDate { get; set; }

        /// <summary>
        /// To Date Key
        /// </summary>
        public DateTime? ToDate { get; set; }

        /// <summary>
        /// شماره سریال EClocke
        /// </summary>
        public string HardwareSerial { get; set; }
        #endregion
    }
}
