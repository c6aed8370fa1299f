// Stand-in for the xlua-framework LuaUpdater: calls the Lua function set on it once every frame, with the frame's time.
using System;
using UnityEngine;

public class LuaUpdater : MonoBehaviour
{
    public Action<float> luaUpdate;

    void Update()
    {
        if (luaUpdate != null)
        {
            luaUpdate(Time.deltaTime);
        }
    }
}
