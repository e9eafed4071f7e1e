/*
 * Process-wide static service settings (name, IP, port defaulting to 15960 and a numeric id), plus
 * an id-to-text helper.
 */
using BRIRARIA.Hardware.WinService.Properties;
using SuperSocket.SocketBase;

namespace BRIRARIA.Hardware.WinService
{
    public class CommonService
    {
        public static string ServiceName { get; set; } = string.Empty;

        public static string ServiceIp { get; set; } = string.Empty;

        public static int ServicePort { get; set; } = 15960;

        /// <summary>
        /// Ids above 1 become text, so 2 gives "2"; 1, 0 or a negative id gives an empty string.
        /// </summary>
        public static string GetServiceId(int serviceId)
        {
            try
            {
                return serviceId > 1 ? serviceId.ToString() : string.Empty;
            }
            catch
            {
                return string.Empty;
            }
            
        }
        public static int ServiceId { get; set; }
    }
}
