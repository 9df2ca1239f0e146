using UnityEngine;
using DG.Tweening;

public class CropCuttingZone : IZone
{
    /// <summary>
    /// Not serialized, so the Inspector cannot assign it; it starts null.
    /// </summary>
    private PlayerController m_PlayerController = null;

    private void Start()
    {
        
    }

    private void StartPlayerAction()
    {
        
    }

    private void StopPlayerAction()
    {
        
    }

    public override void BeginZoneInteraction() {}

    public override void EndZoneInteraction() { }
}
