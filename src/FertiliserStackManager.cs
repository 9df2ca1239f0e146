using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class FertiliserStackManager : MonoBehaviour
{
    #region Fields
    /// <summary>
    /// Holder that bags are parented under; it is moved to the next free stack height after each
    /// add.
    /// </summary>
    [SerializeField] private Transform m_BagHolderParent;
    [SerializeField] private float m_UpwardsDelta;

    private int m_StackCounter = 0;

    public List<FertiliserBag> m_ActiveStackBag;

    public int StackCounter
    {
        get { return m_StackCounter; }
    }
    #endregion

    #region Methods
    private Vector3 GetNextStackLocation()
    {
        Vector3 outputPosition = Vector3.zero;

        if(m_BagHolderParent.childCount > 0)
        {
            FertiliserBag baseBag = m_BagHolderParent.GetChild(0).GetComponent<FertiliserBag>();
            // Height above the first child's base: its height plus m_UpwardsDelta, keeping the
            // holder's x and z; taken into the parent's space, as the holder moves locally.
            outputPosition = m_BagHolderParent.parent.InverseTransformPoint(new Vector3(m_BagHolderParent.position.x, baseBag.GetBagBase().position.y + baseBag.GetBagHeight() + m_UpwardsDelta, m_BagHolderParent.position.z));
        }
        else
        {
            // With no children the holder snaps back onto its parent and the local target stays
            // zero.
            m_BagHolderParent.position = m_BagHolderParent.parent.position;
        }

        return outputPosition;
    }

    public void AddBagInStack(FertiliserBag bag)
    {
        bag.transform.SetParent(m_BagHolderParent);
        m_ActiveStackBag.Add(bag);
        m_StackCounter++;

        // The new bag is already a child by this point, so the count check in GetNextStackLocation
        // always sees at least one child.
        m_BagHolderParent.transform.DOLocalMove(GetNextStackLocation(), 0.5f).SetEase(Ease.Linear);
    }

    public void RemovePoopFromStack(IPoop poop)
    {
    }

    public void ClearStack()
    {
        // Only the list is emptied; bag objects stay parented under the holder.
        m_ActiveStackBag.Clear();
        m_StackCounter = 0;
    }

    public bool HasFertiliserInStack()
    {
        return m_ActiveStackBag.Count > 0;
    }

    /// <summary>
    /// Bags stop following the player, so they can be handed over.
    /// </summary>
    public void UnsetBagToPlayerSwitchControl()
    {
        foreach (FertiliserBag bag in m_ActiveStackBag)
        {
            bag.m_Agent.enabled = false;
        }
    }

    /// <summary>
    /// Removes the oldest bags first, in the order they were stacked.
    /// </summary>
    public void RemoveFertiliser(int count)
    {
        m_ActiveStackBag.RemoveRange(0, count);
        m_StackCounter -= count;
    }

    #endregion
}
