using System.IO;
using UnityEngine;
using XLua;

/// <summary>
/// Owns the Lua environment: loads the Lua modules from the data folder, binds CSharpCallLua when
/// Lua starts, and passes the application hooks and the frame tick on to Lua.
/// </summary>
public class XLuaManager : MonoSingleton<XLuaManager>
{
    const string luaFolder = "lua";
    LuaEnv luaEnv = null;

    public LuaEnv GetLuaEnv()
    {
        if (luaEnv == null)
        {
            luaEnv = new LuaEnv();
            luaEnv.AddLoader(CustomLoader);
        }
        return luaEnv;
    }

    /// <summary>
    /// Starts Lua, or restarts it on a fresh environment: Lua hears of the restart first, then the
    /// delegates bound to the old environment are dropped with it.
    /// </summary>
    public void StartLua()
    {
        ReleaseLua(true);
        STCSharpCallLua.instance.ReloadLua();
        STCSharpCallLua.instance.isInit = true;
        Debug.Log("XLuaManager: Lua started, CSharpCallLua bound");
    }

    public void StartSingleMode()
    {
        if (STCSharpCallLua.instance.EnterSingleMode != null)
        {
            STCSharpCallLua.instance.EnterSingleMode();
        }
    }

    void ReleaseLua(bool restart)
    {
        if (luaEnv == null)
        {
            return;
        }
        if (restart && STCSharpCallLua.instance.LuaWillRestart != null)
        {
            STCSharpCallLua.instance.LuaWillRestart();
        }
        STCSharpCallLua.instance.ReleaseDelegate();
        luaEnv.Dispose();
        luaEnv = null;
    }

    /// <summary>
    /// require 'a.b' reads lua/a/b.lua under the data folder.
    /// </summary>
    public static byte[] CustomLoader(ref string filepath)
    {
        string path = Path.Combine(Game.Fps.dataPath, luaFolder, filepath.Replace('.', '/') + ".lua");
        if (!File.Exists(path))
        {
            return null;
        }
        filepath = path;
        return File.ReadAllBytes(path);
    }

    void Update()
    {
        if (luaEnv != null)
        {
            luaEnv.Tick();
        }
    }

    void OnApplicationFocus(bool focus)
    {
        if (STCSharpCallLua.instance.OnApplicationFocus != null)
        {
            STCSharpCallLua.instance.OnApplicationFocus(focus);
        }
    }

    void OnApplicationPause(bool pause)
    {
        if (STCSharpCallLua.instance.OnApplicationPause != null)
        {
            STCSharpCallLua.instance.OnApplicationPause(pause);
        }
    }

    void OnApplicationQuit()
    {
        if (STCSharpCallLua.instance.OnApplicationQuit != null)
        {
            STCSharpCallLua.instance.OnApplicationQuit();
        }
    }

    void OnDestroy()
    {
        ReleaseLua(false);
    }
}
