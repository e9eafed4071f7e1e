using System;
namespace BRIRARIA.Utils.Service {
    /// <summary>
    /// Event Argument
    /// </summary>
    public class BRIRARIAWinServiceSettingChangedEventArgs:EventArgs {
        #region Properties
        /// <summary>
        /// Save Log
        /// </summary>
        public bool EnableLog { get; set; }

        /// <summary>
        /// پاياندن مانيتور سخت افزار
        /// </summary>
        public bool HasMonitoring { get; set; }

        /// <summary>
        /// تنظيمات تنظيم خودکار تاريخ و زمان
        /// </summary>
        public AutomaticAdjustDateTime AutomaticAdjustDateTime { get; set; }
        #endregion
    }
}
