// Stand-in for the hot-fix assembly SubGameController (the training games, downloadable content that is not part of
// this project): the game screen. It lists the games of the chosen train type (GlobalController's UserGames) in a
// dropdown and plays the one picked (the first to begin with), names the type and the eye from GlobalController's
// GameInfo, reports the start, and on finish submits the accuracy and score the person entered with the measured play
// time, then shows the game's rank panel, whose close returns to Home.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AllCommon.Scripts.Game;
using Scripts.Common;
using Scripts.Entity;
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
        Dropdown gameList;
        InputField accuracyInput, scoreInput;
        List<UserGame> games;
        string gamename;

        // Starts the first game of the type; a game still being played on this screen goes on.
        public void Show()
        {
            if (current == this && clock.Running) return;
            var info = GlobalController.Instance.GameInfo;
            games = GlobalController.Instance.UserGames ?? new List<UserGame>();
            if (clock == null)
            {
                title = Add<Text>("Title");
                gameList = Add<Dropdown>("GameList");
                gameList.onValueChanged.AddListener(Play);
                gameText = Add<Text>("GameName");
                accuracyInput = Add<InputField>("AccuracyInput");
                scoreInput = Add<InputField>("ScoreInput");
                Add<Button>("FinishButton").onClick.AddListener(Finish);
                clock = StartWithILRuntime.Instance.GetComponent<PlayClock>();
            }
            title.text = info.typyname + " " + (info.dir < Eyes.Length ? Eyes[info.dir] : info.dir.ToString());
            gameList.options = games.Select(g => new Dropdown.OptionData(g.gamename)).ToList();
            current = this;
            if (gameList.value == 0) Play(0);
            else gameList.value = 0; // plays it through onValueChanged
        }

        // Plays the type's game at that place in the list: its id and name go into GameInfo, and the start is reported.
        void Play(int index)
        {
            var info = GlobalController.Instance.GameInfo;
            if (index < games.Count)
            {
                info.gameId = games[index].gameid;
                info.gamename = games[index].gamename;
            }
            gamename = info.gamename;
            gameList.RefreshShownValue();
            gameText.text = gamename;
            accuracyInput.text = "";
            scoreInput.text = "";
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

        // The finish button: submits the current game's play, then shows the game's ranks with the score entered.
        public static void Finish()
        {
            var game = current;
            game.clock.Running = false;
            float.TryParse(game.accuracyInput.text, NumberStyles.Float, CultureInfo.InvariantCulture, out float accuracy);
            uint.TryParse(game.scoreInput.text, out uint score);
            NetHelper.Instance.SubmitTrainData((uint)game.clock.Seconds, accuracy, score, game.gamename);
            RankController.Instance.ReqRankList(GlobalController.Instance.GameInfo.gameId, 1, 5, (int)score,
                StartWithILRuntime.Instance.BackToGameCheck);
        }
    }
}
