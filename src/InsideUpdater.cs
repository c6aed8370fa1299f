/*
 * Runs the launch sequence. It loads the launch and notice-tip prefabs under UIRoot/LuanchLayer
 * and picks the server platform, fetching a region list when none is set. It then asks the
 * passport server for the login and pay URLs and starts the asset bundle update check. Failed
 * requests retry by calling themselves, counting attempts in two fields. When the attempts run
 * out, a dialog offers a retry, which resets the counters through OnReGet, or single mode. The
 * updater field is created with the launch prefab, and both the failure dialog and the update
 * check require it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using AssetBundles;
using LitJson;

[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class InsideUpdater : MonoBehaviour
{
    const string launchPrefabPath = "ui/prefabs/common/uilaunch.prefab";
    const string noticeTipPrefabPath = "ui/prefabs/common/uinoticetip.prefab";

    GameObject launchPrefab;
    GameObject noticeTipPrefab;

    /// <summary>
    /// Added to the launch prefab instance in InitLaunchPrefab; stays null if that prefab fails to
    /// load.
    /// </summary>
    AssetbundleUpdater updater;

    /// <summary>
    /// Incremented on every GetServerUrl and GetHallList call, recursive retries included, and
    /// reset only in OnReGet.
    /// </summary>
    int nGetPassportTimes = 0;
    int nGetHallListTimes = 0;

    IEnumerator Start()
    {
        // The launch prefab loads first so that updater exists before any request can fail and
        // need the dialog.
        yield return InitLaunchPrefab();
        yield return null;
        yield return InitNoticeTipPrefab();

        Setting.SERVER_PLAT_TYPE = Setting.DEFAULT_SERVER_PLAT_TYPE;

        // A nonzero built-in default is used as is; with a zero default, the value saved in
        // PlayerPrefs is used, falling back to zero.
        if(Setting.DEFAULT_SERVER_PLAT_TYPE == 0)
        {
            Setting.SERVER_PLAT_TYPE = PlayerPrefs.GetInt("Setting.DEFAULT_SERVER_PLAT_TYPE", Setting.DEFAULT_SERVER_PLAT_TYPE);
        }

        // Zero means no platform is chosen yet, so the region list is fetched first.
        if(Setting.SERVER_PLAT_TYPE == 0)
        {
            yield return GetHallList();
        }

        yield return GetServerUrl();

        // updater is null when the launch prefab failed to load, and then the update check never
        // starts. It is also skipped while LOGIN_URL is empty.
        if(updater != null && !string.IsNullOrEmpty(Setting.LOGIN_URL))
        {
            updater.StartCheckUpdate();
        }
    }

    public IEnumerator GetHallList()
    {
        // Region list endpoint: PASSPORT_URL with "region" appended directly, so PASSPORT_URL must
        // end in whatever separator the server expects.
        string dataToSend = string.Format("{0}region", Setting.PASSPORT_URL);

        bool isGetServerUrl = false;
        // "0" is the failure sentinel: it stays unless the request succeeds, so a failed request
        // and a body of exactly "0" are treated alike.
        string strRecv = "0";

        nGetHallListTimes++;

        SimpleHttp.send(dataToSend, (System.Action<UnityWebRequest>)((wwwInfo) =>
        {
            if (!STUtils.IsHttpError(wwwInfo, true))
            {
                strRecv = wwwInfo.downloadHandler.text;
            }
            // The flag is set whether or not the request succeeded, so the WaitUntil below ends as
            // soon as the callback runs.
            isGetServerUrl = true; return;
        }),
            10, true);
        yield return new WaitUntil(() => { return isGetServerUrl; });

        // Retry rule: calls 1 to 3 retry on failure; the 4th failed call (counter 4 > 3) shows the
        // dialog instead, so there are three retries after the first attempt.
        if (strRecv.Equals("0"))
        {
            if(nGetHallListTimes > 3)
            {
                if (updater != null)
                {
                    yield return EnterSingleMode(OnReGet);
                    yield break;
                }
            }
            else
            {
                // The nested call runs the whole remaining flow, and yield break keeps this outer
                // call from repeating it.
                yield return GetHallList();
                yield break;
            }
        }

        // The region list is handed to Lua only once the Lua bridge reports it is initialised.
        if (STCSharpCallLua.instance.isInit == true)
        {
			STCSharpCallLua.instance.ShowHallList(strRecv);
        }

        // Blocks until other code sets SERVER_PLAT_TYPE to a nonzero value, then fetches the
        // server address for that platform.
        yield return new WaitUntil(() => { return Setting.SERVER_PLAT_TYPE != 0; });
        yield return GetServerUrl();
    }

    private IEnumerator GetServerUrl()
    {
        // Query string built from platform type, application version and channel id, appended to
        // PASSPORT_URL after "?".
        string dataToSend = string.Format("{0}?plat={1}&ver={2}&channelId={3}",Setting.PASSPORT_URL, Setting.SERVER_PLAT_TYPE,Setting.APPLICATION_VER,Setting.ChannelID);
        bool isGetServerUrl = false;
        UnityWebRequest www = null;
        string strRecv = "0";

        nGetPassportTimes++;

        SimpleHttp.send(dataToSend, (System.Action<UnityWebRequest>)((wwwInfo) =>
        {
            if (wwwInfo != null)
            {
                www = wwwInfo;
                // A response counts only with a non-empty body and an empty error; a null response
                // also leaves the sentinel.
                if (!string.IsNullOrEmpty(www.downloadHandler.text) && string.IsNullOrEmpty(www.error))
                {
                    strRecv = wwwInfo.downloadHandler.text;
                }
            }
            isGetServerUrl = true; return;
        }),
            10, true);
        yield return new WaitUntil(() => { return isGetServerUrl; });

        // Uses the same retry rule as GetHallList; since nGetPassportTimes rises once per call,
        // the empty-response, bad-JSON and missing-authUrl failures all share one attempt count.
        if (strRecv.Equals("0"))
        {
            if(nGetPassportTimes > 3)
            {
                if (updater != null)
                {
                    yield return EnterSingleMode(OnReGet);
                    yield break;
                }
            }
            else
            {
                yield return GetServerUrl();
                yield break;
            }
        }

        Dictionary<string, object> dict = (Dictionary<string, object>)MiniJSONXLua.Json.Deserialize(strRecv);

        // A body that does not deserialize to a dictionary is treated as one more failed attempt.
        if (dict == null)
        {
            if(nGetPassportTimes > 3)
            {
                if (updater != null)
                {
                    yield return EnterSingleMode(OnReGet);
                    yield break;
                }
            }
            else
            {
                yield return GetServerUrl();
                yield break;
            }
        }
        
        if (dict.ContainsKey("isReview"))
        {
            // Convert.ToBoolean accepts a JSON bool or a "true"/"false" string.
            Setting.IS_REVIEW_SERVER = Convert.ToBoolean(dict["isReview"]);
        }
        if (dict.ContainsKey("authUrl"))
        {
            if(dict["authUrl"].ToString().IndexOf("http") != -1)
            {
                Setting.LOGIN_URL = dict["authUrl"].ToString();
            }
            else
            {
                Setting.LOGIN_URL = "http://" + dict["authUrl"].ToString();
            }

            // iapUrl is read only when authUrl is present; without it PAY_URL keeps its previous
            // value.
            if (dict.ContainsKey("iapUrl"))
            {
                if (dict["iapUrl"].ToString().IndexOf("http") != -1)
                {
                    Setting.PAY_URL = dict["iapUrl"].ToString();
                }
                else
                {
                    Setting.PAY_URL = "http://" + dict["iapUrl"].ToString();
                }
            }

        }
        else
        {
            // A response without authUrl leaves LOGIN_URL unchanged and counts as a failed
            // attempt.
            if(nGetPassportTimes > 3)
            {
                if (updater != null)
                {
                    yield return EnterSingleMode(OnReGet);
                    yield break;
                }
            }
            else
            {
                yield return GetServerUrl();
                yield break;
            }
        }
    }

    /// <summary>
    /// The first button ("retry") runs callBack; the second ("single mode") runs the lambda below.
    /// The coroutine ends after one frame without waiting for a choice, so callers continue only
    /// through these callbacks.
    /// </summary>
    public IEnumerator EnterSingleMode(System.Action callBack)
    {
        MonoSingleton<UINoticeTip>.Instance.ShowTwoButtonTip("网络连接失败", "网络连接失败，请检查网络后重试，或者进入单机模式！",
            "重试", "单机模式", callBack,
            () => {
                MonoSingleton<XLuaManager>.Instance.StartSingleMode();
                CustomDataStruct.Helper.Startup();
                MonoSingleton<UINoticeTip>.Instance.DestroySelf();

                // The launch UI holding updater is destroyed after 0.5 seconds; callers only reach
                // here when updater is non-null.
                Destroy(updater.gameObject, 0.5f);
            },
            isShowLargeBg: false);

        yield return null;
    }

    private void OnReGet()
    {
        // Both counters are reset. While no platform is chosen the region list is fetched again,
        // and that fetch ends by asking for the server address.
        nGetPassportTimes = 0;
        nGetHallListTimes = 0;
        StartCoroutine(ReGetServerUrl());
    }

    /// <summary>
    /// Repeats the network half of Start without reloading prefabs, then starts the update check
    /// under the same conditions.
    /// </summary>
    private IEnumerator ReGetServerUrl()
    {
        if (Setting.SERVER_PLAT_TYPE == 0)
        {
            yield return GetHallList();
        }
        else
        {
            yield return GetServerUrl();
        }

        if (updater != null && !string.IsNullOrEmpty(Setting.LOGIN_URL))
        {
            updater.StartCheckUpdate();
        }
    }

    private IEnumerator InitChanelIds()
    {
        //获取channelid的值
        long localchannelId = STUtils.getChannelID();
        // -1 means no channel id is available locally, so the id is looked up in a remote JSON map
        // keyed by channel name.
        if (localchannelId == -1)
        {
            UnityWebRequest m_www = UnityWebRequest.Get("http://assets-bucket.oss.example/channelsid/channels_id.json");

            yield return m_www.SendWebRequest();

            try
            {
                if (string.IsNullOrEmpty(m_www.downloadHandler.text) == false && string.IsNullOrEmpty(m_www.error))
                {
                    JsonData jsonObject = JsonMapper.ToObject(m_www.downloadHandler.text);
                    string strName = STUtils.GetChannelName();
                    // If the channel name is absent from the map, channelId keeps its current
                    // value.
                    if (((IDictionary)jsonObject).Contains(strName))
                    {
                        long channelId = Convert.ToInt64(jsonObject[strName].ToString());
                        GameChannel.ChannelManager.instance.channelId = channelId;
                    }
                }
                else
                {
                    InitChanelIds();
                }

                // The request is disposed on the success path and in the catch block alike.
                m_www.Dispose();
                m_www = null;
            }
            catch (Exception e)
            {
                m_www.Dispose();
                m_www = null;
                InitChanelIds();
            }

        }
    }

    private IEnumerator InitAppVersion()
    {
        // Reads the packaged app version through the asset request path, which disposes the
        // requester once its text has been read.
        ResourceWebRequester appVersionRequest = AssetBundleManager.Instance.RequestAssetFileAsync("app_version.bytes", true);
        yield return appVersionRequest;
        string newAppVersWithCode = appVersionRequest.text;
        appVersionRequest.Dispose();

        string appVersionFilePath = AssetBundleUtility.GetPersistentDataPath("app_version.bytes");
        string oldAppVersWithCode = GameUtility.SafeReadAllText(appVersionFilePath);
        // With a stored version that CheckIsNewVersion judges older, the entire persistent data
        // folder is deleted so that bundles are downloaded again; on a first run there is no
        // stored file, and nothing is deleted.
        if(!string.IsNullOrEmpty(oldAppVersWithCode) && BuildUtils.CheckIsNewVersion(oldAppVersWithCode, newAppVersWithCode))
        {
            // 需要重新下载ab的情况
            GameUtility.SafeDeleteDir(AssetBundleUtility.GetPersistentDataPath());
        }
        // The new version is always written back, so the next launch compares against it.
        GameUtility.SafeWriteAllText(appVersionFilePath, newAppVersWithCode);
        GameChannel.ChannelManager.instance.appVersion = newAppVersWithCode;
    }

    private IEnumerator InitPackageName()
    {
        ResourceWebRequester packageNameRequest = AssetBundleManager.Instance.RequestAssetFileAsync("package_name.bytes", true);
        yield return packageNameRequest;
        string packageName = packageNameRequest.text;
        packageNameRequest.Dispose();
        
        // The package name doubles as the manifest bundle name and initialises the channel
        // manager.
        AssetBundleManager.ManifestBundleName = packageName;
        GameChannel.ChannelManager.instance.Init(packageName);
    }

    private GameObject InstantiateGameObject(GameObject prefab)
    {
        var go = GameObject.Instantiate(prefab);

        // UIRoot/LuanchLayer must exist; GameObject.Find returns null otherwise, and the
        // .transform access then throws.
        Transform launchLayer = GameObject.Find("UIRoot/LuanchLayer").transform;

        go.transform.SetParent(launchLayer);
        RectTransform rt = go.GetComponent<RectTransform>();
        // Zero offsets stretch the instance to fill the parent, and the scale and position resets
        // undo values carried over by SetParent.
        rt.offsetMax = Vector2.zero;
        rt.offsetMin = Vector2.zero;
        rt.localScale = Vector3.one;
        rt.localPosition = Vector3.zero;

        return go;
    }

    IEnumerator InitNoticeTipPrefab()
    {
        var loader = AssetBundleManager.Instance.LoadAssetAsync(noticeTipPrefabPath, typeof(GameObject));
        yield return loader;
        noticeTipPrefab = loader.asset as GameObject;
        loader.Dispose();

        if (noticeTipPrefab == null)
        {
            Logger.LogError(Logger.LogType.OtherError, true, "LoadAssetAsync noticeTipPrefab err : ui/prefabs/common/uinoticetip.prefab");
            yield break;
        }

        GameObject uiGo = InstantiateGameObject(noticeTipPrefab);
        // The singleton's UIGameObject is the instance that EnterSingleMode's dialog later relies
        // on.
        MonoSingleton<UINoticeTip>.Instance.UIGameObject = uiGo;
    }

    IEnumerator InitLaunchPrefab()
    {
        var loader = AssetBundleManager.Instance.LoadAssetAsync(launchPrefabPath, typeof(GameObject));
        yield return loader;
        launchPrefab = loader.asset as GameObject;
        loader.Dispose();

        if (launchPrefab == null)
        {
            Logger.LogError(Logger.LogType.OtherError, true, "LoadAssetAsync launchPrefab err : ui/prefabs/common/uilaunch.prefab");
            yield break;
        }

        GameObject go = InstantiateGameObject(launchPrefab);
        updater = go.AddComponent<AssetbundleUpdater>();
    }
}
