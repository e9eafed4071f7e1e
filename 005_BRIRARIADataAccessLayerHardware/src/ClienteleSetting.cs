/*
 * Plain settings object made only of auto-properties, with no mapping attributes or logic. It
 * holds card-value bounds, a created-card count limit, a provider address, a day interval and
 * start-time text for sending, and an active flag.
 */
namespace BRIRARIA.DataAccessLayer.Hardware
{
    public class ClienteleSetting
    {
        public int Id { get; set; }
        public int HardwareGroupId { get; set; }
        public long MinValidCreatedCardValue { get; set; }
        public long MaxValidCreatedCardValue { get; set; }
        public int CreatedCardCountLimit { get; set; }
        public string ProviderAddress { get; set; }
        public int SendToDeviceEveryDays { get; set; }
        public string SendToDeviceFromTime { get; set; }
        public bool Isactive { get; set; }
    }
}
