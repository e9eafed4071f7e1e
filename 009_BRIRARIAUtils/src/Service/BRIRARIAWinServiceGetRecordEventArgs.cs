using System;
using BRIRARIA.DataAccessLayer.Hardware;
using BrirariaClocks;

namespace BRIRARIA.Utils.Service {
    /// <summary>
    /// Event Argument
    /// </summary>
    public class BRIRARIAWinServiceGetRecordEventArgs : EventArgs {
        #region Properties
        /// <summary>
        /// آي دي سخت افزار
        /// </summary>
        public int HardwareId { get; set; }

        /// <summary>
        /// Kind of the reporting hardware. Unless the sender sets it, it holds the zero value of
        /// HardwareTypes, which a handler cannot tell apart from a deliberate zero.
        /// </summary>
        public HardwareTypes HardwareType { get; set; }

        /// <summary>
        /// نام سخت افزار
        /// </summary>
        public string HardwareName { get; set; }

        /// <summary>
        /// کد سخت افزار
        /// </summary>
        public int HardwareCode { get; set; }

        /// <summary>
        /// Record identifier, held as long, unlike the int HardwareId and HardwareCode. Narrowing
        /// it to int can overflow. It is 0 when unset.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// تاريخ و زمان
        /// </summary>
        public DateTime DateTime { get; set; }

        /// <summary>
        /// IO
        /// </summary>
        public IOType IOType { get; set; }

        /// <summary>
        /// کارت های بوفه
        /// </summary>
        public bool IsSpecialCard { get; set; }

        /// <summary>
        /// ماموريت
        /// </summary>
        public bool IsMission { get; set; }

        /// <summary>
        /// مرخصي
        /// </summary>
        public bool IsVacation { get; set; }

        /// <summary>
        /// Mission Vacation Type
        /// </summary>
        public int MissionVacationType { get; set; }

        /// <summary>
        /// بازبيني کارت هاي تکراري
        /// </summary>
        public bool IsRepeatedCard { get; set; }

        /// <summary>
        /// انجام عمليات ورود و خروج
        /// </summary>
        public bool IsAllowedIO { get; set; }

        /// <summary>
        /// داشتن محدوديت ورود و خروج
        /// </summary>
        public bool IsLimited { get; set; }

        /// <summary>
        /// وضعيت کارت براي کارتابل مشتري
        /// </summary>
        public string StatusForClientele{ get; set; }= string.Empty;
        #endregion
    }
}
