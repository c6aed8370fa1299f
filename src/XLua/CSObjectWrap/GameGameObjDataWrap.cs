/*
 * Lets Lua scripts create and drive Game.GameObjData objects through xLua. __Register fills the
 * type's instance metatable with callbacks for 65 methods, 5 property getters and 4 setters, and
 * installs __CreateInstance as the constructor. Every callback follows the same path: it finds the
 * ObjectTranslator tied to the Lua state, takes the target instance from stack slot 1, converts
 * the later slots to C# values, calls the member, pushes any result and returns how many values it
 * left on the stack. Any C# exception is reported back to Lua as an ordinary Lua error. Lua can
 * only reach these callbacks by name after __Register has run for that state.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

using System;
using XLua;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static members. Nothing here keeps state between calls; each callback rebuilds
    /// what it needs from the Lua stack and the translator for that state.
    /// </summary>
    public class GameGameObjDataWrap 
    {
        /// <summary>
        /// Registers Game.GameObjData for one Lua state. It runs in two phases: instance members
        /// (methods, getters, setters) go between BeginObjectRegister and EndObjectRegister, and
        /// class-level members go between BeginClassRegister and EndClassRegister. Each Begin must
        /// be closed by its End before the next phase starts, because Begin leaves tables on the
        /// Lua stack for the RegisterFunc calls that follow.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// Every registration call and every callback looks the translator up again from L, so
			// the objects pushed and read here all belong to the translator of this particular Lua
			// state.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Game.GameObjData);
			// The last three counts match the registrations below: 65 method entries, 5 getters
			// and 4 setters. If a member is added or removed, keep these counts in step with the
			// RegisterFunc calls.
			Utils.BeginObjectRegister(type, L, translator, 0, 65, 5, 4);
			
			// Each string is the name Lua uses, and it matches the C# member name exactly,
			// including case. Lua calls these with colon syntax, obj:szBody(), so the instance
			// lands in slot 1; a dot call such as obj.szBody() leaves slot 1 empty and shifts
			// every argument down one slot.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "szBody", _m_szBody);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "lsAtkActs", _m_lsAtkActs);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "lsAllActs", _m_lsAllActs);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "lsHitBackActs", _m_lsHitBackActs);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "lsEnergyActs", _m_lsEnergyActs);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "FlipX", _m_FlipX);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HitFlyName", _m_HitFlyName);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateStopFrame", _m_UpdateStopFrame);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddStopFrame", _m_AddStopFrame);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsStopFrame", _m_IsStopFrame);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearEnemy", _m_ClearEnemy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AtkContainsEnemy", _m_AtkContainsEnemy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddAtkEnemy", _m_AddAtkEnemy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BodyPushBodyRect", _m_BodyPushBodyRect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetWorldBodyRect", _m_GetWorldBodyRect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBeHitBodyRect", _m_GetBeHitBodyRect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetWorldBeHitBodyRect", _m_GetWorldBeHitBodyRect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetHitRect", _m_GetHitRect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetWorldHitRect", _m_GetWorldHitRect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CurrentActFrameCount", _m_CurrentActFrameCount);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitThrow", _m_InitThrow);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetSpeedData", _m_ResetSpeedData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetFrameData", _m_ResetFrameData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateFrame", _m_UpdateFrame);
			// UTKPt, like several names here, is used as it stands on the C# type; the Lua name
			// must match the C# member for scripts to find it.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UTKPt", _m_UTKPt);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateViewUTK", _m_UpdateViewUTK);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateUTK", _m_UpdateUTK);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdatePos", _m_UpdatePos);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Update", _m_Update);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearCombo", _m_ClearCombo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "NextPosX", _m_NextPosX);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "NextPosY", _m_NextPosY);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateSpeed", _m_UpdateSpeed);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddPower", _m_AddPower);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddLife", _m_AddLife);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddEnergy", _m_AddEnergy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ChangeNewAct", _m_ChangeNewAct);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BigSkill", _m_BigSkill);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearComboHit", _m_ClearComboHit);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateFrameData", _m_UpdateFrameData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ChangeBeing", _m_ChangeBeing);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BeingUTK", _m_BeingUTK);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "FaceTo", _m_FaceTo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopTime", _m_StopTime);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GoSelf", _m_GoSelf);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SelfRL", _m_SelfRL);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Crouch", _m_Crouch);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ReleaseGo", _m_ReleaseGo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Power", _m_Power);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "End", _m_End);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "FaceMirror", _m_FaceMirror);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnemyFall", _m_EnemyFall);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnemyGo", _m_EnemyGo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "MirrorEnd", _m_MirrorEnd);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Mirror", _m_Mirror);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "MirrorVX", _m_MirrorVX);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Stop", _m_Stop);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddCombo", _m_AddCombo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsDead", _m_IsDead);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InAir", _m_InAir);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsAttackAct", _m_IsAttackAct);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetExMove", _m_SetExMove);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Go", _m_Go);
			// Last of the 65 method entries; a name registered twice would leave only the later
			// callback reachable, since each entry is a key in the same table.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetActPriority", _m_GetActPriority);
			
			
			// Getters run when Lua reads a field, as in local d = obj.roleJsonData; each pushes
			// the current C# value as one result.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "roleJsonData", _g_get_roleJsonData);
            // KeyStateInfo and keyStateInfo are separate keys because Lua names are
            // case-sensitive. Only keyStateInfo has a setter below, so Lua can read KeyStateInfo
            // but has no registered way to assign it.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "KeyStateInfo", _g_get_KeyStateInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "gameObjPropery", _g_get_gameObjPropery);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "gameObjFrameData", _g_get_gameObjFrameData);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "keyStateInfo", _g_get_keyStateInfo);
            
			// Setters run when Lua assigns a field, as in obj.gameObjPropery = p; the new value
			// arrives in slot 2 with the instance in slot 1.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "roleJsonData", _s_set_roleJsonData);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "gameObjPropery", _s_set_gameObjPropery);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "gameObjFrameData", _s_set_gameObjFrameData);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "keyStateInfo", _s_set_keyStateInfo);
            
			// Passes null for every optional indexer and base-type hook, so field and method
			// lookup from Lua relies on the tables filled above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

			// Installs __CreateInstance as the function Lua calls to build a new GameObjData; the
			// zeros mean no static getters or setters are expected.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			
			// Nothing is registered between the class Begin and End, so the class table offers
			// construction but no static members.
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		/// <summary>
		/// Builds a new GameObjData for Lua. MonoPInvokeCallback marks this static as a native Lua
		/// callback so it can be handed to the Lua runtime under ahead-of-time compilation; every
		/// callback in this class carries the same attribute.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The stack count includes the class table that Lua's call syntax places in slot
                // 1, so a call with no constructor arguments gives a count of 1.
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Only the parameterless constructor is exposed. For example, GameObjData() gives
                // a count of 1 and succeeds, while GameObjData(5) gives a count of 2, skips this
                // block and reaches the error below.
                if(__gen_param_count == 1)
                {
                    
                    Game.GameObjData __gen_ret = new Game.GameObjData();
                    // Pushing the new object is the one result; the return value of 1 tells Lua
                    // how many values to take from the stack.
                    translator.Push(L, __gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                // Concatenating the exception calls its ToString, so the Lua error text carries
                // the exception type, message and stack trace after the prefix.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Reached only when no overload matched; construction failures inside the try are
            // reported by the catch instead.
            return LuaAPI.luaL_error(L, "invalid arguments to Game.GameObjData constructor!");
        }
        
		
		
        
		
        
        /// <summary>
        /// Lua form obj:szBody(). Takes no arguments besides the instance and returns one GameSize
        /// value, pushed through the translator's pusher for that type rather than the general
        /// Push.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_szBody(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                // FastGetCSObj reads the instance from slot 1 without checking its type; the cast
                // to GameObjData is what rejects a wrong object, and the catch below turns that
                // into a Lua error.
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        Game.GameSize gen_ret = gen_to_be_invoked.szBody(  );
                        translator.PushGameGameSize(L, gen_ret);
                    
                    
                    
                    // Returning 1 tells Lua that one value, the pushed size, is the call's result.
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Any exception from the lookup, the cast or szBody itself ends up here, so Lua
                // sees one error rather than a partial result.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:lsAtkActs(). Returns the Dictionary&lt;string, bool&gt; from the C# call as
        /// one value through the general Push; Lua gets whatever representation the translator
        /// chooses for that dictionary type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_lsAtkActs(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        System.Collections.Generic.Dictionary<string, bool> gen_ret = gen_to_be_invoked.lsAtkActs(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:lsAllActs(). Differs from the other act lookups in that its dictionary maps
        /// each name to an int rather than a bool.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_lsAllActs(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        System.Collections.Generic.Dictionary<string, int> gen_ret = gen_to_be_invoked.lsAllActs(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:lsHitBackActs(). Same shape as lsAtkActs: no arguments, one
        /// Dictionary&lt;string, bool&gt; result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_lsHitBackActs(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        System.Collections.Generic.Dictionary<string, bool> gen_ret = gen_to_be_invoked.lsHitBackActs(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:lsEnergyActs(). Same shape as lsAtkActs: no arguments, one
        /// Dictionary&lt;string, bool&gt; result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_lsEnergyActs(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        System.Collections.Generic.Dictionary<string, bool> gen_ret = gen_to_be_invoked.lsEnergyActs(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:FlipX(). The int result is pushed as a Lua integer, giving one return
        /// value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_FlipX(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        int gen_ret = gen_to_be_invoked.FlipX(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:HitFlyName(). The string result is pushed with lua_pushstring as one return
        /// value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HitFlyName(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        string gen_ret = gen_to_be_invoked.HitFlyName(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:UpdateStopFrame(). Calls the void method and returns 0, so the Lua call
        /// yields no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UpdateStopFrame(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    gen_to_be_invoked.UpdateStopFrame(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:AddStopFrame(n). The frame count is read from slot 2 as an int with no type
        /// check, so the conversion done by xlua_tointeger decides what a non-number becomes.
        /// Returns no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddStopFrame(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                int _frameNum = LuaAPI.xlua_tointeger(L, 2);
                
                gen_to_be_invoked.AddStopFrame( _frameNum );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:IsStopFrame(). Pushes the bool result as a Lua boolean, one return value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsStopFrame(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        bool gen_ret = gen_to_be_invoked.IsStopFrame(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:ClearEnemy(). Void call, no arguments and no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ClearEnemy(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    gen_to_be_invoked.ClearEnemy(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:AtkContainsEnemy(uid). The id in slot 2 is read as an unsigned 32-bit value
        /// and the bool answer is pushed as one Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AtkContainsEnemy(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                uint obUID = LuaAPI.xlua_touint(L, 2);
                
                    
                {
                    
                        bool gen_ret = gen_to_be_invoked.AtkContainsEnemy( obUID );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:AddAtkEnemy(uid). Reads the id from slot 2 as a uint and calls the void
        /// method; the Lua call yields nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddAtkEnemy(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                uint _uid = LuaAPI.xlua_touint(L, 2);
                
                gen_to_be_invoked.AddAtkEnemy( _uid );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:BodyPushBodyRect(). Returns one GameRect, pushed through the translator's
        /// dedicated GameRect pusher.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BodyPushBodyRect(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        Game.GameRect gen_ret = gen_to_be_invoked.BodyPushBodyRect(  );
                        translator.PushGameGameRect(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:GetWorldBodyRect(). One GameRect result through the dedicated GameRect
        /// pusher, same shape as BodyPushBodyRect.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetWorldBodyRect(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        Game.GameRect gen_ret = gen_to_be_invoked.GetWorldBodyRect(  );
                        translator.PushGameGameRect(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:GetBeHitBodyRect(). One GameRect result through the dedicated GameRect
        /// pusher.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetBeHitBodyRect(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        Game.GameRect gen_ret = gen_to_be_invoked.GetBeHitBodyRect(  );
                        translator.PushGameGameRect(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:GetWorldBeHitBodyRect(). One GameRect result through the dedicated GameRect
        /// pusher.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetWorldBeHitBodyRect(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        Game.GameRect gen_ret = gen_to_be_invoked.GetWorldBeHitBodyRect(  );
                        translator.PushGameGameRect(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:GetHitRect(). Unlike the single-rect getters, the result is a
        /// List&lt;GameRect&gt;, pushed with the general Push as one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetHitRect(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        System.Collections.Generic.List<Game.GameRect> gen_ret = gen_to_be_invoked.GetHitRect(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:GetWorldHitRect(). Returns a List&lt;GameRect&gt; through the general Push,
        /// matching GetHitRect.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetWorldHitRect(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        System.Collections.Generic.List<Game.GameRect> gen_ret = gen_to_be_invoked.GetWorldHitRect(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:CurrentActFrameCount(). Pushes the int result as one Lua integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CurrentActFrameCount(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        int gen_ret = gen_to_be_invoked.CurrentActFrameCount(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:Init(heroData, uid, camp, roleType, roleSubType, isMirror, x, y, fx, fy,
        /// id, authorType). Twelve arguments fill slots 2 to 13 in exactly this order, and none is
        /// type-checked here, so a missing or swapped argument is converted silently rather than
        /// rejected.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Init(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                // GetObject converts slot 2 to HeroData; the cast throws if it yields another
                // type, and the catch reports that to Lua.
                Game.HeroData _heroData = (Game.HeroData)translator.GetObject(L, 2, typeof(Game.HeroData));
                uint _uid = LuaAPI.xlua_touint(L, 3);
                uint _camp = LuaAPI.xlua_touint(L, 4);
                // The two role enums in slots 5 and 6 are read through the translator's typed Get
                // with an out parameter rather than GetObject.
                Game.RoleType _roleType;translator.Get(L, 5, out _roleType);
                Game.RoleSubType _roleSubType;translator.Get(L, 6, out _roleSubType);
                // lua_toboolean follows Lua truth rules: only nil and false give false. Passing 0
                // for isMirror therefore gives true.
                bool _isMirror = LuaAPI.lua_toboolean(L, 7);
                int _x = LuaAPI.xlua_tointeger(L, 8);
                int _y = LuaAPI.xlua_tointeger(L, 9);
                int _fx = LuaAPI.xlua_tointeger(L, 10);
                int _fy = LuaAPI.xlua_tointeger(L, 11);
                // A Lua number in slot 12 is turned into its text form, as the Lua C API's
                // tolstring does, so id 7 arrives as "7".
                string _id = LuaAPI.lua_tostring(L, 12);
                int _authorType = LuaAPI.xlua_tointeger(L, 13);
                
                gen_to_be_invoked.Init( _heroData, _uid, _camp, _roleType, _roleSubType, _isMirror, _x, _y, _fx, _fy, _id, _authorType );
                    
                
                
                // Init is void, so the Lua call returns nothing; the object is changed in place.
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:InitThrow(uid, isMirror, parentActName, isInherit). Reads a uint, a bool, a
        /// string and a bool from slots 2 to 5. Both bools use Lua truth rules, so any value other
        /// than nil or false counts as true.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitThrow(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                uint _uid = LuaAPI.xlua_touint(L, 2);
                bool _isMirror = LuaAPI.lua_toboolean(L, 3);
                string _parentActName = LuaAPI.lua_tostring(L, 4);
                bool _isInherit = LuaAPI.lua_toboolean(L, 5);
                
                gen_to_be_invoked.InitThrow( _uid, _isMirror, _parentActName, _isInherit );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:ResetSpeedData(). Void call with no arguments and no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ResetSpeedData(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    gen_to_be_invoked.ResetSpeedData(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:ResetFrameData(gom, obUID, gameData). The manager is in slot 2, the uid in
        /// slot 3 and the game data in slot 4; UpdateFrame and UpdateFrameData take the same three
        /// arguments in the same order.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ResetFrameData(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                // Both object arguments go through GetObject and a cast, so a value of another
                // type makes the cast throw and the call ends in a Lua error before ResetFrameData
                // runs.
                Game.GameLogicManager gom = (Game.GameLogicManager)translator.GetObject(L, 2, typeof(Game.GameLogicManager));
                uint obUID = LuaAPI.xlua_touint(L, 3);
                Game.GameData gameData = (Game.GameData)translator.GetObject(L, 4, typeof(Game.GameData));
                
                gen_to_be_invoked.ResetFrameData( gom, obUID, gameData );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:UpdateFrame(gom, obUID, gameData). Same slots as ResetFrameData; void, so
        /// no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UpdateFrame(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                Game.GameLogicManager gom = (Game.GameLogicManager)translator.GetObject(L, 2, typeof(Game.GameLogicManager));
                uint obUID = LuaAPI.xlua_touint(L, 3);
                Game.GameData gameData = (Game.GameData)translator.GetObject(L, 4, typeof(Game.GameData));
                
                gen_to_be_invoked.UpdateFrame( gom, obUID, gameData );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:UTKPt(atkPos, hitObj, utkBeHitPt). Reads a GamePos from slot 2 and a
        /// UTKPosState from slot 4 through typed Get, and the other GameObjData from slot 3 through
        /// GetObject, then pushes the GamePos result through its dedicated pusher as one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UTKPt(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                Game.GamePos atkPos;translator.Get(L, 2, out atkPos);
                Game.GameObjData hitObj = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                Game.UTKPosState utkBeHitPt;translator.Get(L, 4, out utkBeHitPt);
                
                    
                {
                    
                        Game.GamePos gen_ret = gen_to_be_invoked.UTKPt( atkPos, hitObj, utkBeHitPt );
                        translator.PushGameGamePos(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:UpdateViewUTK(gom, obUID, hitObjects). Slot 4 must convert to
        /// List&lt;GameObjData&gt;; the cast throws otherwise and the catch reports it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UpdateViewUTK(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                Game.GameLogicManager gom = (Game.GameLogicManager)translator.GetObject(L, 2, typeof(Game.GameLogicManager));
                uint obUID = LuaAPI.xlua_touint(L, 3);
                System.Collections.Generic.List<Game.GameObjData> hitObjects = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 4, typeof(System.Collections.Generic.List<Game.GameObjData>));
                
                gen_to_be_invoked.UpdateViewUTK( gom, obUID, hitObjects );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:UpdateUTK(gom, obUID, hitObjects). Same argument layout as UpdateViewUTK;
        /// void, no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UpdateUTK(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                Game.GameLogicManager gom = (Game.GameLogicManager)translator.GetObject(L, 2, typeof(Game.GameLogicManager));
                uint obUID = LuaAPI.xlua_touint(L, 3);
                System.Collections.Generic.List<Game.GameObjData> hitObjects = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 4, typeof(System.Collections.Generic.List<Game.GameObjData>));
                
                gen_to_be_invoked.UpdateUTK( gom, obUID, hitObjects );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:UpdatePos(gom, obIds). Takes the manager in slot 2 and a
        /// List&lt;GameObjData&gt; in slot 3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UpdatePos(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                Game.GameLogicManager gom = (Game.GameLogicManager)translator.GetObject(L, 2, typeof(Game.GameLogicManager));
                System.Collections.Generic.List<Game.GameObjData> _obIds = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<Game.GameObjData>));
                
                gen_to_be_invoked.UpdatePos( gom, _obIds );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:Update(state, gom, obIds, mainGameObId). Here the int state comes first in
        /// slot 2, so the manager sits in slot 3, unlike most calls in this class where it is the
        /// first argument. The list is in slot 4 and the main id in slot 5 as a uint.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Update(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                int state = LuaAPI.xlua_tointeger(L, 2);
                Game.GameLogicManager gom = (Game.GameLogicManager)translator.GetObject(L, 3, typeof(Game.GameLogicManager));
                System.Collections.Generic.List<Game.GameObjData> _obIds = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 4, typeof(System.Collections.Generic.List<Game.GameObjData>));
                uint mainGameObId = LuaAPI.xlua_touint(L, 5);
                
                gen_to_be_invoked.Update( state, gom, _obIds, mainGameObId );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:ClearCombo(). Void call, no arguments, no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ClearCombo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    gen_to_be_invoked.ClearCombo(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:NextPosX(). Pushes the int result as one Lua integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_NextPosX(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        int gen_ret = gen_to_be_invoked.NextPosX(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:NextPosY(). Pushes the int result as one Lua integer, the counterpart of
        /// NextPosX.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_NextPosY(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        int gen_ret = gen_to_be_invoked.NextPosY(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:UpdateSpeed(gom, gameData). Unlike the frame calls, there is no uid
        /// argument, so the game data sits in slot 3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UpdateSpeed(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                Game.GameLogicManager gom = (Game.GameLogicManager)translator.GetObject(L, 2, typeof(Game.GameLogicManager));
                Game.GameData gameData = (Game.GameData)translator.GetObject(L, 3, typeof(Game.GameData));
                
                gen_to_be_invoked.UpdateSpeed( gom, gameData );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:AddPower(count). The count in slot 2 is read as an int and passed on
        /// unchanged; nothing here limits its sign or size.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddPower(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                int count = LuaAPI.xlua_tointeger(L, 2);
                
                gen_to_be_invoked.AddPower( count );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:AddLife(life). Slot 2 is read as an int and passed to AddLife as is; the
        /// wrapper applies no range check.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddLife(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                int life = LuaAPI.xlua_tointeger(L, 2);
                
                gen_to_be_invoked.AddLife( life );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:AddEnergy(energy). Slot 2 is read as an int and passed on; void, so Lua
        /// gets nothing back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddEnergy(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                int energy = LuaAPI.xlua_tointeger(L, 2);
                
                gen_to_be_invoked.AddEnergy( energy );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:ChangeNewAct(gom). Takes only the manager in slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ChangeNewAct(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                Game.GameLogicManager gom = (Game.GameLogicManager)translator.GetObject(L, 2, typeof(Game.GameLogicManager));
                
                gen_to_be_invoked.ChangeNewAct( gom );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:BigSkill(gom, hitObIds). The manager is in slot 2 and a
        /// List&lt;GameObjData&gt; in slot 3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BigSkill(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                Game.GameLogicManager gom = (Game.GameLogicManager)translator.GetObject(L, 2, typeof(Game.GameLogicManager));
                System.Collections.Generic.List<Game.GameObjData> _hitObIds = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<Game.GameObjData>));
                
                gen_to_be_invoked.BigSkill( gom, _hitObIds );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:ClearComboHit(). Void call with no arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ClearComboHit(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    gen_to_be_invoked.ClearComboHit(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:UpdateFrameData(gom, obUID, gameData). Same three-argument layout as
        /// ResetFrameData and UpdateFrame.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UpdateFrameData(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                Game.GameLogicManager gom = (Game.GameLogicManager)translator.GetObject(L, 2, typeof(Game.GameLogicManager));
                uint obUID = LuaAPI.xlua_touint(L, 3);
                Game.GameData gameData = (Game.GameData)translator.GetObject(L, 4, typeof(Game.GameData));
                
                gen_to_be_invoked.UpdateFrameData( gom, obUID, gameData );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:ChangeBeing(). Pushes the bool result as one Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ChangeBeing(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        bool gen_ret = gen_to_be_invoked.ChangeBeing(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:BeingUTK(). Pushes the bool result as one Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BeingUTK(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        bool gen_ret = gen_to_be_invoked.BeingUTK(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:FaceTo(). Pushes the int result as one Lua integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_FaceTo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        int gen_ret = gen_to_be_invoked.FaceTo(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:StopTime(names, gom, hitObIds). A List&lt;string&gt; in slot 2, the manager
        /// in slot 3 and a List&lt;GameObjData&gt; in slot 4; Power takes the same layout.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StopTime(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                System.Collections.Generic.List<string> _names = (System.Collections.Generic.List<string>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<string>));
                Game.GameLogicManager gom = (Game.GameLogicManager)translator.GetObject(L, 3, typeof(Game.GameLogicManager));
                System.Collections.Generic.List<Game.GameObjData> _hitObIds = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 4, typeof(System.Collections.Generic.List<Game.GameObjData>));
                
                gen_to_be_invoked.StopTime( _names, gom, _hitObIds );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:GoSelf(train). The single int argument comes from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GoSelf(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                int _train = LuaAPI.xlua_tointeger(L, 2);
                
                gen_to_be_invoked.GoSelf( _train );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:SelfRL(isMirror). Slot 2 follows Lua truth rules, so passing 0 or an empty
        /// string counts as true.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SelfRL(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                bool isMirror = LuaAPI.lua_toboolean(L, 2);
                
                gen_to_be_invoked.SelfRL( isMirror );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:Crouch(). Void call, no arguments and no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Crouch(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    gen_to_be_invoked.Crouch(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:ReleaseGo(parentName, toMoveName). Both names are read as strings from
        /// slots 2 and 3, in that order.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ReleaseGo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                string _parentName = LuaAPI.lua_tostring(L, 2);
                string _toMoveName = LuaAPI.lua_tostring(L, 3);
                
                gen_to_be_invoked.ReleaseGo( _parentName, _toMoveName );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:Power(names, gom, hitObIds). Same argument layout as StopTime; void, no
        /// results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Power(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                System.Collections.Generic.List<string> _names = (System.Collections.Generic.List<string>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<string>));
                Game.GameLogicManager gom = (Game.GameLogicManager)translator.GetObject(L, 3, typeof(Game.GameLogicManager));
                System.Collections.Generic.List<Game.GameObjData> _hitObIds = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 4, typeof(System.Collections.Generic.List<Game.GameObjData>));
                
                gen_to_be_invoked.Power( _names, gom, _hitObIds );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:End(). Void call with no arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_End(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    gen_to_be_invoked.End(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:FaceMirror(obData). Takes one List&lt;GameObjData&gt; from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_FaceMirror(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                System.Collections.Generic.List<Game.GameObjData> obData = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<Game.GameObjData>));
                
                gen_to_be_invoked.FaceMirror( obData );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:EnemyFall(names, enemy). A List&lt;string&gt; in slot 2 and another
        /// GameObjData in slot 3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnemyFall(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                System.Collections.Generic.List<string> names = (System.Collections.Generic.List<string>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<string>));
                Game.GameObjData enemy = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                
                gen_to_be_invoked.EnemyFall( names, enemy );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:EnemyGo(names, enemy). Same layout as EnemyFall.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnemyGo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                System.Collections.Generic.List<string> names = (System.Collections.Generic.List<string>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<string>));
                Game.GameObjData enemy = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                
                gen_to_be_invoked.EnemyGo( names, enemy );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:MirrorEnd(). Void call with no arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_MirrorEnd(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    gen_to_be_invoked.MirrorEnd(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:Mirror(). Void call with no arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Mirror(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    gen_to_be_invoked.Mirror(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Picks one of two C# MirrorVX overloads from the Lua argument count and types. It needs a
        /// separate error return after the try, because the checks only choose a branch and never
        /// throw on their own.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_MirrorVX(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                
                // A two-value stack whose slot 2 is nil or a string selects MirrorVX(string). Nil
                // is accepted, so obj:MirrorVX(nil) passes a null actName.
                if(LuaAPI.lua_gettop(L) == 2 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)))
                {
                    string actName = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.MirrorVX( actName );
                    
                    
                    return 0;
                }
                // A stack holding only the instance selects the parameterless overload.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    gen_to_be_invoked.MirrorVX(  );
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when neither shape matches. For example, obj:MirrorVX(3) has two values but
            // a number in slot 2, so the first test fails, and the count of 2 fails the second.
            return LuaAPI.luaL_error(L, "invalid arguments to Game.GameObjData.MirrorVX!");
        }
        
        /// <summary>
        /// Lua form obj:Stop(). Void call, no arguments, no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Stop(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    gen_to_be_invoked.Stop(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:AddCombo(obUID). The id is read from slot 2 as a uint.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddCombo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                uint _obUID = LuaAPI.xlua_touint(L, 2);
                
                gen_to_be_invoked.AddCombo( _obUID );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:IsDead(). Pushes the bool result as one Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsDead(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        bool gen_ret = gen_to_be_invoked.IsDead(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:InAir(). Pushes the bool result as one Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InAir(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                        bool gen_ret = gen_to_be_invoked.InAir(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:IsAttackAct(actKey). Reads the key from slot 2 as a string and pushes the
        /// bool answer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsAttackAct(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                string actKey = LuaAPI.lua_tostring(L, 2);
                
                    
                {
                    
                        bool gen_ret = gen_to_be_invoked.IsAttackAct( actKey );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua form obj:SetExMove(id, act, rl, distance, col, spped, safeNumber, needPower). Eight
        /// arguments fill slots 2 to 9 in this order: strings at 2, 3 and 6 and ints at the rest. A
        /// missing argument is not detected here and is converted like any absent slot.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetExMove(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                string id = LuaAPI.lua_tostring(L, 2);
                string act = LuaAPI.lua_tostring(L, 3);
                int rl = LuaAPI.xlua_tointeger(L, 4);
                int distance = LuaAPI.xlua_tointeger(L, 5);
                string col = LuaAPI.lua_tostring(L, 6);
                int spped = LuaAPI.xlua_tointeger(L, 7);
                int safeNumber = LuaAPI.xlua_tointeger(L, 8);
                int needPower = LuaAPI.xlua_tointeger(L, 9);
                
                gen_to_be_invoked.SetExMove( id, act, rl, distance, col, spped, safeNumber, needPower );
                    
                
                
                return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Picks one of two C# Go overloads and pushes the bool it returns. The three-argument
        /// shape is tested first, then the two-argument shape; anything else falls through to the
        /// error after the try.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Go(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                
                // Requires exactly three stack values, slot 2 nil or a string and slot 3 a Lua
                // number. obj:Go("a", "2") fails here because slot 3 is a string, and also fails
                // the next test because the count is 3.
                if(LuaAPI.lua_gettop(L) == 3 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3))
                {
                    string id = LuaAPI.lua_tostring(L, 2);
                    int train = LuaAPI.xlua_tointeger(L, 3);
                    
                        bool gen_ret = gen_to_be_invoked.Go( id, train );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // With only the instance and an id, or nil for the id, the one-argument Go
                // overload runs.
                if(LuaAPI.lua_gettop(L) == 2 && (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)))
                {
                    string id = LuaAPI.lua_tostring(L, 2);
                    
                        bool gen_ret = gen_to_be_invoked.Go( id );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Error for any other shape, for example obj:Go() with a count of 1 or obj:Go(5) with
            // a number in slot 2.
            return LuaAPI.luaL_error(L, "invalid arguments to Game.GameObjData.Go!");
        }
        
        /// <summary>
        /// Lua form obj:GetActPriority(key). Reads the key as a string from slot 2 and pushes the
        /// int priority as one Lua integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetActPriority(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                string key = LuaAPI.lua_tostring(L, 2);
                
                    
                {
                    
                        int gen_ret = gen_to_be_invoked.GetActPriority( key );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        
        
		
        
		
        
        
        
        
        
        /// <summary>
        /// Read access for obj.roleJsonData. The return of 1 sits after the try and is reached only
        /// when the push succeeded.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_roleJsonData(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.roleJsonData);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read access for obj.KeyStateInfo, the case-distinct name with no matching setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_KeyStateInfo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.KeyStateInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read access for obj.gameObjPropery, using the member name as it stands.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_gameObjPropery(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.gameObjPropery);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read access for obj.gameObjFrameData; one pushed value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_gameObjFrameData(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.gameObjFrameData);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read access for obj.keyStateInfo, the lower-case name that also has a setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_keyStateInfo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.keyStateInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Write access for obj.roleJsonData = value. Slot 2 is converted to RoleJsonData before
        /// the assignment, so if the conversion or cast throws, the field keeps its old value and
        /// Lua receives an error. Returns 0 because an assignment yields no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_roleJsonData(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
				gen_to_be_invoked.roleJsonData = (Game.RoleJsonData)translator.GetObject(L, 2, typeof(Game.RoleJsonData));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Write access for obj.gameObjPropery. As with the other setters, the field changes only
        /// if the conversion of slot 2 succeeds.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_gameObjPropery(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
				gen_to_be_invoked.gameObjPropery = (Game.GameObjPropery)translator.GetObject(L, 2, typeof(Game.GameObjPropery));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Write access for obj.gameObjFrameData; slot 2 must convert to GameObjFrameData.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_gameObjFrameData(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
				gen_to_be_invoked.gameObjFrameData = (Game.GameObjFrameData)translator.GetObject(L, 2, typeof(Game.GameObjFrameData));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Write access for obj.keyStateInfo; slot 2 is converted to RoleKeyState. There is no
        /// setter for the KeyStateInfo spelling.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_keyStateInfo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				Game.GameObjData gen_to_be_invoked = (Game.GameObjData)translator.FastGetCSObj(L, 1);
				gen_to_be_invoked.keyStateInfo = (Game.RoleKeyState)translator.GetObject(L, 2, typeof(Game.RoleKeyState));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
