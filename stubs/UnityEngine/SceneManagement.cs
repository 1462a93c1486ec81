// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): a load happens at the end of the
// frame; every object but the DontDestroyOnLoad ones goes, then the scene is built and awakened.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; }
        internal Scene(int index) { buildIndex = index; }
        public string name { get { return Host.scenes[buildIndex].name; } }
        public GameObject[] GetRootGameObjects() { return Host.roots.ToArray(); }
        public static bool operator ==(Scene a, Scene b) { return a.buildIndex == b.buildIndex; }
        public static bool operator !=(Scene a, Scene b) { return a.buildIndex != b.buildIndex; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Host.sceneToLoad = Host.scenes.FindIndex(s => s.name == sceneName); }
        public static void LoadScene(int sceneBuildIndex) { Host.sceneToLoad = sceneBuildIndex; }
        public static Scene GetActiveScene() { return new Scene(Host.activeScene); }
        public static Scene GetSceneByBuildIndex(int buildIndex) { return new Scene(buildIndex); }
    }
}
