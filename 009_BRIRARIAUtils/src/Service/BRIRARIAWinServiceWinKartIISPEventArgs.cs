using System;

namespace BRIRARIA.Utils.Service {
    /// <summary>
    /// Event Argument
    /// </summary>
    public class BRIRARIAWinServiceWinKartIISPEventArgs : EventArgs {
        #region Properties
        /// <summary>
        /// WinKart IISP Record
        /// </summary>
        public WinKartIISPRecord WinKartIISPRecord { get; set; }
        #endregion
    }
}
