using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen stick: the handle follows the finger inside the background, and the offset from the
/// background's centre, in background radii, is the input.
/// </summary>
public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
	public float Horizontal { get { return m_Input.x; } }

	public float Vertical { get { return m_Input.y; } }

	[SerializeField] private float handleRange = 1f;
	[SerializeField] private float deadZone = 0f;
	[SerializeField] private AxisOptions axisOptions = AxisOptions.Both;
	[SerializeField] protected RectTransform background = null;
	[SerializeField] private RectTransform handle = null;

	private Vector2 m_Input = Vector2.zero;

	protected virtual void Start()
	{
		handle.anchoredPosition = Vector2.zero;
	}

	public virtual void OnPointerDown(PointerEventData eventData)
	{
		OnDrag(eventData);
	}

	public void OnDrag(PointerEventData eventData)
	{
		Vector2 centre = background.position;
		Vector2 radius = background.sizeDelta / 2f;
		Vector2 offset = eventData.position - centre;
		m_Input = new Vector2(offset.x / radius.x, offset.y / radius.y);

		if (axisOptions == AxisOptions.Horizontal)
			m_Input = new Vector2(m_Input.x, 0f);
		else if (axisOptions == AxisOptions.Vertical)
			m_Input = new Vector2(0f, m_Input.y);

		HandleInput(m_Input.magnitude, m_Input.normalized, radius, null);
		handle.anchoredPosition = new Vector2(m_Input.x * radius.x, m_Input.y * radius.y) * handleRange;
	}

	/// <summary>
	/// Input inside the dead zone counts as none; input past the rim is held on the rim.
	/// </summary>
	protected virtual void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
	{
		if (magnitude <= deadZone)
			m_Input = Vector2.zero;
		else if (magnitude > 1f)
			m_Input = normalised;
	}

	public virtual void OnPointerUp(PointerEventData eventData)
	{
		m_Input = Vector2.zero;
		handle.anchoredPosition = Vector2.zero;
	}
}
