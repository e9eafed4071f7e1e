// Stand-ins for two licence checks, which always refuse:
//   18088  the device serial check of 010 MelnoRio.CheckStFaceZSerial (GET /serials/validate?q=...):
//          403 with the refused serial in the body
//   18089  the vendor's licence/SMS service LicenseService.asmx (009 BRIRARIA.Utils.LicenseService):
//          a SOAP fault for every operation
using System.Net;

namespace WebServices
{
    public static class LicenceChecks
    {
        public static void HandleSerialCheck(HttpListenerContext context)
        {
            Program.Reply(context, 403, "text/plain", "refused: serial " + (context.Request.QueryString["q"] ?? string.Empty) + " is not licensed");
        }

        public static void HandleLicenceService(HttpListenerContext context)
        {
            if (context.Request.HttpMethod != "POST")
            {
                Program.Reply(context, 403, "text/plain", "refused");
                return;
            }
            var soap = SoapRequest.Read(context);
            soap.Fault(context, "refused: " + soap.Name + " is not licensed");
        }
    }
}
