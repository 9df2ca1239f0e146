/*
 * Checks the droppings the player carries and what happens when they reach the fertiliser
 * building. Each test starts from a fresh save through the base class. The stack tests drop
 * droppings at a spot with the chicken farm's helper and walk the player onto it. They then read
 * the stack's chain of joints, its cap and how the player stops at that cap. The fertiliser tests
 * carry droppings into the zone and read the building's counter text, the saved collected count
 * and where finished bags are placed.
 */
using UnityEngine;
using Xunit;

public class StackTests : GameTest
{
    PlayerStackManager Stack => Scene.Player.PlayerStackManager;

    [Fact]
    public void DroppingsStackBehindThePlayerUpToTheCapacity()
    {
        // Eleven droppings against a capacity of ten, so exactly one stays on the ground as still
        // available for pickup.
        Vector3 spot = DropDroppings(Scene, 11);
        Host.WalkTo(spot);

        Assert.Equal(10, Stack.CurrentStackCounter);
        for (int i = 0; i < Stack.m_ActiveStackPoop.Count; i++)
        {
            IPoop poop = Stack.m_ActiveStackPoop[i];
            Assert.Equal(i, poop.m_Count);
            // Each dropping is jointed to the one beneath it, and the bottom one to the player's
            // centre-of-mass body, so the stack hangs as one chain.
            Assert.Same(i == 0 ? Scene.Player.m_CentreOfMassRB : Stack.m_ActiveStackPoop[i - 1].m_Rb, poop.m_FixedJoint.connectedBody);
            Assert.False(poop.AvailableForPickup());
        }
        Assert.True(Stack.HasReachedMaxLimit);
        Assert.True(GameScene.Get<GameObject>(Stack, "m_MaxText").activeSelf);
        Assert.Single(Object.FindObjectsOfType<Poop>(), poop => poop.AvailableForPickup());

        // The full stack stopped the player until the next touch.
        Assert.False(Scene.Player.CanMove);
        Vector3 stopped = Scene.Player.transform.position;
        Host.PointerDown();
        Host.Drag(Vector3.forward);
        Host.Run(0.5f);
        Assert.True(Scene.Player.transform.position.z > stopped.z + 1f);
    }

    [Fact]
    public void SavedRunningAndStackingUpgradesRaiseTheSpeedAndCapacityWhateverTheOrderOfStart()
    {
        // The levels are written before the restart so they are read as saved values at startup;
        // the capacity then ends at 12, two above the ten of the first test.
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
        // Two droppings, with three seconds for the building to take them in.
        EmptyDroppingsIntoTheBuilding(Scene, 2, 3f);

        Assert.Equal(0, Scene.Player.PlayerStackManager.CurrentStackCounter);
        Assert.Equal("54/150", Scene.PoopCounterText.text);
        Assert.Equal(2, UnityEngine.PlayerPrefs.GetInt("CollectedPoop"));
        Assert.True(UnityEngine.PlayerPrefs.GetFloat(ProgressionTracker.KEY_PROGRESSION_STACKCAPACITY) > 0f);
        Assert.Empty(Object.FindObjectsOfType<Poop>());
    }

    [Fact]
    public void AFullBuildingMakesABagThatLandsInTheArrangement()
    {
        // Six droppings and seven seconds fill the building, so it makes a bag and its counter
        // returns to zero.
        EmptyDroppingsIntoTheBuilding(Scene, 6, 7f);

        Assert.Equal("0/150", Scene.PoopCounterText.text);
        FertiliserBag bag = Assert.Single(Object.FindObjectsOfType<FertiliserBag>());
        Assert.True(bag.IsAvailableForPickup);
        Transform slot = GameScene.Get<Transform[]>(Scene.Fertiliser, "m_BagArrangement")[0];
        Assert.Same(slot, bag.transform.parent);
        Assert.Equal(slot.position, bag.transform.position, new Vector3Comparer());

        // With every slot taken and no bag picked up, the next bag goes to the first slot again.
        for (int i = 0; i < 6; i++)
        {
            Scene.Fertiliser.AddPoopInFertiliser(FertiliserManager.MAX_POOP_COUNT);
            Host.Run(6f);
        }
        // Seven bags have been made by now, and the first slot holds two of them.
        Assert.Equal(2, slot.childCount);
    }

    [Fact]
    public void AnEmptyStackAddsNothing()
    {
        Host.Run(1f);
        Host.WalkTo(Scene.FertilisationZone.transform.position);
        Host.Run(3f);

        // Walking in with an empty stack leaves both the shown counter and the saved count at
        // zero.
        Assert.Equal("0/150", Scene.PoopCounterText.text);
        Assert.Equal(0, UnityEngine.PlayerPrefs.GetInt("CollectedPoop"));
    }
}
