// Stand-in for the Unity engine (UnityEngine): Coroutine and yield instructions (wait state lives in the runner).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

/// <summary>
/// Coroutine keeps its routine's stack, waiters and wait; WaitForSeconds keeps its duration.
/// </summary>
public class YieldInstruction { }

public sealed class Coroutine : YieldInstruction
{
    internal enum Wait { NextFrame, Seconds, Routine }
    internal MonoBehaviour m_Owner;
    internal IEnumerator m_Root;
    internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
    internal readonly List<Coroutine> m_Waiters = new List<Coroutine>();
    internal bool m_Done;
    internal Wait m_Wait;
    internal double m_Until;
    internal object m_WaitObject;
    internal int m_LastFrame;
    internal Coroutine() { }
}

public sealed class WaitForSeconds : YieldInstruction
{
    internal readonly float m_Seconds;
    public WaitForSeconds(float seconds) => m_Seconds = seconds;
}
