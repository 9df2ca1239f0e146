/*
 * Animates currency icons between world transforms and each currency's UI panel, keeping a
 * reusable pool of CurrencyItem objects per currency. Awake builds a currency-to-config lookup,
 * and each Move method asks SpawnCurrencyItem for one active icon per unit of count, then starts
 * its flight with that currency's panel transform. SpawnCurrencyItem writes the chosen config into
 * a shared field that the Move methods read right after each call.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Lean.Touch;
using MoreMountains.NiceVibrations;
using UnityEngine;

public class CurrencyMover : MonoBehaviour
{
	[SerializeField]
	private List<CurrencyMover.Config> m_Configs;
	[SerializeField]
	private Transform m_PoolParent;
	private Dictionary<Currencies, CurrencyMover.Config> m_CurrencyToConfigDict;
	private CurrencyMover.Config m_CurrentCurrencyConfig;
	private float waitTime;
	private WaitForSeconds delay;

	private void Awake()
	{
		m_CurrencyToConfigDict = new Dictionary<Currencies, CurrencyMover.Config>();
		foreach (CurrencyMover.Config config in m_Configs)
		{
			// Add throws if two configs share the same Currency.
			m_CurrencyToConfigDict.Add(config.Currency, config);
		}
	}

	/// <summary>
	/// Icons fly from the world position to the currency's panel.
	/// </summary>
	public void MoveToCanvas(Currencies currency, Transform fromPosition, int count)
	{
		// A count of zero or less spawns nothing.
		for (int i = 0; i < count; i++)
		{
			SpawnCurrencyItem(currency).SetupCurrencyToCanvas(fromPosition, m_CurrentCurrencyConfig.UIPanelImage);
		}
	}

	public void MoveFromCanvas(Currencies currency, Transform toPosition, int count)
	{
		for (int i = 0; i < count; i++)
		{
			SpawnCurrencyItem(currency).SetupCurrencyFromCanvas(m_CurrentCurrencyConfig.UIPanelImage, toPosition);
		}
	}

	public void MoveCoinsFrom3DWorldToCanvas(Currencies currency, Transform fromPosition, int count)
	{
		for (int i = 0; i < count; i++)
		{
			SpawnCurrencyItem(currency).SetupCurrenyToBag(fromPosition, m_CurrentCurrencyConfig.UIPanelImage, false);
		}
	}

	/// <summary>
	/// Reuses an inactive icon of the currency's pool, or adds a new one to it.
	/// </summary>
	private CurrencyItem SpawnCurrencyItem(Currencies currency)
	{
		// The indexer throws KeyNotFoundException for a currency with no config.
		m_CurrentCurrencyConfig = m_CurrencyToConfigDict[currency];

		// Only an inactive GameObject counts as free for reuse.
		CurrencyItem item = m_CurrentCurrencyConfig.PoolList.Find(pooledItem => !pooledItem.gameObject.activeSelf);
		if (item == null)
		{
			// New instances are parented under m_PoolParent and added to the list so later calls
			// can reuse them.
			item = Instantiate(m_CurrentCurrencyConfig.CurrencyPrefab, m_PoolParent);
			m_CurrentCurrencyConfig.PoolList.Add(item);
		}

		// Activating here makes the next Find skip this item, so each pass of a Move loop gets a
		// distinct icon.
		item.gameObject.SetActive(true);
		return item;
	}
	
	[Serializable]
	public class Config
	{
		public Currencies Currency;
		public CurrencyItem CurrencyPrefab;
		public List<CurrencyItem> PoolList;
		public Transform UIPanelImage;
	}
}
