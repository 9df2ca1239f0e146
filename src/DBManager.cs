/*
 * Wraps ES3 around one file, gameData.es3, in a cache folder under the persistent data path. Init
 * must run first: it builds the shared settings and asks ES3 to cache that file. SetPayload and
 * GetPayload then write and read keys with those settings, and CommitDB stores the cached file,
 * which also runs on application quit. Editor context-menu actions delete the file and three
 * PlayerPrefs keys, or log saved values.
 */
using UnityEngine;
using System.Collections.Generic;

public class DBManager : MonoBehaviour {
    private const string DB_FILE_NAME = "gameData.es3";

    /// <summary>
    /// Assigned only in Init; every save, load, commit and delete passes it, so they all target the
    /// same file.
    /// </summary>
    private ES3Settings m_ES3CacheSettings;
    
    #region GENERAL METHODS :
    public void Init() {
        _LoadCacheSettings();
    }

    private void _LoadCacheSettings() {
        // No encryption, and the path resolves to persistentDataPath/cache/gameData.es3.
        ES3Settings settings = new ES3Settings(
            ES3.EncryptionType.None, 
            $"{Application.persistentDataPath}/cache/{DB_FILE_NAME}"
        );
        m_ES3CacheSettings = settings;

        // CommitDB later writes this cached file back with StoreCachedFile under the same name and
        // settings.
        ES3.CacheFile(
            DB_FILE_NAME,
            settings
        );
    }
    #endregion

    #region DATABASE :
    /// <summary>
    /// The value is written under key; a GetPayload with the same key and type reads it back.
    /// </summary>
    public void SetPayload<T>(string key, T payload) {
        ES3.Save(key, payload, m_ES3CacheSettings);
    }

    /// <summary>
    /// ES3 returns defaultVal when the key is not present, so callers pass their empty state here,
    /// as MapManager and OnboardingManager do.
    /// </summary>
    public T GetPayload<T>(string key, T defaultVal) {
        // load value from the cache the saves go to, with default value if null
        return ES3.Load(
            key, 
            defaultVal,
            m_ES3CacheSettings
        );
    }

    /// <summary>
    /// Besides quit, MapManager's debug unlock calls this before reloading the scene, so the
    /// reloaded scene reads the new state.
    /// </summary>
    public void CommitDB() {
        ES3.StoreCachedFile(
            DB_FILE_NAME, 
            m_ES3CacheSettings
        );
    }

    public void DeleteDB() {
        ES3.DeleteFile(m_ES3CacheSettings);
    }
    #endregion

    #region UNITY METHODS, CHECKS :
    /// <summary>
    /// Quit is the automatic commit point, so writes made since the last CommitDB are stored here.
    /// </summary>
    private void OnApplicationQuit() {
        CommitDB();
    }

    private void OnApplicationFocus(bool focus) {
    }
    #endregion

    #region DEBUG AND DEV ONLY :
    /// <summary>
    /// Deletes the data file first, then the three PlayerPrefs keys.
    /// </summary>
    [ContextMenu("DMGR_CLEAR DB")]
    private void ClearDB() {
        // Data
        DeleteDB();

        // PlayerPrefs
        DeletePlayerPrefs();
    }
    
    /// <summary>
    /// Each Load carries a fallback, so a missing key logs a default instead of failing; the map
    /// fallback matches MapManager's starting set with Zone1.
    /// </summary>
    [ContextMenu("DMGR_Dump DB")]
    private void DumpDB() {
        Debug.Log(
                "—— CachedFile contents :\n" +
                
                "BLOCK_STATE_KEY : " + string.Join(
                    ", ",
                    ES3.Load(
                        "BLOCK_STATE_KEY", 
                        new MapManager.Payload() {
                            UnlockedMapIDs = new HashSet<string>() {"Zone1"}
                        },
                        m_ES3CacheSettings
                    ).UnlockedMapIDs
                ) + "\n" +
                
                "ONBOARD_STATE_KEY : " + ES3.Load(
                    "ONBOARDING_STATE_KEY", 
                    new OnboardingManager.Payload() {
                        InteractionNumber = 0, 
                        InteractionStatus = false 
                    },
                    m_ES3CacheSettings
                ).InteractionNumber + "\n" +
                
                "UPGRADES : " + ES3.Load<object>(
                    "UPGRADE", 
                    (object) null,
                    m_ES3CacheSettings
                )
        );

        Debug.Log(
            $"—— Player Prefs Contents :\n" +
            
            $"BLOCK_STATE_KEY : {PlayerPrefs.GetString("BLOCK_STATE_KEY")}" + "\n" +
            $"ONBOARD_STATE_KEY : {PlayerPrefs.GetString("ONBOARDING_STATE_KEY")}" + "\n" +
            $"UPGRADE_STATE_KEY : {PlayerPrefs.GetString("UPGRADE_STATE_KEY")}"
        );
    }

    [ContextMenu("DMGR_Delete Player Prefs")]
    private void DeletePlayerPrefs() {
        // Only these three keys are touched; any other PlayerPrefs entries stay.
        string[] keysToDelete = {
            "BLOCK_STATE_KEY",
            "ONBOARDING_STATE_KEY",
            "UPGRADE_STATE_KEY"
        };
        Debug.Log("Destroying saved PLAYER PREFS!");
        
        foreach (string key in keysToDelete) {
            Debug.Log(
                $"Trying delete : {key}\n" +
                $"Key exisits : {PlayerPrefs.HasKey(key)}"
            );
            // Each key is checked first and deleted only if present, with the check result logged.
            if (PlayerPrefs.HasKey(key)) {
                Debug.Log($"Deleted! ...");
                PlayerPrefs.DeleteKey(key);
            }
        }
    }
    #endregion
}
