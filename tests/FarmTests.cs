/*
 * Drives the farm scene through Host by walking the player into zones and running simulated
 * seconds, then checks turnip food, crop states, droppings and feeder contents. ChopTests covers
 * cutting crops in the field, stubs and regrowth. FeedTests covers delivering turnips into the
 * chicken farm's feeder and the animal eating them. Fields are read by string name through
 * GameScene.Get, so the compiler does not check those names.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ChopTests : GameTest
{
    /// <summary>
    /// The asserts take this count to start at zero in each test: cutting the grown crops gives 3,
    /// and one crop dropped twice gives 1.
    /// </summary>
    int Food => Currency.GetCurrencyCount(Currencies.FOOD_TURNIP);

    [Fact]
    public void ASwingInTheFieldCutsTheGrownCropsInReachAndTheyRegrow()
    {
        // The player stops half a unit toward -z from the crop zone's centre, and the test expects
        // that spot to be in the field and within reach of every crop.
        Host.WalkTo(Scene.CropZone.transform.position + Vector3.back * 0.5f);
        Host.Run(0.5f);
        // Within half a second the first swing has cut every crop in Scene.Crops, for 3 turnips,
        // leaving each crop a stub.
        Assert.Equal(3, Food);
        Assert.All(Scene.Crops, crop => Assert.Equal(ICrop.CropState.STUB, crop.GetCurrentCropState()));
        // The scythe model is looked up through the player's ChoppingPlayerAction and is expected
        // to be visible right after the cut.
        GameObject scythe = GameScene.Get<GameObject>(GameScene.Get<ChoppingPlayerAction>(Scene.Player, "m_ChoppingPlayerAction"), "m_ScytheModel");
        Assert.True(scythe.activeSelf);

        // The next swing, 3 s on, finds only stubs and shows the scythe again; the crops are grown
        // back 4 s after the cut.
        Host.Run(3f);
        Assert.Equal(3, Food);
        Assert.True(scythe.activeSelf);
        // At 4.5 s in total (0.5 + 3 + 1) the cut made within the first half second is more than 4
        // s old, so every crop is grown again.
        Host.Run(1f);
        Assert.All(Scene.Crops, crop => Assert.Equal(ICrop.CropState.GROWN, crop.GetCurrentCropState()));
    }

    [Fact]
    public void AStubYieldsNothing()
    {
        // The first drop yields one turnip and leaves a stub. The second drop, on that stub, adds
        // nothing.
        Scene.Crops[0].DropCrop();
        Scene.Crops[0].DropCrop();

        Assert.Equal(1, Food);
    }

    [Fact]
    public void LeavingTheFieldStopsTheSwings()
    {
        // The player enters and goes straight back to the origin. The single cut on entry gives 3
        // turnips, and after 5 s away the crops have regrown and no further swing has cut them.
        Host.WalkTo(Scene.CropZone.transform.position + Vector3.back * 0.5f);
        Host.WalkTo(Vector3.zero);
        Host.Run(5f);

        Assert.Equal(3, Food);
        Assert.All(Scene.Crops, crop => Assert.Equal(ICrop.CropState.GROWN, crop.GetCurrentCropState()));
    }
}

public class FeedTests : GameTest
{
    [Fact]
    public void FoodGoesIntoTheFeederAndTheAnimalEatsItInMealsOfItsLimitAndPoops()
    {
        Host.Run(1f);
        // All three turnips move from the player into the feeder on reaching the feeding zone, and
        // the animal sounds source starts playing.
        Currency.IncrementCurrencyCountBy(Currencies.FOOD_TURNIP, 3);
        Host.WalkTo(Scene.FeedingZone.transform.position);

        Assert.Equal(0, Currency.GetCurrencyCount(Currencies.FOOD_TURNIP));
        Assert.Equal(3, Scene.ChickenFarm.CropsInFeeder);
        Assert.True(GameScene.Get<AudioSource>(AudioManager.Instance, "m_AnimalSoundsAudioSource").isPlaying);

        // 25 s is enough for all 3 crops to be eaten, leaving 6 droppings (two per crop), all
        // Type4, and an empty feeder.
        Host.Run(25f);
        Poop[] droppings = Object.FindObjectsOfType<Poop>();
        Assert.Equal(6, droppings.Length);
        Assert.All(droppings, dropping => Assert.Equal(PoopType.Type4, dropping.PoopType));
        Assert.Equal(0, Scene.ChickenFarm.CropsInFeeder);
        Dino dino = Object.FindObjectOfType<Dino>();
        Assert.Equal(IAnimals.AnimalState.IDLE, dino.GetCurrentAnimalState());
        // After eating, the dino is idle and stands on one of the farm's idle locations, matched
        // with Vector3Comparer.
        Assert.Contains(dino.transform.position, GameScene.Get<Transform[]>(Scene.ChickenFarm, "m_AnimalIdleLocations").Select(t => t.position), new Vector3Comparer());

        // A second delivery of more than the limit is eaten in two meals, each pooping for its own crops.
        Currency.IncrementCurrencyCountBy(Currencies.FOOD_TURNIP, 5);
        // Stepping 4 units toward -z out of the zone and back in makes a new entry, which delivers
        // the 5 new turnips.
        Host.WalkTo(Scene.FeedingZone.transform.position + Vector3.back * 4f);
        Host.WalkTo(Scene.FeedingZone.transform.position);
        int leastInFeeder = Scene.ChickenFarm.CropsInFeeder;
        // Steps one frame at a time over 50 s of unscaled time, keeping the lowest feeder count
        // seen, because the check is that the feeder empties at some point during the two meals.
        for (float elapsed = 0f; elapsed < 50f; elapsed += Time.unscaledDeltaTime)
        {
            Host.Frame();
            leastInFeeder = System.Math.Min(leastInFeeder, Scene.ChickenFarm.CropsInFeeder);
        }
        // 16 is the 6 earlier droppings plus 10 for the 5 new crops, again two per crop.
        Assert.Equal(16, Object.FindObjectsOfType<Poop>().Length);
        Assert.Equal(0, leastInFeeder);
    }

    [Fact]
    public void WithNoFoodNothingHappens()
    {
        Host.Run(1f);
        // Without turnips, standing in the feeding zone for 5 s leaves the feeder empty and drops
        // nothing.
        Host.WalkTo(Scene.FeedingZone.transform.position);
        Host.Run(5f);

        Assert.Equal(0, Scene.ChickenFarm.CropsInFeeder);
        Assert.Empty(Object.FindObjectsOfType<Poop>());
    }
}
