namespace BRIRARIA.HardwareManager
{
    /// <summary>The protocol of a clock family's firmware update, as the firmware-update form records it.</summary>
    public enum DeviceProtocolType
    {
        None = 0,
        Uniscom = 1
    }
}
