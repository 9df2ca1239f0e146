// Stand-in for the Unity engine (UnityEngine): AudioSource and AudioClip (no sound).
namespace UnityEngine;

public class AudioClip : Object
{
    AudioClip() { }
    public int samples { get; private set; }
    public int channels { get; private set; }
    public int frequency { get; private set; }
    public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        => new AudioClip { m_Name = name, samples = lengthSamples, channels = channels, frequency = frequency };
}

public class AudioSource : Behaviour
{
    [SerializeField] private float m_Pitch = 1f;
    bool m_Playing;

    public float pitch { get => m_Pitch; set => m_Pitch = value; }
    public bool isPlaying => m_Playing;

    /// <summary>
    /// Nothing turns isPlaying false again here; Unity's goes false once playback ends.
    /// </summary>
    public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => m_Playing = true;
}
