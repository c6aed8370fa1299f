// Stand-in for UnityEngine.Ping: a real ICMP echo (System.Net.NetworkInformation.Ping); without a reply it never finishes.
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public sealed class Ping
    {
        // Milliseconds the echo may take before it counts as unanswered.
        public static int timeoutMSec = 5000;

        readonly System.Net.NetworkInformation.Ping m_Ping = new System.Net.NetworkInformation.Ping();
        volatile bool m_Done;
        volatile int m_Time = -1;

        public string ip { get; private set; }
        public bool isDone { get { return m_Done; } }
        // Round-trip time in ms, -1 until the reply came.
        public int time { get { return m_Time; } }

        public Ping(string address)
        {
            ip = address;
            try
            {
                m_Ping.SendPingAsync(address, timeoutMSec).ContinueWith(t =>
                {
                    if (t.IsCompletedSuccessfully && t.Result.Status == IPStatus.Success)
                    {
                        m_Time = (int)t.Result.RoundtripTime;
                        m_Done = true;
                    }
                });
            }
            catch (System.Exception)
            {
                // An address the echo cannot be sent to gets no reply.
            }
        }

        public void DestroyPing()
        {
            m_Ping.Dispose();
        }
    }
}
