/*
 * Exposes Game.GameLogicManager to Lua scripts through xLua. __Register builds the instance tables
 * (methods, event accessors, field getters and setters) and then a class table holding static
 * helpers and a constructor. Each wrapper follows the same path: look up the ObjectTranslator for
 * the Lua state, read the target object from stack slot 1 for instance members, convert the
 * remaining slots to C# values in parameter order, call the real member, push any result, and
 * return how many values it left on the stack. Any C# exception is caught and reported as a Lua
 * error carrying the exception text. From Lua, events are subscribed or removed by passing "+" or
 * "-" with a function, and the three list fields are read or replaced whole through their getter
 * and setter.
 */
using System;
using XLua;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds no fields. Every member is a static Lua C function or the registration that installs
    /// them, so all state lives on the Game.GameLogicManager objects and on the Lua stack of the
    /// current call.
    /// </summary>
    public class GameGameLogicManagerWrap
    {
        /// <summary>
        /// Run once per Lua state before scripts use Game.GameLogicManager. It fills the instance
        /// tables in this order: methods, events, getters, setters. It closes them with
        /// EndObjectRegister, and only after that builds the class table whose call reaches
        /// __CreateInstance.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// Every wrapper in this class looks the translator up again from L instead of keeping
			// a reference, so the same functions serve any Lua state this type was registered in.
			// The translator turns stack values into C# objects and pushes C# values back.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Game.GameLogicManager);
			// The 51 equals the 40 instance methods plus the 11 event accessors registered under
			// METHOD_IDX below, and the two 3s equal the getters and setters. Keep these counts in
			// step whenever a registration is added or removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 51, 3, 3, -1);
			
			// Instance methods. Lua has to call them with colon syntax, obj:Name(...), because
			// each wrapper reads its target object from stack slot 1 and its real arguments from
			// slot 2 onward; with dot syntax every argument would shift by one slot.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Release", _m_Release);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayEffect", _m_PlayEffect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GameChangeFps", _m_GameChangeFps);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveRoleByUniqueID", _m_RemoveRoleByUniqueID);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearKeyBoardCache", _m_ClearKeyBoardCache);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddThrow", _m_AddThrow);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlaySound", _m_PlaySound);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopVoice", _m_StopVoice);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddShake", _m_AddShake);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ChangeNewAct", _m_ChangeNewAct);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CleanCache", _m_CleanCache);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "KeyBoard", _m_KeyBoard);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LogicUpdate", _m_LogicUpdate);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnemyWallReverse", _m_EnemyWallReverse);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BoxCollide", _m_BoxCollide);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BodyPush", _m_BodyPush);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "KnockWall", _m_KnockWall);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsRightSideByEnemy", _m_IsRightSideByEnemy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsNearWall", _m_IsNearWall);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "FaceEnemy", _m_FaceEnemy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "MoveRightNow", _m_MoveRightNow);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CrouchRightNow", _m_CrouchRightNow);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BeAttackRecover", _m_BeAttackRecover);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SwitchDefence", _m_SwitchDefence);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DefenceEnemy", _m_DefenceEnemy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DefenceEnd", _m_DefenceEnd);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DefenceAct", _m_DefenceAct);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "JudgeHit", _m_JudgeHit);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Utk", _m_Utk);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Hit", _m_Hit);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreateRoles", _m_CreateRoles);
			// onAddThrow is registered here as an ordinary method alongside the others, not as an
			// event, and its wrapper returns a value like any method.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "onAddThrow", _m_onAddThrow);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HitAtkLogic", _m_HitAtkLogic);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ThrowHitEnemy", _m_ThrowHitEnemy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ComboActCount", _m_ComboActCount);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetComboActCount", _m_SetComboActCount);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BesideTo", _m_BesideTo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ParentGameObj", _m_ParentGameObj);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CaculateDmg", _m_CaculateDmg);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CaculateDfsDmg", _m_CaculateDfsDmg);
            
			// Events go into the method table too. Lua calls obj:eventName("+", fn) to subscribe
			// and obj:eventName("-", fn) to unsubscribe, and each _e_ wrapper below accepts only
			// that three-value shape.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "onAddGameViewEffect", _e_onAddGameViewEffect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "onAddGameViewRoleEffect", _e_onAddGameViewRoleEffect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "onAddGameViewSound", _e_onAddGameViewSound);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "onStopVoice", _e_onStopVoice);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "onRemoveGameRole", _e_onRemoveGameRole);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "onAddGameThrow", _e_onAddGameThrow);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "onAddChangeNewAct", _e_onAddChangeNewAct);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "onClearKeyBoard", _e_onClearKeyBoard);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "onChangeFps", _e_onChangeFps);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "onUpdateShake", _e_onUpdateShake);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "onAddShake", _e_onAddShake);
			
			// Read access to the three list fields. Each getter pushes the field's current value
			// as a single Lua result.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsRemoveRole", _g_get_lsRemoveRole);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsThrowInfo", _g_get_lsThrowInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsGameBox", _g_get_lsGameBox);
            
			// The setters reuse the getter names, so from Lua the same key both reads the field
			// and assigns it. Assignment replaces the whole field with the value found in slot 2.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsRemoveRole", _s_set_lsRemoveRole);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsThrowInfo", _s_set_lsThrowInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsGameBox", _s_set_lsGameBox);
            
			// Closes the instance-side registration. The RegisterFunc calls for methods, events,
			// getters and setters have to stay between BeginObjectRegister and this call.
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			// Class-level registration. Calling the class from Lua runs __CreateInstance. The
			// CLS_IDX functions below are static, so their wrappers read arguments starting at
			// slot 1, with no self.
			Utils.BeginClassRegister(type, L, __CreateInstance, 13, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "BodyDistance", _m_BodyDistance_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "NearThrow", _m_NearThrow_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OnlyNearThrow", _m_OnlyNearThrow_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetRoleByID", _m_GetRoleByID_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetEnemys", _m_GetEnemys_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetEnemy", _m_GetEnemy_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsEnemyAtk", _m_IsEnemyAtk_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "EnoughPower", _m_EnoughPower_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "HasThrow", _m_HasThrow_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "WallDistance", _m_WallDistance_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Was", _m_Was_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CanBeHit", _m_CanBeHit_xlua_st_);
			
			
			// Finishes the class table, so any further static function must be registered before
			// this line.
			Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Lua-side constructor. Only the parameterless constructor of Game.GameLogicManager is
        /// reachable from Lua through this function. The MonoPInvokeCallback attribute marks it,
        /// like every wrapper here, as callable from native code on ahead-of-time compiled
        /// platforms.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            // The whole constructor path sits inside try, so a throwing constructor shows up in
            // Lua as an error with the exception text.
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // A stack of exactly one value is the only accepted shape. With any other count
			    // the branch is skipped, nothing is created, and the call ends in the
			    // invalid-arguments error after the try block.
			    if(LuaAPI.lua_gettop(L) == 1)
			    {
				    Game.GameLogicManager __cl_gen_ret = new Game.GameLogicManager();
				    // The new object goes back to Lua through the translator, and returning 1
				    // tells Lua that one result is on the stack.
				    translator.Push(L, __cl_gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                // Concatenating the exception calls its ToString, so the Lua error text carries
                // the exception type, message and stack trace after the c# exception: prefix.
                // Every wrapper in this class reports its failures this way.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Reached only when the stack count was not one.
            return LuaAPI.luaL_error(L, "invalid arguments to Game.GameLogicManager constructor!");
            
        }
        
        
        /// <summary>
        /// obj:Release() from Lua. Self is the only input and nothing is pushed back, hence the
        /// return of 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Release(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                // FastGetCSObj fetches the C# object bound to slot 1. If that slot holds something
                // other than a Game.GameLogicManager the cast throws, and a null target makes the
                // call throw; both end in the catch below.
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                
                    gen_to_be_invoked.Release(  );
                    
                    
                    
                    // The return value is the number of results left for Lua: 0 here and in every
                    // wrapper that pushes nothing, 1 in wrappers that push a value.
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:PlayEffect takes ten positional arguments in slots 2 to 11, in the exact order of
        /// the C# parameter list. The wrapper never compares the stack count with ten, so a short
        /// or long call is not rejected here.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PlayEffect(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    // The logic UID here, and the role and sort ids in slots 6 and 7, are unsigned
                    // on the C# side and read with xlua_touint.
                    uint _logicUID = LuaAPI.xlua_touint(L, 2);
                    string _prefab = LuaAPI.lua_tostring(L, 3);
                    string _bone = LuaAPI.lua_tostring(L, 4);
                    int _time = LuaAPI.xlua_tointeger(L, 5);
                    uint _roleid = LuaAPI.xlua_touint(L, 6);
                    uint _sortid = LuaAPI.xlua_touint(L, 7);
                    // lua_toboolean applies Lua truthiness: only nil and false give false. Passing
                    // 0 from Lua therefore sets _face to true, and leaving slot 8 empty gives
                    // false.
                    bool _face = LuaAPI.lua_toboolean(L, 8);
                    // _modcenter comes through the generic translator.Get with an out variable,
                    // not GetObject plus a cast. This class uses that form for Game.GamePos,
                    // Game.RoleType, Game.RoleSubType and the four state values of CanBeHit.
                    Game.GamePos _modcenter;translator.Get(L, 9, out _modcenter);
                    string _ball_roll_anim = LuaAPI.lua_tostring(L, 10);
                    // _attack_id is the last argument and, unlike the ids above, a signed int.
                    int _attack_id = LuaAPI.xlua_tointeger(L, 11);
                    
                    gen_to_be_invoked.PlayEffect( _logicUID, _prefab, _bone, _time, _roleid, _sortid, _face, _modcenter, _ball_roll_anim, _attack_id );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:GameChangeFps(fps, duration): both ints pass straight through, so zero or negative
        /// values reach the C# method unchecked.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GameChangeFps(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    int _fps = LuaAPI.xlua_tointeger(L, 2);
                    int _duration = LuaAPI.xlua_tointeger(L, 3);
                    
                    gen_to_be_invoked.GameChangeFps( _fps, _duration );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:RemoveRoleByUniqueID(id): the id is read as a uint and forwarded. The wrapper does
        /// no lookup, so an id that matches no role is left entirely to the C# method.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RemoveRoleByUniqueID(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    uint _uniqueID = LuaAPI.xlua_touint(L, 2);
                    
                    gen_to_be_invoked.RemoveRoleByUniqueID( _uniqueID );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:ClearKeyBoardCache(uid) takes the same unsigned logic UID form used by PlayEffect,
        /// PlaySound and StopVoice, from slot 2, and forwards it alone.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ClearKeyBoardCache(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    uint _logicUID = LuaAPI.xlua_touint(L, 2);
                    
                    gen_to_be_invoked.ClearKeyBoardCache( _logicUID );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:AddThrow takes ten arguments in slots 2 to 11: a role id, the throw asset and name
        /// strings, a target RoleType, a start GamePos and five flags, forwarded in that order.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddThrow(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    uint _roleID = LuaAPI.xlua_touint(L, 2);
                    string _throwAsset = LuaAPI.lua_tostring(L, 3);
                    string _throwName = LuaAPI.lua_tostring(L, 4);
                    // Slots 5 and 6 are filled into out variables by translator.Get, in the same
                    // way PlayEffect reads its GamePos.
                    Game.RoleType _destRoleType;translator.Get(L, 5, out _destRoleType);
                    Game.GamePos _startPos;translator.Get(L, 6, out _startPos);
                        
                    {
                        // The five flags in slots 7 to 11 use Lua truthiness. Flags left off the
                        // end of a Lua call read as false, and any number, 0 included, reads as
                        // true.
                        bool _isKeepContinueY = LuaAPI.lua_toboolean(L, 7);
                        bool _isGravity = LuaAPI.lua_toboolean(L, 8);
                        bool _isAutoRemove = LuaAPI.lua_toboolean(L, 9);
                        bool _isAutoGraterOrder = LuaAPI.lua_toboolean(L, 10);
                        bool _isAutoOrderUpdown = LuaAPI.lua_toboolean(L, 11);
                        
                         // The inner block only scopes the flag locals. The call passes every
                         // value in the same order it was read.
                         gen_to_be_invoked.AddThrow( _roleID, _throwAsset, _throwName, _destRoleType, _startPos, _isKeepContinueY, _isGravity, _isAutoRemove, _isAutoGraterOrder, _isAutoOrderUpdown );
                        
                    }
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:PlaySound(uid, voicePath, path, loop): the two strings are separate parameters and
        /// must come in this order, voicePath in slot 3 before path in slot 4. The loop value is an
        /// int from slot 5.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PlaySound(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    uint _logicUID = LuaAPI.xlua_touint(L, 2);
                    string _voicePath = LuaAPI.lua_tostring(L, 3);
                    string _path = LuaAPI.lua_tostring(L, 4);
                    int _loop = LuaAPI.xlua_tointeger(L, 5);
                    
                    gen_to_be_invoked.PlaySound( _logicUID, _voicePath, _path, _loop );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:StopVoice(uid): one unsigned id in slot 2, read like the logic UID of PlaySound.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StopVoice(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    uint _logicUID = LuaAPI.xlua_touint(L, 2);
                    
                    gen_to_be_invoked.StopVoice( _logicUID );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:AddShake(gameData, modItem): slot 2 must resolve to a Game.GameData object and slot
        /// 3 is read as a string; both go straight to AddShake.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddShake(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 2, typeof(Game.GameData));
                    string _modItem = LuaAPI.lua_tostring(L, 3);
                    
                    gen_to_be_invoked.AddShake( gameData, _modItem );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:ChangeNewAct(act, prefabName): an int and a string, passed through without any
        /// validation.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ChangeNewAct(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    int _changAct = LuaAPI.xlua_tointeger(L, 2);
                    string _prefabName = LuaAPI.lua_tostring(L, 3);
                    
                    gen_to_be_invoked.ChangeNewAct( _changAct, _prefabName );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:CleanCache(): no arguments besides self and no result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CleanCache(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                
                    gen_to_be_invoked.CleanCache(  );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:KeyBoard(enemy, keys, roles, clearToken, maxShake): the two lists are fetched with
        /// GetObject and cast. Lua must pass values the translator resolves to List&lt;uint&gt; and
        /// List&lt;Game.GameObjData&gt;; a value resolved to another type makes the cast throw.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_KeyBoard(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData _enemy = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    System.Collections.Generic.List<uint> lsKeyBoard = (System.Collections.Generic.List<uint>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<uint>));
                    System.Collections.Generic.List<Game.GameObjData> lsRole = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 4, typeof(System.Collections.Generic.List<Game.GameObjData>));
                    // The clear token is unsigned and the shake limit a signed int, read from
                    // slots 5 and 6.
                    uint _clearToken = LuaAPI.xlua_touint(L, 5);
                    int _maxShake = LuaAPI.xlua_tointeger(L, 6);
                    
                    gen_to_be_invoked.KeyBoard( _enemy, lsKeyBoard, lsRole, _clearToken, _maxShake );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Class function BodyDistance(mine, enemy) is static, so the two GameObjData values sit in
        /// slots 1 and 2 with no self. The int result is pushed and 1 is returned, so Lua receives
        /// exactly that value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BodyDistance_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    Game.GameObjData gameObjMine = (Game.GameObjData)translator.GetObject(L, 1, typeof(Game.GameObjData));
                    Game.GameObjData gameObjEnemy = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    
                        int __cl_gen_ret = Game.GameLogicManager.BodyDistance( gameObjMine, gameObjEnemy );
                        LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static NearThrow(mine, roles, distance) reads slots 1 to 3, with an int distance, and
        /// pushes its bool result as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_NearThrow_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    Game.GameObjData gameObjMine = (Game.GameObjData)translator.GetObject(L, 1, typeof(Game.GameObjData));
                    System.Collections.Generic.List<Game.GameObjData> lsRole = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<Game.GameObjData>));
                    int _distance = LuaAPI.xlua_tointeger(L, 3);
                    
                        bool __cl_gen_ret = Game.GameLogicManager.NearThrow( gameObjMine, lsRole, _distance );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static OnlyNearThrow has the same argument layout and bool result as NearThrow. Whatever
        /// separates the two answers lives in the C# methods, not in this wrapper.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnlyNearThrow_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    Game.GameObjData gameObjMine = (Game.GameObjData)translator.GetObject(L, 1, typeof(Game.GameObjData));
                    System.Collections.Generic.List<Game.GameObjData> lsRole = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<Game.GameObjData>));
                    int _distance = LuaAPI.xlua_tointeger(L, 3);
                    
                        bool __cl_gen_ret = Game.GameLogicManager.OnlyNearThrow( gameObjMine, lsRole, _distance );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:LogicUpdate(gameData, interval): a Game.GameData from slot 2 and an unsigned
        /// interval from slot 3 are forwarded, and Lua receives no result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LogicUpdate(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 2, typeof(Game.GameData));
                    uint _updateTimeSpace = LuaAPI.xlua_touint(L, 3);
                    
                    gen_to_be_invoked.LogicUpdate( gameData, _updateTimeSpace );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:EnemyWallReverse(obj, roles): a GameObjData and the role list, forwarded with no
        /// result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnemyWallReverse(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData gameObj = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    System.Collections.Generic.List<Game.GameObjData> lsRole = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<Game.GameObjData>));
                    
                    gen_to_be_invoked.EnemyWallReverse( gameObj, lsRole );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:BoxCollide(gameData, obj, roles): three reference arguments in slots 2 to 4, passed
        /// in that order with no result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BoxCollide(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 2, typeof(Game.GameData));
                    Game.GameObjData gameObj = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                    System.Collections.Generic.List<Game.GameObjData> lsRole = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 4, typeof(System.Collections.Generic.List<Game.GameObjData>));
                    
                    gen_to_be_invoked.BoxCollide( gameData, gameObj, lsRole );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:BodyPush(obj, roles): same two-argument layout as EnemyWallReverse, with no result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BodyPush(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData gameObj = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    System.Collections.Generic.List<Game.GameObjData> lsRole = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<Game.GameObjData>));
                    
                    gen_to_be_invoked.BodyPush( gameObj, lsRole );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:KnockWall(obj): a single GameObjData in slot 2, with no result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_KnockWall(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData gameObj = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    
                    gen_to_be_invoked.KnockWall( gameObj );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:IsRightSideByEnemy(obj, roles) is an instance method returning a bool, pushed with
        /// lua_pushboolean so Lua receives true or false.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsRightSideByEnemy(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData gameObj = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    System.Collections.Generic.List<Game.GameObjData> lsRole = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<Game.GameObjData>));
                    
                        bool __cl_gen_ret = gen_to_be_invoked.IsRightSideByEnemy( gameObj, lsRole );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                        
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static GetRoleByID(id, roles): the uint id is in slot 1 and the list in slot 2. Whatever
        /// GameObjData the C# method returns is pushed through the translator as is; there is no
        /// check here for a missing match.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetRoleByID_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    uint _ID = LuaAPI.xlua_touint(L, 1);
                    System.Collections.Generic.List<Game.GameObjData> lsRole = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<Game.GameObjData>));
                    
                        Game.GameObjData __cl_gen_ret = Game.GameLogicManager.GetRoleByID( _ID, lsRole );
                        translator.Push(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static GetEnemys(roleType, roles, subType): the RoleType in slot 1 and the RoleSubType
        /// in slot 3 come through translator.Get, and the returned list is pushed to Lua as one
        /// value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetEnemys_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    Game.RoleType gameObjMin;translator.Get(L, 1, out gameObjMin);
                    System.Collections.Generic.List<Game.GameObjData> lsRole = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<Game.GameObjData>));
                    Game.RoleSubType roleSubType;translator.Get(L, 3, out roleSubType);
                    
                        System.Collections.Generic.List<Game.GameObjData> __cl_gen_ret = Game.GameLogicManager.GetEnemys( gameObjMin, lsRole, roleSubType );
                        translator.Push(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static GetEnemy(roleType, roles) works like GetEnemys without the subtype, and returns a
        /// single GameObjData instead of a list.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetEnemy_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    Game.RoleType gameObjMin;translator.Get(L, 1, out gameObjMin);
                    System.Collections.Generic.List<Game.GameObjData> lsRole = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<Game.GameObjData>));
                    
                        Game.GameObjData __cl_gen_ret = Game.GameLogicManager.GetEnemy( gameObjMin, lsRole );
                        translator.Push(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:IsNearWall(obj): an instance method taking one GameObjData and returning a bool.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsNearWall(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData gameObj = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    
                        bool __cl_gen_ret = gen_to_be_invoked.IsNearWall( gameObj );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                        
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static EnoughPower(obj, power): the int power from slot 2 goes to the C# check, and its
        /// bool answer comes back as the single result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnoughPower_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    Game.GameObjData gameObj = (Game.GameObjData)translator.GetObject(L, 1, typeof(Game.GameObjData));
                    int power = LuaAPI.xlua_tointeger(L, 2);
                    
                        bool __cl_gen_ret = Game.GameLogicManager.EnoughPower( gameObj, power );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static HasThrow(roles, roleId, throwNames): unlike most helpers here, the role list
        /// comes first in slot 1, then the uint role id and a List&lt;string&gt; of throw names.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HasThrow_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    System.Collections.Generic.List<Game.GameObjData> lsRole = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 1, typeof(System.Collections.Generic.List<Game.GameObjData>));
                    uint _roleID = LuaAPI.xlua_touint(L, 2);
                    System.Collections.Generic.List<string> _desThrowNames = (System.Collections.Generic.List<string>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<string>));
                    
                        bool __cl_gen_ret = Game.GameLogicManager.HasThrow( lsRole, _roleID, _desThrowNames );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static WallDistance(obj, distance) reads an int distance from slot 2 and returns a bool
        /// answer, not a distance.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_WallDistance_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    Game.GameObjData gameObj = (Game.GameObjData)translator.GetObject(L, 1, typeof(Game.GameObjData));
                    int _distance = LuaAPI.xlua_tointeger(L, 2);
                    
                        bool __cl_gen_ret = Game.GameLogicManager.WallDistance( gameObj, _distance );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static Was(obj, name): a string in slot 2 and a bool result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Was_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    Game.GameObjData gameObj = (Game.GameObjData)translator.GetObject(L, 1, typeof(Game.GameObjData));
                    string _was = LuaAPI.lua_tostring(L, 2);
                    
                        bool __cl_gen_ret = Game.GameLogicManager.Was( gameObj, _was );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:FaceEnemy(me, roles): self plus a GameObjData and the role list, with no result.
        /// MoveRightNow and CrouchRightNow below use the same layout.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_FaceEnemy(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData gameObjMe = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    System.Collections.Generic.List<Game.GameObjData> lsRole = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<Game.GameObjData>));
                    
                    gen_to_be_invoked.FaceEnemy( gameObjMe, lsRole );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:MoveRightNow(me, roles) takes the same arguments as FaceEnemy and also returns
        /// nothing to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_MoveRightNow(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData gameObjMe = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    System.Collections.Generic.List<Game.GameObjData> lsRole = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<Game.GameObjData>));
                    
                    gen_to_be_invoked.MoveRightNow( gameObjMe, lsRole );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:CrouchRightNow(me, roles) takes the same arguments as FaceEnemy, with no result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CrouchRightNow(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData gameObjMe = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    System.Collections.Generic.List<Game.GameObjData> lsRole = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<Game.GameObjData>));
                    
                    gen_to_be_invoked.CrouchRightNow( gameObjMe, lsRole );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:BeAttackRecover(obj): a single GameObjData from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BeAttackRecover(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData gameObj = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    
                    gen_to_be_invoked.BeAttackRecover( gameObj );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:SwitchDefence(obj): a single GameObjData from slot 2, with no result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SwitchDefence(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData gameObj = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    
                    gen_to_be_invoked.SwitchDefence( gameObj );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static IsEnemyAtk(obj, roles): the object in slot 1 and the list in slot 2, with a bool
        /// result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsEnemyAtk_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    Game.GameObjData _gameObj = (Game.GameObjData)translator.GetObject(L, 1, typeof(Game.GameObjData));
                    System.Collections.Generic.List<Game.GameObjData> lsRole = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<Game.GameObjData>));
                    
                        bool __cl_gen_ret = Game.GameLogicManager.IsEnemyAtk( _gameObj, lsRole );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:DefenceEnemy(obj, roles): an object and the role list, with no result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DefenceEnemy(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData gameObj = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    System.Collections.Generic.List<Game.GameObjData> lsRole = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<Game.GameObjData>));
                    
                    gen_to_be_invoked.DefenceEnemy( gameObj, lsRole );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:DefenceEnd(obj): one GameObjData, with no result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DefenceEnd(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData gameObj = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    
                    gen_to_be_invoked.DefenceEnd( gameObj );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:DefenceAct(obj, nextActName): the action name is read from slot 3 as a string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DefenceAct(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData _gameObj = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    string _nextActName = LuaAPI.lua_tostring(L, 3);
                    
                    gen_to_be_invoked.DefenceAct( _gameObj, _nextActName );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:JudgeHit(me, enemy) returns a Game.GameRect. It is pushed with the translator's
        /// dedicated PushGameGameRect instead of the general Push, and 1 is returned for that
        /// single value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_JudgeHit(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData gameObjMe = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    Game.GameObjData gameObjEnemy = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                    
                        Game.GameRect __cl_gen_ret = gen_to_be_invoked.JudgeHit( gameObjMe, gameObjEnemy );
                        translator.PushGameGameRect(L, __cl_gen_ret);
                        
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:Utk(roles, ops): a GameObjData list in slot 2 and a List&lt;uint&gt; in slot 3,
        /// forwarded with no result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Utk(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    System.Collections.Generic.List<Game.GameObjData> gameRoles = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<Game.GameObjData>));
                    System.Collections.Generic.List<uint> lsOp = (System.Collections.Generic.List<uint>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<uint>));
                    
                    gen_to_be_invoked.Utk( gameRoles, lsOp );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:Hit(logic, enemy, gameData, hitLayer, removeList, maxShake): slot 2 holds a
        /// Game.GameLogicManager separate from self in slot 1. Both are forwarded as given, whether
        /// or not they are the same object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Hit(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameLogicManager gameLogicObj = (Game.GameLogicManager)translator.GetObject(L, 2, typeof(Game.GameLogicManager));
                    Game.GameObjData gameObjEnemy = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 4, typeof(Game.GameData));
                    uint _hitLayera = LuaAPI.xlua_touint(L, 5);
                    // The removal list is its own parameter, separate from the lsRemoveRole field
                    // exposed below, though Lua may pass the value it read from that field.
                    System.Collections.Generic.List<uint> lsRemoveRole = (System.Collections.Generic.List<uint>)translator.GetObject(L, 6, typeof(System.Collections.Generic.List<uint>));
                    int _maxShake = LuaAPI.xlua_tointeger(L, 7);
                    
                    gen_to_be_invoked.Hit( gameLogicObj, gameObjEnemy, gameData, _hitLayera, lsRemoveRole, _maxShake );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:CreateRoles(gameData, players): a Game.GameData and a List&lt;Game.PlayerInfo&gt;,
        /// with no result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CreateRoles(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 2, typeof(Game.GameData));
                    System.Collections.Generic.List<Game.PlayerInfo> lsPlayerInfo = (System.Collections.Generic.List<Game.PlayerInfo>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<Game.PlayerInfo>));
                    
                    gen_to_be_invoked.CreateRoles( gameData, lsPlayerInfo );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:onAddThrow(gameData, throwInfo) is an ordinary method despite its prefix. It takes a
        /// Game.ThrowInfo and returns a GameObjData that is pushed back to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_onAddThrow(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 2, typeof(Game.GameData));
                    Game.ThrowInfo throwInfo = (Game.ThrowInfo)translator.GetObject(L, 3, typeof(Game.ThrowInfo));
                    
                        Game.GameObjData __cl_gen_ret = gen_to_be_invoked.onAddThrow( gameData, throwInfo );
                        translator.Push(L, __cl_gen_ret);
                        
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:HitAtkLogic(me, enemy): two GameObjData values, with no result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HitAtkLogic(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData gameObjMe = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    Game.GameObjData gameObjEnemy = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                    
                    gen_to_be_invoked.HitAtkLogic( gameObjMe, gameObjEnemy );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:ThrowHitEnemy(enemy): one GameObjData, with no result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ThrowHitEnemy(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData gameObjEnemy = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    
                    gen_to_be_invoked.ThrowHitEnemy( gameObjEnemy );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:ComboActCount(counts, roleId, attack, actionType): slot 2 holds a three-level
        /// dictionary keyed by uint, then string, then int, with int values. The int answer is
        /// pushed back.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ComboActCount(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    // The cast needs the exact nested type at every level. A dictionary with other
                    // key or value types is a different type, and the cast throws.
                    System.Collections.Generic.Dictionary<uint, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, int>>> comboActCount = (System.Collections.Generic.Dictionary<uint, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, int>>>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<uint, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, int>>>));
                    uint _roleID = LuaAPI.xlua_touint(L, 3);
                    string _attack = LuaAPI.lua_tostring(L, 4);
                    int _actionType = LuaAPI.xlua_tointeger(L, 5);
                    
                        int __cl_gen_ret = gen_to_be_invoked.ComboActCount( comboActCount, _roleID, _attack, _actionType );
                        LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:SetComboActCount takes the same four arguments as ComboActCount plus an int count in
        /// slot 6, and it also pushes an int result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetComboActCount(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    System.Collections.Generic.Dictionary<uint, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, int>>> comboActCount = (System.Collections.Generic.Dictionary<uint, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, int>>>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<uint, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, int>>>));
                    uint _roleID = LuaAPI.xlua_touint(L, 3);
                    string _attack = LuaAPI.lua_tostring(L, 4);
                    int _actionType = LuaAPI.xlua_tointeger(L, 5);
                    // _setCount is the value handed to the C# method; the int pushed back is
                    // whatever SetComboActCount returns, not necessarily this value.
                    int _setCount = LuaAPI.xlua_tointeger(L, 6);
                    
                        int __cl_gen_ret = gen_to_be_invoked.SetComboActCount( comboActCount, _roleID, _attack, _actionType, _setCount );
                        LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:BesideTo(mine, enemy): two GameObjData values, with an int result pushed by
        /// xlua_pushinteger.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BesideTo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData gameObjMine = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    Game.GameObjData gameObjEnemy = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                    
                        int __cl_gen_ret = gen_to_be_invoked.BesideTo( gameObjMine, gameObjEnemy );
                        LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                        
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:ParentGameObj(obj, roles) returns a GameObjData, which is pushed through the
        /// translator as returned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ParentGameObj(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.GameObjData gameObjData = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    System.Collections.Generic.List<Game.GameObjData> lsRole = (System.Collections.Generic.List<Game.GameObjData>)translator.GetObject(L, 3, typeof(System.Collections.Generic.List<Game.GameObjData>));
                    
                        Game.GameObjData __cl_gen_ret = gen_to_be_invoked.ParentGameObj( gameObjData, lsRole );
                        translator.Push(L, __cl_gen_ret);
                        
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:CaculateDmg(hitData, me, enemy, atkPoint, defPoint): a Game.HitData and two objects,
        /// followed by two ints. Lua gets no value back.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CaculateDmg(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.HitData hitData = (Game.HitData)translator.GetObject(L, 2, typeof(Game.HitData));
                    Game.GameObjData gameObjMe = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                    Game.GameObjData gameObjEnemy = (Game.GameObjData)translator.GetObject(L, 4, typeof(Game.GameObjData));
                    int _dmgAtkPoint = LuaAPI.xlua_tointeger(L, 5);
                    int _dmgDefPoint = LuaAPI.xlua_tointeger(L, 6);
                    
                    gen_to_be_invoked.CaculateDmg( hitData, gameObjMe, gameObjEnemy, _dmgAtkPoint, _dmgDefPoint );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// obj:CaculateDfsDmg has the same layout as CaculateDmg without the defence point: four
        /// arguments in slots 2 to 5.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CaculateDfsDmg(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                    Game.HitData hitData = (Game.HitData)translator.GetObject(L, 2, typeof(Game.HitData));
                    Game.GameObjData gameObjMe = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                    Game.GameObjData gameObjEnemy = (Game.GameObjData)translator.GetObject(L, 4, typeof(Game.GameObjData));
                    int _dmgAtkPoint = LuaAPI.xlua_tointeger(L, 5);
                    
                    gen_to_be_invoked.CaculateDfsDmg( hitData, gameObjMe, gameObjEnemy, _dmgAtkPoint );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static CanBeHit(id, roleState, atkRange, hitState, notAvoid): an int in slot 1 and four
        /// state values in slots 2 to 5, with a bool result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CanBeHit_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    int id = LuaAPI.xlua_tointeger(L, 1);
                    // Each state value is a separate out variable filled by translator.Get before
                    // CanBeHit runs. The order is fixed as RoleState, AtkRangeState, HitState,
                    // TrueFalseState.
                    Game.RoleState Role_State;translator.Get(L, 2, out Role_State);
                    Game.AtkRangeState Atk_Range;translator.Get(L, 3, out Atk_Range);
                    Game.HitState Hit_State;translator.Get(L, 4, out Hit_State);
                    Game.TrueFalseState NotAvoid;translator.Get(L, 5, out NotAvoid);
                    
                        bool __cl_gen_ret = Game.GameLogicManager.CanBeHit( id, Role_State, Atk_Range, Hit_State, NotAvoid );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                        
                    
                    
                    
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Getter for lsRemoveRole. Slot 1 is the object and the field value is pushed. The return
        /// of 1 sits after the try block, so on an exception the catch returns first.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_lsRemoveRole(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsRemoveRole);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for lsThrowInfo, following the same pattern as lsRemoveRole.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_lsThrowInfo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsThrowInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter for lsGameBox, following the same pattern as the other two getters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_lsGameBox(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsGameBox);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Setter for lsRemoveRole. Slot 2 carries the new value, which must resolve to
        /// List&lt;uint&gt;. The field is replaced rather than appended to, and 0 results are
        /// returned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_lsRemoveRole(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsRemoveRole = (System.Collections.Generic.List<uint>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<uint>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for lsThrowInfo. Slot 2 must resolve to List&lt;Game.ThrowInfo&gt; and replaces
        /// the field.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_lsThrowInfo(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsThrowInfo = (System.Collections.Generic.List<Game.ThrowInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<Game.ThrowInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Setter for lsGameBox. Slot 2 must resolve to List&lt;Game.GameRect&gt; and replaces the
        /// field.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_lsGameBox(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsGameBox = (System.Collections.Generic.List<Game.GameRect>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<Game.GameRect>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        
        /// <summary>
        /// obj:onAddGameViewEffect("+", fn) or ("-", fn) subscribes or unsubscribes a Lua function
        /// as a Game.AddGameViewEffect handler on this object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _e_onAddGameViewEffect(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    
                // The accepted shape is exactly three stack values: self, the operator string and
                // the handler.
                int gen_param_count = LuaAPI.lua_gettop(L);
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                
                // The handler is fetched and checked before the count. A third argument that
                // yields no delegate therefore fails with this #3 message even when the count is
                // also wrong.
                Game.AddGameViewEffect gen_delegate = translator.GetDelegate<Game.AddGameViewEffect>(L, 3);
                if(gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need Game.AddGameViewEffect!");
                }
                
                if(gen_param_count == 3)
                {
				    // xlua_is_eq_str compares slot 2 with the literal, so any string other than +
				    // or - skips both branches.
				    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
				    {
					    // += appends to the invocation list, so subscribing the same handler twice
					    // makes it run twice each time the event is raised.
					    gen_to_be_invoked.onAddGameViewEffect += gen_delegate;
					    return 0;
					}
				    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
				    {
					    // -= removes the last matching entry from the invocation list. When no
					    // entry matches, the event is left unchanged.
					    gen_to_be_invoked.onAddGameViewEffect -= gen_delegate;
					    return 0;
					}
				}
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the count is not three or slot 2 is neither + nor -. The error is
            // reported, its return value is discarded, and 0 results are returned.
            LuaAPI.luaL_error(L, "invalid arguments to Game.GameLogicManager.onAddGameViewEffect!");
            return 0;
        }
        
        /// <summary>
        /// Same "+"/"-" protocol as onAddGameViewEffect, here for Game.AddGameViewRoleEffect
        /// handlers.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _e_onAddGameViewRoleEffect(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    
                int gen_param_count = LuaAPI.lua_gettop(L);
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                
                // The handler type here is Game.AddGameViewRoleEffect; a function that cannot be
                // obtained as that delegate gives the #3 error.
                Game.AddGameViewRoleEffect gen_delegate = translator.GetDelegate<Game.AddGameViewRoleEffect>(L, 3);
                if(gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need Game.AddGameViewRoleEffect!");
                }
                
                // As in every event wrapper, the operator is checked only when exactly three
                // values are on the stack.
                if(gen_param_count == 3)
                {
				    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
				    {
					    gen_to_be_invoked.onAddGameViewRoleEffect += gen_delegate;
					    return 0;
					}
				    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
				    {
					    gen_to_be_invoked.onAddGameViewRoleEffect -= gen_delegate;
					    return 0;
					}
				}
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to Game.GameLogicManager.onAddGameViewRoleEffect!");
            return 0;
        }
        
        /// <summary>
        /// Same protocol for the onAddGameViewSound event, with Game.AddGameViewSound handlers.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _e_onAddGameViewSound(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    
                int gen_param_count = LuaAPI.lua_gettop(L);
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                
                // The delegate type must be Game.AddGameViewSound; the null check below rejects
                // anything else before the operator is read.
                Game.AddGameViewSound gen_delegate = translator.GetDelegate<Game.AddGameViewSound>(L, 3);
                if(gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need Game.AddGameViewSound!");
                }
                
                if(gen_param_count == 3)
                {
				    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
				    {
					    gen_to_be_invoked.onAddGameViewSound += gen_delegate;
					    return 0;
					}
				    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
				    {
					    gen_to_be_invoked.onAddGameViewSound -= gen_delegate;
					    return 0;
					}
				}
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to Game.GameLogicManager.onAddGameViewSound!");
            return 0;
        }
        
        /// <summary>
        /// Same protocol for onStopVoice, with Game.StopVoice handlers. Removal needs the operator
        /// string - in slot 2 and a handler in slot 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _e_onStopVoice(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    
                int gen_param_count = LuaAPI.lua_gettop(L);
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                
                Game.StopVoice gen_delegate = translator.GetDelegate<Game.StopVoice>(L, 3);
                if(gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need Game.StopVoice!");
                }
                
                if(gen_param_count == 3)
                {
				    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
				    {
					    gen_to_be_invoked.onStopVoice += gen_delegate;
					    return 0;
					}
				    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
				    {
					    gen_to_be_invoked.onStopVoice -= gen_delegate;
					    return 0;
					}
				}
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to Game.GameLogicManager.onStopVoice!");
            return 0;
        }
        
        /// <summary>
        /// Same protocol for onRemoveGameRole, with Game.RemoveGameRole handlers.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _e_onRemoveGameRole(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    
                int gen_param_count = LuaAPI.lua_gettop(L);
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                
                Game.RemoveGameRole gen_delegate = translator.GetDelegate<Game.RemoveGameRole>(L, 3);
                if(gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need Game.RemoveGameRole!");
                }
                
                if(gen_param_count == 3)
                {
				    // A + subscribes the handler; repeating it adds a second entry instead of
				    // being ignored.
				    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
				    {
					    gen_to_be_invoked.onRemoveGameRole += gen_delegate;
					    return 0;
					}
				    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
				    {
					    gen_to_be_invoked.onRemoveGameRole -= gen_delegate;
					    return 0;
					}
				}
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to Game.GameLogicManager.onRemoveGameRole!");
            return 0;
        }
        
        /// <summary>
        /// Same protocol for onAddGameThrow, with Game.AddGameThrow handlers. It is separate from
        /// the onAddThrow method registered with the instance methods.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _e_onAddGameThrow(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    
                int gen_param_count = LuaAPI.lua_gettop(L);
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                
                Game.AddGameThrow gen_delegate = translator.GetDelegate<Game.AddGameThrow>(L, 3);
                if(gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need Game.AddGameThrow!");
                }
                
                if(gen_param_count == 3)
                {
				    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
				    {
					    gen_to_be_invoked.onAddGameThrow += gen_delegate;
					    return 0;
					}
				    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
				    {
					    gen_to_be_invoked.onAddGameThrow -= gen_delegate;
					    return 0;
					}
				}
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to Game.GameLogicManager.onAddGameThrow!");
            return 0;
        }
        
        /// <summary>
        /// Same protocol for onAddChangeNewAct, with Game.AddChangeNewAct handlers.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _e_onAddChangeNewAct(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    
                int gen_param_count = LuaAPI.lua_gettop(L);
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                
                Game.AddChangeNewAct gen_delegate = translator.GetDelegate<Game.AddChangeNewAct>(L, 3);
                if(gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need Game.AddChangeNewAct!");
                }
                
                if(gen_param_count == 3)
                {
				    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
				    {
					    gen_to_be_invoked.onAddChangeNewAct += gen_delegate;
					    return 0;
					}
				    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
				    {
					    gen_to_be_invoked.onAddChangeNewAct -= gen_delegate;
					    return 0;
					}
				}
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to Game.GameLogicManager.onAddChangeNewAct!");
            return 0;
        }
        
        /// <summary>
        /// Same protocol for onClearKeyBoard, with Game.ClearKeyBoard handlers.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _e_onClearKeyBoard(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    
                int gen_param_count = LuaAPI.lua_gettop(L);
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                
                Game.ClearKeyBoard gen_delegate = translator.GetDelegate<Game.ClearKeyBoard>(L, 3);
                if(gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need Game.ClearKeyBoard!");
                }
                
                if(gen_param_count == 3)
                {
				    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
				    {
					    gen_to_be_invoked.onClearKeyBoard += gen_delegate;
					    return 0;
					}
				    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
				    {
					    gen_to_be_invoked.onClearKeyBoard -= gen_delegate;
					    return 0;
					}
				}
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to Game.GameLogicManager.onClearKeyBoard!");
            return 0;
        }
        
        /// <summary>
        /// Same protocol for onChangeFps, with Game.ChangeFps handlers.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _e_onChangeFps(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    
                int gen_param_count = LuaAPI.lua_gettop(L);
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                
                Game.ChangeFps gen_delegate = translator.GetDelegate<Game.ChangeFps>(L, 3);
                if(gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need Game.ChangeFps!");
                }
                
                if(gen_param_count == 3)
                {
				    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
				    {
					    gen_to_be_invoked.onChangeFps += gen_delegate;
					    return 0;
					}
				    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
				    {
					    gen_to_be_invoked.onChangeFps -= gen_delegate;
					    return 0;
					}
				}
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to Game.GameLogicManager.onChangeFps!");
            return 0;
        }
        
        /// <summary>
        /// Same protocol for onUpdateShake, with Game.UpdateShake handlers.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _e_onUpdateShake(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    
                int gen_param_count = LuaAPI.lua_gettop(L);
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                
                Game.UpdateShake gen_delegate = translator.GetDelegate<Game.UpdateShake>(L, 3);
                if(gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need Game.UpdateShake!");
                }
                
                if(gen_param_count == 3)
                {
				    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
				    {
					    gen_to_be_invoked.onUpdateShake += gen_delegate;
					    return 0;
					}
				    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
				    {
					    gen_to_be_invoked.onUpdateShake -= gen_delegate;
					    return 0;
					}
				}
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to Game.GameLogicManager.onUpdateShake!");
            return 0;
        }
        
        /// <summary>
        /// Same protocol for onAddShake, with Game.AddShake handlers; this is the last of the
        /// eleven event accessors registered in __Register.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _e_onAddShake(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
    
                int gen_param_count = LuaAPI.lua_gettop(L);
                Game.GameLogicManager gen_to_be_invoked = (Game.GameLogicManager)translator.FastGetCSObj(L, 1);
                
                Game.AddShake gen_delegate = translator.GetDelegate<Game.AddShake>(L, 3);
                if(gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need Game.AddShake!");
                }
                
                if(gen_param_count == 3)
                {
				    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
				    {
					    gen_to_be_invoked.onAddShake += gen_delegate;
					    return 0;
					}
				    // A - removes one matching entry; any other string falls through to the
				    // invalid-arguments error below.
				    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
				    {
					    gen_to_be_invoked.onAddShake -= gen_delegate;
					    return 0;
					}
				}
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to Game.GameLogicManager.onAddShake!");
            return 0;
        }
        
    }
}
