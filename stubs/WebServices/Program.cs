// Stand-in host for the outside web services the suite calls, which these machines cannot reach.
// One HttpListener on 127.0.0.1 holds every stand-in, each on a port of its own:
//   18081 clientele card provider (SOAP, ClienteleService.asmx)      ClienteleCardProvider.cs
//   18082 Chargon/Dalnotro web API (OAuth token + JSON records)       DalnotroWebApi.cs
//   18083 school service (SOAP, regLogin.asmx)                        SchoolService.cs
//   18084 ETS time-attendance service (JSON)                          EtsTimeAttendanceService.cs
//   18085 data-provider WCF service (SOAP, DataProviderService.svc)   DataProviderService.cs
//   18086 device-info API (JSON, api/DeviceInfo)                      DeviceInfoApi.cs
//   18087 update server (the files of a folder)                       UpdateServer.cs
//   18088 device serial check, always refuses                        LicenceChecks.cs
//   18089 vendor licence/SMS service, always refuses                  LicenceChecks.cs
// State is kept in memory while the program runs. Start: mono WebServices.exe (stop with Ctrl+C).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace WebServices
{
    public static class Program
    {
        public const int ClientelePort = 18081;
        public const int DalnotroPort = 18082;
        public const int SchoolPort = 18083;
        public const int EtsPort = 18084;
        public const int DataProviderPort = 18085;
        public const int DeviceInfoPort = 18086;
        public const int UpdatePort = 18087;
        public const int SerialCheckPort = 18088;
        public const int LicencePort = 18089;

        static readonly Dictionary<int, Action<HttpListenerContext>> Handlers = new Dictionary<int, Action<HttpListenerContext>>
        {
            { ClientelePort, ClienteleCardProvider.Handle },
            { DalnotroPort, DalnotroWebApi.Handle },
            { SchoolPort, SchoolService.Handle },
            { EtsPort, EtsTimeAttendanceService.Handle },
            { DataProviderPort, DataProviderService.Handle },
            { DeviceInfoPort, DeviceInfoApi.Handle },
            { UpdatePort, UpdateServer.Handle },
            { SerialCheckPort, LicenceChecks.HandleSerialCheck },
            { LicencePort, LicenceChecks.HandleLicenceService },
        };

        public static int Main(string[] args)
        {
            var listener = new HttpListener();
            foreach (var port in Handlers.Keys)
                listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            try
            {
                listener.Start();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("WebServices: cannot listen: " + ex.Message);
                return 1;
            }
            Console.WriteLine("WebServices: listening on 127.0.0.1 ports " + string.Join(", ", Handlers.Keys));
            while (listener.IsListening)
            {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Dispatch(context));
            }
            return 0;
        }

        static void Dispatch(HttpListenerContext context)
        {
            try
            {
                Handlers[context.Request.Url.Port](context);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"WebServices: {context.Request.Url}: {ex}");
                try { Reply(context, 500, "text/plain", ex.Message); } catch (Exception) { }
            }
        }

        public static string ReadBody(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
                return reader.ReadToEnd();
        }

        public static void Reply(HttpListenerContext context, int status, string contentType, string body)
        {
            var bytes = Encoding.UTF8.GetBytes(body ?? string.Empty);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }
    }
}
