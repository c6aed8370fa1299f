/*
 * Exposes Game.AILeafBase to Lua through xLua. __Register builds an object table with getters and
 * setters for five instance fields, and a class table with ten static functions, two static
 * integer fields and a constructor hook. The static functions, constructor and instance accessors
 * share one pattern: find the ObjectTranslator for the Lua state, read arguments from fixed stack
 * slots, call into Game.AILeafBase, push any result, and return the number of values pushed.
 * Instance accessors take the target object from slot 1 and, for setters, the new value from slot
 * 2. C# exceptions are turned into Lua errors carrying the exception text.
 */
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class GameAILeafBaseWrap
    {
        /// <summary>
        /// Runs the object-level registration and then the class-level registration, each bracketed
        /// by its Begin and End call, so that each RegisterFunc lands in the table its Begin call
        /// opened.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
            // The translator is looked up per Lua state, so every callback repeats this lookup
            // rather than caching it.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Game.AILeafBase);
            // The two 5s size the getter and setter tables and match the five GETTER_IDX and five
            // SETTER_IDX registrations below; the zeros mean no metamethods or instance methods
            // are registered. If a field is added or removed, these counts should change with it.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 5, 5, -1);

            // Getter names are the Lua-visible keys, so obj.treeID in Lua dispatches to
            // _g_get_treeID.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "treeID", _g_get_treeID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "type", _g_get_type);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "judgeDoType", _g_get_judgeDoType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "iArg", _g_get_iArg);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "sArg", _g_get_sArg);

            // Setters use the same keys as the getters, so a field assigned from Lua goes to the
            // matching _s_set_ function.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "treeID", _s_set_treeID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "type", _s_set_type);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "judgeDoType", _s_set_judgeDoType);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "iArg", _s_set_iArg);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "sArg", _s_set_sArg);

            // Closes the object registration with no extra metamethod, method or indexer handlers,
            // so these five fields are the only instance members reachable through this wrapper.
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // Opens the class table with __CreateInstance as the constructor hook; the last two
            // counts size the static getter and setter tables for ConditionType and ResultType.
            Utils.BeginClassRegister(type, L, __CreateInstance, 11, 2, 2);
            // Static functions are stored under CLS_IDX and are called with dot syntax from Lua,
            // so their arguments start at stack slot 1.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "MoveAI", _m_MoveAI_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "CounterAirAI", _m_CounterAirAI_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "EnemyAtkAI", _m_EnemyAtkAI_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "DefineAI", _m_DefineAI_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ComboAtkAI", _m_ComboAtkAI_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ProvokeAI", _m_ProvokeAI_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TooNearAI", _m_TooNearAI_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "DefenceStateAtkAI", _m_DefenceStateAtkAI_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "CounterAtkAI", _m_CounterAtkAI_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "SelfAtkAI", _m_SelfAtkAI_xlua_st_);

            // Static field getters take no object; they read Game.AILeafBase's static values
            // directly.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "ConditionType", _g_get_ConditionType);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "ResultType", _g_get_ResultType);

            // Static field setters receive only the new value, which sits in slot 1.
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "ConditionType", _s_set_ConditionType);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "ResultType", _s_set_ResultType);

            // Finishes the class table after all static entries are in place.
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Called when Lua calls the class table. Slot 1 holds the class itself, so a stack height
        /// of exactly 1 means no constructor arguments were given; any arguments fall through to
        /// the invalid-arguments error below.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Game.AILeafBase result = new Game.AILeafBase();
                    translator.Push(L, result);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                // An exception from the C# constructor is reported to Lua as an error message
                // containing the exception text, instead of escaping into native code.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Reached only when the argument count did not match the single parameterless form.
            return LuaAPI.luaL_error(L, "invalid arguments to Game.AILeafBase constructor!");
        }

        /// <summary>
        /// Reads six integers from slots 1 to 6 by position with no type checks, passes them in
        /// order to MoveAI and pushes the returned AITree as one Lua value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_MoveAI_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int arg1 = LuaAPI.xlua_tointeger(L, 1);
                int arg2 = LuaAPI.xlua_tointeger(L, 2);
                int arg3 = LuaAPI.xlua_tointeger(L, 3);
                int arg4 = LuaAPI.xlua_tointeger(L, 4);
                int arg5 = LuaAPI.xlua_tointeger(L, 5);
                int arg6 = LuaAPI.xlua_tointeger(L, 6);
                Game.AITree result = Game.AILeafBase.MoveAI(arg1, arg2, arg3, arg4, arg5, arg6);
                // translator.Push wraps the AITree for Lua; the return value of 1 tells Lua one
                // result is on the stack.
                translator.Push(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                // Any exception inside MoveAI surfaces in Lua as an error holding the C# exception
                // text.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Two integers from slots 1 and 2 are passed to CounterAirAI in that order; the result is
        /// pushed as a single AITree.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_CounterAirAI_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int actionIndexCount = LuaAPI.xlua_tointeger(L, 1);
                int arg2 = LuaAPI.xlua_tointeger(L, 2);
                Game.AITree result = Game.AILeafBase.CounterAirAI(actionIndexCount, arg2);
                translator.Push(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Reads four integers from slots 1 to 4 and forwards them in order to EnemyAtkAI, pushing
        /// the AITree it returns.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_EnemyAtkAI_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int arg1 = LuaAPI.xlua_tointeger(L, 1);
                int arg2 = LuaAPI.xlua_tointeger(L, 2);
                int arg3 = LuaAPI.xlua_tointeger(L, 3);
                int arg4 = LuaAPI.xlua_tointeger(L, 4);
                Game.AITree result = Game.AILeafBase.EnemyAtkAI(arg1, arg2, arg3, arg4);
                translator.Push(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Mixed argument types: slots 1, 3 and 4 are read as integers and slot 2 as a string,
        /// matching DefineAI's parameter order.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_DefineAI_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int arg1 = LuaAPI.xlua_tointeger(L, 1);
                // The string argument is read from slot 2 with lua_tostring, so Lua must pass it
                // in second position.
                string arg2 = LuaAPI.lua_tostring(L, 2);
                int arg3 = LuaAPI.xlua_tointeger(L, 3);
                int arg4 = LuaAPI.xlua_tointeger(L, 4);
                Game.AITree result = Game.AILeafBase.DefineAI(arg1, arg2, arg3, arg4);
                translator.Push(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Takes a single integer from slot 1 and returns the AITree built by ComboAtkAI.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_ComboAtkAI_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int arg1 = LuaAPI.xlua_tointeger(L, 1);
                Game.AITree result = Game.AILeafBase.ComboAtkAI(arg1);
                translator.Push(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Takes a single integer from slot 1 and returns the AITree built by ProvokeAI.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_ProvokeAI_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int arg1 = LuaAPI.xlua_tointeger(L, 1);
                Game.AITree result = Game.AILeafBase.ProvokeAI(arg1);
                translator.Push(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Reads no stack slots; any Lua arguments are ignored and one AITree is returned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_TooNearAI_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.AITree result = Game.AILeafBase.TooNearAI();
                translator.Push(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Like TooNearAI, reads no arguments and pushes the single AITree from DefenceStateAtkAI.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_DefenceStateAtkAI_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.AITree result = Game.AILeafBase.DefenceStateAtkAI();
                translator.Push(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Forwards integers from slots 1 and 2 to CounterAtkAI and pushes its AITree.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_CounterAtkAI_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int arg1 = LuaAPI.xlua_tointeger(L, 1);
                int arg2 = LuaAPI.xlua_tointeger(L, 2);
                Game.AITree result = Game.AILeafBase.CounterAtkAI(arg1, arg2);
                translator.Push(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Same six-integer shape as MoveAI: slots 1 to 6 are read by position and passed in order
        /// to SelfAtkAI.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_SelfAtkAI_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int arg1 = LuaAPI.xlua_tointeger(L, 1);
                int arg2 = LuaAPI.xlua_tointeger(L, 2);
                int arg3 = LuaAPI.xlua_tointeger(L, 3);
                int arg4 = LuaAPI.xlua_tointeger(L, 4);
                int arg5 = LuaAPI.xlua_tointeger(L, 5);
                int arg6 = LuaAPI.xlua_tointeger(L, 6);
                Game.AITree result = Game.AILeafBase.SelfAtkAI(arg1, arg2, arg3, arg4, arg5, arg6);
                translator.Push(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Static getter: no object is read from the stack; the current static value is pushed as a
        /// Lua integer and 1 is returned for that one value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_ConditionType(RealStatePtr L)
        {
            try
            {
                LuaAPI.xlua_pushinteger(L, Game.AILeafBase.ConditionType);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Same as ConditionType: pushes the static ResultType value as one Lua integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_ResultType(RealStatePtr L)
        {
            try
            {
                LuaAPI.xlua_pushinteger(L, Game.AILeafBase.ResultType);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Instance getter: slot 1 is the Lua-side object, which FastGetCSObj maps back to its C#
        /// instance before the field is read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_treeID(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The cast assumes slot 1 holds an AILeafBase; if it does not, the resulting
                // exception is reported as a Lua error by the catch below.
                Game.AILeafBase leaf = (Game.AILeafBase)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, leaf.treeID);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Same instance-getter pattern, pushing the integer type field.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_type(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.AILeafBase leaf = (Game.AILeafBase)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, leaf.type);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Same instance-getter pattern, pushing the integer judgeDoType field.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_judgeDoType(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.AILeafBase leaf = (Game.AILeafBase)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, leaf.judgeDoType);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Same instance-getter pattern, pushing the integer iArg field.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_iArg(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.AILeafBase leaf = (Game.AILeafBase)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, leaf.iArg);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Same instance-getter pattern, but sArg is a string and is pushed with lua_pushstring
        /// rather than as an integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_sArg(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.AILeafBase leaf = (Game.AILeafBase)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, leaf.sArg);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Static setter: the new value is in slot 1 because no object precedes it; returning 0
        /// tells Lua nothing was pushed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_ConditionType(RealStatePtr L)
        {
            try
            {
                // The Lua value is converted to an integer without a type check before being
                // stored in the shared static field, so the change is seen by all users of
                // Game.AILeafBase.
                Game.AILeafBase.ConditionType = LuaAPI.xlua_tointeger(L, 1);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Same as the ConditionType setter: the slot 1 value is stored into the static ResultType
        /// field.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_ResultType(RealStatePtr L)
        {
            try
            {
                Game.AILeafBase.ResultType = LuaAPI.xlua_tointeger(L, 1);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Instance setter: slot 1 holds the object and slot 2 the new value, matching Lua's
        /// obj.field = value call.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_treeID(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.AILeafBase leaf = (Game.AILeafBase)translator.FastGetCSObj(L, 1);
                // The value from slot 2 is converted to an integer and written straight into the
                // field.
                leaf.treeID = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Setters push nothing, so the count of returned values is 0.
            return 0;
        }

        /// <summary>
        /// Same instance-setter pattern: the integer from slot 2 is written to the type field of
        /// the object in slot 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_type(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.AILeafBase leaf = (Game.AILeafBase)translator.FastGetCSObj(L, 1);
                leaf.type = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Same instance-setter pattern for judgeDoType.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_judgeDoType(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.AILeafBase leaf = (Game.AILeafBase)translator.FastGetCSObj(L, 1);
                leaf.judgeDoType = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Same instance-setter pattern for iArg.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_iArg(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.AILeafBase leaf = (Game.AILeafBase)translator.FastGetCSObj(L, 1);
                leaf.iArg = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Instance setter for the string field: the value in slot 2 is read with lua_tostring
        /// rather than as an integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_sArg(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.AILeafBase leaf = (Game.AILeafBase)translator.FastGetCSObj(L, 1);
                leaf.sArg = LuaAPI.lua_tostring(L, 2);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
