// Stand-in for the Unity engine (UnityEngine): Rigidbody (no simulation besides moving by velocity, slowed by drag) and joints.
using System;

namespace UnityEngine;

public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

[Flags]
public enum RigidbodyConstraints
{
    None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
    FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
}

public class Rigidbody : Component
{
    [SerializeField] private float m_Mass = 1f, m_Drag;
    [SerializeField] private bool m_UseGravity = true, m_IsKinematic;
    [SerializeField] private RigidbodyConstraints m_Constraints;

    public Vector3 velocity { get; set; }
    public Vector3 angularVelocity { get; set; }
    public float mass { get => m_Mass; set => m_Mass = value; }
    public float drag { get => m_Drag; set => m_Drag = value; }
    public bool useGravity { get => m_UseGravity; set => m_UseGravity = value; }
    public bool isKinematic { get => m_IsKinematic; set => m_IsKinematic = value; }
    public RigidbodyConstraints constraints { get => m_Constraints; set => m_Constraints = value; }
    public Vector3 position { get => transform.position; set => transform.position = value; }
    public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

    static Vector3 Delta(Vector3 f, ForceMode mode, float mass) => mode switch
    {
        ForceMode.Force => f * Time.fixedDeltaTime / mass,
        ForceMode.Acceleration => f * Time.fixedDeltaTime,
        ForceMode.Impulse => f / mass,
        _ => f,
    };
    public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { if (!m_IsKinematic) velocity += Delta(force, mode, m_Mass); }
    public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { if (!m_IsKinematic) angularVelocity += Delta(torque, mode, m_Mass); }
    public void MovePosition(Vector3 position) => transform.position = position;
    public void MoveRotation(Quaternion rot) => transform.rotation = rot;

    internal void Integrate(float dt)
    {
        if (m_IsKinematic || velocity == Vector3.zero) return;
        Vector3 v = velocity;
        for (int i = 0; i < 3; i++) if (((int)m_Constraints & (2 << i)) != 0) v[i] = 0f;
        transform.position += v * dt;
        velocity *= Mathf.Max(0f, 1f - m_Drag * dt);
    }
}

public class Joint : Component
{
    [SerializeField] private Rigidbody m_ConnectedBody;
    public Rigidbody connectedBody { get => m_ConnectedBody; set => m_ConnectedBody = value; }
}

public class FixedJoint : Joint { }
