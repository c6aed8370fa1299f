/*
 * Exposes UnityEngine.UI.InputField.OnChangeEvent to Lua: __Register sets up empty object and
 * class registrations, and __CreateInstance builds a new event and pushes it to Lua.
 */
using System;
using UnityEngine;
using XLua;

namespace XLua.CSObjectWrap
{
    public class UnityEngineUIInputFieldOnChangeEventWrap
    {
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UnityEngine.UI.InputField.OnChangeEvent);

            // Begin and end run back to back, so no instance members are added here.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);

            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // __CreateInstance is passed as the constructor for this class.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);

            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a stack holding exactly one value builds an event; any other count falls
                // through to the argument error below.
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    UnityEngine.UI.InputField.OnChangeEvent gen_ret = new UnityEngine.UI.InputField.OnChangeEvent();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e)
            {
                // Any C# exception is turned into a Lua error carrying its text.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UnityEngine.UI.InputField.OnChangeEvent constructor!");
        }
    }
}
