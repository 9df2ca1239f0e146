using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class VehicleManager : MonoBehaviour
{
    [SerializeField]
    private IVehicle m_Vehicle = null;

    [SerializeField]
    private GameObject m_LoadedBagTextHolder = null;

    [SerializeField]
    private TMP_Text m_VehicleCapacityText = null;

    [SerializeField]
    private GameObject m_TimeDisplayHolder = null;

    [SerializeField]
    private TMP_Text m_TimeDisplayText = null;

    /// <summary>
    /// Plain private fields are not serialized, so these start at their defaults each play session.
    /// </summary>
    private bool m_CarCheckStatus = false;

    private bool m_IsGoneToCity = false;

    /// <summary>
    /// Remaining return countdown, shown on screen through the time display text.
    /// </summary>
    private float m_TimeRemainingToReturn = 0.0f;

    /// <summary>
    /// Public and writable, so any script can change whether bags may be loaded.
    /// </summary>
    public bool CanLoadBags = false;
    /// <summary>
    /// Read-only access to the vehicle. Callers can use it but cannot replace it.
    /// </summary>
    public IVehicle Vehicle => m_Vehicle;

    private void Start()
    {
        
    }

    public void CallCarToLoaderIfBagsAvailable()
    {
        
    }

    public void IncrementBagLoadedText(int loadedBag, int maxCapacity)
    {
        
    }

    private void RemoveBagLoadedText()
    {
        
    }

    private void EnableLoadedBagsText()
    {
        
    }

    private void ReturnToLoad()
    {
        
    }

    /// <summary>
    /// Iterator methods like this only run when passed to StartCoroutine.
    /// </summary>
    private IEnumerator WaitBeforeReturning()
    {
        yield return null;
    }

    public void BagsLoaded()
    {
        
    }

    private IEnumerator SendVehicleToCity()
    {
        yield return null;
    }

    private void EnableReturnTimer()
    {
        
    }

    private void DisableReturnTimer()
    {
        
    }

    private void AnimateTimeDisplayTimer()
    {
        
    }

    private IEnumerator WaitForVehicleReturn()
    {
        yield return null;
    }

    private void Update()
    {
        
    }

    private void DisplayTime(float timeToDisplay)
    {
        
    }
}
