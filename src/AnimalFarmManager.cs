/*
 * Runs one animal pen. At Start it spawns the template's animal as its child and gives it this
 * manager and the template's poop, then shows the ground for the farm's upgrade level, redrawing
 * it whenever the upgrade event names this pen's own Upgradable. Adding crops raises the shared
 * feeder counter and wakes the animal, and each eaten crop lowers it. A separate coroutine pops
 * the path lines in one by one and hides them all three seconds later.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class AnimalFarmManager : MonoBehaviour
{
    [SerializeField]
    private AnimalTemplate m_AnimalTemplate;

    [SerializeField]
    private Transform m_AnimalSpawnTransform;

    [SerializeField]
    private Transform m_AnimalFeedingLocation;

    [SerializeField]
    private Transform[] m_AnimalIdleLocations;

    [SerializeField]
    private GameObject m_FoodInFeeder;

    [SerializeField]
    private GameObject[] m_LinePathDirections;

    [SerializeField]
    private Upgradable m_AnimalUpgradeCheck;

    [SerializeField]
    private GameObject[] m_FarmGroundLevels;

    [SerializeField]
    private GameObject m_CorrespondingStall;

    private IAnimals m_ThisAnimal;

    private Currencies m_AnimalFoodCurrency;

    public Transform GetAnimalFeedingLocation
    {
        get
        {
            return this.m_AnimalFeedingLocation;
        }
    }

    public IPoop GetPoop
    {
        get
        {
            return this.m_ThisAnimal.GetAnimalPoop;
        }
    }

    public Currencies GetAnimalFoodCurrency
    {
        get
        {
            return this.m_AnimalFoodCurrency;
        }
    }

    public Upgradable GetAnimalUpgradable
    {
        get
        {
            return this.m_AnimalUpgradeCheck;
        }
    }

    private bool m_IsAnimalBusy;

    public int CropsInFeeder;

    private bool m_IsShowingLinePath;

    private void Awake()
    {
        // Awake runs before Start, so the food currency is read from the template's prefab before
        // any animal is spawned.
        m_AnimalFoodCurrency = m_AnimalTemplate.Animal.FoodCurrency();
    }

    private void Start()
    {
        ActiveAnimal();
        OpenGroundBasedOnUpgradedLevel();
    }

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means a disabled pen ignores upgrades;
        // both rely on the GetUpgrades singleton already existing.
        GetUpgrades.Instance.OnFarmUpgradedEvent += GetUpgrades_OnFarmUpgraded;
    }

    private void OnDisable()
    {
        GetUpgrades.Instance.OnFarmUpgradedEvent -= GetUpgrades_OnFarmUpgraded;
    }

    private void GetUpgrades_OnFarmUpgraded(Upgradable upgradable)
    {
        // Every pen receives every upgrade event, so only the one for this pen's Upgradable
        // redraws its ground.
        if (upgradable == m_AnimalUpgradeCheck)
        {
            OpenGroundBasedOnUpgradedLevel();
        }
    }

    /// <summary>
    /// Shows the ground of the farm's upgrade level; levels past the last ground keep the last one.
    /// </summary>
    public void OpenGroundBasedOnUpgradedLevel()
    {
        // Example: with three ground objects and farm level 5, groundLevel is min(5, 2) = 2, so
        // only the last ground is active.
        int groundLevel = Mathf.Min(GetUpgrades.Instance.GetFarmLevel(m_AnimalUpgradeCheck), m_FarmGroundLevels.Length - 1);
        for (int i = 0; i < m_FarmGroundLevels.Length; i++)
        {
            m_FarmGroundLevels[i].SetActive(i == groundLevel);
        }
    }

    public void AddCropsToFeeder(int count)
    {
        // The counter is raised before the animal is told, so its check sees the new total.
        CropsInFeeder += count;
        m_FoodInFeeder.SetActive(true);

        m_ThisAnimal.CheckForCropsInFeeder();
    }

    public bool IsFeederFilledWithFood()
    {
        return CropsInFeeder > 0;
    }

    public void EatCrop()
    {
        CropsInFeeder--;
        // Example: eating the last crop takes the counter from 1 to 0 and hides the food object.
        m_FoodInFeeder.SetActive(CropsInFeeder > 0);
    }

    public void CompletedEating()
    {
        ResetAnimalToIdle();
    }

    public Transform GetRandomIdleLocation()
    {
        // The integer overload of Random.Range excludes the upper bound, so any index from 0 to
        // Length - 1 can be chosen.
        return m_AnimalIdleLocations[Random.Range(0, m_AnimalIdleLocations.Length)];
    }

    /// <summary>
    /// Brings the template's animal to life at the spawn point, as a child of the farm.
    /// </summary>
    public void ActiveAnimal()
    {
        m_ThisAnimal = Instantiate(m_AnimalTemplate.Animal, m_AnimalSpawnTransform.position, m_AnimalSpawnTransform.rotation, transform);
        m_ThisAnimal.AnimalFarmManager = this;
        m_ThisAnimal.AnimalPoop = m_AnimalTemplate.AnimalPoop;
    }

    public void ResetAnimalToIdle()
    {
        m_ThisAnimal.ChangeState(IAnimals.AnimalState.IDLE);
    }

    public void ShowLinePath()
    {
        // The flag is cleared only at the end of CloseAllLines, so calls during the pop-in and the
        // three-second wait are ignored.
        if (m_IsShowingLinePath)
            return;

        m_IsShowingLinePath = true;
        StartCoroutine(InternalShowLines());
    }

    /// <summary>
    /// The lines pop in one after another, stay for a while, then all close.
    /// </summary>
    private IEnumerator InternalShowLines()
    {
        foreach (GameObject line in m_LinePathDirections)
        {
            line.SetActive(true);
            TweenLine(line.transform);
            // With n lines the pop-in takes n × 0.1 seconds before the three-second wait starts.
            yield return new WaitForSeconds(0.1f);
        }

        yield return CloseAllLines();
    }

    private void TweenLine(Transform line)
    {
        // The scale set in the scene is kept before zeroing, so the tween grows the line back to
        // it, overshooting briefly with OutBack.
        Vector3 initialScale = line.localScale;
        line.localScale = Vector3.zero;
        line.DOScale(initialScale, 0.3f).SetEase(Ease.OutBack);
    }

    private IEnumerator CloseAllLines()
    {
        yield return new WaitForSeconds(3f);

        foreach (GameObject line in m_LinePathDirections)
        {
            // Lines are only deactivated, so each keeps its full scale until the next pop-in.
            line.SetActive(false);
        }
        m_IsShowingLinePath = false;
    }
}
