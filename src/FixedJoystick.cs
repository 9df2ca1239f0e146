/// <summary>
/// Uses the base Joystick behaviour unchanged and adds only an empty constructor.
/// </summary>
public class FixedJoystick : Joystick
{
	public FixedJoystick()
	{

	}
}
