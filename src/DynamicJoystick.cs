using UnityEngine;
using UnityEngine.EventSystems;

public class DynamicJoystick : Joystick
{
	/// <summary>
	/// Public wrapper over the serialized threshold, so code can change it at runtime.
	/// </summary>
	public float MoveThreshold { get { return moveThreshold; } set { moveThreshold = value; } }

	protected override void Start()
	{

	}

	public override void OnPointerDown(PointerEventData eventData)
	{

	}

	public override void OnPointerUp(PointerEventData eventData)
	{

	}

	protected override void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
	{

	}

	public DynamicJoystick()
	{

	}

	/// <summary>
	/// Backing field for MoveThreshold, set per instance in the Inspector.
	/// </summary>
	[SerializeField]
	private float moveThreshold;
}
