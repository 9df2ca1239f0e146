// Stand-in for the Unity engine (UnityEngine): Object base with Unity's null semantics, Instantiate, Destroy and Find.
using System;
using System.Linq;

namespace UnityEngine;

public enum HideFlags { HideAndDontSave = 61 }
public enum FindObjectsInactive { Include }
public enum FindObjectsSortMode { None }

public class Object
{
    static int s_NextId;
    internal readonly int m_InstanceID = --s_NextId;
    internal bool m_Destroyed;
    internal string m_Name = "";

    public string name
    {
        get => this is Component c && c.m_GameObject != null ? c.m_GameObject.m_Name : m_Name;
        set { if (this is Component c && c.m_GameObject != null) c.m_GameObject.m_Name = value; else m_Name = value; }
    }
    public HideFlags hideFlags { get; set; }
    public override string ToString() => $"{name} ({GetType().FullName})";
    public override bool Equals(object other) => other is Object o ? this == o : other == null && !IsAlive(this);
    public override int GetHashCode() => m_InstanceID;

    internal static bool IsAlive(Object o) => o is not null && !o.m_Destroyed && !(o is Component c && c.m_GameObject == null);
    public static implicit operator bool(Object o) => IsAlive(o);
    public static bool operator ==(Object a, Object b)
    {
        bool an = !IsAlive(a), bn = !IsAlive(b);
        return an || bn ? an && bn : ReferenceEquals(a, b);
    }
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static Object Instantiate(Object original) => Cloner.Instantiate(original, null, true, null, null);
    public static Object Instantiate(Object original, Transform parent) => Cloner.Instantiate(original, parent, false, null, null);
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Instantiate(original, null, true, position, rotation);
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Cloner.Instantiate(original, parent, true, position, rotation);
    public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
    public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Instantiate((Object)original, position, rotation, parent);

    public static void Destroy(Object obj) => Destroy(obj, 0f);
    public static void Destroy(Object obj, float t) { if (IsAlive(obj)) Core.PendingDestroy.Add((obj, Time.s_Time + Math.Max(0f, t))); }

    /// <summary>
    /// Unity logs a warning and does nothing for a GameObject that is not a root, but this stub
    /// marks the root of its hierarchy, so the whole tree survives scene loads.
    /// </summary>
    public static void DontDestroyOnLoad(Object target)
    {
        GameObject go = target as GameObject ?? (target as Component)?.gameObject;
        if (go != null) go.transform.root.gameObject.m_DontDestroy = true;
    }

    public static T FindObjectOfType<T>() where T : Object => FindObjectOfType<T>(false);
    public static T FindObjectOfType<T>(bool includeInactive) where T : Object => (T)Core.FindAll(typeof(T), includeInactive).FirstOrDefault();
    public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType<T>(false);
    public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object => Core.FindAll(typeof(T), includeInactive).Cast<T>().ToArray();
    public static T[] FindObjectsByType<T>(FindObjectsInactive findObjectsInactive, FindObjectsSortMode sortMode) where T : Object
        => FindObjectsOfType<T>(findObjectsInactive == FindObjectsInactive.Include);
}
