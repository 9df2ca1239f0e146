/*
 * Keeps each currency's count in a dictionary loaded from PlayerPrefs, and writes every change
 * back to PlayerPrefs and to the inventory panel display. Init must run before any count is read
 * or changed. The Move methods pass coin animations on to the CurrencyMover.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class CurrencyManager : MonoBehaviour
{
    public const string KEY_PREFIX_CURRENCY_MANAGER_CURRENCY_COUNT = "KEY_PREFIX_CURRENCY_MANAGER_CURRENCY_COUNT_";

    /// <summary>
    /// Filled only by FetchCurrencies, with one entry for each currency in
    /// Constants.CURRENCIES_LIST.
    /// </summary>
    private Dictionary<Currencies, int> m_CurrencyToCountDict;

    [SerializeField]
    private InventoryPanelManager m_InventoryManager;
    [SerializeField]
    private CurrencyMover m_CurrencyMover;
    [SerializeField]
    private bool m_MoveToBag;


    private Transform m_BagTransform;

    public void Init()
    {
        // Replaces any inventory manager set in the Inspector with the one found in the scene.
        m_InventoryManager = FindObjectOfType<InventoryPanelManager>();
        FetchCurrencies();
    }

    private void FetchCurrencies()
    {
        m_CurrencyToCountDict = new Dictionary<Currencies, int>();
        foreach (Currencies currency in Constants.CURRENCIES_LIST)
            m_CurrencyToCountDict[currency] = PlayerPrefs.GetInt(GetDBKey(currency), 0);
    }

    private void Start()
    {
        // Caches the first child under the inventory panel's Bags.
        m_BagTransform = m_InventoryManager.Bags.GetChild(0).transform;
    }

    public void MoveToCanvas(Currencies currency, Transform fromPosition, int count)
    {
        m_CurrencyMover.MoveToCanvas(currency, fromPosition, count);
    }
    public void MoveFromCanvas(Currencies currency, Transform toPosition, int count)
    {
        m_CurrencyMover.MoveFromCanvas(currency, toPosition, count);
    }
    public void MoveCoinToCanvas(Currencies currency, Transform fromPosition, int count)
    {
         m_CurrencyMover.MoveCoinsFrom3DWorldToCanvas(currency, fromPosition, count);
    }

    public int GetCurrencyCount(Currencies currency)
    {
        // Throws if Init has not run or the currency is not in Constants.CURRENCIES_LIST.
        return m_CurrencyToCountDict[currency];
    }
    /// <summary>
    /// The in-memory value is updated first, so the panel refresh and the saved value both use the
    /// new count.
    /// </summary>
    public void SetCurrencyCount(Currencies currency, int value)
    {
        m_CurrencyToCountDict[currency] = value;

        m_InventoryManager.UpdateValue(currency);
        PlayerPrefs.SetInt(GetDBKey(currency), value);
    }

    public void IncrementCurrencyCountBy(Currencies currency, int value)
    {
        // Increment and Reduce read the current count and write it back through SetCurrencyCount,
        // so the display and storage stay in step.
        SetCurrencyCount(currency, GetCurrencyCount(currency) + value);
    }
    public void ReduceCurrencyCountBy(Currencies currency, int value)
    {
        SetCurrencyCount(currency, GetCurrencyCount(currency) - value);


    }

    private string GetDBKey(Currencies currency)
    {
        // For Currencies.COINS the key is the prefix followed by COINS.
        return KEY_PREFIX_CURRENCY_MANAGER_CURRENCY_COUNT + currency.ToString();
    }

    private void Update()
    {
        
    }
}
