/*
 * An abstract base for map blocks holding a three-state machine and its event delegates.
 * ChangeState ignores a repeated state. OnStateChange then calls MarkReadyForUnlock on
 * AVAILABLE_TO_UNLOCK, raises OnMapUnlocked on UNLOCKED and does nothing on HIDDEN.
 */
using UnityEngine;

public abstract class IMapBlock : MonoBehaviour
{
	public delegate void OnMapUnlockedEvent( IMapBlock mapBlock );
	public delegate void OnMapAvailableEvent( IMapBlock mapBlock );
	public delegate void OnMapBlockReadyForUnlockEvent( IMapBlock mapBlock );
	
	public enum MapState
	{
		HIDDEN,
		AVAILABLE_TO_UNLOCK,
		UNLOCKED,
	};
	
	/// <summary>
	/// This starts at HIDDEN, the enum's default value.
	/// </summary>
	private MapState m_CurrentMapState;
	
	public OnMapUnlockedEvent OnMapUnlocked;
	public OnMapAvailableEvent OnMapAvailable;
	public OnMapBlockReadyForUnlockEvent OnMapBlockReadyForUnlock;

	public void ChangeState( MapState newState )
	{
		if ( newState == m_CurrentMapState )
			return;

		// The state is set before OnStateChange runs, so a handler that requests the same state
		// returns at once.
		m_CurrentMapState = newState;
		OnStateChange();
	}

	public virtual void OnStateChange()
	{
		switch ( m_CurrentMapState )
		{
			case MapState.HIDDEN: break;
			case MapState.AVAILABLE_TO_UNLOCK: MarkReadyForUnlock();
				break;
			case MapState.UNLOCKED: OnMapUnlocked?.Invoke( this );
				break;
			default:
				throw new System.ArgumentOutOfRangeException();
		}
	}

	public virtual MapState CurrentStateOfMapBlock()
	{
		return m_CurrentMapState;
	}
	
	public abstract bool IsAvailableToUnlock();
	public abstract bool DoesUnlockingAffectNavigation();
	public abstract string UniqueId();
	/// <summary>
	/// Overrides that do not call this base method do not raise OnMapAvailable.
	/// </summary>
	public virtual void MarkAvailable()
	{
		OnMapAvailable?.Invoke( this );
	}

	public virtual void MarkReadyForUnlock()
	{
		OnMapBlockReadyForUnlock?.Invoke( this );
	}
	
	public abstract void Unlock();
	
	public abstract void StartInteraction();
	public abstract void EndInteraction();
}
