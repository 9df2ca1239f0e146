// The start: runs the game's scene in the stand-in host and plays its core loop as a player would,
// printing the game's log and the balances. Run with: dotnet run --project example
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Each run works in its own new folder under the system temp directory, named with a
        // hyphen-free Guid, and the folder is deleted at the end.
        EngineHost.DataPath = Path.Combine(Path.GetTempPath(), "idle-farm-example-" + Guid.NewGuid().ToString("N"));
        GameScene scene = Host.Start();

        Host.Touch();
        Host.Run(1f);
        Print("started", $"state {GameManager.Instance.m_GameState}");

        // The walk target lies half a unit along negative z from the crop zone's position.
        Host.WalkTo(scene.CropZone.transform.position + Vector3.back * 0.5f);
        Host.Run(1f);
        Print("crops chopped", $"food {Balance(Currencies.FOOD_TURNIP)}");

        Host.WalkTo(scene.FeedingZone.transform.position);
        // No Run comes between the walk and this print, so the figures are the ones left by the
        // walk itself.
        Print("animal fed", $"food {Balance(Currencies.FOOD_TURNIP)}, feeder {scene.ChickenFarm.CropsInFeeder}");
        Host.Run(25f);
        Print("animal ate", $"feeder {scene.ChickenFarm.CropsInFeeder}, droppings {UnityEngine.Object.FindObjectsOfType<Poop>().Length}");

        // The droppings are found once, before any walking, and each one is visited in the order
        // the search returns them.
        foreach (Poop dropping in UnityEngine.Object.FindObjectsOfType<Poop>())
            Host.WalkTo(dropping.transform.position);
        Host.Run(1f);
        Print("droppings stacked", $"stack {scene.Player.PlayerStackManager.CurrentStackCounter}");

        Host.WalkTo(scene.FertilisationZone.transform.position);
        Host.Run(8f);
        Print("fertiliser made", $"counter {scene.PoopCounterText.text}, bags {UnityEngine.Object.FindObjectsOfType<FertiliserBag>().Length}");

        FertiliserBag bag = UnityEngine.Object.FindObjectOfType<FertiliserBag>();
        // UnityEngine.Object's bool conversion is false for a missing or destroyed bag, so the
        // pickup and load steps are skipped when no bag exists.
        if (bag)
        {
            Host.WalkTo(bag.transform.position);
            Print("bag picked", $"carried {scene.Player.FertiliserStackManager.m_ActiveStackBag.Count}");
            Host.WalkTo(scene.DropZone.transform.position);
            Host.Run(2f);
            Print("bag loaded", $"carried {scene.Player.FertiliserStackManager.m_ActiveStackBag.Count}");
        }

        foreach (CoinPickup coin in UnityEngine.Object.FindObjectsOfType<CoinPickup>())
            Host.WalkTo(coin.transform.position);
        Host.Run(1f);
        Print("coins picked up", $"coins {Balance(Currencies.COINS)}, shown {scene.CoinsText.text}");

        Host.Stop();
        // The temp folder and everything under it is removed only after the host has stopped.
        Directory.Delete(EngineHost.DataPath, true);
    }

    static int Balance(Currencies currency) => GameSDK.Instance.CurrencyManager.GetCurrencyCount(currency);

    static void Print(string step, string figures) => Console.WriteLine($"== {step}: {figures}");
}
