using System.Collections;
using UnityEngine;

/// <summary>
/// Serialized references wire one animal's farm area to its scene objects; they are set in the
/// Inspector, not in code.
/// </summary>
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

    /// <summary>
    /// Read-only accessor that hands out the shared Transform itself, so moving it moves the scene
    /// object.
    /// </summary>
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
            // Reads through m_ThisAnimal, so it throws a NullReferenceException if that field has
            // not been assigned.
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

    private bool m_IsAnimalBusy;

    /// <summary>
    /// Public field, so Unity serializes it and any script can change the feeder count without
    /// going through AddCropsToFeeder.
    /// </summary>
    public int CropsInFeeder;

    private bool m_IsShowingLinePath;

    private void Awake()
    {
    }

    private void Start()
    {
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    private void GetUpgrades_OnFarmUpgraded(Upgradable upgradable)
    {
    }

    public void OpenGroundBasedOnUpgradedLevel()
    {
    }

    public void AddCropsToFeeder(int count)
    {
    }

    public Transform GetRandomIdleLocation()
    {
        return null;
    }

    public void ActiveAnimal()
    {
    }

    public void ResetAnimalToIdle()
    {
    }

    public void ShowLinePath()
    {
    }

    private IEnumerator InternalShowLines()
    {
        return null;
    }

    private void TweenLine(Transform line)
    {
    }

    private IEnumerator CloseAllLines()
    {
        return null;
    }
}
