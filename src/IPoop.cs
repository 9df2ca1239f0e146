using UnityEngine;

/// <summary>
/// An abstract MonoBehaviour, not an interface, so AnimalTemplate can serialize it.
/// </summary>
public abstract class IPoop : MonoBehaviour
{
    public abstract int PoopValue();
    
    public abstract Rigidbody PoopRB();
    
    public abstract bool AvailableForPickup();
    
    public abstract void ShootPoopOut(Vector3 poopDirection);
    
    public abstract void MovePoopInStack();
}
