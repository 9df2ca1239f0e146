using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Points from the player towards the first queued unlock trigger that is still there; triggers of
/// unlocked blocks are switched off, and are dropped from the queue.
/// </summary>
public class MarkerArrow : MonoBehaviour
{
    public Queue<Transform> ArrowTargets = new Queue<Transform>();

    [SerializeField] private Transform m_Player;
    [SerializeField] private GameObject m_ArrowVisual;

    private void Update()
    {
        while (ArrowTargets.Count > 0 && !ArrowTargets.Peek().gameObject.activeInHierarchy)
            ArrowTargets.Dequeue();

        m_ArrowVisual.SetActive(ArrowTargets.Count > 0);
        if (ArrowTargets.Count == 0)
            return;

        transform.position = m_Player.position;
        Vector3 directionToTarget = ArrowTargets.Peek().position - m_Player.position;
        transform.rotation = Quaternion.LookRotation(Vector3.ProjectOnPlane(directionToTarget, Vector3.up));
    }
}
