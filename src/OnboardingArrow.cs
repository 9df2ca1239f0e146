/*
 * While the onboarding manager allows pointing, this moves the arrow to the player's body each
 * frame and turns it toward the manager's current target.
 */
using UnityEngine;

public class OnboardingArrow : MonoBehaviour {
    private OnboardingManager m_OnboardingManager;

    #region UNITY METHODS :
    private void Start() {
        m_OnboardingManager = OnboardingManager.Instance;
    }

    private void Update() {
        if (m_OnboardingManager.CanPoint) {
            PointArrowTowardsInteraction();
            MoveArrowWithPlayer();
        }
    }

    private void PointArrowTowardsInteraction() {
        Vector3 directionToTarget = m_OnboardingManager.ArrowTarget.position - transform.position;
        // Projecting onto the ground plane drops height differences, so the arrow turns only
        // around the vertical axis.
        transform.rotation = Quaternion.LookRotation(Vector3.ProjectOnPlane(directionToTarget.normalized, Vector3.up));
    }

    private void MoveArrowWithPlayer() {
        transform.position = m_OnboardingManager.PlayerBody.position;
    }
    #endregion
}
