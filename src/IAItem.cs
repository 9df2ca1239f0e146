using UnityEngine;

/// <summary>
/// Turns to face m_Target every frame. A null target throws.
/// </summary>
public class IAItem : MonoBehaviour
{
	[SerializeField] private Transform m_Target;
	
	/// <summary>
	/// Steps towards the target by one unit a second, at the frame's time.
	/// </summary>
	public void Move()
	{
		transform.position = Vector3.MoveTowards( transform.position, m_Target.position, Time.deltaTime );
	}
	
	private void Update()
	{
		Vector3 direction = ( m_Target.position - transform.position ).normalized;
		// When the target shares this position, direction is the zero vector.
		transform.forward = direction;
	}
}
