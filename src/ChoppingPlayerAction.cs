/*
 * Runs a timed chop. Each PerformAction call fires at most once per m_ActionRate seconds of level
 * time. When it fires with the INTERVAL type, it grows the scythe model back to its starting
 * scale, plays the attack sound and sets an animator bool on the player. The starting scale is
 * captured in Start, so Start must run before the first action. EndAction clears the animator
 * bool, and BeginAction does nothing.
 */
using UnityEngine;
using DG.Tweening;

public class ChoppingPlayerAction : IPlayerAction
{
    [SerializeField]
    private IPlayerAction.ActionType m_CurrentActionType = IPlayerAction.ActionType.INTERVAL;

    [SerializeField]
    private float m_ActionRate = 3f;

    [SerializeField]
    private GameObject m_ScytheModel = null;

    [SerializeField]
    private string m_AnimationActionName = "m_ActionState";

    private PlayerController m_PlayerController;

    private float m_TimeSinceLastAction;

    private bool m_StartAction = false;

    private Vector3 m_ScytheInitialScale;

    void Start()
    {
        m_PlayerController = PlayerController.Instance;
        m_ScytheInitialScale = m_ScytheModel.transform.localScale;
    }

    private void ActionAfterInterval()
    {
        // m_TimeSinceLastAction holds the next allowed time, not the last one, and starts at 0.
        // With a rate of 3, a call at 10.2 s sets it to 13.2, and every call before 13.2 does
        // nothing.
        if (Time.timeSinceLevelLoad > m_TimeSinceLastAction)
        {
            // The timer advances even when the action type is not INTERVAL, so other types still
            // wait out the rate.
            m_TimeSinceLastAction = Time.timeSinceLevelLoad + m_ActionRate;

            if (m_CurrentActionType == IPlayerAction.ActionType.INTERVAL)
            {
                OpenWeapon();
                AudioManager.Instance.PlayAudioById(Constants.SFX_ATTACK, AudioManager.BUS_SFX);
                StartOverlayAnimation();
            }
        }
    }

    public override void PerformAction()
    {
        ActionAfterInterval();
    }

    private void OpenWeapon()
    { 
        // A zero captured scale would grow the model to nothing, so the whole show is skipped,
        // including the stack clear below.
        if (m_ScytheInitialScale != Vector3.zero)
        {
            m_ScytheModel.SetActive(true);
            m_ScytheModel.transform.DOScale(m_ScytheInitialScale, 0.2f);
            // The first scale tween already runs; this second one is the one whose completion
            // starts the shrink.
            m_ScytheModel.transform.DOScale(m_ScytheInitialScale, 0.2f).onComplete = () =>
            {
                // The model is hidden once the delayed shrink has played.
                m_ScytheModel.transform.DOScale(Vector3.zero, 1f).SetDelay(0.5f).OnComplete(() => m_ScytheModel.SetActive(false));
            };

            // Each chop empties the fertiliser stack when it holds anything.
            if (m_PlayerController.FertiliserStackManager.m_ActiveStackBag.Count > 0)
            {
                m_PlayerController.FertiliserStackManager.ClearStack();
            }
        }
    }

    private void CloseWeapon()
    {
        m_ScytheModel.transform.DORotate(new Vector3(0f, 0f, 180f), 0.1f);
    }

    private void StartOverlayAnimation()
    {
        if (m_PlayerController.PlayerAnimator != null)
        {
            // The bool name comes from the inspector; its default matches the literal that
            // PlayerController.StopPlayerAction resets.
            m_PlayerController.PlayerAnimator.SetBool(m_AnimationActionName, true);
        }
    }

    private void StopOverlayAnimation()
    {
        if (m_PlayerController.PlayerAnimator != null)
        {
            m_PlayerController.PlayerAnimator.SetBool(m_AnimationActionName, false);
        }
    }

    public override void BeginAction()
    {
    }

    public override void EndAction()
    {
        StopOverlayAnimation();
    }
}
