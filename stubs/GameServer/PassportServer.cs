// Stand-in for the game's passport HTTP server on 127.0.0.1: "region" answers the region list,
// "?plat=&ver=&channelId=" the review flag and the login and pay addresses of that region.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    public class PassportServer : IDisposable
    {
        public class Region
        {
            public int plat;
            public string name;
        }

        public readonly List<Region> Regions = new List<Region>
        {
            new Region { plat = 1, name = "亚洲" },
            new Region { plat = 2, name = "Europe" },
        };
        // Versions above the live one are in store review.
        public int LiveVersion = 62;
        public int Requests;
        public int Port { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }

        private TcpListener listener;
        private volatile bool running;

        // Port 0 picks a free port.
        public void Start(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            running = true;
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        void AcceptLoop()
        {
            try
            {
                while (running)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception) when (!running)
            {
            }
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string[] requestLine = (reader.ReadLine() ?? "").Split(' ');
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    Interlocked.Increment(ref Requests);
                    string body = requestLine.Length > 1 ? Answer(requestLine[1]) : null;
                    byte[] data = Encoding.UTF8.GetBytes(body ?? "not found");
                    string head = (body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: "
                        + data.Length + "\r\nConnection: close\r\n\r\n";
                    stream.Write(Encoding.ASCII.GetBytes(head));
                    stream.Write(data);
                }
                catch (IOException)
                {
                }
            }
        }

        string Answer(string target)
        {
            Uri uri = new Uri(new Uri(Url), target);
            if (uri.AbsolutePath == "/region")
            {
                return "[" + string.Join(",", Regions.Select(r => "{\"plat\":" + r.plat + ",\"name\":\"" + r.name + "\"}")) + "]";
            }
            Dictionary<string, string> query = uri.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split('=', 2)).ToDictionary(p => p[0], p => p.Length > 1 ? Uri.UnescapeDataString(p[1]) : "");
            int plat, ver;
            if (uri.AbsolutePath != "/" || !query.ContainsKey("channelId") || !int.TryParse(query.GetValueOrDefault("plat"), out plat)
                || !int.TryParse(query.GetValueOrDefault("ver"), out ver))
            {
                return null;
            }
            // An unknown region answers "0", which the client reads as a failed request.
            if (!Regions.Any(r => r.plat == plat))
            {
                return "0";
            }
            return "{\"isReview\":" + (ver > LiveVersion ? "true" : "false") + ",\"authUrl\":\"127.0.0.1:" + Port + "/auth/" + plat
                + "\",\"iapUrl\":\"http://127.0.0.1:" + Port + "/iap/" + plat + "\"}";
        }

        public void Dispose()
        {
            running = false;
            listener?.Stop();
        }
    }
}
