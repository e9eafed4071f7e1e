namespace BRIRARIA.Utils
{
    /// <summary>
    /// How the service keeps the clocks' time. The manager names the two modes it offers
    /// UseClocks and UseServer; the service turns the value 1 (UseClocks) into
    /// ModifyAndSetDateTime and any other into Disable.
    /// </summary>
    public enum AutomaticAdjustDateTime
    {
        NoAdjust = 0,
        ModifyAndSetDateTime = 1,
        Server = 2,
        Disable = 3,
        UseClocks = ModifyAndSetDateTime,
        UseServer = Server
    }
}
