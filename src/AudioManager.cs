/*
 * Plays one-shot clips from a single scene-wide instance. Animal clips are found by AnimalSounds
 * value and played on one dedicated source, and other clips are found by integer id and played on
 * the source at a bus index. Awake builds both lookup dictionaries from the serialized arrays, so
 * play calls must come after it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	private void Awake()
	{
		Instance = this;

		m_AnimalConfigToDict = new Dictionary<AnimalSounds, AnimalConfig>();
		foreach (AnimalConfig config in m_AnimalConfigs)
		{
			// Add throws on a repeated key, so two configs sharing an AnimalName, or an Id below,
			// stop Awake at that point.
			m_AnimalConfigToDict.Add(config.AnimalName, config);
		}

		m_SoundIdToConfigDict = new Dictionary<int, SoundConfig>();
		foreach (SoundConfig config in m_SoundConfigs)
		{
			m_SoundIdToConfigDict.Add(config.Id, config);
		}
	}

	public void PlayAnimalSound(AnimalSounds sound)
	{
		m_AnimalSoundsAudioSource.PlayOneShot(m_AnimalConfigToDict[sound].AnimalClip);
	}

	/// <summary>
	/// Plays the clip configured under the id on the source of the bus.
	/// </summary>
	public void PlayAudioById(int id, int bus)
	{
		m_BusAudioSources[bus].PlayOneShot(m_SoundIdToConfigDict[id].Clip);
	}

	public void SetBusPitch(int bus, float pitch)
	{
		// The pitch stays on that source and applies to every later clip played on the same bus.
		m_BusAudioSources[bus].pitch = pitch;
	}

	public static AudioManager Instance;

	/// <summary>
	/// Indices into m_BusAudioSources.
	/// </summary>
	public const int BUS_SFX = 0;
	public const int BUS_SHOP_CUE = 1;
	public const int BUS_THEME = 2;

	[SerializeField]
	private AudioSource[] m_BusAudioSources;

	[SerializeField]
	private SoundConfig[] m_SoundConfigs;

	private Dictionary<int, SoundConfig> m_SoundIdToConfigDict;

	[SerializeField]
	private AudioSource m_AnimalSoundsAudioSource;

	[SerializeField]
	private AnimalConfig[] m_AnimalConfigs;

	private Dictionary<AnimalSounds, AnimalConfig> m_AnimalConfigToDict;

	[Serializable]
	public class AnimalConfig
	{
		public AudioClip AnimalClip;

		public AnimalSounds AnimalName;
	}

	[Serializable]
	public class SoundConfig
	{
		public AudioClip Clip;

		public int Id;
	}
}
