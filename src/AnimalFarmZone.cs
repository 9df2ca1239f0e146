using UnityEngine;

/// <summary>
/// Both interaction hooks are overridden with empty bodies.
/// </summary>
public class AnimalFarmZone : IZone
{
    [SerializeField] 
    private AnimalFarmManager m_AnimalFarmManager = null;

    public override void BeginZoneInteraction() { }

    public override void EndZoneInteraction() { }
}
