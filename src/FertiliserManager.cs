/*
 * Accumulates droppings into a counter shown as "count/150" and turns each full batch into a
 * fertiliser bag. When the counter reaches MAX_POOP_COUNT, it resets to zero and a coroutine runs
 * a timed cycle: the spitter slides, the clock arrow turns, smoke plays, and then a bag spawns at
 * SuctionPoint. The bag jumps to the tube, follows the tube to the next free arrangement slot,
 * becomes pickable, and is announced through the static OnBagReady. m_BagArrangementCounter is
 * shared by every landing callback and goes back to zero whenever a bag is picked.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using MoreMountains.NiceVibrations;
using UnityEngine;

public partial class FertiliserManager : MonoBehaviour
{
    public enum FertiliserState
    {
        IDLE,
        PROCESSING,
        CREATING
    }

    /// <summary>
    /// Raised once per bag, after it lands in its slot and is marked pickable; the field is static,
    /// so listeners hear bags from every instance.
    /// </summary>
    public delegate void OnBagReadyDelegate(FertiliserBag bag);
    public static OnBagReadyDelegate OnBagReady;

    /// <summary>
    /// PlayerPrefs key for the length of one creation cycle in seconds; 3 is used when nothing is
    /// stored.
    /// </summary>
    public const string KEY_FERTILISER_CREATION_TIME = "KEY_FERTILISER_CREATION_TIME";

    /// <summary>
    /// Droppings value that makes one bag.
    /// </summary>
    public const int MAX_POOP_COUNT = 150;

    private FertiliserState m_CurrentState;
    [SerializeField] private Animator m_BuildingAnimator;

    [Header("For Fertiliser Bag creation")]
    [SerializeField] private GameObject m_FertiliserBagPrefab;
    [SerializeField] private Transform m_BagSpawnerLocation;
    [SerializeField] private Transform[] m_BagArrangement;
    [SerializeField] private Transform m_TimerArrowAnimator;
    [SerializeField] private ParticleSystem m_SmokeWhiteSmall;
    [SerializeField] private ParticleSystem m_SmokeBlackXL;
    [SerializeField] private Transform m_BagSpitter;
    [SerializeField] private Animator m_BagPassAnimator;
    [SerializeField] private Transform[] m_TubePoints;

    [Header("Fertiliser Poop Counter")]
    [SerializeField] private TMP_Text m_PoopInFertiliserText;
    /// <summary>
    /// Progress toward the next bag; it goes back to 0 as soon as it reaches MAX_POOP_COUNT.
    /// </summary>
    private int m_PoopInFertiliserCount = 0;
    /// <summary>
    /// Generation number: each TweenPoopInFertiliserCounText call bumps it, so only the newest
    /// waiting coroutine still matches and adds its value.
    /// </summary>
    private int m_PoopCountTweener;
    /// <summary>
    /// Index into m_BagArrangement of the slot the next landing bag takes; it is read and advanced
    /// in the landing callback.
    /// </summary>
    private int m_BagArrangementCounter;
    private float m_BagArrangementHeightOffset;

    /// <summary>
    /// Full creation time; InternalCreateFertiliser spends half of it before the smoke starts and
    /// half after.
    /// </summary>
    private float m_FertiliserCreationTime;
    public Transform SuctionPoint;
    public Transform InsidePoint;

    void Start()
    {
        startInitialization();
    }

    /// <summary>
    /// Sets the building up and returns the droppings value one bag needs.
    /// </summary>
    public int startInitialization()
    {
        m_CurrentState = FertiliserState.IDLE;

        m_FertiliserCreationTime = PlayerPrefs.GetFloat(KEY_FERTILISER_CREATION_TIME, 3.0f);
        UpdateCountText(m_PoopInFertiliserCount);

        return MAX_POOP_COUNT;
    }

    void OnEnable()
    {
        // Subscribed only while enabled, so picking a bag resets the slot index only for active
        // buildings.
        FertiliserBag.OnBagPicked += FertiliserBag_OnBagPicked;
    }

    void OnDisable()
    {
        FertiliserBag.OnBagPicked -= FertiliserBag_OnBagPicked;
    }

    private void FertiliserBag_OnBagPicked()
    {
        m_BagArrangementCounter = 0;
    }

    public void AddPoopInFertiliser(int count)
    {
        // Only the first dropping after IDLE moves to PROCESSING; during CREATING the state is
        // left alone and droppings keep counting toward the next batch.
        if(m_CurrentState == FertiliserState.IDLE)
            ChangeState(FertiliserState.PROCESSING);

        m_PoopInFertiliserCount += count;
        UpdateCountText(m_PoopInFertiliserCount);

        CheckIfHasEnoughPoop();
    }

    private void EnablePoopInFertiliserCountText(Transform poopCountText)
    {
        // The counter label flies into the building's text over 0.5 s, then is destroyed and adds
        // 10 to the count.
        poopCountText
            .DOMove(m_PoopInFertiliserText.transform.position, 0.5f)
            .SetEase(Ease.InCirc)
            .OnComplete(() =>
            {
                DisablePoopInFertiliserCountText(poopCountText);

                m_PoopInFertiliserCount += 10;
                UpdateCountText(m_PoopInFertiliserCount);

                CheckIfHasEnoughPoop();
            });
    }

    private void DisablePoopInFertiliserCountText(Transform poopCountText)
    {
        Destroy(poopCountText.gameObject);

        //Haptic
        if (!MMVibrationManager.HapticsSupported())
            return;

        MMVibrationManager.Haptic(HapticTypes.LightImpact);
        //Haptic
    }

    public void TweenPoopInFertiliserCounText()
    {
        m_PoopCountTweener++;

        StartCoroutine(InternalTweenPoopText());
    }

    private IEnumerator InternalTweenPoopText()
    {
        // Debounce example: three calls within a second raise the id to 3, so only the coroutine
        // holding 3 adds anything, giving 10 in total rather than 30.
        int localTweenID = m_PoopCountTweener;

        yield return new WaitForSeconds(1.0f);

        if (localTweenID == m_PoopCountTweener)
        {
            m_PoopInFertiliserCount += 10;
            UpdateCountText(m_PoopInFertiliserCount);

            CheckIfHasEnoughPoop();
        }
    }

    private void UpdateCountText(int number)
    {
        // For example, 40 collected reads "40/150".
        m_PoopInFertiliserText.text = string.Concat(number.ToString(), "/", MAX_POOP_COUNT.ToString());
    }

    void Update()
    {
        if(m_CurrentState == FertiliserState.CREATING)
        {
        }
    }

    private void CheckIfHasEnoughPoop()
    {
        // Any surplus above MAX_POOP_COUNT is dropped: 140 plus 20 starts the next batch at 0, not
        // 10.
        if (m_PoopInFertiliserCount >= MAX_POOP_COUNT)
        {
            //Time to create

            m_PoopInFertiliserCount = 0;
            UpdateCountText(m_PoopInFertiliserCount);

            CreateFertiliser();
        }
    }

    private void CreateFertiliser()
    {
        StartCoroutine(InternalCreateFertiliser());
    }

    private IEnumerator InternalCreateFertiliser()
    {
        // With the default 3 s, the spitter slides over 9 s, the white smoke and a 3 s arrow turn
        // start at 1.5 s, and the black smoke and the bag come at 3 s. The branch below follows
        // 0.5 s later.
        ChangeState(FertiliserState.CREATING);
        AnimateBagSpitter();

        yield return new WaitForSeconds(m_FertiliserCreationTime / 2.0f);

        HandleSmoke(true);
        AnimateClockTimerArrow();

        yield return new WaitForSeconds(m_FertiliserCreationTime / 2.0f);

        HandleSmoke(false);
        SpitOutFertiliser();

        yield return new WaitForSeconds(0.5f);

        // Another cycle starts right away while the spawner location has any child; otherwise the
        // building returns to IDLE.
        if(m_BagSpawnerLocation.childCount > 0)
        {
            ChangeState(FertiliserState.CREATING);
            CreateFertiliser();
        }
        else
        {
            ChangeState(FertiliserState.IDLE);
        }
    }

    private void SpitOutFertiliser()
    {
        //Instantiate Bag 
        GameObject bag = Instantiate(m_FertiliserBagPrefab, SuctionPoint.position, m_FertiliserBagPrefab.transform.rotation, transform);
        // One 2-unit-high arc to tube point 1 over 1 s; m_TubePoints needs at least four entries,
        // because indices 1 to 3 are used.
        bag.transform.DOJump(m_TubePoints[1].position, 2.0f, 1, 1.0f ).SetEase(Ease.Linear).OnComplete(()=> 
        {
            AddBagInStackAnimation(bag.GetComponent<FertiliserBag>());
        });
    }

    /// <summary>
    /// From the tube's end the bag passes on to the next free place in the arrangement.
    /// </summary>
    private void AddBagInStackAnimation(FertiliserBag bag)
    {
        // The target position is read from the slot index when the bag leaves the tube, and the
        // index is read again when it lands.
        AnimateTubePassBag(bag, m_BagArrangement[m_BagArrangementCounter].position);
    }

    private void RemoveUsedPoop()
    {
        // Needs at least one child under the spawner location; every FertiliserBag beneath that
        // child is unparented and given SelfDestroy.
        Transform firstBag = m_BagSpawnerLocation.GetChild(0);

        foreach(FertiliserBag fBag in firstBag.GetComponentsInChildren<FertiliserBag>())
        {
            fBag.transform.SetParent(null);
            fBag.gameObject.AddComponent<SelfDestroy>();
        }
    }

    private void AnimateSpawnedBag(Transform bag, Vector3 arrangementPosition)
    {
        // Same landing steps as the tube pass but with a direct 1.5 s jump and no particles or
        // pickup flag.
        bag.SetParent(transform);
        bag.DORotate(Vector3.zero, 0.5f).SetEase(Ease.Linear);
        bag.DOJump(arrangementPosition, 2.0f, 1, 1.5f).SetEase(Ease.Linear).OnComplete(() =>
        {
            bag.SetParent(m_BagArrangement[m_BagArrangementCounter]);

            // Past the last slot the next bag starts again at the first.
            m_BagArrangementCounter = (m_BagArrangementCounter + 1) % m_BagArrangement.Length;

            m_BuildingAnimator.SetTrigger("ShakeBuilding");

            //Haptic
            if (!MMVibrationManager.HapticsSupported())
                return;

            MMVibrationManager.Haptic(HapticTypes.LightImpact);
            //Haptic
        });
    }

    private void AnimateTubePassBag(FertiliserBag bag, Vector3 arrangementPosition)
    {
        bag.PlayMovementParticleLoop();

        Transform bagTransform = bag.transform;
        bagTransform.SetParent(transform);
        bagTransform.DORotate(Vector3.zero, 0.5f).SetEase(Ease.Linear);

        // Catmull-Rom path through tube points 2 and 3 to the slot over 1.5 s, while the bag
        // rotates level in the first 0.5 s.
        bagTransform.DOPath(new Vector3[]{m_TubePoints[2].position, m_TubePoints[3].position, arrangementPosition},
            1.5f, PathType.CatmullRom).SetEase(Ease.Linear).OnComplete(() => 
            { 
                bagTransform.SetParent(m_BagArrangement[m_BagArrangementCounter]); 
                // Wrap example: with 4 slots, a bag landing in slot 3 sets the index to 0.
                m_BagArrangementCounter = (m_BagArrangementCounter + 1) % m_BagArrangement.Length;

                bag.StopMovementParticleLoop();
                bag.PlayFinalParticle();

                m_BuildingAnimator.SetTrigger("ShakeBuilding");

                // Landed, the bag is free to be picked up and the loader hears of it.
                bag.IsAvailableForPickup = true;
                OnBagReady?.Invoke(bag);
            });
    }

    private void AnimateClockTimerArrow()
    {
        // FastBeyond360 makes the arrow do a full turn instead of taking the shortest route to
        // -360.
        m_TimerArrowAnimator.DORotate(new Vector3(m_TimerArrowAnimator.eulerAngles.x, m_TimerArrowAnimator.eulerAngles.y, -360), m_FertiliserCreationTime, RotateMode.FastBeyond360).SetEase(Ease.Linear);
    }

    private void AnimateBagSpitter()
    {
        // The spitter slides to local x -0.004 over three times the creation time, which is 9 s at
        // the default.
        m_BagSpitter.DOLocalMoveX(-0.004f, m_FertiliserCreationTime * 3).SetEase(Ease.Linear);
    }

    private void HandleSmoke(bool isCreating)
    {
        // true plays the small white smoke at mid-cycle, and false plays the large black smoke as
        // the bag spawns; an unassigned system is skipped.
        if (isCreating)
        {
            if (m_SmokeWhiteSmall != null)
                m_SmokeWhiteSmall.Play();
        }
        else
        {
            if (m_SmokeBlackXL != null)
                m_SmokeBlackXL.Play();
        }
    }

    //state handling

    public void ChangeState(FertiliserState newState)
    {
        // The stored state is what AddPoopInFertiliser checks before switching to PROCESSING.
        m_CurrentState = newState;
        OnStateChange();
    }

    void OnStateChange()
    {
        switch(m_CurrentState)
        {
            case FertiliserState.IDLE:
                break;
            case FertiliserState.PROCESSING:
                break;
            case FertiliserState.CREATING:
                break;
            default:
                break;
        }
    }
}
