/*
 * Sends a device serial to a validation endpoint with an HTTP GET and returns the response body as
 * text. The base address comes from appSettings, with a built-in default.
 */
using System;
using System.Net;
using System.IO;
using System.Configuration;

namespace MelnoRio
{
    public class MelnoRio
    {
        // appSettings "MelnoRio.BaseUri" points the check at another address.
        private static string _baseUri = ConfigurationManager.AppSettings["MelnoRio.BaseUri"] ?? "http://serials.example:1008/serials/validate?";
        private static string _methodName = "q=";

        public static bool KeepAlive { get; set; } = true;

        public static string CheckStFaceZSerial(string deviceSerial, string header = "")
        {
            // Adding the slash changes the shared static field, so it happens at most once; the
            // default ends in "?", so serial ABC yields ...validate?q=ABC.
            if (!_baseUri.EndsWith("/") && !_baseUri.EndsWith("?"))
            {
                _baseUri += "/";
            }

            var request = (HttpWebRequest)WebRequest.Create(_baseUri + _methodName + deviceSerial);

            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            request.KeepAlive = KeepAlive;

            if (!string.IsNullOrEmpty(header))
            {
                request.Headers.Add("query", header);
            }

            // GetResponse throws WebException for error statuses, so callers see an exception
            // rather than a body.
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var stream = response.GetResponseStream())
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
