using System;
namespace BRIRARIA.Utils.Service {
    /// <summary>
    /// Event Argument
    /// </summary>
    public class BRIRARIAWinServicePingHardwareEventArgs : EventArgs {
        #region Properties
        /// <summary>
        /// آي دي سخت افزار متصل
        /// </summary>
        public int HardwareId { get; set; }

        /// <summary>
        /// نام سخت افزار متصل
        /// </summary>
        public string HardwareName { get; set; }
        #endregion
    }
}
