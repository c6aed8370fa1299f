/*
 * Exposes nine Game enums to Lua through xLua, with one static wrapper class per enum, each built
 * on the same two-part pattern. Each __Register call builds an empty object-side registration,
 * then fills a class table with every named enum value and a __CastFrom function. The translator
 * and stack slots it relies on must be set up by the Begin calls before the End calls close them.
 * __CastFrom turns a Lua number, or a string equal to a member name, into the enum value through
 * the translator's type-specific Push method. Any other string or argument type raises a Lua
 * error. The classes share no state beyond the translator found for the given Lua state.
 */
using System;
using XLua;
using System.Linq;
using UnityEngine;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Lua-side binding for Game.AtkRangeState; it holds no fields, only the static registration
    /// entry point and the conversion callback that the entry point installs.
    /// </summary>
    public class GameAtkRangeStateWrap 
    {
        /// <summary>
        /// Every call below reuses the translator looked up for L, so the registration is bound to
        /// that one Lua state and has to be repeated for any other state.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// All member counts are zero, so instances of this enum get no methods, getters,
			// setters or fields of their own on the Lua side; Begin and End for the object side
			// bracket nothing.
			Utils.BeginObjectRegister(typeof(Game.AtkRangeState), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Game.AtkRangeState), L, translator, null, null, null, null, null);
			// The count 9 matches the eight constants registered below plus __CastFrom, so it
			// changes together with those registrations whenever a member is added or removed.
			Utils.BeginClassRegister(typeof(Game.AtkRangeState), L, null, 9, 0, 0);
			
			// Each constant is stored under its C# member name at stack index -4, which is
			// relative to the stack top left by BeginClassRegister; anything pushed between these
			// calls would shift that target.
			Utils.RegisterObject(L, translator, -4, "UnDefine", Game.AtkRangeState.UnDefine);
			Utils.RegisterObject(L, translator, -4, "None", Game.AtkRangeState.None);
			Utils.RegisterObject(L, translator, -4, "Up", Game.AtkRangeState.Up);
			Utils.RegisterObject(L, translator, -4, "Mid", Game.AtkRangeState.Mid);
			Utils.RegisterObject(L, translator, -4, "Down", Game.AtkRangeState.Down);
			Utils.RegisterObject(L, translator, -4, "Floor", Game.AtkRangeState.Floor);
			Utils.RegisterObject(L, translator, -4, "All", Game.AtkRangeState.All);
			Utils.RegisterObject(L, translator, -4, "MidUp", Game.AtkRangeState.MidUp);
			
            // Installed beside the constants, so Lua reaches both the named values and the
            // converter through the same class table.
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            // Closes the class registration opened above; it has to come after every
            // RegisterObject and RegisterFunc call, because they all rely on the stack layout set
            // by BeginClassRegister.
            Utils.EndClassRegister(typeof(Game.AtkRangeState), L, translator);
        }
		
		
        /// <summary>
        /// The attribute marks this static method as callable from native Lua code, which
        /// ahead-of-time builds need for a method passed as a lua_CSFunction.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
			// Looked up on each call rather than cached, so the method works for whichever Lua
			// state invokes it.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Only the first argument is examined; any further arguments are ignored.
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            
			// A number is cast straight to the enum with no check that it names a member, so 100,
			// for example, yields an AtkRangeState whose underlying value is 100 even if no
			// constant has it.
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				translator.PushGameAtkRangeState(L, (Game.AtkRangeState)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
				// Names are tested one after another and the first match wins; because every name
				// is distinct, the order only sets how many comparisons an input costs, and
				// "MidUp" needs all eight.
				if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "UnDefine")) 
				{
					translator.PushGameAtkRangeState(L, Game.AtkRangeState.UnDefine);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "None")) 
				{
					translator.PushGameAtkRangeState(L, Game.AtkRangeState.None);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Up")) 
				{
					translator.PushGameAtkRangeState(L, Game.AtkRangeState.Up);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Mid")) 
				{
					translator.PushGameAtkRangeState(L, Game.AtkRangeState.Mid);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Down")) 
				{
					translator.PushGameAtkRangeState(L, Game.AtkRangeState.Down);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Floor")) 
				{
					translator.PushGameAtkRangeState(L, Game.AtkRangeState.Floor);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "All")) 
				{
					translator.PushGameAtkRangeState(L, Game.AtkRangeState.All);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "MidUp")) 
				{
					translator.PushGameAtkRangeState(L, Game.AtkRangeState.MidUp);
				}
				else 
				{
					// A string that matches no member, including an empty string, ends in a Lua
					// error rather than a default value.
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for Game.AtkRangeState!");
				}
			}
			else
			{
				// Nil, booleans, tables and every other type that is neither a number nor a string
				// are rejected here; the message appends the LuaTypes value that was received.
				return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for Game.AtkRangeState! Expect number or string, got + " + lua_type);
			}

			// One result, the enum value pushed by one of the branches above, is left on the Lua
			// stack for the caller.
			return 1;
        }
    }
    /// <summary>
    /// Lua binding for Game.AtkDistance, with the same register-then-convert structure as the
    /// wrapper above, over three members.
    /// </summary>
    public class GameAtkDistanceWrap 
    {
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Game.AtkDistance), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Game.AtkDistance), L, translator, null, null, null, null, null);
			// 4 counts the three constants UnDefine, Near and Far plus the __CastFrom function.
			Utils.BeginClassRegister(typeof(Game.AtkDistance), L, null, 4, 0, 0);
			
			// All three constants go to the stack slot at -4 prepared by BeginClassRegister, each
			// under its member name.
			Utils.RegisterObject(L, translator, -4, "UnDefine", Game.AtkDistance.UnDefine);
			Utils.RegisterObject(L, translator, -4, "Near", Game.AtkDistance.Near);
			Utils.RegisterObject(L, translator, -4, "Far", Game.AtkDistance.Far);
			
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            // Must stay last, after the converter is added, to close the table opened by
            // BeginClassRegister.
            Utils.EndClassRegister(typeof(Game.AtkDistance), L, translator);
        }
		
		
        /// <summary>
        /// Required so native Lua code can call back into this static converter in ahead-of-time
        /// builds.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            
			// Numbers bypass the name checks: 7, for example, becomes an AtkDistance with
			// underlying value 7 whether or not such a member exists.
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				translator.PushGameAtkDistance(L, (Game.AtkDistance)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
				// At most three comparisons are made; a string matching none of them falls through
				// to the error below.
				if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "UnDefine")) 
				{
					translator.PushGameAtkDistance(L, Game.AtkDistance.UnDefine);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Near")) 
				{
					translator.PushGameAtkDistance(L, Game.AtkDistance.Near);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Far")) 
				{
					translator.PushGameAtkDistance(L, Game.AtkDistance.Far);
				}
				else 
				{
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for Game.AtkDistance!");
				}
			}
			else
			{
				// Any argument that is neither a number nor a string, nil included, stops here
				// with a Lua error.
				return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for Game.AtkDistance! Expect number or string, got + " + lua_type);
			}

			// Exactly one value, the converted enum, is returned to Lua.
			return 1;
        }
    }
    /// <summary>
    /// Lua binding for Game.BodyState, exposing eight named members and a converter, following the
    /// same pattern as the wrappers above.
    /// </summary>
    public class GameBodyStateWrap 
    {
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Game.BodyState), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Game.BodyState), L, translator, null, null, null, null, null);
			// 9 again matches the eight constants plus __CastFrom registered before
			// EndClassRegister.
			Utils.BeginClassRegister(typeof(Game.BodyState), L, null, 9, 0, 0);
			
			// Registration order has no effect on lookup; each constant is keyed only by its name
			// in the class table.
			Utils.RegisterObject(L, translator, -4, "UnDefine", Game.BodyState.UnDefine);
			Utils.RegisterObject(L, translator, -4, "All", Game.BodyState.All);
			Utils.RegisterObject(L, translator, -4, "Up", Game.BodyState.Up);
			Utils.RegisterObject(L, translator, -4, "Mid", Game.BodyState.Mid);
			Utils.RegisterObject(L, translator, -4, "Down", Game.BodyState.Down);
			Utils.RegisterObject(L, translator, -4, "OnlyMid", Game.BodyState.OnlyMid);
			Utils.RegisterObject(L, translator, -4, "OnlyUp", Game.BodyState.OnlyUp);
			Utils.RegisterObject(L, translator, -4, "OnlyDown", Game.BodyState.OnlyDown);
			
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(Game.BodyState), L, translator);
        }
		
		
        /// <summary>
        /// Exposed to native code as a lua_CSFunction, so the method has to stay static with this
        /// signature.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            
			// A numeric argument is converted without validation, so a Lua caller can produce
			// BodyState values that no named member has.
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				translator.PushGameBodyState(L, (Game.BodyState)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
				// Both "Up" and "OnlyUp" are separate members; each string is compared whole, so
				// "Up" does not select OnlyUp.
				if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "UnDefine")) 
				{
					translator.PushGameBodyState(L, Game.BodyState.UnDefine);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "All")) 
				{
					translator.PushGameBodyState(L, Game.BodyState.All);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Up")) 
				{
					translator.PushGameBodyState(L, Game.BodyState.Up);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Mid")) 
				{
					translator.PushGameBodyState(L, Game.BodyState.Mid);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Down")) 
				{
					translator.PushGameBodyState(L, Game.BodyState.Down);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "OnlyMid")) 
				{
					translator.PushGameBodyState(L, Game.BodyState.OnlyMid);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "OnlyUp")) 
				{
					translator.PushGameBodyState(L, Game.BodyState.OnlyUp);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "OnlyDown")) 
				{
					translator.PushGameBodyState(L, Game.BodyState.OnlyDown);
				}
				else 
				{
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for Game.BodyState!");
				}
			}
			else
			{
				// Error path for non-number, non-string input; the returned value is only what
				// luaL_error gives back.
				return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for Game.BodyState! Expect number or string, got + " + lua_type);
			}

			return 1;
        }
    }
    /// <summary>
    /// Lua binding for Game.MechineAct; unlike the other enums here, none of its five registered
    /// names is UnDefine.
    /// </summary>
    public class GameMechineActWrap 
    {
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Game.MechineAct), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Game.MechineAct), L, translator, null, null, null, null, null);
			// 6 is the five constants from AllAct to HitBackAct plus the converter function.
			Utils.BeginClassRegister(typeof(Game.MechineAct), L, null, 6, 0, 0);
			
			// Every constant shares the -4 slot, so these calls depend on the stack depth staying
			// unchanged between them.
			Utils.RegisterObject(L, translator, -4, "AllAct", Game.MechineAct.AllAct);
			Utils.RegisterObject(L, translator, -4, "SubAct", Game.MechineAct.SubAct);
			Utils.RegisterObject(L, translator, -4, "AddAct", Game.MechineAct.AddAct);
			Utils.RegisterObject(L, translator, -4, "OnlyAct", Game.MechineAct.OnlyAct);
			Utils.RegisterObject(L, translator, -4, "HitBackAct", Game.MechineAct.HitBackAct);
			
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(Game.MechineAct), L, translator);
        }
		
		
        /// <summary>
        /// Marked for native invocation, as every converter in this file is.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            
			// Integers map directly to MechineAct by cast; for example, 3 becomes the member with
			// value 3 if one exists, or an unnamed value otherwise.
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				translator.PushGameMechineAct(L, (Game.MechineAct)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
				// "HitBackAct", the last name, costs five comparisons; anything else after that
				// raises the string error.
				if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "AllAct")) 
				{
					translator.PushGameMechineAct(L, Game.MechineAct.AllAct);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "SubAct")) 
				{
					translator.PushGameMechineAct(L, Game.MechineAct.SubAct);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "AddAct")) 
				{
					translator.PushGameMechineAct(L, Game.MechineAct.AddAct);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "OnlyAct")) 
				{
					translator.PushGameMechineAct(L, Game.MechineAct.OnlyAct);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "HitBackAct")) 
				{
					translator.PushGameMechineAct(L, Game.MechineAct.HitBackAct);
				}
				else 
				{
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for Game.MechineAct!");
				}
			}
			else
			{
				return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for Game.MechineAct! Expect number or string, got + " + lua_type);
			}

			// A successful conversion always leaves one result for Lua.
			return 1;
        }
    }
    /// <summary>
    /// Lua binding for Game.HitPosState, with five named members and the shared conversion scheme.
    /// </summary>
    public class GameHitPosStateWrap 
    {
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Game.HitPosState), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Game.HitPosState), L, translator, null, null, null, null, null);
			// 6 covers UnDefine, Up, MidUp, MidDown and Down plus __CastFrom.
			Utils.BeginClassRegister(typeof(Game.HitPosState), L, null, 6, 0, 0);
			
			Utils.RegisterObject(L, translator, -4, "UnDefine", Game.HitPosState.UnDefine);
			Utils.RegisterObject(L, translator, -4, "Up", Game.HitPosState.Up);
			Utils.RegisterObject(L, translator, -4, "MidUp", Game.HitPosState.MidUp);
			Utils.RegisterObject(L, translator, -4, "MidDown", Game.HitPosState.MidDown);
			Utils.RegisterObject(L, translator, -4, "Down", Game.HitPosState.Down);
			
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(Game.HitPosState), L, translator);
        }
		
		
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            
			// No range check is applied to numbers, so out-of-range values pass through as unnamed
			// HitPosState values.
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				translator.PushGameHitPosState(L, (Game.HitPosState)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
				// Only full member names match; a partial name such as "Mid" is not a member here
				// and ends in the error branch.
				if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "UnDefine")) 
				{
					translator.PushGameHitPosState(L, Game.HitPosState.UnDefine);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Up")) 
				{
					translator.PushGameHitPosState(L, Game.HitPosState.Up);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "MidUp")) 
				{
					translator.PushGameHitPosState(L, Game.HitPosState.MidUp);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "MidDown")) 
				{
					translator.PushGameHitPosState(L, Game.HitPosState.MidDown);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Down")) 
				{
					translator.PushGameHitPosState(L, Game.HitPosState.Down);
				}
				else 
				{
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for Game.HitPosState!");
				}
			}
			else
			{
				// Reached for any Lua type other than number or string.
				return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for Game.HitPosState! Expect number or string, got + " + lua_type);
			}

			return 1;
        }
    }
    /// <summary>
    /// Lua binding for Game.TrueFalseState, exposing three named members.
    /// </summary>
    public class GameTrueFalseStateWrap 
    {
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Game.TrueFalseState), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Game.TrueFalseState), L, translator, null, null, null, null, null);
			// 4 is the three constants UnDefine, False and True plus the converter.
			Utils.BeginClassRegister(typeof(Game.TrueFalseState), L, null, 4, 0, 0);
			
			Utils.RegisterObject(L, translator, -4, "UnDefine", Game.TrueFalseState.UnDefine);
			Utils.RegisterObject(L, translator, -4, "False", Game.TrueFalseState.False);
			Utils.RegisterObject(L, translator, -4, "True", Game.TrueFalseState.True);
			
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(Game.TrueFalseState), L, translator);
        }
		
		
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            
			// A Lua boolean is not accepted: only numbers and strings reach a conversion, so true
			// or false from Lua lands in the type error.
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				translator.PushGameTrueFalseState(L, (Game.TrueFalseState)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
				// "True" and "False" are matched as strings naming enum members, not as Lua
				// booleans.
				if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "UnDefine")) 
				{
					translator.PushGameTrueFalseState(L, Game.TrueFalseState.UnDefine);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "False")) 
				{
					translator.PushGameTrueFalseState(L, Game.TrueFalseState.False);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "True")) 
				{
					translator.PushGameTrueFalseState(L, Game.TrueFalseState.True);
				}
				else 
				{
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for Game.TrueFalseState!");
				}
			}
			else
			{
				return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for Game.TrueFalseState! Expect number or string, got + " + lua_type);
			}

			return 1;
        }
    }
    /// <summary>
    /// Lua binding for Game.ReverseWallState, exposing four named members.
    /// </summary>
    public class GameReverseWallStateWrap 
    {
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Game.ReverseWallState), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Game.ReverseWallState), L, translator, null, null, null, null, null);
			// 5 matches UnDefine, Ground, AirAndGround and No plus __CastFrom.
			Utils.BeginClassRegister(typeof(Game.ReverseWallState), L, null, 5, 0, 0);
			
			Utils.RegisterObject(L, translator, -4, "UnDefine", Game.ReverseWallState.UnDefine);
			Utils.RegisterObject(L, translator, -4, "Ground", Game.ReverseWallState.Ground);
			Utils.RegisterObject(L, translator, -4, "AirAndGround", Game.ReverseWallState.AirAndGround);
			Utils.RegisterObject(L, translator, -4, "No", Game.ReverseWallState.No);
			
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(Game.ReverseWallState), L, translator);
        }
		
		
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            
			// Numbers are cast without checking, as in every converter in this file.
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				translator.PushGameReverseWallState(L, (Game.ReverseWallState)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
				// Each string is compared whole, so "Ground" and "AirAndGround" never match each
				// other.
				if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "UnDefine")) 
				{
					translator.PushGameReverseWallState(L, Game.ReverseWallState.UnDefine);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Ground")) 
				{
					translator.PushGameReverseWallState(L, Game.ReverseWallState.Ground);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "AirAndGround")) 
				{
					translator.PushGameReverseWallState(L, Game.ReverseWallState.AirAndGround);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "No")) 
				{
					translator.PushGameReverseWallState(L, Game.ReverseWallState.No);
				}
				else 
				{
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for Game.ReverseWallState!");
				}
			}
			else
			{
				return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for Game.ReverseWallState! Expect number or string, got + " + lua_type);
			}

			return 1;
        }
    }
    /// <summary>
    /// Lua binding for Game.HitState, the largest enum here, with sixteen named members.
    /// </summary>
    public class GameHitStateWrap 
    {
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Game.HitState), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Game.HitState), L, translator, null, null, null, null, null);
			// 17 is the sixteen constants from UnDefine to HitDoge plus the converter function.
			Utils.BeginClassRegister(typeof(Game.HitState), L, null, 17, 0, 0);
			
			// Sixteen registrations all target slot -4; adding a member means adding a line here,
			// a branch in __CastFrom, and raising the count above.
			Utils.RegisterObject(L, translator, -4, "UnDefine", Game.HitState.UnDefine);
			Utils.RegisterObject(L, translator, -4, "HitNone", Game.HitState.HitNone);
			Utils.RegisterObject(L, translator, -4, "HitFlylit", Game.HitState.HitFlylit);
			Utils.RegisterObject(L, translator, -4, "HitToGround", Game.HitState.HitToGround);
			Utils.RegisterObject(L, translator, -4, "HitBackHard", Game.HitState.HitBackHard);
			Utils.RegisterObject(L, translator, -4, "HitFly", Game.HitState.HitFly);
			Utils.RegisterObject(L, translator, -4, "HitFall", Game.HitState.HitFall);
			Utils.RegisterObject(L, translator, -4, "HitRotate", Game.HitState.HitRotate);
			Utils.RegisterObject(L, translator, -4, "HitFlyHard", Game.HitState.HitFlyHard);
			Utils.RegisterObject(L, translator, -4, "HitFallHard", Game.HitState.HitFallHard);
			Utils.RegisterObject(L, translator, -4, "HitInclined", Game.HitState.HitInclined);
			Utils.RegisterObject(L, translator, -4, "HitPunch", Game.HitState.HitPunch);
			Utils.RegisterObject(L, translator, -4, "HitNothing", Game.HitState.HitNothing);
			Utils.RegisterObject(L, translator, -4, "HitFlyLimit", Game.HitState.HitFlyLimit);
			Utils.RegisterObject(L, translator, -4, "HitThrow", Game.HitState.HitThrow);
			Utils.RegisterObject(L, translator, -4, "HitDoge", Game.HitState.HitDoge);
			
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(Game.HitState), L, translator);
        }
		
		
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            
			// Numeric input skips the sixteen-way name search entirely and is cast directly.
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				translator.PushGameHitState(L, (Game.HitState)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
				// Names are checked in declaration order, so an unmatched string costs all sixteen
				// comparisons before the error is raised.
				if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "UnDefine")) 
				{
					translator.PushGameHitState(L, Game.HitState.UnDefine);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "HitNone")) 
				{
					translator.PushGameHitState(L, Game.HitState.HitNone);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "HitFlylit")) 
				{
					translator.PushGameHitState(L, Game.HitState.HitFlylit);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "HitToGround")) 
				{
					translator.PushGameHitState(L, Game.HitState.HitToGround);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "HitBackHard")) 
				{
					translator.PushGameHitState(L, Game.HitState.HitBackHard);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "HitFly")) 
				{
					translator.PushGameHitState(L, Game.HitState.HitFly);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "HitFall")) 
				{
					translator.PushGameHitState(L, Game.HitState.HitFall);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "HitRotate")) 
				{
					translator.PushGameHitState(L, Game.HitState.HitRotate);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "HitFlyHard")) 
				{
					translator.PushGameHitState(L, Game.HitState.HitFlyHard);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "HitFallHard")) 
				{
					translator.PushGameHitState(L, Game.HitState.HitFallHard);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "HitInclined")) 
				{
					translator.PushGameHitState(L, Game.HitState.HitInclined);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "HitPunch")) 
				{
					translator.PushGameHitState(L, Game.HitState.HitPunch);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "HitNothing")) 
				{
					translator.PushGameHitState(L, Game.HitState.HitNothing);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "HitFlyLimit")) 
				{
					translator.PushGameHitState(L, Game.HitState.HitFlyLimit);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "HitThrow")) 
				{
					translator.PushGameHitState(L, Game.HitState.HitThrow);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "HitDoge")) 
				{
					translator.PushGameHitState(L, Game.HitState.HitDoge);
				}
				else 
				{
					// Unknown names, misspellings included, raise this error instead of yielding a
					// fallback value.
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for Game.HitState!");
				}
			}
			else
			{
				return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for Game.HitState! Expect number or string, got + " + lua_type);
			}

			return 1;
        }
    }
    /// <summary>
    /// Lua binding for Game.UTKPosState, with six named members.
    /// </summary>
    public class GameUTKPosStateWrap 
    {
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(Game.UTKPosState), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Game.UTKPosState), L, translator, null, null, null, null, null);
			// 7 counts the six constants plus __CastFrom.
			Utils.BeginClassRegister(typeof(Game.UTKPosState), L, null, 7, 0, 0);
			
			Utils.RegisterObject(L, translator, -4, "UnDefine", Game.UTKPosState.UnDefine);
			Utils.RegisterObject(L, translator, -4, "UTKPosNone", Game.UTKPosState.UTKPosNone);
			Utils.RegisterObject(L, translator, -4, "UTKPosHead", Game.UTKPosState.UTKPosHead);
			Utils.RegisterObject(L, translator, -4, "UTKPosFoot", Game.UTKPosState.UTKPosFoot);
			Utils.RegisterObject(L, translator, -4, "UTKPosMid", Game.UTKPosState.UTKPosMid);
			Utils.RegisterObject(L, translator, -4, "UTKPosHand", Game.UTKPosState.UTKPosHand);
			
            Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(Game.UTKPosState), L, translator);
        }
		
		
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            
			// A number becomes a UTKPosState by direct cast, whether or not it names a member.
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				translator.PushGameUTKPosState(L, (Game.UTKPosState)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
				// Six full-name comparisons at most; anything unmatched goes to the string error.
				if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "UnDefine")) 
				{
					translator.PushGameUTKPosState(L, Game.UTKPosState.UnDefine);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "UTKPosNone")) 
				{
					translator.PushGameUTKPosState(L, Game.UTKPosState.UTKPosNone);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "UTKPosHead")) 
				{
					translator.PushGameUTKPosState(L, Game.UTKPosState.UTKPosHead);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "UTKPosFoot")) 
				{
					translator.PushGameUTKPosState(L, Game.UTKPosState.UTKPosFoot);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "UTKPosMid")) 
				{
					translator.PushGameUTKPosState(L, Game.UTKPosState.UTKPosMid);
				}
				else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "UTKPosHand")) 
				{
					translator.PushGameUTKPosState(L, Game.UTKPosState.UTKPosHand);
				}
				else 
				{
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for Game.UTKPosState!");
				}
			}
			else
			{
				return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for Game.UTKPosState! Expect number or string, got + " + lua_type);
			}

			// One result is returned, the UTKPosState pushed by the matching branch.
			return 1;
        }
    }
}
