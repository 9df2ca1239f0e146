// Stand-in for the Unity engine (UnityEngine): colliders with approximate world-space shapes (point/segment + radius, or box).
using System;

namespace UnityEngine;

public class Collider : Component
{
    internal struct Shape { public Vector3 a, b, min, max; public float r; public bool box; }

    [SerializeField] private bool m_Enabled = true, m_IsTrigger;

    public bool enabled { get => m_Enabled; set => m_Enabled = value; }
    public bool isTrigger { get => m_IsTrigger; set => m_IsTrigger = value; }
    public Rigidbody attachedRigidbody
    {
        get
        {
            for (var t = transform; t != null; t = t.m_Parent) { var rb = t.m_GameObject.GetComponent<Rigidbody>(); if (rb != null) return rb; }
            return null;
        }
    }

    internal virtual Shape GetShape() { var p = transform.position; return new Shape { a = p, b = p }; }

    static Vector3 Closest(Shape s, Vector3 p)
    {
        if (s.box) return Vector3.Max(s.min, Vector3.Min(s.max, p));
        Vector3 ab = s.b - s.a;
        float len = ab.sqrMagnitude;
        return len < 1e-12f ? s.a : s.a + ab * Mathf.Clamp01(Vector3.Dot(p - s.a, ab) / len);
    }

    // Alternating projection between the two convex cores converges to their closest points.
    internal static bool Overlap(Shape x, Shape y)
    {
        Vector3 q = y.box ? (y.min + y.max) * 0.5f : (y.a + y.b) * 0.5f, p = Closest(x, q);
        for (int i = 0; i < 8; i++) { q = Closest(y, p); p = Closest(x, q); }
        return (p - q).magnitude <= x.r + y.r + 1e-5f;
    }
}

public class SphereCollider : Collider
{
    [SerializeField] private Vector3 m_Center;
    [SerializeField] private float m_Radius = 0.5f;
    public float radius { get => m_Radius; set => m_Radius = value; }
    internal override Shape GetShape()
    {
        Vector3 p = transform.TransformPoint(m_Center), s = transform.lossyScale;
        return new Shape { a = p, b = p, r = m_Radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))) };
    }
}

public class BoxCollider : Collider
{
    [SerializeField] private Vector3 m_Center, m_Size = Vector3.one;
    public Vector3 size { get => m_Size; set => m_Size = value; }
    internal override Shape GetShape()
    {
        Vector3 h = m_Size * 0.5f, min = Vector3.positiveInfinity, max = Vector3.negativeInfinity;
        for (int i = 0; i < 8; i++)
        {
            var p = transform.TransformPoint(m_Center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
            min = Vector3.Min(min, p); max = Vector3.Max(max, p);
        }
        // A rotated box becomes the axis-aligned box around its corners, so it can touch where
        // Unity's oriented box would not.
        return new Shape { box = true, min = min, max = max };
    }
}

public class CapsuleCollider : Collider
{
    [SerializeField] private Vector3 m_Center;
    [SerializeField] private float m_Radius = 0.5f, m_Height = 2f;
    [SerializeField] private int m_Direction = 1;
    internal override Shape GetShape()
    {
        Vector3 s = transform.lossyScale, axis = default;
        axis[m_Direction] = 1f;
        float r = m_Radius * Math.Max(Math.Abs(s[(m_Direction + 1) % 3]), Math.Abs(s[(m_Direction + 2) % 3]));
        Vector3 c = transform.TransformPoint(m_Center), d = transform.rotation * axis * Math.Max(0f, m_Height * Math.Abs(s[m_Direction]) * 0.5f - r);
        return new Shape { a = c - d, b = c + d, r = r };
    }
}
