// Stand-in for Unity's UnityEngine.Time, read from the stand-in's fixed-length frame clock.
using UnityStandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return Clock.deltaTime; } }
        public static float fixedDeltaTime { get { return Engine.FrameLength; } }
        public static float timeScale { get { return Clock.timeScale; } set { Clock.timeScale = value; } }
    }
}
