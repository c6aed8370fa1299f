#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using XLua;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class GameRoleAIWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Game.RoleAI);
			Utils.BeginObjectRegister(type, L, translator, 0, 23, 22, 22);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsRoleAtk", _m_IsRoleAtk);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAtkEnemy", _m_GetAtkEnemy);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPrecentIndex", _m_GetPrecentIndex);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAIAction", _m_GetAIAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AIDoAction", _m_AIDoAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AICondition", _m_AICondition);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CanCounter", _m_CanCounter);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InputFixUpdate", _m_InputFixUpdate);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "JudgeDoNewAction", _m_JudgeDoNewAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AllAICanDoList", _m_AllAICanDoList);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AllAICounterAtkList", _m_AllAICounterAtkList);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ChangeActList", _m_ChangeActList);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AIOtherAct", _m_AIOtherAct);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoAct", _m_DoAct);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoCommand", _m_DoCommand);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ComboActCount", _m_ComboActCount);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "addInputData", _m_addInputData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AIGo", _m_AIGo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AIStand", _m_AIStand);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AIRush", _m_AIRush);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Defence", _m_Defence);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ActFlaw", _m_ActFlaw);
			
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsTrees", _g_get_lsTrees);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "rcEnemyBody", _g_get_rcEnemyBody);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "nextAniStartAktIndex", _g_get_nextAniStartAktIndex);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsEnemyGameRect", _g_get_lsEnemyGameRect);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "addFrame", _g_get_addFrame);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mistakeAtkPre", _g_get_mistakeAtkPre);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "_rcAtk", _g_get__rcAtk);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "_rcBeAtk", _g_get__rcBeAtk);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsFirstAtk", _g_get_lsFirstAtk);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsNormalMechineItem", _g_get_lsNormalMechineItem);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsAtkMechineItem", _g_get_lsAtkMechineItem);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsInRectAtkMechineItem", _g_get_lsInRectAtkMechineItem);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsAtkInRectIndex", _g_get_lsAtkInRectIndex);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsCounterAtkMechineItem", _g_get_lsCounterAtkMechineItem);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsFirstAtkMechineItem", _g_get_lsFirstAtkMechineItem);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsBodyStateAtkMechineItem", _g_get_lsBodyStateAtkMechineItem);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsEnemyNormalMechineItem", _g_get_lsEnemyNormalMechineItem);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsEnemyAtkMechineItem", _g_get_lsEnemyAtkMechineItem);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsCombo", _g_get_lsCombo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsCommand", _g_get_lsCommand);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsFlaw", _g_get_lsFlaw);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lsComboActs", _g_get_lsComboActs);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsTrees", _s_set_lsTrees);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "rcEnemyBody", _s_set_rcEnemyBody);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "nextAniStartAktIndex", _s_set_nextAniStartAktIndex);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsEnemyGameRect", _s_set_lsEnemyGameRect);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "addFrame", _s_set_addFrame);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mistakeAtkPre", _s_set_mistakeAtkPre);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "_rcAtk", _s_set__rcAtk);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "_rcBeAtk", _s_set__rcBeAtk);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsFirstAtk", _s_set_lsFirstAtk);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsNormalMechineItem", _s_set_lsNormalMechineItem);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsAtkMechineItem", _s_set_lsAtkMechineItem);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsInRectAtkMechineItem", _s_set_lsInRectAtkMechineItem);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsAtkInRectIndex", _s_set_lsAtkInRectIndex);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsCounterAtkMechineItem", _s_set_lsCounterAtkMechineItem);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsFirstAtkMechineItem", _s_set_lsFirstAtkMechineItem);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsBodyStateAtkMechineItem", _s_set_lsBodyStateAtkMechineItem);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsEnemyNormalMechineItem", _s_set_lsEnemyNormalMechineItem);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsEnemyAtkMechineItem", _s_set_lsEnemyAtkMechineItem);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsCombo", _s_set_lsCombo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsCommand", _s_set_lsCommand);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsFlaw", _s_set_lsFlaw);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lsComboActs", _s_set_lsComboActs);
            
            
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 4, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "TrainAI", _m_TrainAI_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "DefenceAI", _m_DefenceAI_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "StandAI", _m_StandAI_xlua_st_);
            
			
            
			
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if(LuaAPI.lua_gettop(L) == 3 && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2))
                {
                    uint _roleId = LuaAPI.xlua_touint(L, 2);
                    string _path = LuaAPI.lua_tostring(L, 3);
                    
                    Game.RoleAI gen_ret = new Game.RoleAI(_roleId, _path);
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                if(LuaAPI.lua_gettop(L) == 3 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) && translator.Assignable<AIArgs>(L, 3))
                {
                    uint _roleId = LuaAPI.xlua_touint(L, 2);
                    AIArgs args = (AIArgs)translator.GetObject(L, 3, typeof(AIArgs));
                    
                    Game.RoleAI gen_ret = new Game.RoleAI(_roleId, args);
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    Game.RoleAI gen_ret = new Game.RoleAI();
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Game.RoleAI constructor!");
            
        }
        
		
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_TrainAI_xlua_st_(RealStatePtr L)
        {
            try
            {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                
                {
                    uint _roleId = LuaAPI.xlua_touint(L, 1);
                    
                        Game.RoleAI gen_ret = Game.RoleAI.TrainAI( _roleId );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DefenceAI_xlua_st_(RealStatePtr L)
        {
            try
            {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                
                {
                    uint _roleId = LuaAPI.xlua_touint(L, 1);
                    
                        Game.RoleAI gen_ret = Game.RoleAI.DefenceAI( _roleId );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StandAI_xlua_st_(RealStatePtr L)
        {
            try
            {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                
                {
                    uint _roleId = LuaAPI.xlua_touint(L, 1);
                    
                        Game.RoleAI gen_ret = Game.RoleAI.StandAI( _roleId );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Init(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                
                {
                    uint _roleId = LuaAPI.xlua_touint(L, 2);
                    AIArgs _args = (AIArgs)translator.GetObject(L, 3, typeof(AIArgs));
                    
                    gen_to_be_invoked.Init( _roleId, _args );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_IsRoleAtk(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    Game.GameObjData target = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                    bool nowXEqualTarget = LuaAPI.lua_toboolean(L, 4);
                    
                        bool gen_ret = gen_to_be_invoked.IsRoleAtk( obj, target, nowXEqualTarget );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetAtkEnemy(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 3, typeof(Game.GameData));
                    
                        Game.GameObjData gen_ret = gen_to_be_invoked.GetAtkEnemy( obj, gameData );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetPrecentIndex(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    List<int> precents = (List<int>)translator.GetObject(L, 2, typeof(List<int>));
                    
                        int gen_ret = gen_to_be_invoked.GetPrecentIndex( precents );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetAIAction(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 2, typeof(Game.GameData));
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                    Dictionary<int, Game.AILeafBase> aiList = (Dictionary<int, Game.AILeafBase>)translator.GetObject(L, 4, typeof(Dictionary<int, Game.AILeafBase>));
                    int useIndex = LuaAPI.xlua_tointeger(L, 5);
                    
                    Game.AILeafResult gen_ret = gen_to_be_invoked.GetAIAction( gameData, obj, aiList, useIndex );
                    translator.Push(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AIDoAction(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    Game.AILeafResult leafRes = (Game.AILeafResult)translator.GetObject(L, 2, typeof(Game.AILeafResult));
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 3, typeof(Game.GameData));
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 4, typeof(Game.GameObjData));
                    
                        bool gen_ret = gen_to_be_invoked.AIDoAction( leafRes, gameData, obj );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AICondition(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    Game.AIJudge judge = (Game.AIJudge)translator.GetObject(L, 2, typeof(Game.AIJudge));
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 3, typeof(Game.GameData));
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 4, typeof(Game.GameObjData));
                    
                        bool gen_ret = gen_to_be_invoked.AICondition( judge, gameData, obj );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CanCounter(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 2, typeof(Game.GameData));
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                    Game.AniInfo enemyAniInfo = (Game.AniInfo)translator.GetObject(L, 4, typeof(Game.AniInfo));
                    
                        bool gen_ret = gen_to_be_invoked.CanCounter( gameData, obj, enemyAniInfo );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InputFixUpdate(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 2, typeof(Game.GameData));
                    uint uid = LuaAPI.xlua_touint(L, 3);
                    
                    gen_to_be_invoked.InputFixUpdate( gameData, uid );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_JudgeDoNewAction(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 2, typeof(Game.GameData));
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                    Game.GameObjData target = (Game.GameObjData)translator.GetObject(L, 4, typeof(Game.GameObjData));
                    
                    gen_to_be_invoked.JudgeDoNewAction( gameData, obj, target );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AllAICanDoList(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 2, typeof(Game.GameData));
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                    Game.GameObjData target = (Game.GameObjData)translator.GetObject(L, 4, typeof(Game.GameObjData));
                    
                    gen_to_be_invoked.AllAICanDoList( gameData, obj, target );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AllAICounterAtkList(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    int weight = LuaAPI.xlua_tointeger(L, 2);
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 3, typeof(Game.GameData));
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 4, typeof(Game.GameObjData));
                    
                    gen_to_be_invoked.AllAICounterAtkList( weight, gameData, obj );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ChangeActList(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    Game.GameObjData objData = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 3, typeof(Game.GameData));
                    List<Game.MeChineStateItem> lsTargetMechineItem = (List<Game.MeChineStateItem>)translator.GetObject(L, 4, typeof(List<Game.MeChineStateItem>));
                    List<Game.MeChineStateItem> backlsMeChineStateItem = (List<Game.MeChineStateItem>)translator.GetObject(L, 5, typeof(List<Game.MeChineStateItem>));
                    
                    gen_to_be_invoked.ChangeActList( objData, gameData, lsTargetMechineItem, backlsMeChineStateItem );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AIOtherAct(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    List<Game.MeChineStateItem> items = (List<Game.MeChineStateItem>)translator.GetObject(L, 2, typeof(List<Game.MeChineStateItem>));
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 4, typeof(Game.GameData));
                    
                        bool gen_ret = gen_to_be_invoked.AIOtherAct( items, obj, gameData );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DoAct(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    string aniName = LuaAPI.lua_tostring(L, 2);
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 4, typeof(Game.GameData));
                    
                        bool gen_ret = gen_to_be_invoked.DoAct( aniName, obj, gameData );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DoCommand(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                int gen_param_count = LuaAPI.lua_gettop(L);
            
            
                if(gen_param_count == 5&& translator.Assignable<Game.MeChineStateItem>(L, 2)&& translator.Assignable<Game.GameObjData>(L, 3)&& translator.Assignable<Game.GameData>(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 5)) 
                {
                    Game.MeChineStateItem item = (Game.MeChineStateItem)translator.GetObject(L, 2, typeof(Game.MeChineStateItem));
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 4, typeof(Game.GameData));
                    bool isInputSendMsg = LuaAPI.lua_toboolean(L, 5);
                    
                    gen_to_be_invoked.DoCommand( item, obj, gameData, isInputSendMsg );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 4&& translator.Assignable<Game.MeChineStateItem>(L, 2)&& translator.Assignable<Game.GameObjData>(L, 3)&& translator.Assignable<Game.GameData>(L, 4)) 
                {
                    Game.MeChineStateItem item = (Game.MeChineStateItem)translator.GetObject(L, 2, typeof(Game.MeChineStateItem));
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 4, typeof(Game.GameData));
                    
                    gen_to_be_invoked.DoCommand( item, obj, gameData );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to Game.RoleAI.DoCommand!");
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ComboActCount(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    Dictionary<uint, Dictionary<string, Dictionary<int, int>>> roleComboActLock = (Dictionary<uint, Dictionary<string, Dictionary<int, int>>>)translator.GetObject(L, 2, typeof(Dictionary<uint, Dictionary<string, Dictionary<int, int>>>));
                    uint id = LuaAPI.xlua_touint(L, 3);
                    string act = LuaAPI.lua_tostring(L, 4);
                    
                        int gen_ret = gen_to_be_invoked.ComboActCount( roleComboActLock, id, act );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_addInputData(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                int gen_param_count = LuaAPI.lua_gettop(L);
            
            
                if(gen_param_count == 3&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)) 
                {
                    uint _uid = LuaAPI.xlua_touint(L, 2);
                    uint input = LuaAPI.xlua_touint(L, 3);
                    
                    gen_to_be_invoked.addInputData( _uid, input );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 5&& translator.Assignable<Game.GameObjData>(L, 2)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)) 
                {
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    uint index = LuaAPI.xlua_touint(L, 3);
                    uint input = LuaAPI.xlua_touint(L, 4);
                    uint time = LuaAPI.xlua_touint(L, 5);
                    
                    gen_to_be_invoked.addInputData( obj, index, input, time );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 4&& translator.Assignable<Game.GameObjData>(L, 2)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)) 
                {
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    uint index = LuaAPI.xlua_touint(L, 3);
                    uint input = LuaAPI.xlua_touint(L, 4);
                    
                    gen_to_be_invoked.addInputData( obj, index, input );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to Game.RoleAI.addInputData!");
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AIGo(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    bool oper = LuaAPI.lua_toboolean(L, 2);
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 4, typeof(Game.GameData));
                    
                        bool gen_ret = gen_to_be_invoked.AIGo( oper, obj, gameData );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AIStand(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 3, typeof(Game.GameData));
                    
                        bool gen_ret = gen_to_be_invoked.AIStand( obj, gameData );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AIRush(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 3, typeof(Game.GameData));
                    
                        bool gen_ret = gen_to_be_invoked.AIRush( obj, gameData );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Defence(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    Game.GameObjData obj = (Game.GameObjData)translator.GetObject(L, 2, typeof(Game.GameObjData));
                    Game.GameObjData target = (Game.GameObjData)translator.GetObject(L, 3, typeof(Game.GameObjData));
                    Game.AniInfo targetAniInfo = (Game.AniInfo)translator.GetObject(L, 4, typeof(Game.AniInfo));
                    Game.GameData gameData = (Game.GameData)translator.GetObject(L, 5, typeof(Game.GameData));
                    
                        bool gen_ret = gen_to_be_invoked.Defence( obj, target, targetAniInfo, gameData );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ActFlaw(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                
                
                {
                    string act = LuaAPI.lua_tostring(L, 2);
                    bool isLock = LuaAPI.lua_toboolean(L, 3);
                    
                        int gen_ret = gen_to_be_invoked.ActFlaw( act, isLock );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_lsTrees(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsTrees);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_rcEnemyBody(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.rcEnemyBody);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_nextAniStartAktIndex(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.nextAniStartAktIndex);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_lsEnemyGameRect(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsEnemyGameRect);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_addFrame(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.addFrame);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_mistakeAtkPre(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.mistakeAtkPre);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get__rcAtk(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.PushGameGameRect(L, gen_to_be_invoked._rcAtk);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get__rcBeAtk(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.PushGameGameRect(L, gen_to_be_invoked._rcBeAtk);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_lsFirstAtk(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsFirstAtk);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_lsNormalMechineItem(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsNormalMechineItem);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_lsAtkMechineItem(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsAtkMechineItem);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_lsInRectAtkMechineItem(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsInRectAtkMechineItem);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_lsAtkInRectIndex(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsAtkInRectIndex);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_lsCounterAtkMechineItem(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsCounterAtkMechineItem);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_lsFirstAtkMechineItem(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsFirstAtkMechineItem);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_lsBodyStateAtkMechineItem(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsBodyStateAtkMechineItem);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_lsEnemyNormalMechineItem(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsEnemyNormalMechineItem);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_lsEnemyAtkMechineItem(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsEnemyAtkMechineItem);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_lsCombo(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsCombo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_lsCommand(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsCommand);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_lsFlaw(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsFlaw);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_lsComboActs(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.lsComboActs);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_lsTrees(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsTrees = (List<Game.AITree>)translator.GetObject(L, 2, typeof(List<Game.AITree>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_rcEnemyBody(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                Game.AIGameRect gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.rcEnemyBody = (Game.AIGameRect)gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_nextAniStartAktIndex(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.nextAniStartAktIndex = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_lsEnemyGameRect(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsEnemyGameRect = (List<Game.AIGameRect>)translator.GetObject(L, 2, typeof(List<Game.AIGameRect>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_addFrame(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.addFrame = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_mistakeAtkPre(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.mistakeAtkPre = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set__rcAtk(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                Game.GameRect gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked._rcAtk = (Game.GameRect)gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set__rcBeAtk(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                Game.GameRect gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked._rcBeAtk = (Game.GameRect)gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_lsFirstAtk(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsFirstAtk = (List<string>)translator.GetObject(L, 2, typeof(List<string>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_lsNormalMechineItem(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsNormalMechineItem = (List<Game.MeChineStateItem>)translator.GetObject(L, 2, typeof(List<Game.MeChineStateItem>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_lsAtkMechineItem(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsAtkMechineItem = (List<Game.MeChineStateItem>)translator.GetObject(L, 2, typeof(List<Game.MeChineStateItem>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_lsInRectAtkMechineItem(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsInRectAtkMechineItem = (List<Game.MeChineStateItem>)translator.GetObject(L, 2, typeof(List<Game.MeChineStateItem>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_lsAtkInRectIndex(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsAtkInRectIndex = (List<int>)translator.GetObject(L, 2, typeof(List<int>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_lsCounterAtkMechineItem(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsCounterAtkMechineItem = (List<Game.MeChineStateItem>)translator.GetObject(L, 2, typeof(List<Game.MeChineStateItem>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_lsFirstAtkMechineItem(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsFirstAtkMechineItem = (List<Game.MeChineStateItem>)translator.GetObject(L, 2, typeof(List<Game.MeChineStateItem>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_lsBodyStateAtkMechineItem(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsBodyStateAtkMechineItem = (List<Game.MeChineStateItem>)translator.GetObject(L, 2, typeof(List<Game.MeChineStateItem>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_lsEnemyNormalMechineItem(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsEnemyNormalMechineItem = (List<Game.MeChineStateItem>)translator.GetObject(L, 2, typeof(List<Game.MeChineStateItem>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_lsEnemyAtkMechineItem(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsEnemyAtkMechineItem = (List<Game.MeChineStateItem>)translator.GetObject(L, 2, typeof(List<Game.MeChineStateItem>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_lsCombo(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsCombo = (List<List<string>>)translator.GetObject(L, 2, typeof(List<List<string>>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_lsCommand(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsCommand = (List<string>)translator.GetObject(L, 2, typeof(List<string>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_lsFlaw(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsFlaw = (List<int>)translator.GetObject(L, 2, typeof(List<int>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_lsComboActs(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.RoleAI gen_to_be_invoked = (Game.RoleAI)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.lsComboActs = (List<string>)translator.GetObject(L, 2, typeof(List<string>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        
		
		
		
		
    }
}
