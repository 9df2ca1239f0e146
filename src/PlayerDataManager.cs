/*
 * Keeps one PlayerData in memory. It is loaded on first access through PlayerData from a JSON
 * string in PlayerPrefs, and SavePlayerData writes the whole object back as JSON.
 */
using UnityEngine;

/// <summary>
/// Holds the loaded PlayerData and saves it to PlayerPrefs. The coin balance is the
/// CurrencyManager's own.
/// </summary>
public static class PlayerDataManager
{
    private const string KEY_PLAYER_DATA = "KEY_PLAYER_DATA";

    private static PlayerData m_PlayerData;

    public static PlayerData PlayerData
    {
        get
        {
            if (m_PlayerData == null)
                Load();

            return m_PlayerData;
        }
    }

    public static UserPreferences UserPreferences => PlayerData.UserPreferences;

    public static Cameras CurrentCamera => PlayerData.CurrentCamera;

    public static int Currency
    {
        get { return GameSDK.Instance.CurrencyManager.GetCurrencyCount(Currencies.COINS); }
        set { GameSDK.Instance.CurrencyManager.SetCurrencyCount(Currencies.COINS, value); }
    }

    /// <summary>
    /// Load always replaces the in-memory object, so any changes not yet saved are lost.
    /// </summary>
    public static void Load()
    {
        string json = PlayerPrefs.GetString(KEY_PLAYER_DATA, string.Empty);
        // A missing or empty key gives a fresh PlayerData with its defaults.
        m_PlayerData = string.IsNullOrEmpty(json) ? new PlayerData() : JsonUtility.FromJson<PlayerData>(json);
    }

    public static void SavePlayerData()
    {
        PlayerPrefs.SetString(KEY_PLAYER_DATA, JsonUtility.ToJson(PlayerData));
        PlayerPrefs.Save();
    }
}
