// Stand-in for the Unity engine (UnityEngine): AudioSource and AudioClip (no sound).
namespace UnityEngine;

public class AudioClip : Object
{
    AudioClip() { }
    public int samples { get; private set; }
    public int channels { get; private set; }
    public int frequency { get; private set; }
    public float length => frequency > 0 ? (float)samples / frequency : 0f;
    public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        => new AudioClip { m_Name = name, samples = lengthSamples, channels = channels, frequency = frequency };
}

public class AudioSource : Behaviour
{
    [SerializeField] private AudioClip m_Clip;
    [SerializeField] private float m_Volume = 1f, m_Pitch = 1f;
    [SerializeField] private bool m_Loop, m_Mute, m_PlayOnAwake = true;
    bool m_Playing;

    public AudioClip clip { get => m_Clip; set => m_Clip = value; }
    public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
    public float pitch { get => m_Pitch; set => m_Pitch = value; }
    public bool loop { get => m_Loop; set => m_Loop = value; }
    public bool mute { get => m_Mute; set => m_Mute = value; }
    public bool playOnAwake { get => m_PlayOnAwake; set => m_PlayOnAwake = value; }
    public bool isPlaying => m_Playing;

    public void Play() => m_Playing = true;
    public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => m_Playing = true;
    public void Stop() => m_Playing = false;
    public void Pause() => m_Playing = false;
}
