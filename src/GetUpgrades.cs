/*
 * Singleton link between UpgradeManager and the objects that react to upgrades. It reads vehicle
 * and farm levels, keeps the vehicle level in PlayerPrefs and raises events so listeners can
 * refresh. Instance is set in Awake and the manager is fetched in Start, so the level getters need
 * Start to have run first.
 */
using UnityEngine;

public class GetUpgrades : MonoBehaviour
{
    /// <summary>
    /// The truck reads its level under this key.
    /// </summary>
    private const string KEY_VEHICLE_UPGRADE_NUMBER = "KEY_VEHICLE_UPGRADE_NUMBER";

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        m_UpgradeManager = GameSDK.Instance.UpgradeManager;
    }

    public int GetVehicleLevel()
    {
        return m_UpgradeManager.GetCurrentLevelForUpgradable(Upgradable.VEHICLE);
    }

    public void UpdateVehicleLevel()
    {
        // The new level is saved before the event fires, so listeners see the stored value.
        PlayerPrefs.SetInt(KEY_VEHICLE_UPGRADE_NUMBER, GetVehicleLevel());
        // The null-conditional invoke means an upgrade with no subscribers simply raises nothing.
        OnVehicleUpgradeEvent?.Invoke();
    }

    public int GetFarmLevel(Upgradable animalUpgradable)
    {
        return m_UpgradeManager.GetCurrentLevelForUpgradable(animalUpgradable);
    }

    public void UpdateFarmLevel(Upgradable upgradableType)
    {
        OnFarmUpgradedEvent?.Invoke(upgradableType);
    }

    public static GetUpgrades Instance;

    private UpgradeManager m_UpgradeManager;

    public GetUpgrades.OnFarmUpgradedDelegate OnFarmUpgradedEvent;

    public GetUpgrades.OnVehicleUpgradeDelegate OnVehicleUpgradeEvent;

    public delegate void OnFarmUpgradedDelegate(Upgradable upgradableType);

    public delegate void OnVehicleUpgradeDelegate();
}
