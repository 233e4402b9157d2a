// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes by build index and name. Not the real engine.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal int index;

        public int buildIndex { get { return index; } }
        public string name { get { return index >= 0 && index < Engine.SceneNames.Length ? Engine.SceneNames[index] : ""; } }
    }

    public static class SceneManager
    {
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
    }
}
