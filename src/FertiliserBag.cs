using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// A bag made by the fertiliser building; it can be picked up once it has landed in the
/// arrangement.
/// </summary>
public class FertiliserBag : MonoBehaviour
{
    public delegate void OnBagPickedDelegate();

    /// <summary>
    /// Static, so every listener hears any bag being picked up.
    /// </summary>
    public static OnBagPickedDelegate OnBagPicked;

    public NavMeshAgent m_Agent;

    public bool IsAvailableForPickup;

    [SerializeField] private Transform m_BagBase;
    [SerializeField] private float m_BagHeight;
    [SerializeField] private ParticleSystem m_MovementParticleLoop;
    [SerializeField] private ParticleSystem m_FinalParticle;

    public Transform GetBagBase()
    {
        return m_BagBase;
    }

    public float GetBagHeight()
    {
        return m_BagHeight;
    }

    public void PlayMovementParticleLoop()
    {
        m_MovementParticleLoop.Play();
    }

    public void StopMovementParticleLoop()
    {
        m_MovementParticleLoop.Stop();
    }

    public void PlayFinalParticle()
    {
        m_FinalParticle.Play();
    }
}
