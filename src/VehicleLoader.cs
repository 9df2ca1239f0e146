/*
 * Collects fertiliser bags as FertiliserManager reports them ready, and asks the VehicleManager
 * for the truck whenever the loader holds any. GoToCity empties the list, raises the static
 * OnBagsLoadedInCar event and sends the truck away. OnEnable builds a new list each time, so bags
 * held when the object is disabled are gone after it is enabled again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VehicleLoader : MonoBehaviour
{
    public delegate void OnBagsLoadedInCarDelegate();

    public delegate void OnLoadingDelegate();

    [SerializeField]
    private VehicleManager m_VehicleManager = null;

    private List<FertiliserBag> m_BagsInLoader = null;

    /// <summary>
    /// Static, so subscribers hear the departure of any loader, not just one instance.
    /// </summary>
    public static OnBagsLoadedInCarDelegate OnBagsLoadedInCar;

    /// <summary>
    /// Raised when the truck is called to load, before it comes.
    /// </summary>
    public OnLoadingDelegate OnLoading;

    private void OnEnable()
    {
        m_BagsInLoader = new List<FertiliserBag>();
        FertiliserManager.OnBagReady += FertiliserManager_OnBagReady;
    }

    private void OnDisable()
    {
        FertiliserManager.OnBagReady -= FertiliserManager_OnBagReady;
    }

    private void FertiliserManager_OnBagReady(FertiliserBag bag)
    {
        AddBagToLoader(bag);
    }

    private void CheckLoaderCount()
    {
        // Every added bag reaches this check, so each one calls the truck again. VehicleManager
        // ignores a call while the truck is at the loader or away.
        if (m_BagsInLoader.Count > 0)
        {
            CallCarToLoadBags();
        }
    }

    private void CallCarToLoadBags()
    {
        OnLoading?.Invoke();
        m_VehicleManager.CallCarToLoaderIfBagsAvailable();
    }

    public void AddBagToLoader(FertiliserBag bag)
    {
        m_BagsInLoader.Add(bag);
        CheckLoaderCount();
    }

    /// <summary>
    /// The full truck leaves with its bags; the loader starts counting again.
    /// </summary>
    public void GoToCity()
    {
        ClearBagsFromLoader();
        OnBagsLoadedInCar?.Invoke();
        m_VehicleManager.BagsLoaded();
    }

    public void LoadBagsToCar()
    {
        
    }

    private void ClearBagsFromLoader()
    {
        m_BagsInLoader.Clear();
    }

    private IEnumerator InternalLoadBags(List<FertiliserBag> bagList)
    {
        yield return null;
    }
}
