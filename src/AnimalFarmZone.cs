using UnityEngine;

/// <summary>
/// Entering the farm shows the line path that guides the player to its feeder.
/// </summary>
public class AnimalFarmZone : IZone
{
    [SerializeField] 
    private AnimalFarmManager m_AnimalFarmManager = null;

    public override void BeginZoneInteraction() { m_AnimalFarmManager.ShowLinePath(); }

    public override void EndZoneInteraction() { }
}
