/*
 * Plain data holder for one clock record: its ids, hardware address and code, timestamp and raw
 * text.
 */
using System;

namespace BRIRARIA.Hardware.WinService
{
    internal class DbClockRecord
    {
        public int ClockRecordId { get; set; }
        public int HardwareId { get; set; }
        public int HardwareAddress { get; set; }
        public int HardwareCode { get; set; }
        public DateTime RecordDateTime { get; set; }
        public string RecordRawData { get; set; }
    }
}
