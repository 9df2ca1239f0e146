/*
 * When fired, gathers every collider on the crops layers inside a sphere of m_CheckRadius around
 * m_ChopOverlapCheck and tells each one's ICrop component to drop its crop.
 */
using UnityEngine;

public class ChopEvent : IActionEvents {
    [SerializeField] private LayerMask m_CropsLayer;
    [SerializeField] private Transform m_ChopOverlapCheck;
    [SerializeField] private float m_CheckRadius;
    [SerializeField] private ParticleSystem m_HitVFX;
    
    #region LOGIC METHODS :
    public override void FireEvent() {
        CheckIfCropsAvailable();
    }

    private void CheckIfCropsAvailable() {
        // Only layers in m_CropsLayer are tested, so crops on other layers are ignored; with no
        // hits the loop simply does nothing.
        Collider[] cropsAvailable = Physics.OverlapSphere(m_ChopOverlapCheck.position, m_CheckRadius, m_CropsLayer);

        foreach (Collider crop in cropsAvailable) {
            CutCropAvailable(crop.GetComponent<ICrop>());
        }
    }

    private void CutCropAvailable(ICrop crop) {
        crop.DropCrop();
    }
    #endregion
}
