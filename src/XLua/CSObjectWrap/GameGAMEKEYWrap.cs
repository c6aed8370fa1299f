/*
 * Exposes the C# type Game.GAMEKEY to xLua scripts as a Lua class table. The table carries fifteen
 * single-letter constants and fifteen "idx" aliases, each set holding 0 through 14, plus a
 * constructor that takes no script arguments. Instances get no methods or properties.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class GameGAMEKEYWrap
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Game.GAMEKEY);
			// Zero counts mean instances get no methods, getters or setters. The Begin call must
			// be paired with the matching End call.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // Every RegisterObject call between this and EndClassRegister writes a field into the
		    // class table.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 31, 0, 0);
			// Letter names take integers 0 through 14 in listed order.
			Utils.RegisterObject(L, translator, -4, "D", 0);
			Utils.RegisterObject(L, translator, -4, "A", 1);
			Utils.RegisterObject(L, translator, -4, "W", 2);
			Utils.RegisterObject(L, translator, -4, "S", 3);
			Utils.RegisterObject(L, translator, -4, "U", 4);
			Utils.RegisterObject(L, translator, -4, "I", 5);
			Utils.RegisterObject(L, translator, -4, "J", 6);
			Utils.RegisterObject(L, translator, -4, "K", 7);
			Utils.RegisterObject(L, translator, -4, "L", 8);
			Utils.RegisterObject(L, translator, -4, "O", 9);
			Utils.RegisterObject(L, translator, -4, "Z", 10);
			Utils.RegisterObject(L, translator, -4, "X", 11);
			Utils.RegisterObject(L, translator, -4, "C", 12);
			Utils.RegisterObject(L, translator, -4, "V", 13);
			Utils.RegisterObject(L, translator, -4, "B", 14);
			// The idx aliases repeat the same values, so both D and Didx read as 0 in Lua.
			Utils.RegisterObject(L, translator, -4, "Didx", 0);
			Utils.RegisterObject(L, translator, -4, "Aidx", 1);
			Utils.RegisterObject(L, translator, -4, "Widx", 2);
			Utils.RegisterObject(L, translator, -4, "Sidx", 3);
			Utils.RegisterObject(L, translator, -4, "Uidx", 4);
			Utils.RegisterObject(L, translator, -4, "Iidx", 5);
			Utils.RegisterObject(L, translator, -4, "Jidx", 6);
			Utils.RegisterObject(L, translator, -4, "Kidx", 7);
			Utils.RegisterObject(L, translator, -4, "Lidx", 8);
			Utils.RegisterObject(L, translator, -4, "Oidx", 9);
			Utils.RegisterObject(L, translator, -4, "Zidx", 10);
			Utils.RegisterObject(L, translator, -4, "Xidx", 11);
			Utils.RegisterObject(L, translator, -4, "Cidx", 12);
			Utils.RegisterObject(L, translator, -4, "Vidx", 13);
			Utils.RegisterObject(L, translator, -4, "Bidx", 14);
			
			Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// The attribute lets this static method be handed to native Lua as a callback under
        /// ahead-of-time compilation.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// Calling GAMEKEY() passes the class table as the only argument, so a count of 1
				// means no user arguments. GAMEKEY(5) gives 2 and falls through to the error
				// below.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					var gen_ret = new Game.GAMEKEY();
					translator.Push(L, gen_ret);
                    
					return 1;
				}
				
			} catch(Exception gen_e) {
				// Any .NET exception from construction or pushing is raised as a Lua error
				// carrying the exception text.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to Game.GAMEKEY constructor!");
            
        }
    }
}
