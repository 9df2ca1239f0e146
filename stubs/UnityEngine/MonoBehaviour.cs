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

    public void StopAllCoroutines() => Core.StopCoroutines(this);

    public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);
    /// <summary>
    /// Unity throws when the repeat rate is not above a small positive minimum, but this stub
    /// queues any rate, including zero.
    /// </summary>
    public void InvokeRepeating(string methodName, float time, float repeatRate) => Core.Invokes.Add(new Core.InvokeEntry { Owner = this, Method = methodName, Due = Time.s_Time + time, Rate = repeatRate });
}
