/*
 * Static helpers that Lua calls for device information, screen insets, the clipboard and native
 * features. On Android most calls go to Java static methods through AndUnityUtil.UnityUtil or
 * AndUnityUtil.STSDKHelper. On other platforms many calls do nothing or return "0". The remaining
 * calls use Unity APIs directly.
 */
using UnityEngine;
using AssetBundles;
using System;
using XLua;

[LuaCallCSharp]
public class PlatformHelper {

    /// <summary>
    /// In the editor a GUID is generated once and stored in PlayerPrefs under ST_DeviceID, so the
    /// same id comes back in later sessions. On devices Unity's deviceUniqueIdentifier is used.
    /// </summary>
    public static string getDeviceID() 
    {
        if (STUtils.isEditor())
        {
            string strDeviceID = "0";
            if (PlayerPrefs.HasKey("ST_DeviceID"))
            {
                strDeviceID = PlayerPrefs.GetString("ST_DeviceID");  
            }
            else
            {
                System.Guid guid = System.Guid.NewGuid();
                strDeviceID = guid.ToString();
                PlayerPrefs.SetString("ST_DeviceID", strDeviceID);
            }
            return strDeviceID;
        }
        return SystemInfo.deviceUniqueIdentifier;
    }

    public static string getChannelName() 
    {
        string strChannelName = STUtils.GetChannelName();

        // Only null maps to "Test"; an empty channel name is returned as it is.
        if (strChannelName == null)
        {
            return "Test";
        }

        return strChannelName;
    }

    public static string getAppVer() 
    {
        return Application.version;
    }

    public static void JoinQQGroup(string qqGroupId, string qqGroupKey)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Only the group key is passed to Java; qqGroupId is not used.
            AndUnityUtil.UnityUtil.CallStatic("JoinQQGroup", qqGroupKey);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
    }

    public static void OpenUrl(string strUrl)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndUnityUtil.UnityUtil.CallStatic("openUrl", strUrl);
        }
        else
        {
            Application.OpenURL(strUrl);
        }
    }

    public static void InstallApk(string strApk)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The package name is passed to the Java side together with the APK path.
            AndUnityUtil.UnityUtil.CallStatic("InstallApk", strApk, "com.noname.xiyou");    
        }
    }

    public static void ShowCamera(string strFilePath)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndUnityUtil.UnityUtil.CallStatic("ShowCamera", "com.noname.xiyou");
        }
        else if (Application.platform == RuntimePlatform.OSXEditor)
        {
            strFilePath = AssetBundleUtility.GetPersistentDataPath(System.Guid.NewGuid().ToString() + ".png");
        }
    }

    public static void ShowAlbum(string strFilePath)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndUnityUtil.UnityUtil.CallStatic("ShowAlbum", "com.noname.xiyou");
        }
        else if (Application.platform == RuntimePlatform.OSXEditor)
        {
            strFilePath = AssetBundleUtility.GetPersistentDataPath(System.Guid.NewGuid().ToString() + ".png");
        }
    }


    public static string GetAndroidMainfestMeta(string strKey)
    {
        // The same value is returned for every key.
        return "TapTap";
    }

    public static bool IsNotchfitEnable()
    {
        bool isNotchfitEnable = false;
        if (Application.platform == RuntimePlatform.Android)
        {
            isNotchfitEnable = AndUnityUtil.UnityUtil.CallStatic<bool>("IsNotchfitEnable");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iPhone, any difference between the screen width and the safe-area width counts as
            // a notch.
            isNotchfitEnable = Screen.width != Screen.safeArea.width;
        }
        return isNotchfitEnable;
    }

    public static int GetNotchfitWidth()
    {
        int nWidth = 0;
        float WIDTH_IPHONEX = 2436;
        float HEIGHT_IPHONEX = 1125;
        if (Application.platform == RuntimePlatform.Android)
        {
            // Half of the horizontal inset, one side's share: a 2436 screen with a 2172 safe area
            // gives 132.
            return (int)((Screen.width - Screen.safeArea.width) / 2);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return (int)((Screen.width - Screen.safeArea.width) / 2);
        }
        else if ((Screen.width == WIDTH_IPHONEX&&Screen.height == HEIGHT_IPHONEX) ||
            (Screen.width == 812&&Screen.height == 375)||
            (Screen.width == 2340 && Screen.height == 1080))
        {
            nWidth = 44;
        }
            
        return nWidth;
    }

    public static int GetNotchfitHeight()
    {
        int nHeight = 0;
        if (Application.platform == RuntimePlatform.Android)
        {
            // Half of the vertical inset: 1125 with a 1041 safe area gives 42. Other platforms get
            // 0.
            return (int)((Screen.height - Screen.safeArea.height) / 2);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return (int)((Screen.height - Screen.safeArea.height) / 2);
        }
        return nHeight;
    }


    public static void CopyTextToClipboard(string text)
    {
        // Only Android touches the system clipboard; elsewhere the call does nothing.
        if(Application.platform == RuntimePlatform.Android)
        {
            GUIUtility.systemCopyBuffer = text;
        }
        else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            
        }
    }

    public static string GetTextFromClipboard()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return GUIUtility.systemCopyBuffer;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {

        }
        // Platforms other than Android get an empty string.
        return "";
    }

    public static void Login(int nType)
    {
        // The SDK calls below only forward to Java on Android, return nothing, and do nothing on
        // other platforms.
        if (Application.platform == RuntimePlatform.Android)
            AndUnityUtil.STSDKHelper.CallStatic("Login", nType);
    }

    public static void Pay(string strProductId, string strCustomData)
    {
        if (Application.platform == RuntimePlatform.Android)
            AndUnityUtil.STSDKHelper.CallStatic("Pay", strProductId, strCustomData);
    }

    public static void AliPay(string strOrderInfo)
    {
        if (Application.platform == RuntimePlatform.Android)
            AndUnityUtil.STSDKHelper.CallStatic("AliPay", strOrderInfo);
    }

    public static void WeChatPay(string strOrderInfo)
    {
        if (Application.platform == RuntimePlatform.Android)
            AndUnityUtil.STSDKHelper.CallStatic("WeChatPay", strOrderInfo);
    }

    /// <summary>
    /// Every platform gets "0".
    /// </summary>
    public static string GetMAC()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return "0";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return "0";
        }
        return "0";
    }

    public static string GetIDFA()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android the Android id is returned; everywhere else the result is "0".
            return AndUnityUtil.UnityUtil.CallStatic<string>("GetAndroidId");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return "0";
        }
        return "0";
    }

    public static string GetSystemVer()
    {
        if(Application.platform == RuntimePlatform.Android)
        {
            // Splits Unity's operating system string on spaces: "Android OS 9 / API-28 ..." yields
            // "9" from the third token. On iPhone, "iOS 14.2" yields "14.2" from the second token.
            string [] argumentString = SystemInfo.operatingSystem.Split(' ');

            if (argumentString.Length >= 3)
            {
                return argumentString[2];
            }
        }
        else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string[] argumentString = SystemInfo.operatingSystem.Split(' ');

            if (argumentString.Length >= 2)
            {
                return argumentString[1];
            }
        }
        // Too few tokens or another platform gives "0".
        return "0";
    }

    public static void GotoRate()
    {
        if (Application.platform == RuntimePlatform.Android)
            AndUnityUtil.UnityUtil.CallStatic("GotoRate");
    }
}
