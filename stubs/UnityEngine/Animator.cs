// Stand-in for the Unity engine (UnityEngine): Animator keeping parameter values (triggers read back with GetBool).
using System.Collections.Generic;

namespace UnityEngine;

public class Animator : Behaviour
{
    static readonly Dictionary<int, string> s_Names = new Dictionary<int, string>();
    readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
    readonly Dictionary<string, int> m_Ints = new Dictionary<string, int>();
    readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
    [SerializeField] private float m_Speed = 1f;

    public float speed { get => m_Speed; set => m_Speed = value; }

    public static int StringToHash(string name)
    {
        int h = name.GetHashCode(System.StringComparison.Ordinal);
        s_Names[h] = name;
        return h;
    }
    static string N(int id) => s_Names.TryGetValue(id, out var n) ? n : "#" + id;

    public void SetBool(string name, bool value) => m_Bools[name] = value;
    public void SetBool(int id, bool value) => SetBool(N(id), value);
    public bool GetBool(string name) => m_Bools.TryGetValue(name, out var v) && v;
    public bool GetBool(int id) => GetBool(N(id));
    public void SetTrigger(string name) => m_Bools[name] = true;
    public void SetTrigger(int id) => SetTrigger(N(id));
    public void ResetTrigger(string name) => m_Bools[name] = false;
    public void ResetTrigger(int id) => ResetTrigger(N(id));
    public void SetFloat(string name, float value) => m_Floats[name] = value;
    public void SetFloat(int id, float value) => SetFloat(N(id), value);
    public float GetFloat(string name) => m_Floats.TryGetValue(name, out var v) ? v : 0f;
    public float GetFloat(int id) => GetFloat(N(id));
    public void SetInteger(string name, int value) => m_Ints[name] = value;
    public void SetInteger(int id, int value) => SetInteger(N(id), value);
    public int GetInteger(string name) => m_Ints.TryGetValue(name, out var v) ? v : 0;
    public int GetInteger(int id) => GetInteger(N(id));
    public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { }
}
