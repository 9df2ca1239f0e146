/*
 * A trigger along the onboarding route. When a Player-tagged collider enters, it reports
 * completion to the OnboardingManager singleton according to its type, then disables its own
 * collider so it fires once. CONTINUE passes true at once, CONTINUE_DELAYED passes true after
 * m_WaitTime seconds, and STOP passes false; that flag decides how the manager opens the next
 * step.
 */
using UnityEngine;

public class OnboardingInteraction : MonoBehaviour {
    public enum OnboardingInteractionType {
        CONTINUE,
        CONTINUE_DELAYED,
        STOP,
    }

    [SerializeField] private OnboardingInteractionType m_InteractionType;

    [SerializeField] private SphereCollider m_ThisCollider;

    /// <summary>
    /// Read only in the CONTINUE_DELAYED branch; other types ignore it.
    /// </summary>
    [Tooltip("Only activate if type is CONTINUE_DELAYED !")]
    [SerializeField] private float m_WaitTime;


    #region UNITY METHODS :
    private void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Player")) {
            Debug.Log("completing Onboarding !");

            SetInteractionComplete();

            // Disabled after reporting, so walking back into the sphere cannot advance the
            // onboarding a second time.
            m_ThisCollider.enabled = false;
        }
    }
    #endregion

    #region LOGIC METHODS :
    private void SetInteractionComplete() {
        // Inform the OnboardingManager to move on to the next OnboardingInteraction !
        switch (m_InteractionType) {
            case OnboardingInteractionType.CONTINUE:
                OnboardingManager.Instance.InteractionComplete(true);
                break;

            case OnboardingInteractionType.CONTINUE_DELAYED:
                OnboardingManager.Instance.InteractionCompleteAfter(true, m_WaitTime);
                break;

            case OnboardingInteractionType.STOP:
                OnboardingManager.Instance.InteractionComplete(false);
                break;
        }
    }

    /// <summary>
    /// Editor-only marker coloured by type: green for CONTINUE, yellow for CONTINUE_DELAYED, red
    /// for STOP.
    /// </summary>
    private void OnDrawGizmos() {
        switch (m_InteractionType) {
            case OnboardingInteractionType.CONTINUE:
                Gizmos.color = Color.green;
                break;

            case OnboardingInteractionType.CONTINUE_DELAYED:
                Gizmos.color = Color.yellow;
                break;

            case OnboardingInteractionType.STOP:
                Gizmos.color = Color.red;
                break;
        }

        Gizmos.DrawSphere(transform.position, 0.3f);
    }
    #endregion
}
