/*
 * Moves the truck between the loader and the city and drives its on-screen text. A call from the
 * loader plays ReturnToLoader and opens loading. BagsLoaded starts a coroutine that plays
 * GoToCity, waits one second, then shows a countdown of the vehicle's wait time and waits that
 * long before returning the truck. Update ticks the countdown while the truck is away.
 */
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
    /// Set on the first call and never cleared in this class. After that, calls return early and
    /// the truck comes back only through SendVehicleToCity.
    /// </summary>
    private bool m_CarCheckStatus = false;

    private bool m_IsGoneToCity = false;

    private float m_TimeRemainingToReturn = 0.0f;

    public bool CanLoadBags = false;
    public IVehicle Vehicle => m_Vehicle;

    private void Start()
    {
        // Hides the counter and the timer until the truck first arrives.
        RemoveBagLoadedText();
        DisableReturnTimer();
    }

    /// <summary>
    /// Brings the truck to the loader, unless it is already there or away in the city.
    /// </summary>
    public void CallCarToLoaderIfBagsAvailable()
    {
        if (m_IsGoneToCity || m_CarCheckStatus)
            return;

        m_CarCheckStatus = true;
        ReturnToLoad();
    }

    public void IncrementBagLoadedText(int loadedBag, int maxCapacity)
    {
        m_VehicleCapacityText.text = $"{loadedBag}/{maxCapacity}";
    }

    private void RemoveBagLoadedText()
    {
        m_LoadedBagTextHolder.SetActive(false);
    }

    private void EnableLoadedBagsText()
    {
        m_LoadedBagTextHolder.SetActive(true);
    }

    private void ReturnToLoad()
    {
        // Clearing the away flag also stops Update from ticking the countdown.
        m_IsGoneToCity = false;
        DisableReturnTimer();

        m_Vehicle.VehicleAnimator().SetTrigger("ReturnToLoader");
        m_Vehicle.IsAvailable = true;
        CanLoadBags = true;
        EnableLoadedBagsText();
    }

    /// <summary>
    /// Iterator methods like this only run when passed to StartCoroutine or yielded from one.
    /// </summary>
    private IEnumerator WaitBeforeReturning()
    {
        // The truck drives out of sight before the countdown starts.
        yield return new WaitForSeconds(1f);
    }

    public void BagsLoaded()
    {
        StartCoroutine(SendVehicleToCity());
    }

    private IEnumerator SendVehicleToCity()
    {
        CanLoadBags = false;
        m_Vehicle.IsAvailable = false;
        m_IsGoneToCity = true;
        RemoveBagLoadedText();
        m_Vehicle.VehicleAnimator().SetTrigger("GoToCity");

        // Yielding an IEnumerator runs it as a nested coroutine, so the timer appears only after
        // its one-second wait.
        yield return WaitBeforeReturning();

        EnableReturnTimer();
        yield return WaitForVehicleReturn();
        ReturnToLoad();
    }

    private void EnableReturnTimer()
    {
        m_TimeRemainingToReturn = m_Vehicle.VehicleWaitTime();
        DisplayTime(m_TimeRemainingToReturn);
        m_TimeDisplayHolder.SetActive(true);
        AnimateTimeDisplayTimer();
    }

    private void DisableReturnTimer()
    {
        m_TimeDisplayHolder.SetActive(false);
    }

    private void AnimateTimeDisplayTimer()
    {
        Transform timer = m_TimeDisplayHolder.transform;
        Vector3 initialScale = timer.localScale;
        timer.localScale = Vector3.zero;
        timer.DOScale(initialScale, 0.3f).SetEase(Ease.OutBack);
    }

    private IEnumerator WaitForVehicleReturn()
    {
        yield return new WaitForSeconds(m_Vehicle.VehicleWaitTime());
    }

    private void Update()
    {
        if (m_IsGoneToCity && m_TimeRemainingToReturn > 0f)
        {
            // Clamping at zero makes the last frame show 00:00, and the greater-than-zero check
            // then stops further updates.
            m_TimeRemainingToReturn = Mathf.Max(0f, m_TimeRemainingToReturn - Time.deltaTime);
            DisplayTime(m_TimeRemainingToReturn);
        }
    }

    /// <summary>
    /// Shows the seconds as mm:ss, e.g. 75.4 as 01:15.
    /// </summary>
    private void DisplayTime(float timeToDisplay)
    {
        int minutes = Mathf.FloorToInt(timeToDisplay / 60f);
        // Both parts are floored. For 59.9, minutes is 0 and seconds is 59, so the text reads
        // 00:59.
        int seconds = Mathf.FloorToInt(timeToDisplay % 60f);
        m_TimeDisplayText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }
}
