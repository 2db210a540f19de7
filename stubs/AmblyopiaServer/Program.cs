// Stand-in for the vendor's game server (TCP, one JSON line per message) and for its update download server (HTTP).
// Usage: AmblyopiaServer [tcpPort] [httpPort] [wwwDir]; the port defaults come from Configuration.json (Config.Port and the
// port of Url), the files served over HTTP from the www folder beside the program.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace AmblyopiaServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string dir = AppContext.BaseDirectory;
            var config = JObject.Parse(File.ReadAllText(Path.Combine(dir, "Configuration.json")));
            int tcpPort = args.Length > 0 ? int.Parse(args[0]) : (int)config["Config"]["Port"];
            int httpPort = args.Length > 1 ? int.Parse(args[1]) : new Uri((string)config["Url"]).Port;

            var server = new GameServer(JObject.Parse(File.ReadAllText(Path.Combine(dir, "seed.json"))));
            string www = args.Length > 2 ? args[2] : Path.Combine(dir, "www");
            var http = new Thread(() => ServeHttp(httpPort, www)) { IsBackground = true };
            http.Start();

            var listener = new TcpListener(IPAddress.Loopback, tcpPort);
            listener.Start();
            Console.WriteLine($"AmblyopiaServer: game server on 127.0.0.1:{tcpPort}, update files on http://127.0.0.1:{httpPort}/");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                var session = new Session(server, client);
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }

        /// <summary>Serves the files of the www folder (GET only).</summary>
        static void ServeHttp(int port, string root)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            string full = Path.GetFullPath(root);
            while (true)
            {
                var context = listener.GetContext();
                var path = Path.GetFullPath(Path.Combine(full, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
                var response = context.Response;
                bool found = path.StartsWith(full) && File.Exists(path);
                if (!found) response.StatusCode = 404;
                Console.WriteLine($"HTTP {context.Request.HttpMethod} {context.Request.Url.AbsolutePath} {response.StatusCode}");
                if (found)
                {
                    byte[] body = File.ReadAllBytes(path);
                    response.ContentLength64 = body.Length;
                    response.OutputStream.Write(body, 0, body.Length);
                }
                response.Close();
            }
        }
    }
}
