/*
 * Slows the game to half speed for m_SlowedDownTime real seconds, then restores normal speed;
 * SlowDownTimeFor restarts the countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimeManager : MonoBehaviour
{
    public static TimeManager Instance;

    [SerializeField] private float m_SlowedDownTime;
    private float m_Timer;

    void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(this);
        }

        // Runs from both Awake and Start; each call restarts the slowdown, so one coroutine counts
        // m_Timer down.
        SlowDownTimeFor();
    }

    private void Start()
    {
        SlowDownTimeFor();
    }

    public void SlowDownTimeFor()
    {
        StopAllCoroutines();
        StartCoroutine(InternalTimeSlow());
    }

    /// <summary>
    /// The countdown uses unscaledDeltaTime, so halving timeScale does not stretch it; a zero or
    /// negative length skips the loop and sets timeScale to 1 at once.
    /// </summary>
    IEnumerator InternalTimeSlow()
    {
        m_Timer = m_SlowedDownTime;

        while(m_Timer > 0f)
        {
            m_Timer -= Time.unscaledDeltaTime;

            Time.timeScale = 0.5f;

            yield return null;
        }

        Time.timeScale = 1f;

    }
}
