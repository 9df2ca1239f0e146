using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;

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
        m_DBManager = GameManager.Instance.DBManager;
        // The save key is per scene, so each scene keeps its own unlock set; a fresh save starts
        // with only "Zone1" unlocked.
        m_CurrentZoneState = m_DBManager.GetPayload(DBKey(), GetEmptyPayload());

        // Adjust current unlocked number of farms with the save and then unlock interactions if needed
        for (int i = 0; i < m_MapBlocks.Count; ++i) {
            IMapBlock block = m_MapBlocks[i];

            // If we need to open this farm
            if (m_CurrentZoneState.UnlockedMapIDs.Contains(block.Id))
                block.Unlock();

            // Register to all events from all blocks (unlock minigames and bags)
            block.MapMiniGameUnlocked += OnMapUnlocked;
            // Mini-game and bag unlocks go through the same handler, so either one marks the whole
            // block id as unlocked.
            block.MapBagUnlocked += OnMapUnlocked;
        }

        // finalize the camera switch
        CameraSwitchCheck(m_CurrentZoneState.UnlockedMapIDs.Count);

        m_UpgradeManager = GameManager.Instance.UpgradeManager;
    }

    /// <summary>
    /// Adds the id once, since the HashSet ignores duplicates, then rebuilds the navmesh so new
    /// ground is walkable, and saves the set.
    /// </summary>
    private void OnMapUnlocked(IMapBlock block) {
        if (!m_CurrentZoneState.UnlockedMapIDs.Contains(block.Id)) {
            m_CurrentZoneState.UnlockedMapIDs.Add(block.Id);
        }

        // Runs only when the count equals the block count, so the panel items are refreshed once
        // every block is unlocked.
        if (m_CurrentZoneState.UnlockedMapIDs.Count == m_MapBlocks.Count) {
            // Update the panel-items of the current blocks
            UpdatePanelItemsInFarmUpgrades();
        }

        NavMeshCreator.Surface.BuildNavMesh();
        m_DBManager.SetPayload(DBKey(), m_CurrentZoneState);
    }

    private void UpdatePanelItemsInFarmUpgrades() {
        // Update Panel-Items based on collection ! idea is to update
        List<ZoneItem> panelItems = m_UpgradeManager.PanelItems;
        IMapBlock[] allBlocks = FindObjectsByType<IMapBlock>(FindObjectsInactive.Include, FindObjectsSortMode.None);

        foreach (ZoneItem item in panelItems) {
            item.Reset();
            item.InitItem();
        }
    }

    /// <summary>
    /// Three or more unlocked farms finish the camera state; with a fresh save holding only
    /// "Zone1", nothing changes.
    /// </summary>
    private void CameraSwitchCheck(int numberOfFarmsUnlocked) {
        if (numberOfFarmsUnlocked >= 3) {
            GameManager.Instance.CameraHandler.FinishCameraState(true);
        }
    }
    #endregion

    #region DEBUG :
    [ContextMenu("Debug Unlock all")]
    public void DebugUnlockAllSurface() {
        // Writes every block's GameObject name as an unlocked id under the scene key, then
        // restarts so Start reapplies the set.
        GameManager
            .Instance
            .DBManager
            .SetPayload(
                DBKey(), 
                new Payload() {
                    UnlockedMapIDs = GameObject
                        .FindObjectsOfType<IMapBlock>()
                        .Select(block => block.gameObject.name)
                        .ToHashSet()
                }
            );
        GameManager.Instance.AuxManager.RestartGame();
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
        return $"{GameManager.Instance.LevelHandler.CurrentActiveScene}_BlockStates";
    }
    #endregion

    public class Payload {
        public HashSet<string> UnlockedMapIDs;
    }
}
