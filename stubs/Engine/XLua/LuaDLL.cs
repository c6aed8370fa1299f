// Stand-in for XLua's LuaDLL: the Lua 5.4 C API from KeraLua's native liblua54 plus the xlua_* helpers.
using System;
using System.Runtime.InteropServices;

namespace XLua
{
    /// <summary>
    /// Lua's thread type, 8, has no member here, unlike XLua's LuaTypes; lua_type still returns it,
    /// unnamed.
    /// </summary>
    public enum LuaTypes
    {
        LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3,
        LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7
    }
}

namespace XLua.LuaDLL
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int lua_CSFunction(IntPtr L);

    public static class Lua
    {
        const string LIB = "lua54";
        public const int LUA_REGISTRYINDEX = -1001000;
        public const int LUA_RIDX_MAINTHREAD = 1;
        public const int LUA_MULTRET = -1;

        // Set by luaL_error; the trampoline that called the C# function raises it in Lua once that function returns,
        // so no longjmp ever crosses a managed frame.
        [ThreadStatic] internal static string pendingError;

        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr luaL_newstate();
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void luaL_openlibs(IntPtr L);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_close(IntPtr L);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_gettop(IntPtr L);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_settop(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_checkstack(IntPtr L, int n);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushvalue(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rotate(IntPtr L, int idx, int n);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_absindex(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern LuaTypes lua_type(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_isinteger(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern double lua_tonumberx(IntPtr L, int idx, IntPtr isnum);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern long lua_tointegerx(IntPtr L, int idx, IntPtr isnum);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_toboolean")] static extern int toboolean(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_touserdata(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_tothread(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern UIntPtr lua_rawlen(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushnil(IntPtr L);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushnumber(IntPtr L, double n);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushinteger(IntPtr L, long n);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_pushlstring(IntPtr L, byte[] s, UIntPtr len);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_pushboolean")] static extern void pushboolean(IntPtr L, int b);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushlightuserdata(IntPtr L, IntPtr p);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_createtable(IntPtr L, int narr, int nrec);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_newuserdatauv(IntPtr L, UIntPtr size, int nuvalue);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern LuaTypes lua_rawget(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawset(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern LuaTypes lua_rawgeti(IntPtr L, int idx, long n);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawseti(IntPtr L, int idx, long n);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_setmetatable(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_next(IntPtr L, int idx);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_setupvalue(IntPtr L, int funcindex, int n);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_pcallk(IntPtr L, int nargs, int nresults, int errfunc, IntPtr ctx, IntPtr k);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern int luaL_loadbufferx(IntPtr L, byte[] buff, UIntPtr sz, [MarshalAs(UnmanagedType.LPUTF8Str)] string name, string mode);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern int luaL_ref(IntPtr L, int t);
        [DllImport(LIB, CallingConvention = CallingConvention.Cdecl)] public static extern void luaL_unref(IntPtr L, int t, int r);

        public static bool lua_toboolean(IntPtr L, int idx) { return toboolean(L, idx) != 0; }
        public static void lua_pushboolean(IntPtr L, bool b) { pushboolean(L, b ? 1 : 0); }
        public static bool lua_isnil(IntPtr L, int idx) { return lua_type(L, idx) == LuaTypes.LUA_TNIL; }
        public static void lua_pop(IntPtr L, int n) { lua_settop(L, -n - 1); }
        public static void lua_remove(IntPtr L, int idx) { lua_rotate(L, idx, -1); lua_settop(L, -2); }
        public static int lua_upvalueindex(int i) { return LUA_REGISTRYINDEX - i; }
        public static int lua_pcall(IntPtr L, int nargs, int nresults, int errfunc) { return lua_pcallk(L, nargs, nresults, errfunc, IntPtr.Zero, IntPtr.Zero); }

        public static string lua_tostring(IntPtr L, int idx)
        {
            UIntPtr len;
            IntPtr str = lua_tolstring(L, idx, out len);
            return str == IntPtr.Zero ? null : Marshal.PtrToStringUTF8(str, (int)len);
        }

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null)
            {
                lua_pushnil(L);
                return;
            }
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(s);
            lua_pushlstring(L, bytes, (UIntPtr)bytes.Length);
        }

        public static int xlua_tointeger(IntPtr L, int idx) { return (int)lua_tointegerx(L, idx, IntPtr.Zero); }

        public static uint xlua_touint(IntPtr L, int idx)
        {
            return lua_isinteger(L, idx) != 0 ? (uint)lua_tointegerx(L, idx, IntPtr.Zero) : (uint)lua_tonumberx(L, idx, IntPtr.Zero);
        }

        public static void xlua_pushinteger(IntPtr L, int n) { lua_pushinteger(L, n); }

        public static bool xlua_is_eq_str(IntPtr L, int idx, string str)
        {
            return lua_type(L, idx) == LuaTypes.LUA_TSTRING && lua_tostring(L, idx) == str;
        }

        public static int luaL_error(IntPtr L, string message)
        {
            pendingError = message ?? "";
            return 0;
        }
    }
}
