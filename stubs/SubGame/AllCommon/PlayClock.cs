// Stand-in for the hot-fix assembly AllCommon (the training games' common code, downloadable content that is not part
// of this project): the clock that measures how long a game is played.
using UnityEngine;

namespace AllCommon.Scripts.Game
{
    // Counts the seconds of play on the frame clock while running; a paused game (Time.timeScale 0) adds none.
    public class PlayClock : MonoBehaviour
    {
        public float Seconds { get; private set; }
        public bool Running { get; set; }

        public void Restart()
        {
            Seconds = 0;
            Running = true;
        }

        void Update()
        {
            if (Running) Seconds += Time.deltaTime;
        }
    }
}
