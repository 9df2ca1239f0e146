/*
 * Spawns coins at the pouch, one for each arrangement transform, and sends each one hopping to its
 * point. A PlayerPrefs flag stored after spawning keeps this from happening again.
 */
using UnityEngine;

public class CoinPouch : MonoBehaviour
{
	/// <summary>
	/// The free coins come on the first launch only.
	/// </summary>
	private void Start()
	{
		// A missing key reads as 0, so a fresh install spawns the coins.
		if (PlayerPrefs.GetInt(KEY_COIN_POUCH_STATUS, 0) == 0)
		{
			SpawnFreeCoins();
			PlayerPrefs.SetInt(KEY_COIN_POUCH_STATUS, 1);
		}
	}

	private void SpawnFreeCoins()
	{
		foreach (Transform arrangement in m_CoinArrangements)
		{
			GameObject coin = Instantiate(m_CoinPrefab, transform.position, Quaternion.identity);
			coin.GetComponent<CoinPickup>().MoveCoinToArrangement(arrangement);
		}
	}

	public const string KEY_COIN_POUCH_STATUS = "KEY_COIN_POUCH_STATUS";

	[SerializeField]
	private Transform[] m_CoinArrangements;

	[SerializeField]
	private GameObject m_CoinPrefab;
}
