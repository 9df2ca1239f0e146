using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps the set of unlocked map block ids for the active scene, reapplies it at startup and saves
/// it whenever a block unlocks.
/// </summary>
public class MapManager : MonoBehaviour {
    private const string BLOCK_STATE_KEY = "BLOCK_STATE_KEY";
    private const string UNLOCKED_FARMS_COUNT_KEY = "UNLOCKED_FARMS_COUNT_KEY";

    [Header("Dependancies :")]
    [SerializeField] private NavMeshSurface m_MainNavMeshSurface;

    [Header("Map Blocks :")]
    [SerializeField] private List<IMapBlock> m_MapBlocks;

    // DYNAMIC VARIABLES :
    private DBManager m_DBManager;
    private Payload m_CurrentZoneState;
    private UpgradeManager m_UpgradeManager;

    #region UNITY METHODS :
    private void Start() {
        m_DBManager = GameSDK.Instance.DBManager;
        // The save key is per scene, so each scene keeps its own unlock set; a fresh save starts
        // with only "Zone1" unlocked.
        m_CurrentZoneState = m_DBManager.GetPayload(DBKey(), GetEmptyPayload());

        // Adjust current unlocked number of farms with the save and then unlock interactions if needed
        for (int i = 0; i < m_MapBlocks.Count; ++i) {
            IMapBlock block = m_MapBlocks[i];

            // If we need to open this farm
            if (m_CurrentZoneState.UnlockedMapIDs.Contains(block.UniqueId()))
                block.Unlock();

            // Register to the unlock event of every block
            block.OnMapUnlocked += OnMapUnlocked;
        }

        // finalize the camera switch
        CameraSwitchCheck(m_CurrentZoneState.UnlockedMapIDs.Count);

        m_UpgradeManager = GameSDK.Instance.UpgradeManager;
    }

    /// <summary>
    /// Adds the id once, since the HashSet ignores duplicates, then rebuilds the navmesh so new
    /// ground is walkable, and saves the set.
    /// </summary>
    private void OnMapUnlocked(IMapBlock block) {
        if (!m_CurrentZoneState.UnlockedMapIDs.Contains(block.UniqueId())) {
            m_CurrentZoneState.UnlockedMapIDs.Add(block.UniqueId());
        }

        // Runs only when the count equals the block count, so the panel items are refreshed once
        // every block is unlocked.
        if (m_CurrentZoneState.UnlockedMapIDs.Count == m_MapBlocks.Count) {
            // Update the panel-items of the current blocks
            UpdatePanelItemsInFarmUpgrades();
        }

        m_MainNavMeshSurface.BuildNavMesh();
        m_DBManager.SetPayload(DBKey(), m_CurrentZoneState);
    }

    private void UpdatePanelItemsInFarmUpgrades() {
        // Bring back the farm items that were hidden while their farm was locked
        m_UpgradeManager.FarmUpgradesPanel.ActivateItemsInPanel();
    }

    /// <summary>
    /// Three or more unlocked farms finish the camera state; with a fresh save holding only
    /// "Zone1", nothing changes.
    /// </summary>
    private void CameraSwitchCheck(int numberOfFarmsUnlocked) {
        if (numberOfFarmsUnlocked >= 3) {
            CameraManager.Instance.SwitchCameraPermanent(Cameras.DefaultCamera);
        }
    }
    #endregion

    #region DEBUG :
    [ContextMenu("Debug Unlock all")]
    public void DebugUnlockAllSurface() {
        // Writes every block's id as unlocked under the scene key, then restarts so Start
        // reapplies the set.
        GameSDK
            .Instance
            .DBManager
            .SetPayload(
                DBKey(), 
                new Payload() {
                    UnlockedMapIDs = GameObject
                        .FindObjectsOfType<IMapBlock>()
                        .Select(block => block.UniqueId())
                        .ToHashSet()
                }
            );
        // Committed first, as the reloaded scene's DBManager reads its cache from disk.
        GameSDK.Instance.DBManager.CommitDB();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    #endregion

    #region HELPERS :
    /// <summary>
    /// Default for a save with no entry: one zone unlocked.
    /// </summary>
    private Payload GetEmptyPayload() {
        return new Payload() {
            UnlockedMapIDs = new HashSet<string>() { "Zone1" }
        };
    }

    private string DBKey() {
        return $"{SceneManager.GetActiveScene().name}_BlockStates";
    }
    #endregion

    public class Payload {
        public HashSet<string> UnlockedMapIDs;
    }
}
