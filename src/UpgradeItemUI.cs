/*
 * One row of an upgrade panel for a single Upgradable. The panel instantiates it and sets
 * Upgradable and PanelManager. Start then wires the coin button and fills in the level and price
 * texts. A click hands the purchase to the panel and redraws the row.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeItemUI : MonoBehaviour
{
    public Upgradable Upgradable { get; set; }

    private void Start()
    {
        m_UpgradeManager = GameSDK.Instance.UpgradeManager;
        m_CurrencyManager = GameSDK.Instance.CurrencyManager;

        CoinButton.onClick.AddListener(HandleUpgradeBtnClick);
        UpdateUI();
    }

    public void HandleUpgradeBtnClick()
    {
        PanelManager.HandleUpgrade(Upgradable);
        UpdateUI();
    }

    private void UpdateUI()
    {
        float cost = m_UpgradeManager.GetCostOfUpgradeFor(Upgradable);

        ItemLevelPlaceholder.text = $"LVL {m_UpgradeManager.GetCurrentLevelForUpgradable(Upgradable)}";
        // A negative cost is the manager's max-level signal and shows as MAX; a free item shows 0.
        CoinTextPlaceholder.text = cost < 0f ? "MAX" : cost.ToString();
    }

    public void SetButtonStatus(bool status)
    {
        CoinButton.interactable = status;
    }

    public Image IconPlaceholder;

    public TextMeshProUGUI ItemTitle;

    public TextMeshProUGUI ItemLevelPlaceholder;

    public TextMeshProUGUI CoinTextPlaceholder;

    public Button CoinButton;

    [HideInInspector]
    public UpgradePanelManager PanelManager;

    private UpgradeManager m_UpgradeManager;

    private CurrencyManager m_CurrencyManager;
}
