// Stand-in for the Unity engine (UnityEngine.AI): NavMeshAgent moving straight toward its destination (no navmesh).
namespace UnityEngine.AI;

public class NavMeshAgent : Behaviour
{
    [SerializeField] private float m_Speed = 3.5f, m_AngularSpeed = 120f, m_Acceleration = 8f, m_StoppingDistance;
    Vector3 m_Destination, m_Velocity;
    bool m_HasPath;
    int m_MoveFrame = -1;

    public float speed { get => m_Speed; set => m_Speed = value; }
    public float angularSpeed { get => m_AngularSpeed; set => m_AngularSpeed = value; }
    public float acceleration { get => m_Acceleration; set => m_Acceleration = value; }
    public float stoppingDistance { get => m_StoppingDistance; set => m_StoppingDistance = value; }
    public bool updatePosition { get; set; } = true;
    public bool updateRotation { get; set; } = true;
    public bool isStopped { get; set; }
    public bool isOnNavMesh => isActiveAndEnabled;
    public bool pathPending => false;
    public bool hasPath => m_HasPath;
    public Vector3 velocity { get => m_Velocity; set { m_Velocity = value; m_MoveFrame = Time.frameCount; } }
    public float remainingDistance => m_HasPath ? Vector3.Distance(transform.position, m_Destination) : 0f;
    public Vector3 destination { get => m_HasPath ? m_Destination : transform.position; set => SetDestination(value); }

    public bool SetDestination(Vector3 target)
    {
        if (!isActiveAndEnabled) { Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh."); return false; }
        m_Destination = target;
        m_HasPath = true;
        return true;
    }
    public void ResetPath() { m_HasPath = false; m_Velocity = Vector3.zero; }
    public bool Warp(Vector3 newPosition) { transform.position = newPosition; ResetPath(); return true; }
    public void Move(Vector3 offset)
    {
        if (!isActiveAndEnabled) { Debug.LogError("\"Move\" can only be called on an active agent that has been placed on a NavMesh."); return; }
        if (updatePosition) transform.position += offset;
        m_Velocity = Time.deltaTime > 0f ? offset / Time.deltaTime : Vector3.zero;
        m_MoveFrame = Time.frameCount;
    }

    internal static void StepAll()
    {
        foreach (var c in Core.Components.ToArray())
            if (c is NavMeshAgent a && a.isActiveAndEnabled && a.m_MoveFrame != Time.frameCount) a.Step(Time.deltaTime);
    }

    void Step(float dt)
    {
        m_Velocity = Vector3.zero;
        if (!m_HasPath || isStopped || dt <= 0f) return;
        Vector3 to = m_Destination - transform.position;
        float dist = to.magnitude;
        if (dist <= Mathf.Max(m_StoppingDistance, 1e-4f)) return;
        Vector3 move = to / dist * Mathf.Min(m_Speed * dt, dist - m_StoppingDistance);
        if (updatePosition) transform.position += move;
        m_Velocity = move / dt;
        Vector3 flat = new Vector3(move.x, 0f, move.z);
        if (updateRotation && flat.sqrMagnitude > 1e-10f)
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), m_AngularSpeed * dt);
    }
}
