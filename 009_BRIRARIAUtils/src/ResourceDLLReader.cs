// Stand-in for the maker's resource-DLL reader (BRIRARIA.Utils.ResourceDLLReader): it computes a
// device's daily setup password from a table in a resource DLL that is not in the tree. Without that
// table no daily password is known: GetSetupDailyPassword returns 0, which the service treats as
// "no password" and skips the reset for that attempt.
namespace BRIRARIA.Utils
{
    public static class ResourceDLLReader
    {
        public static long GetSetupDailyPassword(int year, int month, int day, int hour, int minute, long hardwareSerial)
        {
            return 0;
        }
    }
}
