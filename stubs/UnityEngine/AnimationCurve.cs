// Stand-in for the Unity engine (UnityEngine): AnimationCurve (linear interpolation) and Keyframe.
using System;
using System.Linq;

namespace UnityEngine;

[Serializable]
public struct Keyframe
{
    [SerializeField] private float m_Time, m_Value;
    /// <summary>
    /// Only time and value are kept; Unity's Keyframe also holds tangents and weights.
    /// </summary>
    public Keyframe(float time, float value) { m_Time = time; m_Value = value; }
    public float time { get => m_Time; set => m_Time = value; }
    public float value { get => m_Value; set => m_Value = value; }
}

[Serializable]
public class AnimationCurve
{
    [SerializeField] private Keyframe[] m_Keys = new Keyframe[0];

    public AnimationCurve(params Keyframe[] keys) => this.keys = keys;

    public Keyframe[] keys { get => (Keyframe[])m_Keys.Clone(); set => m_Keys = (value ?? new Keyframe[0]).OrderBy(k => k.time).ToArray(); }
}
