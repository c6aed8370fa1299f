// Stand-in for XLua's reflection access: members of C# types that have no generated wrap.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class ObjectTranslator
    {
        static ObjectTranslator Of(IntPtr L) { return ObjectTranslatorPool.Instance.Find(L); }

        static BindingFlags Flags(bool isStatic)
        {
            return BindingFlags.Public | (isStatic ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
        }

        internal static int RIndex(IntPtr L)
        {
            ObjectTranslator tr = Of(L);
            object o = tr.FastGetCSObj(L, 1);
            return o == null ? LuaAPI.luaL_error(L, "not a C# object") : tr.Index(L, o.GetType(), o);
        }

        internal static int SIndex(IntPtr L)
        {
            ObjectTranslator tr = Of(L);
            return tr.Index(L, (Type)tr.FastGetCSObj(L, 1), null);
        }

        internal static int RNewIndex(IntPtr L)
        {
            ObjectTranslator tr = Of(L);
            object o = tr.FastGetCSObj(L, 1);
            return o == null ? LuaAPI.luaL_error(L, "not a C# object") : tr.NewIndex(L, o.GetType(), o);
        }

        internal static int SNewIndex(IntPtr L)
        {
            ObjectTranslator tr = Of(L);
            return tr.NewIndex(L, (Type)tr.FastGetCSObj(L, 1), null);
        }

        internal static int Gc(IntPtr L)
        {
            ObjectTranslator tr = Of(L);
            if (tr != null && tr.FastGetCSObj(L, 1) != null)
            {
                tr.Release(L, 1);
            }
            return 0;
        }

        internal static int Eq(IntPtr L)
        {
            ObjectTranslator tr = Of(L);
            LuaAPI.lua_pushboolean(L, Equals(tr.FastGetCSObj(L, 1), tr.FastGetCSObj(L, 2)));
            return 1;
        }

        internal static int ToStr(IntPtr L)
        {
            // A null object pushes nil here, while XLua's __tostring appends the object's hash
            // code and gives a placeholder string when there is no object.
            LuaAPI.lua_pushstring(L, Of(L).FastGetCSObj(L, 1)?.ToString());
            return 1;
        }

        internal static int Enumerate(IntPtr L)
        {
            ObjectTranslator tr = Of(L);
            tr.Push(L, ((IEnumerable)tr.FastGetCSObj(L, 1)).GetEnumerator());
            return 1;
        }

        // pairs() step: key and value of a dictionary entry, else the 0-based index and the element
        internal static int NextKV(IntPtr L)
        {
            ObjectTranslator tr = Of(L);
            var e = (IEnumerator)tr.FastGetCSObj(L, 1);
            if (!e.MoveNext())
            {
                return 0;
            }
            if (e is IDictionaryEnumerator de)
            {
                tr.Push(L, de.Key);
                tr.Push(L, de.Value);
            }
            else
            {
                LuaAPI.lua_pushvalue(L, 2);
                tr.Push(L, e.Current);
            }
            return 2;
        }

        internal static int CSFind(IntPtr L)
        {
            ObjectTranslator tr = Of(L);
            Type t = LuaEnv.FindType(LuaAPI.lua_tostring(L, 1));
            if (t == null)
            {
                return 0;
            }
            tr.PushClassTable(L, t);
            return 1;
        }

        // answers (is method, value); the Lua side caches methods
        int Index(IntPtr L, Type t, object o)
        {
            bool isStatic = o == null;
            if (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)
            {
                string name = LuaAPI.lua_tostring(L, 2);
                foreach (MemberInfo m in t.GetMember(name, Flags(isStatic)))
                {
                    if (m is FieldInfo f)
                    {
                        return Result(L, f.GetValue(o));
                    }
                    if (m is PropertyInfo p && p.CanRead && p.GetIndexParameters().Length == 0)
                    {
                        return Result(L, p.GetValue(o));
                    }
                    if (m is MethodInfo)
                    {
                        LuaAPI.lua_pushboolean(L, true);
                        PushCSFunction(L, MethodCaller.Get(t, name, isStatic).Call);
                        return 2;
                    }
                }
                Type nested = isStatic ? t.GetNestedType(name) : null;
                if (nested != null)
                {
                    LuaAPI.lua_pushboolean(L, false);
                    PushClassTable(L, nested);
                    return 2;
                }
            }
            if (!isStatic)
            {
                if (o is Array a && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                {
                    int i = LuaAPI.xlua_tointeger(L, 2);
                    return Result(L, i >= 0 && i < a.Length ? a.GetValue(i) : null);
                }
                if (o is IDictionary d)
                {
                    object key = GetObject(L, 2, t.IsGenericType ? t.GetGenericArguments()[0] : typeof(object));
                    return Result(L, key != null && d.Contains(key) ? d[key] : null);
                }
                PropertyInfo ip = Indexer(L, t);
                if (ip != null)
                {
                    return Result(L, ip.GetValue(o, new[] { GetObject(L, 2, ip.GetIndexParameters()[0].ParameterType) }));
                }
            }
            return Result(L, null);
        }

        int Result(IntPtr L, object v)
        {
            LuaAPI.lua_pushboolean(L, false);
            Push(L, v);
            return 2;
        }

        PropertyInfo Indexer(IntPtr L, Type t)
        {
            return t.GetProperties().FirstOrDefault(p => p.GetIndexParameters().Length == 1 && Assignable(L, 2, p.GetIndexParameters()[0].ParameterType));
        }

        int NewIndex(IntPtr L, Type t, object o)
        {
            bool isStatic = o == null;
            if (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)
            {
                foreach (MemberInfo m in t.GetMember(LuaAPI.lua_tostring(L, 2), Flags(isStatic)))
                {
                    if (m is FieldInfo f)
                    {
                        f.SetValue(o, GetObject(L, 3, f.FieldType));
                        return 0;
                    }
                    if (m is PropertyInfo p && p.CanWrite && p.GetIndexParameters().Length == 0)
                    {
                        p.SetValue(o, GetObject(L, 3, p.PropertyType));
                        return 0;
                    }
                }
            }
            if (!isStatic)
            {
                if (o is Array a && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                {
                    a.SetValue(GetObject(L, 3, t.GetElementType()), LuaAPI.xlua_tointeger(L, 2));
                    return 0;
                }
                PropertyInfo ip = Indexer(L, t);
                if (ip != null && ip.CanWrite)
                {
                    ip.SetValue(o, GetObject(L, 3, ip.PropertyType), new[] { GetObject(L, 2, ip.GetIndexParameters()[0].ParameterType) });
                    return 0;
                }
            }
            return LuaAPI.luaL_error(L, "no such member to set: " + t + "." + LuaAPI.lua_tostring(L, 2));
        }

        internal object[] MatchArgs(IntPtr L, ParameterInfo[] ps, int first, int top)
        {
            var args = new object[ps.Length];
            int li = first;
            for (int i = 0; i < ps.Length; i++)
            {
                ParameterInfo p = ps[i];
                Type pt = p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;
                if (p.IsOut && p.ParameterType.IsByRef)
                {
                    continue;
                }
                if (i == ps.Length - 1 && p.IsDefined(typeof(ParamArrayAttribute)))
                {
                    Type et = pt.GetElementType();
                    Array rest = Array.CreateInstance(et, Math.Max(0, top - li + 1));
                    for (int j = 0; li <= top; j++, li++)
                    {
                        if (!Assignable(L, li, et))
                        {
                            return null;
                        }
                        rest.SetValue(GetObject(L, li, et), j);
                    }
                    args[i] = rest;
                    continue;
                }
                if (li > top)
                {
                    if (!p.IsOptional)
                    {
                        return null;
                    }
                    args[i] = p.HasDefaultValue ? p.DefaultValue : Type.Missing;
                    continue;
                }
                if (!Assignable(L, li, pt))
                {
                    return null;
                }
                args[i] = GetObject(L, li, pt);
                li++;
            }
            return li > top ? args : null;
        }

        // overloaded methods (or constructors when name is null) of a type without a wrap
        internal sealed class MethodCaller
        {
            static readonly Dictionary<(Type, string, bool), MethodCaller> callers = new Dictionary<(Type, string, bool), MethodCaller>();
            readonly Type type;
            readonly string name;
            readonly bool isStatic;
            readonly MethodBase[] methods;

            MethodCaller(Type type, string name, bool isStatic)
            {
                this.type = type;
                this.name = name;
                this.isStatic = isStatic;
                methods = name == null ? type.GetConstructors()
                    : type.GetMethods(Flags(isStatic)).Where(m => m.Name == name && !m.IsGenericMethodDefinition).ToArray();
            }

            internal static MethodCaller Get(Type type, string name, bool isStatic)
            {
                lock (callers)
                {
                    MethodCaller c;
                    if (!callers.TryGetValue((type, name, isStatic), out c))
                    {
                        c = new MethodCaller(type, name, isStatic);
                        callers[(type, name, isStatic)] = c;
                    }
                    return c;
                }
            }

            public int Call(IntPtr L)
            {
                ObjectTranslator tr = Of(L);
                bool isCtor = name == null;
                int first = isStatic && !isCtor ? 1 : 2;
                int top = LuaAPI.lua_gettop(L);
                object self = isStatic ? null : tr.FastGetCSObj(L, 1);
                if (!isStatic && self == null)
                {
                    return LuaAPI.luaL_error(L, "call " + type + "." + name + " on an object, with ':'");
                }
                if (isCtor && type.IsValueType && top == 1)
                {
                    tr.Push(L, Activator.CreateInstance(type));
                    return 1;
                }
                foreach (MethodBase m in methods)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    object[] args = tr.MatchArgs(L, ps, first, top);
                    if (args == null)
                    {
                        continue;
                    }
                    object ret;
                    try
                    {
                        ret = isCtor ? ((ConstructorInfo)m).Invoke(args) : m.Invoke(self, args);
                    }
                    catch (TargetInvocationException e)
                    {
                        return LuaAPI.luaL_error(L, "c# exception:" + e.InnerException);
                    }
                    int n = 0;
                    if (isCtor || ((MethodInfo)m).ReturnType != typeof(void))
                    {
                        tr.Push(L, ret);
                        n++;
                    }
                    for (int i = 0; i < ps.Length; i++)
                    {
                        if (ps[i].ParameterType.IsByRef)
                        {
                            tr.Push(L, args[i]);
                            n++;
                        }
                    }
                    return n;
                }
                return LuaAPI.luaL_error(L, "invalid arguments to " + type + "." + (name ?? "constructor"));
            }
        }
    }
}
