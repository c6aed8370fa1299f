/*
 * Exposes the Game.RoleSubType enum to Lua. __Register builds a class table that holds its three
 * members and a __CastFrom function. _m_CastFrom works the other way, turning a Lua number or
 * member name back into the enum value on the Lua stack. Both look up the ObjectTranslator bound
 * to the same Lua state L, so __Register must run for that state before Lua code can reach the
 * constants or the cast.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class GameRoleSubTypeWrap
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Game.RoleSubType);
			// Enum values carry no instance members, so the object side is opened with all counts
			// zero and closed with null tables.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The 4 matches the class-table entries that follow: three constants plus __CastFrom.
            Utils.BeginClassRegister(type, L, null, 4, 0, 0);
            Utils.RegisterObject(L, translator, -4, "RoleSubTypeRole", Game.RoleSubType.RoleSubTypeRole);
                    
            Utils.RegisterObject(L, translator, -4, "RoleSubTypeThrow", Game.RoleSubType.RoleSubTypeThrow);
                    
            Utils.RegisterObject(L, translator, -4, "RoleSubTypeAll", Game.RoleSubType.RoleSubTypeAll);
            
			
			Utils.RegisterFunc(L, -4, "__CastFrom", _m_CastFrom);
            Utils.EndClassRegister(type, L, translator);
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Only argument 1 is read. A numeric string such as "1" reports LUA_TSTRING, so it
            // goes down the name branch and fails there.
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				translator.PushGameRoleSubType(L, (Game.RoleSubType)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if(LuaAPI.xlua_is_eq_str(L, 1, "RoleSubTypeRole") )
                {
                    translator.PushGameRoleSubType(L, Game.RoleSubType.RoleSubTypeRole);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "RoleSubTypeThrow") )
                {
                    translator.PushGameRoleSubType(L, Game.RoleSubType.RoleSubTypeThrow);
                    return 1;
                }
                if(LuaAPI.xlua_is_eq_str(L, 1, "RoleSubTypeAll") )
                {
                    translator.PushGameRoleSubType(L, Game.RoleSubType.RoleSubTypeAll);
                    return 1;
                }
                return LuaAPI.luaL_error(L, "invalid string for Game.RoleSubType!");
            }
            else 
            {
				return LuaAPI.luaL_error(L, "invalid lua type for Game.RoleSubType! Expect number or string, got + " + lua_type);
            }
			
            return 1;
        }
    }
}
