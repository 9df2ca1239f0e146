/*
 * A dropping worth 10 that an animal drops after eating: it is cloned from the prefab, pushed out
 * by an impulse, and locked once stacked. InitializePoop must set the animator before
 * ShootPooAfterEating triggers it.
 */
using UnityEngine;

public class Poop : IPoop
{
	public override int PoopValue()
	{
		return 10;
	}

	public override bool AvailableForPickup()
	{
		// Becomes false once MovePoopInStack runs and never turns true again here.
		return m_IsAvailable;
	}

	public override Rigidbody PoopRB()
	{
		return null;
	}

	public override Transform GetPoopTransformForThrowToVehicle
	{
		get { return m_ObjectTransform; }
	}

	public PoopType PoopType;

	private void Start()
	{
		m_ObjectTransform = transform;
		m_Collider = GetComponent<Collider>();
	}

	public override void ShootPoopOut (Vector3 poopDirection)
	{
		// The body has to be non-kinematic for the impulse to move it; the force is the direction
		// times m_PoopForce.
		m_PoopRB.isKinematic = false;
		m_PoopRB.AddForce(poopDirection * m_PoopForce, ForceMode.Impulse);
	}

	/// <summary>
	/// A stacked dropping rides on its joint and can't be picked up again.
	/// </summary>
	public override void MovePoopInStack()
	{
		m_IsAvailable = false;
		m_PoopRB.isKinematic = true;
	}

	public override void InitializePoop(Animator animalAnimator)
	{
		m_AnimalAnimator = animalAnimator;
	}

	public override void ShootPooAfterEating(Transform poopingPosition, Currencies foodCurrency)
	{
		m_AnimalAnimator.SetTrigger("Poop");

		// The clone, not this instance, gets the type and is shot forward from the pooping
		// position.
		Poop poop = Instantiate(this, poopingPosition.position, poopingPosition.rotation);
		// The food currencies follow COINS in the order of the poop types.
		poop.PoopType = (PoopType) ((int) foodCurrency - 1);
		poop.ShootPoopOut(poopingPosition.forward);
	}


	[SerializeField]
	private int m_PoopValue = 10;


	[SerializeField]
	private Rigidbody m_PoopRB;


	[SerializeField]
	private float m_PoopForce = 2f;

	private bool m_IsAvailable = true;

	private Collider m_Collider;

	private Animator m_AnimalAnimator;
}
