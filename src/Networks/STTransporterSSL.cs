// Simple Turn-Base Transporter

using Pomelo.DotNetClient;
using CustomDataStruct;
using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Net.Security;

using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using XLua;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Networks;
using KCP;

namespace Networks
{
    /// <summary>
    /// Moves byte packets over TCP (optionally wrapped in TLS), plain UDP, or a kcp handle.
    /// Outgoing buffers are queued and written by a dedicated send thread. Incoming bytes are
    /// reassembled into head-plus-body packets and added to mReceiveMsgQueue.
    /// </summary>
    [LuaCallCSharp]
    [Hotfix(XLua.HotfixFlag.Stateless)]
	public class STTransporterSSL : HjNetworkBase
	{
		public const int HeadLength = 4; // <xx(codelength+BodyLength),xx(codelength+BodyLength),xx(codelength+BodyLength),xx(codelength+BodyLength)>
		/// <summary>
		/// Collects the head bytes when a head arrives split across reads. bufferOffset counts how
		/// many bytes of the current head or packet are already held.
		/// </summary>
		private byte[] headBuffer = new byte[HeadLength];
		private Thread mSendThread = null;
		/// <summary>
		/// Volatile so the send thread sees the stop request that StopAllThread writes from another
		/// thread.
		/// </summary>
		private volatile bool mSendWork = false;
		/// <summary>
		/// Signalled once per SendMessage and once more by StopAllThread, so a send thread blocked
		/// in WaitResource can wake up and see mSendWork false.
		/// </summary>
		HjSemaphore mSendSemaphore;
		protected IMessageQueue mSendMsgQueue = null;

		internal Action onDisconnect;
		private Action<byte[]> messageProcesser;
		/// <summary>
		/// Makes the TLS handshake in authorized run at most once; later calls only return the
		/// stored authed result.
		/// </summary>
		private bool tryAuthed = false;

		TransportState transportState;
		public IntPtr kcpSocket = IntPtr.Zero;
		public object _lock = new object();
		/// <summary>
		/// Holds the packet being assembled, head included. The buffer is taken from
		/// StreamBufferPool in readHead and handed to mReceiveMsgQueue once complete.
		/// </summary>
		byte[] buffer;
		int bufferOffset;
		int pkgLength;
		/// <summary>
		/// Maps a native kcp handle to its transporter so the static kcpOutput callback can find
		/// the instance. Entries are added in Init and removed in Dispose.
		/// </summary>
		public static System.Collections.Concurrent.ConcurrentDictionary<IntPtr, STTransporterSSL> s_transporters = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, STTransporterSSL>();
		public STTransporterSSL(int maxBytesOnceSent = 1024 * 1024, int maxReceiveBuffer = 1024 * 1024) : base(maxBytesOnceSent, maxReceiveBuffer)
        {
			mSendSemaphore = new HjSemaphore();
			mSendMsgQueue = new MessageQueue();
		}

		/// <summary>
		/// Must run before start. For kcp, pass a nonzero handle; for plain UDP, pass ie, the
		/// target of SendTo; strHost is the name checked during the TLS handshake.
		/// </summary>
		public void Init(Socket socket, Action<byte[]> processer, string strHost, IntPtr kcp, bool isTcpClient = true, EndPoint ie = null, bool isTcpEncrypt = false)
        {
			mIsTcpEncrypt = isTcpEncrypt;
			mStrHost = strHost;
			mClientSocket = socket;
			ReceivePkgHandle = processer;
			mIsTcp = isTcpClient;
			mEndPoint = ie;

			kcpSocket = kcp;
			if(kcpSocket!=IntPtr.Zero)
			{
				// Only a transporter with a kcp handle is reachable from kcpOutput, by that handle.
				s_transporters[kcpSocket] = this;
			}
		}
		/// <summary>
		/// Certificate callback given to the SslStream. It stores the outcome in authed, which
		/// authorized returns and SendThread checks before writing encrypted TCP.
		/// </summary>
		public bool ValidateServerCertificate(System.Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			if (sslPolicyErrors == SslPolicyErrors.None)
			{
				authed = true;
				return true;
			}
			authed = false;
			return false;
		}
		/// <summary>
		/// Returns true at once for unencrypted transports. Otherwise it runs the handshake on the
		/// first call only; an AuthenticationException closes the transporter, and tryAuthed is set
		/// in finally so a failed handshake is not retried.
		/// </summary>
		private bool authorized()
		{
			if (!mIsTcpEncrypt)
			{
				return true;
			}
			if (mSSLStream == null)
			{
				return false;
			}
			if(!tryAuthed)
            {
				try
				{
					mSSLStream.AuthenticateAsClient(mStrHost, null, SslProtocols.Tls12, false);
				}
				catch (AuthenticationException e)
				{
					Console.WriteLine("Exception: {0}", e.Message);
					if (e.InnerException != null)
					{
						Console.WriteLine("Inner exception: {0}", e.InnerException.Message);
					}
					Console.WriteLine("Authentication failed - closing the connection.");
					close();
				}
				finally
                {
                    tryAuthed = true;
                }
            }
            return authed;
		}
		public void start()
		{
			transportState = TransportState.readHead;
			if (mIsTcpEncrypt)
			{
				// These ServicePointManager settings apply process-wide; the SslStream created
				// below uses its own callback, ValidateServerCertificate.
				ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(
				(sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None);
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

				mTcpStream = new NetworkStream(mClientSocket);
				mSSLStream = new SslStream(mTcpStream, false, new RemoteCertificateValidationCallback(ValidateServerCertificate));
				// OnConnected is skipped when the handshake did not set authed.
				if (!authorized())
					return;
			}

            OnConnected();
        }
        protected override void DoConnect()
        {
        }
        /// <summary>
        /// Unregisters the kcp handle first so later kcpOutput calls stop finding this instance.
        /// mTcpStream is only created on the encrypted path, so it is closed together with
        /// mSSLStream. Queued send buffers go back to the pool through MessageQueue.Dispose.
        /// </summary>
        public override void Dispose()
        {
			s_transporters.TryRemove(kcpSocket, out _);
			kcpSocket = IntPtr.Zero;
			if (mSSLStream != null)
			{
				mSSLStream.Close();
				mSSLStream = null;
				mTcpStream.Close();
				mTcpStream = null;
			}

			mSendMsgQueue.Dispose();
			base.Dispose();
		}
		protected override void DoClose()
		{
			base.DoClose();
		}

		public override void StartAllThread()
        {
			base.StartAllThread();

			// Starts the send thread only once. mSendWork is set before Start so the loop does not
			// exit immediately.
			if (mSendThread == null)
			{
				mSendThread = new Thread(SendThread);
				mSendWork = true;
				mSendThread.Start(null);
			}
		}

		public override void StopAllThread()
        {
			base.StopAllThread();

			// Clears mSendWork and then signals the semaphore, so a thread blocked in WaitResource
			// wakes, leaves the loop and can be joined.
			mSendMsgQueue.Dispose();
			if (mSendThread != null)
			{
				mSendWork = false;
				mSendSemaphore.ProduceResrouce();
				mSendThread.Join();

				mSendThread = null;
			}
		}

		[MonoPInvokeCallback(typeof(stkcp_output))]
		public static int kcpOutput(IntPtr buf, int len, IntPtr kcp, IntPtr user)
		{
			// Static callback for kcp output; it finds the transporter of this kcp handle. The buffer
			// is copied into a pooled array because kcp owns buf.
			STTransporterSSL transporter;
			// Output for an unknown handle or a closed transporter is dropped; the return value is
			// 1 either way.
			if (!s_transporters.TryGetValue(kcp, out transporter) || transporter.transportState == TransportState.closed)
				return 1;
			byte[] msgObj = StreamBufferPool.GetBuffer(len);
			Marshal.Copy(buf, msgObj, 0, len);
			// The copy is queued; the send thread writes it and then recycles it into the pool.
			transporter.SendMessage(msgObj);
			return 1;
		}
		
		/// <summary>
		/// Each wake moves every queued buffer out in one MoveTo call and sends them in order. The
		/// finally block recycles all of them whether or not sending succeeded. Any exception
		/// reports the socket closed and ends the thread.
		/// </summary>
		private void SendThread(object o)
		{
            List<byte[]> workMsgQueue = new List<byte[]>(10);
			while (mSendWork)
			{
				if (mSendWork == false) break;
				if (mClientSocket == null) continue;
				if (mIsTcp == true && mClientSocket.Connected == false) continue;
				if (mIsTcpEncrypt == true && authed == false) continue;

				mSendSemaphore.WaitResource();

				// A wake with nothing queued, such as the one from StopAllThread, goes back to the
				// loop check.
				if (mSendMsgQueue.Empty()) continue;

				mSendMsgQueue.MoveTo(workMsgQueue);
				try
				{
					for (int i = 0; i < workMsgQueue.Count; ++i)
					{
						byte[] item = workMsgQueue[i];
						if (mSendWork == false) break;

						// TCP with TLS writes and flushes each buffer through SslStream. Plain TCP
						// uses Send. Otherwise SendTo targets the mEndPoint given to Init.
						if (mIsTcp)
						{
							if (mSSLStream != null)
							{
								mSSLStream.Write(item);
								mSSLStream.Flush();
							}
							else
							{
								mClientSocket.Send(item, item.Length, SocketFlags.None);
							}
								
						}
						else
						{
							mClientSocket.SendTo(item, item.Length, SocketFlags.None, mEndPoint);
						}
					}
				}
				catch (System.ObjectDisposedException e)
				{
					// 断开链接
					ReportSocketClosed(-1, e.Message);
					break;
				}
				catch (Exception e)
				{
					// 断开链接
					ReportSocketClosed(-2, e.Message);
					break;
				}
				finally
				{
					for (int i = 0; i < workMsgQueue.Count; ++i)
					{
						StreamBufferPool.RecycleBuffer(workMsgQueue[i]);
					}

					workMsgQueue.Clear();
				}
			}

			// After the loop ends, a CONNECTED status becomes CLOSED.
			if (mStatus == SOCKSTAT.CONNECTED)
				mStatus = SOCKSTAT.CLOSED;
		}

		/// <summary>
		/// Every branch resets the stream and sets bufferCurLen to 0, so the next read fills from
		/// the start. TCP bytes and non-kcp UDP bytes go to the packet parser, while kcp datagrams
		/// go to istkcp_input.
		/// </summary>
		protected override void DoReceive(StreamBuffer streamBuffer, ref int bufferCurLen)
		{
			if (mIsTcp)
            {
                processBytes(streamBuffer.GetBuffer(), 0, bufferCurLen);
                streamBuffer.ResetStream();
                bufferCurLen = 0;
            }
            else
            {
                if (kcpSocket != IntPtr.Zero)
                {
                    lock(_lock)
                    {
                        // kcpSocket is read again under the lock because Dispose can set it to
                        // zero from another thread.
                        if (kcpSocket != IntPtr.Zero)
                        {
                            kcp.istkcp_input(kcpSocket, streamBuffer.GetBuffer(), bufferCurLen);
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
			
		}

		/// <summary>
		/// Bytes are ignored in the closed state. readHead and readBody call back into this method
		/// with the leftover range, so one chunk holding several packets is parsed by recursion.
		/// </summary>
		internal void processBytes(byte[] bytes,int offset,int limit)
        {
			if (transportState == TransportState.readHead)
            {
				readHead(bytes, offset, limit);
			}
			else if(transportState == TransportState.readBody)
            {
				readBody(bytes, offset, limit);
            }
        }

		/// <summary>
		/// For example, head bytes 00 00 01 2C give pkgLength 0x12C = 300, a 304-byte pooled buffer
		/// and bufferOffset 4. If only 3 head bytes arrive, they are stored, bufferOffset becomes
		/// 3, and the next call needs just 1.
		/// </summary>
		private bool readHead(byte[] bytes, int offset, int limit)
		{
			
			int len = limit - offset;
			int need = HeadLength - bufferOffset;
			if (len >= need)
			{
				writeBytes(bytes, offset, need, bufferOffset, headBuffer);

				pkgLength = (headBuffer[1] << 16) + (headBuffer[2] << 8) + headBuffer[3];
				buffer = StreamBufferPool.GetBuffer(HeadLength + pkgLength);
				writeBytes(headBuffer, 0, HeadLength, buffer);

				offset += need;
				bufferOffset = HeadLength;

				transportState = TransportState.readBody;

				//读完head就直接开始尝试读body
				if (offset <= limit)
				{
					// When offset equals limit, readBody copies nothing and stays in readBody,
					// unless pkgLength is 0; in that case the head-only packet completes.
					processBytes(bytes, offset, limit);
				}
				return true;
			}
			writeBytes(bytes, offset, len, bufferOffset, headBuffer);
			bufferOffset += len;
			return false;
		}

		public void Update()
		{
			UpdateNetwork();
		}

		private void readBody(byte[] bytes, int offset, int limit)
        {
			// len is the number of bytes still missing. For example, with pkgLength 300 and
			// bufferOffset 4, a 100-byte chunk takes the else branch and leaves bufferOffset at
			// 104. A following 250-byte chunk then needs 200, completes the packet, and its last
			// 50 bytes are parsed as the next head.
			int len = pkgLength + HeadLength - bufferOffset;
			//消息体够
			if (offset + len <= limit)
			{
				//integrality
				writeBytes(bytes, offset, len, bufferOffset, buffer);
				offset += len;

				// Ownership of buffer passes to the receive queue; the next head takes a fresh
				// buffer from the pool.
				mReceiveMsgQueue.Add(buffer);
				if (ResetHeartBeatHandle != null)
					ResetHeartBeatHandle();
				bufferOffset = 0;
				pkgLength = 0;

				// Keeps the closed state if it was set while this packet was being read.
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
				bufferOffset += (limit - offset);
				transportState = TransportState.readBody;
			}
		}

		private void writeBytes(byte[] source, int start, int length, byte[] target)
		{
			writeBytes(source, start, length, 0, target);
		}
		/// <summary>
		/// Copies byte by byte; callers keep offset plus length within target, because the buffer
		/// was sized from the head.
		/// </summary>
		private void writeBytes(byte[] source, int start, int length, int offset, byte[] target)
		{
			for (int i = 0; i < length; i++)
			{
				target[offset + i] = source[start + i];
			}
		}
		/// <summary>
		/// TCP, and UDP without kcp, go through the send queue, which later recycles msgObj. With
		/// kcp, the data is passed to istkcp_send and flushed under _lock, and msgObj returns to
		/// the pool once those calls return. Any resulting output arrives through kcpOutput as a
		/// new pooled copy.
		/// </summary>
		public void send(byte[] msgObj)
		{
			if (mIsTcp)
			{
				SendMessage(msgObj);
			}
            else//kcp 
            {

				if (kcpSocket != IntPtr.Zero)
				{
					lock (_lock)
					{
						kcp.istkcp_send(kcpSocket, msgObj, msgObj.Length);
						kcp.istkcp_flush(kcpSocket);
					}
					StreamBufferPool.RecycleBuffer(msgObj);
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

		public bool IsTcp()
        {
			return mIsTcp;
        }

		/// <summary>
		/// The queue takes ownership of msgObj; the send thread recycles it after writing.
		/// </summary>
		public override void SendMessage(byte[] msgObj)
		{
			mSendMsgQueue.Add(msgObj);
			mSendSemaphore.ProduceResrouce();
		}
    }
    //网络类的事件
    public struct HjNetworkEvt
    {
        /// <summary>
        /// Bundles the arguments for evtHandle; nothing in this struct invokes it.
        /// </summary>
        public object sender;
        public int result;
        public string msg;
        public Action<object, int, string> evtHandle;

        public HjNetworkEvt(object sender, int result, string msg,Action<object, int, string> evtHandle)
        {
            this.sender = sender;
            this.result = result;
            this.msg = msg;
            this.evtHandle = evtHandle;
        }
    }

	/// <summary>
	/// A lock-guarded list of outgoing buffers. Producers call Add, and the send thread drains
	/// everything with MoveTo.
	/// </summary>
	internal class MessageQueue : IMessageQueue, IDisposable
	{
		private object mMutex;
		private List<byte[]> mMessageList;
		public MessageQueue(int capacity = 10)
		{
			mMutex = new object();
			mMessageList = new List<byte[]>(capacity);
		}

		public void Add(byte[] o)
		{
			lock (mMutex)
			{
				mMessageList.Add(o);
			}
		}

		public void MoveTo(List<byte[]> bytesList)
		{
			lock (mMutex)
			{
				// Appending and clearing happen under one lock, so an Add cannot land between them
				// and be lost.
				bytesList.AddRange(mMessageList);
				mMessageList.Clear();
			}

		}

		public bool Empty()
		{
			lock (mMutex)
			{
				return mMessageList.Count <= 0;
			}
		}



		#region IDisposable Support
		private bool disposedValue = false; // 要检测冗余调用
	    /// <summary>
	    /// Recycles every pending buffer into the pool. disposedValue makes later calls do nothing;
	    /// both StopAllThread and the transporter's Dispose call this.
	    /// </summary>
	    protected virtual void Dispose(bool disposing)
	    {
	        if (!disposedValue)
	        {
	            if (disposing)
	            {
	                // Empty takes mMutex on its own; the C# lock is reentrant, so taking it again
	                // below is allowed.
	                if(!Empty())
	                {
	                    lock(mMutex)
	                    {
							for (int i = 0; i < mMessageList.Count; ++i)
							{
								StreamBufferPool.RecycleBuffer(mMessageList[i]);
							}
							mMessageList.Clear();
	                    }
	                }
	            }

	            disposedValue = true;
	        }
	    }

	    // 添加此代码以正确实现可处置模式。
	    public void Dispose()
	    {
	        // 请勿更改此代码。将清理代码放入以上 Dispose(bool disposing) 中。
	        Dispose(true);
	        GC.SuppressFinalize(this);
	    }
	    #endregion
	}
}
