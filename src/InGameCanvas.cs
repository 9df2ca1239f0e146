/*
 * Holds the marker arrow so other scripts can reach it through UiManager.
 */
using UnityEngine;

public class InGameCanvas : MonoBehaviour
{
    public MarkerArrow m_MarkerArrow;
}
