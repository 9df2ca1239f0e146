// Stand-in for Cinemachine's CinemachineVirtualCamera: holds its follow/look-at targets and priority, drives no camera.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public Transform Follow { get; set; }
        public Transform LookAt { get; set; }
        public int Priority { get; set; } = 10;
    }
}
