// Stand-in for the hot-fix assembly SubGameController (the training games, downloadable content that is not part of
// this project): ComponentAdd, which StartWithILRuntime calls once the hot-fix assemblies are loaded.
using AllCommon.Scripts.Game;
using UnityEngine;

namespace SubGameController.Scripts
{
    public class ComponentAdd
    {
        // Puts the games' lasting components on StartWithILRuntime's object (kept across scenes): the play clock.
        public void AddSubController(GameObject go)
        {
            go.AddComponent<PlayClock>();
        }
    }
}
