/*
 * Exposes the KDragDirectionType enum to Lua. __Register gives the type no instance members, then
 * adds its three named values and a __CastFrom function at class level, between BeginClassRegister
 * and EndClassRegister. Lua code calls __CastFrom to turn a number, or one of the value names,
 * into a KDragDirectionType that is pushed back onto the Lua stack.
 */
using System;
using XLua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class KDragDirectionTypeWrap
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(KDragDirectionType), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(KDragDirectionType), L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(typeof(KDragDirectionType), L, null, 4, 0, 0);
			
			
            Utils.RegisterObject(L, translator, -4, "All", KDragDirectionType.All);
            Utils.RegisterObject(L, translator, -4, "Horizontal", KDragDirectionType.Horizontal);
            Utils.RegisterObject(L, translator, -4, "Vertical", KDragDirectionType.Vertical);
			
			
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			
			Utils.EndClassRegister(typeof(KDragDirectionType), L, translator);
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
			if(lua_type == LuaTypes.LUA_TNUMBER)
			{
				// Any integer is cast without a range check, so a number that matches no named
				// value still yields an enum value.
				translator.PushKDragDirectionType(L, (KDragDirectionType)LuaDLL.Lua.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
			{
				// The names are checked one at a time. A string that matches none of them, such as
				// "Diagonal", falls through to the Lua error below.
				if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "All"))
				{
					translator.PushKDragDirectionType(L, KDragDirectionType.All);
				}
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Horizontal"))
				{
					translator.PushKDragDirectionType(L, KDragDirectionType.Horizontal);
				}
                else if (LuaDLL.Lua.xlua_is_eq_str(L, 1, "Vertical"))
				{
					translator.PushKDragDirectionType(L, KDragDirectionType.Vertical);
				}
				else
				{
					return LuaDLL.Lua.luaL_error(L, "invalid string for KDragDirectionType!");
				}
			}
			else
			{
				return LuaDLL.Lua.luaL_error(L, "invalid lua type for KDragDirectionType! Expect number or string, got + " + lua_type);
			}
			
            // One value, the pushed enum, is returned to Lua.
            return 1;
        }
		
		
		
		
    }
}
