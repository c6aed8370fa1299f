/*
 * Collects latency samples for one target and reduces them to an average, a minimum, a maximum, a
 * loss count and a jitter value. The jitter is the population standard deviation of the samples.
 * Constructors resolve a host name once, preferring IPv4. Ping takes one Unity ping sample.
 * PingNet loops, reporting and clearing every COUNT_TIMES attempts. KcpPing also feeds millisecond
 * delays in through updateValue. initSendData builds the report URL, and with isSend it posts it
 * and resets the counters once enough attempts are counted.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using XLua;

[LuaCallCSharp]
public class PingData
{
    /// <summary>
    /// nType is left at its default here, so the reported type is the enum's default value.
    /// </summary>
    public PingData(string sIP, string sName)
    {
        strType = sName;

        IPAddress address = null;
        IPAddress v6Address = null;
        // Only a string that is not a literal address is looked up in DNS.
        if (!IPAddress.TryParse(sIP, out address))
        {
            try
            {
                foreach (IPAddress ipAddress in Dns.GetHostEntry(sIP).AddressList)
                {
                    // The first IPv4 address ends the search; for IPv6 the last one seen is kept
                    // as a fallback.
                    if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        address = ipAddress;
                        break;
                    }
                    else if (ipAddress.AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        v6Address = ipAddress;
                    }
                }
            }
            catch (System.Exception e)
            {
                // A failed lookup is swallowed, and the input string is then used unchanged as
                // strIP.
                e.ToString();
            }
        }

        if (address != null)
        {
            strIP = address.ToString();
        }
        else if (v6Address != null)
        {
            strIP = v6Address.ToString();
        }
        else
        {
            strIP = sIP;
        }
    }

    public PingData(string sIP, SERVER_TYPE nServerType)
    {
        nType = nServerType;

        // Server types other than these three keep strType as "0".
        if(nType == SERVER_TYPE.SERVER_TYPE_ALI)
        {
            strType = "阿里";
        }

        if (nType == SERVER_TYPE.SERVER_TYPE_BAIDU)
        {
            strType = "百度";
        }

        if (nType == SERVER_TYPE.SERVER_TYPE_TENCENT)
        {
            strType = "腾讯";
        }

        IPAddress address = null;
        IPAddress v6Address = null;
        if (!IPAddress.TryParse(sIP, out address))
        {
            try
            {
                foreach (IPAddress ipAddress in Dns.GetHostEntry(sIP).AddressList)
                {
                    if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        address = ipAddress;
                        break;
                    }
                    else if (ipAddress.AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        v6Address = ipAddress;
                    }
                }
            }
            catch (System.Exception)
            {

            }
        }

        if (address != null)
        {
            strIP = address.ToString();
        }
        else if (v6Address != null)
        {
            strIP = v6Address.ToString();
        }
        else
        {
            strIP = sIP;
        }
    }

    void STDebug(string strLog)
    {
    }

    /// <summary>
    /// Polls every 0.01 s. The nTime check runs after each wait, so it trips on the 102nd wait,
    /// roughly one second of waits or longer at low frame rates.
    /// </summary>
    public IEnumerator Ping()
    {
        Ping pingSender = new Ping(strIP);

        int nTime = 0;
        while (!pingSender.isDone)
        {
            yield return new WaitForSeconds(0.01f);
            if(nTime > 100)
            {
                nTime = 0;
                nPingLose++;
                break;
            }
            nTime++;
        }

        // A timed-out attempt both counts as lost and adds a sample of 999, which raises the
        // average.
        if (pingSender.isDone)
            updateValue(pingSender.time);
        else
            updateValue(999);

        nTimes++;
        // Clears the frame-count watchdog that PingTest.Update increments.
        nTimeOut = 0;
        pingSender.DestroyPing();

        isPinging = false;
    }

    /// <summary>
    /// Each round waits one second, then allows up to 201 polls. Unlike Ping, a timeout adds no
    /// sample.
    /// </summary>
    public IEnumerator PingNet()
    {
        yield return new WaitForSeconds(1);
        Ping pingSender = new Ping(strIP);

        int nTime = 0;
        while (!pingSender.isDone)
        {
            yield return new WaitForSeconds(0.01f);
            if (nTime > 200)
            {
                nTime = 0;
                nPingLose++;
                break;
            }
            nTime++;
        }

        if (pingSender.isDone)
            updateValue(pingSender.time);

        nTimes++;
        nTimeOut = 0;
        // With COUNT_TIMES at 60, the 60th attempt triggers a report with isSend true, and
        // resetData then clears everything, including any samples kept after the trim.
        if (nTimes >= COUNT_TIMES)
        {
            initSendData();

            STDebug(strType + "==========================平均延时:" + nPing);
            STDebug(strType + "==========================最小延时:" + nMinPing);
            STDebug(strType + "==========================最大延时:" + nMaxPing);
            STDebug(strType + "==========================丢包数:" + nPingLose);
            STDebug(strType + "==========================发包数:" + nTimes);
            STDebug(strType + "==========================抖动数:" + GetSTJitter(szPingValue));
            resetData();

        }

        pingSender.DestroyPing();
        // Yielding a fresh PingNet nests the next round inside this one, so the loop runs until
        // StopCoroutine ends it.
        yield return PingNet();
    }

    public void updateValue(long nValue)
    {
        szPingValue.Add(nValue);

        // Zero doubles as "no value yet", so a 0 sample never stays as min or max: samples 0 then
        // 5 give min 5 and max 5.
        if (nMinPing == 0)
        {
            nMinPing = nValue;
        }
        else if (nMinPing > nValue)
        {
            nMinPing = nValue;
        }

        if (nMaxPing == 0)
        {
            nMaxPing = nValue;
        }
        else if (nMaxPing < nValue)
        {
            nMaxPing = nValue;
        }
    }

    public void initSendData(bool isSend = true)
    {
        long nAllDelay = 0;
        for(int i = 0; i < szPingValue.Count; i++)
        {
            nAllDelay += szPingValue[i];
        }

        // The mean is rounded to 4 decimals: samples 30, 35 and 41 give 106/3 = 35.3333. No
        // samples gives 0.
        if (szPingValue.Count != 0)
            nPing = System.Math.Round(nAllDelay / (double)szPingValue.Count, 4);
        else
            nPing = 0;

        // States other than LAN or carrier leave nNetType at its previous value.
        if (UnityEngine.Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            nNetType = NET_TYPE.NET_TYPE_WIFI;
        }

        if (UnityEngine.Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            nNetType = NET_TYPE.NET_TYPE_4G;
        }

        strSendValue = string.Format("{0}?ping={1}&minPing={2}&maxPing={3}&lose={4}&total={5}&timestamp={6}&type={7}&jitter={8}&net={9}", strURL, nPing, nMinPing, nMaxPing, nPingLose, nTimes, STUtils.GetTimeStamp(), (int)nType, GetSTJitter(szPingValue), (int)nNetType);
        // The report is sent and counters reset only when isSend is true and nTimes has reached
        // COUNT_TIMES. Otherwise the call just refreshes nPing and strSendValue, so it can be
        // repeated.
        if (nTimes >= COUNT_TIMES)
        {
            if(isSend)
            {
                sendData();
                // Only the oldest 50 samples are dropped, so any beyond 50 carry into the next
                // window.
                szPingValue.RemoveRange(0, System.Math.Min(50, szPingValue.Count));
                nTimes = 0;
                nPing = 0;
                nMinPing = 0;
                nMaxPing = 0;
                nPingLose = 0;
                nTimeOut = 0;
           }
        }
    }

    public void sendData()
    {
        STDebug("发送内容：" + strSendValue);
        isSendData = false;
        // The request is started and not kept, so its response and any error are not read.
        new WWW(strSendValue);
        strSendValue = "0";
    }

    public void resetData()
    {
        nTimes = 0;
        nPing = 0;
        nMinPing = 0;
        nMaxPing = 0;
        nPingLose = 0;
        nTimeOut = 0;
        szPingValue.Clear();
    }

    /// <summary>
    /// Example: samples 10, 20 and 30 have mean 20 and squared deviations 100, 0 and 100. That
    /// gives sqrt(200/3) = 8.165. An empty list gives 0.
    /// </summary>
    public double GetSTJitter(List<long> szValue)
    {
        long nAllDelay = 0;
        for (int i = 0; i < szValue.Count; i++)
        {
            nAllDelay += szValue[i];
        }

        double avg;
        if (szValue.Count != 0)
            avg = System.Math.Round(nAllDelay / (double)szValue.Count, 4);
        else
            avg = 0;

        double VariancePop = 0;
        for (int i = 0; i < szValue.Count; i++)
        {
            double deviation = szValue[i] - avg;
            VariancePop += System.Math.Pow(deviation, 2.0);
        }

        double jitter;
        if (szValue.Count != 0)
            jitter = System.Math.Round(System.Math.Sqrt(VariancePop / (double)szValue.Count), 4);
        else
            jitter = 0;

        return jitter;
    }


    // Report address of new PingData objects: a setting, so runs and tests can point it at 127.0.0.1.
    public static string defaultURL = "http://stats.example:4000/netStat";
    /// <summary>
    /// Copied when the object is created, so changing defaultURL later only affects objects created
    /// after that.
    /// </summary>
    public string strURL = defaultURL;

    public bool isPinging = false;
    public int nTimes = 0;
    public double nPing = 0;
    public long nMinPing = 0;
    public long nMaxPing = 0;
    public int nPingLose = 0;
    /// <summary>
    /// Counts frames since the last completed attempt; PingTest treats a value above 2000 as a
    /// stalled loop.
    /// </summary>
    public long nTimeOut = 0;
    public int COUNT_TIMES = 60;
    private SERVER_TYPE nType;
    public string strIP;
    public bool isSendData = false;
    public int SEND_DISTANCE = 1000;
    public NET_TYPE nNetType = NET_TYPE.NET_TYPE_WIFI;

    public List<long> szPingValue = new List<long>() { };
    public string strSendValue = "0";
    public string strType = "0";
}
