// Stand-in for Unity's SceneManager: LoadScene takes effect at the end of the frame; the host builds
// the scene's objects when sceneLoaded names it (Unity's scene files are not written).
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            Engine.PendingScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        internal static void RaiseLoaded(string name)
        {
            active = new Scene { name = name };
            Host.Print($"Scene loaded: {name}");
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
