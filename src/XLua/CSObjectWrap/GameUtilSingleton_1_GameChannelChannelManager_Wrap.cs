/*
 * Exposes Game.Util.Singleton<GameChannel.ChannelManager> to Lua through xLua. __Register fills
 * the object metatable with the instance method Dispose, and the class table with the static
 * method Depose and the read-only static property instance, each bound to a native callback below.
 * Every callback except the constructor catches C# exceptions and re-raises them as Lua errors, so
 * they do not unwind across the native boundary.
 */
#pragma warning disable 219
namespace XLua.CSObjectWrap
{
    using System;
	using XLua;
    using LuaDLL = XLua.LuaDLL.Lua;

    public class GameUtilSingleton_1_GameChannelChannelManager_Wrap
    {
		public static void __Register(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Game.Util.Singleton<GameChannel.ChannelManager>);
			// The method count of 1 must match the single RegisterFunc call before
			// EndObjectRegister.
			Utils.BeginObjectRegister(type, L, translator, 0, 1, 0, 0, -1);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Dispose", _m_Dispose);
			
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 2, 1, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Depose", _m_Depose_xlua_st_);
			
            
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "instance", _g_get_instance);
            
			
			Utils.EndClassRegister(type, L, translator);
		}
		
		
		
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
			// Calling the type from Lua as a constructor raises this Lua error, so the instance
			// getter is how Lua reaches an object.
			return LuaDLL.luaL_error(L, "Game.Util.Singleton<GameChannel.ChannelManager> does not have a constructor!");
        }
		
		
		
		
		
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Depose_xlua_st_(IntPtr L)
        {
            try {
                
			    Game.Util.Singleton<GameChannel.ChannelManager>.Depose(  );
			    
			    
			    
                // Returns zero because nothing is pushed onto the Lua stack.
                return 0;
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
      
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Dispose(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    			// Slot 1 holds the self object from a colon call such as obj:Dispose(); an object
    			// of another type makes the cast throw, which the catch reports as a Lua error.
    			Game.Util.Singleton<GameChannel.ChannelManager> gen_to_be_invoked = (Game.Util.Singleton<GameChannel.ChannelManager>)translator.FastGetCSObj(L, 1);
    			{
    			    gen_to_be_invoked.Dispose(  );
    			    
    			    
    			    
    			    
    			    return 0;
    			}
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_instance(IntPtr L)
        {
            try {
			    ObjectTranslatorPool.Instance.Find(L).Push(L, Game.Util.Singleton<GameChannel.ChannelManager>.instance);
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returns one because exactly one value, the instance, was pushed.
            return 1;
        }
        
		
		
		
		
    }
}
