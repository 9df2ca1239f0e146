// Stand-in for the Unity engine (UnityEngine): ParticleSystem as a play/stop state.
namespace UnityEngine;

public class ParticleSystem : Component
{
    bool m_Playing;

    public bool isPlaying => m_Playing;

    public void Play(bool withChildren = true) { foreach (var p in Set(withChildren)) p.m_Playing = true; }
    public void Stop(bool withChildren = true) { foreach (var p in Set(withChildren)) p.m_Playing = false; }

    ParticleSystem[] Set(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
}
