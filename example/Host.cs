// The host's part that Unity's player would do: the frame loop, the player's touches on the
// joystick and the screen, and the chop animation event of the player's swing.
using Lean.Touch;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Host
{
    /// <summary>
    /// Length of the swing clip; the animator fires the chop event once a clip while the swing
    /// state is on.
    /// </summary>
    public const float SWING_CLIP_LENGTH = 0.5f;

    public static GameScene Scene;

    static float s_NextChopEventTime;
    static readonly Vector2 s_TouchPoint = new Vector2(540f, 300f);

    /// <summary>
    /// Starts a run: the scene is built, and rebuilt whenever a script loads it again.
    /// </summary>
    public static GameScene Start(JoystickType joystickType = JoystickType.Floating)
    {
        s_NextChopEventTime = 0f;
        EngineHost.SceneLoader = name => Scene = GameScene.Build(joystickType);
        Scene = GameScene.Build(joystickType);
        Frame();
        return Scene;
    }

    /// <summary>
    /// Ends a run as a closed app would, so the next Start reads what it saved.
    /// </summary>
    public static void Stop()
    {
        EngineHost.Quit();
        EngineHost.Reset();
    }

    public static void Frame()
    {
        EngineHost.Frame();

        if (Scene.Player && Scene.Player.PlayerAnimator.GetBool("m_ActionState") && Time.time >= s_NextChopEventTime)
        {
            s_NextChopEventTime = Time.time + SWING_CLIP_LENGTH;
            Scene.ActionEvents._CutCropActionEvent();
        }
    }

    public static void Run(float seconds)
    {
        for (float elapsed = 0f; elapsed < seconds; elapsed += Time.unscaledDeltaTime)
            Frame();
    }

    public static void Touch()
    {
        LeanTouch.SimulateFingerDown(new LeanFinger { ScreenPosition = s_TouchPoint });
    }

    public static void PointerDown() => Scene.Joystick.OnPointerDown(Pointer(s_TouchPoint));

    /// <summary>
    /// Drags the finger from the touch point in the world direction, as far as the stick's rim.
    /// </summary>
    public static void Drag(Vector3 worldDirection)
    {
        Vector3 direction = new Vector3(worldDirection.x, 0f, worldDirection.z).normalized;
        Scene.Joystick.OnDrag(Pointer(s_TouchPoint + new Vector2(direction.x, direction.z) * 100f));
    }

    public static void PointerUp() => Scene.Joystick.OnPointerUp(Pointer(s_TouchPoint));

    /// <summary>
    /// Steers the player with the joystick until it stands at the target, then lets go.
    /// </summary>
    public static bool WalkTo(Vector3 target, float timeout = 30f)
    {
        PointerDown();
        for (float elapsed = 0f; elapsed < timeout; elapsed += Time.unscaledDeltaTime)
        {
            Vector3 offset = target - Scene.Player.transform.position;
            offset.y = 0f;
            if (offset.magnitude < 0.2f)
                break;

            Drag(offset);
            Frame();
        }
        PointerUp();
        Frame();

        Vector3 rest = target - Scene.Player.transform.position;
        rest.y = 0f;
        return rest.magnitude < 0.3f;
    }

    static PointerEventData Pointer(Vector2 position) => new PointerEventData(EventSystem.current) { position = position };
}
