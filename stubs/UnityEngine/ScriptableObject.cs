// Stand-in for the Unity engine (UnityEngine): ScriptableObject and Gizmos (drawing is a no-op).
using System;

namespace UnityEngine;

public class ScriptableObject : Object
{
    public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
    public static ScriptableObject CreateInstance(Type type)
    {
        var so = (ScriptableObject)Activator.CreateInstance(type, true);
        Core.Call(so, "Awake");
        Core.Call(so, "OnEnable");
        return so;
    }
}

public static class Gizmos
{
    public static Color color { get; set; } = Color.white;
    public static void DrawSphere(Vector3 center, float radius) { }
    public static void DrawWireSphere(Vector3 center, float radius) { }
}
