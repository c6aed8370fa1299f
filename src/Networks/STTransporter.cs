using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading;
using System.Net.NetworkInformation;
using Pomelo.DotNetClient;
using Networks;
using System.Net.Sockets;
using System.Runtime.InteropServices;
#if _USE_LUA
using XLua;
#endif

namespace Networks
{
#if _USE_LUA
    [Hotfix(HotfixFlag.Stateless)]
#endif
    public class STTransporter : HjNetworkBase
    {
        public const int HeadLength = 4;

        private readonly byte[] headBuffer = new byte[HeadLength];

        private Thread mSendThread = null;          // 发送的工作线程
        private volatile bool mSendWork;            // 发送线程是否工作
        private HjSemaphore mSendSemaphore;         // 发送线程用于等待的信号量
        protected IMessageQueue mSendMsgQueue = null;  // 发送消息的队列（外部系统添加，发送线程发送）

        public IntPtr kcpSocket = IntPtr.Zero;
        public object _lock = new object();
        internal Action onDisconnect;//断线的回调

        private Action<byte[]> messageProcesser = null;
        private TransportState transportState;

        private byte[] buffer;

        private int bufferOffset;
        private int pkgLength;

        public static STTransporter s_transporter;

        public STTransporter(int maxBytesOnceSent = 1 << 20, int maxReceiveBuffer = 1 << 20)
                : base(maxBytesOnceSent, maxReceiveBuffer)
        {
            mSendSemaphore = new HjSemaphore();
            mSendMsgQueue = new MessageQueue(10);
        }


        /// <summary>
        /// 当作客户端初始化
        /// </summary>
        /// <param name="ep">远程的IP与端口</param>
        public void Init(Socket socket, Action<byte[]> processer, IntPtr kcp, bool isTcpClient = true,
                System.Net.EndPoint ie = null)
        {
            mClientSocket = socket;
            ReceivePkgHandle = processer;
            mIsTcp = isTcpClient;
            mEndPoint = ie;
            kcpSocket = kcp;
            if (kcpSocket != IntPtr.Zero)
            {
                s_transporter = this;
            }
        }

        public void start()
        {
            transportState = TransportState.readHead;
            this.OnConnected();
        }

        /// <summary>
        /// 实际端口的处理
        /// </summary>
        protected override void DoConnect()
        {
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public override void Dispose()
        {
            kcpSocket = IntPtr.Zero;
            mSendMsgQueue.Dispose();
            base.Dispose();
        }

        protected override void DoClose()
        {
            base.DoClose();
        }

        #region 启动与停止相关方法，提供给管理线程

        /// <summary>
        /// 开启所有线程
        /// </summary>
        public override void StartAllThread()
        {
            base.StartAllThread();
            if (mSendThread == null)
            {
                mSendThread = new Thread(SendThread);
                mSendWork = true;
                mSendThread.Start();
            }
        }


        /// <summary>
        /// 结束所有线程
        /// </summary>
        public override void StopAllThread()
        {
            base.StopAllThread();

            mSendMsgQueue.Dispose();

            if (mSendThread != null)
            {
                mSendWork = false;
                mSendSemaphore.ProduceResrouce();
                mSendThread.Join();
                mSendThread = null;
            }
        }

#if _USE_LUA
        [MonoPInvokeCallback(typeof(KCP.stkcp_output))]
#endif
        public static int kcpOutputNew(IntPtr buf, int len, IntPtr kcp, IntPtr user)
        {
            if (s_transporter.transportState == TransportState.closed)
            {
                return 1;
            }
            byte[] data = CustomDataStruct.StreamBufferPool.GetBuffer(len);
            Marshal.Copy(buf, data, 0, len);
            s_transporter.SendMessage(data);
            return 1;
        }

        #endregion

        #region 线程相关方法

        /// <summary>
        /// 发送消息的线程
        /// </summary>
        /// <param name="o"></param>
        private void SendThread(object o)
        {
            List<byte[]> workMsgQueue = new List<byte[]>(10);
            while (mSendWork)
            {
                if (!mSendWork) break;
                if (mClientSocket != null && (!mIsTcp || mClientSocket.Connected))
                {

                    mSendSemaphore.WaitResource();  // 等待信号量（有消息，并可以发送，才能继续执行）

                    if (mSendMsgQueue.Empty()) continue;
                    mSendMsgQueue.MoveTo(workMsgQueue);     // 把消息复制到工作区，直接发送

                    try
                    {
                        int workMsgQueueMaxIndex = workMsgQueue.Count;
                        for (int i = 0; i < workMsgQueueMaxIndex; i++)
                        {
                            byte[] bytes = workMsgQueue[i];
                            if (mSendWork)
                            {
                                if (mIsTcp)
                                {
                                    mClientSocket.Send(bytes, bytes.Length, 0);
                                }
                                else
                                {
                                    mClientSocket.SendTo(bytes, bytes.Length, 0, mEndPoint);
                                }
                            }
                        }
                    }
               
                    catch (ObjectDisposedException ex)
                    {
                        ReportSocketClosed(-1, ex.Message);
                        break;
                    }
                    catch (Exception ex)
                    {
                        ReportSocketClosed(-2, ex.Message);
                        break;
                    }
                    finally
                    {
                        for (int i = 0; i < workMsgQueue.Count; i++)
                        {
                            CustomDataStruct.StreamBufferPool.RecycleBuffer(workMsgQueue[i]);
                        }
                        workMsgQueue.Clear();
                    }
                }
            }

            if (mStatus == SOCKSTAT.CONNECTED)
            {
                mStatus = SOCKSTAT.CLOSED;
            }
        }


        /// <summary>
        /// 处理收到的字节,以后这里面量会非常大，配合堆栈可以快速讲数据反序列化
        /// 当作tcp client对于收到的stream解析
        /// 当作客户端，且服务端启用了kcp时，对于收到的kcp包，进行处理，交由kcp库解析。
        /// </summary>
        /// <param name="bytes"></param>
        protected override void DoReceive(CustomDataStruct.StreamBuffer streamBuffer, ref int bufferCurLen)
        {
            if (mIsTcp)
            {
                processBytes(streamBuffer.GetBuffer(), 0, bufferCurLen);
                streamBuffer.ResetStream();
                bufferCurLen = 0;
                return;
            }
            if (kcpSocket != IntPtr.Zero)
            {
                lock (_lock)
                {
                    if (kcpSocket != IntPtr.Zero)
                    {
                        KCP.kcp.istkcp_input(kcpSocket, streamBuffer.GetBuffer(), bufferCurLen);
                        streamBuffer.ResetStream();
                        bufferCurLen = 0;
                    }
                }
            }
            else
            {
                processBytes(streamBuffer.GetBuffer(), 0, bufferCurLen);
                streamBuffer.ResetStream();
                bufferCurLen = 0;
            }
        }
        #endregion


        #region 处理消息方法




        internal void processBytes(byte[] bytes, int offset, int limit)
        {
            if (transportState == TransportState.readHead)
            {
                readHead(bytes, offset, limit);
            }
            else if (transportState == TransportState.readBody)
            {
                readBody(bytes, offset, limit);
            }
        }

        private bool readHead(byte[] bytes, int offset, int limit)
        {
            int bytesCnt = limit - offset;
            int need = HeadLength - bufferOffset;
            if (bytesCnt >= need)
            {
                writeBytes(bytes, offset, need, bufferOffset, headBuffer);
                pkgLength = (headBuffer[1] << 16) + (headBuffer[2] << 8) + headBuffer[3];

                buffer = CustomDataStruct.StreamBufferPool.GetBuffer(HeadLength + pkgLength);
                writeBytes(headBuffer, 0, HeadLength, buffer);
                offset += need;
                bufferOffset = HeadLength;
                transportState = TransportState.readBody;
                if (offset <= limit)
                {
                    processBytes(bytes, offset, limit);
                }
                return true;
            }
            else
            {
                writeBytes(bytes, offset, bytesCnt, bufferOffset, headBuffer);
                bufferOffset += bytesCnt;
                return false;
            }
        }

        public void Update()
        {
            UpdateNetwork();
        }



        private void readBody(byte[] bytes, int offset, int limit)
        {
            int need = pkgLength + HeadLength - bufferOffset;

            if (offset + need <= limit)
            {
                writeBytes(bytes, offset, need, bufferOffset, buffer);
                offset += need;
                mReceiveMsgQueue.Add(buffer);
                if (ResetHeartBeatHandle != null)
                    ResetHeartBeatHandle();
                bufferOffset = 0;
                pkgLength = 0;
                if (transportState != TransportState.closed)
                {
                    transportState = TransportState.readHead;
                }
                if (offset < limit)
                {
                    processBytes(bytes, offset, limit);
                }
            }
            else
            {
                writeBytes(bytes, offset, limit - offset, bufferOffset, buffer);
                bufferOffset += limit - offset;
                transportState = TransportState.readBody;
            }
        }

        private void writeBytes(byte[] source, int start, int length, byte[] target)
        {
            writeBytes(source, start, length, 0, target);
        }

        private void writeBytes(byte[] source, int start, int length, int offset, byte[] target)
        {
            for (int i = 0; i < length; i++)
            {
                target[offset + i] = source[start + i];
            }
        }

        public void send(byte[] msgObj)
        {
            if (mIsTcp)
            {
                SendMessage(msgObj);
            }
            else
            {
                if (kcpSocket != IntPtr.Zero)
                {
                    lock (_lock)
                    {
                        KCP.kcp.istkcp_send(kcpSocket, msgObj, msgObj.Length);
                        KCP.kcp.istkcp_flush(kcpSocket);
                    }
                    CustomDataStruct.StreamBufferPool.RecycleBuffer(msgObj);
                }
                else
                {
                    SendMessage(msgObj);
                }
            }
        }

        public void close()
        {
            Dispose();
        }

        #endregion

        #region 内部状态检查

        public bool IsTcp()
        {
            return mIsTcp;
        }


        #endregion

        public override void SendMessage(byte[] msgObj)
        {
            mSendMsgQueue.Add(msgObj);
            mSendSemaphore.ProduceResrouce(); // 通知线程，有一个消息可发送
        }
    }
}
