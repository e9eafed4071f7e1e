/*
 * Posts device records for a list of clock serial numbers to a fixed HTTP endpoint as a JSON
 * array, and builds a matching GET query URL. SendRequest filters the serials, wraps each in a
 * DeviceInfo, serializes the list with Json.NET and posts it through one static HttpClient shared
 * by every call.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace BRIRARIA.HardwareManager
{
    public static class ApiCall
    {

        public static bool SendRequest(List<string> clocksSerials, string productId = "", int lockType = 1)
        {
            HttpResponseMessage result = null;
            try
            {
               // A null or empty list returns false without any network call.
               if (clocksSerials == null || clocksSerials.Count< 1)
                    return false;

                // Drops null serials and those shorter than four characters, so ["1234", "12",
                // null] leaves only "1234"; if nothing is left the method returns false.
                var remaining = clocksSerials.Where(n => n != null && n.Length >= 4)?.ToList();

                if (remaining == null || remaining.Count < 1)
                    return false;


                List<DeviceInfo> payload = new List<DeviceInfo>();
                remaining.ForEach(clock =>
                {
                    payload.Add(new DeviceInfo
                    {
                        ProductType = 128,
                        DeviceSerial = clock,
                        Identify = productId,
                        LockType = lockType,
                        CustomerContact = string.Empty,
                        CustomerName = string.Empty
                    });                    
                });

                var json = new StringContent(JsonConvert.SerializeObject(payload));
                json.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
                // Waits synchronously for the response and keeps it in result so the catch block
                // can add it to its message.
                result = client.PostAsync(baseUrl, json).Result;
                // True only for a success status; any other status returns false rather than
                // throwing.
                return result?.IsSuccessStatusCode == true;
            }
            catch(Exception ex)
            {
                // Any failure is rethrown as a plain Exception whose message holds the original
                // message and the response text, or "-" when no response arrived.
                throw new Exception("SendRequest error : " + ex.Message +" - StatusCode : "+( result?.ToString() ?? "-"));
            }
        }

        static string baseUrl = "https://message.devicehub.example/api/DeviceInfo";
        static HttpClient client = new HttpClient();
        public static string GenerateGetUrl(string clocksSerials,string productId)
        {
            // Product type and lock type are fixed at 128 and 1, and both arguments are appended
            // as given, so productId "P1" and serials "A,B" end the URL with
            // "Identify=P1&deviceSerials=A,B".
            return baseUrl + "?productType=128&lockType=1&Identify=" + productId + "&deviceSerials=" + clocksSerials;
        }
    }
}
