/*
 * Exposes the TweenAction enum to Lua. Every member from Enum.GetValues becomes a class-level
 * entry named by its ToString text, and __CastFrom turns a Lua number or string into a TweenAction
 * that is pushed onto the stack.
 */
using System;
using XLua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class TweenActionWrap
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(TweenAction), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(TweenAction), L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(typeof(TweenAction), L, null, 50, 0, 0);
			
			foreach(var enum_value in System.Enum.GetValues(typeof(TweenAction)))
			{
			    Utils.RegisterObject(L, translator, -4, enum_value.ToString(), enum_value);
			}
			
			
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			
			Utils.EndClassRegister(typeof(TweenAction), L, translator);
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
			if(lua_type == LuaTypes.LUA_TNUMBER)
			{
				// The integer is cast without being checked against the declared members.
				translator.PushTweenAction(L, (TweenAction)LuaDLL.Lua.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
			{
				try
				{
				    // The translator converts the string at index 1 and places the result on top
				    // of the stack, which is the single value reported by the return 1 below.
				    translator.TranslateToEnumToTop( L, typeof(TweenAction), 1);
				}
				catch(System.Exception e)
				{
					return LuaDLL.Lua.luaL_error(L, "cast to " + typeof(TweenAction) + " exception:" + e);
				}
			}
			else
			{
				return LuaDLL.Lua.luaL_error(L, "invalid lua type for TweenAction! Expect number or string, got + " + lua_type);
			}
			
            return 1;
        }
		
		
		
		
    }
}
