// Stand-in for the NavMesh Components' NavMeshSurface (UnityEngine.AI): bakes nothing.
namespace UnityEngine.AI
{
    public class NavMeshSurface : MonoBehaviour
    {
        public void BuildNavMesh() { }
    }
}
