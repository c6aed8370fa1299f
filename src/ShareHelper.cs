/*
 * Exposes a sharing and login singleton to Lua whose methods have empty bodies. IsClinetVailed
 * returns false for every input. The callbacks passed to Login and GetAuthInfo are neither stored
 * nor invoked.
 */
using UnityEngine;
using System.Collections;

[XLua.LuaCallCSharp]
public class ShareHelper : MonoSingleton<ShareHelper>
{
    bool _isAuthSucess;
    bool _isAuthFailed;

    Hashtable _resultHashTable;

    System.Action<string> _AuthCallBack;

    // Use this for initialization
    void Start()
    {
    }

    public bool IsClinetVailed(object p)
    {
        return false;
    }

    public void initShareSDK()
    {
    }

    public void Login(object type, System.Action<string> callBack)
    {
    }

    public void GetAuthInfo(object platform, System.Action<string> callBack)
    {
    }
}
