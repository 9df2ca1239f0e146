// Stand-in for the Unity engine (UnityEngine): the non-Unity entry point the host uses to drive frames.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine;

public static class EngineHost
{
    static string s_DataPath = Path.Combine(Path.GetTempPath(), "idle-farm-data");
    static bool s_Quitting;

    public static List<string> Log { get; } = new List<string>();
    public static bool EchoLog { get; set; } = true;
    public static Action<string> SceneLoader { get; set; }
    public static string ActiveSceneName { get; set; } = "Main";
    public static string DataPath { get => s_DataPath; set { s_DataPath = value; PlayerPrefs.Reload(); } }

    public static void Frame(float deltaTime = 1f / 60f)
    {
        Time.Advance(deltaTime);
        Core.RunStarts();
        // Unity steps physics on a fixed timestep, so a frame can have several steps or none, but
        // here Physics.Step runs exactly once per frame and uses that frame's delta.
        Physics.Step();
        Core.RunUpdate("Update");
        Core.RunCoroutines();
        Core.RunInvokes();
        AI.NavMeshAgent.StepAll();
        Core.RunUpdate("LateUpdate");
        Core.ProcessDestroys();
        if (Core.PendingScene is string scene)
        {
            Core.PendingScene = null;
            Core.DestroyAllScene(false);
            ActiveSceneName = scene;
            Time.s_LevelTime = 0;
            SceneLoader?.Invoke(scene);
        }
        Core.Compact();
    }

    public static void Quit()
    {
        if (s_Quitting) return;
        s_Quitting = true;
        try
        {
            foreach (var c in Core.Components.ToArray()) if (c is MonoBehaviour mb && Core.IsLive(mb)) Core.Call(mb, "OnApplicationQuit");
            PlayerPrefs.Save();
        }
        finally { s_Quitting = false; }
    }

    public static void Reset()
    {
        Core.DestroyAllScene(true);
        Core.Coroutines.Clear();
        Core.Invokes.Clear();
        Core.PendingDestroy.Clear();
        Core.PendingScene = null;
        Physics.ClearContacts();
        Time.Reset();
        PlayerPrefs.Reload();
        Log.Clear();
    }

    public static GameObject CreatePrefab(string name) => new GameObject(name, true, null);
}
