/*
 * Holds each upgradable's config and current level, loads saved levels through DBManager and
 * writes them all back after every raise. Init must run before any query: it builds the config map
 * from UpgradeData and then restores levels. Every lookup indexes those dictionaries directly, so
 * an upgradable absent from the configs throws KeyNotFoundException. It also prices the next level
 * from the config's growth function, and sends popup show and hide calls to the farm or helpers
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpgradeManager : MonoBehaviour
{
    [SerializeField]
    private UpgradeData m_UpgradeData;

    [SerializeField]
    private UpgradePanelManager m_FarmsPanel;

    [SerializeField]
    private UpgradePanelManager m_HelpersPanel;

    /// <summary>
    /// Filled once in Init; its keys decide which upgradables get a level at all.
    /// </summary>
    private Dictionary<Upgradable, UpgradeData.Config> m_UpgradableToConfig;

    /// <summary>
    /// Payloads are replaced, never mutated, when a level rises.
    /// </summary>
    private Dictionary<Upgradable, UpgradeManager.Payload> m_UpgradableToPayload;

    private DBManager m_DBManager;

    /// <summary>
    /// Key of the saved levels; DBManager's dump reads them under it.
    /// </summary>
    private const string UPGRADE_STATE_KEY = "UPGRADE";

    public UpgradeData.Config ConfigForUpgradable(Upgradable upgradable)
    {
        return m_UpgradableToConfig[upgradable];
    }

    public UpgradeManager.Payload PayloadForUpgradable(Upgradable upgradable)
    {
        return m_UpgradableToPayload[upgradable];
    }

    public UpgradePanelManager FarmUpgradesPanel
    {
        get
        {
            return m_FarmsPanel;
        }
    }

    public UpgradePanelManager HelperUpgradesPanel
    {
        get
        {
            return m_HelpersPanel;
        }
    }

    public void Init()
    {
        m_DBManager = GameSDK.Instance.DBManager;

        m_UpgradableToConfig = new Dictionary<Upgradable, UpgradeData.Config>();
        foreach (UpgradeData.Config config in m_UpgradeData.UpgradeConfigs)
        {
            // Add throws on a duplicate Upgradable, so each one may appear only once in
            // UpgradeConfigs.
            m_UpgradableToConfig.Add(config.Upgradable, config);
        }

        // Restoring reads the config map's keys, so it has to come after the loop.
        _RestoreUpgradables();
    }

    /// <summary>
    /// Every configured upgradable gets its saved level, or level 0 if none was saved.
    /// </summary>
    private void _RestoreUpgradables()
    {
        Dictionary<Upgradable, UpgradeManager.Payload> savedPayloads = m_DBManager.GetPayload(UPGRADE_STATE_KEY, new Dictionary<Upgradable, UpgradeManager.Payload>());

        m_UpgradableToPayload = new Dictionary<Upgradable, UpgradeManager.Payload>();
        // The loop walks config keys rather than saved keys, so saved levels of upgradables no
        // longer configured are dropped.
        foreach (Upgradable upgradable in m_UpgradableToConfig.Keys)
        {
            m_UpgradableToPayload[upgradable] = savedPayloads.TryGetValue(upgradable, out UpgradeManager.Payload payload)
                                                    ? payload
                                                    : GetDefaultPayload();
        }
    }

    /// <summary>
    /// Raises the level by one, up to MaxUpgradeLevel, and saves every level.
    /// </summary>
    public void IncrementUpgradableLevel(Upgradable upgradable)
    {
        int currentLevel = GetCurrentLevelForUpgradable(upgradable);
        // With MaxUpgradeLevel 5, level 4 rises to 5, and any later call returns without saving.
        if (currentLevel >= ConfigForUpgradable(upgradable).MaxUpgradeLevel)
            return;

        m_UpgradableToPayload[upgradable] = GetNewPayloadWithLevel(currentLevel + 1);
        // The whole map is saved, not just the entry that changed.
        m_DBManager.SetPayload(UPGRADE_STATE_KEY, m_UpgradableToPayload);
    }

    public UpgradeManager.Payload GetCurrentPayloadOfUpgradable(Upgradable upgradable)
    {
        return PayloadForUpgradable(upgradable);
    }

    public int GetCurrentLevelForUpgradable(Upgradable upgradable)
    {
        return PayloadForUpgradable(upgradable).CurrentLevel;
    }

    /// <summary>
    /// Prices the next level: StartingCost grown by the config's function, so level 0 costs
    /// StartingCost. Returns 0 for an item without cost and -1 at the max level.
    /// </summary>
    public float GetCostOfUpgradeFor(Upgradable upgradable)
    {
        UpgradeData.Config config = ConfigForUpgradable(upgradable);
        int currentLevel = GetCurrentLevelForUpgradable(upgradable);

        // This check comes first, so a maxed item returns -1 even when it has no cost.
        if (currentLevel >= config.MaxUpgradeLevel)
            return -1f;

        if (!config.HasCost)
            return 0f;

        // The linear formula gets the current level, while the exponential one gets level plus one
        // and is rounded; at level 2, linear receives 2 and exponential receives 3.
        if (config.GrowthFunction == GrowthFunction.Linear)
            return CostFunctions.LinearCost(config.StartingCost, currentLevel, config.LinearRate);

        return Mathf.Round(CostFunctions.ExponentialCost(config.StartingCost, currentLevel + 1, config.GrowthRate));
    }

    public void ShowPopup(UpgradeManager.PanelType type, GameObject cam)
    {
        PanelOfType(type).ShowPopup(cam);
    }

    public void HidePopup(UpgradeManager.PanelType type)
    {
        PanelOfType(type).HidePopup();
    }

    private UpgradePanelManager PanelOfType(UpgradeManager.PanelType type)
    {
        // Any value other than FARM picks the helpers panel.
        return type == UpgradeManager.PanelType.FARM ? m_FarmsPanel : m_HelpersPanel;
    }

    private UpgradeManager.Payload GetDefaultPayload()
    {
        return GetNewPayloadWithLevel(0);
    }

    private UpgradeManager.Payload GetNewPayloadWithLevel(int level)
    {
        return new UpgradeManager.Payload() { CurrentLevel = level };
    }

    public enum PanelType
    {
        FARM = 0,
        HELPERS = 1
    }

    /// <summary>
    /// Only the level is stored; this is the type DBManager saves under UPGRADE_STATE_KEY.
    /// </summary>
    public class Payload
    {
        public int CurrentLevel;
    }
}
