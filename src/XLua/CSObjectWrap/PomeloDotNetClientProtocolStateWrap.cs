/*
 * Exposes Pomelo.DotNetClient.ProtocolState to Lua under its own lowercase member names (start,
 * handshaking, working and closed) plus a __CastFrom converter. __Register fills the class table
 * for a Lua state. _m_CastFrom maps a Lua number or one of those names back to the enum, then
 * pushes one value or raises a Lua error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class PomeloDotNetClientProtocolStateWrap
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Pomelo.DotNetClient.ProtocolState);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The 5 equals the four constants plus __CastFrom; EndClassRegister afterwards
            // completes the class table for Lua use.
            Utils.BeginClassRegister(type, L, null, 5, 0, 0);
            Utils.RegisterObject(L, translator, -4, "start", Pomelo.DotNetClient.ProtocolState.start);
                    
            Utils.RegisterObject(L, translator, -4, "handshaking", Pomelo.DotNetClient.ProtocolState.handshaking);
                    
            Utils.RegisterObject(L, translator, -4, "working", Pomelo.DotNetClient.ProtocolState.working);
                    
            Utils.RegisterObject(L, translator, -4, "closed", Pomelo.DotNetClient.ProtocolState.closed);
            
			
			Utils.RegisterFunc(L, -4, "__CastFrom", _m_CastFrom);
            Utils.EndClassRegister(type, L, translator);
        }
        
        
        /// <summary>
        /// Returns the count of pushed values, which is 1 in every branch that does not raise an
        /// error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			// A Lua number such as 2 is cast straight to (ProtocolState)2; nothing checks that it
			// names a member.
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				translator.PushPomeloDotNetClientProtocolState(L, (Pomelo.DotNetClient.ProtocolState)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // Name matching is exact, so Lua must pass "start" in lowercase; "Start" falls
                // through all four tests to the error below.
                if(LuaAPI.xlua_is_eq_str(L, 1, "start") )
                {
                    translator.PushPomeloDotNetClientProtocolState(L, Pomelo.DotNetClient.ProtocolState.start);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "handshaking") )
                {
                    translator.PushPomeloDotNetClientProtocolState(L, Pomelo.DotNetClient.ProtocolState.handshaking);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "working") )
                {
                    translator.PushPomeloDotNetClientProtocolState(L, Pomelo.DotNetClient.ProtocolState.working);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "closed") )
                {
                    translator.PushPomeloDotNetClientProtocolState(L, Pomelo.DotNetClient.ProtocolState.closed);
                    return 1;
                }
                return LuaAPI.luaL_error(L, "invalid string for Pomelo.DotNetClient.ProtocolState!");
            }
            else 
            {
				return LuaAPI.luaL_error(L, "invalid lua type for Pomelo.DotNetClient.ProtocolState! Expect number or string, got + " + lua_type);
            }
			
            // Only the numeric branch ends here, after pushing the cast value; every string branch
            // has already returned.
            return 1;
        }
    }
}
