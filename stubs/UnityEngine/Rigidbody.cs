// Stand-in for the Unity engine (UnityEngine): Rigidbody (no simulation besides moving by velocity, slowed by drag) and joints.
namespace UnityEngine;

public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1 }

public class Rigidbody : Component
{
    [SerializeField] private float m_Mass = 1f, m_Drag;
    [SerializeField] private bool m_IsKinematic;

    public Vector3 velocity { get; set; }
    public float drag { get => m_Drag; set => m_Drag = value; }
    public bool isKinematic { get => m_IsKinematic; set => m_IsKinematic = value; }

    /// <summary>
    /// Force and Acceleration add the raw vector to velocity here, while Unity scales Force by
    /// fixedDeltaTime/mass and Acceleration by fixedDeltaTime.
    /// </summary>
    static Vector3 Delta(Vector3 f, ForceMode mode, float mass) => mode switch
    {
        ForceMode.Impulse => f / mass,
        _ => f,
    };
    public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { if (!m_IsKinematic) velocity += Delta(force, mode, m_Mass); }

    internal void Integrate(float dt)
    {
        if (m_IsKinematic || velocity == Vector3.zero) return;
        Vector3 v = velocity;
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
