using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Vehicle whose model and capacity come from the saved upgrade level, and which pays coins from a
/// pool for each loaded bag.
/// </summary>
public class Vehicle : IVehicle
{
    public int MaxLoadingCapacity
    {
        get { return m_MaxLoadingCapacity; }
    }

    [SerializeField] Animator m_VehicleAnimator;
    [SerializeField] Transform m_BagParent;
    [SerializeField] GameObject[] m_DifferentVehicleModels;
    [SerializeField] float m_VehicleWaitTime;
    [SerializeField] VehicleLoader m_VehicleLoader;
    [SerializeField] VehicleManager m_VehicleManager;
    [SerializeField] Transform[] m_CoinArrangements;
    /// <summary>
    /// Counts coin slots across every bag of one load and is reset when the truck leaves, so
    /// m_CoinArrangements must be long enough for the coins of a full load.
    /// </summary>
    public int m_CoinArrangementCounter;
    int m_UpgradeLevel;
    int m_MaxLoadingCapacity;
    /// <summary>
    /// Coins each loaded bag pays, one more for each truck upgrade; set with the level.
    /// </summary>
    int m_CoinsToGiveAsReward;
    int m_ArrangementCounter;
    List<GameObject> m_BagsInCar;
    CurrencyManager m_CurrencyManager;

    [Space]
    [Header("Pool Stuff")]
    [SerializeField] CoinPickup m_CoinPrefab;
    [SerializeField] Transform m_PoolParent;
    List<CoinPickup> m_CoinPoolList;


    const string KEY_VEHICLE_UPGRADE_NUMBER = "KEY_VEHICLE_UPGRADE_NUMBER";

    #region Vehicle common functionalities  

    public override float VehicleWaitTime() { return m_VehicleWaitTime; }

    public override Animator VehicleAnimator() { return m_VehicleAnimator; }
    #endregion

    #region Vehicle functionalities during gameplay

    // Start is called before the first frame update
    void Start()
    {
        m_BagsInCar = new List<GameObject>();

        CreatePoolOfCoins();

        m_CurrencyManager = GameSDK.Instance.CurrencyManager;

        GetUpgrades.Instance.OnVehicleUpgradeEvent += GetUpgrades_OnVehicleUpgrade;
    }

    void OnEnable()
    {
        VehicleLoader.OnBagsLoadedInCar += VehicleLoader_OnBagsLoadedInCar;
        CoinPickup.OnCoinPickedUpEvent += CoinPickup_OnCoinPickedUp;

        m_VehicleLoader.OnLoading += _CarArrivedAtLoader;
    }

    void OnDisable()
    {
        VehicleLoader.OnBagsLoadedInCar -= VehicleLoader_OnBagsLoadedInCar;
        CoinPickup.OnCoinPickedUpEvent -= CoinPickup_OnCoinPickedUp;
        GetUpgrades.Instance.OnVehicleUpgradeEvent -= GetUpgrades_OnVehicleUpgrade;

        m_VehicleLoader.OnLoading -= _CarArrivedAtLoader;
    }

    /// <summary>
    /// The truck leaves full, so the next load lays its coins out from the first place again.
    /// </summary>
    void VehicleLoader_OnBagsLoadedInCar()
    {
        m_CoinArrangementCounter = 0;
    }

    void CoinPickup_OnCoinPickedUp()
    {
        m_CurrencyManager.IncrementCurrencyCountBy(Currencies.COINS, 1);
    }

    void GetUpgrades_OnVehicleUpgrade()
    {
        CheckVehicleLevel();
    }

    public override void CheckVehicleLevel()
    {

        m_UpgradeLevel = PlayerPrefs.GetInt(KEY_VEHICLE_UPGRADE_NUMBER, 0);

        // Only levels 0 and 1 are used, so capacity is 10 or 20 bags and m_DifferentVehicleModels
        // needs at least two entries.
        m_UpgradeLevel = Mathf.Clamp(m_UpgradeLevel, 0, 1);

        m_MaxLoadingCapacity = (m_UpgradeLevel + 1) * 10;
        m_CoinsToGiveAsReward = m_UpgradeLevel + 1;

        UpgradeVehicle();
    }

    public override void UpgradeVehicle()
    {
        for (int i = 0; i < m_DifferentVehicleModels.Length; i++)
        {
            m_DifferentVehicleModels[i].gameObject.SetActive(false);
        }

        m_DifferentVehicleModels[m_UpgradeLevel].gameObject.SetActive(true);
    }

    void CarGoToCityIfMaxBags()
    {
        // Audio pitch follows the bag count, rising as the vehicle fills.
        AudioManager.Instance.SetBusPitch(AudioManager.BUS_THEME, m_BagsInCar.Count);

        if (m_BagsInCar.Count >= m_MaxLoadingCapacity)
        {
            m_BagsInCar.Clear();
            m_ArrangementCounter = 0;
            m_VehicleLoader.GoToCity();
        }
    }

    public override void MoveBagInArrangement(FertiliserBag bag)
    {
        Transform bagTransform = bag.transform;
        bagTransform.parent = m_BagParent.transform;
        // m_BagParent needs a child for every slot up to capacity; the slot is taken as the bag
        // comes, so the next bag gets the next one while this one still moves.
        Transform placeHolder = m_BagParent.GetChild(m_ArrangementCounter++).transform;

        m_BagsInCar.Add(bag.gameObject);
        m_VehicleManager.IncrementBagLoadedText(m_BagsInCar.Count, m_MaxLoadingCapacity);
        AnimateBagToCar(bagTransform, placeHolder);
    }

    void AnimateBagToCar(Transform bag, Transform placeHolder)
    {
        Vector3 initialScale = bag.localScale;
        bag.DORotate(Vector3.zero, 0.1f);
        bag.DOLocalMove(new Vector3(0, 0.3f, 0), 0.1f).OnComplete(() =>
        {
            bag.DORotate(new Vector3(0, 270, 0), 0);
            // The place is a child of m_BagParent, so its local position is the bag's target.
            bag.DOLocalMove(placeHolder.localPosition, 0.3f).OnComplete(() =>
            {
                GiveCoinForBags(placeHolder);
            });
            bag.DOScale(initialScale * 0.5f, 0.4f);
        });
        // Runs before the tweens end, so a full load clears the list and counter while earlier
        // bags are still moving to the places they took.
        CarGoToCityIfMaxBags();
    }

    void GiveCoinForBags(Transform moneyToSpawnPosition)
    {
        StartCoroutine(SpawnSomeCoins(moneyToSpawnPosition , m_CoinsToGiveAsReward));   
    }

    IEnumerator SpawnSomeCoins(Transform moneyToSpawnPosition , int count)
    {
        WaitForSeconds wait = new WaitForSeconds(0.1f);

        for (int i = 0; i < count; i++)
        {
            // Each coin appears 0.1 seconds after the previous one.
            yield return wait;

            CoinPickup coin = GetCoinFromPool();

            coin.transform.parent = null;
            coin.transform.position = moneyToSpawnPosition.position;
            coin.transform.localRotation = Quaternion.identity;

            coin.gameObject.SetActive(true);
            coin.MoveCoinToArrangement(m_CoinArrangements[m_CoinArrangementCounter]);

            m_CoinArrangementCounter++;
        }

        //call for a level for each bag its received in vehicle
        CompleteLevelChallenge.LevelChallengeObjectiveReceived(ChallengeTypes.CropsDelivered);
    }

    public override void ResetBagsFromCar()
    {
        m_BagsInCar.Clear();
        m_ArrangementCounter = 0;
    }

    #endregion


    void CreatePoolOfCoins()
    {
        // GetCoinFromPool makes another 30 once these are used up.
        int coinPoolCount = 30;

        m_CoinPoolList = new List<CoinPickup>();

        for (int i = 0; i < coinPoolCount; i++)
        {
            CoinPickup coin = Instantiate(m_CoinPrefab, m_PoolParent);

            coin.SetCurrencyType(Currencies.COINS);

            coin.gameObject.SetActive(false);

            m_CoinPoolList.Add(coin);
        }
    }

    CoinPickup GetCoinFromPool()
    {
        if (m_CoinPoolList.Count == 0)
            CreatePoolOfCoins();

        int lastIndex = m_CoinPoolList.Count - 1;

        CoinPickup theCoin = m_CoinPoolList[lastIndex];

        // Remove by reference searches from the start; RemoveAt(lastIndex) would take the same
        // coin directly.
        m_CoinPoolList.Remove(theCoin);

        return theCoin;
    }

    public void _CarArrivedAtLoader()
    {
        // Capacity and model are refreshed each time the vehicle reaches the loader, picking up
        // saved upgrades.
        CheckVehicleLevel();
    }

    public void _CarArrivedInCity()
    {
        
    }
}
