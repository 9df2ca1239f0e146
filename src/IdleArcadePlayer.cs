/*
 * Base player component that routes trigger contacts by the other collider's layer. Entering a
 * zone or unlock trigger starts its interaction and leaving ends it. Poop and fertiliser bags are
 * picked up only when available, and coins are collected.
 */
using UnityEngine;

public abstract class IdleArcadePlayer : MonoBehaviour {
    [SerializeField] private PlayerStackManager m_PlayerStackManager;
    [SerializeField] protected MovementHandler m_MovementHandler;

    /// <summary>
    /// These are layer indices compared directly with gameObject.layer, not LayerMask bits.
    /// </summary>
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
        int layer = other.gameObject.layer;

        // Branches are tested in this order and stop at the first match, so if two fields hold the
        // same layer only the earlier branch runs.
        if (layer == m_ZoneTriggerLayer) {
            other.GetComponent<IZone>().BeginZoneInteraction();
        } else if (layer == m_UnlockTriggerLayer) {
            other.GetComponent<UnlockTrigger>().StartInteraction();
        } else if (layer == m_PoopTriggerLayer) {
            IPoop poop = other.GetComponent<IPoop>();
            if (poop.AvailableForPickup())
                m_PlayerStackManager.AddPoopInStack(poop);
        } else if (layer == m_BagTriggerLayer) {
            FertiliserBag bag = other.GetComponent<FertiliserBag>();
            if (bag.IsAvailableForPickup) {
                // Cleared before stacking, so a second enter on the same bag fails the check above
                // and is not added twice.
                bag.IsAvailableForPickup = false;
                // Bags go to the PlayerController singleton's fertiliser stack, not to
                // m_PlayerStackManager.
                PlayerController.Instance.FertiliserStackManager.AddBagInStack(bag);
                FertiliserBag.OnBagPicked?.Invoke();
            }
        } else if (layer == m_CoinPickupLayer) {
            other.GetComponent<CoinPickup>().CoinPickedByPlayer();
        }
    }

    /// <summary>
    /// Only zone and unlock triggers react on exit; pickups are handled entirely on enter.
    /// </summary>
    private void OnTriggerExit(Collider other) {
        int layer = other.gameObject.layer;

        if (layer == m_ZoneTriggerLayer) {
            other.GetComponent<IZone>().EndZoneInteraction();
        } else if (layer == m_UnlockTriggerLayer) {
            other.GetComponent<UnlockTrigger>().EndInteraction();
        }
    }
    #endregion
}
