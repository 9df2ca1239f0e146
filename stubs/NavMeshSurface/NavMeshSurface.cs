// Stand-in for the NavMesh Components' NavMeshSurface (UnityEngine.AI): counts its builds, bakes nothing.
namespace UnityEngine.AI
{
    public class NavMeshSurface : MonoBehaviour
    {
        public int BuildCount { get; private set; }

        public void BuildNavMesh() => BuildCount++;
    }
}
