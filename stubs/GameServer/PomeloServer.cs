// Stand-in for the game's Pomelo servers on 127.0.0.1: handshake, heartbeats, an answer to every request
// (the request's body plus code 200), pushes and kick, over TCP, TLS, UDP and KCP.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using KCP;
using SimpleJson;

namespace GameServer
{
    public class PomeloServer : IDisposable
    {
        public int Heartbeat = 3;
        public JsonObject Dict = new JsonObject();
        public readonly ConcurrentQueue<string> Notifies = new ConcurrentQueue<string>();
        public int TcpPort { get; private set; }
        public int TlsPort { get; private set; }
        public int UdpPort { get; private set; }
        public int KcpPort { get; private set; }
        public X509Certificate2 Certificate { get; private set; }

        private TcpListener tcpListener, tlsListener;
        private Socket udpSocket, kcpSocket;
        private volatile bool running;
        private readonly List<Thread> threads = new List<Thread>();
        private readonly List<Session> sessions = new List<Session>();
        private readonly Dictionary<EndPoint, Session> udpSessions = new Dictionary<EndPoint, Session>();
        private readonly Dictionary<EndPoint, KcpSession> kcpSessions = new Dictionary<EndPoint, KcpSession>();
        private static readonly ConcurrentDictionary<IntPtr, KcpSession> kcpByHandle = new ConcurrentDictionary<IntPtr, KcpSession>();
        private static readonly stkcp_output kcpOutput = KcpOutput;

        // Port 0 picks a free port.
        public void Start(int tcpPort = 0, int tlsPort = 0, int udpPort = 0, int kcpPort = 0)
        {
            running = true;
            Certificate = CreateCertificate();
            tcpListener = new TcpListener(IPAddress.Loopback, tcpPort);
            tcpListener.Start();
            TcpPort = ((IPEndPoint)tcpListener.LocalEndpoint).Port;
            tlsListener = new TcpListener(IPAddress.Loopback, tlsPort);
            tlsListener.Start();
            TlsPort = ((IPEndPoint)tlsListener.LocalEndpoint).Port;
            udpSocket = BindUdp(udpPort);
            UdpPort = ((IPEndPoint)udpSocket.LocalEndPoint).Port;
            kcpSocket = BindUdp(kcpPort);
            KcpPort = ((IPEndPoint)kcpSocket.LocalEndPoint).Port;
            Run(() => AcceptLoop(tcpListener, false));
            Run(() => AcceptLoop(tlsListener, true));
            Run(UdpLoop);
            Run(KcpLoop);
            Run(KcpUpdateLoop);
        }

        static Socket BindUdp(int port)
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.Bind(new IPEndPoint(IPAddress.Loopback, port));
            return socket;
        }

        static X509Certificate2 CreateCertificate()
        {
            using (RSA key = RSA.Create(2048))
            {
                CertificateRequest req = new CertificateRequest("CN=GameServer stand-in", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                SubjectAlternativeNameBuilder san = new SubjectAlternativeNameBuilder();
                san.AddIpAddress(IPAddress.Loopback);
                san.AddDnsName("localhost");
                req.CertificateExtensions.Add(san.Build());
                req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                using (X509Certificate2 cert = req.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(30)))
                    return X509CertificateLoader.LoadPkcs12(cert.Export(X509ContentType.Pkcs12), null);
            }
        }

        void Run(ThreadStart start)
        {
            Thread thread = new Thread(start) { IsBackground = true };
            lock (threads)
                threads.Add(thread);
            thread.Start();
        }

        public void Push(string route, JsonObject msg)
        {
            foreach (Session session in Sessions())
            {
                if (session.working)
                    session.Push(route, msg);
            }
        }

        public void Kick()
        {
            foreach (Session session in Sessions())
                session.Kick();
        }

        Session[] Sessions()
        {
            lock (sessions)
                return sessions.ToArray();
        }

        void AddSession(Session session)
        {
            lock (sessions)
                sessions.Add(session);
        }

        void AcceptLoop(TcpListener listener, bool tls)
        {
            try
            {
                while (running)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    Run(() => TcpLoop(client, tls));
                }
            }
            catch (Exception) when (!running)
            {
            }
        }

        void TcpLoop(TcpClient client, bool tls)
        {
            Stream stream = client.GetStream();
            StreamSession session = new StreamSession(this, client, stream);
            try
            {
                if (tls)
                {
                    SslStream ssl = new SslStream(stream, false);
                    ssl.AuthenticateAsServer(Certificate, false, false);
                    session.stream = stream = ssl;
                }
                AddSession(session);
                byte[] buf = new byte[64 * 1024];
                int n;
                while (running && (n = stream.Read(buf, 0, buf.Length)) > 0)
                    session.Receive(buf, n);
            }
            catch (Exception)
            {
            }
            session.Close();
        }

        void UdpLoop()
        {
            byte[] buf = new byte[64 * 1024];
            try
            {
                while (running)
                {
                    EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    int n = udpSocket.ReceiveFrom(buf, ref from);
                    Session session;
                    lock (udpSessions)
                    {
                        if (!udpSessions.TryGetValue(from, out session))
                        {
                            udpSessions[from] = session = new UdpSession(this, udpSocket, from);
                            AddSession(session);
                        }
                    }
                    session.Receive(buf, n);
                }
            }
            catch (Exception) when (!running)
            {
            }
        }

        // One KCP object per client address, its conv taken from the first segment.
        void KcpLoop()
        {
            byte[] buf = new byte[64 * 1024];
            try
            {
                while (running)
                {
                    EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    int n = kcpSocket.ReceiveFrom(buf, ref from);
                    if (n < 24)
                        continue;
                    KcpSession session;
                    lock (kcpSessions)
                    {
                        if (!kcpSessions.TryGetValue(from, out session))
                        {
                            kcpSessions[from] = session = new KcpSession(this, kcpSocket, from, BitConverter.ToUInt32(buf, 0));
                            kcpByHandle[session.handle] = session;
                            AddSession(session);
                        }
                    }
                    session.Input(buf, n);
                }
            }
            catch (Exception) when (!running)
            {
            }
        }

        void KcpUpdateLoop()
        {
            while (running)
            {
                KcpSession[] all;
                lock (kcpSessions)
                {
                    all = new KcpSession[kcpSessions.Count];
                    kcpSessions.Values.CopyTo(all, 0);
                }
                foreach (KcpSession session in all)
                    session.Update((uint)Environment.TickCount64);
                Thread.Sleep(10);
            }
        }

        static int KcpOutput(IntPtr buf, int len, IntPtr handle, IntPtr user)
        {
            KcpSession session;
            if (kcpByHandle.TryGetValue(handle, out session))
            {
                byte[] data = new byte[len];
                Marshal.Copy(buf, data, 0, len);
                try
                {
                    session.socket.SendTo(data, session.remote);
                }
                catch (Exception)
                {
                }
            }
            return len;
        }

        public void Dispose()
        {
            if (!running)
                return;
            running = false;
            tcpListener.Stop();
            tlsListener.Stop();
            udpSocket.Close();
            kcpSocket.Close();
            foreach (Session session in Sessions())
                session.Close();
            Thread[] all;
            lock (threads)
                all = threads.ToArray();
            foreach (Thread thread in all)
                thread.Join(2000);
        }

        // One client: reassembles packages ([type][3-byte length][body]) and answers them.
        abstract class Session
        {
            protected readonly PomeloServer server;
            public volatile bool working;
            private readonly MemoryStream pending = new MemoryStream();

            protected Session(PomeloServer server)
            {
                this.server = server;
            }

            protected abstract void Send(byte[] package);

            public virtual void Close()
            {
            }

            public void Receive(byte[] data, int count)
            {
                pending.Write(data, 0, count);
                byte[] buf = pending.GetBuffer();
                int offset = 0, length = (int)pending.Length;
                while (length - offset >= 4)
                {
                    int bodyLength = (buf[offset + 1] << 16) + (buf[offset + 2] << 8) + buf[offset + 3];
                    if (length - offset - 4 < bodyLength)
                        break;
                    byte[] body = new byte[bodyLength];
                    Buffer.BlockCopy(buf, offset + 4, body, 0, bodyLength);
                    Handle(buf[offset], body);
                    offset += 4 + bodyLength;
                }
                byte[] rest = new byte[length - offset];
                Buffer.BlockCopy(buf, offset, rest, 0, rest.Length);
                pending.SetLength(0);
                pending.Write(rest, 0, rest.Length);
            }

            static byte[] Package(int type, byte[] body)
            {
                byte[] package = new byte[4 + body.Length];
                package[0] = (byte)type;
                package[1] = (byte)(body.Length >> 16);
                package[2] = (byte)(body.Length >> 8);
                package[3] = (byte)body.Length;
                Buffer.BlockCopy(body, 0, package, 4, body.Length);
                return package;
            }

            void Handle(int type, byte[] body)
            {
                // Whatever the client's handshake body holds, this stub answers code 200 with the
                // heartbeat and Dict. A Pomelo server can check the client's type and version in
                // that body and answer an old client with an error code instead.
                if (type == 1)
                {
                    JsonObject sys = new JsonObject();
                    sys["heartbeat"] = server.Heartbeat;
                    sys["dict"] = server.Dict;
                    JsonObject msg = new JsonObject();
                    msg["code"] = 200;
                    msg["sys"] = sys;
                    msg["user"] = new JsonObject();
                    Send(Package(1, Encoding.UTF8.GetBytes(msg.ToString())));
                }
                else if (type == 2)
                {
                    working = true;
                }
                else if (type == 3)
                {
                    // Heartbeats here, like the data packages below, are answered even before the
                    // client's handshake ack; a Pomelo server ignores both until the ack has moved
                    // the connection to its working state.
                    Send(Package(3, new byte[0]));
                }
                else if (type == 4)
                {
                    HandleMessage(body);
                }
            }

            // Message: flag (type << 1 | route compressed), varint id for requests, route, JSON body.
            void HandleMessage(byte[] buf)
            {
                int offset = 0;
                byte flag = buf[offset++];
                int msgType = (flag >> 1) & 0x07;
                uint id = 0;
                if (msgType == 0)
                {
                    for (int shift = 0; ; shift += 7)
                    {
                        byte b = buf[offset++];
                        id |= (uint)(b & 0x7f) << shift;
                        if ((b & 0x80) == 0)
                            break;
                    }
                }
                string route;
                if ((flag & 1) == 1)
                {
                    int code = (buf[offset] << 8) + buf[offset + 1];
                    offset += 2;
                    route = null;
                    foreach (KeyValuePair<string, object> pair in server.Dict)
                    {
                        if (Convert.ToInt32(pair.Value) == code)
                            route = pair.Key;
                    }
                }
                else
                {
                    int length = buf[offset++];
                    route = Encoding.UTF8.GetString(buf, offset, length);
                    offset += length;
                }
                JsonObject msg = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(Encoding.UTF8.GetString(buf, offset, buf.Length - offset));
                if (msgType == 1)
                {
                    server.Notifies.Enqueue(route + " " + msg);
                    return;
                }
                msg["code"] = 200;
                msg["route"] = route;
                List<byte> answer = new List<byte> { 0x04 };
                do
                {
                    byte b = (byte)(id & 0x7f);
                    id >>= 7;
                    answer.Add(id > 0 ? (byte)(b | 0x80) : b);
                } while (id > 0);
                answer.AddRange(Encoding.UTF8.GetBytes(msg.ToString()));
                Send(Package(4, answer.ToArray()));
            }

            public void Push(string route, JsonObject msg)
            {
                List<byte> body = new List<byte>();
                if (server.Dict.ContainsKey(route))
                {
                    int code = Convert.ToInt32(server.Dict[route]);
                    body.AddRange(new byte[] { 0x07, (byte)(code >> 8), (byte)code });
                }
                else
                {
                    byte[] name = Encoding.UTF8.GetBytes(route);
                    body.Add(0x06);
                    body.Add((byte)name.Length);
                    body.AddRange(name);
                }
                body.AddRange(Encoding.UTF8.GetBytes(msg.ToString()));
                Send(Package(4, body.ToArray()));
            }

            public virtual void Kick()
            {
                Send(Package(5, Encoding.UTF8.GetBytes("{\"reason\":\"kick\"}")));
                // Only StreamSession also shuts its socket down after the kick. UDP and KCP
                // sessions stay registered and keep answering, whereas a Pomelo server disconnects
                // a client it kicks.
                working = false;
            }
        }

        class StreamSession : Session
        {
            private readonly TcpClient client;
            public Stream stream;

            public StreamSession(PomeloServer server, TcpClient client, Stream stream) : base(server)
            {
                this.client = client;
                this.stream = stream;
            }

            protected override void Send(byte[] package)
            {
                lock (this)
                    stream.Write(package, 0, package.Length);
            }

            // The client reads the kick, then closes its side, which ends this session's loop.
            public override void Kick()
            {
                base.Kick();
                client.Client.Shutdown(SocketShutdown.Send);
            }

            public override void Close()
            {
                working = false;
                client.Close();
            }
        }

        class UdpSession : Session
        {
            private readonly Socket socket;
            private readonly EndPoint remote;

            public UdpSession(PomeloServer server, Socket socket, EndPoint remote) : base(server)
            {
                this.socket = socket;
                this.remote = remote;
            }

            protected override void Send(byte[] package)
            {
                socket.SendTo(package, remote);
            }
        }

        class KcpSession : Session
        {
            public readonly Socket socket;
            public readonly EndPoint remote;
            public readonly IntPtr handle;
            private readonly byte[] buffer = new byte[256 * 1024];
            private bool released;

            public KcpSession(PomeloServer server, Socket socket, EndPoint remote, uint conv) : base(server)
            {
                this.socket = socket;
                this.remote = remote;
                handle = kcp.istkcp_create(conv, IntPtr.Zero);
                kcp.istkcp_setoutput(handle, kcpOutput);
                kcp.istkcp_wndsize(handle, 64, 64);
                kcp.istkcp_nodelay(handle, 1, 10, 2, 1);
                kcp.istkcp_setmtu(handle, 512);
            }

            public void Input(byte[] data, int size)
            {
                lock (this)
                {
                    if (!released)
                        kcp.istkcp_input(handle, data, size);
                }
            }

            public void Update(uint now)
            {
                lock (this)
                {
                    if (released)
                        return;
                    kcp.istkcp_update(handle, now);
                    while (kcp.istkcp_peeksize(handle) > 0)
                        Receive(buffer, kcp.istkcp_recv(handle, buffer, buffer.Length));
                }
            }

            protected override void Send(byte[] package)
            {
                lock (this)
                {
                    if (released)
                        return;
                    kcp.istkcp_send(handle, package, package.Length);
                    kcp.istkcp_flush(handle);
                }
            }

            public override void Close()
            {
                lock (this)
                {
                    if (released)
                        return;
                    released = true;
                    kcpByHandle.TryRemove(handle, out _);
                    kcp.istkcp_release(handle);
                }
            }
        }
    }
}
