// Stand-in for the Unity engine (UnityEngine): Transform hierarchy with local/world position, rotation and scale; RectTransform.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    internal Transform m_Parent;
    internal readonly List<Transform> m_Children = new List<Transform>();
    internal Vector3 m_LocalPosition;
    internal Quaternion m_LocalRotation = Quaternion.identity;
    internal Vector3 m_LocalScale = Vector3.one;

    public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
    public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value.normalized; }
    public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }
    public Vector3 localEulerAngles { get => m_LocalRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
    public Vector3 position
    {
        get => m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
        set => m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
    }
    public Quaternion rotation
    {
        get => m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
        set => localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
    }
    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
    public Vector3 lossyScale => m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);
    public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

    public Vector3 TransformPoint(Vector3 p)
    {
        Vector3 r = m_LocalRotation * Vector3.Scale(m_LocalScale, p) + m_LocalPosition;
        return m_Parent == null ? r : m_Parent.TransformPoint(r);
    }
    public Vector3 InverseTransformPoint(Vector3 p)
    {
        if (m_Parent != null) p = m_Parent.InverseTransformPoint(p);
        return Div(Quaternion.Inverse(m_LocalRotation) * (p - m_LocalPosition), m_LocalScale);
    }
    public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;
    internal static Vector3 Div(Vector3 a, Vector3 s) => new Vector3(s.x != 0f ? a.x / s.x : 0f, s.y != 0f ? a.y / s.y : 0f, s.z != 0f ? a.z / s.z : 0f);

    public void LookAt(Vector3 worldPosition, Vector3 worldUp) { Vector3 d = worldPosition - position; if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, worldUp); }
    public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);

    public Transform parent { get => m_Parent; set => SetParent(value, true); }
    public void SetParent(Transform p) => SetParent(p, true);
    public void SetParent(Transform p, bool worldPositionStays)
    {
        if (p == m_Parent) return;
        for (var t = p; t != null; t = t.m_Parent)
            if (t == this) { Debug.LogError("Can't set a transform's parent to itself or one of its children"); return; }
        Vector3 pos = position, scale = lossyScale;
        Quaternion rot = rotation;
        bool wasActive = m_GameObject.activeInHierarchy;
        m_Parent?.m_Children.Remove(this);
        m_Parent = p;
        p?.m_Children.Add(this);
        if (worldPositionStays) { position = pos; rotation = rot; m_LocalScale = p == null ? scale : Div(scale, p.lossyScale); }
        if (p != null && p.m_GameObject.m_IsAsset && !m_GameObject.m_IsAsset) Core.MarkAsset(m_GameObject);
        if (!m_GameObject.m_IsAsset && wasActive != m_GameObject.activeInHierarchy)
        {
            if (wasActive) Core.DeactivateHierarchy(m_GameObject); else Core.ActivateHierarchy(m_GameObject);
        }
    }

    public Transform root => m_Parent == null ? this : m_Parent.root;
    public int childCount => m_Children.Count;
    /// <summary>
    /// A bad index throws the list's ArgumentOutOfRangeException here, while Unity throws a
    /// UnityException.
    /// </summary>
    public Transform GetChild(int index) => m_Children[index];

    internal Transform ReplaceWith(Type type)
    {
        var t = (Transform)Activator.CreateInstance(type, true);
        t.m_GameObject = m_GameObject;
        t.m_LocalPosition = m_LocalPosition; t.m_LocalRotation = m_LocalRotation; t.m_LocalScale = m_LocalScale;
        t.m_Parent = m_Parent;
        if (m_Parent != null) m_Parent.m_Children[m_Parent.m_Children.IndexOf(this)] = t;
        t.m_Children.AddRange(m_Children);
        foreach (var c in m_Children) c.m_Parent = t;
        m_GameObject.m_Components[0] = m_GameObject.m_Transform = t;
        m_Destroyed = true;
        if (!m_GameObject.m_IsAsset) Core.Components.Add(t);
        return t;
    }
}

public class RectTransform : Transform
{
    [SerializeField] private Vector2 m_SizeDelta = new Vector2(100f, 100f);

    public Vector2 sizeDelta { get => m_SizeDelta; set => m_SizeDelta = value; }
    /// <summary>
    /// Treated as the local x and y, ignoring anchors and pivot, while Unity measures it from the
    /// anchor reference point.
    /// </summary>
    public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
}
