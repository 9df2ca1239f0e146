/*
 * Puts the newest collected poop count into the screen's text.
 */
using TMPro;
using UnityEngine;

public class StartScreen : MonoBehaviour
{
    [SerializeField] private TMP_Text m_CollectedPoopText;

    public void SetCollectedPoopText(int oldValue, int newValue)
    {
        m_CollectedPoopText.text = newValue.ToString();
    }
}
