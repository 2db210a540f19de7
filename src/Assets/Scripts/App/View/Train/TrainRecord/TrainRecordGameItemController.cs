/*
 * Fills one train-record row with a game's time, name, play time, stimulus parameters and
 * accuracy. SetData reads the game id from the TrainRecordTypeItemView two levels up in the
 * hierarchy, so the row must already sit under such a parent when it is called, after InitWithView
 * has stored the view. The parameter text is assembled per game: eye and spatial and flicker
 * frequencies for some games, eye labels only for others, nothing for some.
 */
using UnityEngine;
using Scripts.Entity;
using UnityEngine.UI;

public class TrainRecordGameItemController
{
    public TrainRecordGame TrainRecordGame;
    TrainRecordGameItemView trainRecordGameItemView;

    public void InitWithView(BaseView view)
    {
        trainRecordGameItemView = view as TrainRecordGameItemView;
        InitButtonClick();
    }

    public void OnEnable()
    {
    }

    public void SetData(TrainRecordGame trainRecordGame)
    {
        TrainRecordGame = trainRecordGame;
        // Only the time of day is shown, as HH:mm:ss.
        trainRecordGameItemView.TimeText.text = Amblyopia.Tool.GetDateTimeWithSeconds(TrainRecordGame.creattime).ToString("HH:mm:ss");
        trainRecordGameItemView.GameNameText.text = TrainRecordGame.name;
        trainRecordGameItemView.PlayTimeText.text = GetMinutesAndSeconds(TrainRecordGame.playtime);
        string gameParameter = "";
        // The game id comes from the enclosing type item, not from the record itself; GetComponent
        // returns null if that parent is missing, and reading its controller then throws.
        switch (trainRecordGameItemView.transform.parent.parent.GetComponent<TrainRecordTypeItemView>().TrainRecordTypeItemController.TrainRecordType.typeid)
        {

            case (int)TrainRecordTypeItemController.TrainGameId.PopUp:
                // Anything other than left or right eye gets the both-eyes prefix, so this label
                // is never empty.
                gameParameter = trainRecordGame.directeye == (uint)DirectEye.LeftEye ? "左眼:" : (trainRecordGame.directeye == (uint)DirectEye.RightEye ? "右眼:" : "双眼:");


                //空间频率
                switch (trainRecordGame.spatialFrequency)
                {
                    case 0:
                        gameParameter += "空间频率48*48\n";
                        break;
                    case 1:
                        gameParameter += "空间频率58*58\n";
                        break;
                    case 2:
                        gameParameter += "空间频率68*68\n";
                        break;
                    case 3:
                        gameParameter += "空间频率78*78\n";
                        break;
                    case 4:
                        gameParameter += "空间频率88*88\n";
                        break;
                    case 5:
                        gameParameter += "空间频率98*98\n";
                        break;
                    case 6:
                        gameParameter += "空间频率108*108\n";
                        break;
                }
                //闪烁频率
                switch (trainRecordGame.flickerFrequency)
                {
                    case 0:
                        gameParameter += "闪烁频率5次/秒";
                        break;
                    case 1:
                        gameParameter += "闪烁频率4次/秒";
                        break;
                    case 2:
                        gameParameter += "闪烁频率3次/秒";
                        break;
                    case 3:
                        gameParameter += "闪烁频率2次/秒";
                        break;
                    case 4:
                        gameParameter += "闪烁频率1次/秒";
                        break;
                }
                break;
            case (int)TrainRecordTypeItemController.TrainGameId.TangramVisionTrain://七巧板刺激参数
            case (int)TrainRecordTypeItemController.TrainGameId.AchromatPuzzleTrain:
                // Unlike the prefix above, an eye value outside the three known ones leaves the
                // parameter empty.
                switch (trainRecordGame.directeye)
                {
                    case (uint)DirectEye.LeftEye:
                        gameParameter += "左眼";
                        break;
                    case (uint)DirectEye.RightEye:
                        gameParameter += "右眼";
                        break;
                    case (uint)DirectEye.BothEyes:
                        gameParameter += "双眼";
                        break;
                }
                break;
            case (int)TrainRecordTypeItemController.TrainGameId.SummerBeachTrain://拉紧爱琴海刺激参数
                gameParameter = trainRecordGame.directeye == (uint)DirectEye.LeftEye ? "左眼:" : (trainRecordGame.directeye == (uint)DirectEye.RightEye ? "右眼:" : "双眼:");


                // This game reuses spatialFrequency for a fixation type, 1 to 3; 0 or any other
                // value leaves only the eye prefix.
                switch (trainRecordGame.spatialFrequency)
                {
                    case 1:
                        gameParameter += "旁中心注视";
                        break;
                    case 2:
                        gameParameter += "旁黄斑注视";
                        break;
                    case 3:
                        gameParameter += "周边注视"; break;
                }
                break;
            case (int)TrainRecordTypeItemController.TrainGameId.Position:
                // Here the eye value names which eye is suppressed, with both eyes meaning
                // alternating suppression.
                switch (trainRecordGame.directeye)
                {
                    case (uint)DirectEye.LeftEye:
                        gameParameter += "左眼被抑制";
                        break;
                    case (uint)DirectEye.RightEye:
                        gameParameter += "右眼被抑制";
                        break;
                    case (uint)DirectEye.BothEyes:
                        gameParameter += "交替抑制";
                        break;
                }
                break;

            case (int)TrainRecordTypeItemController.TrainGameId.KeepOut:
                // For this game the eye field selects one of three modes rather than an eye.
                switch (trainRecordGame.directeye)
                {
                    case (uint)DirectEye.LeftEye:
                        gameParameter += "散开"; break;
                    case (uint)DirectEye.RightEye:
                        gameParameter += "集合"; break;
                    case (uint)DirectEye.BothEyes:
                        gameParameter += "调节"; break;
                }
                break;
            case (int)TrainRecordTypeItemController.TrainGameId.Beefsteak:
            case (int)TrainRecordTypeItemController.TrainGameId.Linkage:
                // These games always show both eyes, whatever the record's eye value.
                gameParameter += "双眼";
                break;
            case (int)TrainRecordTypeItemController.TrainGameId.Sugar:
                switch (trainRecordGame.directeye)
                {
                    case (uint)DirectEye.LeftEye:
                        gameParameter += "左眼";
                        break;
                    case (uint)DirectEye.RightEye:
                        gameParameter += "右眼";
                        break;
                    case (uint)DirectEye.BothEyes:
                        gameParameter += "双眼";
                        break;
                }
                break;
            // These games leave the parameter text empty.
            case (int)TrainRecordTypeItemController.TrainGameId.Jellyfish:
                break;
            case (int)TrainRecordTypeItemController.TrainGameId.Fireball:
                break;
        }
        trainRecordGameItemView.ParamText.text = gameParameter;
        // accuracy is a fraction as text: "0.8567" becomes 85.67%, and "0.5" gives "50%" since
        // "0.##" drops trailing zeros; text that is not a number throws.
        trainRecordGameItemView.CorrectRateText.text = (float.Parse(TrainRecordGame.accuracy) * 100).ToString("0.##") + "%";
        trainRecordGameItemView.CompleteRateText.text = "";

    }
    private string GetMinutesAndSeconds(uint seconds)
    {
        // Whole minutes and leftover seconds, each padded to two digits: 125 gives "02:05", and
        // 6000 gives "100:00" because minutes are not capped.
        return (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
    }
    private void InitButtonClick()
    {
    }
}
