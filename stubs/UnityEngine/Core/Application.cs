// Stand-in for Unity's UnityEngine.Application, Screen and Cursor on a desktop (WindowsPlayer) player; paths come from UnityStandIn.Engine.
using UnityStandIn;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// Always WindowsPlayer here, whatever the host; Unity reports the platform that is
        /// actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
        public static string dataPath { get { return Engine.DataPath; } }
        public static string persistentDataPath { get { return Engine.PersistentDataPath; } }
        public static string streamingAssetsPath { get { return Engine.StreamingAssetsPath; } }
        public static string temporaryCachePath { get { return Engine.TemporaryCachePath; } }
        public static string version { get { return Engine.Version; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        /// <summary>
        /// Only logs the URL; Unity opens it in the default browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void Quit() { Debug.Log("Application.Quit"); Engine.RequestQuit(); }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        /// <summary>
        /// The fullscreen argument is ignored; Unity uses it to switch between fullscreen and
        /// windowed mode.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }
}
