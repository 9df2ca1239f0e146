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

	/// <summary>
	/// Only a truck waiting at the loader takes bags.
	/// </summary>
	void MoveAllBagsToCar ()
	{
		if (m_VehicleManager.CanLoadBags && m_FertiliserStackManager.HasFertiliserInStack ()) {
			StartCoroutine (InternalLoadBags (new List<FertiliserBag> (m_FertiliserStackManager.m_ActiveStackBag)));
		}
	}

	/// <summary>
	/// Only moves to SUCCESS while PLAYING, so a second empty check does not change a later state.
	/// </summary>
	void CheckForBags ()
	{
		if (!m_FertiliserStackManager.HasFertiliserInStack ()) {
			if (GameManager.Instance.m_GameState == GameManager.GameState.PLAYING) {
				GameManager.Instance.m_GameState = GameManager.GameState.SUCCESS;
				GameManager.Instance.LevelCompleteCall();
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
		// A truck that fills up leaves, and the bags left over stay with the player.
		for (int i = 0; i < bagList.Count && m_VehicleManager.CanLoadBags; i++) {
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
		m_VehicleManager.Vehicle.MoveBagInArrangement (bag);
	}
}
