// Stand-in for XLua's ObjectTranslator and ObjectTranslatorPool: C# objects as Lua userdata and values both ways.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public class ObjectTranslatorPool
    {
        public static ObjectTranslatorPool Instance { get; } = new ObjectTranslatorPool();
        readonly Dictionary<IntPtr, ObjectTranslator> translators = new Dictionary<IntPtr, ObjectTranslator>();
        IntPtr lastPtr;
        ObjectTranslator last;

        internal void Add(IntPtr L, ObjectTranslator translator) { translators[L] = translator; }

        internal void Remove(IntPtr L)
        {
            translators.Remove(L);
            last = null;
            lastPtr = IntPtr.Zero;
        }

        public ObjectTranslator Find(IntPtr L)
        {
            if (L == lastPtr && last != null)
            {
                return last;
            }
            ObjectTranslator translator;
            if (translators.TryGetValue(L, out translator))
            {
                lastPtr = L;
                last = translator;
                return translator;
            }
            // a coroutine: its main thread keys the translator
            LuaAPI.lua_rawgeti(L, LuaAPI.LUA_REGISTRYINDEX, LuaAPI.LUA_RIDX_MAINTHREAD);
            IntPtr main = LuaAPI.lua_tothread(L, -1);
            LuaAPI.lua_pop(L, 1);
            translators.TryGetValue(main, out translator);
            return translator;
        }
    }

    public partial class ObjectTranslator
    {
        const int MAGIC = 0x584C5541;
        internal readonly LuaEnv luaEnv;
        readonly List<object> objects = new List<object>();
        readonly Stack<int> freeIds = new Stack<int>();
        readonly Dictionary<object, int> cachedIds = new Dictionary<object, int>(new CacheComparer());
        readonly Dictionary<Type, Action<IntPtr>> delayWraps = new Dictionary<Type, Action<IntPtr>>();
        readonly HashSet<Type> loadedTypes = new HashSet<Type>();
        internal readonly Dictionary<Type, int> metaRefs = new Dictionary<Type, int>();
        internal readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
        readonly Dictionary<(int, Type), Delegate> delegates = new Dictionary<(int, Type), Delegate>();
        internal int cacheRef, fnIdsRef, errRef, wrapRef, objMetaRef, clsMetaRef;
        int nextFnId;

        internal ObjectTranslator(LuaEnv env)
        {
            luaEnv = env;
        }

        class CacheComparer : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) { return a is Enum ? a.Equals(b) : ReferenceEquals(a, b); }
            public int GetHashCode(object o) { return o is Enum ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o); }
        }

        public void DelayWrapLoader(Type type, Action<IntPtr> loader)
        {
            delayWraps[type] = loader;
        }

        // ---- C# functions seen from Lua ----
        static readonly List<lua_CSFunction> funcs = new List<lua_CSFunction>();
        static readonly Dictionary<(MethodInfo, object), int> funcIndex = new Dictionary<(MethodInfo, object), int>();

        [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
        static int Dispatch(IntPtr L)
        {
            int n = 0;
            try
            {
                lua_CSFunction f = funcs[(int)LuaAPI.lua_tointegerx(L, LuaAPI.lua_upvalueindex(1), IntPtr.Zero)];
                LuaAPI.pendingError = null;
                try
                {
                    n = f(L);
                }
                catch (Exception e)
                {
                    LuaAPI.pendingError = "c# exception:" + e;
                }
                if (LuaAPI.pendingError == null)
                {
                    return n;
                }
                string msg = LuaAPI.pendingError;
                LuaAPI.pendingError = null;
                LuaAPI.lua_settop(L, 0);
                LuaAPI.lua_pushvalue(L, LuaAPI.lua_upvalueindex(2));
                LuaAPI.lua_pushstring(L, msg);
                return 2;
            }
            catch
            {
                return 0;
            }
        }

        static unsafe IntPtr DispatchPtr { get { return (IntPtr)(delegate* unmanaged[Cdecl]<IntPtr, int>)&Dispatch; } }

        // the raw C closure; Lua code marks its error results and raises them (see LuaEnv's bootstrap)
        internal void PushRawFunction(IntPtr L, lua_CSFunction f)
        {
            int index;
            lock (funcs)
            {
                var key = (f.Method, f.Target);
                if (!funcIndex.TryGetValue(key, out index))
                {
                    index = funcs.Count;
                    funcs.Add(f);
                    funcIndex[key] = index;
                }
            }
            LuaAPI.lua_pushinteger(L, index);
            LuaAPI.lua_rawgeti(L, LuaAPI.LUA_REGISTRYINDEX, errRef);
            LuaAPI.lua_pushcclosure(L, DispatchPtr, 2);
        }

        internal void PushCSFunction(IntPtr L, lua_CSFunction f)
        {
            LuaAPI.lua_rawgeti(L, LuaAPI.LUA_REGISTRYINDEX, wrapRef);
            PushRawFunction(L, f);
            luaEnv.Call(L, 1, 1);
        }

        // ---- objects ----
        object ToObject(IntPtr L, int idx)
        {
            if (LuaAPI.lua_type(L, idx) != LuaTypes.LUA_TUSERDATA || (ulong)LuaAPI.lua_rawlen(L, idx) != 8)
            {
                return null;
            }
            IntPtr p = LuaAPI.lua_touserdata(L, idx);
            return Marshal.ReadInt32(p) == MAGIC ? objects[Marshal.ReadInt32(p, 4)] : null;
        }

        public object FastGetCSObj(IntPtr L, int idx) { return ToObject(L, idx); }

        internal void Release(IntPtr L, int idx)
        {
            IntPtr p = LuaAPI.lua_touserdata(L, idx);
            int id = Marshal.ReadInt32(p, 4);
            object o = objects[id];
            int cur;
            if (o != null && cachedIds.TryGetValue(o, out cur) && cur == id)
            {
                cachedIds.Remove(o);
            }
            objects[id] = null;
            freeIds.Push(id);
        }

        public void Push(IntPtr L, object o)
        {
            switch (o)
            {
                case null: LuaAPI.lua_pushnil(L); return;
                case string s: LuaAPI.lua_pushstring(L, s); return;
                case bool b: LuaAPI.lua_pushboolean(L, b); return;
                case int or uint or long or short or ushort or byte or sbyte or char: LuaAPI.lua_pushinteger(L, Convert.ToInt64(o)); return;
                case ulong u: LuaAPI.lua_pushinteger(L, (long)u); return;
                case float or double or decimal: LuaAPI.lua_pushnumber(L, Convert.ToDouble(o)); return;
                case LuaBase lb: lb.push(L); return;
                case byte[] bytes: LuaAPI.lua_pushlstring(L, bytes, (UIntPtr)bytes.Length); return;
                case IntPtr ptr: LuaAPI.lua_pushlightuserdata(L, ptr); return;
            }
            LuaAPI.lua_checkstack(L, 40);
            Type type = o.GetType();
            bool cacheable = !type.IsValueType || o is Enum;
            int id;
            if (cacheable && cachedIds.TryGetValue(o, out id))
            {
                LuaAPI.lua_rawgeti(L, LuaAPI.LUA_REGISTRYINDEX, cacheRef);
                if (LuaAPI.lua_rawgeti(L, -1, id) == LuaTypes.LUA_TUSERDATA)
                {
                    LuaAPI.lua_remove(L, -2);
                    return;
                }
                LuaAPI.lua_pop(L, 2);
            }
            int metaRef = GetMetaRef(L, type);
            id = freeIds.Count > 0 ? freeIds.Pop() : objects.Count;
            if (id == objects.Count)
            {
                objects.Add(o);
            }
            else
            {
                objects[id] = o;
            }
            IntPtr p = LuaAPI.lua_newuserdatauv(L, (UIntPtr)8, 0);
            Marshal.WriteInt32(p, MAGIC);
            Marshal.WriteInt32(p, 4, id);
            LuaAPI.lua_rawgeti(L, LuaAPI.LUA_REGISTRYINDEX, metaRef);
            LuaAPI.lua_setmetatable(L, -2);
            if (cacheable)
            {
                cachedIds[o] = id;
                LuaAPI.lua_rawgeti(L, LuaAPI.LUA_REGISTRYINDEX, cacheRef);
                LuaAPI.lua_pushvalue(L, -2);
                LuaAPI.lua_rawseti(L, -2, id);
                LuaAPI.lua_pop(L, 1);
            }
        }

        public void PushAny(IntPtr L, object o) { Push(L, o); }

        int GetMetaRef(IntPtr L, Type type)
        {
            EnsureLoaded(L, type);
            return metaRefs[type];
        }

        internal void PushClassTable(IntPtr L, Type type)
        {
            EnsureLoaded(L, type);
            LuaAPI.lua_rawgeti(L, LuaAPI.LUA_REGISTRYINDEX, classRefs[type]);
        }

        void EnsureLoaded(IntPtr L, Type type)
        {
            if (!loadedTypes.Add(type))
            {
                return;
            }
            LuaAPI.lua_checkstack(L, 40);
            Action<IntPtr> loader;
            if (delayWraps.TryGetValue(type, out loader))
            {
                loader(L);
                return;
            }
            Utils.BeginObjectRegister(type, L, this, 0, 0, 0, 0);
            Utils.EndObjectRegister(type, L, this, null, null, null, null, null);
            Utils.BeginClassRegister(type, L, MethodCaller.Get(type, null, true).Call, 0, 0, 0);
            Utils.EndClassRegister(type, L, this);
        }

        // ---- Lua to C# ----
        public object GetObject(IntPtr L, int idx, Type type)
        {
            Type u = Nullable.GetUnderlyingType(type) ?? type;
            switch (LuaAPI.lua_type(L, idx))
            {
                case LuaTypes.LUA_TNONE:
                case LuaTypes.LUA_TNIL:
                    return type.IsValueType && u == type ? Activator.CreateInstance(type) : null;
                case LuaTypes.LUA_TNUMBER:
                    bool isInt = LuaAPI.lua_isinteger(L, idx) != 0;
                    if (u == typeof(string))
                    {
                        return LuaAPI.lua_tostring(L, idx);
                    }
                    if (u.IsEnum)
                    {
                        return Enum.ToObject(u, isInt ? LuaAPI.lua_tointegerx(L, idx, IntPtr.Zero) : (long)LuaAPI.lua_tonumberx(L, idx, IntPtr.Zero));
                    }
                    object n = isInt ? LuaAPI.lua_tointegerx(L, idx, IntPtr.Zero) : (object)LuaAPI.lua_tonumberx(L, idx, IntPtr.Zero);
                    return u == typeof(object) || u == typeof(ValueType) ? n : Convert.ChangeType(n, u);
                case LuaTypes.LUA_TSTRING:
                    if (u == typeof(byte[]))
                    {
                        UIntPtr len;
                        IntPtr s = LuaAPI.lua_tolstring(L, idx, out len);
                        byte[] bytes = new byte[(int)len];
                        Marshal.Copy(s, bytes, 0, bytes.Length);
                        return bytes;
                    }
                    return u.IsEnum ? Enum.Parse(u, LuaAPI.lua_tostring(L, idx)) : LuaAPI.lua_tostring(L, idx);
                case LuaTypes.LUA_TBOOLEAN:
                    return LuaAPI.lua_toboolean(L, idx);
                case LuaTypes.LUA_TLIGHTUSERDATA:
                    return LuaAPI.lua_touserdata(L, idx);
                case LuaTypes.LUA_TUSERDATA:
                    return ToObject(L, idx);
                case LuaTypes.LUA_TFUNCTION:
                    if (typeof(Delegate).IsAssignableFrom(u) && u != typeof(Delegate) && u != typeof(MulticastDelegate))
                    {
                        return GetDelegate(L, idx, u);
                    }
                    return new LuaFunction(Ref(L, idx), luaEnv);
                case LuaTypes.LUA_TTABLE:
                    return TableTo(L, idx, u);
            }
            return null;
        }

        int Ref(IntPtr L, int idx)
        {
            LuaAPI.lua_pushvalue(L, idx);
            return LuaAPI.luaL_ref(L, LuaAPI.LUA_REGISTRYINDEX);
        }

        object TableTo(IntPtr L, int idx, Type u)
        {
            idx = LuaAPI.lua_absindex(L, idx);
            if (u.IsArray || (u.IsGenericType && u.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type et = u.IsArray ? u.GetElementType() : u.GetGenericArguments()[0];
                int len = (int)LuaAPI.lua_rawlen(L, idx);
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                for (int i = 1; i <= len; i++)
                {
                    LuaAPI.lua_rawgeti(L, idx, i);
                    list.Add(GetObject(L, -1, et));
                    LuaAPI.lua_pop(L, 1);
                }
                if (!u.IsArray)
                {
                    return list;
                }
                Array a = Array.CreateInstance(et, len);
                list.CopyTo(a, 0);
                return a;
            }
            if (u.IsGenericType && u.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                Type[] kv = u.GetGenericArguments();
                var dic = (IDictionary)Activator.CreateInstance(u);
                LuaAPI.lua_pushnil(L);
                while (LuaAPI.lua_next(L, idx) != 0)
                {
                    object k = GetObject(L, -2, kv[0]);
                    if (k != null)
                    {
                        dic[k] = GetObject(L, -1, kv[1]);
                    }
                    LuaAPI.lua_pop(L, 1);
                }
                return dic;
            }
            return new LuaTable(Ref(L, idx), luaEnv);
        }

        public bool Assignable<T>(IntPtr L, int idx) { return Assignable(L, idx, typeof(T)); }

        public bool Assignable(IntPtr L, int idx, Type type)
        {
            Type u = Nullable.GetUnderlyingType(type) ?? type;
            switch (LuaAPI.lua_type(L, idx))
            {
                case LuaTypes.LUA_TNONE:
                case LuaTypes.LUA_TNIL:
                    return !type.IsValueType || u != type;
                case LuaTypes.LUA_TNUMBER:
                    return u.IsEnum || (u.IsPrimitive && u != typeof(bool) && u != typeof(IntPtr)) || u == typeof(decimal) || u.IsAssignableFrom(typeof(long));
                case LuaTypes.LUA_TSTRING:
                    return u == typeof(byte[]) || u.IsAssignableFrom(typeof(string));
                case LuaTypes.LUA_TBOOLEAN:
                    return u.IsAssignableFrom(typeof(bool));
                case LuaTypes.LUA_TLIGHTUSERDATA:
                    return u.IsAssignableFrom(typeof(IntPtr));
                case LuaTypes.LUA_TUSERDATA:
                    return u.IsInstanceOfType(ToObject(L, idx));
                case LuaTypes.LUA_TFUNCTION:
                    return typeof(Delegate).IsAssignableFrom(u) || u.IsAssignableFrom(typeof(LuaFunction));
                case LuaTypes.LUA_TTABLE:
                    return u.IsArray || u.IsAssignableFrom(typeof(LuaTable)) || (u.IsGenericType && (u.GetGenericTypeDefinition() == typeof(List<>) || u.GetGenericTypeDefinition() == typeof(Dictionary<,>)));
            }
            return false;
        }

        public void Get<T>(IntPtr L, int idx, out T v)
        {
            v = (T)GetObject(L, idx, typeof(T));
        }

        public T GetDelegate<T>(IntPtr L, int idx) where T : class
        {
            return GetDelegate(L, idx, typeof(T)) as T;
        }

        object GetDelegate(IntPtr L, int idx, Type type)
        {
            if (LuaAPI.lua_type(L, idx) == LuaTypes.LUA_TUSERDATA)
            {
                return ToObject(L, idx) as Delegate;
            }
            if (LuaAPI.lua_type(L, idx) != LuaTypes.LUA_TFUNCTION)
            {
                return null;
            }
            var key = (FunctionId(L, idx), type);
            Delegate d;
            if (!delegates.TryGetValue(key, out d))
            {
                d = CreateDelegate(type, new LuaFunction(Ref(L, idx), luaEnv));
                delegates[key] = d;
            }
            return d;
        }

        // a stable id per Lua function, so the same function gives the same delegate ("-" finds what "+" added)
        int FunctionId(IntPtr L, int idx)
        {
            idx = LuaAPI.lua_absindex(L, idx);
            LuaAPI.lua_rawgeti(L, LuaAPI.LUA_REGISTRYINDEX, fnIdsRef);
            LuaAPI.lua_pushvalue(L, idx);
            int id;
            if (LuaAPI.lua_rawget(L, -2) == LuaTypes.LUA_TNUMBER)
            {
                id = (int)LuaAPI.lua_tointegerx(L, -1, IntPtr.Zero);
                LuaAPI.lua_pop(L, 2);
                return id;
            }
            LuaAPI.lua_pop(L, 1);
            id = ++nextFnId;
            LuaAPI.lua_pushvalue(L, idx);
            LuaAPI.lua_pushinteger(L, id);
            LuaAPI.lua_rawset(L, -3);
            LuaAPI.lua_pop(L, 1);
            return id;
        }

        internal static Delegate CreateDelegate(Type type, LuaFunction fn)
        {
            MethodInfo invoke = type.GetMethod("Invoke");
            ParameterInfo[] pis = invoke.GetParameters();
            ParameterExpression[] ps = pis.Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            bool expand = pis.Length > 0 && pis[pis.Length - 1].IsDefined(typeof(ParamArrayAttribute));
            var bridge = new DelegateBridge { fn = fn, returnType = invoke.ReturnType, expand = expand };
            Expression call = Expression.Call(Expression.Constant(bridge), typeof(DelegateBridge).GetMethod("Invoke"),
                Expression.NewArrayInit(typeof(object), ps.Select(p => (Expression)Expression.Convert(p, typeof(object)))));
            Expression body = invoke.ReturnType == typeof(void) ? call : Expression.Convert(call, invoke.ReturnType);
            return Expression.Lambda(type, body, ps).Compile();
        }

        public class DelegateBridge
        {
            internal LuaFunction fn;
            internal Type returnType;
            internal bool expand;

            public object Invoke(object[] args)
            {
                if (expand)
                {
                    var last = args[args.Length - 1] as Array;
                    var all = args.Take(args.Length - 1).ToList();
                    if (last != null)
                    {
                        all.AddRange(last.Cast<object>());
                    }
                    args = all.ToArray();
                }
                if (returnType == typeof(void))
                {
                    fn.Call(args, null);
                    return null;
                }
                object[] ret = fn.Call(args, new[] { returnType });
                return ret != null && ret.Length > 0 ? ret[0] : (returnType.IsValueType ? Activator.CreateInstance(returnType) : null);
            }
        }

        public void TranslateToEnumToTop(IntPtr L, Type type, int idx)
        {
            object v = LuaAPI.lua_type(L, idx) == LuaTypes.LUA_TNUMBER
                ? Enum.ToObject(type, LuaAPI.lua_tointegerx(L, idx, IntPtr.Zero))
                : Enum.Parse(type, LuaAPI.lua_tostring(L, idx));
            Push(L, v);
        }
    }
}
