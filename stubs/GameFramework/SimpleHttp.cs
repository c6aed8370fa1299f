// Stand-in for the xlua-framework SimpleHttp: one HTTP request per HttpInfo, answered on the frame loop.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public enum HTTP_TYPE
{
    GET = 0,
    POST,
}

public class SimpleHttp : MonoSingleton<SimpleHttp>
{
    // The callback gets the finished request, with isNetworkError and error set on a failure or timeout.
    public static void send(string url, Action<UnityWebRequest> callbackDel, float timeOut, bool isGet)
    {
        HttpInfo info = new HttpInfo();
        info.url = url;
        info.type = isGet ? HTTP_TYPE.GET : HTTP_TYPE.POST;
        info.callbackDel = callbackDel;
        info.timeOut = timeOut;
        Instance.StartCoroutine(Instance.Send(info));
    }

    IEnumerator Send(HttpInfo info)
    {
        UnityWebRequest www = info.type == HTTP_TYPE.GET ? UnityWebRequest.Get(info.url) : new UnityWebRequest(info.url, "POST") { downloadHandler = new DownloadHandlerBuffer() };
        www.timeout = (int)Math.Ceiling(info.timeOut);
        yield return www.SendWebRequest();
        Debug.Log("[SimpleHttp] " + www.method + " " + info.url + " -> " + (www.error ?? www.downloadHandler.text));
        if (info.callbackDel != null)
        {
            info.callbackDel(www);
        }
    }
}
