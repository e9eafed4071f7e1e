// The manager's image and text resources (Properties/Resources.resx). The images are blank
// placeholders (the originals are missing); VersionInfoList is the version-change list that
// VersionInfo reads (a header line, then one comma-separated line per change).
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace BRIRARIA.HardwareManager.Properties
{
    internal class Resources
    {
        private static ResourceManager _resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceMan == null)
                    _resourceMan = new ResourceManager("BRIRARIA.HardwareManager.Properties.Resources", typeof(Resources).Assembly);
                return _resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string VersionInfoList => ResourceManager.GetString("VersionInfoList", Culture);

        internal static Bitmap Active1 => (Bitmap)ResourceManager.GetObject("Active1", Culture);
        internal static Bitmap Add => (Bitmap)ResourceManager.GetObject("Add", Culture);
        internal static Bitmap Application => (Bitmap)ResourceManager.GetObject("Application", Culture);
        internal static Bitmap Button_Help_icon__1_ => (Bitmap)ResourceManager.GetObject("Button_Help_icon__1_", Culture);
        internal static Bitmap ChangePass => (Bitmap)ResourceManager.GetObject("ChangePass", Culture);
        internal static Bitmap Close => (Bitmap)ResourceManager.GetObject("Close", Culture);
        internal static Bitmap ColorScheme => (Bitmap)ResourceManager.GetObject("ColorScheme", Culture);
        internal static Bitmap Connect => (Bitmap)ResourceManager.GetObject("Connect", Culture);
        internal static Bitmap DSManager => (Bitmap)ResourceManager.GetObject("DSManager", Culture);
        internal static Bitmap DefineServer => (Bitmap)ResourceManager.GetObject("DefineServer", Culture);
        internal static Bitmap Delete => (Bitmap)ResourceManager.GetObject("Delete", Culture);
        internal static Bitmap Delete1 => (Bitmap)ResourceManager.GetObject("Delete1", Culture);
        internal static Bitmap Delete2 => (Bitmap)ResourceManager.GetObject("Delete2", Culture);
        internal static Bitmap Disconnect => (Bitmap)ResourceManager.GetObject("Disconnect", Culture);
        internal static Bitmap Down => (Bitmap)ResourceManager.GetObject("Down", Culture);
        internal static Bitmap Edit => (Bitmap)ResourceManager.GetObject("Edit", Culture);
        internal static Bitmap Edit1 => (Bitmap)ResourceManager.GetObject("Edit1", Culture);
        internal static Bitmap Edit2 => (Bitmap)ResourceManager.GetObject("Edit2", Culture);
        internal static Bitmap EditDevice1 => (Bitmap)ResourceManager.GetObject("EditDevice1", Culture);
        internal static Bitmap EtsTA2_png => (Bitmap)ResourceManager.GetObject("EtsTA2_png", Culture);
        internal static Bitmap Events3 => (Bitmap)ResourceManager.GetObject("Events3", Culture);
        internal static Bitmap ExportToApplication => (Bitmap)ResourceManager.GetObject("ExportToApplication", Culture);
        internal static Bitmap ExportToApplicationDelete => (Bitmap)ResourceManager.GetObject("ExportToApplicationDelete", Culture);
        internal static Bitmap ExportToApplicationEdit => (Bitmap)ResourceManager.GetObject("ExportToApplicationEdit", Culture);
        internal static Bitmap ExportToDatabase => (Bitmap)ResourceManager.GetObject("ExportToDatabase", Culture);
        internal static Bitmap HardwareGroups => (Bitmap)ResourceManager.GetObject("HardwareGroups", Culture);
        internal static Bitmap IIP => (Bitmap)ResourceManager.GetObject("IIP", Culture);
        internal static Bitmap Log => (Bitmap)ResourceManager.GetObject("Log", Culture);
        internal static Bitmap LogDisable => (Bitmap)ResourceManager.GetObject("LogDisable", Culture);
        internal static Bitmap LogOff => (Bitmap)ResourceManager.GetObject("LogOff", Culture);
        internal static Bitmap Network_Service_icon5 => (Bitmap)ResourceManager.GetObject("Network_Service_icon5", Culture);
        internal static Bitmap NewDevice => (Bitmap)ResourceManager.GetObject("NewDevice", Culture);
        internal static Bitmap NewDevice1 => (Bitmap)ResourceManager.GetObject("NewDevice1", Culture);
        internal static Bitmap Ping => (Bitmap)ResourceManager.GetObject("Ping", Culture);
        internal static Bitmap Refresh => (Bitmap)ResourceManager.GetObject("Refresh", Culture);
        internal static Bitmap Save => (Bitmap)ResourceManager.GetObject("Save", Culture);
        internal static Bitmap Search => (Bitmap)ResourceManager.GetObject("Search", Culture);
        internal static Bitmap SetDateTime1 => (Bitmap)ResourceManager.GetObject("SetDateTime1", Culture);
        internal static Bitmap SetDateTime2 => (Bitmap)ResourceManager.GetObject("SetDateTime2", Culture);
        internal static Bitmap Settings => (Bitmap)ResourceManager.GetObject("Settings", Culture);
        internal static Bitmap ShowIOs => (Bitmap)ResourceManager.GetObject("ShowIOs", Culture);
        internal static Bitmap Start => (Bitmap)ResourceManager.GetObject("Start", Culture);
        internal static Bitmap Stop => (Bitmap)ResourceManager.GetObject("Stop", Culture);
        internal static Bitmap SysUsers => (Bitmap)ResourceManager.GetObject("SysUsers", Culture);
        internal static Bitmap Task_List_icon1 => (Bitmap)ResourceManager.GetObject("Task_List_icon1", Culture);
        internal static Bitmap Up => (Bitmap)ResourceManager.GetObject("Up", Culture);
        internal static Bitmap User => (Bitmap)ResourceManager.GetObject("User", Culture);
        internal static Bitmap UserDelete => (Bitmap)ResourceManager.GetObject("UserDelete", Culture);
        internal static Bitmap UserEdit => (Bitmap)ResourceManager.GetObject("UserEdit", Culture);
        internal static Bitmap UserImage => (Bitmap)ResourceManager.GetObject("UserImage", Culture);
        internal static Bitmap ViewError => (Bitmap)ResourceManager.GetObject("ViewError", Culture);
        internal static Bitmap WIISP => (Bitmap)ResourceManager.GetObject("WIISP", Culture);
        internal static Bitmap WinKart => (Bitmap)ResourceManager.GetObject("WinKart", Culture);
        internal static Bitmap folder_add => (Bitmap)ResourceManager.GetObject("folder_add", Culture);
        internal static Bitmap if_cross_script_45934_1_ => (Bitmap)ResourceManager.GetObject("if_cross_script_45934_1_", Culture);
        internal static Bitmap license_activation32 => (Bitmap)ResourceManager.GetObject("license_activation32", Culture);
        internal static Bitmap license_deactivation32 => (Bitmap)ResourceManager.GetObject("license_deactivation32", Culture);
        internal static Bitmap no_photo => (Bitmap)ResourceManager.GetObject("no_photo", Culture);
    }
}
