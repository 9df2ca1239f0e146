using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeItemUI : MonoBehaviour
{
    /// <summary>
    /// Assigned from outside, per item, to bind this row to one upgradable.
    /// </summary>
    public Upgradable Upgradable { get; set; }

    private void Start()
    {
    }

    public void HandleUpgradeBtnClick()
    {
    }

    private void UpdateUI()
    {
    }

    public void SetButtonStatus(bool status)
    {
    }

    public Image IconPlaceholder;

    public TextMeshProUGUI ItemTitle;

    public TextMeshProUGUI ItemLevelPlaceholder;

    public TextMeshProUGUI CoinTextPlaceholder;

    public Button CoinButton;

    /// <summary>
    /// Hidden in the inspector because it is assigned from code, not in the scene.
    /// </summary>
    [HideInInspector]
    public UpgradePanelManager PanelManager;

    private UpgradeManager m_UpgradeManager;

    private CurrencyManager m_CurrencyManager;
}
