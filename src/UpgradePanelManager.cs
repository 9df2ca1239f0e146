/*
 * Runs one upgrade popup, either farm or helpers. At Start it instantiates an UpgradeItemUI row
 * for each configured entry, links each row back to this panel, and hides the rows of farms not
 * present in the scene. Showing turns on an optional zoom camera and opens the popup one frame
 * later, then enables each row's button only if its cost can be paid. A purchase rechecks that
 * row, pays the coins, raises the level through UpgradeManager, tells GetUpgrades so the farm or
 * vehicle can update, and then refreshes all buttons.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System;
using MoreMountains.NiceVibrations;

public class UpgradePanelManager : MonoBehaviour
{
    [SerializeField]
    private GameObject m_PopupParent;

    [SerializeField]
    private UpgradeManager.PanelType m_PanelType;

    [SerializeField]
    private Transform m_ItemContentParent;

    [SerializeField]
    private UpgradeItemUI m_UpgradeItemPrefab;

    [SerializeField]
    private List<UpgradePanelManager.Config> m_UpgradablesToDisplay;

    private UpgradeManager m_UpgradeManager;

    private CurrencyManager m_CurrencyManager;

    private DBManager m_DBManager;

    /// <summary>
    /// Rows are in the same order as m_UpgradablesToDisplay, and the indices given to
    /// CheckForMaxUpgrade point into this list.
    /// </summary>
    private List<UpgradeItemUI> m_ItemsInPanel;

    private GameObject m_ZoomCamera;

    private void Awake()
    {
        m_ItemsInPanel = new List<UpgradeItemUI>();
    }

    /// <summary>
    /// Builds one item row per entry, then hides the rows of farms still locked and the popup.
    /// </summary>
    private void Start()
    {
        m_UpgradeManager = GameSDK.Instance.UpgradeManager;
        m_CurrencyManager = GameSDK.Instance.CurrencyManager;
        m_DBManager = GameSDK.Instance.DBManager;

        foreach (UpgradePanelManager.Config config in m_UpgradablesToDisplay)
        {
            UpgradeItemUI item = Instantiate(m_UpgradeItemPrefab, m_ItemContentParent);
            item.Upgradable = config.Upgradable;
            item.PanelManager = this;
            item.ItemTitle.text = config.Title;
            // The icon index is clamped to the last sprite; level 7 with 4 icons shows index 3.
            item.IconPlaceholder.sprite = config.HasMultipleIcons
                ? config.Icons.IconList[Mathf.Min(GetLevelOfUpgrade(config.Upgradable), config.Icons.IconList.Length - 1)]
                : config.Icon;

            m_ItemsInPanel.Add(item);
        }

        DisableItemsOfFarmAnimals();
        m_PopupParent.SetActive(false);
    }

    /// <summary>
    /// A farm counts as unlocked once its farm manager is active in the scene.
    /// </summary>
    private void DisableItemsOfFarmAnimals()
    {
        HashSet<Upgradable> unlockedFarms = new HashSet<Upgradable>();
        foreach (AnimalFarmManager farm in FindObjectsOfType<AnimalFarmManager>())
        {
            unlockedFarms.Add(farm.GetAnimalUpgradable);
        }

        foreach (UpgradeItemUI item in m_ItemsInPanel)
        {
            // This relies on enum order: every value from FARM_CHICKEN onward counts as a farm,
            // and values before it are never hidden.
            if (item.Upgradable >= Upgradable.FARM_CHICKEN && !unlockedFarms.Contains(item.Upgradable))
            {
                // Only the GameObject is hidden; ActivateItemsInPanel turns every row back on,
                // locked or not.
                item.gameObject.SetActive(false);
            }
        }
    }

    public void ActivateItemsInPanel()
    {
        foreach (UpgradeItemUI item in m_ItemsInPanel)
        {
            item.gameObject.SetActive(true);
        }
    }

    private int GetCoinsForUpgrade(Upgradable upgradable)
    {
        // The float cost is truncated to int, so -1 stays -1 and 12.7 becomes 12.
        return (int) m_UpgradeManager.GetCostOfUpgradeFor(upgradable);
    }

    private int GetLevelOfUpgrade(Upgradable upgradable)
    {
        return m_UpgradeManager.GetCurrentLevelForUpgradable(upgradable);
    }

    private void CheckInteractableStatusOnOpen()
    {
        for (int i = 0; i < m_ItemsInPanel.Count; i++)
        {
            CheckForMaxUpgrade(i);
        }
    }

    /// <summary>
    /// An item at its max level (cost -1) or dearer than the coins held can't be bought.
    /// </summary>
    private void CheckForMaxUpgrade(int i)
    {
        int cost = GetCoinsForUpgrade(m_ItemsInPanel[i].Upgradable);
        // A cost of 150 with 120 coins disables the button; a free item with cost 0 stays enabled
        // at any balance.
        m_ItemsInPanel[i].SetButtonStatus(cost >= 0 && m_CurrencyManager.GetCurrencyCount(Currencies.COINS) >= cost);
    }

    [ContextMenu("Show Panel")]
    public void ShowPopup(GameObject cam)
    {
        m_ZoomCamera = cam;
        // cam may be null, in which case the popup still opens but no camera is switched.
        if (m_ZoomCamera != null)
        {
            m_ZoomCamera.SetActive(true);
        }

        StartCoroutine(OpenPanelAfterTime());
    }

    [ContextMenu("Hide Panel")]
    public void HidePopup()
    {
        m_PopupParent.SetActive(false);
        if (m_ZoomCamera != null)
        {
            m_ZoomCamera.SetActive(false);
        }
    }

    /// <summary>
    /// Opens on the next frame, once the zoom camera has taken over.
    /// </summary>
    private IEnumerator OpenPanelAfterTime()
    {
        yield return null;

        m_PopupParent.SetActive(true);
        CheckInteractableStatusOnOpen();
    }

    public void HandleCloseBtnClick()
    {
        HidePopup();
    }

    public void HandleUpgrade(Upgradable upgradable)
    {
        int index = m_ItemsInPanel.FindIndex(item => item.Upgradable == upgradable);
        // The button state is recomputed before buying, so a stale enabled button cannot spend
        // coins the player lacks.
        CheckForMaxUpgrade(index);

        if (m_ItemsInPanel[index].CoinButton.interactable)
        {
            InternalUpgradeHandle(upgradable);
        }

        // Every row is refreshed because the coin balance, and possibly this row's max state, has
        // changed.
        CheckInteractableStatusOnOpen();
    }

    /// <summary>
    /// Pays the cost, raises the level, and lets the farm or the truck follow it.
    /// </summary>
    private void InternalUpgradeHandle(Upgradable upgradable)
    {
        // The cost is read before the level rises; paying after the increment would charge the
        // next level's price.
        m_CurrencyManager.ReduceCurrencyCountBy(Currencies.COINS, GetCoinsForUpgrade(upgradable));
        m_UpgradeManager.IncrementUpgradableLevel(upgradable);

        if (upgradable == Upgradable.VEHICLE)
            GetUpgrades.Instance.UpdateVehicleLevel();
        else
            GetUpgrades.Instance.UpdateFarmLevel(upgradable);

        HapticManager.Instance.PlayHaptic(HapticTypes.Success);
    }

    [Serializable]
    public class Config
    {
        /// <summary>
        /// When true, Icons.IconList is indexed by level and Icon is not used.
        /// </summary>
        public bool HasMultipleIcons;

        public Sprite Icon;

        public UpgradePanelManager.IconConfig Icons;

        public string Title;

        public Upgradable Upgradable;
    }

    [Serializable]
    public class IconConfig
    {
        public Sprite[] IconList;
    }
}
