/*
 * Exposes functions from a Lua module to C# as typed delegates. Each nested delegate type
 * describes the signature of one Lua function, and the public fields hold the bound functions.
 * ReloadLua runs the module and copies each function out of the global CSharpCallLua table into
 * its field, and ReleaseDelegate drops them all again. The fields stay null until ReloadLua has
 * run and are null again after ReleaseDelegate, so callers must follow that order. Other code
 * reaches the bindings through Singleton<STCSharpCallLua>.instance, as STUtils does when it calls
 * Toast.
 */
using System;
using XLua;
using System.Collections.Generic;

/// <summary>
/// Stateless hotfix lets xLua patch these methods from Lua. GenFlag.No exposes the class to Lua
/// through reflection rather than generated wrapper code.
/// </summary>
[Hotfix(HotfixFlag.Stateless)]
[LuaCallCSharp(GenFlag.No)]
public class STCSharpCallLua : Game.Util.Singleton<STCSharpCallLua>
{
    /// <summary>
    /// CSharpCallLua on each delegate type makes xLua generate the adapter that turns a Lua
    /// function into that type and converts arguments and return values on every call.
    /// </summary>
    [CSharpCallLua]
    public delegate void LuaAddBattleContinueListen();
    [CSharpCallLua]
    public delegate void LuaDictionaryToTable(System.Collections.Generic.Dictionary<string, string> dic);
    [CSharpCallLua]
    public delegate void LuaEnterSingleMode();
    [CSharpCallLua]
    public delegate int LuaGameFps();
    [CSharpCallLua]
    public delegate Game.GameData LuaGetGameData();
    [CSharpCallLua]
    public delegate List<Game.GameInput> LuaGetInputController();
    [CSharpCallLua]
    public delegate bool LuaIsEnglish();
    [CSharpCallLua]
    public delegate void LuaLog(string strMsg);
    [CSharpCallLua]
    public delegate void LuaLuaWillRestart();
    [CSharpCallLua]
    public delegate void LuaNetDisconnect(bool isReConnect);
    [CSharpCallLua]
    public delegate void LuaOnApplicationFocus(bool focusState);
    [CSharpCallLua]
    public delegate void LuaOnApplicationPause(bool pauseState);
    [CSharpCallLua]
    public delegate void LuaOnApplicationQuit();
    [CSharpCallLua]
    public delegate void LuaPlayReplay(string strJson);
    [CSharpCallLua]
    public delegate void LuaPostEvent(string strMsgId, string strValue);
    [CSharpCallLua]
    public delegate void LuaPreLoadGameObjectAsync(string strPath, System.Type nType, int nCount);
    [CSharpCallLua]
    public delegate void LuaRemoveAllNetWait();
    [CSharpCallLua]
    public delegate void LuaRemoveNetWait(string strMsgID);
    [CSharpCallLua]
    public delegate string LuaReplayJson();
    [CSharpCallLua]
    public delegate int LuaResolution();
    [CSharpCallLua]
    public delegate void LuaSendIAPVerify(string strData);
    [CSharpCallLua]
    public delegate void LuaShowHallList(string strData);
    [CSharpCallLua]
    public delegate void LuaShowUI(string strUIName, params object[] values);
    [CSharpCallLua]
    public delegate void LuaToast(string strMsg);
    [CSharpCallLua]
    public delegate void LuaToastError(string strMsg);
    [CSharpCallLua]
    public delegate UnityEngine.Object LuaTryGetObjectFromCache(string strPath);
    [CSharpCallLua]
    public delegate void LuaWriteJson(string strPath);
    /// <summary>
    /// Reset to false by ReleaseDelegate; ReloadLua leaves it unchanged.
    /// </summary>
    public bool isInit = false;
    /// <summary>
    /// Every field below is null until ReloadLua binds it, so invoking one earlier throws
    /// NullReferenceException.
    /// </summary>
    public LuaShowUI ShowUI = null;
    public LuaToast Toast = null;
    public LuaNetDisconnect NetDisconnect = null;
    public LuaRemoveNetWait RemoveNetWait = null;
    public LuaRemoveAllNetWait RemoveAllNetWait = null;
    /// <summary>
    /// Bound to the Lua function ResolutionLV, not Resolution.
    /// </summary>
    public LuaResolution Resolution = null;
    public LuaGameFps GameFps = null;
    /// <summary>
    /// The Game-prefixed fields bind to Lua names without that prefix, for example GameReplayJson
    /// to CSharpCallLua.ReplayJson.
    /// </summary>
    public LuaReplayJson GameReplayJson = null;
    public LuaWriteJson GameWriteJson = null;
    public LuaPlayReplay GamePlayReplay = null;
    public LuaGetGameData GameGetGameData = null;
    public LuaGetInputController GameGetInputController = null;
    public LuaLog Log = null;
    public LuaPostEvent PostEvent = null;
    public LuaToastError ToastError = null;
    public LuaEnterSingleMode EnterSingleMode = null;
    public LuaOnApplicationFocus OnApplicationFocus = null;
    public LuaOnApplicationPause OnApplicationPause = null;
    public LuaOnApplicationQuit OnApplicationQuit = null;
    public LuaDictionaryToTable DictionaryToTable = null;
    public LuaIsEnglish IsEnglish = null;
    public LuaSendIAPVerify SendIAPVerify = null;
    public LuaLuaWillRestart LuaWillRestart = null;
    public LuaShowHallList ShowHallList = null;

    /// <summary>
    /// Nulls each of the Lua-backed delegates so nothing on the C# side keeps references into the
    /// Lua environment. xLua refuses to dispose a LuaEnv while delegates bound to its functions are
    /// still alive, so this must run before Lua is disposed or restarted. ReloadLua must run again
    /// before any field is used.
    /// </summary>
    public void ReleaseDelegate()
    {
        this.isInit = false;
        this.GameGetInputController = null;
        this.NetDisconnect = null;
        this.RemoveNetWait = null;
        this.Resolution = null;
        this.GameFps = null;
        this.GameReplayJson = null;
        this.GameWriteJson = null;
        this.GamePlayReplay = null;
        this.GameGetGameData = null;
        this.Toast = null;
        this.Log = null;
        this.PostEvent = null;
        this.ToastError = null;
        this.EnterSingleMode = null;
        this.ShowUI = null;
        this.OnApplicationFocus = null;
        this.OnApplicationPause = null;
        this.OnApplicationQuit = null;
        this.DictionaryToTable = null;
        this.SendIAPVerify = null;
        this.IsEnglish = null;
        this.RemoveAllNetWait = null;
        this.LuaWillRestart = null;
        this.ShowHallList = null;
    }

    /// <summary>
    /// Loads the CSharpCallLua module first so its global table exists, then reads each function
    /// from it by dotted path; swapping that order would leave the lookups with no table. Every
    /// step goes through XLuaManager.Instance.GetLuaEnv(), so the Lua environment must already be
    /// created.
    /// </summary>
    public void ReloadLua()
    {
        XLuaManager.Instance.GetLuaEnv().DoString("require 'CSharpCallLua'");
        this.GameGetInputController = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaGetInputController>("CSharpCallLua.GetInputController");
        this.NetDisconnect = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaNetDisconnect>("CSharpCallLua.NetDisconnect");
        this.RemoveNetWait = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaRemoveNetWait>("CSharpCallLua.RemoveNetWait");
        this.Resolution = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaResolution>("CSharpCallLua.ResolutionLV");
        this.GameFps = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaGameFps>("CSharpCallLua.GameFps");
        this.GameReplayJson = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaReplayJson>("CSharpCallLua.ReplayJson");
        this.GameWriteJson = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaWriteJson>("CSharpCallLua.WriteJson");
        this.GamePlayReplay = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaPlayReplay>("CSharpCallLua.PlayReplay");
        this.GameGetGameData = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaGetGameData>("CSharpCallLua.GetGameData");
        this.Toast = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaToast>("CSharpCallLua.Toast");
        this.Log = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaLog>("CSharpCallLua.Log");
        this.PostEvent = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaPostEvent>("CSharpCallLua.PostEvent");
        this.ToastError = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaToastError>("CSharpCallLua.ToastError");
        this.EnterSingleMode = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaEnterSingleMode>("CSharpCallLua.EnterSingleMode");
        this.ShowUI = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaShowUI>("CSharpCallLua.ShowUI");
        this.OnApplicationFocus = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaOnApplicationFocus>("CSharpCallLua.OnApplicationFocus");
        this.OnApplicationPause = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaOnApplicationPause>("CSharpCallLua.OnApplicationPause");
        this.OnApplicationQuit = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaOnApplicationQuit>("CSharpCallLua.OnApplicationQuit");
        this.DictionaryToTable = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaDictionaryToTable>("CSharpCallLua.DictionaryToTable");
        this.SendIAPVerify = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaSendIAPVerify>("CSharpCallLua.SendIAPVerify");
        this.IsEnglish = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaIsEnglish>("CSharpCallLua.IsEnglish");
        this.RemoveAllNetWait = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaRemoveAllNetWait>("CSharpCallLua.RemoveAllNetWait");
        this.LuaWillRestart = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaLuaWillRestart>("CSharpCallLua.LuaWillRestart");
        this.ShowHallList = XLuaManager.Instance.GetLuaEnv().Global.GetInPath<LuaShowHallList>("CSharpCallLua.ShowHallList");
    }

    /// <summary>
    /// Forwards straight to the asset bundle manager's cache; unlike the delegate fields, this
    /// needs no Lua binding.
    /// </summary>
    public UnityEngine.Object TryGetFromCache(string strPath)
    {
        return AssetBundles.AssetBundleManager.Instance.GetAssetCache(strPath);
    }
}
