/*
 * Abstract vehicle component with bag slot transforms, an availability flag, and abstract hooks
 * for wait time, animator, placing bags, level checks, upgrades and resetting bags.
 */
using UnityEngine;

public abstract class IVehicle : MonoBehaviour
{
    public Transform[] BagArrangements;
    
    public bool IsAvailable;
    
    public abstract float VehicleWaitTime();
    
    public abstract Animator VehicleAnimator();
    
    public abstract void MoveBagInArrangement(FertiliserBag bag);
    
    public abstract void CheckVehicleLevel();
    
    public abstract void UpgradeVehicle();
    
    public abstract void ResetBagsFromCar();
}
