// Stand-in for the hot-fix assembly SubGameController (the training games, downloadable content that is not part of
// this project): SubGameSceneController, which StartWithILRuntime calls on each game start.
using UnityEngine;

namespace SubGameController.Scripts
{
    public class SubGameSceneController
    {
        // The first game start after the hot-fix assemblies are loaded.
        public void Init(int gameTypeCode)
        {
            ShowGames(gameTypeCode);
        }

        // Shows the game screen of the train type in Home's game-check panel (closed with it), made on the first call.
        public void ShowGames(int gameTypeCode)
        {
            Debug.Log("SubGame ShowGames gameTypeCode:" + gameTypeCode);
            var panel = GameObject.Find("Canvas/GameCheck");
            var screen = panel.GetComponentInChildren<GameScreen>();
            if (screen == null)
            {
                var go = new GameObject("SubGame");
                go.transform.SetParent(panel.transform, false);
                screen = go.AddComponent<GameScreen>();
            }
            screen.Show();
        }
    }
}
