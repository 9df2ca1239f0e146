using UnityEngine;

/// <summary>
/// Base player holding stack and movement handlers; layer numbers are plain ints, not masks, set
/// per prefab.
/// </summary>
public abstract class IdleArcadePlayer : MonoBehaviour {
    [SerializeField] private PlayerStackManager m_PlayerStackManager;
    [SerializeField] private MovementHandler m_MovementHandler;

    [SerializeField] private int m_UnlockTriggerLayer;
    [SerializeField] private int m_ZoneTriggerLayer;
    [SerializeField] private int m_PoopTriggerLayer;
    [SerializeField] private int m_BagTriggerLayer;
    [SerializeField] private int m_CoinPickupLayer;

    #region PROPERTIES :
    public MovementHandler MovementHandler { get { return m_MovementHandler; } }
    public PlayerStackManager PlayerStackManager { get { return m_PlayerStackManager; } }
    #endregion

    #region TRIGGERS :
    private void OnTriggerEnter(Collider other) {
    }

    private void OnTriggerExit(Collider other) {
    }
    #endregion
}
