/*
 * Runs a Pomelo client over KCP on a UDP socket. initClient resolves the host, creates the KCP
 * handle, binds an ephemeral UDP port and starts the handshake through Protocol. update is
 * expected once per frame: it counts frames spent CONNECTING, reconnects or times out, then drives
 * kcpUpdate. kcpUpdate advances the KCP clock and hands every complete message to the transporter.
 * KCP handle access is serialised on protocol.transporter._lock, which Dispose also takes before
 * releasing the handle.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using SimpleJson;



namespace Pomelo.DotNetClient
{
    public class PomeloClientKcp : PomeloClient
    {
        ~PomeloClientKcp()
        {
            Game.Fps.Log("Release:PomeloClientKcp");
        }

        /// <summary>
        /// Native KCP handle; IntPtr.Zero means not yet created or already released, and kcpUpdate
        /// skips its KCP work while it is zero.
        /// </summary>
        private IntPtr kcpSocket = IntPtr.Zero;
        /// <summary>
        /// Conversation id passed to istkcp_create; KCP only accepts segments whose conversation id
        /// matches this one.
        /// </summary>
        public UInt32 nKcpConv = 123123;
        public UInt32 nUserID = 1;

        public override void initClient(string host, int port, bool isTcpEncrypt = false, System.Action callback = null)
        {
            base.initClient(host, port, isTcpEncrypt, callback);

            eventManager = new EventManager();
            NetWorkChanged(NetWorkState.CONNECTING);

            IPAddress ipv4Address = null;
            IPAddress ipv6Address = null;
            // TryParse accepts literals of either family, so a literal IPv6 host also ends up in
            // ipv4Address and skips DNS.
            if (!IPAddress.TryParse(host, out ipv4Address))
            {
                try
                {
                    IPAddress[] address = Dns.GetHostEntry(host).AddressList;
                    // When DNS returns several addresses of one family, the last one listed wins.
                    foreach (var ipAddress in address)
                    {
                        if (Socket.OSSupportsIPv4 && ipAddress.AddressFamily == AddressFamily.InterNetwork)
                        {
                            ipv4Address = ipAddress;
                        }
                        if (Socket.OSSupportsIPv6 && ipAddress.AddressFamily == AddressFamily.InterNetworkV6)
                        {
                            ipv6Address = ipAddress;
                        }
                    }
                }
                catch (Exception e)
                {
                    NetWorkChanged(NetWorkState.ERROR);
                    throw new Exception(string.Format("Exception:{0}, host:{1}", e.ToString(), host));
                }
            }

            // The user id is wrapped as a pointer-sized value and handed to istkcp_create as its
            // user argument.
            IntPtr ptrUser = new IntPtr(nUserID);
            kcpSocket = KCP.kcp.istkcp_create(nKcpConv, ptrUser);
            // All segments KCP produces leave through kcpOutput on the transporter.
            KCP.kcp.istkcp_setoutput(kcpSocket, Networks.STTransporterSSL.kcpOutput);

            KCP.kcp.istkcp_wndsize(kcpSocket, 64, 64);
            KCP.kcp.istkcp_nodelay(kcpSocket, 1, 10, 2, 1);
            KCP.kcp.istkcp_setmtu(kcpSocket, 512);

            IPEndPoint ip = null;

            // An IPv6 address is preferred whenever the OS supports it and DNS returned one.
            if (ipv6Address != null)
            {
                ip = new IPEndPoint(ipv6Address, port);
            }
            else if (ipv4Address != null)
            {
                ip = new IPEndPoint(ipv4Address, port);
            }

            socket = new Socket(ip.Address.AddressFamily, SocketType.Dgram, ProtocolType.Udp)
            {
                SendBufferSize = 8192,
                ReceiveBufferSize = 8192,
                ExclusiveAddressUse = false
            };

            // Binding to the any-address of the remote's family with port 0 lets the OS choose a
            // free local port.
            EndPoint ep = new IPEndPoint(ip.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0);
            EndPoint remotePoint = ip;

            socket.Bind(ep);

            protocol = new Protocol(this, socket, false, remotePoint, kcpSocket);
            reConnectTimes = 0;
            // The handshake reply can arrive after update has already declared TIMEOUT or ERROR,
            // so CONNECTED is only reported while neither holds.
            connect(null, (data) => {
                Game.Fps.Log("loginSuccess");

                if (netWorkState != NetWorkState.TIMEOUT && netWorkState != NetWorkState.ERROR)
                {
                    NetWorkChanged(NetWorkState.CONNECTED);
                }
            });

            // Resets the frame counter that update uses to measure how long the handshake has
            // taken.
            connectingUpdates = 0;
        }

        /// <summary>
        /// Starts a new handshake on the existing socket and KCP handle; the frame counter restarts
        /// at zero.
        /// </summary>
        public void reConnect()
        {
            Game.Fps.Log("reConnect");
            NetWorkChanged(NetWorkState.CONNECTING);
            connect(null, (data) => {
                Game.Fps.Log("reConnectSuccess");

                if (netWorkState != NetWorkState.TIMEOUT && netWorkState != NetWorkState.ERROR)
                {
                    NetWorkChanged(NetWorkState.CONNECTED);
                }
            });
            connectingUpdates = 0;
        }

        private uint kcpClock = 0;
        private uint connectingUpdates = 0;

        public override void update(float time)
        {
            if (netWorkState == NetWorkState.CONNECTING)
            {
                connectingUpdates++;

                // Assumes 60 updates per second. For example, a connectTimeoutMSec of 5000 gives a
                // limit of 300 frames.
                if (connectingUpdates > connectTimeoutMSec * 60 / 1000)
                {
                    // reConnectTimes starts at 0 and rises by one per retry, so four reconnects
                    // are tried before TIMEOUT is raised on the fifth expiry.
                    if (reConnectTimes > 3)
                    {
                        NetWorkChanged(NetWorkState.TIMEOUT);
                        Dispose();
                    }
                    else
                    {
                        reConnectTimes++;
                        connectingUpdates = 0;
                        reConnect();
                    }
                }
            }
            kcpUpdate();
            base.update(time);
        }

        private byte[] buffer = new byte[8192];
        public void kcpUpdate()
        {
            if (disposed || protocol == null)
            {
                return;
            }

            lock (protocol.transporter._lock)
            {
                // The KCP clock advances a fixed 16 ms per call rather than reading real time.
                kcpClock += 16;
                if (kcpSocket != IntPtr.Zero)
                {
                    KCP.kcp.istkcp_update(kcpSocket, kcpClock);
                    while (!disposed)
                    {
                        // Peeksize gives the length of the next complete message; a value of zero
                        // or less means none is ready yet.
                        int recvCnt = KCP.kcp.istkcp_peeksize(kcpSocket);
                        if (recvCnt <= 0) break;

                        // Messages larger than the shared 8192-byte buffer get a buffer of their
                        // own; smaller ones reuse buffer, which processBytes must finish with
                        // before the next receive.
                        if (recvCnt > 8192)
                        {
                            byte[] bigBuffer = new byte[recvCnt];
                            int recv = KCP.kcp.istkcp_recv(kcpSocket, bigBuffer, recvCnt);
                            protocol.transporter.processBytes(bigBuffer, 0, recv);
                        }
                        else
                        {
                            int recv = KCP.kcp.istkcp_recv(kcpSocket, buffer, recvCnt);
                            protocol.transporter.processBytes(buffer, 0, recv);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dispose(true) runs first, so kcpUpdate sees disposed and stops. The handle is released
        /// under the transporter lock so that no update is mid-call on it, and it is set to zero so
        /// that later calls skip it. Suppressing finalization skips the logging finalizer.
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);

            lock (protocol.transporter._lock)
            {
                if (kcpSocket != IntPtr.Zero)
                {
                    KCP.kcp.istkcp_release(kcpSocket);
                    kcpSocket = IntPtr.Zero;
                }
            }

            GC.SuppressFinalize(this);
        }
    }
}
