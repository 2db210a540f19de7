using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json.Linq;

namespace Amblyopia.Tests.Driver
{
    /// <summary>
    /// Runs stubs/AmblyopiaServer on free ports, serving a copy of its www folder pointed at those ports.
    /// </summary>
    public sealed class ServerStandIn : IDisposable
    {
        readonly Process process;
        readonly string logFile;

        public int Port { get; }
        public int HttpPort { get; }
        public string Www { get; }

        public ServerStandIn(string www, int port, int httpPort)
        {
            Www = www;
            Port = port;
            HttpPort = httpPort;
            // the server's output goes straight to a file: a line it writes before answering is there when the answer arrives
            logFile = Path.Combine(www, "..", Path.GetFileName(www) + ".log");
            File.Delete(logFile); // a server started again on the same folder is up once its own first line is there
            var info = new ProcessStartInfo("/bin/sh") { UseShellExecute = false };
            foreach (var arg in new[] { "-c", "exec dotnet \"$0\" \"$@\" > \"" + logFile + "\"", Repo.ServerDll, port.ToString(), httpPort.ToString(), www })
                info.ArgumentList.Add(arg);
            process = Process.Start(info);
            var watch = Stopwatch.StartNew();
            // The "AmblyopiaServer:" line marks the server ready. After 30 s it throws with
            // whatever the log holds.
            while (!Log.Contains("AmblyopiaServer:"))
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(30)) throw new TimeoutException("server stand-in did not start:\n" + Log);
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>Starts a server with a fresh store; <paramref name="prepareWww"/> may change the files it serves.</summary>
        public static ServerStandIn Start(Action<string> prepareWww = null)
        {
            string www = Repo.TempFolder("www");
            Repo.CopyFolder(Path.Combine(Repo.Root, "stubs", "AmblyopiaServer", "www"), www);
            int port = FreePort(), httpPort = FreePort();
            Repo.PointConfigurationAt(Path.Combine(www, "Configuration.json"), port, httpPort);
            prepareWww?.Invoke(www);
            return new ServerStandIn(www, port, httpPort);
        }

        public string Log
        {
            get
            {
                if (!File.Exists(logFile)) return "";
                // ReadWrite sharing, since the server keeps the file open for writing.
                using var stream = new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                return new StreamReader(stream).ReadToEnd();
            }
        }

        /// <summary>A test's own request to the stand-in's store (setCount, registerCard, markCardPaid).</summary>
        public JObject Admin(params object[] args)
        {
            using var client = new TcpClient("127.0.0.1", Port);
            var stream = client.GetStream();
            // One JSON line with method __test; the args become a JSON array.
            var request = new JObject { ["method"] = "__test", ["args"] = JArray.FromObject(args) };
            byte[] bytes = Encoding.UTF8.GetBytes(request.ToString(Newtonsoft.Json.Formatting.None) + "\n");
            stream.Write(bytes, 0, bytes.Length);
            using var reader = new StreamReader(stream, Encoding.UTF8);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var reply = JObject.Parse(line);
                // Other lines are skipped. The reply's data is itself a JSON string, parsed again;
                // if the connection closes first, IOException follows.
                if ((int)reply["protocol"] == -1) return JObject.Parse((string)reply["data"]);
            }
            throw new IOException("no reply to " + request);
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // Kills only a running process, but waits for exit either way.
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
            process.Dispose();
        }
    }
}
