// Stand-in for UnityEngine.GameObject: a named node holding components, active state and a transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_Active = true;
        Transform m_Transform;

        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            m_Transform = (Transform)Activator.CreateInstance(typeof(Transform), true);
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            EngineLoop.roots.Add(m_Transform);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_Active; } }
        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || !m_Active) return false;
                Transform p = m_Transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            m_Active = value;
            RefreshTree();
        }

        // Sends Awake/OnEnable/OnDisable to every behaviour below whose state changed.
        internal void RefreshTree()
        {
            foreach (Component c in m_Components.ToArray())
                c.Refresh();
            for (int i = 0; i < m_Transform.childCount; i++)
                m_Transform.GetChild(i).gameObject.RefreshTree();
        }

        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (Transform root in EngineLoop.roots.ToArray())
            {
                Transform t = null;
                if (parts.Length == 2)
                {
                    if (root.name == parts[0]) t = root.Find(parts[1]);
                }
                else
                    t = FindActiveByName(root, name);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        static Transform FindActiveByName(Transform t, string name)
        {
            if (!t.gameObject.activeSelf) return null;
            if (t.name == name) return t;
            for (int i = 0; i < t.childCount; i++)
            {
                Transform found = FindActiveByName(t.GetChild(i), name);
                if (found != null) return found;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
                return ReplaceTransform(componentType);
            // Only the first required type is added here, while Unity's RequireComponent can name
            // up to three types and adds each one.
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            Component c = CreateComponent(componentType);
            c.Refresh();
            return c;
        }

        // Builds the component without sending messages (Instantiate sends them once the tree is built).
        internal Component CreateComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour mb) EngineLoop.behaviours.Add(mb);
            return c;
        }

        // A RectTransform takes the place of the plain Transform, keeping its place in the hierarchy.
        Transform ReplaceTransform(Type transformType)
        {
            if (transformType.IsInstanceOfType(m_Transform)) return m_Transform;
            var t = (Transform)Activator.CreateInstance(transformType, true);
            t.m_GameObject = this;
            t.TakeOver(m_Transform);
            m_Components[m_Components.IndexOf(m_Transform)] = t;
            m_Transform = t;
            return t;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is Transform || !m_Components.Contains(c)) return;
            c.OnRemoved();
            m_Components.Remove(c);
            c.m_Destroyed = true;
        }

        internal void DestroyTree()
        {
            if (m_Destroyed) return;
            for (int i = m_Transform.childCount - 1; i >= 0; i--)
                m_Transform.GetChild(i).gameObject.DestroyTree();
            foreach (Component c in m_Components.ToArray())
            {
                c.OnRemoved();
                c.m_Destroyed = true;
            }
            m_Transform.Detach();
            m_Destroyed = true;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (c is T t) return t;
            return default(T);
        }

        internal Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.m_Components)
                if (c is T t) list.Add(t);
            for (int i = 0; i < go.m_Transform.childCount; i++)
                Collect(go.m_Transform.GetChild(i).gameObject, includeInactive, list);
        }
    }
}
