using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;

/// <summary>
/// Keeps each currency's on-screen count panel, keyed by currency for lookup.
/// </summary>
public class InventoryPanelManager : MonoBehaviour
{
    [Serializable]
    public class InventoryPanel
    {
        public Currencies Currency;
        public GameObject LayoutPanel;
        public TMP_Text CurrencyCountText;
    }
    
    [SerializeField]
    private InventoryPanel[] m_InventoryPanels;
    /// <summary>
    /// Lookup over m_InventoryPanels by Currency.
    /// </summary>
    private Dictionary<Currencies, InventoryPanel> m_CurrencyToInventoryDict;
}
