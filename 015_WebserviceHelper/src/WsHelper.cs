/*
 * Calls SOAP web services in two ways. CallWebService and CallWebServiceObject download a
 * service's WSDL, turn it into C# proxy code and compile it once per address into memory. They
 * then list the proxy's operations, report one method's parameters, or invoke a method with
 * arguments converted by GetArgWithType or from JSON, holding the lock in Common for the whole
 * exchange, which also guards the compiled-proxy cache. The other public methods build a fixed
 * SOAP envelope for an operation in the tempuri namespace, POST it with HttpWebRequest and pick
 * the result element out of the reply, each first setting the application-wide
 * ServicePointManager.SecurityProtocol. GetSettingAsync, GetBalanceAsync and RegisterQrCardsAsync
 * do this work inside Task.Factory.StartNew, so their errors fault the returned task.
 */
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Web.Services.Description;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml.Linq;

namespace WebserviceHelper
{
    public class WsHelper
    {
        /// <summary>
        /// CallWebService appends to a file of this name beside the entry assembly, and only when
        /// that file already exists; nothing here creates it.
        /// </summary>
        private const string WebServiceLogFileName = "WebServiceLog.txt";

        /// <summary>
        /// The proxy compiled for each WSDL address. A loaded assembly is never unloaded, so each
        /// address is compiled once and its proxy reused by later calls.
        /// </summary>
        private static readonly Dictionary<string, CompilerResults> CompiledProxies = new Dictionary<string, CompilerResults>();

        /// <summary>The proxy compiled for the address, compiled from the unit on the first call. Callers hold the helper's lock.</summary>
        private static CompilerResults CompiledProxy(string srvUrl, CodeDomProvider provider, CompilerParameters parameters, CodeCompileUnit unit)
        {
            // On a cache hit the provider, parameters and freshly built unit passed in are
            // ignored, so a WSDL that changes at the same address keeps its first proxy for the
            // life of the process.
            if (!CompiledProxies.TryGetValue(srvUrl, out var result))
                CompiledProxies[srvUrl] = result = provider.CompileAssemblyFromDom(parameters, unit);
            return result;
        }

        /// <summary>
        /// The string returned depends on the inputs. With an empty methodName it fills MethodNames
        /// and returns "1" if any were found, else "0". With a method but no args it fills pInfos
        /// and returns "1" if the method takes parameters, else "0". With args it invokes the
        /// method and returns its result as text. Both out values start as null and only the chosen
        /// branch fills one.
        /// </summary>
        public static string CallWebService(string webServiceAsmxUrl, string methodName,System.Object[] args,out string[] MethodNames,out ParameterInfo[] pInfos)
        {
            // The lock spans download, compile and invoke, so a slow service blocks every other
            // caller of either proxy method for the whole round trip; it is also what keeps the
            // CompiledProxies dictionary consistent.
            lock (Common.WebserviceHelperLock)
            {
                MethodNames = null;
                pInfos = null;
                using (var srv = new WebClient())
                {
                    // Any exception raised inside this block, the compile-error exception
                    // included, is rethrown as one communication error naming the address, so
                    // callers see the same message whatever failed.
                    try
                    {
                        // This composed string is also the cache key, so two spellings of the same
                        // address compile two separate proxies.
                        var srvUrl = webServiceAsmxUrl + "?wsdl";
                        using (System.IO.Stream stream = srv.OpenRead(srvUrl))
                        {
                            ServiceDescription description = ServiceDescription.Read(stream);
                            // Only the first service in the WSDL is used. An empty name returns an
                            // empty string, while a WSDL with no services throws at the indexer
                            // and ends in the catch below.
                            string srvName = description?.Services[0].Name;
                            if (string.IsNullOrEmpty(srvName))
                                return string.Empty;

                            ServiceDescriptionImporter importer = new ServiceDescriptionImporter();
                            // Soap12 selects the WSDL's SOAP 1.2 bindings for code generation.
                            // GenerateProperties makes the generated data types expose properties,
                            // which is what JsonConvert fills and what the GetProperty lookups for
                            // Result and Reason find.
                            importer.ProtocolName = "Soap12";
                            importer.AddServiceDescription(description, null, null);
                            importer.Style = ServiceDescriptionImportStyle.Client;
                            importer.CodeGenerationOptions = System.Xml.Serialization.CodeGenerationOptions.GenerateProperties;

                            // The namespace has no name, so generated classes land in the global
                            // namespace; this is why CreateInstance can use the bare service name
                            // and why the later type-name check sees no namespace prefix.
                            CodeNamespace nameSpace = new CodeNamespace();
                            CodeCompileUnit unit = new CodeCompileUnit();
                            unit.Namespaces.Add(nameSpace);

                            // Import returns warning flags; any non-zero value skips compiling
                            // altogether and the method falls through to return "0".
                            if (importer.Import(nameSpace, unit) == 0)
                            {
                                using (CodeDomProvider provider = CodeDomProvider.CreateProvider("CSharp"))
                                {

                                    // The generated proxy compiles against these framework
                                    // assemblies, and GenerateInMemory lets the result be used
                                    // through CompiledAssembly. The unit is rebuilt on every call
                                    // even though a cache hit discards it.
                                    var Parameter = new CompilerParameters(new string[] { "System.dll", "System.Web.Services.dll", "System.Web.dll", "System.Xml.dll", "System.Data.dll" });
                                    Parameter.GenerateInMemory = true;
                                    var result = CompiledProxy(srvUrl, provider, Parameter, unit);
                                    // A failed CompilerResults is cached just like a good one, so
                                    // every later call for this address reports the same errors
                                    // without recompiling.
                                    if (result.Errors.Count != 0)
                                    {
                                        string errorList = string.Empty;
                                        foreach (CompilerError er in result.Errors)
                                            errorList += $"========Compiler error============\r\n {er.ErrorText}";

                                        errorList += errorList + "\r\n Compile Error Occured calling WebService.";

                                        throw new Exception(errorList);
                                    }

                                    // CreateInstance returns null when no type has this name, and
                                    // the GetType call below then throws into the outer catch.
                                    var webService = result.CompiledAssembly.CreateInstance(description.Services[0].Name);
                                    if (string.IsNullOrEmpty(methodName))
                                    {
                                        // Keeping only methods declared on the proxy class itself
                                        // drops everything inherited from its base classes and
                                        // Object, leaving the service operations.
                                        MethodNames = webService.GetType().GetMethods().Where<MethodInfo>(n => n.DeclaringType.Name == description.Services[0].Name).Select<MethodInfo, string>(n => n.Name).ToArray();
                                    }
                                    else
                                    {
                                        // GetMethod returns null for an unknown name and throws
                                        // AmbiguousMatchException for an overloaded one; either
                                        // case ends in the outer catch.
                                        MethodInfo method = webService.GetType().GetMethod(methodName);
                                        pInfos = method.GetParameters();

                                        // A null or empty args array is a probe: no request is
                                        // sent and only the parameter list is reported.
                                        if (args != null && args.Length > 0)
                                        {
                                            var a = new ArrayList();
                                            int i = 0;
                                            // Parameters are filled in declared order, each taking
                                            // the next element of args; fewer args than parameters
                                            // throws IndexOutOfRangeException, and extra args are
                                            // ignored. Primitive, string and DateTime values go
                                            // through GetArgWithType, while any other type expects
                                            // its arg as a JSON string that JsonConvert turns into
                                            // the proxy's generated type, so a non-string arg
                                            // there fails the cast.
                                            foreach (ParameterInfo param in pInfos)
                                            {
                                                var pType = param.ParameterType;
                                                if (pType.IsPrimitive || pType == typeof(string) || pType == typeof(DateTime))

                                                    a.Add(WsHelper.GetArgWithType(args[i++], pType));
                                                else
                                                {
                                                    var ArgObj = JsonConvert.DeserializeObject((string)args[i++], pType);
                                                    a.Add(ArgObj);
                                                }
                                            }
                                            // Invoke runs the generated proxy method, which sends
                                            // the SOAP request; a SOAP fault arrives as
                                            // TargetInvocationException and is replaced by the
                                            // outer catch.
                                            object result1 = method.Invoke(webService, a.ToArray());

                                            try
                                            {
                                                // GetEntryAssembly can return null when there is no
                                                // managed entry point, and file access can fail; the
                                                // catch absorbs both so logging never changes the
                                                // returned value. Each converted argument is written
                                                // with ToString on its own line, then one result
                                                // line.
                                                string logFilePath = Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), WebServiceLogFileName);
                                                if (File.Exists(logFilePath))
                                                {
                                                    using (StreamWriter sw = File.AppendText(logFilePath))
                                                    {
                                                        foreach (var item in a)
                                                        {
                                                            sw.WriteLine(item.ToString());
                                                        }
                                                        sw.WriteLine($"----- Result : {result1} ----------\r\n");
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                var tt = ex.Message;
                                            }

                                            a.Clear();
                                            a.Capacity = 0;
                                            a = null;

                                            // ToString on the type gives the full name, which for
                                            // a generated class in the unnamed namespace is bare,
                                            // so a service type named PcCheckModel in any casing
                                            // matches, while WebserviceHelper.PcCheckModel would
                                            // not. Example: Result true and Reason "expired" give
                                            // "True<>expired". A missing property keeps false or
                                            // an empty Reason; a null Reason throws at ToString.
                                            if (result1 != null && result1.GetType().ToString().ToLower().Equals("pccheckmodel"))
                                            {
                                                Type returnType = result1.GetType();
                                                PropertyInfo p_Result = returnType.GetProperty("Result");
                                                PropertyInfo p_Reason = returnType.GetProperty("Reason");
                                                var Result = false;
                                                var Reason = string.Empty;
                                                if (p_Result != null)
                                                {
                                                    Result = (bool)p_Result.GetValue(result1, null);
                                                }
                                                if (p_Reason != null)
                                                {
                                                    Reason = p_Reason.GetValue(result1, null).ToString();
                                                }

                                                return string.Format("{0}<>{1}", Result, Reason);
                                            }

                                            // Other results use their own ToString, so an array
                                            // result comes back as its type name, such as
                                            // System.String[]; a null or void result gives an
                                            // empty string.
                                            return (result1 != null) ? result1.ToString() : string.Empty;
                                        }
                                        else
                                        {
                                            return pInfos != null && pInfos.Length > 0 ? "1" : "0";
                                        }
                                    }

                                    return MethodNames != null && MethodNames.Length > 0 ? "1" : "0";

                                }
                            }
                        }
                    }
                    catch (Exception) { throw new Exception("WebServiceCommnunicationError\r\n\"Webservice connection faild with address : " + webServiceAsmxUrl + "\""); }
               
                }
                // Reached only when Import reported warnings, since every path inside that block
                // returns or throws.
                return "0";
            }
        }
        /// <summary>
        /// Follows the same download, compile and argument path as CallWebService, but returns the
        /// invoked result unchanged, with no logging and no Result&lt;&gt;Reason flattening. Null
        /// comes back for an empty service name, Import warnings, name listing, and probes of
        /// methods with or without parameters, as well as for a null result, so callers tell these
        /// apart through the out values.
        /// </summary>
        public static object CallWebServiceObject(string webServiceAsmxUrl, string methodName, System.Object[] args, out string[] MethodNames, out ParameterInfo[] pInfos)
        {
            lock (Common.WebserviceHelperLock)
            {
                MethodNames = null;
                pInfos = null;
                using (var srv = new WebClient())
                {
                    try
                    {
                        var srvUrl = webServiceAsmxUrl + "?wsdl";
                        using (System.IO.Stream stream = srv.OpenRead(srvUrl))
                        {
                            ServiceDescription description = ServiceDescription.Read(stream);
                            string srvName = description?.Services[0].Name;
                            if (string.IsNullOrEmpty(srvName))
                                return null;

                            ServiceDescriptionImporter importer = new ServiceDescriptionImporter();
                            importer.ProtocolName = "Soap12";
                            importer.AddServiceDescription(description, null, null);
                            importer.Style = ServiceDescriptionImportStyle.Client;
                            importer.CodeGenerationOptions = System.Xml.Serialization.CodeGenerationOptions.GenerateProperties;

                            CodeNamespace nameSpace = new CodeNamespace();
                            CodeCompileUnit unit = new CodeCompileUnit();
                            unit.Namespaces.Add(nameSpace);


                            if (importer.Import(nameSpace, unit) == 0)
                            {
                                using (CodeDomProvider provider = CodeDomProvider.CreateProvider("CSharp"))
                                {

                                    var Parameter = new CompilerParameters(new string[] { "System.dll", "System.Web.Services.dll", "System.Web.dll", "System.Xml.dll", "System.Data.dll" });
                                    Parameter.GenerateInMemory = true;
                                    var result = CompiledProxy(srvUrl, provider, Parameter, unit);
                                    if (result.Errors.Count != 0)
                                    {
                                        string errorList = string.Empty;
                                        foreach (CompilerError er in result.Errors)
                                            errorList += $"========Compiler error============\r\n {er.ErrorText}";

                                        errorList += errorList + "\r\n Compile Error Occured calling WebService.";

                                        throw new Exception(errorList);
                                    }

                                    var webService = result.CompiledAssembly.CreateInstance(description.Services[0].Name);
                                    if (string.IsNullOrEmpty(methodName))
                                    {
                                        MethodNames = webService.GetType().GetMethods().Where<MethodInfo>(n => n.DeclaringType.Name == description.Services[0].Name).Select<MethodInfo, string>(n => n.Name).ToArray();
                                    }
                                    else
                                    {
                                        MethodInfo method = webService.GetType().GetMethod(methodName);
                                        pInfos = method.GetParameters();

                                        if (args != null && args.Length > 0)
                                        {
                                            var a = new ArrayList();
                                            int i = 0;
                                            foreach (ParameterInfo param in pInfos)
                                            {
                                                var pType = param.ParameterType;
                                                if (pType.IsPrimitive || pType == typeof(string) || pType == typeof(DateTime))

                                                    a.Add(WsHelper.GetArgWithType(args[i++], pType));
                                                else
                                                {
                                                    var ArgObj = JsonConvert.DeserializeObject((string)args[i++], pType);
                                                    a.Add(ArgObj);
                                                }
                                            }
                                            object result1 = method.Invoke(webService, a.ToArray());
                                            a.Clear();
                                            a.Capacity = 0;
                                            a = null;
                                            return result1 != null ? result1 : null;
                                        }
                                        else
                                        {
                                            if (pInfos == null || pInfos.Length == 0)
                                                return null;
                                        }
                                    }

                                }
                            }
                        }
                    }
                    catch (Exception) { throw new Exception("WebServiceCommnunicationError\r\n\"Webservice connection faild with address : " + webServiceAsmxUrl + "\""); }

                    return null;
                }
            }
        }



        /// <summary>
        /// Sends a parameterless GetSetting request as SOAP 1.2 and returns the text of
        /// GetSettingResult. Network, HTTP and parse errors, and the exception for a missing
        /// result, are all raised inside the task and fault it rather than throwing from this call.
        /// </summary>
        public static Task<string> GetSettingAsync(string urlAddress)
        {
            // SecurityProtocol is application-wide: setting it here replaces any earlier value and
            // applies to every later HttpWebRequest, not just this one.
            return Task<string>.Factory.StartNew(() =>
            {
                // پروتکل های جدید را فعال کن
                ServicePointManager.SecurityProtocol =
                    SecurityProtocolType.Tls
                    | SecurityProtocolType.Tls11
                    | SecurityProtocolType.Tls12;

                // ساخت SOAP 1.2 Envelope
                string soapEnvelope = @"<?xml version=""1.0"" encoding=""utf-8""?>
                <soap12:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""
                                 xmlns:xsd=""http://www.w3.org/2001/XMLSchema""
                                 xmlns:soap12=""http://www.w3.org/2003/05/soap-envelope"">
                  <soap12:Body>
                    <GetSetting xmlns=""http://tempuri.org/"" />
                  </soap12:Body>
                </soap12:Envelope>";

                // ایجاد HttpWebRequest
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urlAddress);
                request.Method = "POST";
                // No action parameter is added to the content type, so only the body element names
                // the operation. ContentLength is the UTF-8 byte count because the body is written
                // as UTF-8 bytes; a character count would differ once non-ASCII text appears.
                request.ContentType = "application/soap+xml; charset=utf-8";
                request.ContentLength = Encoding.UTF8.GetByteCount(soapEnvelope);

                using (var stream = request.GetRequestStream())
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(soapEnvelope);
                    stream.Write(bytes, 0, bytes.Length);
                }

                // A non-success HTTP status, such as a SOAP fault sent as 500, makes GetResponse
                // throw WebException, so the reply below is parsed only for a successful response.
                using (WebResponse response = request.GetResponse())
                using (var reader = new System.IO.StreamReader(response.GetResponseStream()))
                {
                    string responseContent = reader.ReadToEnd();
                    var xmlDoc = new System.Xml.XmlDocument();
                    // With a null resolver, LoadXml fetches no external DTD or entity that the
                    // response refers to.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(responseContent);

                    var nsmgr = new System.Xml.XmlNamespaceManager(xmlDoc.NameTable);
                    nsmgr.AddNamespace("soap12", "http://www.w3.org/2003/05/soap-envelope");
                    nsmgr.AddNamespace("tns", "http://tempuri.org/");

                    // The // search finds the element at any depth, so only its name and tempuri
                    // namespace matter, not how the response body wraps it.
                    var node = xmlDoc.SelectSingleNode("//tns:GetSettingResult", nsmgr);
                    if (node != null)
                        return node.InnerText;
                    else
                        throw new Exception("نتیجه معتبر در پاسخ وب‌سرویس یافت نشد");
                }
            });
        }

        /// <summary>
        /// Sends the given time to GetBurntCards and returns the reply items as trimmed strings, or
        /// null when the reply holds no non-blank value. A WebException is rewrapped with the
        /// response body, such as a SOAP fault, in its message; anything else, XML parse errors
        /// included, is wrapped with its own message. The exception thrown by the first catch is
        /// not caught again by the second.
        /// </summary>
        public static string[] GetBurntCards(string url, DateTime dateTime)
        {
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                // The time is written in invariant culture as yyyy-MM-ddTHH:mm:ss, with no
                // fraction and no offset, so sub-second parts and the DateTime Kind are not sent.
                string soapEnvelope = $@"<?xml version=""1.0"" encoding=""utf-8""?>
                <soap12:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""
                            xmlns:xsd=""http://www.w3.org/2001/XMLSchema""
                            xmlns:soap12=""http://www.w3.org/2003/05/soap-envelope"">
                <soap12:Body>
                <GetBurntCards xmlns=""http://tempuri.org/"">
                <dateTime>{dateTime.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)}</dateTime>
                </GetBurntCards>
                </soap12:Body>
                </soap12:Envelope>";

                byte[] bytes = Encoding.UTF8.GetBytes(soapEnvelope);

                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/soap+xml; charset=utf-8";
                request.ContentLength = bytes.Length;
                // 15000 ms gives up after 15 seconds waiting on the request; KeepAlive false
                // closes the connection after this single exchange.
                request.Timeout = 15000;
                request.KeepAlive = false;

                using (var stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }

                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    string responseContent = reader.ReadToEnd();

                    var result = new List<string>();
                    var xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(responseContent);

                    var nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
                    nsmgr.AddNamespace("soap", "http://www.w3.org/2003/05/soap-envelope");
                    nsmgr.AddNamespace("t", "http://tempuri.org/");

                    // انتخاب همه عناصر زیر GetBurntCardsResult
                    var nodes = xmlDoc.SelectNodes("//t:GetBurntCardsResult/*", nsmgr);

                    // Child elements of any name count; blank ones are skipped and the rest
                    // trimmed. Example: children " A ", "" and "B" give ["A", "B"].
                    foreach (XmlNode node in nodes)
                    {
                        if (!string.IsNullOrWhiteSpace(node.InnerText))
                        {
                            result.Add(node.InnerText.Trim());
                        }
                    }

                    // برای سازگاری با حالتی که ممکنه Result یک string باشه
                    if (result.Count == 0)
                    {
                        // A result holding plain text has no element children, so the loop adds
                        // nothing and this reads the text instead: a result whose text is X gives
                        // ["X"]. A missing or blank result returns null, not an empty array.
                        var singleNode = xmlDoc.SelectSingleNode("//t:GetBurntCardsResult", nsmgr);
                        if (singleNode != null && !string.IsNullOrWhiteSpace(singleNode.InnerText))
                        {
                            result.Add(singleNode.InnerText.Trim());
                        }
                        else
                        {
                            return null;
                        }
                    }

                    return result.ToArray();
                }
            }
            catch (WebException ex)
            {
                string errorDetails = "";
                if (ex.Response != null)
                {
                    using (var reader = new StreamReader(ex.Response.GetResponseStream()))
                    {
                        errorDetails = reader.ReadToEnd();
                    }
                }

                throw new Exception("خطا در ارتباط با وب ‌سرویس: " + errorDetails, ex);
            }
            catch (Exception ex)
            {
                throw new Exception("خطا در اجرای GetBurntCards: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// The "string" step in the path is qualified with the tempuri namespace, so it matches
        /// items in the service's default namespace.
        /// </summary>
        public static List<string> GetBurntCards1(string urlAddress, DateTime dateTime)
        {
            // Unlike GetBurntCards, no timeout is set, so the HttpWebRequest default of 100
            // seconds applies; values are kept untrimmed with blanks included, a reply with no
            // items yields an empty list rather than null, and errors reach the caller unwrapped.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            string soapEnvelope = string.Format(@"<?xml version=""1.0"" encoding=""utf-8""?>
            <soap12:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""
                             xmlns:xsd=""http://www.w3.org/2001/XMLSchema""
                             xmlns:soap12=""http://www.w3.org/2003/05/soap-envelope"">
              <soap12:Body>
                <GetBurntCards xmlns=""http://tempuri.org/"">
                  <dateTime>{0}</dateTime>
                </GetBurntCards>
              </soap12:Body>
            </soap12:Envelope>", dateTime.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urlAddress);
            request.Method = "POST";
            request.ContentType = "application/soap+xml; charset=utf-8";
            request.ContentLength = Encoding.UTF8.GetByteCount(soapEnvelope);

            using (var stream = request.GetRequestStream())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(soapEnvelope);
                stream.Write(bytes, 0, bytes.Length);
            }

            using (WebResponse response = request.GetResponse())
            using (var reader = new System.IO.StreamReader(response.GetResponseStream()))
            {
                string responseContent = reader.ReadToEnd();
                var xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(responseContent);

                var nsmgr = new System.Xml.XmlNamespaceManager(xmlDoc.NameTable);
                nsmgr.AddNamespace("soap12", "http://www.w3.org/2003/05/soap-envelope");
                nsmgr.AddNamespace("tns", "http://tempuri.org/");

                var nodes = xmlDoc.SelectNodes("//tns:GetBurntCardsResult/tns:string", nsmgr);
                var results = new List<string>();
                foreach (XmlNode node in nodes)
                {
                    results.Add(node.InnerText);
                }

                return results;
            }
        }

        /// <summary>
        /// Calls the GetBalence operation and parses its result as an int. The request element and
        /// the XPath both use the GetBalence spelling, so they must change together. TryParse uses
        /// the current culture with integer style: "42" gives 42, while "4,200", a decimal, an
        /// out-of-range value or an empty result faults the task with the not-found exception.
        /// </summary>
        public static Task<int> GetBalanceAsync(string urlAddress)
        {
            return Task<int>.Factory.StartNew(() =>
            {
                // پروتکل های جدید را فعال کن
                ServicePointManager.SecurityProtocol =
                    SecurityProtocolType.Tls
                    | SecurityProtocolType.Tls11
                    | SecurityProtocolType.Tls12;

                // ساخت SOAP 1.2 Envelope
                string soapEnvelope = @"<?xml version=""1.0"" encoding=""utf-8""?>
                <soap12:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""
                                 xmlns:xsd=""http://www.w3.org/2001/XMLSchema""
                                 xmlns:soap12=""http://www.w3.org/2003/05/soap-envelope"">
                  <soap12:Body>
                    <GetBalence xmlns=""http://tempuri.org/"" />
                  </soap12:Body>
                </soap12:Envelope>";

                // ایجاد HttpWebRequest
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urlAddress);
                request.Method = "POST";
                request.ContentType = "application/soap+xml; charset=utf-8";
                request.ContentLength = Encoding.UTF8.GetByteCount(soapEnvelope);

                using (var stream = request.GetRequestStream())
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(soapEnvelope);
                    stream.Write(bytes, 0, bytes.Length);
                }

                using (WebResponse response = request.GetResponse())
                using (var reader = new System.IO.StreamReader(response.GetResponseStream()))
                {
                    string responseContent = reader.ReadToEnd();
                    var xmlDoc = new System.Xml.XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(responseContent);

                    var nsmgr = new System.Xml.XmlNamespaceManager(xmlDoc.NameTable);
                    nsmgr.AddNamespace("soap12", "http://www.w3.org/2003/05/soap-envelope");
                    nsmgr.AddNamespace("tns", "http://tempuri.org/");

                    var node = xmlDoc.SelectSingleNode("//tns:GetBalenceResult", nsmgr);
                    if (node != null && int.TryParse(node.InnerText, out int balance))
                        return balance;
                    else
                        throw new Exception("نتیجه معتبر در پاسخ وب‌ سرویس یافت نشد");
                }
            });
        }
        /// <summary>
        /// Sends the card list as a cardNumbers array of string elements and returns the long the
        /// service replies with. A null list throws inside the task and faults it; an empty list
        /// sends an empty cardNumbers element.
        /// </summary>
        public static Task<long> RegisterQrCardsAsync(string urlAddress, List<string> cardNumbers)
        {
            return Task<long>.Factory.StartNew(() =>
            {
                // فعال‌سازی پروتکل‌های جدید
                ServicePointManager.SecurityProtocol =
                    SecurityProtocolType.Tls |
                    SecurityProtocolType.Tls11 |
                    SecurityProtocolType.Tls12;

                // ساخت بخش <cardNumbers> به صورت XML داخلی
                StringBuilder cardNumbersBuilder = new StringBuilder();
                // Each card is escaped so characters such as & and < keep the XML well formed:
                // "A&B" becomes <string>A&amp;B</string>. The string elements carry no prefix, so
                // they inherit the tempuri default namespace declared on RegisterQrCards.
                foreach (var card in cardNumbers)
                {
                    cardNumbersBuilder.AppendLine($"<string>{System.Security.SecurityElement.Escape(card)}</string>");
                }

                // ساخت SOAP 1.2 Envelope
                string soapEnvelope = $@"<?xml version=""1.0"" encoding=""utf-8""?>
                <soap12:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""
                                 xmlns:xsd=""http://www.w3.org/2001/XMLSchema""
                                 xmlns:soap12=""http://www.w3.org/2003/05/soap-envelope"">
                  <soap12:Body>
                    <RegisterQrCards xmlns=""http://tempuri.org/"">
                      <cardNumbers>
                        {cardNumbersBuilder}
                      </cardNumbers>
                    </RegisterQrCards>
                  </soap12:Body>
                </soap12:Envelope>";

                // ایجاد درخواست
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urlAddress);
                request.Method = "POST";
                request.ContentType = "application/soap+xml; charset=utf-8";
                request.ContentLength = Encoding.UTF8.GetByteCount(soapEnvelope);

                using (var stream = request.GetRequestStream())
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(soapEnvelope);
                    stream.Write(bytes, 0, bytes.Length);
                }

                using (WebResponse response = request.GetResponse())
                using (var reader = new System.IO.StreamReader(response.GetResponseStream()))
                {
                    string responseContent = reader.ReadToEnd();
                    var xmlDoc = new System.Xml.XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(responseContent);

                    var nsmgr = new System.Xml.XmlNamespaceManager(xmlDoc.NameTable);
                    nsmgr.AddNamespace("soap12", "http://www.w3.org/2003/05/soap-envelope");
                    nsmgr.AddNamespace("tns", "http://tempuri.org/");

                    var node = xmlDoc.SelectSingleNode("//tns:RegisterQrCardsResult", nsmgr);
                    if (node != null && long.TryParse(node.InnerText, out long result))
                        return result;
                    else
                        throw new Exception("نتیجه معتبر در پاسخ وب‌ سرویس یافت نشد");
                }
            });
        }

        /// <summary>
        /// Calls a parameterless operation over SOAP 1.1 and reports the text of the first element
        /// named resultKey in the tempuri namespace. It returns true whenever a response is parsed,
        /// even when no such element exists, leaving resultValue null; any failure, including a
        /// null urlAddress, an HTTP error or bad XML, returns false with the exception message in
        /// resultValue.
        /// </summary>
        public static bool CallWebServiceWithAddress(string urlAddress, string methodName, string resultKey, out string resultValue)
        {
            // فعال‌سازی پروتکل‌های مدرن
            ServicePointManager.SecurityProtocol =
                SecurityProtocolType.Tls |
                SecurityProtocolType.Tls11 |
                SecurityProtocolType.Tls12;

            resultValue = string.Empty;

            try
            {
                string url = urlAddress.Trim();

                // ساخت SOAP 1.1 Envelope
                string soapAction = $"http://tempuri.org/{methodName}";
                // methodName goes unescaped into both the SOAPAction header and the body element
                // name, so it has to be a valid XML element name.
                string soapEnvelope = $@"<?xml version=""1.0"" encoding=""utf-8""?>
                <soap:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""
                               xmlns:xsd=""http://www.w3.org/2001/XMLSchema""
                               xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/"">
                  <soap:Body>
                    <{methodName} xmlns=""http://tempuri.org/"" />
                  </soap:Body>
                </soap:Envelope>";

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // SOAP 1.1 names the operation in the SOAPAction header and uses text/xml, unlike
                // the application/soap+xml content type of the SOAP 1.2 methods above.
                request.Headers.Add("SOAPAction", soapAction);
                request.ContentType = "text/xml; charset=utf-8";
                request.Method = "POST";

                using (var stream = request.GetRequestStream())
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(soapEnvelope);
                    stream.Write(bytes, 0, bytes.Length);
                }

                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    XDocument doc = XDocument.Parse(reader.ReadToEnd());
                    XNamespace ns = "http://tempuri.org/";
                    // Descendants searches the whole document, so resultKey normally names the
                    // operation's result element, for example GetSettingResult; FirstOrDefault
                    // takes the first match in document order.
                    var resultElement = doc.Descendants(ns + resultKey).FirstOrDefault();
                    resultValue = resultElement?.Value;
                    return true;
                }
            }
            catch (Exception ex)
            {
                resultValue = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Converts one raw argument to a proxy parameter type by switching on the type's short
        /// name. Only Byte, Int16, Int32, Int64, DateTime and Boolean have their own case; any
        /// other primitive, such as Double or Char, falls to the default and comes back as a
        /// string, which Invoke then receives unchanged.
        /// </summary>
        private static Object GetArgWithType(Object arg, Type pType)
        {
            DateTime targ;
            switch (pType.Name)
            {
                case "Byte":
                    // Convert with an object argument goes through IConvertible, so the string
                    // "12" and the int 12 both give 12, a null arg gives 0, and an out-of-range
                    // value such as 300 for Byte throws OverflowException.
                    return Convert.ToByte(arg);

                case "Int16":
                    return Convert.ToInt16(arg);

                case "Int32":
                    return Convert.ToInt32(arg);

                case "Int64":
                    return Convert.ToInt64(arg);

                case "DateTime":
                    targ = DateTime.MinValue;
                    try
                    {
                        // Tries the exact day/month/year pattern under the fa-IR culture first; on
                        // a FormatException it falls back to Convert.ToDateTime, which parses with
                        // the current culture. A null arg throws NullReferenceException at
                        // ToString, which this catch does not handle.
                        targ = DateTime.ParseExact(arg.ToString(), "dd/MM/yyyy HH:mm:ss", new System.Globalization.CultureInfo("fa-IR"));
                    }
                    catch (FormatException)
                    {
                        targ = Convert.ToDateTime(arg);
                    }

                    return targ;

                case "Boolean":
                    // Only text equal to "1" gives true: the int 1 and the string "1" do, while
                    // "true", "True" and 2 all give false.
                    return Convert.ToBoolean(arg.ToString().Equals("1"));

                case "String":
                default :
                    return Convert.ToString(arg);
            }
        }
    }
}
