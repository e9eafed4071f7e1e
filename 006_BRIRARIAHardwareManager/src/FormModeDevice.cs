namespace BRIRARIA.HardwareManager
{
    public enum FormModeDevice
    {
        /// <summary>
        /// Values start at 1, so default zero matches no mode.
        /// </summary>
        Add = 1, 
        Edit = 2, 
        Delete = 3,
        View = 4,

        // The names the two firmware-update forms use for the same modes.
        New = Add,
        CreateClock = Add,
        UpdateClock = Edit,
        Browse = View
    }
}
