using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VehicleLoader : MonoBehaviour
{
    public delegate void OnBagsLoadedInCarDelegate();

    /// <summary>
    /// Assigned in the Inspector. Unity keeps this reference because the field is serialized.
    /// </summary>
    [SerializeField]
    private VehicleManager m_VehicleManager = null;

    /// <summary>
    /// Starts null, so it must be assigned before any bag is added.
    /// </summary>
    private List<FertiliserBag> m_BagsInLoader = null;

    /// <summary>
    /// Static, so one delegate is shared by every loader. Handlers stay attached until removed, and
    /// it is null while nobody is subscribed.
    /// </summary>
    public static OnBagsLoadedInCarDelegate OnBagsLoadedInCar;

    private void OnEnable()
    {
        
    }

    private void OnDisable()
    {
        
    }

    private void FertiliserManager_OnBagCreated(FertiliserBag bag)
    {
        
    }

    private void CheckLoaderCount()
    {
        
    }

    private void CallCarToLoadBags()
    {
        
    }

    public void AddBagToLoader(FertiliserBag bag)
    {
        
    }

    public void LoadBagsToCar()
    {
        
    }

    private void ClearBagsFromLoader()
    {
        
    }

    private IEnumerator InternalLoadBags(List<FertiliserBag> bagList)
    {
        yield return null;
    }
}
