using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using GameServer;
using Pomelo.DotNetClient;
using SimpleJson;
using Xunit;

namespace Game.Tests
{
    public class NetTests : IDisposable
    {
        private readonly PomeloServer server = new PomeloServer();

        public NetTests()
        {
            server.Dict["connector.entryHandler.entry"] = 1;
            server.Dict["onChat"] = 2;
            server.Start();
        }

        public void Dispose()
        {
            server.Dispose();
        }

        // Pumps the clients as NetUpdate does, once per ~frame, until done or the time is up.
        private static bool Pump(Func<bool> done, params PomeloClient[] clients)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 5000)
            {
                foreach (PomeloClient client in clients)
                    client.update(1f / 60);
                Thread.Sleep(2);
            }
            return done();
        }

        private static List<NetWorkState> Track(PomeloClient client)
        {
            List<NetWorkState> states = new List<NetWorkState>();
            client.NetWorkStateChangedEvent += s => { lock (states) states.Add(s); };
            return states;
        }

        private static bool Has(List<NetWorkState> states, NetWorkState state)
        {
            lock (states)
                return states.Contains(state);
        }

        private static JsonObject Request(PomeloClient client, string route, JsonObject msg)
        {
            JsonObject answer = null;
            client.request(route, msg, m => answer = m);
            Assert.True(Pump(() => answer != null, client));
            return answer;
        }

        [Fact]
        public void TcpClientConnectsRequestsNotifiesGetsPushAndKick()
        {
            PomeloClientTcp client = new PomeloClientTcp();
            List<NetWorkState> states = Track(client);
            bool connected = false;
            client.initClient("127.0.0.1", server.TcpPort, false, () => connected = true);
            Assert.True(Pump(() => connected, client));
            Assert.Equal(new[] { NetWorkState.CONNECTING, NetWorkState.CONNECTED }, states);

            JsonObject answer = Request(client, "connector.entryHandler.entry", new JsonObject { ["uid"] = 7 });
            Assert.Equal(7L, answer["uid"]);
            Assert.Equal(200L, answer["code"]);
            Assert.Equal("connector.entryHandler.entry", answer["route"]);

            client.notify("chat.chatHandler.send", new JsonObject { ["text"] = "hi" });
            Assert.True(Pump(() => server.Notifies.Count > 0, client));
            Assert.Equal("chat.chatHandler.send {\"text\":\"hi\"}", server.Notifies.ToArray()[0]);

            JsonObject pushed = null;
            client.on("onChat", m => pushed = m);
            server.Push("onChat", new JsonObject { ["text"] = "yo" });
            Assert.True(Pump(() => pushed != null, client));
            Assert.Equal("yo", pushed["text"]);

            server.Kick();
            Assert.True(Pump(() => Has(states, NetWorkState.DISCONNECTED_BY_KICK), client));
            Assert.Equal(NetWorkState.DISCONNECTED_BY_KICK, states[states.Count - 1]);
        }

        [Fact]
        public void TcpClientReportsErrorWhenRefused()
        {
            PomeloClientTcp client = new PomeloClientTcp();
            List<NetWorkState> states = Track(client);
            client.initClient("127.0.0.1", TempData.FreePort());
            Assert.True(Pump(() => Has(states, NetWorkState.ERROR), client));
            Assert.Equal(new[] { NetWorkState.CONNECTING, NetWorkState.ERROR }, states);
        }

        [Fact]
        public void TlsClientConnectsRequestsAndDisconnectsItself()
        {
            X509Certificate2 cert = X509CertificateLoader.LoadCertificate(server.Certificate.RawData);
            X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(cert);
            try
            {
                PomeloClientTcp client = new PomeloClientTcp();
                List<NetWorkState> states = Track(client);
                bool connected = false;
                client.initClient("127.0.0.1", server.TlsPort, true, () => connected = true);
                Assert.True(Pump(() => connected, client));
                Assert.Equal(5L, Request(client, "area.playerHandler.move", new JsonObject { ["x"] = 5 })["x"]);
                client.SelfDisconnect();
                Assert.Equal(NetWorkState.DISCONNECTED_BYSELF, states[states.Count - 1]);
            }
            finally
            {
                store.Remove(cert);
                store.Close();
            }
        }

        [Fact]
        public void UdpClientHandshakesAndRequests()
        {
            PomeloClientUdp client = new PomeloClientUdp();
            List<NetWorkState> states = Track(client);
            client.initClient("127.0.0.1", server.UdpPort);
            Assert.Equal(new[] { NetWorkState.CONNECTING, NetWorkState.CONNECTED }, states);
            Assert.Equal("a", Request(client, "connector.entryHandler.entry", new JsonObject { ["name"] = "a" })["name"]);
            client.SelfDisconnect();
        }

        [Fact]
        public void TwoKcpClientsHandshakeAndRequestAtOnceIncludingMessagesOverOneMtu()
        {
            PomeloClientKcp a = new PomeloClientKcp { nKcpConv = 11 };
            PomeloClientKcp b = new PomeloClientKcp { nKcpConv = 12 };
            List<NetWorkState> statesA = Track(a), statesB = Track(b);
            a.initClient("127.0.0.1", server.KcpPort);
            b.initClient("127.0.0.1", server.KcpPort);
            Assert.True(Pump(() => Has(statesA, NetWorkState.CONNECTED) && Has(statesB, NetWorkState.CONNECTED), a, b));

            string big = new string('k', 3000);
            JsonObject answerA = null, answerB = null;
            a.request("connector.entryHandler.entry", new JsonObject { ["text"] = big }, m => answerA = m);
            b.request("connector.entryHandler.entry", new JsonObject { ["text"] = "b" }, m => answerB = m);
            Assert.True(Pump(() => answerA != null && answerB != null, a, b));
            Assert.Equal(big, answerA["text"]);
            Assert.Equal("b", answerB["text"]);
            a.SelfDisconnect();
            b.SelfDisconnect();
        }

        [Fact]
        public void KcpClientReconnectsFourTimesThenTimesOutWhenNothingAnswers()
        {
            using (Socket silent = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                silent.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                PomeloClientKcp client = new PomeloClientKcp();
                List<NetWorkState> states = Track(client);
                client.initClient("127.0.0.1", ((IPEndPoint)silent.LocalEndPoint).Port);
                // The connect timeout counts update calls: 5000 ms is 300 calls at 60 per second.
                for (int i = 0; i < 2000 && !Has(states, NetWorkState.TIMEOUT); i++)
                    client.update(1f / 60);
                NetWorkState c = NetWorkState.CONNECTING;
                Assert.Equal(new[] { c, c, c, c, c, NetWorkState.TIMEOUT }, states);
            }
        }

        [Fact]
        public void NetUpdatePumpsRegisteredTcpClientsAndDisconnectsThemOnDestroy()
        {
            PomeloClientTcp a = new PomeloClientTcp(), b = new PomeloClientTcp();
            List<NetWorkState> statesA = Track(a), statesB = Track(b);
            try
            {
                NetUpdate.Instance.listTcpClient.Add(a);
                NetUpdate.Instance.listTcpClient.Add(b);
                a.initClient("127.0.0.1", server.TcpPort);
                b.initClient("127.0.0.1", server.TcpPort);
                Assert.True(UnityEngine.EngineLoop.RunUntil(() => Has(statesA, NetWorkState.CONNECTED) && Has(statesB, NetWorkState.CONNECTED), 5));
                NetUpdate.Instance.DestroySelf();
                UnityEngine.EngineLoop.Frame();
                Assert.Equal(NetWorkState.DISCONNECTED_BYSELF, statesA[statesA.Count - 1]);
                Assert.Equal(NetWorkState.DISCONNECTED_BYSELF, statesB[statesB.Count - 1]);
            }
            finally
            {
                UnityEngine.EngineLoop.Reset();
            }
        }

        [Fact]
        public void ProtobufEncodesRouteWithProtosAndDecodesItBack()
        {
            JsonObject protos = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(
                "{\"onMove\":{\"id\":{\"option\":\"required\",\"type\":\"uInt32\",\"tag\":1}," +
                "\"dx\":{\"option\":\"optional\",\"type\":\"sInt32\",\"tag\":2}," +
                "\"path\":{\"option\":\"repeated\",\"type\":\"Point\",\"tag\":3}," +
                "\"__messages\":{\"Point\":{\"x\":{\"option\":\"required\",\"type\":\"double\",\"tag\":1}}}}}");
            Pomelo.Protobuf.Protobuf protobuf = new Pomelo.Protobuf.Protobuf(protos, protos);
            JsonObject msg = new JsonObject { ["id"] = 150L, ["dx"] = -2L, ["path"] = new List<object> { new JsonObject { ["x"] = 1.5 } } };
            byte[] bytes = protobuf.encode("onMove", msg);
            Assert.Equal(new byte[] { 0x08, 0x96, 0x01, 0x10, 0x03, 0x1a, 0x09, 0x09 }, bytes[..8]);
            Assert.Equal(msg.ToString(), protobuf.decode("onMove", bytes).ToString());
        }
    }
}
