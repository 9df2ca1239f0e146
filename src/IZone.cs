/*
 * Abstract component with paired begin and end hooks for interaction within a zone.
 */
using UnityEngine;

public abstract class IZone : MonoBehaviour
{
    public abstract void BeginZoneInteraction();
    
    public abstract void EndZoneInteraction();
}
