// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes by build index and name. Not the real engine.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal int index;

        public int buildIndex { get { return index; } }
        public string name { get { return index >= 0 && index < Engine.SceneNames.Length ? Engine.SceneNames[index] : ""; } }
        public bool isLoaded { get { return index >= 0; } }
    }

    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings { get { return Engine.SceneNames.Length; } }

        public static Scene GetActiveScene()
        {
            return new Scene { index = Engine.loadedLevel };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.RequestScene(sceneBuildIndex);
        }

        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            Engine.RequestScene(sceneBuildIndex);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Engine.RequestScene(sceneName);
        }
    }
}
