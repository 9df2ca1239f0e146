/*
 * A concrete map block that sets its starting state from saved player data and runs its own
 * unlock. On Start it becomes UNLOCKED if its id is saved as unlocked, AVAILABLE_TO_UNLOCK if
 * flagged, or HIDDEN otherwise. While the player stands in the trigger, StartInteraction shows the
 * hint and asks the UnlockMapBlockSystem to drain coins, and EndInteraction hides the hint and
 * stops the drain. Unlock records the id, opens connected blocks, hides the trigger, scales the
 * display in and saves.
 */
using DG.Tweening;
using MoreMountains.NiceVibrations;
using TMPro;
using UnityEngine;

public class BaseMapBlock : IMapBlock
{
	[SerializeField] private string m_UniqueId;
	[SerializeField] private GameObject m_DisplayParent;
	[SerializeField] private GameObject m_SurfaceCollider;
	[SerializeField] private Transform m_TweenDisplayObject;
	[SerializeField] private Transform m_PlaceholderCanvas;
		
	[SerializeField] private UnlockMapBlockSystem m_UnlockSystem;
	[SerializeField] private bool m_IsAvailableForUnlock;
	[SerializeField] private GameObject m_UnlockTrigger;
	[SerializeField] private GameObject m_UnlockHintImage;
	/// <summary>
	/// Blocks offered for unlock when this one unlocks. A null or empty array means unlocking does
	/// not affect navigation.
	/// </summary>
	[SerializeField] private IMapBlock[] m_ConnectedMapBlocks;

	public override bool IsAvailableToUnlock()
	{
		return m_IsAvailableForUnlock;
	}
	
	public override bool DoesUnlockingAffectNavigation()
	{
		if ( m_ConnectedMapBlocks == null )
			return false;
				
		return m_ConnectedMapBlocks.Length > 0;
	}

	public override string UniqueId() => m_UniqueId;

	private void Start()
	{
		// The state starts at HIDDEN, so a HIDDEN start is ignored by ChangeState and raises
		// nothing.
		ChangeState( PlayerDataManager.PlayerData.UnlockedMapBlocks.Contains( m_UniqueId )
							 ? MapState.UNLOCKED
							 : ( m_IsAvailableForUnlock
									 ? MapState.AVAILABLE_TO_UNLOCK
									 : MapState.HIDDEN ) );
	}

	private void CheckIfHasMoney()
	{
		if ( m_UnlockSystem != null ) m_UnlockSystem.StartCoinReduction();
	}
	
	private void StartReduction()
	{
		m_UnlockHintImage.SetActive( true );
	}
	
	private void StopReduction()
	{
		m_UnlockHintImage.SetActive( false );
	}

	public override void MarkReadyForUnlock()
	{
		// A block that is not flagged never shows its trigger or enters AVAILABLE_TO_UNLOCK
		// through this method.
		if ( m_IsAvailableForUnlock == false ) return;
		
		if ( m_UnlockTrigger != null ) m_UnlockTrigger.SetActive( true );
		// This runs from OnStateChange after the state is already set, so this ChangeState call
		// returns at once instead of recursing.
		ChangeState( MapState.AVAILABLE_TO_UNLOCK );
		
		// The same target is queued again each time the block re-enters this state.
		if ( m_UnlockTrigger != null ) UiManager.Instance.InGameCanvas.m_MarkerArrow.ArrowTargets.Enqueue( m_UnlockTrigger.transform );
	}

	public override void MarkAvailable()
	{
		// This override does not call the base method, so OnMapAvailable is not raised here, and
		// the block does not move to AVAILABLE_TO_UNLOCK.
		if ( m_SurfaceCollider != null ) m_SurfaceCollider.SetActive( true );
		m_IsAvailableForUnlock = true;
	}

	public override void Unlock()
	{
		// The id is recorded before ChangeState raises OnMapUnlocked, which the UnlockTrigger
		// listens to.
		PlayerDataManager.PlayerData.UnlockedMapBlocks.Add( m_UniqueId );
		ChangeState( MapState.UNLOCKED );

		// A connected block is marked only if its own availability flag is already true.
		UnlockConnectedZones();
		
		StopReduction();

		if ( m_UnlockTrigger != null ) m_UnlockTrigger.SetActive( false );

		// The scale-in runs every time Unlock runs, including when UnlockMapBlockSystem unlocks an
		// already-paid block on load.
		AnimateDisplayParent();
		
		HapticManager.Instance.PlayHaptic( HapticTypes.RigidImpact );
		PlayerDataManager.SavePlayerData();
	}

	private void UnlockConnectedZones()
	{
		foreach ( var mapBlock in m_ConnectedMapBlocks ) 
		{
			if ( mapBlock.IsAvailableToUnlock() )
				mapBlock.MarkAvailable();
		}
	}

	private void AnimateDisplayParent()
	{
		// The scale is captured before it is zeroed so the tween can grow back to it, and
		// OnComplete sets it exactly.
		Vector3 initialScale = m_DisplayParent.transform.localScale;
		
		m_DisplayParent.gameObject.SetActive( true );
		m_DisplayParent.transform.localScale = Vector3.zero;
		
		// The placeholder stays hidden during the half-second scale-in and is shown again on
		// completion.
		if ( m_PlaceholderCanvas != null ) m_PlaceholderCanvas.gameObject.SetActive( false );

		m_DisplayParent.transform.DOScale( initialScale, 0.5f )
			.SetEase( Ease.OutSine )
			.OnComplete(
				() =>
				{
					if ( m_PlaceholderCanvas != null ) m_PlaceholderCanvas.gameObject.SetActive( true );
					m_DisplayParent.transform.localScale = initialScale;
				} );

		// This runs alongside the scale-in: a 0.35 second shake of strength 0.1 with vibrato 5,
		// randomness 90 and fade-out.
		m_TweenDisplayObject.DOShakeScale( 0.35f, 0.1f, 5, 90f, true ).SetEase( Ease.OutSine );
	}

	/// <summary>
	/// Leaving the trigger stops the drain and keeps the price still left to pay.
	/// </summary>
	public override void EndInteraction()
	{
		StopReduction();
		if ( m_UnlockSystem != null ) m_UnlockSystem.StopCoinReduction();
	}

	public override void StartInteraction()
	{
		// The hint shows first. Coins drain only if a system is assigned and the currency is above
		// 0.
		StartReduction();
		CheckIfHasMoney();
	}
}
