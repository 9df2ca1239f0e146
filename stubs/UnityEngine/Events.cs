// Stand-in for the Unity engine (UnityEngine.Events): UnityEvent and UnityAction (runtime listeners only).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events;

public delegate void UnityAction();
public delegate void UnityAction<T0>(T0 arg0);
public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

[Serializable]
public abstract class UnityEventBase
{
    [NonSerialized] readonly List<Delegate> m_Listeners = new List<Delegate>();
    protected void Add(Delegate d) { if (d != null) m_Listeners.Add(d); }
    protected void Remove(Delegate d) { int i = m_Listeners.LastIndexOf(d); if (i >= 0) m_Listeners.RemoveAt(i); }
    public void RemoveAllListeners() => m_Listeners.Clear();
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
    public void RemoveListener(UnityAction call) => Remove(call);
    public void Invoke() => Fire(d => ((UnityAction)d)());
}

[Serializable]
public class UnityEvent<T0> : UnityEventBase
{
    public void AddListener(UnityAction<T0> call) => Add(call);
    public void RemoveListener(UnityAction<T0> call) => Remove(call);
    public void Invoke(T0 arg0) => Fire(d => ((UnityAction<T0>)d)(arg0));
}
