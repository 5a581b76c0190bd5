// A plain stand-in for the Unity engine's SceneManager, not Unity: the host loads the scene asked for.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene that the host loads before its next frame.
        public static string requested;

        public static void LoadScene(string sceneName)
        {
            requested = sceneName;
        }
    }
}
