/*
 * Exposes Pomelo.DotNetClient.TransportState to Lua with its three named states, readHead,
 * readBody and closed, registered at class level alongside a __CastFrom function. No instance
 * members are registered. __CastFrom accepts either a Lua number, which is cast straight to the
 * enum, or one of the three state names, and pushes the resulting value for Lua code to use.
 */
using System;
using XLua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class PomeloDotNetClientTransportStateWrap
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Pomelo.DotNetClient.TransportState), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Pomelo.DotNetClient.TransportState), L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(typeof(Pomelo.DotNetClient.TransportState), L, null, 4, 0, 0);
			
			
            // Each state is registered under its C# member name, so Lua reads it by that same
            // spelling.
            Utils.RegisterObject(L, translator, -4, "readHead", Pomelo.DotNetClient.TransportState.readHead);
            Utils.RegisterObject(L, translator, -4, "readBody", Pomelo.DotNetClient.TransportState.readBody);
            Utils.RegisterObject(L, translator, -4, "closed", Pomelo.DotNetClient.TransportState.closed);
			
			
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			
			Utils.EndClassRegister(typeof(Pomelo.DotNetClient.TransportState), L, translator);
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
			if(lua_type == LuaTypes.LUA_TNUMBER)
			{
				// There is no range check, so an integer outside the declared states is still cast
				// and pushed.
				translator.PushPomeloDotNetClientTransportState(L, (Pomelo.DotNetClient.TransportState)LuaDLL.Lua.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
			{
				// The names compared here must match the registered ones. A string such as "open"
				// matches none of them and ends in the error below.
				if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "readHead"))
				{
					translator.PushPomeloDotNetClientTransportState(L, Pomelo.DotNetClient.TransportState.readHead);
				}
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "readBody"))
				{
					translator.PushPomeloDotNetClientTransportState(L, Pomelo.DotNetClient.TransportState.readBody);
				}
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "closed"))
				{
					translator.PushPomeloDotNetClientTransportState(L, Pomelo.DotNetClient.TransportState.closed);
				}
				else
				{
					return LuaDLL.Lua.luaL_error(L, "invalid string for Pomelo.DotNetClient.TransportState!");
				}
			}
			else
			{
				// Nil, tables, booleans and any other argument that is neither a number nor a
				// string end up here.
				return LuaDLL.Lua.luaL_error(L, "invalid lua type for Pomelo.DotNetClient.TransportState! Expect number or string, got + " + lua_type);
			}
			
            return 1;
        }
		
		
		
		
    }
}
