/*
 * Passes player interaction on to its map block and hides itself, with its marker, once that block
 * unlocks. It listens to OnMapUnlocked only while enabled. On enable it also checks saved data, so
 * a block that is already unlocked turns it off at once.
 */
using UnityEngine;

public class UnlockTrigger : MonoBehaviour
{
	[SerializeField] private IMapBlock m_MapBlock;
	[SerializeField] private GameObject m_UnlockMarker;
	
	private void OnEnable()
	{
		m_MapBlock.OnMapUnlocked += OnMapBlockUnlocked;
		
		if ( PlayerDataManager.PlayerData.UnlockedMapBlocks.Contains( m_MapBlock.UniqueId() ) )
		{
			m_UnlockMarker.SetActive( false );
			// Deactivating here runs OnDisable, which removes the handler just added.
			gameObject.SetActive( false );
		}
	}

	private void OnDisable()
	{
		m_MapBlock.OnMapUnlocked -= OnMapBlockUnlocked;
	}

	public void StartInteraction()
	{
		m_MapBlock.StartInteraction();
	}

	public void EndInteraction()
	{
		m_MapBlock.EndInteraction();
	}

	private void OnMapBlockUnlocked( IMapBlock mapBlock )
	{
		m_UnlockMarker.SetActive( false );
		gameObject.SetActive( false );
	}

	private void OnDrawGizmos()
	{
		if(m_MapBlock == null) return;
		Gizmos.color = Color.green;
		Gizmos.DrawWireSphere( m_MapBlock.transform.position, 1f );
	}
}
