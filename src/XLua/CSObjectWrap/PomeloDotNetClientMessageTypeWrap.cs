/*
 * Publishes Pomelo.DotNetClient.MessageType to Lua as a class table whose fields are its four
 * message kinds, MSG_REQUEST, MSG_NOTIFY, MSG_RESPONSE and MSG_PUSH, alongside a __CastFrom
 * function. __Register fills that table for a Lua state. _m_CastFrom later converts a Lua number
 * or member name into the enum and leaves one result on the stack, or raises a Lua error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class PomeloDotNetClientMessageTypeWrap
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Pomelo.DotNetClient.MessageType);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The 5 equals the four RegisterObject calls plus the __CastFrom registration; all of
            // them write into the class table at stack index -4.
            Utils.BeginClassRegister(type, L, null, 5, 0, 0);
            Utils.RegisterObject(L, translator, -4, "MSG_REQUEST", Pomelo.DotNetClient.MessageType.MSG_REQUEST);
                    
            Utils.RegisterObject(L, translator, -4, "MSG_NOTIFY", Pomelo.DotNetClient.MessageType.MSG_NOTIFY);
                    
            Utils.RegisterObject(L, translator, -4, "MSG_RESPONSE", Pomelo.DotNetClient.MessageType.MSG_RESPONSE);
                    
            Utils.RegisterObject(L, translator, -4, "MSG_PUSH", Pomelo.DotNetClient.MessageType.MSG_PUSH);
            
			
			Utils.RegisterFunc(L, -4, "__CastFrom", _m_CastFrom);
            Utils.EndClassRegister(type, L, translator);
        }
        
        
        /// <summary>
        /// Marks the static method as a native callback so the Lua runtime can call it under
        /// ahead-of-time compilation. The int it returns is the number of values left on the Lua
        /// stack.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				translator.PushPomeloDotNetClientMessageType(L, (Pomelo.DotNetClient.MessageType)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // Names are tried in declaration order and the first match returns. For example,
                // "MSG_NOTIFY" fails this test, passes the next one and returns 1.
                if(LuaAPI.xlua_is_eq_str(L, 1, "MSG_REQUEST") )
                {
                    translator.PushPomeloDotNetClientMessageType(L, Pomelo.DotNetClient.MessageType.MSG_REQUEST);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "MSG_NOTIFY") )
                {
                    translator.PushPomeloDotNetClientMessageType(L, Pomelo.DotNetClient.MessageType.MSG_NOTIFY);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "MSG_RESPONSE") )
                {
                    translator.PushPomeloDotNetClientMessageType(L, Pomelo.DotNetClient.MessageType.MSG_RESPONSE);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "MSG_PUSH") )
                {
                    translator.PushPomeloDotNetClientMessageType(L, Pomelo.DotNetClient.MessageType.MSG_PUSH);
                    return 1;
                }
                return LuaAPI.luaL_error(L, "invalid string for Pomelo.DotNetClient.MessageType!");
            }
            else 
            {
				return LuaAPI.luaL_error(L, "invalid lua type for Pomelo.DotNetClient.MessageType! Expect number or string, got + " + lua_type);
            }
			
            return 1;
        }
    }
}
