/*
 * Holds one hardware device's reported state together with the actions requested for it, as a
 * plain property bag with no behaviour of its own.
 */
using System;

namespace BRIRARIA.Hardware.WinService.DTO
{
    public class HardwareActivityDTO
    {
        public int HardwareId { get; set; } = 0;
        public DateTime? DateTime { get; set; }
        public string FirmwareVersion { get; set; } = string.Empty;
        public string Model { get; set; } = string.Empty;
        public DateTime? LastDumpDateTime { get; set; }
        public bool IsActivate { get; set; }

        public bool GetDateTimeAction { get; set; }
        public bool SetDateTimeAction { get; set; }
        /// <summary>
        /// Defaults to -1 rather than 0, so an unset value stays distinct from zero;
        /// DaylighSavingStatus does the same.
        /// </summary>
        public int ChangeHardwarePassword { get; set; } = -1;
        public int DaylighSavingStatus { get; set; } = -1;
        public string ActionResult { get; set; } = string.Empty;
        public bool SetAutoRecorvery { get; set; }
        public string Staus { get; set; } = string.Empty;
        public DateTime? RangeDumpingBeginDateTime { get; set; }
        public DateTime? RangeDumpingEndDateTime { get; set; }
        /// <summary>
        /// Non-nullable, so it starts as DateTime.MinValue, unlike the nullable PersistUpdate.
        /// </summary>
        public DateTime PersistInsert { get; set; }
        public DateTime? PersistUpdate { get; set; }
    }
}
