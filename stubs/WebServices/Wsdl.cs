// Stand-in support: writes the WSDL an ASMX service publishes at "?wsdl" (document/literal, SOAP 1.1
// and SOAP 1.2 bindings), for the SOAP stand-ins that are called through a WSDL import.
using System.Linq;
using System.Xml.Linq;

namespace WebServices
{
    /// <summary>
    /// Builds WSDL text from a list of operations. For each operation it writes a request element
    /// of its parameters, a Response element holding a single Result, an In and an Out message, a
    /// portType operation, and an operation in both the SOAP 1.1 and SOAP 1.2 bindings, whose
    /// soapAction is the target namespace followed by the operation name. Parameters typed s:string
    /// or tns:… get minOccurs 0, and all others get 1. One ArrayOfString type is always added, and
    /// both service ports point at the same address.
    /// </summary>
    public static class Wsdl
    {
        static readonly XNamespace W = "http://schemas.xmlsoap.org/wsdl/";
        static readonly XNamespace S = "http://www.w3.org/2001/XMLSchema";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/wsdl/soap/";
        static readonly XNamespace Soap12 = "http://schemas.xmlsoap.org/wsdl/soap12/";

        /// <summary>One operation: its parameters and its result as (name, XSD type) pairs;
        /// "tns:ArrayOfString" names a list of strings.</summary>
        public class Operation
        {
            public string Name;
            public (string Name, string Type)[] Parameters;
            public string ResultType;
        }

        public static string Build(string serviceName, string targetNamespace, string address, params Operation[] operations)
        {
            XNamespace tns = targetNamespace;
            XElement Element(string name, (string Name, string Type)[] fields) =>
                new XElement(S + "element", new XAttribute("name", name),
                    new XElement(S + "complexType", new XElement(S + "sequence",
                        fields.Select(f => new XElement(S + "element",
                            new XAttribute("minOccurs", f.Type.StartsWith("s:string") || f.Type.StartsWith("tns:") ? "0" : "1"),
                            new XAttribute("maxOccurs", "1"), new XAttribute("name", f.Name), new XAttribute("type", f.Type))))));

            var schema = new XElement(S + "schema", new XAttribute("elementFormDefault", "qualified"),
                new XAttribute("targetNamespace", targetNamespace),
                operations.SelectMany(o => new[]
                {
                    Element(o.Name, o.Parameters),
                    Element(o.Name + "Response", new[] { (o.Name + "Result", o.ResultType) })
                }),
                new XElement(S + "complexType", new XAttribute("name", "ArrayOfString"),
                    new XElement(S + "sequence", new XElement(S + "element", new XAttribute("minOccurs", "0"),
                        new XAttribute("maxOccurs", "unbounded"), new XAttribute("name", "string"),
                        new XAttribute("nillable", "true"), new XAttribute("type", "s:string")))));

            XElement Binding(XNamespace soap, string suffix) =>
                new XElement(W + "binding", new XAttribute("name", serviceName + suffix), new XAttribute("type", "tns:" + serviceName + "Soap"),
                    new XElement(soap + "binding", new XAttribute("transport", "http://schemas.xmlsoap.org/soap/http")),
                    operations.Select(o => new XElement(W + "operation", new XAttribute("name", o.Name),
                        new XElement(soap + "operation", new XAttribute("soapAction", targetNamespace + o.Name), new XAttribute("style", "document")),
                        new XElement(W + "input", new XElement(soap + "body", new XAttribute("use", "literal"))),
                        new XElement(W + "output", new XElement(soap + "body", new XAttribute("use", "literal"))))));

            var definitions = new XElement(W + "definitions",
                new XAttribute(XNamespace.Xmlns + "wsdl", W.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "s", S.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "soap12", Soap12.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "tns", targetNamespace),
                new XAttribute("targetNamespace", targetNamespace),
                new XElement(W + "types", schema),
                operations.SelectMany(o => new[]
                {
                    new XElement(W + "message", new XAttribute("name", o.Name + "SoapIn"),
                        new XElement(W + "part", new XAttribute("name", "parameters"), new XAttribute("element", "tns:" + o.Name))),
                    new XElement(W + "message", new XAttribute("name", o.Name + "SoapOut"),
                        new XElement(W + "part", new XAttribute("name", "parameters"), new XAttribute("element", "tns:" + o.Name + "Response")))
                }),
                new XElement(W + "portType", new XAttribute("name", serviceName + "Soap"),
                    operations.Select(o => new XElement(W + "operation", new XAttribute("name", o.Name),
                        new XElement(W + "input", new XAttribute("message", "tns:" + o.Name + "SoapIn")),
                        new XElement(W + "output", new XAttribute("message", "tns:" + o.Name + "SoapOut"))))),
                Binding(Soap, "Soap"),
                Binding(Soap12, "Soap12"),
                new XElement(W + "service", new XAttribute("name", serviceName),
                    new XElement(W + "port", new XAttribute("name", serviceName + "Soap"), new XAttribute("binding", "tns:" + serviceName + "Soap"),
                        new XElement(Soap + "address", new XAttribute("location", address))),
                    new XElement(W + "port", new XAttribute("name", serviceName + "Soap12"), new XAttribute("binding", "tns:" + serviceName + "Soap12"),
                        new XElement(Soap12 + "address", new XAttribute("location", address)))));
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + definitions.ToString();
        }
    }
}
