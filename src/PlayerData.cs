using System;
using System.Collections.Generic;

/// <summary>
/// The player's saved progress. A fresh save has only the first zone unlocked.
/// </summary>
[Serializable]
public class PlayerData
{
    /// <summary>
    /// In the INITIAL state every block with an unlock system opens on start.
    /// </summary>
    public enum MapState
    {
        INITIAL,
        IN_PROGRESS
    }

    public MapState CurrentMapState = MapState.IN_PROGRESS;

    public List<string> UnlockedMapBlocks = new List<string>() { "Zone1" };

    /// <summary>
    /// Remaining unlock price per block id.
    /// </summary>
    public Dictionary<string, int> UnlockableBlocksCost = new Dictionary<string, int>();

    public List<string> UnlockedOtherItems = new List<string>();

    public UserPreferences UserPreferences = new UserPreferences();

    public Cameras CurrentCamera = Cameras.DefaultCamera;

    public string SelectedBottleSkin;

    public bool BraceletSkinIsBought;

    public List<string> PurchasedMapUtilities = new List<string>();

    public string PlayerHair;

    public string PlayerJacketSkin;

    public bool MeetsTutorialRequirements;

    public bool MeetsStreakTutorialRequirements;
}
