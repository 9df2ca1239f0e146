using System;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	private void Awake()
	{

	}

	public void PlayAnimalSound(AnimalSounds sound)
	{

	}

	public static AudioManager Instance;

	[SerializeField]
	private AudioSource m_AnimalSoundsAudioSource;

	[SerializeField]
	private AnimalConfig[] m_AnimalConfigs;

	/// <summary>
	/// Dictionary keys are unique, so each AnimalSounds value maps to one config.
	/// </summary>
	private Dictionary<AnimalSounds, AnimalConfig> m_AnimalConfigToDict;

	/// <summary>
	/// Serializable so each entry is editable in the Inspector array.
	/// </summary>
	[Serializable]
	public class AnimalConfig
	{
		public AudioClip AnimalClip;

		public AnimalSounds AnimalName;
	}
}
