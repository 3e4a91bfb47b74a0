// Stand-in for the Unity engine's Instantiate: clones a GameObject tree with its components and
// their serialized fields (public or [SerializeField]), references inside the tree pointing at
// the copies, then wakes the copy (Awake, OnEnable) as Unity does. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent)
        {
            if (original is Component comp)
            {
                GameObject g = (GameObject)Clone(comp.gameObject, parent);
                int index = comp.gameObject.m_Components.IndexOf(comp);
                return g.m_Components[index];
            }
            if (!(original is GameObject src))
            {
                Object copy = original.ShallowCopy();
                copy.NewInstanceId();
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = CopyTree(src, map);
            root.name = src.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, from.GetType(), map);
            if (parent != null) root.transform.SetParent(parent, false);
            root.SetActive(src.m_IsAsset ? src.m_AssetActive : src.activeSelf);
            return root;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name);
            dst.m_ActiveSelf = false;
            dst.layer = src.layer;
            dst.tag = src.tag;
            map[src] = dst;
            Transform st = src.transform, dt = dst.transform;
            map[st] = dt;
            dt.localPosition = st.localPosition;
            dt.localRotation = st.localRotation;
            dt.localScale = st.localScale;
            for (int i = 1; i < src.m_Components.Count; i++)
            {
                Component from = src.m_Components[i];
                Component to = (Component)Activator.CreateInstance(from.GetType(), true);
                to.m_GameObject = dst;
                if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
                dst.m_Components.Add(to);
                map[from] = to;
            }
            foreach (Transform child in st.m_Children.ToArray())
            {
                GameObject c = CopyTree(child.gameObject, map);
                c.transform.SetParent(dt, false);
                c.m_ActiveSelf = child.gameObject.activeSelf;
            }
            return dst;
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsDefined(typeof(NonSerializedAttribute))) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField));
        }

        // The stand-ins keep their state in plain fields: all of them are copied.
        static bool EngineType(Type t)
        {
            string n = t.Assembly.GetName().Name;
            return n == "UnityEngine" || n == "NGUI";
        }

        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f) || EngineType(t) && !f.IsStatic && !f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (v is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            // A delegate field in the copy is set to null here, even where the new component's own
            // initialiser gave it one; Unity does not serialize delegates, so its clone keeps the
            // initialiser's value.
            if (v is Delegate) return null;
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                return copy;
            }
            Type type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)v) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (type.IsValueType) return v;
            if (type.IsDefined(typeof(SerializableAttribute)) && type.GetConstructor(Type.EmptyTypes) != null && !(v is IEnumerable))
            {
                object copy = Activator.CreateInstance(type);
                CopyFields(v, copy, type, map);
                return copy;
            }
            // Any other reference, such as a Dictionary or an instance of a class without
            // [Serializable], is shared by the copy and the original; Unity does not serialize
            // such a field, so its clone keeps the value from the component's own initialiser
            // instead.
            return v;
        }
    }
}
