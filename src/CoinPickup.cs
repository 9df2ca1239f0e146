using UnityEngine;
using DG.Tweening;

public class CoinPickup : MonoBehaviour
{
	private void OnEnable()
	{
		IsAvailableForPickup = false;
	}

	public void SetCurrencyType(Currencies currency)
	{
		m_Currency = currency;
	}

	/// <summary>
	/// The coin hops onto its place and can be picked up once it lands.
	/// </summary>
	public void MoveCoinToArrangement(Transform arrangementPos)
	{
		m_CoinRB.isKinematic = true;
		transform.DOJump(arrangementPos.position, 2f, 1, 0.5f).OnComplete(() =>
		{
			IsAvailableForPickup = true;
		});
	}

	public void CoinPickedByPlayer()
	{
		if (!IsAvailableForPickup)
			return;

		IsAvailableForPickup = false;
		ParticlesManager.Instance.SpawnParticle(Particles.COIN_PICKUP, transform.position);
		OnCoinPickedUpEvent?.Invoke();
		// The icon only flies to the counter; the balance is raised by the listeners above.
		GameSDK.Instance.CurrencyManager.MoveToCanvas(m_Currency, transform, 1);
		gameObject.SetActive(false);
	}

	public bool IsAvailableForPickup;

	[SerializeField]
	private Rigidbody m_CoinRB;

	[SerializeField]
	private ParticleSystem m_VFX;

	private Currencies m_Currency;

	/// <summary>
	/// Static, so listeners hear every coin without holding a reference to one.
	/// </summary>
	public static CoinPickup.OnCoinPickedUpDelegate OnCoinPickedUpEvent;

	public delegate void OnCoinPickedUpDelegate();
}
