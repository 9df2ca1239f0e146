/*
 * Scene-level tests for onboarding and its save, virtual camera switching, the crop stall, the
 * debug context-menu tools, feedback effects, analytics events, the coin cheat and level
 * completion. Each test drives the game through Host by walking, running simulated seconds or
 * stepping single frames. Tests call Restart where saved state must survive a reload. Internal
 * fields are read by string name through GameScene.Get, which the compiler cannot check, and saved
 * data is read back through GameSDK.Instance.DBManager and PlayerPrefs.
 */
using System.Reflection;
using FlurrySDK;
using UnityEngine;
using Xunit;

public class OnboardingTests : GameTest
{
    /// <summary>
    /// A property, so each assert reads the payload as it is saved at that moment, not a copy taken
    /// earlier.
    /// </summary>
    OnboardingManager.Payload Saved => GameSDK.Instance.DBManager.GetPayload<OnboardingManager.Payload>("ONBOARDING_STATE_KEY", null);

    [Fact]
    public void EachStepMovesOnAsItsTypeSaysAndTheStepSurvivesARestart()
    {
        Host.Run(1f);
        // After one second the first step is shown.
        Assert.True(Scene.OnboardingSteps[0].activeSelf);

        // Reaching step 0 saves InteractionNumber 1 at once and points the arrow at step 1.
        Host.WalkTo(Scene.OnboardingSteps[0].transform.position);
        Assert.Equal(1, Saved.InteractionNumber);
        Assert.Same(Scene.OnboardingSteps[1].transform, Onboarding.ArrowTarget);
        // One more frame places the arrow on the player, facing step 1 within 1 degree. The y of
        // the direction to the target is dropped, so height differences are not counted.
        Host.Frame();
        Transform arrow = GameScene.Get<Transform>(Onboarding, "m_OnboardingArrow");
        Assert.Equal(Scene.Player.transform.position, arrow.position, new Vector3Comparer());
        Vector3 toTarget = Scene.OnboardingSteps[1].transform.position - arrow.position;
        Assert.True(Vector3.Angle(arrow.forward, new Vector3(toTarget.x, 0f, toTarget.z)) < 1f);

        // Step 1 does not complete on arrival: the saved number stays 1 and only becomes 2 after a
        // further second, which is the difference in step type the test name refers to.
        Host.WalkTo(Scene.OnboardingSteps[1].transform.position);
        Assert.Equal(1, Saved.InteractionNumber);
        Host.Run(1f);
        Assert.Equal(2, Saved.InteractionNumber);
        Assert.Same(Scene.OnboardingSteps[2].transform, Onboarding.ArrowTarget);

        // Step 2 completes on arrival, saving 3 with InteractionStatus false.
        Host.WalkTo(Scene.OnboardingSteps[2].transform.position);
        Assert.Equal(3, Saved.InteractionNumber);
        Assert.False(Saved.InteractionStatus);

        // After the restart the saved number is still 3, and neither a step nor the arrow is
        // shown.
        Restart();
        Assert.Equal(3, Saved.InteractionNumber);
        Assert.All(Scene.OnboardingSteps, step => Assert.False(step.activeSelf));
        Assert.False(GameScene.Get<Transform>(Onboarding, "m_OnboardingArrow").gameObject.activeSelf);
    }

    OnboardingManager Onboarding => Scene.Onboarding;
}

public class CameraTests : GameTest
{
    [Fact]
    public void APermanentSwitchStaysAndATemporaryOneHandsBack()
    {
        // The permanent switch activates the upgrade virtual camera, deactivates the default one,
        // and sets the upgrade camera to follow the player.
        Scene.Cameras.SwitchCameraPermanent(Cameras.UpgradeAreaCamera);
        Assert.True(Scene.UpgradeVCam.gameObject.activeSelf);
        Assert.False(Scene.DefaultVCam.gameObject.activeSelf);
        Assert.Same(Scene.Player.transform, Scene.UpgradeVCam.Follow);

        // The temporary 1 s switch shows the default camera at once, and within the 2.5 s run it
        // hands back to the upgrade camera.
        Scene.Cameras.SwitchCameraTemporary(Cameras.DefaultCamera, 1f);
        Assert.True(Scene.DefaultVCam.gameObject.activeSelf);
        Assert.False(Scene.UpgradeVCam.gameObject.activeSelf);

        Host.Run(2.5f);
        Assert.True(Scene.UpgradeVCam.gameObject.activeSelf);
        Assert.False(Scene.DefaultVCam.gameObject.activeSelf);

        // A permanent switch while a temporary one waits to hand back stays.
        Scene.Cameras.SwitchCameraTemporary(Cameras.DefaultCamera, 1f);
        Scene.Cameras.SwitchCameraPermanent(Cameras.DefaultCamera);
        // 2.5 s is well past the 1 s hand-back time, yet the default camera is still the active
        // one.
        Host.Run(2.5f);
        Assert.True(Scene.DefaultVCam.gameObject.activeSelf);
        Assert.False(Scene.UpgradeVCam.gameObject.activeSelf);
    }
}

public class StallTests : GameTest
{
    int CropsAvailable => GameScene.Get<int>(Scene.Stall, "m_CropsAvailable");

    [Fact]
    public void TheStallHandsOutItsCropsWhileThePlayerIsInItAndRefills()
    {
        Host.Run(1f);
        // After one second the stall holds 4 crops.
        Assert.Equal(4, CropsAvailable);

        // One second in the stall zone hands out every crop, leaving the count and the crop
        // objects under m_CropsParent at zero.
        Host.WalkTo(Scene.StallZone.transform.position);
        Host.Run(1f);
        Assert.Equal(0, CropsAvailable);
        Assert.Equal(0, GameGetCropsParent().childCount);

        // Three seconds away refill the stall to StallCapacity. Child i of the crops parent sits
        // on arrangement slot i.
        Host.WalkTo(Vector3.zero);
        Host.Run(3f);
        Assert.Equal(Scene.Stall.StallCapacity, CropsAvailable);
        Assert.Equal(Scene.Stall.StallCapacity, GameGetCropsParent().childCount);
        Transform[] slots = GameScene.Get<Transform[]>(Scene.Stall, "m_Arrangements");
        for (int i = 0; i < Scene.Stall.StallCapacity; i++)
            Assert.Equal(slots[i].position, GameGetCropsParent().GetChild(i).position, new Vector3Comparer());
    }

    Transform GameGetCropsParent() => GameScene.Get<Transform>(Scene.Stall, "m_CropsParent");
}

public class DebugToolTests : GameTest
{
    /// <summary>
    /// Invokes a parameterless method by name, public or not, as a context menu would. If no method
    /// has that name, GetMethod returns null and the Invoke call throws NullReferenceException.
    /// </summary>
    static void ContextMenu(object target, string method) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, null);

    [Fact]
    public void ClearDumpAndDeleteDoWhatTheySayOnASavedRun()
    {
        // One completed onboarding step and a PlayerPrefs string, followed by a restart, give a
        // run with saved data for the tools to act on.
        OnboardingManager.Instance.InteractionComplete(true);
        PlayerPrefs.SetString("UPGRADE_STATE_KEY", "saved");
        Restart();

        ContextMenu(Scene.DBManager, "DumpDB");
        // The dump is expected to log each entry as key : value, covering both the onboarding
        // state and the PlayerPrefs key.
        Assert.Contains(EngineHost.Log, line => line.Contains("ONBOARD_STATE_KEY : 1"));
        Assert.Contains(EngineHost.Log, line => line.Contains("UPGRADE_STATE_KEY : saved"));

        // Clearing deletes cache/gameData.es3 under the persistent data path, so the onboarding
        // payload falls back to a new Payload with InteractionNumber 0, and it also removes the
        // PlayerPrefs key.
        ContextMenu(Scene.DBManager, "ClearDB");
        Assert.False(System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "cache", "gameData.es3")));
        Assert.Equal(0, GameSDK.Instance.DBManager.GetPayload("ONBOARDING_STATE_KEY", new OnboardingManager.Payload()).InteractionNumber);
        Assert.False(PlayerPrefs.HasKey("UPGRADE_STATE_KEY"));
    }

    [Fact]
    public void UnlockAllUnlocksEveryBlockAndRestartsTheScene()
    {
        // A run that has saved before, so the reload reads the save file.
        OnboardingManager.Instance.InteractionComplete(true);
        Restart();
        Host.Run(1f);
        // Kept so the test can show that the unlock rebuilds the scene: after a further second,
        // Host.Scene is a different object.
        GameScene before = Scene;

        Scene.MapManager.DebugUnlockAllSurface();
        Host.Run(1f);

        Assert.NotSame(before, Host.Scene);
        // The rebuilt scene shows Zone2 unlocked and the cow farm active.
        Assert.Equal(IMapBlock.MapState.UNLOCKED, Host.Scene.Zone2.CurrentStateOfMapBlock());
        Assert.True(Host.Scene.CowFarm.gameObject.activeInHierarchy);
    }
}

public class FeedbackTests : GameTest
{
    [Fact]
    public void EachEffectPlaysOnItsStandInOrMovesItsObject()
    {
        Host.Run(1f);
        // The bag's local scale changes within 0.05 s, so its scale effect is running after the
        // first second.
        Vector3 bagScale = GameManager.Instance.BagTransform.localScale;
        Host.Run(0.05f);
        Assert.NotEqual(bagScale, GameManager.Instance.BagTransform.localScale);

        AudioSource[] buses = GameScene.Get<AudioSource[]>(AudioManager.Instance, "m_BusAudioSources");
        // Entering the crop zone plays a sound on the SFX bus source.
        Host.WalkTo(Scene.CropZone.transform.position);
        Assert.True(buses[AudioManager.BUS_SFX].isPlaying);

        // Confetti spawned at (1, 0, 1) is expected to play 2 units higher, at (1, 2, 1).
        ParticlesManager.Instance.SpawnParticle(Particles.CONFETTI, new Vector3(1f, 0f, 1f));
        ParticleSystem confetti = GameObject.Find("ConfettiVFX").GetComponent<ParticleSystem>();
        Assert.True(confetti.isPlaying);
        Assert.Equal(new Vector3(1f, 2f, 1f), confetti.transform.position);

        // The animation event handler is called directly, as an animation would call it, to start
        // the smoke ring.
        Scene.Fertiliser.GetComponent<FertiliserAnimEvents>()._PlaySmokeRingEvent();
        Assert.True(GameObject.Find("SmokeRing").GetComponent<ParticleSystem>().isPlaying);

        // The billboard is expected to face the same way as the main camera.
        Assert.Equal(Camera.main.transform.forward, Object.FindObjectOfType<Billboard>().transform.forward, new Vector3Comparer());

        FlatKit.UvScroller scroller = Object.FindObjectOfType<FlatKit.UvScroller>();
        Vector2 offset = scroller.targetMaterial.mainTextureOffset;
        Host.Run(1f);
        // Over 1 s the texture offset's x moves by about 0.5, checked to 1 decimal place.
        // Deactivating the scroller's object resets the offset to zero.
        Assert.Equal(0.5f, scroller.targetMaterial.mainTextureOffset.x - offset.x, 1);
        scroller.gameObject.SetActive(false);
        Assert.Equal(Vector2.zero, scroller.targetMaterial.mainTextureOffset);

        IAItem bird = Object.FindObjectOfType<IAItem>();
        Vector3 toPlayer = Scene.Player.transform.position - bird.transform.position;
        // The bird faces the player within 1 degree, and one Move call brings it exactly
        // Time.deltaTime closer (checked to 3 decimal places), which is one unit per second of
        // frame time.
        Assert.True(Vector3.Angle(bird.transform.forward, toPlayer) < 1f);
        bird.Move();
        Assert.Equal(toPlayer.magnitude - Time.deltaTime, Vector3.Distance(bird.transform.position, Scene.Player.transform.position), 3);
    }
}

public class AnalyticsCheatAndLevelTests : GameTest
{
    [Fact]
    public void TheAnalyticsSessionRecordsItsEventsAndTheTimedOne()
    {
        // The analytics session is expected to have started and to have logged an event whose
        // parameter d is "100", as well as a timed event that has ended.
        Assert.True(Flurry.SessionStarted);
        Assert.Contains(Flurry.LoggedEvents, logged => logged.Name == "ゲームスタート" && logged.Parameters["d"] == "100");
        Assert.Contains(Flurry.LoggedEvents, logged => logged.Name == "Timed Event Name" && logged.Timed && logged.Ended);
    }

    [Fact]
    public void TheCoinCheatAddsCoins()
    {
        Object.FindObjectOfType<CheatsManager>()._CoinCheat();

        // After the cheat, the coin count and the coins text both read 1000.
        Assert.Equal(1000, Coins);
        Assert.Equal("1000", Scene.CoinsText.text);
    }

    [Fact]
    public void LevelCompleteOpensThePanelAndSetsTheProgress()
    {
        Host.Run(1f);
        GameManager.Instance.LevelCompleteCall();
        // After one more frame the level complete panel is open and the progress fill is at half.
        Host.Frame();

        Assert.True(Scene.LevelCompletePanel.activeSelf);
        Assert.Equal(0.5f, Scene.ProgressFill.fillAmount);
    }
}
