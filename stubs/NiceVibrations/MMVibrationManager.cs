// Stand-in for Nice Vibrations (MoreMountains.NiceVibrations): a haptics device that records what it is asked to play.
using System.Collections.Generic;

namespace MoreMountains.NiceVibrations
{
    public enum HapticTypes { Success, LightImpact, MediumImpact, HeavyImpact, RigidImpact, None }

    public static class MMVibrationManager
    {
        public static readonly List<HapticTypes> Played = new List<HapticTypes>();

        public static bool HapticsSupported() => true;

        public static void Haptic(HapticTypes type, bool defaultToRegularVibrate = false, bool alsoRumble = false)
        {
            Played.Add(type);
        }

        public static void ContinuousHaptic(float intensity, float sharpness, float duration, HapticTypes fallbackOldiOS = HapticTypes.None) { }
    }
}
