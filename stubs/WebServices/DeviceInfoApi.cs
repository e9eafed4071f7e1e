// Stand-in for the device-info API that 006's ApiCall posts device serials to (and builds GET
// addresses for with GenerateGetUrl).
//   POST /api/DeviceInfo   JSON list of DeviceInfo: keeps each item with an Id and PersistOn;
//                          400 for an empty list or a serial shorter than 4 characters
//   GET  /api/DeviceInfo?productType=&lockType=&Identify=&deviceSerials=A,B
//                          the kept items that match the given fields
// Address: http://127.0.0.1:18086/api/DeviceInfo
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WebServices
{
    /// <summary>
    /// Keeps posted device records in one list, locked per request. A POST rejects the whole batch
    /// if any item's serial is under four characters; otherwise it numbers each item from the list
    /// count and stamps it with the local time. Every other method acts as a GET, where each given
    /// query field must match.
    /// </summary>
    public static class DeviceInfoApi
    {
        static readonly object Lock = new object();
        static readonly List<JObject> Devices = new List<JObject>();

        public static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            if (request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant() != "/api/deviceinfo")
            {
                Program.Reply(context, 404, "application/json", "{\"error\":\"not found\"}");
                return;
            }
            lock (Lock)
            {
                if (request.HttpMethod == "POST")
                {
                    JArray items;
                    try
                    {
                        items = JArray.Parse(Program.ReadBody(request));
                    }
                    catch (JsonException ex)
                    {
                        Program.Reply(context, 400, "application/json", JsonConvert.SerializeObject(new { error = ex.Message }));
                        return;
                    }
                    var devices = items.OfType<JObject>().ToList();
                    if (devices.Count == 0 || devices.Any(d => ((string)d["DeviceSerial"] ?? string.Empty).Length < 4))
                    {
                        Program.Reply(context, 400, "application/json", "{\"error\":\"no usable device serial\"}");
                        return;
                    }
                    foreach (var device in devices)
                    {
                        device["Id"] = Devices.Count + 1;
                        device["PersistOn"] = DateTime.Now;
                        Devices.Add(device);
                    }
                    Program.Reply(context, 200, "application/json", JsonConvert.SerializeObject(devices));
                    return;
                }
                var query = request.QueryString;
                var serials = (query["deviceSerials"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                var found = Devices.Where(d =>
                    (query["productType"] == null || (string)d["ProductType"] == query["productType"]) &&
                    (query["lockType"] == null || (string)d["LockType"] == query["lockType"]) &&
                    (query["Identify"] == null || (string)d["Identify"] == query["Identify"]) &&
                    (serials.Length == 0 || serials.Contains((string)d["DeviceSerial"])));
                Program.Reply(context, 200, "application/json", JsonConvert.SerializeObject(found));
            }
        }
    }
}
