using UnityEngine;

/// <summary>
/// An abstract MonoBehaviour, not an interface, so AnimalTemplate can serialize it.
/// </summary>
public abstract class IPoop : MonoBehaviour
{
    /// <summary>
    /// True while the dropping is carried in the player's stack.
    /// </summary>
    [HideInInspector] public bool IsOnDeck;

    [HideInInspector] public Transform m_ObjectTransform;

    /// <summary>
    /// Index in the player's stack.
    /// </summary>
    [HideInInspector] public int m_Count;

    public FixedJoint m_FixedJoint;

    public Rigidbody m_Rb;

    public abstract int PoopValue();
    
    public abstract Rigidbody PoopRB();
    
    public abstract bool AvailableForPickup();
    
    public abstract void ShootPoopOut(Vector3 poopDirection);
    
    public abstract void MovePoopInStack();

    public abstract Transform GetPoopTransformForThrowToVehicle { get; }

    public abstract void InitializePoop(Animator animalAnimator);

    /// <summary>
    /// Called on the animal's poop template; each call leaves one new dropping in the world.
    /// </summary>
    public abstract void ShootPooAfterEating(Transform poopingPosition, Currencies foodCurrency);
}
