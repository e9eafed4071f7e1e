namespace BRIRARIA.DataAccessLayer.Hardware
{
    /// <summary>
    /// Unknown is 0, so a default or unset result reads as Unknown rather than Enter.
    /// </summary>
    public enum PersistIoRecordReturnTypes
    {
        Unknown,
        Enter,
        Exit,
        Error,
        Repeated,
        Vacation,
        Mission,

        // The manager's name for Repeated (its manual ETS transfer).
        RepeatedRecord = Repeated
    }
}
