using DG.Tweening;
using UnityEngine;

public class AnimalFeedingZone : IZone
{
    [SerializeField] 
    private AnimalFarmManager m_AnimalFarmManager = null;

    /// <summary>
    /// Not serialized, so it is unset until assigned at runtime.
    /// </summary>
    private CurrencyManager m_CurrencyManager = null;
    /// <summary>
    /// Not serialized; Start takes the farm's food currency in place of this default.
    /// </summary>
    private Currencies m_Currency = Currencies.FOOD_CORN;

    private void Start()
    {
        m_CurrencyManager = GameSDK.Instance.CurrencyManager;
        m_Currency = m_AnimalFarmManager.GetAnimalFoodCurrency;
    }

    private void CheckForFood()
    {
        int foodCount = m_CurrencyManager.GetCurrencyCount(m_Currency);
        if (foodCount > 0)
        {
            AddFoodToFeeder(foodCount);
        }
    }

    /// <summary>
    /// All the food the player carries goes into the feeder at once.
    /// </summary>
    private void AddFoodToFeeder(int count)
    {
        m_CurrencyManager.ReduceCurrencyCountBy(m_Currency, count);
        m_AnimalFarmManager.AddCropsToFeeder(count);
    }

    public override void BeginZoneInteraction() { CheckForFood(); }

    public override void EndZoneInteraction() { }
}
