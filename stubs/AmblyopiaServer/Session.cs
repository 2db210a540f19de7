// Stand-in for the game server's side of one client connection: reads request lines, writes ModelCallback envelopes
// {"protocol": N, "code": C, "data": "<JSON text>"} and pings the client with protocol 0 every HeartSeconds.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AmblyopiaServer
{
    public class Session
    {
        const int HeartSeconds = 10;

        readonly GameServer server;
        readonly TcpClient client;
        readonly StreamWriter writer;

        /// <summary>The logged-in user's id, 0 before login.</summary>
        public uint UserId;

        public Session(GameServer server, TcpClient client)
        {
            this.server = server;
            this.client = client;
            writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
        }

        public void Run()
        {
            var heart = new Timer(_ => Send(0, null), null, HeartSeconds * 1000, HeartSeconds * 1000);
            try
            {
                var reader = new StreamReader(client.GetStream(), new UTF8Encoding(false));
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0) continue;
                    JObject request;
                    try
                    {
                        request = JObject.Parse(line);
                    }
                    catch (JsonException)
                    {
                        Console.WriteLine("bad request line: " + line);
                        continue;
                    }
                    server.Handle(this, (string)request["method"], request["args"] as JArray ?? new JArray());
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            heart.Dispose();
            server.Left(this);
            client.Close();
        }

        /// <summary>Sends one envelope; data (any object, or null) is sent as JSON text.</summary>
        public void Send(int protocol, object data, int code = 0)
        {
            string text = data == null ? null : JsonConvert.SerializeObject(data);
            string line = JsonConvert.SerializeObject(new JObject { ["protocol"] = protocol, ["code"] = code, ["data"] = text });
            lock (writer)
            {
                try
                {
                    writer.WriteLine(line);
                }
                catch (Exception)
                {
                    client.Close();
                }
            }
        }

        public void Close()
        {
            client.Close();
        }
    }
}
