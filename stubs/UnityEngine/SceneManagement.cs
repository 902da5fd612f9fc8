// Stand-in for UnityEngine.SceneManagement: scenes are built by the builders the host registers with Engine.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        readonly string sceneName;
        public Scene(string name) { sceneName = name; }
        public string name => sceneName;
        public bool isLoaded => Engine.IsLoaded(sceneName);
        public bool IsValid() => sceneName != null;
    }

    public static class SceneManager
    {
        public static void LoadScene(string name) => Engine.RequestLoad(name, LoadSceneMode.Single);
        public static void LoadScene(string name, LoadSceneMode mode) => Engine.RequestLoad(name, mode);
        public static AsyncOperation LoadSceneAsync(string name) => Engine.RequestLoad(name, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode) => Engine.RequestLoad(name, mode);
        public static AsyncOperation UnloadSceneAsync(string name) => Engine.RequestUnload(name);
        public static bool UnloadScene(string name) { Engine.RequestUnload(name); return true; }
        public static Scene GetActiveScene() => new Scene(Engine.ActiveScene);
        /// <summary>
        /// Any name gives a valid Scene in this stub, whether loaded or not, unlike Unity, which
        /// returns an invalid Scene for one that is not loaded.
        /// </summary>
        public static Scene GetSceneByName(string name) => new Scene(name);
        public static int sceneCount => Engine.LoadedScenes.Count;
    }
}

