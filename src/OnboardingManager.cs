/*
 * Runs a step-by-step onboarding over an ordered array of interaction objects and saves the
 * progress, a step index and a status flag, through DBManager under a fixed key. Start loads the
 * saved state and calls ActivateCurrentOnboarding. That method either shows the current step
 * directly or, when the flag is set, looks ahead for a Stopper-tagged step to aim the arrow at,
 * with _PlayNextOnboarding as fallback. Each OnboardingInteraction reports back through
 * InteractionComplete, which advances, saves and reactivates, while OnboardingArrow reads
 * CanPoint, ArrowTarget and PlayerBody every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class OnboardingManager : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so it is available to other components' Start methods.
    /// </summary>
    public static OnboardingManager Instance;

    private const string ONBOARDING_STATE_KEY = "ONBOARDING_STATE_KEY";

    [SerializeField] private Transform m_PlayerBodyTransform;
    [SerializeField] private GameObject m_OnboardingsPanel;
    [SerializeField] private Transform m_OnboardingArrow;

    [SerializeField] private GameObject[] m_OnboardingInteractions;

    // Dynamic VARIABLES :
    private bool m_CanPoint;
    /// <summary>
    /// Set either by the Stopper search or by _PlayNextOnboarding; OnboardingArrow aims at it only
    /// while m_CanPoint is true.
    /// </summary>
    private Transform m_ArrowTarget;
    private Payload m_CurrentOnboardingState;
    private DBManager m_DBManager;

    // PROPERTIES :
    public bool CanPoint { get { return m_CanPoint; } }
    public Transform ArrowTarget { get { return m_ArrowTarget; } }
    public Transform PlayerBody { get { return m_PlayerBodyTransform; } }

    #region UNITY METHODS :
    private void Awake() {
        Instance = this;
    }

    private void Start() {
        m_DBManager = GameSDK.Instance.DBManager;
        // With no save, this yields step 0 with the flag false, so the first interaction is shown
        // directly.
        m_CurrentOnboardingState = m_DBManager.GetPayload(ONBOARDING_STATE_KEY, GetEmptyPayload());

        // Deactivate stop and active correct onboarding interactions
        for (int i = 0; i < m_OnboardingInteractions.Length; ++i) {
            if (i == m_CurrentOnboardingState.InteractionNumber) {
                m_OnboardingInteractions[i].SetActive(true);
            }

            m_OnboardingInteractions[i].SetActive(false);
        }

        ActivateCurrentOnboarding();
    }

    private void ActivateCurrentOnboarding() {
        // A negative saved index skips all activation.
        if (m_CurrentOnboardingState.InteractionNumber >= 0) {
            // If the onboarding wasn't completed by the player, then we must activate this first interaction :
            if (!m_CurrentOnboardingState.InteractionStatus &&
                m_CurrentOnboardingState.InteractionNumber < m_OnboardingInteractions.Length) {
                m_OnboardingInteractions[m_CurrentOnboardingState.InteractionNumber].SetActive(true);

            } else {
                // Else go to the next stopped onboarding; pointing is set again only if one is found.
                m_CanPoint = false;
                // This clears m_CanPoint first, so the check below is true only if the search
                // found a Stopper.
                _PlayerNextStoppedOnboarding();

                // If we don't have any, we activate till the next interaction.
                if (!OnboardingManager.Instance.CanPoint)
                    _PlayNextOnboarding();
            }
        }
    }

    #region DEV ONLY :
    public void _PlayerNextStoppedOnboarding() {
        const int INITIAL_POSITION = 0;

        int i;
        // Because INITIAL_POSITION is 0, the scan starts at the current index. It ends with i at
        // the first Stopper-tagged interaction from there, or at Length if there is none. For
        // example, with 5 steps, index 2 and a Stopper at 3, i becomes 3 and the arrow aims at
        // step 3 without activating it.
        for (i = m_CurrentOnboardingState.InteractionNumber - INITIAL_POSITION; i < m_OnboardingInteractions.Length; ++i) {
            OnboardingInteraction interaction = m_OnboardingInteractions[i]
                .GetComponent<OnboardingInteraction>();

            if (interaction is not null) {
                if (interaction.CompareTag("Stopper")) {
                    break;
                }
            }
        }

        if (i < m_OnboardingInteractions.Length) {
            m_ArrowTarget = m_OnboardingInteractions[i].transform;
            m_OnboardingArrow.gameObject.SetActive(true);
            m_CanPoint = true;
        }
    }

    public void _PlayNextOnboarding() {
        m_OnboardingsPanel.SetActive(true);

        // An index at or past the end means onboarding is finished: the panel and arrow are hidden
        // and pointing stops.
        if (m_CurrentOnboardingState.InteractionNumber >= m_OnboardingInteractions.Length) {
            m_OnboardingsPanel.SetActive(false);
            m_OnboardingArrow.gameObject.SetActive(false);
            m_CanPoint = false;
        } else {
            const int INITIAL_POSITON = 0;

            // The scan activates and aims at the element whose index equals the saved step, but
            // only if that element has an OnboardingInteraction; otherwise nothing is activated.
            // For example, at step 1 only element 1 is turned on.
            for (int i = INITIAL_POSITON; i < m_OnboardingInteractions.Length; ++i) {
                OnboardingInteraction interaction = m_OnboardingInteractions[i]
                    .GetComponent<OnboardingInteraction>();

                if (interaction is not null) {
                    if (i == m_CurrentOnboardingState.InteractionNumber) {
                        m_OnboardingInteractions[i].SetActive(true);
                        m_ArrowTarget = m_OnboardingInteractions[i].transform;
                        m_CanPoint = true;
                        break;
                    }
                }
            }
        }
    }
    #endregion

    private void CloseArrow() {
        if (m_CurrentOnboardingState.InteractionStatus &&
            m_CurrentOnboardingState.InteractionNumber >= m_OnboardingInteractions.Length &&
            OnboardingManager.Instance == null) {

            // Enable Upgrade Panel manually
            GameSDK
                .Instance
                .UpgradeManager
                .ShowPopup(UpgradeManager.PanelType.FARM, null);
        }

        m_OnboardingArrow.gameObject.SetActive(false);
        this.enabled = false;
    }
    #endregion

    #region STATE METHODS :
    // bool is weather the onboarding was completed or not !
    public void InteractionComplete(bool nextInteractionStatus) {
        // Fires when the current Onboarding interaction is performed
        m_CurrentOnboardingState.InteractionNumber++;
        // The flag is stored with the advanced index. For example, a STOP at step 2 saves step 3
        // with false, and the reactivation below then shows step 3 directly.
        m_CurrentOnboardingState.InteractionStatus = nextInteractionStatus;
        // Saved before reactivating, so the stored state already points at the step about to be
        // shown.
        m_DBManager.SetPayload(ONBOARDING_STATE_KEY, m_CurrentOnboardingState);
        ActivateCurrentOnboarding();

        Debug.Log("interaction completed !!");
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so the delay stretches or shrinks with Time.timeScale.
    /// </summary>
    public void InteractionCompleteAfter(bool nextInteractionStatus, float waitTime) {
        StartCoroutine(InternalInteractionCompleteAfter(nextInteractionStatus, waitTime));
    }

    private IEnumerator InternalInteractionCompleteAfter(bool nextInteractionStatus, float waitTime) {
        yield return new WaitForSeconds(waitTime);

        InteractionComplete(nextInteractionStatus);
    }
    #endregion

    #region HELPERS :
    private Payload GetEmptyPayload() {
        return new Payload() { InteractionNumber = 0, InteractionStatus = false };
    }

    private string DBKey() {
        return $"{SceneManager.GetActiveScene().name}_OnboardState";
    }
    #endregion

    /// <summary>
    /// DBManager stores and loads this object under ONBOARDING_STATE_KEY, and its debug dump builds
    /// one with these same fields.
    /// </summary>
    public class Payload {
        public int InteractionNumber;
        public bool InteractionStatus;
    }
}
