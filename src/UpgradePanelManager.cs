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

    /// <summary>
    /// Each entry describes one item row to show in this panel, edited in the inspector.
    /// </summary>
    [SerializeField]
    private List<UpgradePanelManager.Config> m_UpgradablesToDisplay;

    private UpgradeManager m_UpgradeManager;

    private CurrencyManager m_CurrencyManager;

    private DBManager m_DBManager;

    /// <summary>
    /// Item rows that belong to this panel, kept for later status updates.
    /// </summary>
    private List<UpgradeItemUI> m_ItemsInPanel;

    private GameObject m_ZoomCamera;

    private void Awake()
    {
    }

    private void Start()
    {
    }

    private void DisableItemsOfFarmAnimals()
    {
    }

    public void ActivateItemsInPanel()
    {
    }

    private int GetCoinsForUpgrade(Upgradable upgradable)
    {
        return 0;
    }

    private int GetLevelOfUpgrade(Upgradable upgradable)
    {
        return 0;
    }

    private void CheckInteractableStatusOnOpen()
    {
    }

    private void CheckForMaxUpgrade(int i)
    {
    }

    [ContextMenu("Show Panel")]
    public void ShowPopup(GameObject cam)
    {
    }

    /// <summary>
    /// Lets the panel be hidden from the component's inspector menu while testing.
    /// </summary>
    [ContextMenu("Hide Panel")]
    public void HidePopup()
    {
    }

    /// <summary>
    /// Returns IEnumerator so it can run as a coroutine and wait across frames.
    /// </summary>
    private IEnumerator OpenPanelAfterTime()
    {
        yield break;
    }

    public void HandleCloseBtnClick()
    {
    }

    public void HandleUpgrade(Upgradable upgradable)
    {
    }

    private void InternalUpgradeHandle(Upgradable upgradable)
    {
    }

    /// <summary>
    /// Serializable so Unity can show and save these entries inside the inspector list.
    /// </summary>
    [Serializable]
    public class Config
    {
        public bool HasMultipleIcons;

        public Sprite Icon;

        public UpgradePanelManager.IconConfig Icons;

        public string Title;

        public Upgradable Upgradable;
    }

    /// <summary>
    /// Wrapped in its own serializable class so the sprite array shows as a nested field in the
    /// inspector.
    /// </summary>
    [Serializable]
    public class IconConfig
    {
        public Sprite[] IconList;
    }
}
