// Stand-in for the ETS time-attendance service that EtsTimeAttendanceExport.TimeAttendanceServiceManager
// (stubs/EtsTimeAttendanceExport) talks to, at the EndPointIP and Port of the EtsTimeAttendance row
// (or the manager's UserDataServiceEndPointIp/Port). JSON over HTTP; every call carries HTTP Basic
// credentials of a user in appSettings EtsUsers, otherwise 401.
//   GET  api/TestConnection                  true
//   POST api/Persons {RegionId, PerNo, FullName, KartNo, Section, WorkGroup, Gender, SectionId,
//                    WorkGroupId, IsValid}   adds or replaces a person (the ETS side's own staff list)
//   GET  api/ValidCards?regionId=N           ["PerNo,FullName,KartNo,Section,WorkGroup,Gender,SectionId,WorkGroupId", ...]
//                                            of the valid persons of region N
//   GET  api/UserData?regionId=N&cardNo=C&dateTime=D   "PerNo - FullName - Section" of that card, null if unknown
//   POST api/Records {CardNo, DateTime, IoType, HardwareCode, HardwareName}   keeps it: true, or false
//                                            when the card, time and hardware code were kept before
//   GET  api/Records                         the kept records
// Address: http://127.0.0.1:18084/
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WebServices
{
    public static class EtsTimeAttendanceService
    {
        static readonly object Lock = new object();
        static readonly List<JObject> Persons = new List<JObject>();
        static readonly List<JObject> Records = new List<JObject>();

        public static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            if (!Authorized(request))
            {
                context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"ETS\"");
                Json(context, 401, new { error = "invalid user name or password" });
                return;
            }
            var path = request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            var query = request.QueryString;
            lock (Lock)
            {
                switch (request.HttpMethod + " " + path)
                {
                    case "GET /api/testconnection":
                        Json(context, 200, true);
                        break;
                    case "POST /api/persons":
                        var person = JObject.Parse(Program.ReadBody(request));
                        Persons.RemoveAll(p => Same(p, person, "RegionId", "KartNo"));
                        Persons.Add(person);
                        Json(context, 200, true);
                        break;
                    case "GET /api/validcards":
                        Json(context, 200, Persons.Where(p => (string)p["RegionId"] == query["regionId"] && (bool?)p["IsValid"] != false)
                            .Select(p => string.Join(",", new[] { "PerNo", "FullName", "KartNo", "Section", "WorkGroup", "Gender", "SectionId", "WorkGroupId" }
                                .Select(k => (string)p[k]))));
                        break;
                    case "GET /api/userdata":
                        var found = Persons.FirstOrDefault(p => (string)p["RegionId"] == query["regionId"] && (string)p["KartNo"] == query["cardNo"]);
                        Json(context, 200, found == null ? null : $"{found["PerNo"]} - {found["FullName"]} - {found["Section"]}");
                        break;
                    case "POST /api/records":
                        var record = JObject.Parse(Program.ReadBody(request));
                        var repeated = Records.Any(r => Same(r, record, "CardNo", "DateTime", "HardwareCode"));
                        if (!repeated) Records.Add(record);
                        Json(context, 200, !repeated);
                        break;
                    case "GET /api/records":
                        Json(context, 200, Records);
                        break;
                    default:
                        Json(context, 404, new { error = "not found" });
                        break;
                }
            }
        }

        static bool Same(JObject a, JObject b, params string[] keys) =>
            keys.All(k => JToken.DeepEquals(a[k], b[k]));

        static bool Authorized(HttpListenerRequest request)
        {
            var header = request.Headers["Authorization"] ?? string.Empty;
            if (!header.StartsWith("Basic ")) return false;
            string pair;
            try
            {
                pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
            }
            catch (FormatException)
            {
                return false;
            }
            return (ConfigurationManager.AppSettings["EtsUsers"] ?? string.Empty)
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Contains(pair);
        }

        static void Json(HttpListenerContext context, int status, object value) =>
            Program.Reply(context, status, "application/json", JsonConvert.SerializeObject(value));
    }
}
