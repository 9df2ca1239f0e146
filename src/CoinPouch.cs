using UnityEngine;

public class CoinPouch : MonoBehaviour
{
	private void Start()
	{

	}

	private void SpawnFreeCoins()
	{

	}

	/// <summary>
	/// Public const so every reader and writer uses the same status key.
	/// </summary>
	public const string KEY_COIN_POUCH_STATUS = "KEY_COIN_POUCH_STATUS";

	[SerializeField]
	private Transform[] m_CoinArrangements;

	[SerializeField]
	private GameObject m_CoinPrefab;
}
