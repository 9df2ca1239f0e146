// Stand-in for the Unity engine (UnityEngine): Physics queries, trigger messages, trivial rigidbody motion; LayerMask.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public enum QueryTriggerInteraction { UseGlobal, Collide }

public static class Physics
{
    public const int AllLayers = -1;
    public static bool queriesHitTriggers { get; set; } = true;

    static HashSet<(Collider, Collider)> s_Contacts = new HashSet<(Collider, Collider)>();

    public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
    {
        bool triggers = queryTriggerInteraction == QueryTriggerInteraction.Collide || (queryTriggerInteraction == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
        var probe = new Collider.Shape { a = position, b = position, r = radius };
        return Live().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && (triggers || !c.isTrigger) && Collider.Overlap(probe, c.GetShape())).ToArray();
    }

    static List<Collider> Live() => Core.Components.OfType<Collider>().Where(c => Core.IsLive(c) && c.enabled && c.gameObject.activeInHierarchy).ToList();

    internal static void ClearContacts() => s_Contacts.Clear();

    // Moves non-kinematic rigidbodies by velocity, then sends OnTriggerEnter/OnTriggerExit for pairs that started/stopped overlapping.
    internal static void Step()
    {
        // Unity also sends OnTriggerStay on every physics step while a pair keeps overlapping, and
        // OnCollision messages for contacts between solid colliders; this step sends neither.
        foreach (var rb in Core.Components.OfType<Rigidbody>().ToArray())
            if (Core.IsLive(rb) && rb.gameObject.activeInHierarchy) rb.Integrate(Time.deltaTime);

        var cols = Live();
        var shapes = cols.Select(c => c.GetShape()).ToArray();
        var bodies = cols.Select(c => c.attachedRigidbody).ToArray();
        var now = new HashSet<(Collider, Collider)>();
        var entered = new List<(Collider, Collider)>();
        for (int i = 0; i < cols.Count; i++)
            for (int j = i + 1; j < cols.Count; j++)
            {
                if ((!cols[i].isTrigger && !cols[j].isTrigger) || (bodies[i] == null && bodies[j] == null) || (bodies[i] != null && bodies[i] == bodies[j])) continue;
                if (!Collider.Overlap(shapes[i], shapes[j])) continue;
                now.Add((cols[i], cols[j]));
                if (!s_Contacts.Contains((cols[i], cols[j]))) entered.Add((cols[i], cols[j]));
            }
        var exited = s_Contacts.Where(p => !now.Contains(p)).ToList();
        s_Contacts = now;
        foreach (var (a, b) in exited) { Send(a, b, "OnTriggerExit"); Send(b, a, "OnTriggerExit"); }
        foreach (var (a, b) in entered) { Send(a, b, "OnTriggerEnter"); Send(b, a, "OnTriggerEnter"); }
    }

    static void Send(Collider self, Collider other, string message)
    {
        if (!Core.IsLive(self)) return;
        var targets = new List<GameObject> { self.gameObject };
        var rb = self.attachedRigidbody;
        if (rb != null && rb.gameObject != self.gameObject) targets.Add(rb.gameObject);
        foreach (var go in targets)
            foreach (var c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb && Core.IsLive(mb) && mb.enabled && go.activeInHierarchy) Core.Call(mb, message, typeof(Collider), other);
    }
}

[Serializable]
public struct LayerMask
{
    [SerializeField] private int m_Mask;
    public static implicit operator int(LayerMask mask) => mask.m_Mask;
    public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };
}
