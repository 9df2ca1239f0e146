// Stand-in for Lean Touch (Lean.Touch): the finger-down event, raised by the host through SimulateFingerDown.
using System;
using UnityEngine;

namespace Lean.Touch
{
    public class LeanFinger
    {
        public Vector2 ScreenPosition;
    }

    public class LeanTouch : MonoBehaviour
    {
        public static event Action<LeanFinger> OnFingerDown;

        public static void SimulateFingerDown(LeanFinger finger) => OnFingerDown?.Invoke(finger);
    }
}
