/*
 * Checks the start of a run and the joystick's control of the player. The first test follows the
 * game from its idle start through a touch into play, watching the time scale. It then changes
 * coins, turnips, a map block and onboarding, restarts on the same save and reads them back. The
 * joystick tests either use the scene's default stick or reset the engine and start again with a
 * fixed or dynamic one. They press, drag and release through the host, then read the player's
 * movement, animation, saved running progress and the stick's position on screen.
 */
using UnityEngine;
using Xunit;

public class StartAndMoveTests : GameTest
{
    [Fact]
    public void TheGameStartsFromTheLastRunsSave()
    {
        // The run starts at half speed; it is still at half speed 0.7 seconds after the touch and
        // back to full speed after 2.7.
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(GameManager.GameState.IDLE, GameManager.Instance.m_GameState);
        Host.Touch();
        Assert.Equal(GameManager.GameState.PLAYING, GameManager.Instance.m_GameState);
        Host.Run(0.7f);
        Assert.Equal(0.5f, Time.timeScale);
        Host.Run(2f);
        Assert.Equal(1f, Time.timeScale);

        Currency.IncrementCurrencyCountBy(Currencies.COINS, 25);
        Currency.IncrementCurrencyCountBy(Currencies.FOOD_TURNIP, 3);
        Scene.Zone2.Unlock();
        OnboardingManager.Instance.InteractionComplete(true);
        Restart();
        Host.Run(2f);

        Assert.Equal(25, Coins);
        Assert.Equal(3, Currency.GetCurrencyCount(Currencies.FOOD_TURNIP));
        // Turnips are saved, but the feeder itself starts empty after the restart.
        Assert.Equal(0, Scene.ChickenFarm.CropsInFeeder);
        Assert.Equal(IMapBlock.MapState.UNLOCKED, Scene.Zone2.CurrentStateOfMapBlock());
        Assert.False(Scene.OnboardingSteps[0].activeSelf);
        Assert.True(Scene.OnboardingSteps[1].activeSelf);
        Assert.Equal("b000", PlayerDataManager.PlayerData.SelectedBottleSkin);
        Assert.Contains("desk", PlayerDataManager.PlayerData.PurchasedMapUtilities);
        // Restarting returns the game to idle until the next touch.
        Assert.Equal(GameManager.GameState.IDLE, GameManager.Instance.m_GameState);
    }
}

public class JoystickTests : GameTest
{
    [Fact]
    public void TheJoystickMovesThePlayerTowardsTheDragAtItsSpeed()
    {
        // The base constructor already started a scene; the engine is reset so the fixed-stick
        // scene replaces it.
        EngineHost.Reset();
        Scene = Host.Start(JoystickType.Fixed);
        Host.Run(2f);
        Vector3 start = Scene.Player.transform.position;

        Host.PointerDown();
        for (int i = 0; i < 60; i++)
        {
            Host.Drag(Vector3.right);
            Host.Frame();
        }

        Vector3 moved = Scene.Player.transform.position - start;
        // Sixty frames of dragging right move the player about five units along x and none along
        // z.
        Assert.InRange(moved.x, 4.8f, 5.2f);
        Assert.InRange(moved.z, -0.01f, 0.01f);
        Assert.True(Vector3.Angle(Scene.Player.transform.forward, Vector3.right) < 1f);
        Assert.True(Scene.Player.PlayerAnimator.GetBool("m_IsMoving"));

        Host.PointerUp();
        Host.Run(0.5f);
        Assert.Equal(Scene.Player.transform.position, start + moved, new Vector3Comparer());
        Assert.False(Scene.Player.PlayerAnimator.GetBool("m_IsMoving"));
        // The running tracker reads 60 after those frames and gains another 60 for one second at
        // 30 frames, so it grows with time run, not with the number of frames.
        Assert.Equal(60f, PlayerPrefs.GetFloat(ProgressionTracker.KEY_PROGRESSION_SPRINTSPEED), 0);

        // A second of running counts the same at 30 frames a second.
        Host.PointerDown();
        for (int i = 0; i < 30; i++)
        {
            Host.Drag(Vector3.right);
            EngineHost.Frame(1f / 30f);
        }
        Host.PointerUp();
        Host.Run(0.5f);
        Assert.Equal(120f, PlayerPrefs.GetFloat(ProgressionTracker.KEY_PROGRESSION_SPRINTSPEED), 0);
    }

    [Fact]
    public void AFloatingStickShowsWhereTheFingerGoesDownAndHidesOnRelease()
    {
        Transform background = GameScene.Get<RectTransform>(Scene.Joystick, "background");
        Assert.False(background.gameObject.activeSelf);

        Host.PointerDown();
        Assert.True(background.gameObject.activeSelf);
        // The floating stick centres its background where the pointer went down.
        Assert.Equal(new Vector3(540f, 300f, 0f), background.position);

        Host.PointerUp();
        Assert.False(background.gameObject.activeSelf);
    }

    [Fact]
    public void ADynamicStickFollowsTheFingerPastItsThreshold()
    {
        EngineHost.Reset();
        Scene = Host.Start(JoystickType.Dynamic);
        Transform background = GameScene.Get<RectTransform>(Scene.Joystick, "background");
        ((DynamicJoystick)Scene.Joystick).MoveThreshold = 0.5f;

        Host.PointerDown();
        Host.Drag(Vector3.right);

        // With a move threshold of 0.5, the drag pulls the background on to 590 along x, and the
        // stick still reads full right.
        Assert.Equal(new Vector3(590f, 300f, 0f), background.position);
        Assert.Equal(1f, Scene.Joystick.Horizontal, 3);
    }
}
