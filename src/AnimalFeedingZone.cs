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
    /// Not serialized, so this default currency is always the one used.
    /// </summary>
    private Currencies m_Currency = Currencies.Cannabis;

    private void Start()
    {
        
    }

    private void CheckForFood()
    {
        
    }

    private void AddFoodToFeeder(int count)
    {
        
    }

    public override void BeginZoneInteraction() { }

    public override void EndZoneInteraction() { }
}
