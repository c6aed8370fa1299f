// Stand-in for UnityEngine.MonoBehaviour: messages found by reflection (private ones too) and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Started, m_On;

        static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal override void Refresh()
        {
            if (m_Destroyed) return;
            if (!m_Awoken && m_GameObject.activeInHierarchy)
            {
                m_Awoken = true;
                SendMessageLocal("Awake");
            }
            bool on = !m_Destroyed && enabled && m_GameObject.activeInHierarchy;
            if (on != m_On)
            {
                m_On = on;
                SendMessageLocal(on ? "OnEnable" : "OnDisable");
            }
            if (!m_GameObject.activeInHierarchy)
                StopAllCoroutines();
        }

        internal override void OnRemoved()
        {
            if (m_On)
            {
                m_On = false;
                SendMessageLocal("OnDisable");
            }
            StopAllCoroutines();
            if (m_Awoken)
                SendMessageLocal("OnDestroy");
        }

        // Calls the named message if this script declares it (on its own type or a base type); logs what it throws.
        internal object SendMessageLocal(string methodName, params object[] args)
        {
            MethodInfo m = FindMessage(GetType(), methodName, args.Length);
            if (m == null) return null;
            try
            {
                return m.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        static MethodInfo FindMessage(Type type, string methodName, int argCount)
        {
            var key = (type, methodName, argCount);
            lock (s_Methods)
            {
                if (s_Methods.TryGetValue(key, out MethodInfo found)) return found;
                for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        if (m.Name == methodName && m.GetParameters().Length == argCount) { found = m; break; }
                s_Methods[key] = found;
                return found;
            }
        }

        internal void RunStart()
        {
            m_Started = true;
            if (SendMessageLocal("Start") is IEnumerator routine)
                StartCoroutine(routine);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            EngineLoop.coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.Stop();
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in EngineLoop.coroutines)
                if (ReferenceEquals(co.owner, this) && co.root == routine) co.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in EngineLoop.coroutines)
                if (ReferenceEquals(co.owner, this)) co.Stop();
        }
    }
}
