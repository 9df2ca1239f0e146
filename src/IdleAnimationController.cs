using UnityEngine;

/// <summary>
/// Switches the player's animator between its idle and move states.
/// </summary>
public class IdleAnimationController : MonoBehaviour
{
    [SerializeField] private Animator m_Animator;
    [SerializeField] private string m_MoveParameterName = "m_IsMoving";

    public void StartIdleAnimation()
    {
        m_Animator.SetBool(m_MoveParameterName, false);
    }

    public void StartMoveAnimation()
    {
        m_Animator.SetBool(m_MoveParameterName, true);
    }
}
