/*
 * Turns joystick axes into a flat XZ direction and turns this object toward it at m_RotationSpeed
 * degrees per second. PlayerController does the actual translation through its NavMeshAgent, using
 * the m_MoveSpeed it sets here. MovementMagnitude reports the agent's current velocity.
 */
using UnityEngine;
using UnityEngine.AI;

public class MovementHandler : JoystickInput
{
    [SerializeField]
    private NavMeshAgent m_Agent = null;

    [SerializeField]
    private float m_RotationSpeed = 0;

    private Vector3 m_MovementDirection = Vector3.zero;

    private Vector3 m_JoystickInput = Vector3.zero;

    [System.NonSerialized, HideInInspector]
    public float m_MoveSpeed = 0;

    public override Vector3 InputDirection()
    {
        return Vector3.right * m_Joystick.Horizontal + Vector3.forward * m_Joystick.Vertical;
    }

    public float MovementMagnitude()
    {
        return m_Agent.velocity.magnitude;
    }

    public void Move()
    {
        m_JoystickInput = InputDirection();

        // With no input the facing is kept, and LookRotation is never given a zero vector.
        if (m_JoystickInput != Vector3.zero)
        {
            // Normalising makes the stick's tilt irrelevant to turning: (0.3, 0, 0.4) becomes
            // (0.6, 0, 0.8).
            m_MovementDirection = (m_JoystickInput.x * Vector3.right + m_JoystickInput.z * Vector3.forward).normalized;

            Quaternion lookRotation = Quaternion.LookRotation(m_MovementDirection);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, lookRotation, m_RotationSpeed * Time.deltaTime);
        }
    }
}
