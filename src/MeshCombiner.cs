/*
 * Component with an empty Start callback and no fields or state.
 */
using UnityEngine;

public class MeshCombiner : MonoBehaviour
{
    private void Start() {
    }
}
