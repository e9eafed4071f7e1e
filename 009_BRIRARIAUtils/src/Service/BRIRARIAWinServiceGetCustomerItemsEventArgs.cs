using System;
namespace BRIRARIA.Utils.Service {
    /// <summary>
    /// Event Argument
    /// </summary>
    public class BRIRARIAWinServiceGetCustomerItemsEventArgs : EventArgs {
        #region Properties
        /// <summary>
        /// Customer Items Data
        /// </summary>
        public string CustomerItemsData { get; set; }
        #endregion
    }
}
