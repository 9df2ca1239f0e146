/*
 * Checks how coins drain into a map block's price while the player stands on its trigger, and the
 * haptic played on unlock. The first test leaves the trigger partway and restarts to see that the
 * remaining price is kept. It then finishes the unlock and restarts again to read the saved state.
 */
using MoreMountains.NiceVibrations;
using UnityEngine;
using Xunit;

public class UnlockTests : GameTest
{
    int Price => int.Parse(Scene.Zone2CostText.text);

    /// <summary>
    /// Around the coin pouch, whose coins would add to the balance on the way.
    /// </summary>
    void WalkToTrigger()
    {
        Host.WalkTo(new Vector3(14f, 0f, 0f));
        Host.WalkTo(Scene.Zone2Trigger.transform.position);
    }

    [Fact]
    public void CoinsDrainIntoThePriceLeftFromTheLastRunAndTheBlockUnlocksOnceForTheNextRunToo()
    {
        Host.Run(1f);
        Currency.IncrementCurrencyCountBy(Currencies.COINS, 30);
        // Before the unlock, the marker arrow points at the block's trigger.
        Assert.Same(Scene.Zone2Trigger.transform, Scene.MarkerArrow.ArrowTargets.Peek());

        WalkToTrigger();
        Host.Run(0.3f);
        // Stepping three units back off the trigger after 0.3 seconds stops the drain partway.
        Host.WalkTo(Scene.Zone2Trigger.transform.position + Vector3.back * 3f);
        int price = Price;
        Assert.InRange(price, 1, 19);
        // Starting from 30 coins and a price of 20, what was paid plus the price left is always
        // 20: with 8 left, 12 was paid and coins are 18.
        Assert.Equal(10 + price, Coins);
        Assert.Equal(price, PlayerDataManager.PlayerData.UnlockableBlocksCost["Zone2"]);
        Host.Run(1f);
        Assert.Equal(price, Price);

        Restart();
        // Cleared so that only the unlock's haptic is counted.
        MMVibrationManager.Played.Clear();
        Assert.Equal(price, Price);
        WalkToTrigger();
        Host.Run(2f);
        Assert.Equal(10, Coins);
        Assert.Equal(IMapBlock.MapState.UNLOCKED, Scene.Zone2.CurrentStateOfMapBlock());
        Assert.False(Scene.Zone2Trigger.gameObject.activeSelf);
        Assert.True(Scene.CowFarm.gameObject.activeInHierarchy);
        // Exactly one haptic is played, of the rigid impact type.
        Assert.Single(MMVibrationManager.Played, HapticTypes.RigidImpact);
        Assert.Empty(Scene.MarkerArrow.ArrowTargets);

        Restart();
        Assert.Contains("Zone2", PlayerDataManager.PlayerData.UnlockedMapBlocks);
        Assert.Contains("Zone2", GameSDK.Instance.DBManager.GetPayload<MapManager.Payload>("Main_BlockStates", null).UnlockedMapIDs);
        Assert.Equal(IMapBlock.MapState.UNLOCKED, Scene.Zone2.CurrentStateOfMapBlock());
        Assert.Equal(10, Coins);
    }

    [Fact]
    public void WithNoCoinsNothingDrains()
    {
        Host.Run(1f);
        WalkToTrigger();
        Host.Run(1f);

        // With no coins, the price stays at its full 20.
        Assert.Equal(20, Price);
        Assert.Equal(IMapBlock.MapState.AVAILABLE_TO_UNLOCK, Scene.Zone2.CurrentStateOfMapBlock());
    }

    [Fact]
    public void TheHapticWaitsForTheVibrationSetting()
    {
        MMVibrationManager.Played.Clear();
        PlayerDataManager.UserPreferences.IsVibration = false;
        Scene.Zone2.Unlock();
        Assert.Empty(MMVibrationManager.Played);

        PlayerDataManager.UserPreferences.IsVibration = true;
        HapticManager.Instance.PlayHaptic(HapticTypes.Success);
        Assert.Single(MMVibrationManager.Played);
    }
}
