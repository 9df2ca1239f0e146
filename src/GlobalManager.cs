using UnityEngine;

/// <summary>
/// Game-wide tuning for the running and stacking upgrades. Their points are the player's coins.
/// </summary>
public class GlobalManager : MonoBehaviour
{
    public static GlobalManager Instance;

    public float baseSprintSpeed = 5f;

    public int baseStackCapacity = 10;

    public int MAX_LEVEL_RUNNING = 10;

    public int MAX_LEVEL_STACKING = 10;

    public int TotalPoints => GameSDK.Instance.CurrencyManager.GetCurrencyCount(Currencies.COINS);

    private void Awake()
    {
        Instance = this;
    }

    public void HandleSpendPointsForUpgrade(float cost)
    {
        GameSDK.Instance.CurrencyManager.ReduceCurrencyCountBy(Currencies.COINS, (int) cost);
    }
}
