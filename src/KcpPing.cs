/*
 * Measures round-trip latency to a server over a KCP connection. Ping resets the counters,
 * disconnects any client this object already holds and connects a new one. A CONNECTED state sends
 * a login request, and its reply starts a chain of ping requests, with only one in flight at a
 * time. Each reply adds the elapsed milliseconds to pingData. After 100 replies the average goes
 * to the caller's callback. The client only makes progress while its update is pumped, which
 * PingManager.Update does each frame.
 */
using UnityEngine;
using Pomelo.DotNetClient;
using SimpleJson;
using Game.Util;
using XLua;

[LuaCallCSharp]
public class KcpPing
{
    string _ip = "192.168.1.121";
    int _udpPort = 3012;
    int _roomId = -1;
    uint _kcpConv = 123123;
    uint _heroId = 1;
    public PomeloClientKcp client;
    /// <summary>
    /// Count of ping replies received in the current run; Ping resets it to zero.
    /// </summary>
    private int nPingTimes;
    public PingData pingData;
    public uint _userId;
    public int delay;
    /// <summary>
    /// UTC tick count taken when the ping in flight was sent; there is one shared value because
    /// requests are strictly sequential.
    /// </summary>
    private long lastPingTime = 1;
    private System.Action<double> pingCompleteCBK;
    // Use this for initialization
    public void Ping(string strIp,int port, uint userId, System.Action<double> callBack)
    {
        _ip = strIp;
        _udpPort = port;
        // The user id is also used as the KCP conversation id.
        _kcpConv = userId;
        _userId = userId;
        pingCompleteCBK = callBack;
        // The address doubles as the display name, so strType holds the IP or host string.
        pingData = new PingData(_ip, _ip);
        nPingTimes = 0;
        if (client != null)
            client.SelfDisconnect();

        client = new PomeloClientKcp();

        client.nKcpConv = _kcpConv;
        client.nUserID = _userId;
        // The handler is subscribed before initClient so that state changes raised while
        // connecting are received.
        client.NetWorkStateChangedEvent += NetWorkStateEvent;
        client.initClient(_ip, _udpPort, false);
    }

    private void NetWorkStateEvent(NetWorkState state)
    {
        // Any of these three failure states reports a disconnect to the Lua bridge, but only once
        // that bridge is initialized; the ping chain itself just stops.
        if (state == NetWorkState.DISCONNECTED || state == NetWorkState.TIMEOUT|| state == NetWorkState.ERROR)
        {
            if (Singleton<STCSharpCallLua>.instance.isInit)
            {
                Singleton< STCSharpCallLua>.instance.NetDisconnect(false);
            }
        }
        if (state == NetWorkState.CONNECTED)
        {
            Login();
        }
    }

    void Login()
    {
        JsonObject msg = new JsonObject();
        msg["userId"] = _userId;
        client.request(Singleton<NetConfig>.instance.GetInterface("pingEntry"), msg, LoginCBK);
    }

    /// <summary>
    /// The login reply's content is ignored; getting a reply at all is what starts pinging.
    /// </summary>
    private void LoginCBK(JsonObject msg)
    {
        StartPing();
    }

    void StartPing()
    {
        JsonObject msg = new JsonObject();
        msg["ping"] = 33;
        // Any state other than carrier data, including unreachable, is reported as WIFI.
        if (UnityEngine.Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            msg["netType"] = NET_TYPE.NET_TYPE_4G;
        }
        else
        {
            msg["netType"] = NET_TYPE.NET_TYPE_WIFI;
        }
        lastPingTime = System.DateTime.Now.ToUniversalTime().Ticks;
        client.request(Singleton<NetConfig>.instance.GetInterface("ping"), msg, PingCbk);
    }

    private void PingCbk(JsonObject msg)
    {
        long endTime = System.DateTime.Now.ToUniversalTime().Ticks;
        // A tick is 100 ns, so dividing by 10000 gives whole milliseconds, truncated: 352000 ticks
        // gives 35 ms.
        delay = (int)((endTime - lastPingTime) / 10000);
        pingData.updateValue(delay);
        nPingTimes++;
        if(nPingTimes < 100)
        {
            StartPing();
        }
        else
        {
            
            // Passing false computes nPing as the mean of the samples without sending a report or
            // resetting anything.
            pingData.initSendData(false);
            pingCompleteCBK(pingData.nPing);
        }
    }
}
