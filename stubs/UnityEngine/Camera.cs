// Stand-in for the Unity engine (UnityEngine): Camera with a simple pinhole projection.
using System;
using System.Linq;

namespace UnityEngine;

public class Camera : Behaviour
{
    [SerializeField] private float m_FieldOfView = 60f, m_OrthographicSize = 5f;
    [SerializeField] private bool m_Orthographic;

    public float fieldOfView { get => m_FieldOfView; set => m_FieldOfView = value; }
    public bool orthographic { get => m_Orthographic; set => m_Orthographic = value; }
    public float orthographicSize { get => m_OrthographicSize; set => m_OrthographicSize = value; }
    public float aspect => (float)Screen.width / Screen.height;

    public static Camera main
    {
        get
        {
            var live = Core.Components.OfType<Camera>().Where(c => c.isActiveAndEnabled).ToList();
            return live.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? live.FirstOrDefault();
        }
    }

    float Focal => Screen.height * 0.5f / (float)Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);

    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        Vector3 p = transform.InverseTransformDirection(position - transform.position);
        float w = Screen.width * 0.5f, h = Screen.height * 0.5f;
        if (m_Orthographic) return new Vector3(w + p.x / (m_OrthographicSize * aspect) * w, h + p.y / m_OrthographicSize * h, p.z);
        float z = Math.Abs(p.z) < 1e-6f ? 1e-6f : p.z;
        return new Vector3(w + p.x * Focal / z, h + p.y * Focal / z, p.z);
    }

    public Vector3 ScreenToWorldPoint(Vector3 position)
    {
        float w = Screen.width * 0.5f, h = Screen.height * 0.5f;
        Vector3 local = m_Orthographic
            ? new Vector3((position.x - w) / w * m_OrthographicSize * aspect, (position.y - h) / h * m_OrthographicSize, position.z)
            : new Vector3((position.x - w) * position.z / Focal, (position.y - h) * position.z / Focal, position.z);
        return transform.position + transform.TransformDirection(local);
    }
}
