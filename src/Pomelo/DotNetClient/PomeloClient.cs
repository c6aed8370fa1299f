using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SimpleJson;

namespace Pomelo.DotNetClient
{
    /// <summary>
    /// Base of the TCP, UDP and KCP clients. Nothing runs by itself: update is called once per frame,
    /// and received messages, heartbeats and callbacks are handled there on the caller's thread.
    /// </summary>
    public class PomeloClient : IDisposable
    {
        public event Action<NetWorkState> NetWorkStateChangedEvent;

        protected NetWorkState netWorkState = NetWorkState.CLOSED;
        protected EventManager eventManager;
        protected Socket socket;
        protected Protocol protocol;
        protected bool disposed = false;
        protected uint reqId = 1;

        protected ManualResetEvent timeoutEvent = new ManualResetEvent(false);
        protected int timeoutMSec = 8000;
        protected int connectTimeoutMSec = 5000;
        protected int reConnectTimes = 0;

        protected int nDnsTimes = 0;
        protected IPHostEntry hostEntry;
        protected int m_nCurrentAddress = 0;
        protected internal string host;
        protected int port;
        protected internal bool mIsTcpEncpry;

        /// <summary>
        /// Keeps host, port and encryption and resolves the host (up to three DNS tries). A literal
        /// address is used as it is. hostEntry stays null when nothing resolves.
        /// </summary>
        public virtual void initClient(string host, int port, bool isTcpEncrypt = false, Action callback = null)
        {
            this.host = host;
            this.port = port;
            mIsTcpEncpry = isTcpEncrypt;
            disposed = false;

            IPAddress address;
            hostEntry = null;
            if (IPAddress.TryParse(host, out address))
            {
                hostEntry = new IPHostEntry { HostName = host, AddressList = new IPAddress[] { address } };
            }
            while (hostEntry == null && nDnsTimes < 3)
            {
                nDnsTimes++;
                try
                {
                    hostEntry = Dns.GetHostEntry(host);
                }
                catch (SocketException)
                {
                }
            }
            if (hostEntry != null && m_nCurrentAddress >= hostEntry.AddressList.Length)
            {
                m_nCurrentAddress = 0;
            }
        }

        protected void NetWorkChanged(NetWorkState state)
        {
            netWorkState = state;
            if (NetWorkStateChangedEvent != null)
            {
                NetWorkStateChangedEvent(state);
            }
        }

        /// <summary>
        /// Starts the Pomelo handshake on the connected socket; handshakeCallback gets the server's
        /// user data once the handshake is done.
        /// </summary>
        public bool connect(JsonObject user, Action<JsonObject> handshakeCallback)
        {
            m_nCurrentAddress = 0;
            protocol.start(user, handshakeCallback);
            return true;
        }

        public void request(string route, JsonObject msg, Action<JsonObject> action)
        {
            eventManager.AddCallBack(reqId, action);
            protocol.send(route, reqId, msg);
            reqId++;
        }

        public void notify(string route, JsonObject msg)
        {
            protocol.send(route, msg);
        }

        public void on(string eventName, Action<JsonObject> action)
        {
            eventManager.AddOnEvent(eventName, action);
        }

        internal void processMessage(Message msg)
        {
            if (msg.type == MessageType.MSG_RESPONSE)
            {
                eventManager.InvokeCallBack(msg.id, msg.data);
            }
            else if (msg.type == MessageType.MSG_PUSH)
            {
                eventManager.InvokeOnEvent(msg.route, msg.data);
            }
        }

        public virtual void update(float time)
        {
            if (protocol != null)
            {
                protocol.update();
            }
        }

        /// <summary>
        /// Waits up to msec for timeoutEvent, dispatching received packages meanwhile so a handshake
        /// answered during the wait can complete. False when the time ran out.
        /// </summary>
        protected bool WaitConnected(int msec)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!timeoutEvent.WaitOne(5))
            {
                if (watch.ElapsedMilliseconds >= msec)
                {
                    return false;
                }
                update(0);
            }
            return true;
        }

        internal void disconnect(NetWorkState state)
        {
            Dispose();
            NetWorkChanged(state);
        }

        /// <summary>
        /// Closes the connection at the game's own wish and reports DISCONNECTED_BYSELF.
        /// </summary>
        public void SelfDisconnect()
        {
            disconnect(NetWorkState.DISCONNECTED_BYSELF);
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // protocol stays set after a dispose: subclasses still lock its transporter.
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (protocol != null)
                {
                    protocol.close();
                }
                if (socket != null)
                {
                    socket.Close();
                }
                disposed = true;
            }
        }
    }
}
