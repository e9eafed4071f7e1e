// Stand-in for the update server the manager and the service download their updates from
// (AutoUpdateFullPath + file name: a HEAD to see that the file exists, then a GET of a version .txt
// or an update archive). Serves the files of the folder in appSettings UpdateFolder (default
// "updates", relative to the current directory), 404 for anything else.
// Address: http://127.0.0.1:18087/<file>
using System;
using System.Configuration;
using System.IO;
using System.Net;

namespace WebServices
{
    public static class UpdateServer
    {
        public static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var root = Path.GetFullPath(ConfigurationManager.AppSettings["UpdateFolder"] ?? "updates");
            var file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/')));
            if ((request.HttpMethod != "GET" && request.HttpMethod != "HEAD") ||
                !file.StartsWith(root + Path.DirectorySeparatorChar) || !File.Exists(file))
            {
                Program.Reply(context, 404, "text/plain", "not found");
                return;
            }
            var response = context.Response;
            response.StatusCode = 200;
            response.ContentType = file.EndsWith(".txt", StringComparison.OrdinalIgnoreCase) ? "text/plain" : "application/octet-stream";
            response.ContentLength64 = new FileInfo(file).Length;
            if (request.HttpMethod == "GET")
                using (var stream = File.OpenRead(file))
                    stream.CopyTo(response.OutputStream);
            response.OutputStream.Close();
        }
    }
}
