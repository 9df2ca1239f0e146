using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VehicleDropZone : IZone
{
	[SerializeField] VehicleManager m_VehicleManager;
	FertiliserStackManager m_FertiliserStackManager;

	void Start ()
	{
		m_FertiliserStackManager = FindObjectOfType<FertiliserStackManager> ();
	}

	void GiveMoneyReward ()
	{
	}

	void CalculateMoneyReward ()
	{
	}

	void MoveAllBagsToCar ()
	{
	}

	/// <summary>
	/// Only moves to ReadyForComplete while Playing, so a second empty check does not change a
	/// later state.
	/// </summary>
	void CheckForBags ()
	{
		if (!m_FertiliserStackManager.HasFertiliserInStack ()) {
			var levelManager = FindObjectOfType<LevelManager>();
			if (levelManager.GetCurrentGameState() == GameState.Playing) {
				levelManager.ChangeGameState(GameState.ReadyForComplete);
			}
		}
	}

	public override void BeginZoneInteraction ()
	{
		MoveAllBagsToCar ();
	}

	public override void EndZoneInteraction ()
	{
	}

	IEnumerator InternalLoadBags (List<FertiliserBag> bagList)
	{
		// Called once before the loop so bags stop following the player while they are loaded.
		m_FertiliserStackManager.UnsetBagToPlayerSwitchControl();
		for (int i = 0; i < bagList.Count; i++) {
			MoveBagInCar (bagList[i]);
			m_FertiliserStackManager.RemoveFertiliser(1);
			// Bags leave at 1/40 s intervals, and a 2 s pause follows before the empty check.
			yield return new WaitForSeconds(1 / 40f);
		}
		yield return new WaitForSeconds (2f);
		CheckForBags ();
	}

	void MoveBagInCar (FertiliserBag bag)
	{
	}
}
