/*
 * Receives string callbacks for photo capture, login, logout, quit, payment and permission
 * results, and mostly logs them and forwards the string to Lua through STCSharpCallLua.PostEvent
 * under a fixed event name. The photo callback only records the path and raises a flag; Update
 * then uploads the file and reports the outcome. A permission request starts a coroutine that, on
 * Android, calls a static Java method and waits until OnRequstePermission stores a non-empty
 * result.
 */
using UnityEngine;
using System.Collections;
using Game.Util;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class UnityMessagesUtils : MonoSingleton<UnityMessagesUtils>
{
    public bool _isTakePhotoComplete;
    public string _strPhotoPath = "";

    public string PERMISSION_GRANTED = "PERMISSION_GRANTED";
    public string PERMISSION_CANREQUEST = "PERMISSION_CANREQUEST";
    public string PERMISSION_DONTREQUEST = "PERMISSION_DONTREQUEST";

    /// <summary>
    /// Empty means no permission result yet; the coroutine keeps waiting while it stays empty.
    /// </summary>
    private string permissionResult = "";

    public void init()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (_isTakePhotoComplete)
        {
            // The flag is cleared before uploading, so a failed upload is reported once and not
            // retried on later frames.
            _isTakePhotoComplete = false;

            // Keeps the text after the last slash: "a/b/c.png" gives "c.png", and a path with no
            // slash stays whole, since -1 + 1 is 0. That name becomes the key under userhead/ and
            // the payload of the success event.
            var str = _strPhotoPath.Substring(_strPhotoPath.LastIndexOf("/") + 1);
            if (Singleton<AliyunHelper>.instance.PutObject("darkxiyou", "userhead/" + str, MonoSingleton<UnityMessagesUtils>.Instance._strPhotoPath))
            {
                Singleton<STCSharpCallLua>.instance.PostEvent("ON_USER_UPLOAD_ICON_SCUESS", str);
            }
            else
            {
                Singleton<STCSharpCallLua>.instance.Toast("头像上传失败");
            }
        }
    }

    public void OnTakePhotoCBK(string strPath)
    {
        // Only records the path and sets the flag; the upload itself happens in a later Update.
        _isTakePhotoComplete = true;
        _strPhotoPath = strPath;
    }

    public void OnEnjoyLoginCBK(string strJson)
    {
        Singleton<STCSharpCallLua>.instance.Log(strJson);
        Debug.Log(strJson);
        Singleton<STCSharpCallLua>.instance.PostEvent("Enjoy_Login_CBK", strJson);
    }

    public void OnPlatformLoginCbk(string strJson)
    {
        Singleton<STCSharpCallLua>.instance.Log(strJson);
        Debug.Log(strJson);
        Singleton<STCSharpCallLua>.instance.PostEvent("OnPlatformLoginCbk", strJson);
    }

    public void OnPlatformLoginFailedCbk(string strJson)
    {
        Singleton<STCSharpCallLua>.instance.Log(strJson);
        Debug.Log(strJson);
        Singleton<STCSharpCallLua>.instance.PostEvent("OnPlatformLoginFailedCbk", strJson);
    }

    public void OnLoginOutCbk(string strJson)
    {
        Singleton<STCSharpCallLua>.instance.Log(strJson);
        Debug.Log(strJson);
        Singleton<STCSharpCallLua>.instance.PostEvent("OnLoginOutCbk", strJson);
    }

    public void OnQuit(string strJson)
    {
        Singleton<STCSharpCallLua>.instance.Log(strJson);
        // Logs the payload and quits without forwarding any event.
        Application.Quit();
    }

    public void OnPayCbk(string strJson)
    {
    }

    public void OnPaySuccessCbk(string strJson)
    {
        Singleton<STCSharpCallLua>.instance.PostEvent("OnPaySuccessCbk", strJson);
    }

    public void OnPayFailCbk(string strJson)
    {
        Singleton<STCSharpCallLua>.instance.PostEvent("OnPayFailCbk", strJson);
    }

    public void OnGetProductsCbk(string strJson)
    {
    }

    /// <summary>
    /// 请求权限
    /// </summary>
    /// <param name="permission"></param>
    public void RequstePermission(string permission)
    {
        StartCoroutine(StartRequstePermission(permission));
    }
    /// <summary>
    /// 请求权限协程
    /// </summary>
    /// <param name="permission"></param>
    /// <returns></returns>
    public IEnumerator StartRequstePermission(string permission)
    {
        // On other platforms the coroutine ends at once without waiting.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndUnityUtil.UnityUtil.CallStatic<bool>("GetAndroidMainfestMeta", permission);
            permissionResult = "";
            yield return new WaitUntil(delegate
            {
                return permissionResult != "";
            });
        }
    }
    /// <summary>
    /// 请求权限结果
    /// </summary>
    /// <param name="result"></param>
    public void OnRequstePermission(string result)
    {
        permissionResult = result;
    }
}
