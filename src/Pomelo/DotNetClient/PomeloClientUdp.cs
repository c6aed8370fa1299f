using System;
using System.Net;
using System.Net.Sockets;
using SimpleJson;



namespace Pomelo.DotNetClient
{
    /// <summary>
    /// Connects a Pomelo client over IPv4 UDP to a literal IP address, without DNS. initClient
    /// blocks until the handshake finishes or timeoutMSec passes.
    /// </summary>
    public class PomeloClientUdp : PomeloClient
    {
        public override void initClient(string host, int port, bool isTcpEncrypt = false, System.Action callback = null)
        {
            base.initClient(host, port, isTcpEncrypt, callback);

            // Reset before the handshake so that only this attempt's completion sets it.
            timeoutEvent.Reset();
            eventManager = new EventManager();
            NetWorkChanged(NetWorkState.CONNECTING);

            socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.ExclusiveAddressUse = false;
            // IPAddress.Parse throws on host names, so host must be an IP literal.
            var ip = new IPEndPoint(System.Net.IPAddress.Parse(host), port);
            protocol = new Protocol(this, socket, false, ip, IntPtr.Zero);
            connect(null, data => {
                NetWorkChanged(NetWorkState.CONNECTED);

                if (callback != null)
                {
                    callback();
                }
                // Signalling the event lets WaitConnected return early.
                timeoutEvent.Set();
            });

            // This blocks the calling thread for up to timeoutMSec, dispatching packages, while the handshake completes.
            bool isTimeout = !WaitConnected(timeoutMSec);

            // A timeout counts only when the handshake did not finish and no error was reported.
            if (isTimeout && netWorkState != NetWorkState.CONNECTED && netWorkState != NetWorkState.ERROR)
            {
                NetWorkChanged(NetWorkState.TIMEOUT);
                Dispose();
            }
        }
    }
}
