/*
 * Keeps the player's carried stack of IPoop items. Below capacity, an added item is parented,
 * jumped into place and joined by a FixedJoint to the item before it, or to the player's
 * centre-of-mass body. At capacity, the add instead raises the max flag, shows the max text, and
 * stops both chopping and movement. Capacity arrives through the ProgressionTracker delegate;
 * until it fires, m_MaxStackCounter is 0 and every add hits the limit. Items are removed oldest
 * first, and the tracker hears when stacking starts and stops.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class PlayerStackManager : MonoBehaviour
{
    public int CurrentStackCounter
    {
        get { return m_StackCounter; }
    }

    public const string KEY_MAX_POOPSTACK_CAPACITY = "KEY_MAX_POOPSTACK_CAPACITY";

    private const string HANDS_OUT_ANIMATION_NAME = "m_HandsOut";

    [SerializeField]
    private Transform m_PoopHolderParent = null;

    [SerializeField]
    private float m_UpwardsDelta = 0f;

    [SerializeField]
    private GameObject m_MaxText = null;

    private ProgressionTracker m_ProgressionTracker;

    private int m_StackCounter;

    private int m_MaxStackCounter;

    public List<IPoop> m_ActiveStackPoop;

    public bool HasReachedMaxLimit = false;

    private Vector3 GetNextStackLocation()
    {
        // y stays at m_UpwardsDelta and z moves back one unit per counted item. The counter is
        // already incremented when this runs, so with a delta of 0.5 the first item lands at (0,
        // 0.5, -1.5).
        return new Vector3
        {
            x = 0f,
            y = m_UpwardsDelta,
            z = -(m_UpwardsDelta + CurrentStackCounter)
        };
    }

    private void Start()
    {
        m_ProgressionTracker = ProgresionUpgradesManager.Instance.ProgressionTracker;

        m_ProgressionTracker.m_OnUpdateStackCapacityDelegate += UpdateMaxStackCapacityBy;
    }

    public void UpdateMaxStackCapacityBy(int stackCapacity)
    {
        m_MaxStackCounter = stackCapacity;
    }

    public void AddPoopInStack(IPoop poop)
    {
        if (m_StackCounter < m_MaxStackCounter)
        {
            m_StackCounter++;
            CheckForTutorial();
            poop.IsOnDeck = true;
            poop.MovePoopInStack();
            m_ProgressionTracker.StartedStacking();
            Vector3 moveLocation = m_PoopHolderParent.position + GetNextStackLocation();
            AnimatePoopToStack(poop, moveLocation);
            poop.m_ObjectTransform.SetParent(m_PoopHolderParent);
            m_ActiveStackPoop.Add(poop);
            // The item is appended last, so m_Count equals its index in m_ActiveStackPoop;
            // AddFixedJointsInStack depends on this.
            poop.m_Count = m_StackCounter - 1;
            AddFixedJointsInStack(poop);
        }
        else
        {
            HasReachedMaxLimit = true;
            SetMaxTextStatus(true);

            // At the limit, chopping stops and the player cannot move until the next fresh touch.
            PlayerController.Instance.StopPlayerAction();
            PlayerController.Instance.CanMove = false;
        }
    }

    private void CheckForTutorial()
    {
        // The tutorial advances only on the first stacked item after the chop-complete stage.
        if(GameManager.Instance.tutorialStage == TutorialStage.CHOP_COMPLETE && m_StackCounter == 1)
        {
            GameManager.Instance.NextTutorialStage();
        }
    }

    private void AnimatePoopToStack(IPoop poop, Vector3 moveLocation)
    {
        var moveSequence = DOTween.Sequence();
        // The jump has power 6, one bounce and takes 0.5 s; the joined rotation lasts 1 s, so the
        // item keeps turning after it lands.
        moveSequence.Append(poop.m_ObjectTransform.DOJump(moveLocation, 6, 1, 0.5f));
        moveSequence.Join(poop.m_ObjectTransform.DORotate(Vector3.zero, 1));
    }

    private void SetMaxTextStatus(bool status)
    {
        m_MaxText.SetActive(status);
    }

    public void RemovePoopFromStack(IPoop poop)
    {
        m_ActiveStackPoop.Remove(poop);
        m_StackCounter--;
        poop.m_ObjectTransform.SetParent(null);

        // Any removal frees a slot, so the max state is cleared.
        HasReachedMaxLimit = false;
        SetMaxTextStatus(false);

        if (m_StackCounter == 0)
        {
            m_ProgressionTracker.StoppedStacking();
        }
    }

    public void ClearStack()
    {
        m_ActiveStackPoop.Clear();
        m_StackCounter = 0;

        HasReachedMaxLimit = false;
        SetMaxTextStatus(false);
        m_ProgressionTracker.StoppedStacking();
    }

    /// <summary>
    /// A copy, so a caller can go through it while items are removed from the stack.
    /// </summary>
    public List<IPoop> GetPoopStack()
    {
        return new List<IPoop>(m_ActiveStackPoop);
    }

    public bool HasPoopInStack()
    {
        return m_ActiveStackPoop.Count > 0;
    }

    /// <summary>
    /// The player turns to the zone being paid and holds the stack out to it.
    /// </summary>
    public void SetPaymentTargetPosition(Vector3 targetPosition)
    {
        Transform player = PlayerController.Instance.transform;
        player.LookAt(new Vector3(targetPosition.x, player.position.y, targetPosition.z));
        PlayerController.Instance.PlayerAnimator.SetBool(HANDS_OUT_ANIMATION_NAME, true);
        SetHandsOutAnimation();
    }

    /// <summary>
    /// Removes the oldest items first, in the order they were stacked.
    /// </summary>
    public void RemovePoopInStack(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Always takes index 0; a count larger than the items held makes the list indexer
            // throw.
            RemovePoopFromStack(m_ActiveStackPoop[0]);
        }
    }

    private void AddFixedJointsInStack(IPoop poop)
    {
        // The first item is joined to the player's body, and each later one to the item before it:
        // m_Count 2 connects to index 1's Rb.
        if (poop.m_Count == 0)
        {
            m_ActiveStackPoop[poop.m_Count].m_FixedJoint.connectedBody = PlayerController.Instance.m_CentreOfMassRB;

            return;
        }
        m_ActiveStackPoop[poop.m_Count].m_FixedJoint.connectedBody = m_ActiveStackPoop[poop.m_Count - 1].m_Rb;
    }

    private void SetHandsOutAnimation()
    {
        // Each call queues its own reset 0.5 s later, so the hands-out pose lasts half a second.
        Invoke(nameof(ResetHandsOutAnimation), 0.5f);
    }

    private void ResetHandsOutAnimation()
    {
        PlayerController.Instance.PlayerAnimator.SetBool(HANDS_OUT_ANIMATION_NAME, false);
    }
}
