/*
 * Plays the smoke ring particle system when an animation event calls it.
 */
using UnityEngine;

public class FertiliserAnimEvents : MonoBehaviour
{
	public void _PlaySmokeRingEvent()
	{
		m_SmokeRingVFX.Play();
	}

	[SerializeField]
	private ParticleSystem m_SmokeRingVFX;
}
