using UnityEngine;

/// <summary>
/// Turns to face m_Target every frame. A null target throws.
/// </summary>
public class IAItem : MonoBehaviour
{
	[SerializeField] private Transform m_Target;
	
	public void Move()
	{
		
	}
	
	private void Update()
	{
		Vector3 direction = ( m_Target.position - transform.position ).normalized;
		// When the target shares this position, direction is the zero vector.
		transform.forward = direction;
	}
}
