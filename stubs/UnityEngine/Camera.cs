// Stand-in for the Unity engine (UnityEngine): Camera with a simple pinhole projection.
using System;
using System.Linq;

namespace UnityEngine;

public class Camera : Behaviour
{
    [SerializeField] private float m_FieldOfView = 60f;

    public float aspect => (float)Screen.width / Screen.height;

    public static Camera main
    {
        get
        {
            var live = Core.Components.OfType<Camera>().Where(c => c.isActiveAndEnabled).ToList();
            // Falls back to any live camera; Unity returns null when none is tagged MainCamera.
            return live.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? live.FirstOrDefault();
        }
    }

    float Focal => Screen.height * 0.5f / (float)Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);

    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        Vector3 p = transform.InverseTransformDirection(position - transform.position);
        float w = Screen.width * 0.5f, h = Screen.height * 0.5f;
        float z = Math.Abs(p.z) < 1e-6f ? 1e-6f : p.z;
        return new Vector3(w + p.x * Focal / z, h + p.y * Focal / z, p.z);
    }
}
