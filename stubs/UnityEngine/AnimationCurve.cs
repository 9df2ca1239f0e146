// Stand-in for the Unity engine (UnityEngine): AnimationCurve (linear interpolation) and Keyframe.
using System;
using System.Linq;

namespace UnityEngine;

[Serializable]
public struct Keyframe
{
    [SerializeField] private float m_Time, m_Value;
    public Keyframe(float time, float value) { m_Time = time; m_Value = value; }
    public float time { get => m_Time; set => m_Time = value; }
    public float value { get => m_Value; set => m_Value = value; }
}

[Serializable]
public class AnimationCurve
{
    [SerializeField] private Keyframe[] m_Keys = new Keyframe[0];

    public AnimationCurve() { }
    public AnimationCurve(params Keyframe[] keys) => this.keys = keys;

    public Keyframe[] keys { get => (Keyframe[])m_Keys.Clone(); set => m_Keys = (value ?? new Keyframe[0]).OrderBy(k => k.time).ToArray(); }
    public int length => m_Keys.Length;
    public Keyframe this[int index] => m_Keys[index];
    public int AddKey(float time, float value) { keys = m_Keys.Append(new Keyframe(time, value)).ToArray(); return Array.FindIndex(m_Keys, k => k.time == time); }

    public float Evaluate(float time)
    {
        var k = m_Keys;
        if (k.Length == 0) return 0f;
        if (time <= k[0].time) return k[0].value;
        int i = 1;
        while (i < k.Length && k[i].time < time) i++;
        if (i == k.Length) return k[i - 1].value;
        float span = k[i].time - k[i - 1].time;
        return span <= 0f ? k[i].value : Mathf.LerpUnclamped(k[i - 1].value, k[i].value, (time - k[i - 1].time) / span);
    }
}
