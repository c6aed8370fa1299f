/*
 * Gives Lua access to the Game.RoleType enum through a class table holding RoleTypeLeft,
 * RoleTypeRight and a __CastFrom converter. The converter accepts a number or one of those two
 * names and pushes the matching enum value through the ObjectTranslator found for the calling Lua
 * state.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class GameRoleTypeWrap
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Game.RoleType);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The 3 counts the class entries registered below: two constants and __CastFrom.
            Utils.BeginClassRegister(type, L, null, 3, 0, 0);
            Utils.RegisterObject(L, translator, -4, "RoleTypeLeft", Game.RoleType.RoleTypeLeft);
                    
            Utils.RegisterObject(L, translator, -4, "RoleTypeRight", Game.RoleType.RoleTypeRight);
            
			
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
				// The integer is cast with no range check, so Lua passing 7 yields
				// (Game.RoleType)7 even though only two names are registered. Control then falls
				// through to the final return 1.
				translator.PushGameRoleType(L, (Game.RoleType)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if(LuaAPI.xlua_is_eq_str(L, 1, "RoleTypeLeft") )
                {
                    translator.PushGameRoleType(L, Game.RoleType.RoleTypeLeft);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "RoleTypeRight") )
                {
                    translator.PushGameRoleType(L, Game.RoleType.RoleTypeRight);
                    return 1;
                }
                // Reached only when the string matches neither name. luaL_error raises a Lua
                // error, so this return does not hand a value back normally.
                return LuaAPI.luaL_error(L, "invalid string for Game.RoleType!");
            }
            else 
            {
				return LuaAPI.luaL_error(L, "invalid lua type for Game.RoleType! Expect number or string, got + " + lua_type);
            }
			
            return 1;
        }
    }
}
