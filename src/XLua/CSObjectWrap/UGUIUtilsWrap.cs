/*
 * Exposes the static helpers of UGUIUtils to Lua through xLua, so Lua scripts can call scroll-view
 * and canvas utilities and construct an instance. The register method attaches a constructor and
 * four static wrappers to the class table of the Lua state. The wrappers share one path: look up
 * the translator for the state where they need it, convert Lua stack values into Unity types, call
 * the C# helper, push its result, and return how many values were pushed. A C# exception thrown
 * during a wrapper's call is caught and re-raised as a Lua error carrying the exception text, so
 * it surfaces in the calling script.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class UGUIUtilsWrap 
    {
        /// <summary>
        /// Builds the Lua-side tables for UGUIUtils. The object part registers no instance members;
        /// the class part installs the constructor and the static wrappers. Each RegisterFunc must
        /// run between BeginClassRegister and EndClassRegister, since it writes into the class
        /// table that those calls open and close.
        /// </summary>
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(UGUIUtils);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 5, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ComputeScrollViewWithWorldPoint", _m_ComputeScrollViewWithWorldPoint_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "LocateScrollViewWithWorldPoint", _m_LocateScrollViewWithWorldPoint_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetGameObjectCanvas", _m_GetGameObjectCanvas_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsTouchUI", _m_IsTouchUI_xlua_st_);
			
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		/// <summary>
		/// Creator handed to BeginClassRegister. Only a call that leaves exactly one value on the
		/// stack constructs a new UGUIUtils and pushes it; any other count falls through to the
		/// invalid-arguments error below.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					UGUIUtils __cl_gen_ret = new UGUIUtils();
					translator.Push(L, __cl_gen_ret);
				    
					return 1;
				}
				
			}
			catch(System.Exception __gen_e) {
				// luaL_error raises the Lua error and does not return normally; the return only
				// satisfies the C# signature.
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
			return LuaAPI.luaL_error(L, "invalid arguments to UGUIUtils constructor!");
            
        }
        
		/// <summary>
		/// Overload dispatch for the world-point computation. The branches are tried in order, and
		/// the first one whose argument count and Assignable checks all pass converts the
		/// arguments, calls the matching C# overload and pushes the resulting Vector2 as the single
		/// return value.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ComputeScrollViewWithWorldPoint_xlua_st_(RealStatePtr L)
        {
            try {
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 3&& translator.Assignable<UnityEngine.Component>(L, 1)&& translator.Assignable<UnityEngine.Vector3>(L, 2)&& translator.Assignable<UnityEngine.Camera>(L, 3)) 
                {
                    UnityEngine.Component __gen_param_1 = (UnityEngine.Component)translator.GetObject(L, 1, typeof(UnityEngine.Component));
                    // The Vector3 is read into a local through an out parameter rather than
                    // fetched as an object and cast.
                    UnityEngine.Vector3 __gen_param_2;translator.Get(L, 2, out __gen_param_2);
                    UnityEngine.Camera __gen_param_3 = (UnityEngine.Camera)translator.GetObject(L, 3, typeof(UnityEngine.Camera));
                    
                        UnityEngine.Vector2 __gen_ret = UGUIUtils.ComputeScrollViewWithWorldPoint( __gen_param_1, __gen_param_2, __gen_param_3 );
                        translator.PushUnityEngineVector2(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 3&& translator.Assignable<UnityEngine.UI.ScrollRect>(L, 1)&& translator.Assignable<UnityEngine.Vector3>(L, 2)&& translator.Assignable<UnityEngine.Camera>(L, 3)) 
                {
                    UnityEngine.UI.ScrollRect __gen_param_1 = (UnityEngine.UI.ScrollRect)translator.GetObject(L, 1, typeof(UnityEngine.UI.ScrollRect));
                    UnityEngine.Vector3 __gen_param_2;translator.Get(L, 2, out __gen_param_2);
                    UnityEngine.Camera __gen_param_3 = (UnityEngine.Camera)translator.GetObject(L, 3, typeof(UnityEngine.Camera));
                    
                        UnityEngine.Vector2 __gen_ret = UGUIUtils.ComputeScrollViewWithWorldPoint( __gen_param_1, __gen_param_2, __gen_param_3 );
                        translator.PushUnityEngineVector2(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 3&& translator.Assignable<UnityEngine.UI.LoopScrollRect>(L, 1)&& translator.Assignable<UnityEngine.Vector3>(L, 2)&& translator.Assignable<UnityEngine.Camera>(L, 3)) 
                {
                    UnityEngine.UI.LoopScrollRect __gen_param_1 = (UnityEngine.UI.LoopScrollRect)translator.GetObject(L, 1, typeof(UnityEngine.UI.LoopScrollRect));
                    UnityEngine.Vector3 __gen_param_2;translator.Get(L, 2, out __gen_param_2);
                    UnityEngine.Camera __gen_param_3 = (UnityEngine.Camera)translator.GetObject(L, 3, typeof(UnityEngine.Camera));
                    
                        UnityEngine.Vector2 __gen_ret = UGUIUtils.ComputeScrollViewWithWorldPoint( __gen_param_1, __gen_param_2, __gen_param_3 );
                        translator.PushUnityEngineVector2(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                // The four-argument form takes two RectTransforms ahead of the point and camera,
                // matching the only overload with that argument count.
                if(__gen_param_count == 4&& translator.Assignable<UnityEngine.RectTransform>(L, 1)&& translator.Assignable<UnityEngine.RectTransform>(L, 2)&& translator.Assignable<UnityEngine.Vector3>(L, 3)&& translator.Assignable<UnityEngine.Camera>(L, 4)) 
                {
                    UnityEngine.RectTransform __gen_param_1 = (UnityEngine.RectTransform)translator.GetObject(L, 1, typeof(UnityEngine.RectTransform));
                    UnityEngine.RectTransform __gen_param_2 = (UnityEngine.RectTransform)translator.GetObject(L, 2, typeof(UnityEngine.RectTransform));
                    UnityEngine.Vector3 __gen_param_3;translator.Get(L, 3, out __gen_param_3);
                    UnityEngine.Camera __gen_param_4 = (UnityEngine.Camera)translator.GetObject(L, 4, typeof(UnityEngine.Camera));
                    
                        UnityEngine.Vector2 __gen_ret = UGUIUtils.ComputeScrollViewWithWorldPoint( __gen_param_1, __gen_param_2, __gen_param_3, __gen_param_4 );
                        translator.PushUnityEngineVector2(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            } 
            // Reached when no branch matched, for example with a wrong argument count or a first
            // argument of none of the listed types.
            return LuaAPI.luaL_error(L, "invalid arguments to UGUIUtils.ComputeScrollViewWithWorldPoint!");
        }
        
		/// <summary>
		/// Locates the scroll view for a ScrollRect, a world point and a camera. It checks neither
		/// the argument count nor the types, so the conversions go straight to the helper, and any
		/// exception they or the helper throw becomes a Lua error. It pushes nothing, so the Lua
		/// call returns no values.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LocateScrollViewWithWorldPoint_xlua_st_(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                UnityEngine.UI.ScrollRect __gen_param_1 = (UnityEngine.UI.ScrollRect)translator.GetObject(L, 1, typeof(UnityEngine.UI.ScrollRect));
                UnityEngine.Vector3 __gen_param_2;translator.Get(L, 2, out __gen_param_2);
                UnityEngine.Camera __gen_param_3 = (UnityEngine.Camera)translator.GetObject(L, 3, typeof(UnityEngine.Camera));
                
                UGUIUtils.LocateScrollViewWithWorldPoint( __gen_param_1, __gen_param_2, __gen_param_3 );
                
                
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
		/// <summary>
		/// Converts argument 1 to a Transform, asks the helper for its Canvas and pushes that
		/// Canvas back as the one result.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetGameObjectCanvas_xlua_st_(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                UnityEngine.Canvas __gen_ret = UGUIUtils.GetGameObjectCanvas( (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform)) );
                translator.Push(L, __gen_ret);
                
                
                
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
		/// <summary>
		/// Takes no arguments and ignores any that are passed, so no translator is looked up; the
		/// helper's boolean is pushed as a native Lua boolean.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsTouchUI_xlua_st_(RealStatePtr L)
        {
            try {
            
			    
                
                    bool __gen_ret = UGUIUtils.IsTouchUI(  );
                    LuaAPI.lua_pushboolean(L, __gen_ret);
                
                
                
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
		
		
		
		
    }
}
