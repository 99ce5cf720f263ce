// Engine stand-in: not Unity. Loading a scene ends every object not kept by DontDestroyOnLoad and raises
// sceneLoaded, where the host builds the scene's objects.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static string active = "";
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { name = active };
        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void LoadScene(string sceneName) { StandIn.pendingScene = sceneName; }
        /// <summary>Progress rises over the frames; the scene loads once allowSceneActivation is set.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { sceneName = sceneName };
            StandIn.sceneOps.Add(op);
            return op;
        }

        internal static void Loaded(string name)
        {
            active = name;
            sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single);
        }

        internal static void Clear() { active = ""; sceneLoaded = null; }
    }
}
