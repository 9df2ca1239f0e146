// Stand-in for the Unity engine (UnityEngine.AI): NavMeshAgent moved by Move (no navmesh).
namespace UnityEngine.AI;

public class NavMeshAgent : Behaviour
{
    [SerializeField] private float m_Speed = 3.5f;
    Vector3 m_Velocity;
    int m_MoveFrame = -1;

    public float speed { get => m_Speed; set => m_Speed = value; }
    public bool updatePosition { get; set; } = true;
    public bool updateRotation { get; set; } = true;
    public bool isStopped { get; set; }
    /// <summary>
    /// Setting velocity only stores it, and it is kept until a frame passes without Move; unlike in
    /// Unity, the agent is never moved by it.
    /// </summary>
    public Vector3 velocity { get => m_Velocity; set { m_Velocity = value; m_MoveFrame = Time.frameCount; } }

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
            if (c is NavMeshAgent a && a.isActiveAndEnabled && a.m_MoveFrame != Time.frameCount) a.m_Velocity = Vector3.zero;
    }
}
