// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager and Scene: scenes come from plain descriptors (src/Scenes/<name>.json).
// sceneLoaded is raised once a scene loaded by LoadSceneAsync is in play (after its Awake and OnEnable).
using UnityEngine.Events;
using UnityStandIn;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        internal static void Reset() { sceneLoaded = null; }

        public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveSceneName }; }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new SceneLoad(sceneName, mode == LoadSceneMode.Additive);
            Coroutines.Track(op);
            return op;
        }

        // Loads to 0.9 on the next frame, then waits for allowSceneActivation; the switch happens on the frame clock.
        sealed class SceneLoad : AsyncOperation
        {
            readonly string scene;
            readonly bool additive;
            internal SceneLoad(string scene, bool additive) { this.scene = scene; this.additive = additive; }
            internal override bool Poll()
            {
                if (progressField < 0.9f) { progressField = 0.9f; return false; }
                if (!allowSceneActivation) return false;
                Scenes.Load(scene, additive);
                sceneLoaded?.Invoke(new Scene { name = scene }, additive ? LoadSceneMode.Additive : LoadSceneMode.Single);
                return true;
            }
        }
    }
}
