/*
 * Makes the eight Pomelo.DotNetClient.NetWorkState values, from CLOSED through
 * DISCONNECTED_BY_KICK, reachable from Lua. __Register builds the class table for one Lua state in
 * three steps: an empty object registration, then the eight constants and __CastFrom, then
 * EndClassRegister to finish it. _m_CastFrom is the reverse path: it takes a Lua number or name
 * and pushes the enum value with the same state's ObjectTranslator.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class PomeloDotNetClientNetWorkStateWrap
    {
        public static void __Register(RealStatePtr L)
        {
			// The translator is looked up from L, so the wrapper keeps no state of its own and
			// each call serves whichever Lua state invoked it.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Pomelo.DotNetClient.NetWorkState);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The 9 is eight constants plus __CastFrom. Adding a member to the enum means adding a
            // RegisterObject call and a string branch below, and raising this count.
            Utils.BeginClassRegister(type, L, null, 9, 0, 0);
            Utils.RegisterObject(L, translator, -4, "CLOSED", Pomelo.DotNetClient.NetWorkState.CLOSED);
                    
            Utils.RegisterObject(L, translator, -4, "CONNECTING", Pomelo.DotNetClient.NetWorkState.CONNECTING);
                    
            Utils.RegisterObject(L, translator, -4, "CONNECTED", Pomelo.DotNetClient.NetWorkState.CONNECTED);
                    
            Utils.RegisterObject(L, translator, -4, "DISCONNECTED", Pomelo.DotNetClient.NetWorkState.DISCONNECTED);
                    
            Utils.RegisterObject(L, translator, -4, "TIMEOUT", Pomelo.DotNetClient.NetWorkState.TIMEOUT);
                    
            Utils.RegisterObject(L, translator, -4, "ERROR", Pomelo.DotNetClient.NetWorkState.ERROR);
                    
            Utils.RegisterObject(L, translator, -4, "DISCONNECTED_BYSELF", Pomelo.DotNetClient.NetWorkState.DISCONNECTED_BYSELF);
                    
            Utils.RegisterObject(L, translator, -4, "DISCONNECTED_BY_KICK", Pomelo.DotNetClient.NetWorkState.DISCONNECTED_BY_KICK);
            
			
			Utils.RegisterFunc(L, -4, "__CastFrom", _m_CastFrom);
            Utils.EndClassRegister(type, L, translator);
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			// Numbers bypass name matching and are cast straight to the enum, so an out-of-range
			// integer still produces a value. This branch ends at the trailing return 1.
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				translator.PushPomeloDotNetClientNetWorkState(L, (Pomelo.DotNetClient.NetWorkState)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if(LuaAPI.xlua_is_eq_str(L, 1, "CLOSED") )
                {
                    translator.PushPomeloDotNetClientNetWorkState(L, Pomelo.DotNetClient.NetWorkState.CLOSED);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "CONNECTING") )
                {
                    translator.PushPomeloDotNetClientNetWorkState(L, Pomelo.DotNetClient.NetWorkState.CONNECTING);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "CONNECTED") )
                {
                    translator.PushPomeloDotNetClientNetWorkState(L, Pomelo.DotNetClient.NetWorkState.CONNECTED);
                    return 1;
                }
                // DISCONNECTED is compared as a whole name, so it does not catch
                // "DISCONNECTED_BYSELF" or "DISCONNECTED_BY_KICK"; those strings fall through to
                // their own tests further down.
                if(LuaAPI.xlua_is_eq_str(L, 1, "DISCONNECTED") )
                {
                    translator.PushPomeloDotNetClientNetWorkState(L, Pomelo.DotNetClient.NetWorkState.DISCONNECTED);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "TIMEOUT") )
                {
                    translator.PushPomeloDotNetClientNetWorkState(L, Pomelo.DotNetClient.NetWorkState.TIMEOUT);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "ERROR") )
                {
                    translator.PushPomeloDotNetClientNetWorkState(L, Pomelo.DotNetClient.NetWorkState.ERROR);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "DISCONNECTED_BYSELF") )
                {
                    translator.PushPomeloDotNetClientNetWorkState(L, Pomelo.DotNetClient.NetWorkState.DISCONNECTED_BYSELF);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "DISCONNECTED_BY_KICK") )
                {
                    translator.PushPomeloDotNetClientNetWorkState(L, Pomelo.DotNetClient.NetWorkState.DISCONNECTED_BY_KICK);
                    return 1;
                }
                // Any string that is not one of the eight exact names, including one in the wrong
                // case, ends in a Lua error here.
                return LuaAPI.luaL_error(L, "invalid string for Pomelo.DotNetClient.NetWorkState!");
            }
            else 
            {
				// Tables, booleans, nil and other Lua types end here. luaL_error raises a Lua
				// error whose message carries the LuaTypes value.
				return LuaAPI.luaL_error(L, "invalid lua type for Pomelo.DotNetClient.NetWorkState! Expect number or string, got + " + lua_type);
            }
			
            return 1;
        }
    }
}
