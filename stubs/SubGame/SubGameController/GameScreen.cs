// Stand-in for the hot-fix assembly SubGameController (the training games, downloadable content that is not part of
// this project): the game screen. It plays the first game of the chosen train type, names the type and the eye from
// GlobalController's GameInfo, reports the start, and on finish submits the accuracy and score the person entered with
// the measured play time, then returns to Home.
using System.Globalization;
using AllCommon.Scripts.Game;
using Scripts.NetWork;
using UnityEngine;
using UnityEngine.UI;

namespace SubGameController.Scripts
{
    public class GameScreen : MonoBehaviour
    {
        static readonly string[] Eyes = { "左眼", "右眼", "双眼" };
        static GameScreen current; // the screen being played

        PlayClock clock;
        Text title, gameText;
        InputField accuracyInput, scoreInput;
        string gamename;

        // Starts the first game of the type; a game still being played on this screen goes on.
        public void Show()
        {
            if (current == this && clock.Running) return;
            var info = GlobalController.Instance.GameInfo;
            var games = GlobalController.Instance.UserGames;
            if (games != null && games.Count > 0)
            {
                info.gameId = games[0].gameid;
                info.gamename = games[0].gamename;
            }
            gamename = info.gamename;
            if (clock == null)
            {
                title = Add<Text>("Title");
                gameText = Add<Text>("GameName");
                accuracyInput = Add<InputField>("AccuracyInput");
                scoreInput = Add<InputField>("ScoreInput");
                Add<Button>("FinishButton").onClick.AddListener(Finish);
                clock = StartWithILRuntime.Instance.GetComponent<PlayClock>();
            }
            title.text = info.typyname + " " + (info.dir < Eyes.Length ? Eyes[info.dir] : info.dir.ToString());
            gameText.text = gamename;
            accuracyInput.text = "";
            scoreInput.text = "";
            current = this;
            clock.Restart();
            GlobalController.Instance.onTrainingExite = () => NetHelper.Instance.OnExiteSubitData((uint)clock.Seconds, 0, 0);
            NetHelper.Instance.SubmitBeginTrainData(0, 0, 0, gamename);
        }

        // The screen closes with Home's game-check panel: the play stops.
        void OnDisable()
        {
            if (clock != null) clock.Running = false;
        }

        T Add<T>(string name) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(transform, false);
            return go.AddComponent<T>();
        }

        // The finish button: submits the current game's play.
        public static void Finish()
        {
            var game = current;
            game.clock.Running = false;
            float.TryParse(game.accuracyInput.text, NumberStyles.Float, CultureInfo.InvariantCulture, out float accuracy);
            uint.TryParse(game.scoreInput.text, out uint score);
            NetHelper.Instance.SubmitTrainData((uint)game.clock.Seconds, accuracy, score, game.gamename);
            StartWithILRuntime.Instance.BackToGameCheck();
        }
    }
}
