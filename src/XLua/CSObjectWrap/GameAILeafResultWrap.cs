/*
 * Exposes Game.AILeafResult to Lua through xLua: registration adds getters and setters for the
 * integer fields nextTreeIndex and interval, plus a constructor hook and no static members. The
 * constructor skips slot 1, which holds the called class table, and tests the stack height and the
 * Lua type of each later slot against five argument shapes in a fixed order. Omitted trailing
 * arguments are filled with defaults before the matching C# constructor is called. Field accessors
 * take the object from slot 1 and a new value from slot 2.
 */
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class GameAILeafResultWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Game.AILeafResult);
            // The two 2s size the getter and setter tables and match the two fields registered
            // below.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 2, 2, -1);

            Utils.RegisterFunc(L, Utils.GETTER_IDX, "nextTreeIndex", _g_get_nextTreeIndex);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "interval", _g_get_interval);

            Utils.RegisterFunc(L, Utils.SETTER_IDX, "nextTreeIndex", _s_set_nextTreeIndex);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "interval", _s_set_interval);

            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The two zeros mean the class table has no static getters or setters; only
            // __CreateInstance is attached.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);

            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Shapes are tried in order and the first match wins. Because lua_type does not
                // coerce, a third argument of 5 matches this all-number form while "5" falls
                // through to the string form further down.
                if (LuaAPI.lua_gettop(L) == 4 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4))
                {
                    int arg0 = LuaAPI.xlua_tointeger(L, 2);
                    int arg1 = LuaAPI.xlua_tointeger(L, 3);
                    int arg2 = LuaAPI.xlua_tointeger(L, 4);
                    Game.AILeafResult result = new Game.AILeafResult(arg0, arg1, arg2);
                    translator.Push(L, result);
                    return 1;
                }
                if (LuaAPI.lua_gettop(L) == 3 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3))
                {
                    int arg0 = LuaAPI.xlua_tointeger(L, 2);
                    int arg1 = LuaAPI.xlua_tointeger(L, 3);
                    // Two Lua arguments: the third constructor argument defaults to 1, so
                    // AILeafResult(3, 4) builds new AILeafResult(3, 4, 1).
                    Game.AILeafResult result = new Game.AILeafResult(arg0, arg1, 1);
                    translator.Push(L, result);
                    return 1;
                }
                if (LuaAPI.lua_gettop(L) == 2 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2))
                {
                    int arg0 = LuaAPI.xlua_tointeger(L, 2);
                    // One Lua argument: the missing two default to 0 and 1, so AILeafResult(7)
                    // builds new AILeafResult(7, 0, 1).
                    Game.AILeafResult result = new Game.AILeafResult(arg0, 0, 1);
                    translator.Push(L, result);
                    return 1;
                }
                // String form with three arguments: slot 3 may be nil or a string. Only a
                // non-number in slot 3 gets here, because all-number input was already taken by
                // the first check.
                if (LuaAPI.lua_gettop(L) == 4 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4))
                {
                    int arg0 = LuaAPI.xlua_tointeger(L, 2);
                    string arg1 = LuaAPI.lua_tostring(L, 3);
                    int arg2 = LuaAPI.xlua_tointeger(L, 4);
                    Game.AILeafResult result = new Game.AILeafResult(arg0, arg1, arg2);
                    translator.Push(L, result);
                    return 1;
                }
                // String form with two arguments. Example: AILeafResult(3, "x") gives a stack
                // height of 3 with a string in slot 3, fails the earlier numeric checks and builds
                // new AILeafResult(3, "x", 1).
                if (LuaAPI.lua_gettop(L) == 3 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING))
                {
                    int arg0 = LuaAPI.xlua_tointeger(L, 2);
                    string arg1 = LuaAPI.lua_tostring(L, 3);
                    Game.AILeafResult result = new Game.AILeafResult(arg0, arg1, 1);
                    translator.Push(L, result);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Reached for any shape not listed above, including a call with no arguments, since a
            // stack height of 1 matches no branch.
            return LuaAPI.luaL_error(L, "invalid arguments to Game.AILeafResult constructor!");
        }

        /// <summary>
        /// Instance getter: slot 1 is mapped back to its AILeafResult and nextTreeIndex is pushed
        /// as one integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_nextTreeIndex(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.AILeafResult leafResult = (Game.AILeafResult)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, leafResult.nextTreeIndex);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Same getter pattern for the interval field.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_interval(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.AILeafResult leafResult = (Game.AILeafResult)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, leafResult.interval);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Instance setter: the integer in slot 2 is written to nextTreeIndex of the object in slot
        /// 1; nothing is pushed, so it returns 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_nextTreeIndex(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.AILeafResult leafResult = (Game.AILeafResult)translator.FastGetCSObj(L, 1);
                leafResult.nextTreeIndex = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Same setter pattern for interval; the slot 2 value is converted to an integer without a
        /// type check.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_interval(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Game.AILeafResult leafResult = (Game.AILeafResult)translator.FastGetCSObj(L, 1);
                leafResult.interval = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
