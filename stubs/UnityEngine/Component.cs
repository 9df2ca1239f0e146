// Stand-in for the Unity engine (UnityEngine): Component, Behaviour.
namespace UnityEngine;

public class Component : Object
{
    internal GameObject m_GameObject;
    internal bool m_Awoken, m_Started, m_EnabledState;

    public GameObject gameObject => m_GameObject;
    public Transform transform => m_GameObject?.m_Transform;
    public bool CompareTag(string tag) => m_GameObject.CompareTag(tag);

    public T GetComponent<T>() => m_GameObject.GetComponent<T>();
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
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
