// Stand-in for the clientele (visitor) card provider, the ASMX service at the clientele setting's
// ProviderAddress that 015's WsHelper calls (WSDL import, GetSetting, GetBurntCards, GetBalence,
// RegisterQrCards, and TestConnection over SOAP 1.1). It keeps the QR cards registered with it;
// a card the visitor desk hands out is burnt (BurnCard, the desk's own call). GetBalence counts
// the registered cards not burnt yet, GetBurntCards lists those burnt since the given time.
// Address: http://127.0.0.1:18081/ClienteleService.asmx
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace WebServices
{
    public static class ClienteleCardProvider
    {
        static readonly XNamespace Tns = "http://tempuri.org/";
        static readonly object Lock = new object();
        // card number -> time it was burnt (null while unused)
        static readonly Dictionary<string, DateTime?> Cards = new Dictionary<string, DateTime?>();

        static readonly Wsdl.Operation[] Operations =
        {
            new Wsdl.Operation { Name = "GetSetting", Parameters = new (string, string)[0], ResultType = "s:string" },
            new Wsdl.Operation { Name = "GetBurntCards", Parameters = new[] { ("dateTime", "s:dateTime") }, ResultType = "tns:ArrayOfString" },
            new Wsdl.Operation { Name = "GetBalence", Parameters = new (string, string)[0], ResultType = "s:int" },
            new Wsdl.Operation { Name = "RegisterQrCards", Parameters = new[] { ("cardNumbers", "tns:ArrayOfString") }, ResultType = "s:long" },
            new Wsdl.Operation { Name = "BurnCard", Parameters = new[] { ("cardNumber", "s:string") }, ResultType = "s:boolean" },
            new Wsdl.Operation { Name = "TestConnection", Parameters = new (string, string)[0], ResultType = "s:string" },
        };

        public static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            if (request.HttpMethod == "GET" && request.Url.Query.ToLowerInvariant() == "?wsdl")
            {
                var address = $"http://{request.Url.Host}:{request.Url.Port}{request.Url.AbsolutePath}";
                Program.Reply(context, 200, "text/xml; charset=utf-8", Wsdl.Build("ClienteleService", Tns.NamespaceName, address, Operations));
                return;
            }
            if (request.HttpMethod != "POST")
            {
                Program.Reply(context, 404, "text/plain", "not found");
                return;
            }

            var soap = SoapRequest.Read(context);
            XElement Result(object value) => new XElement(Tns + (soap.Name + "Response"), new XElement(Tns + (soap.Name + "Result"), value));
            lock (Lock)
            {
                switch (soap.Name)
                {
                    case "RegisterQrCards":
                        long added = 0;
                        foreach (var card in soap.Strings("cardNumbers").Select(c => c.Trim()).Where(c => c.Length > 0))
                        {
                            if (Cards.ContainsKey(card)) continue;
                            Cards[card] = null;
                            added++;
                        }
                        soap.Reply(context, Result(added));
                        break;
                    case "GetBalence":
                        soap.Reply(context, Result(Cards.Count(c => c.Value == null)));
                        break;
                    case "GetBurntCards":
                        var since = DateTime.Parse(soap.Text("dateTime"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                        var burnt = Cards.Where(c => c.Value >= since).OrderBy(c => c.Value).Select(c => c.Key);
                        soap.Reply(context, new XElement(Tns + "GetBurntCardsResponse", SoapRequest.StringArray(Tns + "GetBurntCardsResult", burnt)));
                        break;
                    case "BurnCard":
                        var number = soap.Text("cardNumber")?.Trim() ?? string.Empty;
                        var unused = Cards.TryGetValue(number, out var burntAt) && burntAt == null;
                        if (unused) Cards[number] = DateTime.Now;
                        soap.Reply(context, Result(unused));
                        break;
                    case "GetSetting":
                        soap.Reply(context, Result($"RegisteredCards={Cards.Count};Balance={Cards.Count(c => c.Value == null)};BurntCards={Cards.Count(c => c.Value != null)}"));
                        break;
                    case "TestConnection":
                        soap.Reply(context, Result($"Connected: {Cards.Count} cards registered"));
                        break;
                    default:
                        soap.Fault(context, "Unknown operation " + soap.Name);
                        break;
                }
            }
        }
    }
}
