// Stand-in for the Unity engine (UnityEngine): Instantiate's deep clone of serialized fields with reference remapping.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine;

internal static class Cloner
{
    internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3? pos, Quaternion? rot)
    {
        if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
        var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
        GameObject src = original as GameObject ?? (original as Component)?.gameObject;
        if (src == null)
        {
            if (original is Material mat) return new Material(mat) { name = mat.name + "(Clone)" };
            var copy = (Object)Create(original.GetType());
            CopyFields(original, copy, map);
            copy.m_Name = original.m_Name + "(Clone)";
            return copy;
        }
        GameObject clone = CloneTree(src, map);
        clone.m_Name = src.m_Name + "(Clone)";
        foreach (var kv in map)
            if (kv.Key is Component c) CopyFields(c, kv.Value, map);

        Transform st = src.m_Transform, t = clone.m_Transform;
        if (parent != null) { t.m_Parent = parent; parent.m_Children.Add(t); }
        if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
        else if (parent == null || worldSpace)
        {
            t.position = st.position;
            t.rotation = st.rotation;
            t.m_LocalScale = Transform.Div(st.lossyScale, parent == null ? Vector3.one : parent.lossyScale);
        }
        if (parent == null || !parent.m_GameObject.m_IsAsset)
        {
            Core.MakeScene(clone);
            Core.ActivateHierarchy(clone);
        }
        return original is GameObject ? clone : map[original];
    }

    static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
    {
        var g = new GameObject(src.m_Name, true, null, src.m_Transform.GetType()) { m_ActiveSelf = src.m_ActiveSelf, layer = src.layer, tag = src.tag };
        Transform st = src.m_Transform, t = g.m_Transform;
        map[src] = g;
        map[st] = t;
        t.m_LocalPosition = st.m_LocalPosition;
        t.m_LocalRotation = st.m_LocalRotation;
        t.m_LocalScale = st.m_LocalScale;
        foreach (var c in src.m_Components)
        {
            if (c is Transform || c.m_Destroyed) continue;
            var nc = (Component)Create(c.GetType());
            nc.m_GameObject = g;
            g.m_Components.Add(nc);
            map[c] = nc;
        }
        foreach (var ch in st.m_Children)
        {
            var cg = CloneTree(ch.m_GameObject, map);
            cg.m_Transform.m_Parent = t;
            t.m_Children.Add(cg.m_Transform);
        }
        return g;
    }

    static object Create(Type t)
    {
        try { return Activator.CreateInstance(t, true); }
        catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
    }

    // Serialized like Unity: public or [SerializeField], not [NonSerialized]/readonly, of a serializable type; walks base classes.
    static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
    {
        for (var t = src.GetType(); t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Transform) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && IsSerializable(f.FieldType))
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
    }

    static bool IsSerializable(Type t)
    {
        if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
        // Nested arrays or lists pass this check and get copied, though Unity serializes no
        // collection of collections.
        if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
        if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || (t.Namespace ?? "").StartsWith("System")) return false;
        return t.IsSerializable;
    }

    static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
    {
        // A null stays null here, where Unity's serializer fills a null serializable class field
        // with a new instance.
        if (v == null) return null;
        if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
        Type t = v.GetType();
        // Past depth 10 the original instance is shared, while Unity stops serializing at that
        // nesting limit.
        if (t.IsPrimitive || t.IsEnum || v is string || depth > 10) return v;
        if (v is Array a)
        {
            var r = Array.CreateInstance(t.GetElementType(), a.Length);
            for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
            return r;
        }
        if (v is IList list)
        {
            var r = (IList)Activator.CreateInstance(t);
            foreach (var item in list) r.Add(CopyValue(item, map, depth + 1));
            return r;
        }
        var copy = Create(t);
        CopyFields(v, copy, map, depth + 1);
        return copy;
    }
}
