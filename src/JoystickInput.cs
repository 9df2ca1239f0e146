/*
 * Abstract base that holds a Joystick and leaves subclasses to turn input into a Vector3
 * direction.
 */
using UnityEngine;

public abstract class JoystickInput : MonoBehaviour
{
    public Joystick m_Joystick;
    
    public abstract Vector3 InputDirection();
}
