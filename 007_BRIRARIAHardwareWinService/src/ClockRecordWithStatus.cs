/*
 * Pairs a device clock record with a flag for whether it was dumped.
 */
using BrirariaClocks;

namespace BRIRARIA.Hardware.WinService
{
    internal class ClockRecordWithStatus
    {
        public BrirariaClocks.ClockRecord clockRecord { get; set; }
        public bool isDumped { get; set; }
    }
}
