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
    /// Dictionary keys are unique, so each Upgradable maps to exactly one config; adding a key
    /// twice throws.
    /// </summary>
    private Dictionary<Upgradable, UpgradeData.Config> m_UpgradableToConfig;

    /// <summary>
    /// Holds per-upgradable state, kept separate from the static config data.
    /// </summary>
    private Dictionary<Upgradable, UpgradeManager.Payload> m_UpgradableToPayload;

    private DBManager m_DBManager;

    public UpgradeData.Config ConfigForUpgradable(Upgradable upgradable)
    {
        return null;
    }

    public UpgradeManager.Payload PayloadForUpgradable(Upgradable upgradable)
    {
        return null;
    }

    public UpgradePanelManager FarmUpgradesPanel
    {
        get
        {
            return default(UpgradePanelManager);
        }
    }

    public UpgradePanelManager HelperUpgradesPanel
    {
        get
        {
            return default(UpgradePanelManager);
        }
    }

    public void Init()
    {
    }

    private void _RestoreUpgradables()
    {
    }

    public void IncrementUpgradableLevel(Upgradable upgradable)
    {
    }

    /// <summary>
    /// Payload is a class, so a returned instance is a reference; changing it changes the state
    /// held here.
    /// </summary>
    public UpgradeManager.Payload GetCurrentPayloadOfUpgradable(Upgradable upgradable)
    {
        return default(UpgradeManager.Payload);
    }

    public int GetCurrentLevelForUpgradable(Upgradable upgradable)
    {
        return 0;
    }

    public float GetCostOfUpgradeFor(Upgradable upgradable)
    {
        return 0f;
    }

    public void ShowPopup(UpgradeManager.PanelType type, GameObject cam)
    {
    }

    public void HidePopup(UpgradeManager.PanelType type)
    {
    }

    private UpgradeManager.Payload GetDefaultPayload()
    {
        return default(UpgradeManager.Payload);
    }

    private UpgradeManager.Payload GetNewPayloadWithLevel(int level)
    {
        return default(UpgradeManager.Payload);
    }

    /// <summary>
    /// Unity serializes enums as their integer value, so panels saved with FARM = 0 or HELPERS = 1
    /// change meaning if these numbers are reordered.
    /// </summary>
    public enum PanelType
    {
        FARM = 0,
        HELPERS = 1
    }

    /// <summary>
    /// Mutable holder for the saved level of one upgradable.
    /// </summary>
    public class Payload
    {
        public int CurrentLevel;
    }
}
