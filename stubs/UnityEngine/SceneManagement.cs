// Stand-in for the Unity engine (UnityEngine.SceneManagement): SceneManager and Scene; scenes are rebuilt by EngineHost.SceneLoader.
namespace UnityEngine.SceneManagement;

public enum LoadSceneMode { Single }

public struct Scene
{
    internal string m_Name;
    public string name => m_Name;
}

public static class SceneManager
{
    public static Scene GetActiveScene() => new Scene { m_Name = EngineHost.ActiveSceneName };
    public static void LoadScene(string sceneName) => Core.PendingScene = sceneName;
}
