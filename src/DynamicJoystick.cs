using UnityEngine;

/// <summary>
/// A floating joystick whose background also follows the finger.
/// </summary>
public class DynamicJoystick : FloatingJoystick
{
	/// <summary>
	/// Public wrapper over the serialized threshold, so code can change it at runtime.
	/// </summary>
	public float MoveThreshold { get { return moveThreshold; } set { moveThreshold = value; } }

	/// <summary>
	/// Past the threshold the background is dragged after the finger, by the distance beyond it.
	/// </summary>
	protected override void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
	{
		if (magnitude > moveThreshold)
		{
			Vector2 difference = normalised * (magnitude - moveThreshold);
			background.position += new Vector3(difference.x * radius.x, difference.y * radius.y, 0f);
		}
		base.HandleInput(magnitude, normalised, radius, cam);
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
