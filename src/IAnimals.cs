/*
 * Abstract base for farm animals that holds the farm manager and poop references the farm assigns,
 * plus the current state. It declares the movement and feeding steps each animal must supply.
 */
using UnityEngine;

public abstract class IAnimals : MonoBehaviour
{
	[HideInInspector] public AnimalFarmManager AnimalFarmManager;

	/// <summary>
	/// The poop template the animal's farm hands it.
	/// </summary>
	[HideInInspector] public IPoop AnimalPoop;

	public IPoop GetAnimalPoop => AnimalPoop;

	public enum AnimalState
	{
		IDLE, MOVE_TO_FEEDER, ACTIVE, EATING, POOPING
	}

	protected AnimalState m_CurrentAnimalState;

	public abstract Currencies FoodCurrency();
	public abstract AnimalState GetCurrentAnimalState();
	public abstract void MoveAnimalToIdleLocation();
	public abstract void MoveAnimalToFeederLocation();
	public abstract void CheckForCropsInFeeder();
	public abstract void PoopAfterEating();

	/// <summary>
	/// The state is set before the hook is called, so OnStateChange reads the new value.
	/// </summary>
	public void ChangeState(AnimalState newState)
	{
		m_CurrentAnimalState = newState;
		OnStateChange();
	}

	public virtual void OnStateChange() { }
}
