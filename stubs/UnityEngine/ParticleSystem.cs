// Stand-in for the Unity engine (UnityEngine): ParticleSystem as a play/stop state.
namespace UnityEngine;

public class ParticleSystem : Component
{
    bool m_Playing, m_Paused;

    public bool isPlaying => m_Playing && !m_Paused;
    public bool isPaused => m_Paused;
    public bool isStopped => !m_Playing;

    public void Play(bool withChildren = true) { foreach (var p in Set(withChildren)) { p.m_Playing = true; p.m_Paused = false; } }
    public void Stop(bool withChildren = true) { foreach (var p in Set(withChildren)) p.m_Playing = p.m_Paused = false; }
    public void Pause(bool withChildren = true) { foreach (var p in Set(withChildren)) p.m_Paused = p.m_Playing; }
    public void Clear(bool withChildren = true) { }
    public void Emit(int count) { }

    ParticleSystem[] Set(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
}
