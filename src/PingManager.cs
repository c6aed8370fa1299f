/*
 * Gives Lua two latency measurements. Ping takes a JSON array of entries with name and ip. A
 * coroutine pings each entry in turn through a PingData cached by name and posts each entry's
 * report. It then hands the callback a JSON array of name, ping, jitter, total and lose. KcpPing
 * starts a KcpPing session whose client Update pumps each frame. On completion the client is
 * disconnected and the session dropped before the average reaches the caller.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;
using Game.Util;

internal class PingItemData
{
    public string name { get; set; }
    public string ip { get; set; }
    public int port { get; set; }
}

internal class PingResultItemData
{
    /// <summary>
    /// Copies the current statistics, so later resets of pData do not change this item.
    /// </summary>
    public void initWith(PingData pData)
    {
        name = pData.strType;
        ping = pData.nPing;
        jitter = pData.GetSTJitter(pData.szPingValue);
        total = pData.nTimes;
        lose = pData.nPingLose;
    }
    public string name { get; set; }
    public double ping { get; set; }
    public double jitter { get; set; }
    public int total { get; set; }
    public int lose { get; set; }

}

[XLua.LuaCallCSharp]
public class PingManager : MonoSingleton<PingManager>
{
    private Dictionary<string, PingData> pingObjects = new Dictionary<string, PingData>();
    private System.Action<string> _callBack;
    private string _strJson;
    private int _pingTimes;
    private KcpPing ping;
    private System.Action<double> kcpCallBack;

    public void Start()
    {
    }

    /// <summary>
    /// A new call replaces _callBack and _strJson; a StartPing already running keeps its own.
    /// </summary>
    public void Ping(string strJson, System.Action<string> callBack, int nPingTimes = 1)
    {
        if (strJson == null)
            return;
        _callBack = callBack;
        _strJson = strJson;
        _pingTimes = nPingTimes;
        // Each call starts its own coroutine, and overlapping runs share the cached PingData
        // objects.
        StartCoroutine(StartPing());
    }

    public void KcpPing(string strIp, int port, uint userId, System.Action<double> callBack)
    {
        kcpCallBack = callBack;
        ping = new KcpPing();
        // The manager's own CallBack is passed so that teardown runs before the caller is
        // notified.
        ping.Ping(strIp, port, userId, CallBack);
    }

    /// <summary>
    /// Returns the running average truncated to int without resetting it. It returns 0 when no
    /// session exists, including after one has completed.
    /// </summary>
    public int GetKcpPing()
    {
        if (ping != null)
        {
            ping.pingData.initSendData(false);
            return (int)ping.pingData.nPing;
        }
        return 0;
    }

    public void CallBack(double delay)
    {
        // The order matters: the session is disconnected and cleared before the caller's callback
        // runs, and that callback is then released.
        ping.client.SelfDisconnect();
        ping = null;
        kcpCallBack(delay);
        kcpCallBack = null;
    }

    private void Update()
    {
        if(ping != null && ping.client != null)
        {
            ping.client.update(Time.deltaTime);
        }
    }

    /// <summary>
    /// _callBack, _pingTimes and _strJson are all read before the first yield, so a later Ping call
    /// cannot change this run's inputs.
    /// </summary>
    public IEnumerator StartPing()
    {
        System.Action<string> callBack = _callBack;
        int pingTimes = _pingTimes;
        List<PingResultItemData> pingResultList = new List<PingResultItemData>();
        JsonData data = JsonMapper.ToObject(_strJson);
        for (int i = 0; i < data.Count; i++)
        {
            PingData pData;
            // Entries are keyed by name only, so a repeated name reuses the first PingData and its
            // resolved address, ignoring the new ip.
            if (pingObjects.ContainsKey(data[i]["name"].ToString()))
            {
                pData = pingObjects[data[i]["name"].ToString()];
            }
            else
            {
                pData = new PingData(data[i]["ip"].ToString(), data[i]["name"].ToString());
                pingObjects[data[i]["name"].ToString()] = pData;
            }
            
            // Samples accumulate across calls because the PingData is cached. If pingTimes is zero
            // or less, no samples are taken.
            for (int j = 0; j < pingTimes; j++)
            {
                yield return pData.Ping();
            }
           
            // The statistics are snapshotted before initSendData(true), because that call can send
            // and reset them once nTimes reaches COUNT_TIMES.
            pData.initSendData(false);
            PingResultItemData item = new PingResultItemData();
            item.initWith(pData);
            pData.initSendData(true);
            pingResultList.Add(item);
        }

        JsonData jsonData = new JsonData();
        jsonData.SetJsonType(JsonType.Array);
        for (int i = 0; i < pingResultList.Count; i++)
        {
            JsonData obj = new JsonData();
            obj.SetJsonType(JsonType.Object);
            obj["name"] = pingResultList[i].name;
            obj["ping"] = pingResultList[i].ping;
            obj["jitter"] = pingResultList[i].jitter;
            obj["total"] = pingResultList[i].total;
            obj["lose"] = pingResultList[i].lose;
            jsonData.Add(obj);
        }

        string strResult = jsonData.ToJson();
        if (callBack != null)
            callBack(strResult);
        _callBack = null;

        pingResultList.Clear();
    }
}
