/*
 * Cheat hook that adds 1000 coins through the currency manager, then plays a success haptic.
 */
using MoreMountains.NiceVibrations;
using UnityEngine;

public class CheatsManager : MonoBehaviour
{
    public void _CoinCheat()
    {
        GameSDK.Instance.CurrencyManager.IncrementCurrencyCountBy(Currencies.COINS, 1000);
        MMVibrationManager.Haptic(HapticTypes.Success);
    }
}
