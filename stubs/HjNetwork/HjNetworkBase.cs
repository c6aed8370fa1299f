// Stand-in for xlua-framework's HjNetworkBase: socket, receive thread, package queue and connect/close events
// handed to the game thread. Compiled into the Game assembly because it builds the project's MessageQueue.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Threading;
using CustomDataStruct;

namespace Networks
{
    public abstract class HjNetworkBase
    {
        public Action<object, int, string> OnConnect;
        public Action<object, int, string> OnClosed;
        public Action<byte[]> ReceivePkgHandle;
        public Action ResetHeartBeatHandle;

        protected Socket mClientSocket;
        protected bool mIsTcp;
        protected EndPoint mEndPoint;
        protected bool mIsTcpEncrypt;
        protected string mStrHost;
        protected NetworkStream mTcpStream;
        protected SslStream mSSLStream;
        protected volatile bool authed;
        protected volatile SOCKSTAT mStatus = SOCKSTAT.CLOSED;
        protected IMessageQueue mReceiveMsgQueue;
        protected int mMaxBytesOnceSent;
        protected int mMaxReceiveBuffer;

        private Thread mReceiveThread;
        private volatile bool mReceiveWork;
        private readonly List<byte[]> mTempMsgList = new List<byte[]>();
        private readonly List<HjNetworkEvt> mNetworkEvtList = new List<HjNetworkEvt>();

        public HjNetworkBase(int maxBytesOnceSent, int maxReceiveBuffer)
        {
            mMaxBytesOnceSent = maxBytesOnceSent;
            mMaxReceiveBuffer = maxReceiveBuffer;
            mReceiveMsgQueue = new MessageQueue();
        }

        protected abstract void DoConnect();

        protected abstract void DoReceive(StreamBuffer streamBuffer, ref int bufferCurLen);

        public abstract void SendMessage(byte[] msgObj);

        protected virtual void OnConnected()
        {
            StartAllThread();
            mStatus = SOCKSTAT.CONNECTED;
            Report(0, "connected", OnConnect);
        }

        /// <summary>
        /// Only a receive thread is started here. The library's HjNetworkBase also starts a send
        /// thread that drains a queue of outgoing messages, so in this stub sending is left to each
        /// subclass's SendMessage.
        /// </summary>
        public virtual void StartAllThread()
        {
            if (mReceiveThread == null)
            {
                mReceiveWork = true;
                mReceiveThread = new Thread(ReceiveThread) { IsBackground = true };
                mReceiveThread.Start();
            }
        }

        public virtual void StopAllThread()
        {
            mReceiveWork = false;
            if (mReceiveThread != null)
            {
                mReceiveThread.Join();
                mReceiveThread = null;
            }
            mReceiveMsgQueue.Dispose();
        }

        private void ReceiveThread()
        {
            StreamBuffer streamBuffer = new StreamBuffer(mMaxReceiveBuffer);
            int bufferCurLen = 0;
            Socket socket = mClientSocket;
            Stream ssl = mSSLStream;
            try
            {
                while (mReceiveWork)
                {
                    byte[] buf = streamBuffer.GetBuffer();
                    int len = ssl != null ? ssl.Read(buf, bufferCurLen, buf.Length - bufferCurLen)
                        : socket.Receive(buf, bufferCurLen, buf.Length - bufferCurLen, SocketFlags.None);
                    if (len <= 0 && mIsTcp)
                        throw new ObjectDisposedException("socket", "closed by the remote side");
                    bufferCurLen += len;
                    DoReceive(streamBuffer, ref bufferCurLen);
                }
            }
            catch (Exception e)
            {
                if (mReceiveWork)
                    ReportSocketClosed(-3, e.Message);
            }
            if (mStatus == SOCKSTAT.CONNECTED)
                mStatus = SOCKSTAT.CLOSED;
        }

        protected void ReportSocketClosed(int result, string msg)
        {
            Report(result, msg, OnClosed);
        }

        private void Report(int result, string msg, Action<object, int, string> handle)
        {
            lock (mNetworkEvtList)
            {
                mNetworkEvtList.Add(new HjNetworkEvt(this, result, msg, handle));
            }
        }

        // Runs on the game thread: hands every received package to ReceivePkgHandle, then raises the
        // connect/close events the socket threads reported.
        public virtual void UpdateNetwork()
        {
            mReceiveMsgQueue.MoveTo(mTempMsgList);
            for (int i = 0; i < mTempMsgList.Count; ++i)
            {
                try
                {
                    if (ReceivePkgHandle != null)
                        ReceivePkgHandle(mTempMsgList[i]);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }
                StreamBufferPool.RecycleBuffer(mTempMsgList[i]);
            }
            mTempMsgList.Clear();

            HjNetworkEvt[] evts;
            lock (mNetworkEvtList)
            {
                evts = mNetworkEvtList.ToArray();
                mNetworkEvtList.Clear();
            }
            foreach (HjNetworkEvt evt in evts)
            {
                if (evt.evtHandle != null)
                    evt.evtHandle(evt.sender, evt.result, evt.msg);
            }
        }

        public virtual void Dispose()
        {
            Close();
        }

        public void Close()
        {
            if (mClientSocket == null)
                return;
            mStatus = SOCKSTAT.CLOSED;
            mReceiveWork = false;
            DoClose();
            StopAllThread();
            mClientSocket = null;
        }

        // Closing the socket also wakes the receive thread blocked in Receive.
        protected virtual void DoClose()
        {
            try
            {
                if (mIsTcp && mClientSocket.Connected)
                    mClientSocket.Shutdown(SocketShutdown.Both);
            }
            catch (SocketException)
            {
            }
            mClientSocket.Close();
        }
    }
}
