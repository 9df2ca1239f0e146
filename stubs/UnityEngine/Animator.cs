// Stand-in for the Unity engine (UnityEngine): Animator keeping parameter values (triggers read back with GetBool).
using System.Collections.Generic;

namespace UnityEngine;

public class Animator : Behaviour
{
    readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

    public void SetBool(string name, bool value) => m_Bools[name] = value;
    public bool GetBool(string name) => m_Bools.TryGetValue(name, out var v) && v;
    public void SetTrigger(string name) => m_Bools[name] = true;
}
