// Stand-in for the Chargon/Dalnotro web API that 014's WebApiHelper_Dalnotro calls at the TokenUrl
// and PostDataApiUrl of the WebApiConfigs row:
//   POST /connect/token       form scope, grant_type=client_credentials, client_id, client_secret:
//                             a bearer token for a registered client (appSettings DalnotroClients),
//                             400 for another grant type, 401 for unknown credentials
//   POST /connect/revocation  form token: revokes it (RFC 7009)
//   POST /api/records         JSON ApiDataModel with "Authorization: Bearer <token>": keeps the
//                             DataRecords, 401 for a missing, unknown, revoked or expired token
//   GET  /api/records         the kept records as JSON (same bearer check)
// Tokens live DalnotroTokenSeconds (default 3600). Address: http://127.0.0.1:18082/
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WebServices
{
    public static class DalnotroWebApi
    {
        static readonly object Lock = new object();
        static readonly Dictionary<string, DateTime> Tokens = new Dictionary<string, DateTime>();
        static readonly List<JObject> Records = new List<JObject>();

        static Dictionary<string, string> Clients() =>
            (ConfigurationManager.AppSettings["DalnotroClients"] ?? string.Empty)
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split(new[] { ':' }, 2))
                .ToDictionary(pair => pair[0], pair => pair.Length > 1 ? pair[1] : string.Empty);

        static int TokenSeconds => int.TryParse(ConfigurationManager.AppSettings["DalnotroTokenSeconds"], out var s) ? s : 3600;

        public static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            lock (Lock)
            {
                if (request.HttpMethod == "POST" && path == "/connect/token")
                    IssueToken(context, HttpUtility.ParseQueryString(Program.ReadBody(request)));
                else if (request.HttpMethod == "POST" && path == "/connect/revocation")
                {
                    Tokens.Remove(HttpUtility.ParseQueryString(Program.ReadBody(request))["token"] ?? string.Empty);
                    Program.Reply(context, 200, "application/json", "{}");
                }
                else if (path == "/api/records")
                {
                    if (!Authorized(request))
                    {
                        Program.Reply(context, 401, "application/json", "{\"error\":\"invalid_token\"}");
                        return;
                    }
                    if (request.HttpMethod == "POST")
                        SaveRecords(context);
                    else
                        Program.Reply(context, 200, "application/json", JsonConvert.SerializeObject(Records));
                }
                else
                    Program.Reply(context, 404, "application/json", "{\"error\":\"not_found\"}");
            }
        }

        static void IssueToken(HttpListenerContext context, NameValueCollection form)
        {
            if (form["grant_type"] != "client_credentials")
            {
                Program.Reply(context, 400, "application/json", "{\"error\":\"unsupported_grant_type\"}");
                return;
            }
            if (!Clients().TryGetValue(form["client_id"] ?? string.Empty, out var secret) || secret != form["client_secret"])
            {
                Program.Reply(context, 401, "application/json", "{\"error\":\"invalid_client\"}");
                return;
            }
            var token = Guid.NewGuid().ToString("N");
            Tokens[token] = DateTime.UtcNow.AddSeconds(TokenSeconds);
            Program.Reply(context, 200, "application/json", JsonConvert.SerializeObject(new
            {
                access_token = token,
                expires_in = TokenSeconds,
                token_type = "Bearer",
                scope = form["scope"]
            }));
        }

        static bool Authorized(HttpListenerRequest request)
        {
            var header = request.Headers["Authorization"] ?? string.Empty;
            if (!header.StartsWith("Bearer ")) return false;
            var token = header.Substring("Bearer ".Length).Trim();
            if (!Tokens.TryGetValue(token, out var expiry)) return false;
            if (expiry > DateTime.UtcNow) return true;
            Tokens.Remove(token);
            return false;
        }

        static void SaveRecords(HttpListenerContext context)
        {
            JObject model;
            try
            {
                model = JObject.Parse(Program.ReadBody(context.Request));
            }
            catch (JsonException ex)
            {
                Program.Reply(context, 400, "application/json", JsonConvert.SerializeObject(new { error = ex.Message }));
                return;
            }
            var records = (model["DataRecords"] as JArray)?.OfType<JObject>().ToList();
            if (records == null)
            {
                Program.Reply(context, 400, "application/json", "{\"error\":\"DataRecords missing\"}");
                return;
            }
            foreach (var record in records)
            {
                record["Vendor"] = model["Vendor"];
                record["ContractVersion"] = model["ContractVersion"];
                Records.Add(record);
            }
            Program.Reply(context, 200, "application/json", JsonConvert.SerializeObject(new { saved = records.Count }));
        }
    }
}
