/*
 * Starts three endless PingNet loops against configurable targets and watches them in Update. Each
 * PingData's nTimeOut counts frames and is reset by PingNet when an attempt completes. When a
 * count passes 2000 frames, that loop is counted as a loss and restarted from scratch.
 */
using UnityEngine;
using System.Net.Sockets;
using XLua;

//  测试代码
[LuaCallCSharp]
public class PingTest : MonoBehaviour
{
    bool isPinging = false;
    void STDebug(string strLog)
    {
    }


    /// <summary>
    /// These initializers can read aliIP, txIP and bdIP even though they are declared below,
    /// because static fields are set before any instance is built.
    /// </summary>
    PingData aliData = new PingData(aliIP, SERVER_TYPE.SERVER_TYPE_ALI);
    PingData txData = new PingData(txIP, SERVER_TYPE.SERVER_TYPE_TENCENT);
    PingData bdData = new PingData(bdIP, SERVER_TYPE.SERVER_TYPE_BAIDU);

    // Targets of the three loops: a setting, so runs and tests can point them at 127.0.0.1.
    public static string aliIP = "203.0.113.1";
    public static string txIP = "203.0.113.2";
    public static string bdIP = "203.0.113.3";

    /// <summary>
    /// The handles are kept so the watchdog can stop a stalled loop before starting a new one.
    /// </summary>
    Coroutine aliLoop, txLoop, bdLoop;

    // Use this for initialization
    void Start()
    {
        isPinging = true;
        
        bdLoop = StartCoroutine(bdData.PingNet());
        aliLoop = StartCoroutine(aliData.PingNet());
        txLoop = StartCoroutine(txData.PingNet());
    }

    public void OnApplicationQuit()
    {
    }

    // Update is called once per frame
    void Update()
    {
        aliData.nTimeOut++;
        txData.nTimeOut++;
        bdData.nTimeOut++;

        // The limit is in frames, not time: at 60 frames per second, 2000 frames is about 33
        // seconds without a completed attempt.
        if (aliData.nTimeOut > 2000)
        {
            aliData.nTimeOut = 0;
            STDebug("aliyun:无响应");
            aliData.nPingLose++;
            StopCoroutine(aliLoop);
            aliLoop = StartCoroutine(aliData.PingNet());
        }
        

        if(txData.nTimeOut > 2000)
        {
            txData.nTimeOut = 0;
            STDebug("tx:无响应");
            txData.nPingLose++;
            StopCoroutine(txLoop);
            txLoop = StartCoroutine(txData.PingNet());
        }
        

        if(bdData.nTimeOut > 2000)
        {
            bdData.nTimeOut = 0;
            STDebug("baidu:无响应");
            bdData.nPingLose++;
            StopCoroutine(bdLoop);
            bdLoop = StartCoroutine(bdData.PingNet());
        }
    }
}
