// Stand-in for the Unity engine (UnityEngine.SceneManagement): SceneManager and Scene; scenes are rebuilt by EngineHost.SceneLoader.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement;

public enum LoadSceneMode { Single, Additive }

public struct Scene
{
    internal string m_Name;
    public string name => m_Name;
    public int buildIndex => int.TryParse(m_Name, out int i) ? i : 0;
    public bool isLoaded => m_Name != null;
    public bool IsValid() => m_Name != null;
}

public static class SceneManager
{
    public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

    public static Scene GetActiveScene() => new Scene { m_Name = EngineHost.ActiveSceneName };
    public static void LoadScene(string sceneName) => Core.PendingScene = sceneName;
    public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex.ToString());

    internal static void RaiseSceneLoaded()
    {
        try { sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single); }
        catch (System.Exception e) { Debug.LogException(e); }
    }
}
