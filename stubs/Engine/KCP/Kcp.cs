// Stand-in for the native KCP library (skywind3000 ikcp behind the project's "stkcp" wrapper): a managed KCP
// speaking ikcp's segment format, reached through IntPtr handles like the native calls.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace KCP
{
    public delegate int stkcp_output(IntPtr buf, int len, IntPtr kcp, IntPtr user);

    public static class kcp
    {
        static KcpCb Get(IntPtr handle)
        {
            return (KcpCb)GCHandle.FromIntPtr(handle).Target;
        }

        public static IntPtr istkcp_create(uint conv, IntPtr user)
        {
            KcpCb cb = new KcpCb(conv, user);
            cb.handle = GCHandle.ToIntPtr(GCHandle.Alloc(cb));
            return cb.handle;
        }

        public static void istkcp_release(IntPtr handle)
        {
            Get(handle).Release();
            GCHandle.FromIntPtr(handle).Free();
        }

        public static void istkcp_setoutput(IntPtr handle, stkcp_output output)
        {
            Get(handle).output = output;
        }

        public static int istkcp_wndsize(IntPtr handle, int sndwnd, int rcvwnd)
        {
            return Get(handle).WndSize(sndwnd, rcvwnd);
        }

        public static int istkcp_nodelay(IntPtr handle, int nodelay, int interval, int resend, int nc)
        {
            return Get(handle).NoDelay(nodelay, interval, resend, nc);
        }

        public static int istkcp_setmtu(IntPtr handle, int mtu)
        {
            return Get(handle).SetMtu(mtu);
        }

        public static void istkcp_update(IntPtr handle, uint current)
        {
            Get(handle).Update(current);
        }

        public static void istkcp_flush(IntPtr handle)
        {
            Get(handle).Flush();
        }

        public static int istkcp_peeksize(IntPtr handle)
        {
            return Get(handle).PeekSize();
        }

        public static int istkcp_recv(IntPtr handle, byte[] buffer, int len)
        {
            return Get(handle).Recv(buffer, len);
        }

        public static int istkcp_send(IntPtr handle, byte[] buffer, int len)
        {
            return Get(handle).Send(buffer, len);
        }

        public static int istkcp_input(IntPtr handle, byte[] data, int size)
        {
            return Get(handle).Input(data, size);
        }
    }

    internal class KcpCb
    {
        const int RTO_NDL = 30, RTO_MIN = 100, RTO_DEF = 200, RTO_MAX = 60000;
        const byte CMD_PUSH = 81, CMD_ACK = 82, CMD_WASK = 83, CMD_WINS = 84;
        const int ASK_SEND = 1, ASK_TELL = 2;
        const int WND_SND = 32, WND_RCV = 128, MTU_DEF = 1400, OVERHEAD = 24, DEADLINK = 20;
        const int PROBE_INIT = 7000, PROBE_LIMIT = 120000, THRESH_MIN = 2;

        class Segment
        {
            public uint conv, ts, sn, una, resendts, rto, fastack, xmit;
            public byte cmd, frg;
            public ushort wnd;
            public byte[] data;
        }

        public IntPtr handle;
        public stkcp_output output;
        readonly uint conv;
        readonly IntPtr user;
        int mtu = MTU_DEF, mss = MTU_DEF - OVERHEAD;
        uint snd_una, snd_nxt, rcv_nxt, ssthresh = 2, rx_rttval, rx_srtt, rx_rto = RTO_DEF, rx_minrto = RTO_MIN;
        uint snd_wnd = WND_SND, rcv_wnd = WND_RCV, rmt_wnd = WND_RCV, cwnd, incr, probe, current, interval = 100;
        uint ts_flush = 100, nodelay, ts_probe, probe_wait, fastresend, state;
        bool updated, nocwnd;
        readonly List<Segment> snd_queue = new List<Segment>(), rcv_queue = new List<Segment>();
        readonly List<Segment> snd_buf = new List<Segment>(), rcv_buf = new List<Segment>();
        readonly List<uint> acklist = new List<uint>();
        byte[] buffer = new byte[(MTU_DEF + OVERHEAD) * 3];
        IntPtr nativeBuffer = Marshal.AllocHGlobal((MTU_DEF + OVERHEAD) * 3);

        public KcpCb(uint conv, IntPtr user)
        {
            this.conv = conv;
            this.user = user;
        }

        static int Diff(uint later, uint earlier)
        {
            return (int)(later - earlier);
        }

        public void Release()
        {
            Marshal.FreeHGlobal(nativeBuffer);
            nativeBuffer = IntPtr.Zero;
            output = null;
        }

        public int WndSize(int sndwnd, int rcvwnd)
        {
            if (sndwnd > 0)
                snd_wnd = (uint)sndwnd;
            if (rcvwnd > 0)
                rcv_wnd = (uint)Math.Max(rcvwnd, WND_RCV);
            return 0;
        }

        public int NoDelay(int nd, int intv, int resend, int nc)
        {
            if (nd >= 0)
            {
                nodelay = (uint)nd;
                rx_minrto = nd != 0 ? (uint)RTO_NDL : RTO_MIN;
            }
            if (intv >= 0)
                interval = (uint)Math.Clamp(intv, 10, 5000);
            if (resend >= 0)
                fastresend = (uint)resend;
            if (nc >= 0)
                nocwnd = nc != 0;
            return 0;
        }

        public int SetMtu(int value)
        {
            if (value < 50 || value < OVERHEAD)
                return -1;
            mtu = value;
            mss = value - OVERHEAD;
            buffer = new byte[(value + OVERHEAD) * 3];
            Marshal.FreeHGlobal(nativeBuffer);
            nativeBuffer = Marshal.AllocHGlobal(buffer.Length);
            return 0;
        }

        public int PeekSize()
        {
            if (rcv_queue.Count == 0)
                return -1;
            Segment seg = rcv_queue[0];
            if (seg.frg == 0)
                return seg.data.Length;
            if (rcv_queue.Count < seg.frg + 1)
                return -1;
            int length = 0;
            foreach (Segment s in rcv_queue)
            {
                length += s.data.Length;
                if (s.frg == 0)
                    break;
            }
            return length;
        }

        // One whole message (all its fragments) per call.
        public int Recv(byte[] dst, int len)
        {
            int peek = PeekSize();
            // An incomplete message makes PeekSize give -1, so this returns -1, as it does for an
            // empty queue; ikcp's recv gives -2 for an incomplete message and keeps -1 for an
            // empty queue.
            if (peek < 0)
                return -1;
            // Unlike ikcp, a negative len is not a peek request here. Any complete message's size
            // is at least 0, so it exceeds a negative len and the call gives -3 without removing
            // anything. ikcp would instead take the absolute value of len and return the message
            // size, leaving the message queued.
            if (peek > len)
                return -3;
            bool recover = rcv_queue.Count >= rcv_wnd;
            int n = 0, count = 0;
            foreach (Segment seg in rcv_queue)
            {
                Buffer.BlockCopy(seg.data, 0, dst, n, seg.data.Length);
                n += seg.data.Length;
                count++;
                if (seg.frg == 0)
                    break;
            }
            rcv_queue.RemoveRange(0, count);
            MoveToRcvQueue();
            if (recover && rcv_queue.Count < rcv_wnd)
                probe |= ASK_TELL;
            return n;
        }

        // Message mode: a message longer than mss is cut into fragments numbered down to 0.
        public int Send(byte[] src, int len)
        {
            if (len < 0)
                return -1;
            int count = len <= mss ? 1 : (len + mss - 1) / mss;
            if (count >= WND_RCV)
                return -2;
            for (int i = 0, offset = 0; i < count; i++)
            {
                int size = Math.Min(mss, len - offset);
                Segment seg = new Segment { data = new byte[size], frg = (byte)(count - i - 1) };
                Buffer.BlockCopy(src, offset, seg.data, 0, size);
                snd_queue.Add(seg);
                offset += size;
            }
            return 0;
        }

        void UpdateAck(int rtt)
        {
            if (rx_srtt == 0)
            {
                rx_srtt = (uint)rtt;
                rx_rttval = (uint)rtt / 2;
            }
            else
            {
                int delta = Math.Abs(rtt - (int)rx_srtt);
                rx_rttval = (uint)((3 * rx_rttval + delta) / 4);
                rx_srtt = (uint)((7 * rx_srtt + rtt) / 8);
                if (rx_srtt < 1)
                    rx_srtt = 1;
            }
            uint rto = rx_srtt + Math.Max(interval, 4 * rx_rttval);
            rx_rto = Math.Clamp(rto, rx_minrto, (uint)RTO_MAX);
        }

        void ShrinkBuf()
        {
            snd_una = snd_buf.Count > 0 ? snd_buf[0].sn : snd_nxt;
        }

        void ParseAck(uint sn)
        {
            if (Diff(sn, snd_una) < 0 || Diff(sn, snd_nxt) >= 0)
                return;
            snd_buf.RemoveAll(s => s.sn == sn);
        }

        void ParseUna(uint una)
        {
            snd_buf.RemoveAll(s => Diff(una, s.sn) > 0);
        }

        void ParseFastAck(uint sn)
        {
            if (Diff(sn, snd_una) < 0 || Diff(sn, snd_nxt) >= 0)
                return;
            foreach (Segment seg in snd_buf)
            {
                if (Diff(sn, seg.sn) < 0)
                    break;
                if (sn != seg.sn)
                    seg.fastack++;
            }
        }

        void ParseData(Segment newseg)
        {
            uint sn = newseg.sn;
            if (Diff(sn, rcv_nxt + rcv_wnd) >= 0 || Diff(sn, rcv_nxt) < 0)
                return;
            int i = rcv_buf.Count - 1;
            for (; i >= 0; i--)
            {
                if (rcv_buf[i].sn == sn)
                    return;
                if (Diff(sn, rcv_buf[i].sn) > 0)
                    break;
            }
            rcv_buf.Insert(i + 1, newseg);
            MoveToRcvQueue();
        }

        void MoveToRcvQueue()
        {
            while (rcv_buf.Count > 0 && rcv_buf[0].sn == rcv_nxt && rcv_queue.Count < rcv_wnd)
            {
                rcv_queue.Add(rcv_buf[0]);
                rcv_buf.RemoveAt(0);
                rcv_nxt++;
            }
        }

        // Segment header: conv u32, cmd u8, frg u8, wnd u16, ts u32, sn u32, una u32, len u32, little-endian.
        public int Input(byte[] data, int size)
        {
            if (data == null || size < OVERHEAD)
                return -1;
            uint prevUna = snd_una, maxack = 0;
            bool flag = false;
            int offset = 0;
            while (size - offset >= OVERHEAD)
            {
                uint segConv = BitConverter.ToUInt32(data, offset);
                if (segConv != conv)
                    return -1;
                byte cmd = data[offset + 4], frg = data[offset + 5];
                ushort wnd = BitConverter.ToUInt16(data, offset + 6);
                uint ts = BitConverter.ToUInt32(data, offset + 8), sn = BitConverter.ToUInt32(data, offset + 12);
                uint una = BitConverter.ToUInt32(data, offset + 16), len = BitConverter.ToUInt32(data, offset + 20);
                offset += OVERHEAD;
                if (size - offset < len)
                    return -2;
                if (cmd < CMD_PUSH || cmd > CMD_WINS)
                    return -3;
                rmt_wnd = wnd;
                ParseUna(una);
                ShrinkBuf();
                if (cmd == CMD_ACK)
                {
                    if (Diff(current, ts) >= 0)
                        UpdateAck(Diff(current, ts));
                    ParseAck(sn);
                    ShrinkBuf();
                    if (!flag || Diff(sn, maxack) > 0)
                    {
                        flag = true;
                        maxack = sn;
                    }
                }
                else if (cmd == CMD_PUSH)
                {
                    if (Diff(sn, rcv_nxt + rcv_wnd) < 0)
                    {
                        acklist.Add(sn);
                        acklist.Add(ts);
                        if (Diff(sn, rcv_nxt) >= 0)
                        {
                            Segment seg = new Segment { conv = conv, cmd = cmd, frg = frg, wnd = wnd, ts = ts, sn = sn, una = una, data = new byte[len] };
                            Buffer.BlockCopy(data, offset, seg.data, 0, (int)len);
                            ParseData(seg);
                        }
                    }
                }
                else if (cmd == CMD_WASK)
                {
                    probe |= ASK_TELL;
                }
                offset += (int)len;
            }
            if (flag)
                ParseFastAck(maxack);
            if (Diff(snd_una, prevUna) > 0 && cwnd < rmt_wnd)
            {
                if (cwnd < ssthresh)
                {
                    cwnd++;
                    incr += (uint)mss;
                }
                else
                {
                    if (incr < mss)
                        incr = (uint)mss;
                    incr += (uint)(mss * mss / incr + mss / 16);
                    if ((cwnd + 1) * mss <= incr)
                        cwnd = (incr + (uint)mss - 1) / (uint)(mss > 0 ? mss : 1);
                }
                if (cwnd > rmt_wnd)
                {
                    cwnd = rmt_wnd;
                    incr = rmt_wnd * (uint)mss;
                }
            }
            return 0;
        }

        ushort WndUnused()
        {
            return (ushort)(rcv_queue.Count < rcv_wnd ? rcv_wnd - rcv_queue.Count : 0);
        }

        int Encode(Segment seg, int offset)
        {
            BitConverter.TryWriteBytes(new Span<byte>(buffer, offset, 4), seg.conv);
            buffer[offset + 4] = seg.cmd;
            buffer[offset + 5] = seg.frg;
            BitConverter.TryWriteBytes(new Span<byte>(buffer, offset + 6, 2), seg.wnd);
            BitConverter.TryWriteBytes(new Span<byte>(buffer, offset + 8, 4), seg.ts);
            BitConverter.TryWriteBytes(new Span<byte>(buffer, offset + 12, 4), seg.sn);
            BitConverter.TryWriteBytes(new Span<byte>(buffer, offset + 16, 4), seg.una);
            int len = seg.data == null ? 0 : seg.data.Length;
            BitConverter.TryWriteBytes(new Span<byte>(buffer, offset + 20, 4), (uint)len);
            if (len > 0)
                Buffer.BlockCopy(seg.data, 0, buffer, offset + OVERHEAD, len);
            return offset + OVERHEAD + len;
        }

        void Output(int size)
        {
            if (size <= 0 || output == null)
                return;
            Marshal.Copy(buffer, 0, nativeBuffer, size);
            output(nativeBuffer, size, handle, user);
        }

        // Nothing is sent before the first Update, as in ikcp.
        public void Flush()
        {
            if (!updated)
                return;
            Segment seg = new Segment { conv = conv, cmd = CMD_ACK, wnd = WndUnused(), una = rcv_nxt };
            int offset = 0;
            for (int i = 0; i < acklist.Count; i += 2)
            {
                if (offset + OVERHEAD > mtu)
                {
                    Output(offset);
                    offset = 0;
                }
                seg.sn = acklist[i];
                seg.ts = acklist[i + 1];
                offset = Encode(seg, offset);
            }
            acklist.Clear();

            if (rmt_wnd == 0)
            {
                if (probe_wait == 0)
                {
                    probe_wait = PROBE_INIT;
                    ts_probe = current + probe_wait;
                }
                else if (Diff(current, ts_probe) >= 0)
                {
                    probe_wait = Math.Min(probe_wait + probe_wait / 2, (uint)PROBE_LIMIT);
                    ts_probe = current + probe_wait;
                    probe |= ASK_SEND;
                }
            }
            else
            {
                ts_probe = 0;
                probe_wait = 0;
            }
            foreach (var (mask, cmd) in new[] { (ASK_SEND, CMD_WASK), (ASK_TELL, CMD_WINS) })
            {
                if ((probe & mask) != 0)
                {
                    seg.cmd = cmd;
                    if (offset + OVERHEAD > mtu)
                    {
                        Output(offset);
                        offset = 0;
                    }
                    offset = Encode(seg, offset);
                }
            }
            probe = 0;

            uint wnd = Math.Min(snd_wnd, rmt_wnd);
            if (!nocwnd)
                wnd = Math.Min(cwnd, wnd);
            while (Diff(snd_nxt, snd_una + wnd) < 0 && snd_queue.Count > 0)
            {
                Segment s = snd_queue[0];
                snd_queue.RemoveAt(0);
                s.conv = conv;
                s.cmd = CMD_PUSH;
                s.wnd = seg.wnd;
                s.ts = current;
                s.sn = snd_nxt++;
                s.una = rcv_nxt;
                s.resendts = current;
                s.rto = rx_rto;
                snd_buf.Add(s);
            }

            uint resent = fastresend > 0 ? fastresend : uint.MaxValue;
            uint rtomin = nodelay == 0 ? rx_rto >> 3 : 0;
            bool change = false, lost = false;
            foreach (Segment s in snd_buf)
            {
                bool needsend = false;
                if (s.xmit == 0)
                {
                    needsend = true;
                    s.xmit++;
                    s.rto = rx_rto;
                    s.resendts = current + s.rto + rtomin;
                }
                else if (Diff(current, s.resendts) >= 0)
                {
                    needsend = true;
                    s.xmit++;
                    if (nodelay == 0)
                        s.rto += Math.Max(s.rto, rx_rto);
                    else
                        s.rto += (nodelay < 2 ? s.rto : rx_rto) / 2;
                    s.resendts = current + s.rto;
                    lost = true;
                }
                else if (s.fastack >= resent)
                {
                    needsend = true;
                    s.xmit++;
                    s.fastack = 0;
                    s.resendts = current + s.rto;
                    change = true;
                }
                if (needsend)
                {
                    s.ts = current;
                    s.wnd = seg.wnd;
                    s.una = rcv_nxt;
                    if (offset + OVERHEAD + s.data.Length > mtu)
                    {
                        Output(offset);
                        offset = 0;
                    }
                    offset = Encode(s, offset);
                    if (s.xmit >= DEADLINK)
                        state = uint.MaxValue;
                }
            }
            Output(offset);

            if (change)
            {
                ssthresh = Math.Max((snd_nxt - snd_una) / 2, (uint)THRESH_MIN);
                cwnd = ssthresh + resent;
                incr = cwnd * (uint)mss;
            }
            if (lost)
            {
                ssthresh = Math.Max(wnd / 2, (uint)THRESH_MIN);
                cwnd = 1;
                incr = (uint)mss;
            }
            if (cwnd < 1)
            {
                cwnd = 1;
                incr = (uint)mss;
            }
        }

        // Flushes every interval ms of the caller's clock.
        public void Update(uint now)
        {
            current = now;
            if (!updated)
            {
                updated = true;
                ts_flush = current;
            }
            int slap = Diff(current, ts_flush);
            if (slap >= 10000 || slap < -10000)
            {
                ts_flush = current;
                slap = 0;
            }
            if (slap >= 0)
            {
                ts_flush += interval;
                if (Diff(current, ts_flush) >= 0)
                    ts_flush = current + interval;
                Flush();
            }
        }
    }
}
