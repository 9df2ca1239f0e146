/*
 * Shows each currency's balance as text on its inventory panel, reading the amount from GameSDK's
 * CurrencyManager. Awake builds a currency-to-panel lookup, Start fills every panel once, and
 * UpdateValue refreshes a single panel when called again after a change.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;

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
    private Dictionary<Currencies, InventoryPanel> m_CurrencyToInventoryDict;

    /// <summary>
    /// Coins fly into its first child.
    /// </summary>
    public Transform Bags;

    private void Awake()
    {
        m_CurrencyToInventoryDict = new Dictionary<Currencies, InventoryPanel>();
        foreach (InventoryPanel panel in m_InventoryPanels)
        {
            // Add throws if two panels share the same Currency.
            m_CurrencyToInventoryDict.Add(panel.Currency, panel);
        }
    }

    private void Start()
    {
        // Runs after Awake, so the lookup used by UpdateValue is already built.
        foreach (InventoryPanel panel in m_InventoryPanels)
        {
            UpdateValue(panel.Currency);
        }
    }

    /// <summary>
    /// Shows the currency's balance on its panel; currencies without a panel are not shown.
    /// </summary>
    public void UpdateValue(Currencies currency)
    {
        if (m_CurrencyToInventoryDict.TryGetValue(currency, out InventoryPanel panel))
        {
            // A balance of 250 is shown as "250".
            panel.CurrencyCountText.text = GameSDK.Instance.CurrencyManager.GetCurrencyCount(currency).ToString();
        }
    }
}
