// Stand-in for the Unity engine (UnityEngine): Screen, Application and related enums.
namespace UnityEngine;

public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3 }

public static class SleepTimeout
{
    public const int NeverSleep = -1;
    public const int SystemSetting = -2;
}

public static class Screen
{
    /// <summary>
    /// The size is fixed at 1080 by 1920, while Unity reports the actual display size.
    /// </summary>
    public static int width { get; private set; } = 1080;
    public static int height { get; private set; } = 1920;
    public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
    public static bool autorotateToPortrait { get; set; } = true;
    public static bool autorotateToPortraitUpsideDown { get; set; } = true;
    public static bool autorotateToLandscapeLeft { get; set; } = true;
    public static bool autorotateToLandscapeRight { get; set; } = true;
    public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
}

public static class Application
{
    public static int targetFrameRate { get; set; } = -1;
    public static string persistentDataPath => EngineHost.DataPath;
}
