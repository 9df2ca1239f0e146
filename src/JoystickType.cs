/// <summary>
/// Three joystick modes: Fixed, Floating and Dynamic, with Fixed as the default.
/// </summary>
public enum JoystickType
{
        Fixed,
        Floating,
        Dynamic
}
