/*
 * Singleton controller for the daily task window. InitWithView loads the task item prefab and
 * wires the window's buttons. OnEnable rebuilds the list: it clears the old items, adds an
 * optional follow-the-official-account task, and then adds one item per user training with its eye
 * instructions and progress. The follow flow runs OnFinishFllow, which sends a request and shows
 * loading; DetectFllow then handles the stored result. PlayFllowAnim marks the result as followed
 * and rebuilds the list. Starting a training item writes the target type and eye into
 * GlobalController and hands off to HomeController.
 */
using DG.Tweening;
using Scripts.NetWork;
using System;
using UnityEngine;
using UnityEngine.UI;
public class DailyTaskController
{
    /// <summary>
    /// One instance is created eagerly and shared. Its view and prefab fields are overwritten by
    /// each InitWithView call.
    /// </summary>
    private static readonly DailyTaskController singleInstance = new DailyTaskController();
    public static DailyTaskController Instance => singleInstance;
    private GameObject taskListItemPrefab;
    private DailyTaskView dailyTaskView;
    /// <summary>
    /// View被显示时的初始化
    /// </summary>
    public void InitWithView(BaseView view)
    {
        dailyTaskView = view as DailyTaskView;
        taskListItemPrefab = Resources.Load<GameObject>("Prefabs/DailyTask/TaskItemTemplate");
        InitButtonClick();

    }
    /// <summary>
    /// 关闭每日任务窗口
    /// </summary>
    public void OnClose()
    {
        GlobalController.Instance.OnClickButton();
        dailyTaskView.Hide();
        GuideController.Instance.ShowGuide(false, null, 8, true);
    }
    /// <summary>
    /// 关闭微信公众号窗口
    /// </summary>
    public void CloseWeChatCode()
    {
        GlobalController.Instance.OnClickButton();
        // The panel shrinks to zero over 0.4 s. Only after that does it deactivate and disable its
        // close button, so the button cannot be used again until BindWechat's handler re-enables
        // it.
        dailyTaskView.WeChatCode.GetComponent<RectTransform>().DOScale(0, 0.4f).onComplete = () => {
            dailyTaskView.WeChatCode.gameObject.SetActive(false);
            dailyTaskView.WeChatCodeButton.interactable = false;
        };
    }

    /// <summary>
    /// 请求服务器判断是否关注微信公众号
    /// </summary>
    public void OnFinishFllow()
    {
        GlobalController.Instance.OnClickButton();
        // The loading overlay shown next is hidden only in the alert callbacks of DetectFllow or
        // PlayFllowAnim.
        NetHelper.Instance.IsHaveOpenid();
        GlobalController.Instance.ShowLoading("");

    }
    /// <summary>
    /// 服务器返回数据判断是否关注微信公众号
    /// </summary>
    public void DetectFllow()
    {
        // A value of 2 plays the reward flow, 1 reports a successful bind and 0 a failed bind. Any
        // other value shows no alert and leaves the loading overlay up.
        if (GlobalController.Instance.IsHaveOpenId.is_haveopenid == 2)
        {
            PlayFllowAnim();
        }
        else if (GlobalController.Instance.IsHaveOpenId.is_haveopenid == 1)
        {
            Alert.Instance.ShowTip("绑定公众号成功", () =>
            {
                GlobalController.Instance.HideLoading();
                CloseWeChatCode();
            });
        }
        else if (GlobalController.Instance.IsHaveOpenId.is_haveopenid == 0)
        {
            Alert.Instance.ShowTip("绑定公众号失败", () =>
            {
                GlobalController.Instance.HideLoading();
                CloseWeChatCode();
            });
        }
    }
    /// <summary>
    /// 强制播放播放积分动画
    /// </summary>
    public void PlayFllowAnim()
    {
        NetHelper.Instance.IsPlayFllowAnim();//不管成功失败，第二次让服务端播放积分动画中断
        Alert.Instance.ShowTip("关注微信公众号成功。", () =>
        {
            GlobalController.Instance.HideLoading();
            CloseWeChatCode();
            dailyTaskView.StartIntegralAnim();
            // Setting this to 1 before calling OnEnable makes BindWechat return early, so the
            // rebuilt list no longer includes the follow task.
            GlobalController.Instance.IsHaveOpenId.is_haveopenid = 1;
            OnEnable();
        });

    }
    /// <summary>
    /// Rebuilds the task list from scratch on every show. It is also called directly after a
    /// successful follow.
    /// </summary>
    public void OnEnable()
    {
        GuideController.Instance.ShowGuide(false, null, 7, false);
        for (int i = 0; i < dailyTaskView.TaskListContent.childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount does not shrink inside
            // this loop and every index stays valid. The old items still exist while the new ones
            // are added in this frame.
            UnityEngine.Object.Destroy(dailyTaskView.TaskListContent.GetChild(i).gameObject);
        }
        BindWechat();
        // When the user has no trainings yet, they are filled from the full list sorted by
        // HomeController.
        if (HomeController.Instance.UserTrains.Count <= 0 && GlobalController.Instance.AllTrainList.Count > 0)
        {
            HomeController.Instance.UserTrains = HomeController.Instance.SortTrainList(GlobalController.Instance.AllTrainList);
        }
        for (int i = 0; i < HomeController.Instance.UserTrains.Count; i++)
        {
            string gameNameStr = GameConfig.GetGameNameByGameType(HomeController.Instance.UserTrains[i].typeid);
            string taskDesStr = "";
            // Seconds become minutes with at most two decimals: 90 gives "1.5", 600 gives "10",
            // and 100 gives "1.67".
            string minuteStr = ((float)HomeController.Instance.UserTrains[i].trainTime / 60).ToString("0.##");

            // Game types share description patterns by group. A type not listed here, or an eye
            // value matching no case, leaves the description empty.
            switch (HomeController.Instance.UserTrains[i].typeid)
            {
                case (uint)GameType.ObservationList:
                case (uint)GameType.ShootingList:
                case (uint)GameType.TangramList:
                case (uint)GameType.PegList:
                case (uint)GameType.ObservationList3D:
                case (uint)GameType.PaintingList:
                    switch (HomeController.Instance.UserTrains[i].directeye)
                    {
                        case (uint)DirectEye.LeftEye:
                            taskDesStr = "左眼" + minuteStr + "分钟(请遮盖右眼)";
                            break;
                        case (uint)DirectEye.RightEye:
                            taskDesStr = "右眼" + minuteStr + "分钟(请遮盖左眼)";
                            break;
                        case (uint)DirectEye.BothEyes:
                            taskDesStr = "双眼" + minuteStr + "分钟";
                            break;
                        default:
                            break;
                    }
                    break;
                case (uint)GameType.SaveFrog:
                    switch (HomeController.Instance.UserTrains[i].directeye)
                    {
                        case (uint)DirectEye.LeftEye:
                            taskDesStr = "左眼被抑制" + minuteStr + "分钟(请戴上红蓝眼镜)";
                            break;
                        case (uint)DirectEye.RightEye:
                            taskDesStr = "右眼被抑制" + minuteStr + "分钟(请戴上红蓝眼镜)";
                            break;
                        case (uint)DirectEye.BothEyes:
                            taskDesStr = "交替抑制" + minuteStr + "分钟(请戴上红蓝眼镜)";
                            break;
                        default:
                            break;
                    }
                    break;
                case (uint)GameType.CatchMonsterRight1:
                    switch (HomeController.Instance.UserTrains[i].directeye)
                    {
                        case (uint)DirectEye.LeftEye:
                            taskDesStr = "散开" + minuteStr + "分钟(请戴上红蓝眼镜)";
                            break;
                        case (uint)DirectEye.RightEye:
                            taskDesStr = "集合" + minuteStr + "分钟(请戴上红蓝眼镜)";
                            break;
                        case (uint)DirectEye.BothEyes:
                            taskDesStr = "调节" + minuteStr + "分钟(请戴上红蓝眼镜)";
                            break;
                        default:
                            break;
                    }
                    break;
                case (uint)GameType.PathQuestionList:
                    taskDesStr = "双眼" + minuteStr + "分钟(请戴上红蓝眼镜)";
                    break;
                default:
                    break;
            }
            GameObject taskItem = dailyTaskView.GetInstance(taskListItemPrefab);
            taskItem.SetActive(true);
            taskItem.transform.SetParent(dailyTaskView.TaskListContent);
            taskItem.transform.localScale = new Vector3(1, 1, 1);
            taskItem.transform.Find("TaskTypeText").GetComponent<Text>().text = gameNameStr;
            taskItem.transform.Find("TaskDescriptionText").GetComponent<Text>().text = taskDesStr;
            taskItem.transform.Find("TaskPlayTimeText").GetComponent<Text>().text = "已训练" + ((float)HomeController.Instance.UserTrains[i].playtime / 60).ToString("0.##") + "分钟";
            // A task counts as complete when playtime reaches trainTime. For example, 600 against
            // 600 shows the disabled complete button and hides the start button.
            if (HomeController.Instance.UserTrains[i].playtime >= HomeController.Instance.UserTrains[i].trainTime)
            {
                taskItem.transform.Find("CompleteButton").gameObject.SetActive(true);
                taskItem.transform.Find("CompleteButton").GetComponent<Button>().interactable = false;
                taskItem.transform.Find("DoltButton").gameObject.SetActive(false);
            }
            else
            {
                // Encodes the task as "typeid,directeye", for example "3,2". OnGameCheck splits it
                // back into the two ids.
                string type = HomeController.Instance.UserTrains[i].typeid + "," + HomeController.Instance.UserTrains[i].directeye;
                // These locals are declared inside the loop body, so each item's click handler
                // captures its own type and eye values.
                int dircEye = (int)HomeController.Instance.UserTrains[i].directeye;
                taskItem.transform.Find("CompleteButton").gameObject.SetActive(false);
                taskItem.transform.Find("DoltButton").gameObject.SetActive(true);
                taskItem.transform.Find("DoltButton").GetComponent<Button>().onClick.AddListener(() =>
                {
                    Debug.Log($"DoltButton onClick Choise dircEye:{dircEye}");
                    GlobalController.Instance.CurrrentDirc = dircEye;
                    OnGameCheck(type);
                });
            }
        }

    }
    private void BindWechat()
    {
        // The follow task is skipped when the user is in hospital, when points are closed, when
        // the profile has an openid other than "" or "-1", or when the stored server result is 1.
        // Only here is IsHaveOpenId checked for null.
        if (GlobalController.Instance.UserProfile.is_inhospital == 1|| GlobalController.Instance.UserProfile.is_cloaseintegral == 1|| ((GlobalController.Instance.UserProfile.openid != "" && GlobalController.Instance.UserProfile.openid != "-1")|| (GlobalController.Instance.IsHaveOpenId!=null&&GlobalController.Instance.IsHaveOpenId.is_haveopenid == 1))) return;
        GameObject taskItem = dailyTaskView.GetInstance(taskListItemPrefab);
        taskItem.SetActive(true);
        taskItem.transform.SetParent(dailyTaskView.TaskListContent);
        taskItem.transform.localScale = new Vector3(1, 1, 1);
        taskItem.transform.Find("TaskTypeText").GetComponent<Text>().text = "<Color=Red>关注公众号</Color>";
        taskItem.transform.Find("TaskDescriptionText").GetComponent<Text>().text = "<Color=Red>(完成后会赠送500积分哦)</Color>";
        taskItem.transform.Find("TaskPlayTimeText").GetComponent<Text>().text = "";

        if (GlobalController.Instance.UserProfile.openid == "" || GlobalController.Instance.UserProfile.openid == "-1")
        {
            taskItem.transform.Find("CompleteButton").gameObject.SetActive(false);
            taskItem.transform.Find("DoltButton").gameObject.SetActive(true);
            // The start button shows the QR panel and scales it to full size over 0.4 s. It
            // enables the panel's close button only after the tween finishes.
            taskItem.transform.Find("DoltButton").GetComponent<Button>().onClick.AddListener(() =>
            {
                GlobalController.Instance.OnClickButton();
                dailyTaskView.WeChatCode.gameObject.SetActive(true);
                dailyTaskView.WeChatCode.GetComponent<RectTransform>().DOScale(1, 0.4f).onComplete = () => {
                    dailyTaskView.WeChatCodeButton.interactable = true;
                };
            });
        }
        else
        {
            taskItem.transform.Find("CompleteButton").gameObject.SetActive(true);
            taskItem.transform.Find("CompleteButton").GetComponent<Button>().interactable = false;
            taskItem.transform.Find("DoltButton").gameObject.SetActive(false);
        }
    }
    private void OnGameCheck(string type)
    {
        // Clears the detection flag and stores the parsed target ids before HomeController starts
        // the check, then hides this window.
        GlobalController.Instance.isDetection = false;
        string[] gameArr = type.Split(',');
        GlobalController.Instance.TargetTypeId =Int32.Parse( gameArr[0]);
        GlobalController.Instance.TargetDirId = Int32.Parse(gameArr[1]);
        HomeController.Instance.OnGameCheck(GlobalController.Instance.TargetTypeId, false);
        dailyTaskView.Hide();
    }

    private void OnFllowWeChat()
    {
    }

    private void InitButtonClick()
    {
        // Both the mask layer and the daily task button close the window.
        dailyTaskView.MaskLayerButton.onClick.AddListener(OnClose);
        dailyTaskView.DailyTaskButton.onClick.AddListener(OnClose);
        dailyTaskView.WeChatCodeButton.onClick.AddListener(CloseWeChatCode);
        dailyTaskView.FinishFllowBtn.onClick.AddListener(OnFinishFllow);
    }

}
