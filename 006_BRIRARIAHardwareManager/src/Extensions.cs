using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;

namespace BRIRARIA.HardwareManager
{
    /// <summary>Extension forms of helpers the forms call on their values.</summary>
    public static class Extensions
    {
        /// <summary>The WinKart IO-state processing level as the WinKart form lists it ("Off", "Level 1", ...).</summary>
        public static string IntelligentIOStateProcessingToString(this IntelligentIOStateProcessing value)
        {
            string name = value.ToString();
            return name.StartsWith("Level") ? "Level " + name.Substring(5) : name;
        }

        /// <summary>Common.NeedWinkartDatabaseChange, in the form FrmWinKart calls it.</summary>
        public static bool NeedWinkartDatabaseChange(this DataAccessLayer.Hardware.WinKart winKart) => Common.NeedWinkartDatabaseChange(winKart);
    }
}
