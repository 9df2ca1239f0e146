/*
 * Counts time spent running and stacking in two float timers kept in PlayerPrefs, and passes
 * upgraded move speed and stack capacity to the player through two delegates. StartedRunning and
 * StartedStacking switch a timer on, Update advances it each frame, and the Stopped methods, pause
 * and quit save both timers. Start reloads the timers and sets the upgrade manager's sliders from
 * them; after that, shop events raised by ProgresionUpgradesManager recompute base value plus
 * upgrade delta and invoke the delegates.
 */
using System;
using UnityEngine;

public class ProgressionTracker : MonoBehaviour
{
    public const string KEY_PROGRESSION_SPRINTSPEED = "KEY_PROGRESSION_SPRINTSPEED";
    public const string KEY_PROGRESSION_STACKCAPACITY = "KEY_PROGRESSION_STACKCAPACITY";

    /// <summary>
    /// Set and cleared by the Started and Stopped methods; a timer advances only while its flag is
    /// true.
    /// </summary>
    private bool m_IsRunning;
    private bool m_IsStacking;

    private float m_TimerForRunning;
    private float m_TimerForStacking;

    private int m_TimeLeftForNextUpgrade_RUNNING;
    private int m_TimeLeftForNextUpgrade_STACKING;

    /// <summary>
    /// Taken from ProgresionUpgradesManager.Instance in Start and again on every tick of CheckRun
    /// and CheckStack.
    /// </summary>
    private ProgresionUpgradesManager m_ProgresionUpgradesManager;

    private bool m_HasHandedUpgrades;

    public delegate void OnUpdatePlayerMoveSpeedDelegate(float moveSpeed);
    public delegate void OnUpdateStackCapacityDelegate(int stackCapacity);

    /// <summary>
    /// Carry the new move speed and stack capacity after an upgrade is bought.
    /// </summary>
    public OnUpdatePlayerMoveSpeedDelegate m_OnUpdatePlayerMoveSpeedDelegate;
    public OnUpdateStackCapacityDelegate m_OnUpdateStackCapacityDelegate;

    private void OnEnable()
    {
        // Paired with the StopListening calls in OnDisable so a disabled tracker gets no shop
        // events.
        EventManager.StartListening(Events.SHOP_UPGRADE_RUNNING, UpdatePlayerMoveSpeed);
        EventManager.StartListening(Events.SHOP_UPGRADE_STACKING, UpdateStackCapacity);
    }

    private void OnDisable()
    {
        EventManager.StopListening(Events.SHOP_UPGRADE_RUNNING, UpdatePlayerMoveSpeed);
        EventManager.StopListening(Events.SHOP_UPGRADE_STACKING, UpdateStackCapacity);
    }

    private void UpdatePlayerMoveSpeed()
    {
        // Base sprint speed plus upgrade bonus, e.g. 5 + 0.15 = 5.15; with no subscriber the ?.
        // skips the call.
        m_OnUpdatePlayerMoveSpeedDelegate?.Invoke(GlobalManager.Instance.baseSprintSpeed + ProgresionUpgradesManager.Instance.GetRunningSpeedDelta());
    }

    private void UpdateStackCapacity()
    {
        m_OnUpdateStackCapacityDelegate?.Invoke(GlobalManager.Instance.baseStackCapacity + ProgresionUpgradesManager.Instance.GetStackingCapacityDelta());
    }

    private void Start()
    {
        m_TimerForRunning = PlayerPrefs.GetFloat(KEY_PROGRESSION_SPRINTSPEED, 0f);
        m_TimerForStacking = PlayerPrefs.GetFloat(KEY_PROGRESSION_STACKCAPACITY, 0f);

        if(ProgresionUpgradesManager.Instance != null)
        {
            m_ProgresionUpgradesManager = ProgresionUpgradesManager.Instance;
        }

        if(m_ProgresionUpgradesManager != null)
        {
            float startingValue = GlobalManager.Instance.baseSprintSpeed;
            // Slider position is base plus timer × delta ÷ TIMER_TICKRATE, rounded to two
            // decimals; e.g. base 5, timer 20, delta 0.15 and a tickrate of 10 give 5 + 20 × 0.15
            // / 10 = 5.3. The delta comes from the manager's cached level, which stays 0 until its
            // Start has loaded the stored levels.
            float currentValue = (float) Math.Round(GlobalManager.Instance.baseSprintSpeed + m_TimerForRunning * m_ProgresionUpgradesManager.GetRunningSpeedDelta() / Constants.TIMER_TICKRATE, 2);
            // The slider end uses MAX_LEVEL_RUNNING in place of the timer in the same formula.
            float endValue = (float)Math.Round(startingValue + GlobalManager.Instance.MAX_LEVEL_RUNNING * m_ProgresionUpgradesManager.GetRunningSpeedDelta() / Constants.TIMER_TICKRATE, 2);

            m_ProgresionUpgradesManager.InitialiseSLidersOnStart(ProgresionUpgradesManager.ProgressionUpgradeType.RUNNING, startingValue, endValue, currentValue);

            startingValue = GlobalManager.Instance.baseStackCapacity;
            // Math.Round with no digits gives a whole number and rounds halves to the even
            // neighbour, e.g. 4.5 becomes 4.
            currentValue = (float) Math.Round(GlobalManager.Instance.baseStackCapacity + m_TimerForStacking * m_ProgresionUpgradesManager.GetStackingCapacityDelta() / Constants.TIMER_TICKRATE);
            endValue     = (float) Math.Round(startingValue + GlobalManager.Instance.MAX_LEVEL_STACKING  * m_ProgresionUpgradesManager.GetStackingCapacityDelta() / Constants.TIMER_TICKRATE);

            m_ProgresionUpgradesManager.InitialiseSLidersOnStart(ProgresionUpgradesManager.ProgressionUpgradeType.STACKING, startingValue, endValue, currentValue);

        }
    }

    private void Update()
    {
        // The first speed and capacity are handed on in the first frame, when every Start, and so
        // every subscription and the loaded upgrade levels, is done.
        if (!m_HasHandedUpgrades)
        {
            m_HasHandedUpgrades = true;
            UpdatePlayerMoveSpeed();
            UpdateStackCapacity();
        }

        CheckRun();
        CheckStack();
    }

    /// <summary>
    /// At 99999 the timer wraps to 0 and raises RUNNING_SPEED_MAXED; with no manager instance the
    /// timer does not move.
    /// </summary>
    private void CheckRun()
    {
        if(m_IsRunning)
        {
            m_ProgresionUpgradesManager = ProgresionUpgradesManager.Instance;

            if(m_ProgresionUpgradesManager != null)
            {
                float maxValue = 99999f;

                if (m_TimerForRunning < maxValue)
                {
                    // Scaled by the frame time, so a second adds TIMER_TICKRATE steps at any frame
                    // rate.
                    m_TimerForRunning += Constants.TIMER_UPDATE_RATE * Constants.TIMER_TICKRATE * Time.deltaTime;
                }
                else
                {
                    m_TimerForRunning = 0f;
                    EventManager.TriggerEvent(Events.RUNNING_SPEED_MAXED);
                }

            }
        }
    }

    private void CheckStack()
    {
        if(m_IsStacking)
        {
            m_ProgresionUpgradesManager = ProgresionUpgradesManager.Instance;

            if (m_ProgresionUpgradesManager != null)
            {
                float maxValue = 99999f;

                if (m_TimerForStacking < maxValue)
                {
                    m_TimerForStacking += Constants.TIMER_UPDATE_RATE * Constants.TIMER_TICKRATE * Time.deltaTime;
                }
                else
                {
                    m_TimerForStacking = 0f;
                    EventManager.TriggerEvent(Events.STACKING_CAPACITY_MAXED);
                }

            }

        }
    }

    /// <summary>
    /// Return the raw timers, not the derived slider values.
    /// </summary>
    public float GetSprintSpeedTimerValue()
    {
        return m_TimerForRunning;
    }

    public float GetStackCapacityTimerValue()
    {
        return m_TimerForStacking;
    }

    public void StartedRunning()
    {
        m_IsRunning = true;
    }

    /// <summary>
    /// Clears the flag, then saves both timers, not just the running one.
    /// </summary>
    public void StoppedRunning()
    {
        m_IsRunning = false;

        SetTimerOnStoppage();
    }

    public void StartedStacking()
    {
        m_IsStacking = true;
    }

    public void StoppedStacking()
    {
        // Saves before clearing the flag; the order does not change what is saved.
        SetTimerOnStoppage();

        m_IsStacking = false;
    }

    /// <summary>
    /// Writes both timers and calls PlayerPrefs.Save so they reach disk right away, not only at
    /// exit.
    /// </summary>
    private void SetTimerOnStoppage()
    {
        PlayerPrefs.SetFloat(KEY_PROGRESSION_SPRINTSPEED, m_TimerForRunning);
        PlayerPrefs.SetFloat(KEY_PROGRESSION_STACKCAPACITY, m_TimerForStacking);

        PlayerPrefs.Save();
    }

    private void OnApplicationPause(bool pause)
    {
        // Runs on both pause and resume, since the flag is ignored.
        SetTimerOnStoppage();
    }

    private void OnApplicationQuit()
    {
        SetTimerOnStoppage();
    }
}
