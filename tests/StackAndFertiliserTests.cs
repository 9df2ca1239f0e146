using UnityEngine;
using Xunit;

public class StackTests : GameTest
{
    /// <summary>
    /// Droppings left by the chicken farm's animal, as it does after eating, at a spot on the way.
    /// </summary>
    public static Vector3 DropDroppings(GameScene scene, int count)
    {
        Host.Run(1f);
        Transform spot = new GameObject("Spot").transform;
        spot.position = new Vector3(0f, 0f, -3f);
        for (int i = 0; i < count; i++)
            scene.ChickenFarm.GetPoop.ShootPooAfterEating(spot, Currencies.FOOD_TURNIP);
        Host.Run(1f);
        return spot.position;
    }

    /// <summary>
    /// The player picks up that many droppings and carries them into the fertiliser zone.
    /// </summary>
    public static void EmptyDroppingsIntoTheBuilding(GameScene scene, int count, float wait)
    {
        Host.WalkTo(DropDroppings(scene, count));
        Host.WalkTo(scene.FertilisationZone.transform.position);
        Host.Run(wait);
    }

    PlayerStackManager Stack => Scene.Player.PlayerStackManager;

    [Fact]
    public void DroppingsStackBehindThePlayerUpToTheCapacity()
    {
        Vector3 spot = DropDroppings(Scene, 11);
        Host.WalkTo(spot);

        Assert.Equal(10, Stack.CurrentStackCounter);
        for (int i = 0; i < Stack.m_ActiveStackPoop.Count; i++)
        {
            IPoop poop = Stack.m_ActiveStackPoop[i];
            Assert.Equal(i, poop.m_Count);
            Assert.Same(i == 0 ? Scene.Player.m_CentreOfMassRB : Stack.m_ActiveStackPoop[i - 1].m_Rb, poop.m_FixedJoint.connectedBody);
            Assert.False(poop.AvailableForPickup());
        }
        Assert.True(Stack.HasReachedMaxLimit);
        Assert.True(GameScene.Get<GameObject>(Stack, "m_MaxText").activeSelf);
        Assert.Single(Object.FindObjectsOfType<Poop>(), poop => poop.AvailableForPickup());
    }

    [Fact]
    public void SavedRunningAndStackingUpgradesRaiseTheSpeedAndCapacityWhateverTheOrderOfStart()
    {
        UnityEngine.PlayerPrefs.SetInt(ProgresionUpgradesManager.KEY_UPGRADE_LEVEL_SPRINTSPEED, 1);
        UnityEngine.PlayerPrefs.SetInt(ProgresionUpgradesManager.KEY_UPGRADE_LEVEL_STACKING, 2);
        Restart();
        Host.Frame();
        Assert.Equal(5.05f, Scene.Player.GetComponent<MovementHandler>().m_MoveSpeed, 3);

        Vector3 spot = DropDroppings(Scene, 13);
        Host.WalkTo(spot);

        Assert.Equal(12, Stack.CurrentStackCounter);
    }
}

public class FertiliserTests : GameTest
{
    [Fact]
    public void TheStackIsEmptiedIntoTheBuildingAndCounted()
    {
        StackTests.EmptyDroppingsIntoTheBuilding(Scene, 2, 3f);

        Assert.Equal(0, Scene.Player.PlayerStackManager.CurrentStackCounter);
        Assert.Equal("54/150", Scene.PoopCounterText.text);
        Assert.Equal(2, UnityEngine.PlayerPrefs.GetInt("CollectedPoop"));
        Assert.True(UnityEngine.PlayerPrefs.GetFloat(ProgressionTracker.KEY_PROGRESSION_STACKCAPACITY) > 0f);
        Assert.Empty(Object.FindObjectsOfType<Poop>());
    }

    [Fact]
    public void AFullBuildingMakesABagThatLandsInTheArrangement()
    {
        StackTests.EmptyDroppingsIntoTheBuilding(Scene, 6, 7f);

        Assert.Equal("0/150", Scene.PoopCounterText.text);
        FertiliserBag bag = Assert.Single(Object.FindObjectsOfType<FertiliserBag>());
        Assert.True(bag.IsAvailableForPickup);
        Transform slot = GameScene.Get<Transform[]>(Scene.Fertiliser, "m_BagArrangement")[0];
        Assert.Same(slot, bag.transform.parent);
        Assert.Equal(slot.position, bag.transform.position, new Vector3Comparer());
    }

    [Fact]
    public void AnEmptyStackAddsNothing()
    {
        Host.Run(1f);
        Host.WalkTo(Scene.FertilisationZone.transform.position);
        Host.Run(3f);

        Assert.Equal("0/150", Scene.PoopCounterText.text);
        Assert.Equal(0, UnityEngine.PlayerPrefs.GetInt("CollectedPoop"));
    }
}
