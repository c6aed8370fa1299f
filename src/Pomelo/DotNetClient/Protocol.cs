/*
 * Runs the Pomelo session over one transporter through the states start, handshaking, working and
 * closed. start sends the handshake. When the server's reply arrives, processHandshakeData builds
 * the MessageProtocol, starts the heartbeat, sends the ack and switches to working; only from then
 * on are data messages sent or decoded. Responses and pushes are passed on to the PomeloClient,
 * and a kick, a lost transport or an unanswered heartbeat closes the client through its
 * disconnect.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Networks;
using SimpleJson;

namespace Pomelo.DotNetClient
{
    /// <summary>
    /// The Pomelo protocol over one transporter: handshake, heartbeat, data messages and kick.
    /// </summary>
    public class Protocol
    {
        public STTransporterSSL transporter;
        private MessageProtocol messageProtocol;
        private ProtocolState state;
        private HandShakeService handshake;
        private HeartBeatService heartBeatService;
        private PomeloClient pc;

        public Protocol(PomeloClient pc, Socket socket, bool isTcp, EndPoint remote, IntPtr kcpHandle)
        {
            this.pc = pc;
            transporter = new STTransporterSSL();
            // The transporter hands each received package to processMessage, reports a closed
            // connection to onDisconnect and calls resetTimeout on each package, so the heartbeat
            // check sees any traffic.
            transporter.Init(socket, processMessage, pc.host, kcpHandle, isTcp, remote, pc.mIsTcpEncpry);
            transporter.OnClosed = onDisconnect;
            handshake = new HandShakeService(this);
            heartBeatService = new HeartBeatService(this);
            transporter.ResetHeartBeatHandle = heartBeatService.resetTimeout;
            state = ProtocolState.start;
        }

        internal PomeloClient getPomeloClient()
        {
            return pc;
        }

        internal void start(JsonObject user, Action<JsonObject> callback)
        {
            transporter.start();
            // The handshake goes out while state is still start; send for package types refuses
            // only when closed.
            handshake.request(user, callback);
            state = ProtocolState.handshaking;
        }

        internal void send(string route, JsonObject msg)
        {
            send(route, 0, msg);
        }

        internal void send(string route, uint id, JsonObject msg)
        {
            // Requests and notifies made before the handshake ends, or after closing, are dropped
            // without error; a request's callback is still stored by PomeloClient.
            if (state != ProtocolState.working)
            {
                return;
            }
            send(PackageType.PKG_DATA, messageProtocol.encode(route, id, msg));
        }

        internal void send(PackageType type, byte[] body)
        {
            if (state == ProtocolState.closed)
            {
                return;
            }
            transporter.send(PackageProtocol.encode(type, body));
        }

        internal void processMessage(byte[] bytes)
        {
            if (state == ProtocolState.closed)
            {
                return;
            }
            Package pkg = PackageProtocol.decode(bytes);
            // A handshake is accepted only while waiting for one, and data only once working; a
            // kick closes the client in any open state, and other package types, heartbeats
            // included, are not handled here.
            if (pkg.type == PackageType.PKG_HANDSHAKE && state == ProtocolState.handshaking)
            {
                processHandshakeData((JsonObject)SimpleJson.SimpleJson.DeserializeObject(Encoding.UTF8.GetString(pkg.body)));
            }
            else if (pkg.type == PackageType.PKG_DATA && state == ProtocolState.working)
            {
                pc.processMessage(messageProtocol.decode(pkg.body));
            }
            else if (pkg.type == PackageType.PKG_KICK)
            {
                pc.disconnect(NetWorkState.DISCONNECTED_BY_KICK);
            }
        }

        private void processHandshakeData(JsonObject msg)
        {
            // Code 200 and a sys object are required; otherwise the exception leaves the state at
            // handshaking.
            if (!msg.ContainsKey("code") || !msg.ContainsKey("sys") || Convert.ToInt32(msg["code"]) != 200)
            {
                throw new Exception("Handshake error! Please check your handshake config.");
            }
            JsonObject sys = (JsonObject)msg["sys"];
            // A missing dict or protos gives empty tables, so every route is sent as text and
            // every payload as JSON.
            JsonObject dict = sys.ContainsKey("dict") ? (JsonObject)sys["dict"] : new JsonObject();
            JsonObject protos = sys.ContainsKey("protos") ? (JsonObject)sys["protos"] : new JsonObject();
            JsonObject serverProtos = protos.ContainsKey("server") ? (JsonObject)protos["server"] : new JsonObject();
            JsonObject clientProtos = protos.ContainsKey("client") ? (JsonObject)protos["client"] : new JsonObject();
            messageProtocol = new MessageProtocol(dict, serverProtos, clientProtos);

            // No heartbeat value means interval 0, which turns heartbeats off.
            heartBeatService.start(sys.ContainsKey("heartbeat") ? Convert.ToInt32(sys["heartbeat"]) : 0);
            handshake.ack();
            // Set after messageProtocol exists, since data is only encoded and decoded in working,
            // and before the callback, so the callback can already send requests.
            state = ProtocolState.working;
            handshake.invokeCallback(msg.ContainsKey("user") ? (JsonObject)msg["user"] : new JsonObject());
        }

        // Called each frame: dispatches the received packages, then sends a due heartbeat.
        internal void update()
        {
            transporter.Update();
            if (state == ProtocolState.working)
            {
                heartBeatService.update();
            }
        }

        private void onDisconnect(object sender, int result, string msg)
        {
            // Skipped after close, so a shutdown the client started reports nothing further.
            if (state != ProtocolState.closed)
            {
                pc.disconnect(NetWorkState.DISCONNECTED);
            }
        }

        internal void close()
        {
            // Set to closed first, so processMessage and onDisconnect ignore whatever the
            // transporter reports while it closes.
            state = ProtocolState.closed;
            transporter.close();
        }
    }

    public class HandShakeService
    {
        public const string Version = "0.3.0";
        public const string Type = "unity-socket";

        private Protocol protocol;
        private Action<JsonObject> callback;

        public HandShakeService(Protocol protocol)
        {
            this.protocol = protocol;
        }

        public void request(JsonObject user, Action<JsonObject> callback)
        {
            // The handshake body is JSON with sys holding Version and Type, plus user, which is an
            // empty object when null.
            JsonObject sys = new JsonObject();
            sys["version"] = Version;
            sys["type"] = Type;
            JsonObject msg = new JsonObject();
            msg["sys"] = sys;
            msg["user"] = user ?? new JsonObject();
            // Kept until processHandshakeData calls invokeCallback with the server's user data.
            this.callback = callback;
            protocol.send(PackageType.PKG_HANDSHAKE, Encoding.UTF8.GetBytes(msg.ToString()));
        }

        internal void invokeCallback(JsonObject data)
        {
            if (callback != null)
            {
                callback(data);
            }
        }

        public void ack()
        {
            protocol.send(PackageType.PKG_HANDSHAKE_ACK, new byte[0]);
        }
    }

    /// <summary>
    /// Sends a heartbeat every interval seconds the server gave (0 = none). When a heartbeat has drawn
    /// no package for twice the interval, the connection is taken as lost.
    /// </summary>
    public class HeartBeatService
    {
        private Protocol protocol;
        private long interval;
        private long lastSend;
        private long lastReceive;

        public HeartBeatService(Protocol protocol)
        {
            this.protocol = protocol;
        }

        internal void start(int seconds)
        {
            // Seconds from the handshake become milliseconds; both marks start at now, so the
            // first heartbeat goes out one interval later.
            interval = seconds * 1000L;
            lastSend = lastReceive = Environment.TickCount64;
        }

        // Runs on the receiving thread for every package.
        public void resetTimeout()
        {
            lastReceive = Environment.TickCount64;
        }

        internal void update()
        {
            long now = Environment.TickCount64;
            if (interval <= 0)
            {
                return;
            }
            // A heartbeat was sent and no package has come since.
            if (lastReceive < lastSend)
            {
                // Example with an interval of 10 s: a heartbeat unanswered for more than 20,000 ms
                // disconnects; any package received meanwhile cancels this.
                if (now - lastSend > interval * 2)
                {
                    protocol.getPomeloClient().disconnect(NetWorkState.DISCONNECTED);
                }
            }
            else if (now - lastSend >= interval)
            {
                // Reached only when the last send was answered, so at most one heartbeat is
                // outstanding.
                lastSend = now;
                protocol.send(PackageType.PKG_HEARTBEAT, new byte[0]);
            }
        }
    }
}
