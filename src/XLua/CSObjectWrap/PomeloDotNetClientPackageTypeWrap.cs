/*
 * Registers Pomelo.DotNetClient.PackageType with Lua, exposing the six package kinds from
 * PKG_HANDSHAKE to PKG_TEST as class-table constants and adding a __CastFrom converter. The two
 * halves share only the per-state ObjectTranslator. __Register uses it to store the constants, and
 * _m_CastFrom uses it to push whichever value a Lua number or name selects.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class PomeloDotNetClientPackageTypeWrap
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Pomelo.DotNetClient.PackageType);
			// The zero counts leave the enum without wrapped instance methods or properties; Lua
			// works with it through the class table built next.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The 7 covers the six constants and __CastFrom registered into the class table below.
            Utils.BeginClassRegister(type, L, null, 7, 0, 0);
            Utils.RegisterObject(L, translator, -4, "PKG_HANDSHAKE", Pomelo.DotNetClient.PackageType.PKG_HANDSHAKE);
                    
            Utils.RegisterObject(L, translator, -4, "PKG_HANDSHAKE_ACK", Pomelo.DotNetClient.PackageType.PKG_HANDSHAKE_ACK);
                    
            Utils.RegisterObject(L, translator, -4, "PKG_HEARTBEAT", Pomelo.DotNetClient.PackageType.PKG_HEARTBEAT);
                    
            Utils.RegisterObject(L, translator, -4, "PKG_DATA", Pomelo.DotNetClient.PackageType.PKG_DATA);
                    
            Utils.RegisterObject(L, translator, -4, "PKG_KICK", Pomelo.DotNetClient.PackageType.PKG_KICK);
                    
            Utils.RegisterObject(L, translator, -4, "PKG_TEST", Pomelo.DotNetClient.PackageType.PKG_TEST);
            
			
			// __CastFrom goes into the same class table as the constants, so Lua reaches it as a
			// field next to PKG_HANDSHAKE and the rest.
			Utils.RegisterFunc(L, -4, "__CastFrom", _m_CastFrom);
            Utils.EndClassRegister(type, L, translator);
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				// xlua_tointeger reads the argument as an integer and the cast does not check it.
				// For example, 3 becomes PackageType 3 whatever member that is, and undefined
				// numbers pass through too.
				translator.PushPomeloDotNetClientPackageType(L, (Pomelo.DotNetClient.PackageType)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if(LuaAPI.xlua_is_eq_str(L, 1, "PKG_HANDSHAKE") )
                {
                    translator.PushPomeloDotNetClientPackageType(L, Pomelo.DotNetClient.PackageType.PKG_HANDSHAKE);
                    return 1;
                }
                // PKG_HANDSHAKE is checked first but matches only that exact name, so
                // "PKG_HANDSHAKE_ACK" reaches this test.
                if(LuaAPI.xlua_is_eq_str(L, 1, "PKG_HANDSHAKE_ACK") )
                {
                    translator.PushPomeloDotNetClientPackageType(L, Pomelo.DotNetClient.PackageType.PKG_HANDSHAKE_ACK);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "PKG_HEARTBEAT") )
                {
                    translator.PushPomeloDotNetClientPackageType(L, Pomelo.DotNetClient.PackageType.PKG_HEARTBEAT);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "PKG_DATA") )
                {
                    translator.PushPomeloDotNetClientPackageType(L, Pomelo.DotNetClient.PackageType.PKG_DATA);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "PKG_KICK") )
                {
                    translator.PushPomeloDotNetClientPackageType(L, Pomelo.DotNetClient.PackageType.PKG_KICK);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "PKG_TEST") )
                {
                    translator.PushPomeloDotNetClientPackageType(L, Pomelo.DotNetClient.PackageType.PKG_TEST);
                    return 1;
                }
                return LuaAPI.luaL_error(L, "invalid string for Pomelo.DotNetClient.PackageType!");
            }
            else 
            {
				// Arguments that are neither numbers nor strings raise a Lua error. The final
				// return 1 is reached only by the numeric branch.
				return LuaAPI.luaL_error(L, "invalid lua type for Pomelo.DotNetClient.PackageType! Expect number or string, got + " + lua_type);
            }
			
            return 1;
        }
    }
}
