// Stand-in for the Unity engine (UnityEngine): Component, Behaviour.
using System;

namespace UnityEngine;

public class Component : Object
{
    internal GameObject m_GameObject;
    internal bool m_Awoken, m_Started, m_EnabledState;

    public GameObject gameObject => m_GameObject;
    public Transform transform => m_GameObject?.m_Transform;
    public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }
    public bool CompareTag(string tag) => m_GameObject.CompareTag(tag);

    public T GetComponent<T>() => m_GameObject.GetComponent<T>();
    public Component GetComponent(Type type) => m_GameObject.GetComponent(type);
    public bool TryGetComponent<T>(out T component) => m_GameObject.TryGetComponent(out component);
    public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
    public T GetComponentInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentInChildren<T>(includeInactive);
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
    public T GetComponentInParent<T>(bool includeInactive = false) => m_GameObject.GetComponentInParent<T>(includeInactive);
    public T[] GetComponentsInParent<T>(bool includeInactive = false) => m_GameObject.GetComponentsInParent<T>(includeInactive);
}

public class Behaviour : Component
{
    [SerializeField] private bool m_Enabled = true;

    public bool enabled
    {
        get => m_Enabled;
        set
        {
            if (m_Enabled == value) return;
            m_Enabled = value;
            if (!m_Awoken || !Core.IsLive(this) || !m_GameObject.activeInHierarchy || m_EnabledState == value) return;
            m_EnabledState = value;
            Core.Call(this, value ? "OnEnable" : "OnDisable");
        }
    }
    public bool isActiveAndEnabled => m_Enabled && Core.IsLive(this) && m_GameObject.activeInHierarchy;
}
