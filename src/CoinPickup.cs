using UnityEngine;
using DG.Tweening;

public class CoinPickup : MonoBehaviour
{
	private void OnEnable()
	{

	}

	public void MoveCoinToArrangement(Transform arrangementPos)
	{

	}

	public void CoinPickedByPlayer()
	{

	}

	public bool IsAvailableForPickup;

	[SerializeField]
	private Rigidbody m_CoinRB;

	[SerializeField]
	private ParticleSystem m_VFX;

	/// <summary>
	/// Static, so listeners hear every coin without holding a reference to one.
	/// </summary>
	public static CoinPickup.OnCoinPickedUpDelegate OnCoinPickedUpEvent;

	public delegate void OnCoinPickedUpDelegate();
}
