/*
 * Holds process-wide static configuration for client networking and build identity, exposed to Lua
 * through the XLua attribute. Most values are plain settable statics that other code must assign
 * before reading; a few are computed on every read.
 */
using UnityEngine;
using GameChannel;
using Game.Util;
using XLua;

[LuaCallCSharp]
public class Setting
{
    /// <summary>
    /// Read on every access, so the environment variable overrides the fallback address whenever it
    /// is set.
    /// </summary>
    public static string PASSPORT_URL
    {
        // The environment variable PASSPORT_URL points runs and tests at a stand-in server.
        get { return System.Environment.GetEnvironmentVariable("PASSPORT_URL") ?? "http://passport.game.example/"; }
    }
    

    /// <summary>
    /// Stays 0 until SERVER_PLAT_TYPE is assigned; it is not seeded from DEFAULT_SERVER_PLAT_TYPE.
    /// </summary>
    private static int sServerPlatType;

    public static bool ISGM { get; set; }

    public static string LOGIN_URL
    {
        get { return sLoginUrl; }
        set { sLoginUrl = value; }
    }

    private static string sLoginUrl;

    public static int DEFAULT_SERVER_PLAT_TYPE
    {
        get
        {
            // Exact, case-sensitive match on three package names gives 0, anything else 7;
            // ChannelManager.instance must already exist.
            if (ChannelManager.instance.packageName == "AppStoreOverSea" || ChannelManager.instance.packageName == "GoogleOverSea" || ChannelManager.instance.packageName == "Steam")
            {
                return 0;
            }
            else
            {
                return 7;
            }
        }
    }

    public static int SERVER_PLAT_TYPE
    {
        get { return sServerPlatType; }
        set { sServerPlatType = value; }
    }

    public static int APPLICATION_VER
    {
        get { return 62; }
    }


    public static string SERVER_RESOURCE_ADDR { get; set; }

    public static string APP_ADDR { get; set; }
    public static string REPORT_ERROR_URL { get; set; }
    public static string SERVER_LIST_URL { set; get; }

    public static string NOTIFY_URL { set; get; }


    public static string PAY_URL { set; get; }

    public static long ChannelID
    {
        // Fetched from the utility on each read, not cached.
        get { return STUtils.getChannelID(); }
    }

    public static string NOTIFY_URL1 { set; get; }

    public static bool IS_REVIEW_SERVER { set; get; }
    public static string EDITOR_PACKAGENAME
    {
        get
        {
            return "Steam";
        }
    }

}
