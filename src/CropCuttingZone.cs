/*
 * Standing in the zone makes the player chop. Entering starts the PlayerController singleton's
 * CHOPPING action and leaving stops it, using the controller that Start caches.
 */
using UnityEngine;
using DG.Tweening;

public class CropCuttingZone : IZone
{
    private PlayerController m_PlayerController = null;

    private void Start()
    {
        m_PlayerController = PlayerController.Instance;
    }

    private void StartPlayerAction()
    {
        m_PlayerController.StartPlayerAction(PlayerController.PlayerActionType.CHOPPING);
    }

    private void StopPlayerAction()
    {
        m_PlayerController.StopPlayerAction();
    }

    public override void BeginZoneInteraction() { StartPlayerAction(); }

    public override void EndZoneInteraction() { StopPlayerAction(); }
}
