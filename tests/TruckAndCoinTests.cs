/*
 * Checks the path of fertiliser bags from the player into the truck, and the coins the game pays
 * out. The truck tests either wait for the building to make a bag from dropped droppings or create
 * bags straight from the building's prefab. Those bags are put on the player's bag stack and
 * announced as ready. The tests then walk to the drop zone and read where each bag sits, the
 * truck's capacity text, its timer and the coins it leaves. The coin tests pick up the scene's
 * starting coins by walking over them or by calling the pickup directly.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TruckTests : GameTest
{
    /// <summary>
    /// Bags the building has made, carried by the player; the truck has been called for them.
    /// </summary>
    List<FertiliserBag> CarryBags(int count)
    {
        // The bags are made from the building's own prefab and stacked on the player directly,
        // skipping the building's fill time.
        Host.Run(1f);
        GameObject bagPrefab = GameScene.Get<GameObject>(Scene.Fertiliser, "m_FertiliserBagPrefab");
        var bags = new List<FertiliserBag>();
        for (int i = 0; i < count; i++)
        {
            FertiliserBag bag = Object.Instantiate(bagPrefab).GetComponent<FertiliserBag>();
            Scene.Player.FertiliserStackManager.AddBagInStack(bag);
            // Announcing each bag as ready is what calls the truck for it.
            FertiliserManager.OnBagReady(bag);
            bags.Add(bag);
        }
        return bags;
    }

    [Fact]
    public void ABagMadeByTheBuildingGoesIntoTheTruckAndPaysItsCoin()
    {
        EmptyDroppingsIntoTheBuilding(Scene, 6, 7f);
        FertiliserBag bag = Object.FindObjectOfType<FertiliserBag>();
        Host.WalkTo(bag.transform.position);
        Assert.Same(bag, Assert.Single(Scene.Player.FertiliserStackManager.m_ActiveStackBag));
        // The holder rises to the bag's height plus the gap, over the player.
        Transform holder = GameScene.Get<Transform>(Scene.Player.FertiliserStackManager, "m_BagHolderParent");
        Host.Run(0.6f);
        Assert.Equal(new Vector3(holder.parent.position.x, 0.6f, holder.parent.position.z), holder.position, new Vector3Comparer());

        Host.WalkTo(Scene.DropZone.transform.position);
        Host.Run(1f);

        Assert.Empty(Scene.Player.FertiliserStackManager.m_ActiveStackBag);
        Assert.Same(GameScene.Get<Transform>(Scene.Truck, "m_BagParent"), bag.transform.parent);
        Assert.Equal(bag.transform.parent.GetChild(0).position, bag.transform.position, new Vector3Comparer());
        Assert.Equal("1/10", GameScene.Get<TMPro.TMP_Text>(Scene.TruckManager, "m_VehicleCapacityText").text);
        // The paid coin is looked for beyond x = -5, and it sits at the truck's first coin place.
        CoinPickup coin = Assert.Single(Object.FindObjectsOfType<CoinPickup>(), c => c.IsAvailableForPickup && c.transform.position.x < -5f);
        Assert.Equal(GameScene.Get<Transform[]>(Scene.Truck, "m_CoinArrangements")[0].position, coin.transform.position, new Vector3Comparer());
    }

    [Fact]
    public void AFullTruckGoesToTheCityAndComesBackAfterItsWaitTime()
    {
        // Twelve bags against a capacity of ten, so two stay with the player when the truck
        // leaves.
        List<FertiliserBag> bags = CarryBags(12);
        Host.WalkTo(Scene.DropZone.transform.position);
        Host.Run(2f);
        // Each bag has its own place, in the order loaded.
        Transform places = GameScene.Get<Transform>(Scene.Truck, "m_BagParent");
        for (int i = 0; i < 10; i++)
            Assert.Equal(places.GetChild(i).position, bags[i].transform.position, new Vector3Comparer());

        Assert.Equal(2, Scene.Player.FertiliserStackManager.m_ActiveStackBag.Count);
        Assert.False(Scene.TruckManager.CanLoadBags);
        // The truck is away, and its countdown shows one to four seconds left.
        Assert.Matches("^00:0[1-4]$", Scene.TruckTimerText.text);
        // One paid coin for each loaded bag, ten in all.
        Assert.Equal(10, System.Array.FindAll(Object.FindObjectsOfType<CoinPickup>(), c => c.gameObject.activeSelf && c.transform.position.x < -5f).Length);

        // Four and a half more seconds outlast the countdown, so the truck is back and its timer
        // is hidden.
        Host.Run(4.5f);
        Assert.True(Scene.TruckManager.CanLoadBags);
        Assert.False(Scene.TruckTimerText.transform.parent.gameObject.activeSelf);

        // Stepping out of the drop zone and back in makes a fresh entry, so the two remaining bags
        // are loaded.
        Host.WalkTo(Vector3.zero);
        Host.WalkTo(Scene.DropZone.transform.position);
        Host.Run(1f);
        Assert.Empty(Scene.Player.FertiliserStackManager.m_ActiveStackBag);
        // The next load starts from the first place again.
        Assert.Equal(places.GetChild(0).position, bags[10].transform.position, new Vector3Comparer());
        Assert.Equal(places.GetChild(1).position, bags[11].transform.position, new Vector3Comparer());
    }

    [Fact]
    public void NoBagsAreTakenWhileTheTruckIsAway()
    {
        CarryBags(1);
        // Marking the bags as loaded sends the truck away before it is full, so the carried bag
        // has nowhere to go.
        Scene.TruckManager.BagsLoaded();
        Host.WalkTo(Scene.DropZone.transform.position);

        Assert.Single(Scene.Player.FertiliserStackManager.m_ActiveStackBag);
    }
}

public class CoinTests : GameTest
{
    [Fact]
    public void EachCoinWalkedOverAddsOneSavedAndShown()
    {
        Host.Run(1f);
        CoinPickup[] coins = Object.FindObjectsOfType<CoinPickup>();
        // The scene starts with five coins on the ground.
        Assert.Equal(5, coins.Length);
        foreach (CoinPickup coin in coins)
            Host.WalkTo(coin.transform.position);
        Host.Run(1.5f);

        Assert.Equal(5, Coins);
        Assert.Equal("5", Scene.CoinsText.text);

        Restart();
        Host.Run(1f);
        Assert.Equal(5, Coins);
        Assert.Equal("5", Scene.CoinsText.text);
        // Picked coins stay gone after a restart, while the balance of five is kept.
        Assert.Empty(Object.FindObjectsOfType<CoinPickup>());
    }

    [Fact]
    public void ACoinIsPickedOnceAndOnlyAfterItLands()
    {
        CoinPickup coin = Object.FindObjectOfType<CoinPickup>();
        // Picking a coin before it has had a second to land adds nothing; after it lands, a second
        // pick of the same coin adds nothing either.
        coin.CoinPickedByPlayer();
        Assert.Equal(0, Coins);

        Host.Run(1f);
        coin.CoinPickedByPlayer();
        coin.CoinPickedByPlayer();
        Assert.Equal(1, Coins);
    }
}
