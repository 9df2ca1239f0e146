// Stand-in for the Unity engine (UnityEngine.Events): UnityEvent and UnityAction (runtime listeners only).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events;

public delegate void UnityAction();
public delegate void UnityAction<T0>(T0 arg0);

[Serializable]
public abstract class UnityEventBase
{
    [NonSerialized] readonly List<Delegate> m_Listeners = new List<Delegate>();
    protected void Add(Delegate d) { if (d != null) m_Listeners.Add(d); }
    protected void Fire(Action<Delegate> call)
    {
        foreach (var d in m_Listeners.ToArray())
        {
            try { call(d); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}

[Serializable]
public class UnityEvent : UnityEventBase
{
    public void AddListener(UnityAction call) => Add(call);
    public void Invoke() => Fire(d => ((UnityAction)d)());
}
