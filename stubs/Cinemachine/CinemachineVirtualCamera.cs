// Stand-in for Cinemachine's CinemachineVirtualCamera: holds its follow/look-at targets, drives no camera.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public Transform Follow { get; set; }
        public Transform LookAt { get; set; }
    }
}
