/*
 * Forwards the crop-cut action to the serialized IActionEvents by firing it.
 */
using UnityEngine;

public class PlayerActionEvents : MonoBehaviour {
    [SerializeField] private IActionEvents m_CropChopEvent;

    #region CROP ACTIONS :
    public void _CutCropActionEvent() {
         m_CropChopEvent.FireEvent();
    }
    #endregion
}
