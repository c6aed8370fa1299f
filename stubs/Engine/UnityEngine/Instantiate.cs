// Stand-in for Unity's object cloning (Object.Instantiate): copies a GameObject tree with its components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Cloner
    {
        // Like Unity, a clone gets a fresh instance (field initialisers run) and then the serialised fields:
        // public or [SerializeField] ones. References into the copied tree point at the copies.
        internal static Object Clone(Object original, Transform parent)
        {
            if (original is Component c) return CloneTree(c.gameObject, parent)[c];
            if (original is GameObject go) return CloneTree(go, parent)[go];
            Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, copy, new Dictionary<Object, Object>());
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static Dictionary<Object, Object> CloneTree(GameObject go, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(go, map);
            root.name = go.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                    if (pair.Key is Behaviour b) ((Behaviour)pair.Value).enabled = b.enabled;
                }
            if (parent != null) root.transform.SetParent(parent, false);
            root.RefreshTree();
            return map;
        }

        // Builds the objects inactive so that no message runs before the fields are in place.
        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name);
            dst.SetActive(false);
            map[src] = dst;
            Transform st = src.transform;
            Transform dt = st is RectTransform ? dst.AddComponent<RectTransform>() : dst.transform;
            if (st is RectTransform sr)
            {
                var dr = (RectTransform)dt;
                dr.anchorMin = sr.anchorMin;
                dr.anchorMax = sr.anchorMax;
                dr.pivot = sr.pivot;
                dr.sizeDelta = sr.sizeDelta;
                dr.anchoredPosition = sr.anchoredPosition;
            }
            dt.m_LocalPosition = st.m_LocalPosition;
            dt.localRotation = st.localRotation;
            dt.localScale = st.localScale;
            map[st] = dt;
            foreach (Component c in src.m_Components)
                if (!(c is Transform)) map[c] = dst.CreateComponent(c.GetType());
            for (int i = 0; i < st.childCount; i++)
                CopyTree(st.GetChild(i).gameObject, map).transform.SetParent(dt, false);
            dst.layer = src.layer;
            dst.m_Active = src.activeSelf;
            return dst;
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType) || typeof(IDictionary).IsAssignableFrom(f.FieldType)) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map));
                }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            if (v is Array a)
            {
                var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map), i);
                return arr;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in list) copy.Add(CopyValue(e, map));
                return copy;
            }
            Type type = v?.GetType();
            if (type != null && type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !(v is string) && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null)
            {
                object copy = Activator.CreateInstance(type, true);
                CopyFields(v, copy, map);
                return copy;
            }
            // Any other value goes into the clone as the same reference, including an instance of
            // a class Unity would not serialise; Unity leaves such a field as the fresh instance
            // set it.
            return v;
        }
    }
}
