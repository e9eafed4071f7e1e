// Stand-in support: reads SOAP 1.1/1.2 requests and writes replies and faults for the SOAP stand-ins
// (clientele card provider, school service, data-provider service, vendor licence service).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace WebServices
{
    /// <summary>
    /// Takes the first element inside the envelope's Body as the operation, matching Body and
    /// parameter names by local name only. It remembers the envelope namespace so that Reply and
    /// Fault answer in the same SOAP version: a 1.2 Receiver fault or a 1.1 Server fault, both with
    /// status 500.
    /// </summary>
    public class SoapRequest
    {
        public const string Soap11 = "http://schemas.xmlsoap.org/soap/envelope/";
        public const string Soap12 = "http://www.w3.org/2003/05/soap-envelope";

        public XNamespace Envelope;
        public XElement Operation;

        public string Name => Operation.Name.LocalName;

        public static SoapRequest Read(HttpListenerContext context)
        {
            var doc = XDocument.Parse(Program.ReadBody(context.Request));
            var body = doc.Root.Elements().First(e => e.Name.LocalName == "Body");
            return new SoapRequest { Envelope = doc.Root.Name.Namespace, Operation = body.Elements().First() };
        }

        public XElement Child(string name) => Operation.Elements().FirstOrDefault(e => e.Name.LocalName == name);

        public string Text(string name) => Child(name)?.Value;

        public List<string> Strings(string name) =>
            Child(name)?.Elements().Select(e => e.Value).ToList() ?? new List<string>();

        public void Reply(HttpListenerContext context, XElement content)
        {
            Send(context, 200, new XElement(Envelope + "Body", content));
        }

        public void Fault(HttpListenerContext context, string reason)
        {
            XElement fault;
            if (Envelope == Soap12)
                fault = new XElement(Envelope + "Fault",
                    new XElement(Envelope + "Code", new XElement(Envelope + "Value", "soap:Receiver")),
                    new XElement(Envelope + "Reason", new XElement(Envelope + "Text", new XAttribute(XNamespace.Xml + "lang", "en"), reason)));
            else
                fault = new XElement(Envelope + "Fault",
                    new XElement("faultcode", "soap:Server"),
                    new XElement("faultstring", reason));
            Send(context, 500, new XElement(Envelope + "Body", fault));
        }

        void Send(HttpListenerContext context, int status, XElement body)
        {
            var envelope = new XElement(Envelope + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", Envelope.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-instance"),
                new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"),
                body);
            var contentType = Envelope == Soap12 ? "application/soap+xml; charset=utf-8" : "text/xml; charset=utf-8";
            Program.Reply(context, status, contentType, "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting));
        }

        /// <summary>Element holding a list of strings, as ASMX writes an ArrayOfString.</summary>
        public static XElement StringArray(XName name, IEnumerable<string> items)
        {
            return new XElement(name, items.Select(i => new XElement(name.Namespace + "string", i)));
        }
    }
}
