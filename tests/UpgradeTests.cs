/*
 * Checks the upgrade panel, the cost rules of the upgrade manager, and the progression upgrades
 * for running and stacking. The panel tests walk into the upgrade zone and find each shown item by
 * its upgradable. They press its coin button and read coins, levels, the truck's model and the
 * chicken farm's ground. The progression tests call the handler for each upgrade type directly.
 * They read coins, saved levels, speed, stack cap and the events heard, which listeners added
 * through Listen record in order.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class UpgradeTests : GameTest
{
    /// <summary>
    /// Returns null when the panel shows no item for that upgradable.
    /// </summary>
    static UpgradeItemUI Item(Upgradable upgradable) =>
        System.Array.Find(Object.FindObjectsOfType<UpgradeItemUI>(), item => item.Upgradable == upgradable);

    static int Level(Upgradable upgradable) => GameSDK.Instance.UpgradeManager.GetCurrentLevelForUpgradable(upgradable);

    static void Click(Upgradable upgradable)
    {
        Item(upgradable).CoinButton.onClick.Invoke();
        // A frame runs after the click so the panel and the scene can react before the next check.
        Host.Frame();
    }

    /// <summary>
    /// The ground objects are indexed by the farm's level, and the tests expect only the current
    /// one to be active.
    /// </summary>
    GameObject Ground(int level) => GameScene.Get<GameObject[]>(Scene.ChickenFarm, "m_FarmGroundLevels")[level];

    [Fact]
    public void BuyingInThePanelPaysRaisesAndSavesTheLevelAndTheFarmAndTruckFollow()
    {
        Host.Run(1f);
        Currency.IncrementCurrencyCountBy(Currencies.COINS, 150);
        Host.WalkTo(Scene.UpgradeZone.transform.position);
        Host.Run(0.1f);

        // At first the panel offers the vehicle and the chicken farm only, in that order.
        Assert.Equal(new[] { Upgradable.VEHICLE, Upgradable.FARM_CHICKEN }, System.Array.ConvertAll(Object.FindObjectsOfType<UpgradeItemUI>(), item => item.Upgradable));
        Assert.Equal("LVL 0", Item(Upgradable.VEHICLE).ItemLevelPlaceholder.text);
        Assert.Equal("50", Item(Upgradable.VEHICLE).CoinTextPlaceholder.text);

        Click(Upgradable.VEHICLE);
        Click(Upgradable.FARM_CHICKEN);
        // The vehicle costs 50, so the farm cost the other 50 of the 100 spent; the farm's next
        // price of 200 is beyond the 50 left.
        Assert.Equal(50, Coins);
        Assert.Equal(1, Level(Upgradable.VEHICLE));
        Assert.Equal("200", Item(Upgradable.FARM_CHICKEN).CoinTextPlaceholder.text);
        // The truck's level 1 shows its second model.
        Assert.True(GameScene.Get<GameObject[]>(Scene.Truck, "m_DifferentVehicleModels")[1].activeSelf);
        Assert.True(Ground(1).activeSelf);
        Assert.False(Ground(0).activeSelf);

        // The truck is at its last model; the farm's next level costs more than is left.
        Assert.Equal("MAX", Item(Upgradable.VEHICLE).CoinTextPlaceholder.text);
        Assert.False(Item(Upgradable.VEHICLE).CoinButton.interactable);
        Assert.False(Item(Upgradable.FARM_CHICKEN).CoinButton.interactable);
        // Clicks on disabled buttons change neither coins nor levels.
        Click(Upgradable.VEHICLE);
        Click(Upgradable.FARM_CHICKEN);
        Assert.Equal(50, Coins);
        Assert.Equal(1, Level(Upgradable.VEHICLE));
        Assert.Equal(1, Level(Upgradable.FARM_CHICKEN));

        Host.WalkTo(Vector3.zero);
        // Leaving the zone closes the panel, so no items remain.
        Assert.Empty(Object.FindObjectsOfType<UpgradeItemUI>());

        Restart();
        Host.Run(0.1f);
        Assert.Equal(1, Level(Upgradable.VEHICLE));
        Assert.Equal(1, Level(Upgradable.FARM_CHICKEN));
        Assert.True(Ground(1).activeSelf);
    }

    [Fact]
    public void ALockedFarmsItemComesBackWithItsBlock()
    {
        Host.Run(1f);
        Scene.Zone2.Unlock();
        Host.WalkTo(Scene.UpgradeZone.transform.position);
        Host.Run(0.1f);

        // The cow farm's item appears once its block, Zone2, is unlocked.
        Assert.NotNull(Item(Upgradable.FARM_COW));
    }

    [Fact]
    public void CostsGrowByTheirFunctionAndItemsWithoutCostAreFree()
    {
        UpgradeData.Config config = GameSDK.Instance.UpgradeManager.ConfigForUpgradable(Upgradable.HELPER_1);
        // With linear growth, the cost goes from 50 at level 0 to 75 at level 1.
        config.GrowthFunction = GrowthFunction.Linear;
        Assert.Equal(50f, GameSDK.Instance.UpgradeManager.GetCostOfUpgradeFor(Upgradable.HELPER_1));
        GameSDK.Instance.UpgradeManager.IncrementUpgradableLevel(Upgradable.HELPER_1);
        Assert.Equal(75f, GameSDK.Instance.UpgradeManager.GetCostOfUpgradeFor(Upgradable.HELPER_1));

        // Without a cost, the upgrade is free whatever its level.
        config.HasCost = false;
        Assert.Equal(0f, GameSDK.Instance.UpgradeManager.GetCostOfUpgradeFor(Upgradable.HELPER_1));
    }
}

public class ProgressionUpgradeTests : GameTest
{
    /// <summary>
    /// Events in the order they were heard; each listener appends the event it was registered for.
    /// </summary>
    readonly List<Events> m_Heard = new List<Events>();

    void Listen(params Events[] events)
    {
        foreach (Events heard in events)
            EventManager.StartListening(heard, () => m_Heard.Add(heard));
    }

    [Fact]
    public void PayingRaisesTheRunningSpeedAndTheStackCapacity()
    {
        Host.Run(1f);
        Currency.IncrementCurrencyCountBy(Currencies.COINS, 1000);

        ProgresionUpgradesManager.Instance._HandleUpgrade(ProgresionUpgradesManager.ProgressionUpgradeType.RUNNING);
        ProgresionUpgradesManager.Instance._HandleUpgrade(ProgresionUpgradesManager.ProgressionUpgradeType.STACKING);

        // The two purchases together take 200 of the 1000 coins.
        Assert.Equal(800, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt(ProgresionUpgradesManager.KEY_UPGRADE_LEVEL_SPRINTSPEED));
        Assert.Equal(1, PlayerPrefs.GetInt(ProgresionUpgradesManager.KEY_UPGRADE_LEVEL_STACKING));
        Assert.Equal("1", GameScene.Get<TMPro.TMP_Text>(ProgresionUpgradesManager.Instance, "m_Text_RunningLevel").text);
        // Running level 1 gives a speed of 5.05, and stacking level 1 raises the cap from ten to
        // 11.
        Assert.Equal(5.05f, Scene.Player.MovementHandler.m_MoveSpeed, 3);
        Assert.Equal(11, GameScene.Get<int>(Scene.Player.PlayerStackManager, "m_MaxStackCounter"));
    }

    [Fact]
    public void BuyingTheLastLevelMovesTheSlidersWithNoMaxedEvent()
    {
        // Each level is saved one below its cap before the restart, so the purchase reaches the
        // last level.
        PlayerPrefs.SetInt(ProgresionUpgradesManager.KEY_UPGRADE_LEVEL_SPRINTSPEED, GlobalManager.Instance.MAX_LEVEL_RUNNING - 1);
        PlayerPrefs.SetInt(ProgresionUpgradesManager.KEY_UPGRADE_LEVEL_STACKING, GlobalManager.Instance.MAX_LEVEL_STACKING - 1);
        Restart();
        Host.Run(1f);
        Listen(Events.SHOP_UPGRADE_ALREADY_MAXED, Events.SHOP_UPGRADE_RUNNING, Events.SHOP_UPGRADE_STACKING);
        Currency.IncrementCurrencyCountBy(Currencies.COINS, 100000);
        UnityEngine.UI.Slider running = GameScene.Get<UnityEngine.UI.Slider>(ProgresionUpgradesManager.Instance, "m_RunningSlider");
        UnityEngine.UI.Slider stacking = GameScene.Get<UnityEngine.UI.Slider>(ProgresionUpgradesManager.Instance, "m_StackingSlider");

        ProgresionUpgradesManager.Instance._HandleUpgrade(ProgresionUpgradesManager.ProgressionUpgradeType.RUNNING);
        ProgresionUpgradesManager.Instance._HandleUpgrade(ProgresionUpgradesManager.ProgressionUpgradeType.STACKING);
        Host.Run(1f);

        // No already-maxed event is heard, only the two purchase events.
        Assert.Equal(new[] { Events.SHOP_UPGRADE_RUNNING, Events.SHOP_UPGRADE_STACKING }, m_Heard);
        Assert.Equal(running.maxValue, running.value);
        Assert.Equal(stacking.maxValue, stacking.value);
    }

    [Fact]
    public void AtTheCapOrWithoutCoinsTheErrorEventAndNoChange()
    {
        Listen(Events.SHOP_UPGRADE_ALREADY_MAXED, Events.SHOP_UPGRADE_ERROR_NOT_ENOUGH_POINTS);
        // The running level is set at its cap without a restart; the handler still reads it and
        // reports the upgrade as maxed.
        PlayerPrefs.SetInt(ProgresionUpgradesManager.KEY_UPGRADE_LEVEL_SPRINTSPEED, GlobalManager.Instance.MAX_LEVEL_RUNNING);
        Currency.IncrementCurrencyCountBy(Currencies.COINS, 99);

        ProgresionUpgradesManager.Instance._HandleUpgrade(ProgresionUpgradesManager.ProgressionUpgradeType.RUNNING);
        ProgresionUpgradesManager.Instance._HandleUpgrade(ProgresionUpgradesManager.ProgressionUpgradeType.STACKING);

        Assert.Equal(new[] { Events.SHOP_UPGRADE_ALREADY_MAXED, Events.SHOP_UPGRADE_ERROR_NOT_ENOUGH_POINTS }, m_Heard);
        Assert.Equal(99, Coins);
        // Ninety-nine coins are not enough for the stacking upgrade, so its level stays at 0.
        Assert.Equal(0, PlayerPrefs.GetInt(ProgresionUpgradesManager.KEY_UPGRADE_LEVEL_STACKING));
        // The expected error line is taken out of the log, because disposal fails the test on any
        // line starting with ERROR.
        EngineHost.Log.Remove("ERROR: [ERROR] Not enough coins!");
    }
}
