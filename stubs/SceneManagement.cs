// Stand-in for the Unity engine's scene manager (UnityEngine.SceneManagement): loads take effect at the
// end of the frame, through the builders the host registered (see EngineHost).
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Application.LoadLevel(sceneName); }
        public static void LoadSceneAsync(string sceneName) { Application.LoadLevel(sceneName); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // The level managers name this namespace and use nothing from it.
    internal static class Unused { }
}
