using System;
using System.Collections.Generic;
using DG.Tweening;
using Lean.Touch;
using MoreMountains.NiceVibrations;
using UnityEngine;

/// <summary>
/// Per-currency settings for flying icons: each currency has its prefab, a reusable pool list and
/// the panel the icons fly to.
/// </summary>
public class CurrencyMover : MonoBehaviour
{
	[SerializeField]
	private List<CurrencyMover.Config> m_Configs;
	[SerializeField]
	private Transform m_PoolParent;
	/// <summary>
	/// Lookup by currency over m_Configs.
	/// </summary>
	private Dictionary<Currencies, CurrencyMover.Config> m_CurrencyToConfigDict;
	private CurrencyMover.Config m_CurrentCurrencyConfig;
	private float waitTime;
	private WaitForSeconds delay;
	
	[Serializable]
	public class Config
	{
		public Currencies Currency;
		public CurrencyItem CurrencyPrefab;
		public List<CurrencyItem> PoolList;
		public Transform UIPanelImage;
	}
}
