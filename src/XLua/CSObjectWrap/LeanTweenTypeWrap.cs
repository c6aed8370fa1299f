/*
 * Exposes the LeanTweenType enum to Lua by registering every member returned by Enum.GetValues
 * under its ToString name, plus a __CastFrom function. __CastFrom converts a Lua number by a
 * direct integer cast and a Lua string through the translator's enum parsing, then pushes the
 * result.
 */
using System;
using XLua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class LeanTweenTypeWrap
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(LeanTweenType), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(LeanTweenType), L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(typeof(LeanTweenType), L, null, 40, 0, 0);
			
			// Looping over Enum.GetValues keeps the Lua names in step with whatever members the
			// enum declares, with no name written out by hand.
			foreach(var enum_value in System.Enum.GetValues(typeof(LeanTweenType)))
			{
			    Utils.RegisterObject(L, translator, -4, enum_value.ToString(), enum_value);
			}
			
			
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			
			Utils.EndClassRegister(typeof(LeanTweenType), L, translator);
        }
		
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
			if(lua_type == LuaTypes.LUA_TNUMBER)
			{
				translator.PushLeanTweenType(L, (LeanTweenType)LuaDLL.Lua.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
			{
				try
				{
				    translator.TranslateToEnumToTop( L, typeof(LeanTweenType), 1);
				}
				catch(System.Exception e)
				{
					// A string that cannot be converted surfaces as a Lua error carrying the
					// exception text, instead of a C# exception passing into Lua.
					return LuaDLL.Lua.luaL_error(L, "cast to " + typeof(LeanTweenType) + " exception:" + e);
				}
			}
			else
			{
				return LuaDLL.Lua.luaL_error(L, "invalid lua type for LeanTweenType! Expect number or string, got + " + lua_type);
			}
			
            return 1;
        }
		
		
		
		
    }
}
