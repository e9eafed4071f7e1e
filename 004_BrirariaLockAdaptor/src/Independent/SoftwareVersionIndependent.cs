/*
 * Returns the built-in version text for an application type. The lock parsers turn it into a
 * number by removing the dots.
 */
namespace Briraria.LockAdaptor.Independent
{
    public class SoftwareVersionIndependent
    {
        /// <summary>
        /// Most types return "1404.3.2.0", which becomes 1404320 once the dots are removed. Bioka,
        /// PublicSystems and OfflinePose return "1403.0.0.0", which becomes 1403000. Related types
        /// share a value through grouped case labels.
        /// </summary>
        public string GetAppVersion(ApplicationType appType)
        {
            string result = string.Empty;
            switch (appType)
            {
                // UnKnown, like the default branch, leaves the result empty.
                case ApplicationType.UnKnown:
                    break;
                case ApplicationType.School:
                case ApplicationType.Kiosk:
                    // School and Kiosk share one case label, so they share one value.
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.Club:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.WinService:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.WebKart:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.WinKartNew:
                case ApplicationType.WinKartNewCalcService:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.Camera:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.Bioka:
                    result = "1403.0.0.0";
                    break;
                case ApplicationType.Restaurant:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.Parking:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.Parkometer:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.Mifare:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.PublicSystems:
                    result = "1403.0.0.0";
                    break;
                case ApplicationType.FaceManagement:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.Jalrenex:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.OfflinePose:
                    result = "1403.0.0.0";
                    break;
                case ApplicationType.SmsService:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.AccessControl:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.WinPay:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.STP:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.TransportManagement: //اضافه شدن دیتای سیستم مدیریت حمل و نقل - بهمن 1402
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.ParkometerService:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.GuardSystem: //اضافه شدن دیتای سیستم گشت - 10 تیر 1403
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.BrirariaSpeechAPI:
                case ApplicationType.BrirariaSpeechAPIWeb:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.ETSEmployee:
                case ApplicationType.ETSEmployeeService:
                case ApplicationType.ETSWebEmployee:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.ETSTimeAttendance:
                case ApplicationType.ETSTimeAttendanceService:
                case ApplicationType.ETSWebTimeAttendance:
                    result = "1404.3.2.0";
                    break;
                case ApplicationType.ETS:
                case ApplicationType.ETSWeb:
                    result = "1404.3.2.0";
                    break;
                // Types not listed return an empty string. A caller that removes dots and passes
                // the result to Convert.ToInt32 gets a FormatException.
                default:
                    result = string.Empty;
                    break;
            }
            return result;
        }
    }
}
