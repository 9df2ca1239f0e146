// Stand-in for the Unity engine (UnityEngine): Canvas, CanvasGroup and RectTransformUtility (screen-space overlay math).
namespace UnityEngine;

public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

public class Canvas : Behaviour
{
    [SerializeField] private RenderMode m_RenderMode;
    [SerializeField] private Camera m_Camera;
    [SerializeField] private float m_ScaleFactor = 1f;
    public RenderMode renderMode { get => m_RenderMode; set => m_RenderMode = value; }
    public Camera worldCamera { get => m_Camera; set => m_Camera = value; }
    public float scaleFactor { get => m_ScaleFactor; set => m_ScaleFactor = value; }
}

public class CanvasGroup : Behaviour
{
    [SerializeField] private float m_Alpha = 1f;
    [SerializeField] private bool m_Interactable = true, m_BlocksRaycasts = true;
    public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
    public bool interactable { get => m_Interactable; set => m_Interactable = value; }
    public bool blocksRaycasts { get => m_BlocksRaycasts; set => m_BlocksRaycasts = value; }
}

public static class RectTransformUtility
{
    public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
    {
        localPoint = screenPoint - (Vector2)rect.position;
        return true;
    }
    public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => cam == null ? worldPoint : cam.WorldToScreenPoint(worldPoint);
}
