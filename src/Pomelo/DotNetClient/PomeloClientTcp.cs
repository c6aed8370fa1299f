/*
 * Connects a Pomelo client over TCP, trying the inherited hostEntry addresses one at a time. The
 * BeginConnect callback runs off the caller's thread and only sets flags: mRetryNextAddress after
 * a failure when more addresses remain, mIsSocketConnected after success. update consumes those
 * flags on the calling thread. It restarts initClient for the next address or runs the Pomelo
 * handshake. The handshake fires the stored callback once.
 */
using System;
using System.Net;
using System.Net.Sockets;
using SimpleJson;

namespace Pomelo.DotNetClient
{
    public class PomeloClientTcp : PomeloClient
    {
        /// <summary>
        /// Set by the connect callback and cleared by update, which then starts the handshake.
        /// </summary>
        private bool mIsSocketConnected = false;
        /// <summary>
        /// Volatile because the async connect callback writes it and update reads it on another
        /// thread.
        /// </summary>
        private volatile bool mRetryNextAddress = false;
        /// <summary>
        /// Kept so that retries through initClient and the eventual handshake can still deliver the
        /// caller's callback.
        /// </summary>
        private Action mCallBack;

        public PomeloClientTcp()
        {
            eventManager = new EventManager();
        }

        public override void initClient(string host, int port, bool isTcpEncrypt = false, System.Action callback = null)
        {
            // Clearing events here matters because the same EventManager from the constructor
            // survives each retry through initClient.
            nDnsTimes = 0;
            eventManager.ClearAllEvent();
            base.initClient(host, port, isTcpEncrypt, callback);
            NetWorkChanged(NetWorkState.CONNECTING);

            if (hostEntry == null)
            {
                NetWorkChanged(NetWorkState.ERROR);
                throw new Exception("can not parse host : " + host);
            }

            // The inherited m_nCurrentAddress index chooses which resolved address to try.
            var ipadress = new IPEndPoint(hostEntry.AddressList[m_nCurrentAddress], port);

            mCallBack = callback;

            StartConnect(ipadress, port);
        }

        public void StartConnect(IPEndPoint ie, int port)
        {
            // A socket left from an earlier attempt is disconnected before being replaced.
            if (socket != null)
            {
                SelfDisconnect();
            }

            socket = new Socket(ie.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            protocol = new Protocol(this, socket, true, null, System.IntPtr.Zero);

            socket.SendBufferSize = 1024 * 1024;
            socket.ReceiveBufferSize = 1024 * 1024;

            socket.BeginConnect(ie, (result) => {
                try
                {
                    // Complete the connection.
                    ((Socket)result.AsyncState).EndConnect(result);

                    mIsSocketConnected = true;
                }
                catch (SocketException e)
                {
                    //如果用IPv6地址进行连接失败，自动尝试使用IPv4地址进行连接。
                    if (m_nCurrentAddress + 1 < hostEntry.AddressList.Length)
                    {
                        Logger.LogIOS("Connect Failed" + hostEntry.AddressList[m_nCurrentAddress]);
                        m_nCurrentAddress += 1;
                        mRetryNextAddress = true;
                        return;
                    }
                    // A TIMEOUT already reported is kept, not overwritten with ERROR.
                    if (netWorkState != NetWorkState.TIMEOUT)
                    {
                        NetWorkChanged(NetWorkState.ERROR);
                    }
                    Dispose();
                    Logger.LogError(Logger.LogType.NetError, false, string.Format("Exception:{0}, host:{1}, port{2}", e.ToString(), host, port));
                }
                catch (ObjectDisposedException)
                {
                    // The socket was closed before the connect completed.
                }
            }, socket);
        }

        public override void update(float time)
        {
            // The base update runs before either flag is checked.
            base.update(time);
            if (mRetryNextAddress)
            {
                mRetryNextAddress = false;
                initClient(host, this.port, mIsTcpEncpry, mCallBack);
            }
            if (mIsSocketConnected)
            {
                mIsSocketConnected = false;
                connect(null, data => {
                    if (netWorkState != NetWorkState.TIMEOUT && netWorkState != NetWorkState.ERROR)
                    {
                        Logger.LogIOS("Connect Scuess");
                        netWorkState = NetWorkState.CONNECTED;
                        NetWorkChanged(NetWorkState.CONNECTED);
                        // Cleared after invoking so the caller's callback runs at most once.
                        if (mCallBack != null)
                        {
                            mCallBack();
                            mCallBack = null;
                        }
                    }
                    else
                    {
                        Logger.LogError(Logger.LogType.NetError, true, string.Format("Exception:{0}, host:{1}, port{2}", netWorkState.ToString(), host, port));
                    }
                });
            }
        }
    }
}
