// Stand-in for the Unity engine (UnityEngine): internal runtime (registries, lifecycle messages, coroutines, destruction).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

internal static class Core
{
    internal static readonly List<GameObject> GameObjects = new List<GameObject>();
    internal static readonly List<Component> Components = new List<Component>();
    internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
    internal static readonly List<InvokeEntry> Invokes = new List<InvokeEntry>();
    internal static readonly List<(Object obj, double time)> PendingDestroy = new List<(Object, double)>();
    internal static string PendingScene;
    const double Eps = 1e-6;

    internal sealed class InvokeEntry { public MonoBehaviour Owner; public string Method; public double Due; public float Rate; }

    static readonly Dictionary<(Type, string, Type), MethodInfo> s_Methods = new Dictionary<(Type, string, Type), MethodInfo>();

    // Unity-named message lookup: any visibility, most derived declaration first.
    static MethodInfo FindMethod(Type type, string name, Type argType)
    {
        if (s_Methods.TryGetValue((type, name, argType), out var m)) return m;
        var args = argType == null ? Type.EmptyTypes : new[] { argType };
        for (var t = type; m == null && t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
        return s_Methods[(type, name, argType)] = m;
    }

    internal static void Call(Object target, string name, Type argType = null, object arg = null)
    {
        var m = FindMethod(target.GetType(), name, argType);
        if (m == null) return;
        try
        {
            object r = m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, argType == null ? null : new[] { arg }, null);
            if (r is IEnumerator e && target is MonoBehaviour mb && name == "Start") mb.StartCoroutine(e);
        }
        catch (Exception e) { Debug.LogException(e, target); }
    }

    internal static bool IsLive(Component c) => !c.m_Destroyed && c.m_GameObject != null && !c.m_GameObject.m_IsAsset;

    internal static void ActivateComponent(Component c)
    {
        if (c.m_Destroyed) return;
        if (!c.m_Awoken) { c.m_Awoken = true; Call(c, "Awake"); }
        if (c is Behaviour b && b.enabled && !c.m_EnabledState && !c.m_Destroyed && c.m_GameObject.activeInHierarchy)
        {
            c.m_EnabledState = true;
            Call(c, "OnEnable");
        }
    }

    internal static void ActivateHierarchy(GameObject go)
    {
        if (go.m_Destroyed || go.m_IsAsset || !go.activeInHierarchy) return;
        foreach (var c in go.m_Components.ToArray()) if (go.activeInHierarchy) ActivateComponent(c);
        foreach (var ch in go.m_Transform.m_Children.ToArray()) ActivateHierarchy(ch.m_GameObject);
    }

    internal static void DeactivateHierarchy(GameObject go)
    {
        if (go.m_Destroyed || go.m_IsAsset) return;
        foreach (var c in go.m_Components.ToArray())
        {
            if (c.m_EnabledState) { c.m_EnabledState = false; Call(c, "OnDisable"); }
            if (c is MonoBehaviour mb) StopCoroutines(mb);
        }
        foreach (var ch in go.m_Transform.m_Children.ToArray()) if (ch.m_GameObject.m_ActiveSelf) DeactivateHierarchy(ch.m_GameObject);
    }

    internal static void MarkAsset(GameObject go)
    {
        go.m_IsAsset = true;
        foreach (var ch in go.m_Transform.m_Children) MarkAsset(ch.m_GameObject);
    }

    internal static void MakeScene(GameObject go)
    {
        go.m_IsAsset = false;
        GameObjects.Add(go);
        Components.AddRange(go.m_Components);
        foreach (var ch in go.m_Transform.m_Children) MakeScene(ch.m_GameObject);
    }

    internal static IEnumerable<Object> FindAll(Type type, bool includeInactive)
    {
        IEnumerable<Object> all = type == typeof(GameObject)
            ? GameObjects.Where(g => !g.m_Destroyed && !g.m_IsAsset && (includeInactive || g.activeInHierarchy))
            : Components.Where(c => type.IsInstanceOfType(c) && IsLive(c) && (includeInactive || c.m_GameObject.activeInHierarchy));
        return all.ToArray();
    }

    // ---- coroutines ----
    internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
    {
        var co = new Coroutine { m_Owner = owner, m_Root = routine };
        co.m_Stack.Push(routine);
        Coroutines.Add(co);
        Step(co);
        return co;
    }

    static void Step(Coroutine co)
    {
        while (!co.m_Done)
        {
            var top = co.m_Stack.Peek();
            bool moved;
            try { moved = top.MoveNext(); }
            catch (Exception e) { Debug.LogException(e, co.m_Owner); StopCoroutine(co); return; }
            if (co.m_Done) return;
            if (!moved)
            {
                co.m_Stack.Pop();
                if (co.m_Stack.Count == 0) { StopCoroutine(co); return; }
                continue;
            }
            object y = top.Current;
            co.m_WaitObject = y;
            co.m_LastFrame = Time.frameCount;
            co.m_Wait = Coroutine.Wait.NextFrame;
            switch (y)
            {
                case WaitForSeconds w: co.m_Wait = Coroutine.Wait.Seconds; co.m_Until = Time.s_Time + w.m_Seconds; return;
                case Coroutine c when !c.m_Done: co.m_Wait = Coroutine.Wait.Routine; c.m_Waiters.Add(co); return;
                case Coroutine: continue;
                case IEnumerator e: co.m_Stack.Push(e); continue;
                // Any other yielded value waits one frame; in Unity, WaitForEndOfFrame resumes
                // later in the same frame.
                default: return;
            }
        }
    }

    internal static void StopCoroutine(Coroutine co)
    {
        if (co.m_Done) return;
        co.m_Done = true;
        Coroutines.Remove(co);
        foreach (var w in co.m_Waiters.ToArray()) if (!w.m_Done && w.m_WaitObject == co) Step(w);
        co.m_Waiters.Clear();
    }

    internal static void StopCoroutines(MonoBehaviour mb) { foreach (var co in Coroutines.ToArray()) if (co.m_Owner == mb) StopCoroutine(co); }

    static bool Ready(Coroutine co)
    {
        switch (co.m_Wait)
        {
            case Coroutine.Wait.Seconds: return Time.s_Time + Eps >= co.m_Until;
            case Coroutine.Wait.Routine: return ((Coroutine)co.m_WaitObject).m_Done;
            default: return true;
        }
    }

    internal static void RunCoroutines()
    {
        foreach (var co in Coroutines.ToArray())
            if (!co.m_Done && co.m_LastFrame < Time.frameCount && Ready(co)) Step(co);
    }

    internal static void RunInvokes()
    {
        foreach (var e in Invokes.ToArray())
        {
            if (!Invokes.Contains(e) || Time.s_Time + Eps < e.Due) continue;
            if (e.Rate > 0f) e.Due += e.Rate; else Invokes.Remove(e);
            if (e.Owner.m_Destroyed) Invokes.Remove(e);
            else if (FindMethod(e.Owner.GetType(), e.Method, null) == null) Debug.LogError($"Trying to Invoke method: {e.Owner.GetType().Name}.{e.Method} couldn't be called.");
            else Call(e.Owner, e.Method);
        }
    }

    // ---- frame phases ----
    static bool Runs(Component c) => c is MonoBehaviour mb && IsLive(mb) && mb.enabled && mb.m_GameObject.activeInHierarchy;

    internal static void RunStarts()
    {
        foreach (var c in Components.ToArray())
            if (!c.m_Started && c.m_Awoken && Runs(c)) { c.m_Started = true; Call(c, "Start"); }
    }

    internal static void RunUpdate(string name)
    {
        foreach (var c in Components.ToArray()) if (c.m_Started && Runs(c)) Call(c, name);
    }

    // ---- destruction ----
    internal static void ProcessDestroys()
    {
        for (int guard = 0; guard < 100; guard++)
        {
            var due = PendingDestroy.Where(p => p.time <= Time.s_Time + Eps).ToList();
            if (due.Count == 0) break;
            PendingDestroy.RemoveAll(due.Contains);
            foreach (var p in due) if (Object.IsAlive(p.obj)) DestroyNow(p.obj);
        }
    }

    internal static void DestroyNow(Object obj)
    {
        if (obj.m_Destroyed) return;
        if (obj is GameObject go)
        {
            var all = new List<GameObject>();
            Collect(go, all);
            if (!go.m_IsAsset)
            {
                foreach (var c in all.SelectMany(g => g.m_Components).ToArray()) Disable(c);
                foreach (var c in all.SelectMany(g => g.m_Components).ToArray())
                    if (c.m_Awoken && !c.m_Destroyed) { c.m_Awoken = false; Call(c, "OnDestroy"); }
            }
            go.m_Transform.m_Parent?.m_Children.Remove(go.m_Transform);
            go.m_Transform.m_Parent = null;
            foreach (var g in all) { g.m_Destroyed = true; foreach (var c in g.m_Components) c.m_Destroyed = true; }
        }
        else if (obj is Component c)
        {
            if (c is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
            if (IsLive(c))
            {
                Disable(c);
                if (c.m_Awoken) { c.m_Awoken = false; Call(c, "OnDestroy"); }
            }
            c.m_GameObject?.m_Components.Remove(c);
            c.m_Destroyed = true;
        }
        else obj.m_Destroyed = true;
    }

    static void Disable(Component c)
    {
        if (c.m_EnabledState) { c.m_EnabledState = false; Call(c, "OnDisable"); }
        if (c is MonoBehaviour mb) { StopCoroutines(mb); Invokes.RemoveAll(e => e.Owner == mb); }
    }

    static void Collect(GameObject go, List<GameObject> all)
    {
        all.Add(go);
        foreach (var ch in go.m_Transform.m_Children) Collect(ch.m_GameObject, all);
    }

    internal static void DestroyAllScene(bool includeDontDestroy)
    {
        for (int pass = 0; pass < (includeDontDestroy ? 10 : 1); pass++)
        {
            var roots = GameObjects.Where(g => !g.m_Destroyed && !g.m_IsAsset && g.m_Transform.m_Parent == null && (includeDontDestroy || !g.m_DontDestroy)).ToArray();
            if (roots.Length == 0) break;
            foreach (var g in roots) DestroyNow(g);
        }
        Compact();
    }

    internal static void Compact()
    {
        GameObjects.RemoveAll(g => g.m_Destroyed);
        Components.RemoveAll(c => c.m_Destroyed);
    }
}
