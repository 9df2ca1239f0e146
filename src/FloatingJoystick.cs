using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Overrides Start and pointer down/up; HandleInput stays Joystick's own.
/// </summary>
public class FloatingJoystick : Joystick
{
	protected override void Start()
	{

	}

	public override void OnPointerDown(PointerEventData eventData)
	{

	}

	public override void OnPointerUp(PointerEventData eventData)
	{

	}

	public FloatingJoystick()
	{

	}
}
