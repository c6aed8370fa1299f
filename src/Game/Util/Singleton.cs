/*
 * Lazily created shared instance per type T, marked for XLua with LuaCallCSharp. instance creates
 * it on first access under a double-checked lock. Depose clears it so the next access builds a
 * fresh one.
 */
using System;
using XLua;

namespace Game.Util
{
    [LuaCallCSharp(GenFlag.No)]
    public class Singleton<T> where T: new ()
    {
        static protected T _instance = default(T);

        static private object _objLock = new object();

        static public T instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_objLock)
                    {
                        if (_instance == null)
                        {
                            _instance = Activator.CreateInstance<T>();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Blocks plain construction from outside, but Activator.CreateInstance&lt;T&gt; still
        /// needs T to have the public parameterless constructor that new() requires.
        /// </summary>
        protected Singleton() { }
        static public void Depose()
        {
            _instance = default(T);
        }
        /// <summary>
        /// Does nothing; clearing the shared instance is done by Depose.
        /// </summary>
        public void Dispose()
        {
        }

    }
}
