// Stand-in for XLua's Utils: the register calls and table indices the generated wraps use.
using System;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public static partial class Utils
    {
        public const int METHOD_IDX = -3;
        public const int GETTER_IDX = -2;
        public const int SETTER_IDX = -1;
        public const int CLS_IDX = -4;
        public const int CLS_GETTER_IDX = -2;
        public const int CLS_SETTER_IDX = -1;

        // leaves meta, methods, getters, setters on the stack
        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count, int getter_count, int setter_count, int type_id = -1)
        {
            // This stub ignores type_id and makes a fresh table, where XLua fetches or creates the
            // metatable named by the type's full name and gives it a __gc handler.
            LuaAPI.lua_checkstack(L, 40);
            LuaAPI.lua_createtable(L, 0, meta_count + 8);
            LuaAPI.lua_createtable(L, 0, method_count);
            LuaAPI.lua_createtable(L, 0, getter_count);
            LuaAPI.lua_createtable(L, 0, setter_count);
        }

        /// <summary>
        /// csIndexer, csNewIndexer, base_type and both array indexers go unused here, while XLua
        /// builds __index and __newindex from them.
        /// </summary>
        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, lua_CSFunction csIndexer, lua_CSFunction csNewIndexer, Type base_type, lua_CSFunction arrayIndexer, lua_CSFunction arrayNewIndexer)
        {
            LuaAPI.lua_rawgeti(L, LuaAPI.LUA_REGISTRYINDEX, translator.objMetaRef);
            for (int i = 0; i < 4; i++)
            {
                LuaAPI.lua_pushvalue(L, -5);
            }
            LuaAPI.lua_pushstring(L, type.FullName ?? type.Name);
            translator.luaEnv.Call(L, 5, 0);
            LuaAPI.lua_pushvalue(L, -4);
            translator.metaRefs[type] = LuaAPI.luaL_ref(L, LuaAPI.LUA_REGISTRYINDEX);
            LuaAPI.lua_pop(L, 4);
        }

        // leaves class, class meta, static getters, static setters on the stack
        public static void BeginClassRegister(Type type, IntPtr L, lua_CSFunction creator, int class_field_count, int static_getter_count, int static_setter_count)
        {
            LuaAPI.lua_checkstack(L, 40);
            LuaAPI.lua_createtable(L, 0, class_field_count);
            LuaAPI.lua_createtable(L, 0, 4);
            if (creator != null)
            {
                LuaAPI.lua_pushstring(L, "__call");
                ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, creator);
                LuaAPI.lua_rawset(L, -3);
            }
            LuaAPI.lua_createtable(L, 0, static_getter_count);
            LuaAPI.lua_createtable(L, 0, static_setter_count);
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            LuaAPI.lua_rawgeti(L, LuaAPI.LUA_REGISTRYINDEX, translator.clsMetaRef);
            for (int i = 0; i < 4; i++)
            {
                LuaAPI.lua_pushvalue(L, -5);
            }
            translator.Push(L, type);
            translator.luaEnv.Call(L, 5, 0);
            LuaAPI.lua_pushvalue(L, -4);
            translator.classRefs[type] = LuaAPI.luaL_ref(L, LuaAPI.LUA_REGISTRYINDEX);
            LuaAPI.lua_pop(L, 4);
        }

        public static void RegisterFunc(IntPtr L, int idx, string name, lua_CSFunction func)
        {
            idx = LuaAPI.lua_absindex(L, idx);
            LuaAPI.lua_pushstring(L, name);
            ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, func);
            LuaAPI.lua_rawset(L, idx);
        }

        public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
        {
            idx = LuaAPI.lua_absindex(L, idx);
            LuaAPI.lua_pushstring(L, name);
            translator.PushAny(L, obj);
            LuaAPI.lua_rawset(L, idx);
        }
    }
}
