using PathologicalGames;
using UnityEngine;

public class Poop : IPoop
{
	/// <summary>
	/// Returns a fixed 10 and ignores the serialized m_PoopValue.
	/// </summary>
	public override int PoopValue()
	{
		return 10;
	}

	public override bool AvailableForPickup()
	{
		return true;
	}

	public override Rigidbody PoopRB()
	{
		// Returns no body even when m_PoopRB is assigned.
		return null;
	}

	private void Start()
	{
	}

	public override void ShootPoopOut (Vector3 poopDirection)
	{
	}

	public override void MovePoopInStack()
	{
	}


	[SerializeField]
	private int m_PoopValue = 10;


	[SerializeField]
	private Rigidbody m_PoopRB;


	[SerializeField]
	private float m_PoopForce = 2f;

	private bool m_IsAvailable = true;

	private Collider m_Collider;
}
