using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Animal driven by a per-frame state machine: idle, walk to feeder, eat in steps of one crop, then
/// poop and report back to the farm manager.
/// </summary>
public class Dino : IAnimals
{
	[SerializeField] private Transform m_PoopingPositionTransform;
	[SerializeField] private Animator m_AnimalAnimator;
	[SerializeField] private float m_MoveSpeed;
	[SerializeField] private int m_FeedLimit;
	[SerializeField] private int m_PoopMultiplier;
	[SerializeField] private ParticleSystem m_PoopingVFX;
	[SerializeField] private GameObject m_EatMeter;
	[SerializeField] private Image m_EatMeterFill;
	[SerializeField] private Currencies m_FoodCurrency;
	[SerializeField] private AnimalSounds m_AnimalSound;

	Transform m_ActiveIdleLocation;
	Transform m_AnimalFeedingLocation;
	IPoop m_Poop;

	private int m_CropsEaten;
	private int m_ConvertedPoop;
	private bool m_WaitingForFood;
	private bool m_CanAnimalMove;

	public override Currencies FoodCurrency()
	{
		return m_FoodCurrency;
	}

	public override AnimalState GetCurrentAnimalState()
	{
		return m_CurrentAnimalState;
	}

	private void Start()
	{
		m_AnimalFeedingLocation = AnimalFarmManager.GetAnimalFeedingLocation;
		m_ActiveIdleLocation = AnimalFarmManager.GetRandomIdleLocation();
		// Points the poop origin back at the animal itself until eating turns it toward the
		// feeder.
		m_PoopingPositionTransform.LookAt(transform.position);

		m_Poop = AnimalFarmManager.GetPoop;
		m_Poop?.InitializePoop(m_AnimalAnimator);

		m_WaitingForFood = true;
		m_CanAnimalMove = true;
	}

	private void Update()
	{
		// Cleared while an eating or pooping coroutine runs, so Update does not start a second one
		// each frame.
		if (m_CanAnimalMove)
		{
			switch (m_CurrentAnimalState)
			{
				case AnimalState.IDLE:
					MoveAnimalToIdleLocation();
					break;
				case AnimalState.MOVE_TO_FEEDER:
					MoveAnimalToFeederLocation();
					break;
				case AnimalState.EATING:
					StartEatingCrops();
					break;
			}
		}
	}

	public override void MoveAnimalToIdleLocation()
	{
		if (transform != null)
		{
			transform.position = Vector3.MoveTowards(transform.position, m_ActiveIdleLocation.position,
				m_MoveSpeed / 2 * Time.deltaTime);
			// Arrival uses a 0.1 unit threshold, since MoveTowards can leave a tiny float gap.
			if ((transform.position - m_ActiveIdleLocation.position).magnitude < 0.1f)
			{
				transform.rotation = m_ActiveIdleLocation.rotation;
				m_WaitingForFood = true;
				// Resetting here lets the next meal start a fresh count of crops and drops.
				m_CropsEaten = 0;
				m_ConvertedPoop = 0;
				m_PoopingPositionTransform.LookAt(transform.position);
				ChangeState(AnimalState.IDLE);
				// Food left in the feeder after the last meal is eaten in the next one.
				CheckForCropsInFeeder();
				StartCoroutine(MoveToNextIdleLocation());
			}
		}
	}

	IEnumerator MoveToNextIdleLocation()
	{
		// Random.Range with int arguments excludes the max, so the wait is 10 to 19 whole seconds.
		yield return new WaitForSeconds(Random.Range(10, 20));
		while (!m_WaitingForFood)
		{
			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x,
				Random.Range(0.0f, 360.0f), transform.rotation.eulerAngles.z);
			yield return null;
		}
	}

	public override void MoveAnimalToFeederLocation()
	{
		if (transform != null)
		{
			transform.position = Vector3.MoveTowards(transform.position, m_AnimalFeedingLocation.position, m_MoveSpeed * Time.deltaTime);
			if ((transform.position - m_AnimalFeedingLocation.position).magnitude < 0.1f)
			{
				// Picked now so the walk after eating has a new destination.
				m_ActiveIdleLocation = AnimalFarmManager.GetRandomIdleLocation();
				ChangeState(AnimalState.EATING);
			}
		}
	}

	public override void CheckForCropsInFeeder()
	{
		// Both must hold: the animal is free and the feeder has food. Clearing the flag stops
		// repeat triggers.
		if (m_WaitingForFood && AnimalFarmManager.IsFeederFilledWithFood())
		{
			ChangeState(AnimalState.MOVE_TO_FEEDER);
			m_WaitingForFood = false;
		}
	}

	private void StartEatingCrops()
	{
		// Each crop eaten increments the count; once it reaches m_FeedLimit or the feeder is empty
		// the coroutine moves the state to POOPING.
		if (m_CropsEaten < m_FeedLimit)
		{
			EatCrop();
			StartCoroutine(InternalEatCrop());
		}
	}
	private void EatCrop()
	{
		m_CropsEaten++;
		// Each crop of the meal adds m_PoopMultiplier drops, e.g. 3 crops and multiplier 2 give 6
		// drops.
		m_ConvertedPoop += m_PoopMultiplier;
	}

	private IEnumerator InternalEatCrop()
	{
		m_CanAnimalMove = false;
		LookAtFeeder();
		yield return new WaitForSeconds(1);
		m_AnimalAnimator.SetBool("Eating", true);
		m_EatMeter.SetActive(true);
		// The meter fills to the eaten fraction, e.g. 2 of 4 crops fills to 0.5, rising by frame
		// time so it takes about that many seconds.
		for (float i = 0; i <= (float)m_CropsEaten / m_FeedLimit; i += Time.deltaTime)
		{
			m_EatMeterFill.fillAmount = i;
			yield return null;
		}
		yield return new WaitForSeconds(1);

		m_AnimalAnimator.SetBool("Eating", false);
		AnimalFarmManager.EatCrop();
		yield return new WaitForSeconds(1);

		m_CanAnimalMove = true;
		m_EatMeter.SetActive(false);

		// Below the limit and with food left the state stays EATING, so the next Update eats
		// another crop.
		if (m_CropsEaten >= m_FeedLimit || !AnimalFarmManager.IsFeederFilledWithFood())
		{
			ChangeState(AnimalState.POOPING);
		}
	}

	public override void PoopAfterEating()
	{
		StartCoroutine(ShootPoopOut());
	}

	private IEnumerator ShootPoopOut()
	{
		LookAtFeeder();
		m_CanAnimalMove = false;
		yield return new WaitForSeconds(0.5f);
		m_PoopingVFX.Play();
		yield return new WaitForSeconds(1.5f);

		// One drop spawned per frame rather than all in a single frame.
		for (int i = 0; i < m_ConvertedPoop; i++)
		{
			m_Poop?.ShootPooAfterEating(m_PoopingPositionTransform, FoodCurrency());
			yield return null;
		}
		yield return new WaitForSeconds(0.5f);

		m_CanAnimalMove = true;
		// The state stays POOPING here; whatever this call does decides what the animal does next.
		AnimalFarmManager.CompletedEating();
	}

	private void LookAtFeeder()
	{
		m_PoopingPositionTransform.LookAt(m_AnimalFeedingLocation.transform.position);
	}

	public override void OnStateChange()
	{
		switch (m_CurrentAnimalState)
		{
			case AnimalState.MOVE_TO_FEEDER:
				m_EatMeter.SetActive(true);
				// The animal calls out as it heads for the food.
				AudioManager.Instance.PlayAnimalSound(m_AnimalSound);
				break;
			case AnimalState.POOPING:
				PoopAfterEating();
				break;
		}
	}
}
