// Stand-in for the Unity engine (UnityEngine.UI): Graphic, Image, Text, Selectable, Button, Slider (no canvas needed).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public abstract class Graphic : UIBehaviour
{
    [SerializeField] private Color m_Color = Color.white;
    [SerializeField] private bool m_RaycastTarget = true;
    public virtual Color color { get => m_Color; set => m_Color = value; }
    public virtual bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }
    public RectTransform rectTransform => transform as RectTransform;
}

public abstract class MaskableGraphic : Graphic { }

public class Image : MaskableGraphic
{
    public enum Type { Simple, Sliced, Tiled, Filled }
    public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

    [SerializeField] private Sprite m_Sprite;
    [SerializeField] private Type m_Type;
    [SerializeField] private FillMethod m_FillMethod = FillMethod.Radial360;
    [SerializeField] private float m_FillAmount = 1f;

    public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
    public Type type { get => m_Type; set => m_Type = value; }
    public FillMethod fillMethod { get => m_FillMethod; set => m_FillMethod = value; }
    public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
}

public class Text : MaskableGraphic
{
    [SerializeField] private string m_Text = "";
    public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
}

[RequireComponent(typeof(RectTransform))]
public class Selectable : UIBehaviour
{
    [SerializeField] private bool m_Interactable = true;
    public bool interactable { get => m_Interactable; set => m_Interactable = value; }
    public virtual bool IsInteractable() => m_Interactable;
}

public class Button : Selectable, IPointerClickHandler
{
    [Serializable] public class ButtonClickedEvent : UnityEvent { }
    [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
    public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }
    public virtual void OnPointerClick(PointerEventData eventData) { if (IsActive() && IsInteractable()) m_OnClick.Invoke(); }
}

public class Slider : Selectable
{
    [Serializable] public class SliderEvent : UnityEvent<float> { }

    [SerializeField] private float m_MinValue, m_MaxValue = 1f, m_Value;
    [SerializeField] private bool m_WholeNumbers;
    [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

    public float minValue { get => m_MinValue; set { m_MinValue = value; Set(m_Value, true); } }
    public float maxValue { get => m_MaxValue; set { m_MaxValue = value; Set(m_Value, true); } }
    public bool wholeNumbers { get => m_WholeNumbers; set { m_WholeNumbers = value; Set(m_Value, true); } }
    public virtual float value { get => m_Value; set => Set(value, true); }
    public float normalizedValue { get => m_MinValue == m_MaxValue ? 0f : Mathf.InverseLerp(m_MinValue, m_MaxValue, m_Value); set => this.value = Mathf.Lerp(m_MinValue, m_MaxValue, value); }
    public SliderEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
    public virtual void SetValueWithoutNotify(float input) => Set(input, false);

    void Set(float input, bool sendCallback)
    {
        float v = Mathf.Clamp(input, Math.Min(m_MinValue, m_MaxValue), Math.Max(m_MinValue, m_MaxValue));
        if (m_WholeNumbers) v = Mathf.Round(v);
        if (m_Value == v) return;
        m_Value = v;
        if (sendCallback) m_OnValueChanged.Invoke(v);
    }
}
