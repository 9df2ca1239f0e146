/*
 * Sells two upgrade tracks, running and stacking, whose integer levels are kept in PlayerPrefs and
 * cached in fields. _HandleUpgrade checks the stored level against the cap in GlobalManager,
 * compares TotalPoints with the next-level cost from GetCostOfUpgradeFor, spends the points,
 * stores level plus one, reloads the cache, then animates slider, panel, reward text and glow. It
 * ends by raising a shop event that ProgressionTracker turns into a new speed or capacity through
 * GetRunningSpeedDelta or GetStackingCapacityDelta, so the cache must be reloaded before that
 * event. One instance is kept in the static Instance and survives scene loads.
 */
using DG.Tweening;
using MoreMountains.NiceVibrations;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ProgresionUpgradesManager : MonoBehaviour
{
    /// <summary>
    /// Picks the branch in every method; a value outside these two makes the cost getters return 0
    /// and the other methods do nothing.
    /// </summary>
    public enum ProgressionUpgradeType
    {
        RUNNING,
        STACKING,
    }

    /// <summary>
    /// Set by the first instance to wake; later ones remove themselves in Awake.
    /// </summary>
    public static ProgresionUpgradesManager Instance;

    /// <summary>
    /// PlayerPrefs keys holding each track's purchased level; a missing key reads as level 0.
    /// </summary>
    public const string KEY_UPGRADE_LEVEL_SPRINTSPEED = "KEY_UPGRADE_LEVEL_SPRINTSPEED";
    public const string KEY_UPGRADE_LEVEL_STACKING = "KEY_UPGRADE_LEVEL_STACKING";

    [SerializeField] private ProgressionTracker m_ProgressionTracker;
    [SerializeField] private Slider m_RunningSlider;
    [SerializeField] private Slider m_StackingSlider;
    [SerializeField] private TMP_Text m_Text_RunningLevel;
    [SerializeField] private TMP_Text m_Text_StackingLevel;
    /// <summary>
    /// Sprint speed added per running level; UpdateRunningSlider's target and GetRunningSpeedDelta
    /// both multiply it by the cached level.
    /// </summary>
    [SerializeField] private float m_RunningUpgradeDelta;
    [SerializeField] private int m_StackingCapacityDelta;
    /// <summary>
    /// Base costs and growth exponents passed to ExponentialCost for each track; for example base
    /// 100 and growth 1.5 price the fourth level at 100 × 4^1.5 = 800.
    /// </summary>
    [SerializeField] private int m_BaseCost_RUNNING;
    [SerializeField] private int m_BaseCost_STACKING;
    [SerializeField] private float m_GrowthRate_Run;
    [SerializeField] private float m_GrowthRate_Stack;
    [Header("Panels")]
    [SerializeField] private Transform m_Panel_Running;
    [SerializeField] private Transform m_Panel_Stacking;
    [SerializeField] private Image m_Glow_Running;
    [SerializeField] private Image m_Glow_Stacking;
    [SerializeField] private Transform m_UpgradeRewardVFX;
    [SerializeField] private TMP_Text m_UpgradeRewardNameText;

    public ProgressionTracker ProgressionTracker => m_ProgressionTracker;

    /// <summary>
    /// Cached levels read from PlayerPrefs by UpdateUpgradeLevels and the slider update methods;
    /// the cost and delta getters use these, not PlayerPrefs, so they lag until one of those runs.
    /// </summary>
    private int m_UpgradeLevel_Running;
    private int m_UpgradeLevel_Stacking;


    private float animationTimer_RUNNING;
    private float animationTimer_STACKING;

    private float glowTimer_RUNNING;
    private float glowTimer_STACKING;

    private void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            // Destroy(this) removes only this component, so the duplicate's GameObject stays in
            // the scene.
            Destroy(this);
        }
    }

    private void Start()
    {
        // Both level text fields must be assigned in the Inspector, as UpdateUpgradeLevels writes
        // them directly.
        UpdateUpgradeLevels();
    }

    /// <summary>
    /// Called from ProgressionTracker.Start to set a slider's range and position at once, without a
    /// tween; a missing slider is skipped. The stacking slider is switched to whole numbers so
    /// capacity moves in integer steps, and the value is set after min and max so it is clamped
    /// into the new range.
    /// </summary>
    public void InitialiseSLidersOnStart(ProgressionUpgradeType type, float startingValue, float endValue, float currentValue)
    {

        if (type == ProgressionUpgradeType.RUNNING)
        {
            if (m_RunningSlider != null)
            {
                m_RunningSlider.minValue = startingValue;
                m_RunningSlider.maxValue = endValue;

                m_RunningSlider.value = currentValue;
            }
        }
        else if (type == ProgressionUpgradeType.STACKING)
        {
            if (m_StackingSlider != null)
            {
                m_StackingSlider.minValue = startingValue;
                m_StackingSlider.maxValue = endValue;
                m_StackingSlider.wholeNumbers = true;

                m_StackingSlider.value = currentValue;
            }
        }
    }

    /// <summary>
    /// Reloads both cached levels from PlayerPrefs and writes them to the level texts;
    /// _HandleUpgrade calls it right after storing a new level.
    /// </summary>
    private void UpdateUpgradeLevels()
    {
        m_UpgradeLevel_Running  = PlayerPrefs.GetInt(KEY_UPGRADE_LEVEL_SPRINTSPEED,0);
        m_UpgradeLevel_Stacking = PlayerPrefs.GetInt(KEY_UPGRADE_LEVEL_STACKING,0);

        m_Text_RunningLevel.text = m_UpgradeLevel_Running.ToString();
        m_Text_StackingLevel.text = m_UpgradeLevel_Stacking.ToString();

    }

    /// <summary>
    /// Animates the chosen slider linearly from its current value to endValue over
    /// SLIDER_CHANGE_TIME and restarts that track's timer tween; with a missing slider neither
    /// happens.
    /// </summary>
    public void ResetSlider(ProgressionUpgradeType type, float endValue)
    {
        if (type == ProgressionUpgradeType.RUNNING)
        {
            if (m_RunningSlider != null)
            {
                DOTween.To(() => m_RunningSlider.value, x => m_RunningSlider.value = x, endValue, Constants.SLIDER_CHANGE_TIME)
                    .SetEase(Ease.Linear);

                PlayTimer_RUNNING();
            }
        }
        else if (type == ProgressionUpgradeType.STACKING)
        {
            if (m_StackingSlider != null)
            {
                DOTween.To(() => m_StackingSlider.value, x => m_StackingSlider.value = x, endValue, Constants.SLIDER_CHANGE_TIME)
                    .SetEase(Ease.Linear);

                PlayTimer_STACKING();
            }
        }
    }

    public void UpdateRunningSlider()
    {
        m_UpgradeLevel_Running = PlayerPrefs.GetInt(KEY_UPGRADE_LEVEL_SPRINTSPEED, 0);

        // Target speed for the stored level, e.g. base 5, level 3 and delta 0.05 give 5.15.
        float endValue = GlobalManager.Instance.baseSprintSpeed + m_UpgradeLevel_Running * m_RunningUpgradeDelta;

        // Past the cap this goes through _HandleUpgrade, which only raises the already-maxed event
        // and sound, so the slider is left where it is; the level that reaches the cap still moves
        // it.
        if(m_UpgradeLevel_Running > GlobalManager.Instance.MAX_LEVEL_RUNNING)
        {
            // Already at maximum level!
            _HandleUpgrade(ProgressionUpgradeType.RUNNING);
        }
        else
        {
            ResetSlider(ProgressionUpgradeType.RUNNING, endValue);
        }

        m_Text_RunningLevel.text = m_UpgradeLevel_Running.ToString();
    }

    public void UpdateStackingSlider()
    {
        m_UpgradeLevel_Stacking = PlayerPrefs.GetInt(KEY_UPGRADE_LEVEL_STACKING, 0);

        // Target capacity, e.g. base 3, level 2 and delta 1 give 5.
        int endValue = GlobalManager.Instance.baseStackCapacity + m_UpgradeLevel_Stacking * m_StackingCapacityDelta;

        // As with running, only a level above MAX_LEVEL_STACKING goes to _HandleUpgrade; a level
        // equal to the cap still animates the slider.
        if (m_UpgradeLevel_Stacking > GlobalManager.Instance.MAX_LEVEL_STACKING)
        {
            // Already at maximum level!
            _HandleUpgrade(ProgressionUpgradeType.STACKING);
        }
        else
        {
            ResetSlider(ProgressionUpgradeType.STACKING, endValue);
        }

        m_Text_StackingLevel.text = m_UpgradeLevel_Stacking.ToString();
    }

    private void PlayTimer_RUNNING()
    {
        // Completing the earlier tween snaps animationTimer_RUNNING to 0 before the new one
        // starts, so only one tween with this id runs at a time.
        DOTween.Kill("TIMER_RUNNING", complete: true);

        DOTween.To(() => animationTimer_RUNNING, x => animationTimer_RUNNING = x, 0f, Constants.SLIDER_CHANGE_TIME)
            .SetId("TIMER_RUNNING")
            .SetEase(Ease.Linear);

    }

    private void PlayTimer_STACKING()
    {
        // Same restart rule for the stacking timer under its own id.
        DOTween.Kill("TIMER_STACKING", complete: true);

        DOTween.To(() => animationTimer_STACKING, x => animationTimer_STACKING = x, 0f, Constants.SLIDER_CHANGE_TIME)
            .SetId("TIMER_STACKING")
            .SetEase(Ease.Linear);

    }

    private void TweenPanel(Transform panel)
    {
        if(panel != null)
        {
            // Starts small at 0.65, overshoots to 1.2 in 0.45 s, then the completion callback
            // settles it back to 1 in 0.15 s.
            panel.localScale = Vector3.one * 0.65f;
            panel.DOScale(1.2f, 0.45f)
                .OnComplete(delegate
                {
                    panel.DOScale(1f, 0.15f);
                });
        }
    }

    private void ShowGlowAnimation(Image glowImage)
    {
        if(glowImage != null)
        {
            glowImage.gameObject.SetActive(true);
            // The fade tweens this captured local from 1 to 0 in 0.445 s; OnUpdate copies it into
            // the image's alpha, keeping its RGB, and the image is hidden when the fade completes.
            float startAlpha = 1f;
            float targetAlpha = 0f;
            DOTween.To(() => startAlpha, x => startAlpha = x, targetAlpha, 0.445f).OnUpdate(()=>
            { 
                Color startColor = glowImage.color;
                startColor.a = startAlpha;
                glowImage.color = startColor;
            }).OnComplete(() =>
            {
                glowImage.gameObject.SetActive(false);
            });
        }
    }

    /// <summary>
    /// Price of the next level, base × (level + 1)^growth rounded to a whole number, from the
    /// cached level; e.g. base 50, growth 2 and level 2 give 50 × 9 = 450. At or above the cap it
    /// returns -1.
    /// </summary>
    public float GetCostOfUpgradeFor(ProgressionUpgradeType type)
    {
        if(type == ProgressionUpgradeType.RUNNING)
        {
            float currentCost = CostFunctions.ExponentialCost(m_BaseCost_RUNNING, m_UpgradeLevel_Running+1, m_GrowthRate_Run);
            currentCost = Mathf.Round(currentCost);

            if (m_UpgradeLevel_Running >= GlobalManager.Instance.MAX_LEVEL_RUNNING)
                currentCost = -1;

            return currentCost;
        }
        else if(type == ProgressionUpgradeType.STACKING)
        {
            float currentCost = CostFunctions.ExponentialCost(m_BaseCost_STACKING, m_UpgradeLevel_Stacking+1, m_GrowthRate_Stack);
            currentCost = Mathf.Round(currentCost);

            if (m_UpgradeLevel_Stacking >= GlobalManager.Instance.MAX_LEVEL_STACKING)
                currentCost = -1;

            return currentCost;
        }

        return 0f;
    }

    /// <summary>
    /// Same formula at the current level instead of the next, so at level 0 with a positive growth
    /// Pow(0, growth) gives 0; it also returns -1 at or above the cap.
    /// </summary>
    public float GetPrviousLevelCostOf(ProgressionUpgradeType type)
    {
        if (type == ProgressionUpgradeType.RUNNING)
        {
            float currentCost = CostFunctions.ExponentialCost(m_BaseCost_RUNNING, m_UpgradeLevel_Running, m_GrowthRate_Run);
            currentCost = Mathf.Round(currentCost);

            if (m_UpgradeLevel_Running >= GlobalManager.Instance.MAX_LEVEL_RUNNING)
                currentCost = -1;

            return currentCost;
        }
        else if (type == ProgressionUpgradeType.STACKING)
        {
            float currentCost = CostFunctions.ExponentialCost(m_BaseCost_STACKING, m_UpgradeLevel_Stacking, m_GrowthRate_Stack);
            currentCost = Mathf.Round(currentCost);

            if (m_UpgradeLevel_Stacking >= GlobalManager.Instance.MAX_LEVEL_STACKING)
                currentCost = -1;

            return currentCost;
        }

        return 0f;
    }

    /// <summary>
    /// Buys one level of the given track. The cap check reads PlayerPrefs rather than the cache.
    /// Steps run in a fixed order: spend, store level + 1, reload the cache, move the slider, play
    /// effects, then raise the shop event, so listeners reading the delta getters see the new
    /// level.
    /// </summary>
    public void _HandleUpgrade(ProgressionUpgradeType type)
    {
        if(type == ProgressionUpgradeType.RUNNING)
        {
            if (PlayerPrefs.GetInt(KEY_UPGRADE_LEVEL_SPRINTSPEED, 0) >= GlobalManager.Instance.MAX_LEVEL_RUNNING)
            {
                // Already at maximum level!
                EventManager.TriggerEvent(Events.SHOP_UPGRADE_ALREADY_MAXED);

                // The ?. skips the sound when no AudioManager exists.
                AudioManager.Instance?.PlayAudioById(23, AudioManager.BUS_SHOP_CUE);
            }
            else
            {
                int totalPts = GlobalManager.Instance.TotalPoints;
                float cost = GetCostOfUpgradeFor(ProgressionUpgradeType.RUNNING);

                // Points are compared with the rounded cost, so exactly enough points succeed,
                // e.g. 450 points for a cost of 450.
                if (totalPts >= (int) cost)
                {
                    GlobalManager.Instance.HandleSpendPointsForUpgrade(cost);

                    // Increments the stored value rather than the cached field.
                    PlayerPrefs.SetInt(KEY_UPGRADE_LEVEL_SPRINTSPEED, PlayerPrefs.GetInt(KEY_UPGRADE_LEVEL_SPRINTSPEED, 0) + 1);
                    // Must run before the slider update and the event below so
                    // GetRunningSpeedDelta reads the new level.
                    UpdateUpgradeLevels();
                    UpdateRunningSlider();
                    TweenPanel(m_Panel_Running);
                    ShowUpgradeRewardPanel("+ 0.05 UNITS/SEC");
                    ShowGlowAnimation(m_Glow_Running);
                    // ProgressionTracker listens for this and sends base sprint speed plus the new
                    // delta to its delegate.
                    EventManager.TriggerEvent(Events.SHOP_UPGRADE_RUNNING);

                    AudioManager.Instance?.PlayAudioById(20, AudioManager.BUS_SHOP_CUE);
                    HapticManager.Instance.PlayHaptic(HapticTypes.HeavyImpact);
                }
                else
                {
                    // Not enough coins!
                    EventManager.TriggerEvent(Events.SHOP_UPGRADE_ERROR_NOT_ENOUGH_POINTS);

                    // Only this log and the event above mark the failure; points and level stay
                    // unchanged.
                    Debug.LogError("[ERROR] Not enough coins!");
                }
            }
        }
        else if(type == ProgressionUpgradeType.STACKING)
        {
            // Same flow as running, with the stacking key, cap, cost, slider and event.
            if (PlayerPrefs.GetInt(KEY_UPGRADE_LEVEL_STACKING, 0) >= GlobalManager.Instance.MAX_LEVEL_STACKING)
            {
                // Already at maximum level!
                EventManager.TriggerEvent(Events.SHOP_UPGRADE_ALREADY_MAXED);

                AudioManager.Instance?.PlayAudioById(23, AudioManager.BUS_SHOP_CUE);
            }
            else
            {
                int totalPts = GlobalManager.Instance.TotalPoints;
                float cost = GetCostOfUpgradeFor(ProgressionUpgradeType.STACKING);

                if (totalPts >= (int)cost)
                {
                    GlobalManager.Instance.HandleSpendPointsForUpgrade(cost);

                    PlayerPrefs.SetInt(KEY_UPGRADE_LEVEL_STACKING, PlayerPrefs.GetInt(KEY_UPGRADE_LEVEL_STACKING, 0) + 1);
                    UpdateUpgradeLevels();
                    UpdateStackingSlider();
                    TweenPanel(m_Panel_Stacking);
                    ShowUpgradeRewardPanel("+ 1 STACKING UNIT");
                    ShowGlowAnimation(m_Glow_Stacking);
                    EventManager.TriggerEvent(Events.SHOP_UPGRADE_STACKING);

                    AudioManager.Instance?.PlayAudioById(20, AudioManager.BUS_SHOP_CUE);
                    HapticManager.Instance.PlayHaptic(HapticTypes.HeavyImpact);

                }
                else
                {
                    // Not enough coins!
                    EventManager.TriggerEvent(Events.SHOP_UPGRADE_ERROR_NOT_ENOUGH_POINTS);

                    Debug.LogError("[ERROR] Not enough coins!");
                }
            }
        }
    }

    /// <summary>
    /// The label is written only when the reward object is assigned, and then it must be assigned
    /// too.
    /// </summary>
    private void ShowUpgradeRewardPanel(string text)
    {
        if(m_UpgradeRewardVFX != null)
        {
            m_UpgradeRewardNameText.text = text;
            m_UpgradeRewardVFX.gameObject.SetActive(true);
            DOTween.Kill("REWARD_ANIM");
            // The delayed hide follows scaled time, so the slowdown in TimeManager makes it take
            // longer in real time. The previous reward's hide is dropped, so the new one stays
            // shown for its whole time.
            DOVirtual.DelayedCall(1.5f, DisableUpgradeReward).SetId("REWARD_ANIM").SetUpdate(UpdateType.Normal, isIndependentUpdate: false);
        }
    }

    private void DisableUpgradeReward()
    {
        if(m_UpgradeRewardVFX != null)
        {
            m_UpgradeRewardVFX.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Bonus speed from the cached level, e.g. level 3 × 0.05 = 0.15; it is 0 until the levels are
    /// first loaded in Start.
    /// </summary>
    public float GetRunningSpeedDelta()
    {
        return m_UpgradeLevel_Running * m_RunningUpgradeDelta;
    }

    /// <summary>
    /// Bonus capacity from the cached level, e.g. level 2 × 1 = 2.
    /// </summary>
    public int GetStackingCapacityDelta()
    {
        return m_UpgradeLevel_Stacking * m_StackingCapacityDelta;
    }
}
