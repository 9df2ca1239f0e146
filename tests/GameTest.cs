using System;
using System.IO;
using MoreMountains.NiceVibrations;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays in its own save folder, from a first launch of the example's scene.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameScene Scene;

    protected GameTest()
    {
        EngineHost.EchoLog = false;
        EngineHost.DataPath = Path.Combine(Path.GetTempPath(), "idle-farm-test-" + Guid.NewGuid().ToString("N"));
        MMVibrationManager.Played.Clear();
        Scene = Host.Start();
    }

    /// <summary>
    /// Closes the game and starts it again on the same save.
    /// </summary>
    protected void Restart()
    {
        Host.Stop();
        Scene = Host.Start();
    }

    public void Dispose()
    {
        string[] log = EngineHost.Log.ToArray();
        EngineHost.Reset();
        Directory.Delete(EngineHost.DataPath, true);
        Assert.DoesNotContain(log, line => line.StartsWith("EXCEPTION") || line.StartsWith("ERROR"));
    }

    protected static CurrencyManager Currency => GameSDK.Instance.CurrencyManager;

    protected static int Coins => Currency.GetCurrencyCount(Currencies.COINS);

    /// <summary>
    /// Droppings left by the chicken farm's animal, as it does after eating, at a spot on the way.
    /// </summary>
    protected static Vector3 DropDroppings(GameScene scene, int count)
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
    protected static void EmptyDroppingsIntoTheBuilding(GameScene scene, int count, float wait)
    {
        Host.WalkTo(DropDroppings(scene, count));
        Host.WalkTo(scene.FertilisationZone.transform.position);
        Host.Run(wait);
    }
}

public class Vector3Comparer : System.Collections.Generic.IEqualityComparer<Vector3>
{
    public bool Equals(Vector3 a, Vector3 b) => Vector3.Distance(a, b) < 0.01f;

    public int GetHashCode(Vector3 v) => 0;
}
