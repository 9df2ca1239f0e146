using UnityEngine;

public class GetUpgrades : MonoBehaviour
{
    private void Awake()
    {
    }

    private void Start()
    {
    }

    public int GetVehicleLevel()
    {
        return 0;
    }

    public void UpdateVehicleLevel()
    {
    }

    public int GetFarmLevel(Upgradable animalUpgradable)
    {
        return 0;
    }

    public void UpdateFarmLevel(Upgradable upgradableType)
    {
    }

    /// <summary>
    /// Static reference, so other components can reach this one without a scene lookup.
    /// </summary>
    public static GetUpgrades Instance;

    private UpgradeManager m_UpgradeManager;

    /// <summary>
    /// A public delegate field, so any class can assign or invoke it; subscribe with += so other
    /// listeners are not replaced.
    /// </summary>
    public GetUpgrades.OnFarmUpgradedDelegate OnFarmUpgradedEvent;

    public GetUpgrades.OnVehicleUpgradeDelegate OnVehicleUpgradeEvent;

    /// <summary>
    /// Listeners get the upgraded type and can ignore upgrades that do not concern them.
    /// </summary>
    public delegate void OnFarmUpgradedDelegate(Upgradable upgradableType);

    public delegate void OnVehicleUpgradeDelegate();
}
