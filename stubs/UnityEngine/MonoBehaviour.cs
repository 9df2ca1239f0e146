// Stand-in for the Unity engine (UnityEngine): MonoBehaviour with coroutines and Invoke.
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        if (routine == null) { Debug.LogError("Coroutine couldn't be started because the routine is null"); return null; }
        if (!Core.IsLive(this) || !m_GameObject.activeInHierarchy)
        {
            Debug.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
            return null;
        }
        return Core.StartCoroutine(this, routine);
    }
    public void StopCoroutine(Coroutine routine) { if (routine != null && routine.m_Owner == this) Core.StopCoroutine(routine); }
    public void StopCoroutine(IEnumerator routine) { foreach (var c in Core.Coroutines.ToArray()) if (c.m_Owner == this && c.m_Root == routine) Core.StopCoroutine(c); }
    public void StopAllCoroutines() => Core.StopCoroutines(this);

    public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);
    public void InvokeRepeating(string methodName, float time, float repeatRate) => Core.Invokes.Add(new Core.InvokeEntry { Owner = this, Method = methodName, Due = Time.s_Time + time, Rate = repeatRate });
    public void CancelInvoke() => Core.Invokes.RemoveAll(e => e.Owner == this);
    public void CancelInvoke(string methodName) => Core.Invokes.RemoveAll(e => e.Owner == this && e.Method == methodName);
    public bool IsInvoking() => Core.Invokes.Exists(e => e.Owner == this);
    public bool IsInvoking(string methodName) => Core.Invokes.Exists(e => e.Owner == this && e.Method == methodName);

    public static void print(object message) => Debug.Log(message);
}
