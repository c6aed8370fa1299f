/*
 * Scrapes a video page for its embedded initial-state JSON and builds a dictionary of title,
 * description, ids and an iframe player HTML. It then caches the cover image and hands the
 * dictionary to the caller. CrawlerBilibili fetches the page and passes its text to the
 * singleton's GetBilibiliInfo, which parses it and starts the SaveImage coroutine on that
 * instance. The callback runs only at the end of that coroutine. EnjoyHelper stands apart and
 * returns fixed values.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Collections;
using System;
using System.Collections.Generic;
using LitJson;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class Crawler : MonoSingleton<Crawler>
{
    /// <summary>
    /// Any network or HTTP error is only logged, so the callback is never called for a failed
    /// request.
    /// </summary>
    public static void CrawlerBilibili(string url, Action<Dictionary<string, string>> callback)
    {
        SimpleHttp.send(url, (webRequest) =>
        {
            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                Debug.Log(webRequest.error);
            }
            else
            {
                var text = webRequest.downloadHandler.text;
                // Routed through the singleton instance because the image step needs a
                // MonoBehaviour to start a coroutine.
                Crawler.Instance.GetBilibiliInfo(text, callback);
            }
        }, 15f, true);
    }

    public void GetBilibiliInfo(string text, Action<Dictionary<string, string>> callback)
    {
        var markIndex = text.IndexOf("window.__INITIAL_STATE__");
        // A page without the marker returns silently, also without calling the callback.
        if (markIndex == -1) return;
        var scriptIndex = text.IndexOf("};", markIndex);
        // The length keeps the closing brace but drops the semicolon: a marker at 100 and "};" at
        // 150 give 51 characters, 100 through 150.
        var str = text.Substring(markIndex, scriptIndex - markIndex + 1);
        // Strips the 25-character prefix, which only matches when "=" directly follows the marker.
        str = str.Substring("window.__INITIAL_STATE__=".Length);
        // With a null callback the JSON is never parsed and no image is fetched.
        if (callback != null)
        {
            var result = new Dictionary<string, string>();

            JsonData jd = JsonMapper.ToObject(str);
            jd = jd["reduxAsyncConnect"]["videoInfo"];
            var part = jd["pages"];
            result["title"] = (string)jd["title"];
            result["content"] = (string)jd["desc"];
            var imageUrl = (string)jd["pic"];
            var aid = (long)jd["aid"];
            var html = @"<html><body><iframe src=""http://player.bilibili.com/player.html?";
            html = html + "aid=" + aid;
            result["aid"] = ((long)jd["aid"]).ToString();
            // With a non-empty pages array the first page supplies cid and page; otherwise the
            // top-level cid is used and the result has no "page" key.
            if (part != null && part.IsArray && part.Count > 0)
            {
                result["cid"] = ((long)part[0]["cid"]).ToString();
                result["page"] = ((int)part[0]["page"]).ToString();
                html = html + "&cid=" + (long)part[0]["cid"];
                html = html + "&page=" + (int)part[0]["page"];
            }
            else
            {
                result["cid"] = ((long)jd["cid"]).ToString();
                html = html + "&cid=" + (long)jd["cid"];
            }
            html = html + @""" scrolling=""no"" border=""0"" frameborder=""no"" framespacing=""0"" allowfullscreen=""true""> </iframe></body></html>";
            result["html"] = html;
            Debug.Log("htmlhtmlhtmlhtmlhtml = " + html);

            // The dictionary gains its "image" entry inside the coroutine before the callback sees
            // it.
            StartCoroutine(SaveImage(imageUrl, result, callback));
        }
   }


    IEnumerator SaveImage(string imageUrl, Dictionary<string, string> dic, Action<Dictionary<string, string>> callback)
    {
        // The cache file is named by the MD5 of the URL, and an existing file skips the download.
        var path = string.Format("KTPlay/Cover/{0}.png", Convert.ToHexString(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(imageUrl))));
        if (!AssetBundles.AssetBundleUtility.CheckPersistentFileExsits(path))
        {
            var web = AssetBundles.AssetBundleManager.Instance.RequestAssetFileAsyncByFullPath(imageUrl);
            yield return web;
            // A failed or empty download is only logged, so the callback runs only once the file
            // exists.
            if (!string.IsNullOrEmpty(web.text) && string.IsNullOrEmpty(web.error))
            {
                GameUtility.SafeWriteAllBytes(AssetBundles.AssetBundleUtility.GetPersistentDataPath(path), web.bytes);
            }
            else
            {

                Debug.Log(web.error);
                yield break;
            }
        }
        dic["image"] = AssetBundles.AssetBundleUtility.GetPersistentDataPath(path);
        callback.Invoke(dic);
    }
}

/// <summary>
/// Every member either does nothing, logs, or returns a fixed value: an empty string, false or "0".
/// </summary>
class EnjoyHelper
{
    public void Init()
    {
    }

    private void AddListen()
    {
    }

    public string GetSupportedLoginJson()
    {
        string str = "";
        Debug.Log("GetSupportedLoginJson:" + str);
        return str;
    }

    public void Login(int nType)
    {

    }

    public void InitPurchaseList(params string[] sku)
    {
        Debug.Log("InitPurchaseList");
    }

    public void Pay(string strProductId, string strCustomData)
    {
    }

    public string GetModuleName()
    {
        return "";
    }

    public void QueryPurchases()
    {
    }

    public bool IsSupportLogin(int nType)
    {
        return false;
    }

    public string GetPrice(string strId)
    {
        return "0";
    }
}
