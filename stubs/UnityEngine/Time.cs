// Stand-in for the Unity engine (UnityEngine): Time, advanced by EngineHost.Frame.
namespace UnityEngine;

public static class Time
{
    internal static double s_Time, s_LevelTime;

    public static float deltaTime { get; private set; }
    public static float unscaledDeltaTime { get; private set; }
    public static float time => (float)s_Time;
    public static float timeSinceLevelLoad => (float)s_LevelTime;
    public static float timeScale { get; set; } = 1f;
    public static float fixedDeltaTime { get; set; } = 0.02f;
    public static int frameCount { get; private set; }

    internal static void Advance(float dt)
    {
        unscaledDeltaTime = dt;
        // Unlike Unity, deltaTime is not capped by maximumDeltaTime here.
        deltaTime = dt * timeScale;
        s_Time += deltaTime;
        s_LevelTime += deltaTime;
        frameCount++;
    }

    internal static void Reset()
    {
        s_Time = s_LevelTime = 0;
        deltaTime = unscaledDeltaTime = 0f;
        frameCount = 0;
        timeScale = 1f;
    }
}
