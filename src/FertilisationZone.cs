/*
 * Drains the player's poop stack into a fertiliser when the zone is entered. BeginZoneInteraction
 * first totals the stack. It then starts a coroutine that flies each item over and removes it from
 * the stack, one every 1/40 s. After the loop the fertiliser is credited with the precomputed
 * total. Two seconds later the level ends if the stack is empty while playing.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class FertilisationZone : IZone
{
	[SerializeField] FertiliserManager m_FertiliserManager;
	int m_PoopStackValue;
	bool m_IsBusy;
	PlayerStackManager m_PlayerStackManager;

	void Start ()
	{
		// The fertiliser's initialisation result becomes the global max poop count, so the
		// serialized manager must be assigned before Start runs.
		RuntimeData.MaxPoopCount = m_FertiliserManager.startInitialization();
		m_PlayerStackManager     = FindObjectOfType<PlayerStackManager>();
	}

	void CalculatePoopValue ()
	{
		// Each type is worth three times the one below it, so Type n gives 3^(n-1); two Type1 and
		// one Type3 total 1+1+9 = 11. Types outside the switch add nothing.
		m_PoopStackValue = 0;
		var poopStackList = m_PlayerStackManager.GetPoopStack();
		for (int i = 0; i < poopStackList.Count; i++) {
			// The cast throws if the stack holds an IPoop that is not a Poop.
			var convertedPoop = (Poop) poopStackList[i];
			var poopType = convertedPoop.PoopType;
			switch (poopType) {
				case PoopType.Type1:
					m_PoopStackValue += 1;
					break;
				case PoopType.Type2:
					m_PoopStackValue += 3;
					break;
				case PoopType.Type3:
					m_PoopStackValue += 9;
					break;
				case PoopType.Type4:
					m_PoopStackValue += 27;
					break;
				case PoopType.Type5:
					m_PoopStackValue += 81;
					break;
				case PoopType.Type6:
					m_PoopStackValue += 243;
					break;
				case PoopType.Type7:
					m_PoopStackValue += 729;
					break;
				case PoopType.Type8:
					m_PoopStackValue += 2187;
					break;
				case PoopType.Type9:
					m_PoopStackValue += 6561;
					break;
				case PoopType.Type10:
					m_PoopStackValue += 19683;
					break;
			}
		}
	}

	void SuckAllPoopInFertiliser ()
	{
		StartCoroutine (
			InternalSuckPoop (m_PlayerStackManager.GetPoopStack ()));
	}

	/// <summary>
	/// Adds the whole stack value, so it is called once per emptied stack.
	/// </summary>
	void AddPoopValueInFertiliser ()
	{
		m_FertiliserManager.AddPoopInFertiliser(m_PoopStackValue);
	}

	void CheckIfHasPoopInStack ()
	{
		if (!m_PlayerStackManager.HasPoopInStack ()) {
			if (GameManager.Instance.m_GameState == GameManager.GameState.PLAYING) {
				GameManager.Instance.m_GameState = GameManager.GameState.SUCCESS;
				GameManager.Instance.LevelCompleteCall();
			}
		}
	}

	public override void BeginZoneInteraction ()
	{
		// The total is taken before the coroutine starts removing items from the stack, because
		// the fertiliser is credited with it only after the loop.
		CalculatePoopValue ();
		SuckAllPoopInFertiliser ();
	}

	public override void EndZoneInteraction ()
	{
	}

	IEnumerator InternalSuckPoop (List<IPoop> poopList)
	{
		m_PlayerStackManager.SetPaymentTargetPosition(transform.position);
		for (int i = 0; i < poopList.Count; i++) {
			MovePoopInFertiliser (poopList[i]);
			m_PlayerStackManager.RemovePoopInStack(1);
			// At 1/40 s per item, a stack of 40 leaves in about one second.
			yield return new WaitForSeconds(1 / 40f);
		}
		AddPoopValueInFertiliser ();
		yield return new WaitForSeconds (2f);
		CheckIfHasPoopInStack ();
	}

	void MovePoopInFertiliser (IPoop poop)
	{
		var poopTransform = poop.GetPoopTransformForThrowToVehicle;
		poopTransform.DOJump (m_FertiliserManager.transform.position, 10f, 1, 0.5f).OnComplete(() => {
			poopTransform.DOScale(Vector3.zero, 0.2f).OnComplete(() => {
				// Counts one per arriving item whatever its type, saved under CollectedPoop across
				// sessions.
				int oldValue = PlayerPrefs.GetInt("CollectedPoop", 0);
				var startScreen = FindObjectOfType<StartScreen>();
				if (startScreen) {
					startScreen.SetCollectedPoopText(oldValue, oldValue + 1);
				}
				PlayerPrefs.SetInt("CollectedPoop", oldValue + 1);
				PoolSystem.SetObject(poopTransform.gameObject);
			});
		});
	}
}
