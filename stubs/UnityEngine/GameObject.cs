// Stand-in for the Unity engine (UnityEngine): GameObject.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public sealed class GameObject : Object
{
    internal Transform m_Transform;
    internal readonly List<Component> m_Components = new List<Component>();
    internal bool m_ActiveSelf = true, m_IsAsset, m_DontDestroy;

    public GameObject(string name) : this(name, false, null) { }
    public GameObject(string name, params Type[] components) : this(name, false, components) { }

    internal GameObject(string name, bool asset, Type[] components, Type transformType = null)
    {
        m_Name = name;
        m_IsAsset = asset;
        transformType ??= components?.LastOrDefault(t => typeof(RectTransform).IsAssignableFrom(t)) ?? typeof(Transform);
        m_Transform = (Transform)Activator.CreateInstance(transformType, true);
        m_Transform.m_GameObject = this;
        m_Components.Add(m_Transform);
        if (!asset) { Core.GameObjects.Add(this); Core.Components.Add(m_Transform); }
        foreach (var t in components ?? Type.EmptyTypes) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
    }

    public Transform transform => m_Transform;
    public GameObject gameObject => this;
    public int layer { get; set; }
    /// <summary>
    /// Any string is accepted as a tag here, while Unity throws when code sets a tag that is not
    /// defined in the tag manager.
    /// </summary>
    public string tag { get; set; } = "Untagged";
    public bool CompareTag(string tag) => this.tag == tag;
    public bool activeSelf => m_ActiveSelf;
    public bool activeInHierarchy => m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
        if (m_ActiveSelf == value) return;
        bool was = activeInHierarchy;
        m_ActiveSelf = value;
        if (m_IsAsset || was == activeInHierarchy) return;
        if (value) Core.ActivateHierarchy(this); else Core.DeactivateHierarchy(this);
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
    public Component AddComponent(Type componentType)
    {
        foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            foreach (var t in rc.m_Types) if (GetComponent(t) == null) AddComponent(t);
        if (typeof(Transform).IsAssignableFrom(componentType))
            return componentType.IsInstanceOfType(m_Transform) ? m_Transform : m_Transform.ReplaceWith(componentType);
        var c = (Component)Activator.CreateInstance(componentType, true);
        c.m_GameObject = this;
        m_Components.Add(c);
        if (!m_IsAsset)
        {
            Core.Components.Add(c);
            if (activeInHierarchy) Core.ActivateComponent(c);
        }
        return c;
    }

    IEnumerable<Component> Live => m_Components.Where(c => !c.m_Destroyed);
    public T GetComponent<T>() => Live.OfType<T>().FirstOrDefault();
    public Component GetComponent(Type type) => Live.FirstOrDefault(type.IsInstanceOfType);

    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Walk(includeInactive).OfType<T>().ToArray();
    IEnumerable<Component> Walk(bool includeInactive)
    {
        if (!includeInactive && !activeInHierarchy) yield break;
        foreach (var c in Live.ToArray()) yield return c;
        foreach (var ch in m_Transform.m_Children.ToArray())
            foreach (var c in ch.m_GameObject.Walk(includeInactive)) yield return c;
    }

    static IEnumerable<GameObject> Scene => Core.GameObjects.Where(g => !g.m_Destroyed && !g.m_IsAsset && g.activeInHierarchy);
    /// <summary>
    /// Unity's GameObject.Find also accepts a slash-separated path through the hierarchy, but this
    /// stub compares the whole argument with object names only.
    /// </summary>
    public static GameObject Find(string name) => Scene.FirstOrDefault(g => g.m_Name == name);
}
