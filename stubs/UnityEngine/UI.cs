// Stand-in for the Unity engine (UnityEngine.UI): Graphic, Image, Selectable, Button, Slider (no canvas needed).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public abstract class Graphic : UIBehaviour
{
    [SerializeField] private Color m_Color = Color.white;
    public virtual Color color { get => m_Color; set => m_Color = value; }
}

public abstract class MaskableGraphic : Graphic { }

public class Image : MaskableGraphic
{
    [SerializeField] private Sprite m_Sprite;
    [SerializeField] private float m_FillAmount = 1f;

    public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
    public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
}

[RequireComponent(typeof(RectTransform))]
public class Selectable : UIBehaviour
{
    [SerializeField] private bool m_Interactable = true;
    public bool interactable { get => m_Interactable; set => m_Interactable = value; }
}

public class Button : Selectable
{
    [Serializable] public class ButtonClickedEvent : UnityEvent { }
    [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
    public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }
}

public class Slider : Selectable
{
    [SerializeField] private float m_MinValue, m_MaxValue = 1f, m_Value;
    [SerializeField] private bool m_WholeNumbers;

    public float minValue { get => m_MinValue; set { m_MinValue = value; Set(m_Value); } }
    public float maxValue { get => m_MaxValue; set { m_MaxValue = value; Set(m_Value); } }
    public bool wholeNumbers { get => m_WholeNumbers; set { m_WholeNumbers = value; Set(m_Value); } }
    public virtual float value { get => m_Value; set => Set(value); }

    void Set(float input)
    {
        float v = Mathf.Clamp(input, Math.Min(m_MinValue, m_MaxValue), Math.Max(m_MinValue, m_MaxValue));
        if (m_WholeNumbers) v = Mathf.Round(v);
        // Unity also fires onValueChanged and refreshes the visuals on a change, while this stub
        // only stores the value.
        if (m_Value == v) return;
        m_Value = v;
    }
}
